using System;

namespace DraveZa
{
	/// <summary>
	/// The editor of a player types settings file (.plrtypes).
	/// </summary>
	public class PlayerTypesForm : TypesForm
	{
		public PlayerTypesForm()
			: base("Player Types", typeof(PlayerTypesSettings), Config.PlayerTypeSettingsFolder, "plrtypes",
				"Player types settings files (*.plrtypes)|*.plrtypes", Properties.Resources.string_playertypesform_messageboxtitle)
		{
		}

		private PlayerTypesSettings PlayerTypesSettings
		{
			// The cast throws InvalidCastException if settings holds anything but
			// PlayerTypesSettings.
			get { return (PlayerTypesSettings)settings; }
		}

		protected override ITypeWithRules[] Types
		{
			get { return PlayerTypesSettings.PlayerTypes; }
		}

		protected override ITypeWithRules GetTypeByName(string name)
		{
			return PlayerTypesSettings.GetTypeByName(name);
		}

		protected override void AddType(string name)
		{
			PlayerType playerType = new PlayerType();
			playerType.Name = name;
			PlayerTypesSettings.AddPlayerType(playerType);
		}

		protected override void RemoveType(ITypeWithRules type)
		{
			// Only PlayerType objects are accepted here; any other ITypeWithRules throws
			// InvalidCastException.
			PlayerTypesSettings.RemovePlayerType((PlayerType)type);
		}

		protected override StatisticsVariable[] GetStatisticsVariables(StatisticsSettings statisticsSettings)
		{
			// Rules in this editor are offered the player statistics, not the table statistics.
			return statisticsSettings.PlayersStatistics.PlayerStatisticsVariables;
		}
	}
}
