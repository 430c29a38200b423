using System;
using System.Windows.Forms;
using DraveZa.Properties;
using Public;

namespace DraveZa
{
	/// <summary>
	/// The strip shown above an attached table; it names the table, shows the advice when it is
	/// the player's turn, and opens the table's game settings and profile debugger.
	/// </summary>
	public class TableTopForm : TablePanelForm
	{
		private Table table;
		private Label adviceLabel = new Label();
		private Button settingsButton = new Button();
		private Button debuggerButton = new Button();

		public TableTopForm()
		{
			adviceLabel.Dock = DockStyle.Right;
			adviceLabel.Width = 120;
			settingsButton.Text = "Game Settings";
			settingsButton.Dock = DockStyle.Right;
			settingsButton.Width = 100;
			settingsButton.Click += new EventHandler(settingsButton_Click);
			debuggerButton.Text = "Debugger";
			debuggerButton.Dock = DockStyle.Right;
			debuggerButton.Width = 80;
			debuggerButton.Click += new EventHandler(debuggerButton_Click);
			Controls.AddRange(new Control[] { adviceLabel, settingsButton, debuggerButton });
		}

		public Table Table
		{
			set
			{
				table = value;
				textLabel.Text = value.ToString();
			}
		}

		/// <summary>
		/// The advised action, with the bet where there is one; nothing for no advice.
		/// </summary>
		public void ShowAdvice(IPPLAdviceInfo advice)
		{
			string text = String.Empty;
			if (advice != null)
			{
				switch (advice.Advice)
				{
					case PPL_Advice.PPL_Advice_Fold:
						text = Resources.string_FOLD;
						break;
					case PPL_Advice.PPL_Advice_Check:
						text = Resources.string_CHECK;
						break;
					case PPL_Advice.PPL_Advice_Call:
						text = Resources.string_CALL;
						break;
					case PPL_Advice.PPL_Advice_Bet:
						text = Resources.string_BET;
						break;
					case PPL_Advice.PPL_Advice_Raise:
						text = Resources.string_RAISE;
						break;
				}
				if (advice.BetAdvice > 0)
				{
					text += " " + advice.BetAdvice.ToString("0.00");
				}
			}
			adviceLabel.Text = text;
		}

		/// <summary>
		/// The table's adviser takes the auto-load settings chosen here; with "Make as Default"
		/// they also become the default that tables found later take.
		/// </summary>
		private void settingsButton_Click(object sender, EventArgs e)
		{
			using (TableSettingsForm settings = new TableSettingsForm())
			{
				settings.TableName = table.ToString();
				settings.AutoLoadProfileSettings = table.AutoLoadProfileSettings;
				settings.AutoRatePlayerSettings = table.AutoRatePlayerSettings;
				if (settings.ShowDialog(this) == DialogResult.OK)
				{
					table.AutoLoadProfileSettings = settings.AutoLoadProfileSettings;
					table.AutoRatePlayerSettings = settings.AutoRatePlayerSettings;
					if (settings.MakeAsDefault)
					{
						Config.Instance.DefaultAutoLoadProfileSettings = settings.AutoLoadProfileSettings;
						Config.Instance.Save();
					}
				}
			}
		}

		private void debuggerButton_Click(object sender, EventArgs e)
		{
			table.ShowDebugger();
		}

		/// <summary>
		/// The debugger goes with the panel when the table is detached.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			table.HideDebugger();
			base.OnFormClosed(e);
		}
	}
}
