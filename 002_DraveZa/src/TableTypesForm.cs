/*
 * Adapts the shared types editor to table-type settings files. The base constructor gets the
 * settings class, folder, extension and filter. Each override maps the base's type list, lookup,
 * add and remove onto the TableTypesSettings object that the base keeps in its settings field.
 */
using System;

namespace DraveZa
{
	/// <summary>
	/// The editor of a table types settings file (.tbltypes).
	/// </summary>
	public class TableTypesForm : TypesForm
	{
		public TableTypesForm()
			: base("Table Types", typeof(TableTypesSettings), Config.TableTypeSettingsFolder, "tbltypes",
				"Table types settings files (*.tbltypes)|*.tbltypes", Properties.Resources.string_tabletypesform_messageboxtitle)
		{
		}

		private TableTypesSettings TableTypesSettings
		{
			// The cast holds because the base creates or deserializes settings from the
			// TableTypesSettings type passed to its constructor.
			get { return (TableTypesSettings)settings; }
		}

		protected override ITypeWithRules[] Types
		{
			get { return TableTypesSettings.TableTypes; }
		}

		protected override ITypeWithRules GetTypeByName(string name)
		{
			return TableTypesSettings.GetTypeByName(name);
		}

		protected override void AddType(string name)
		{
			TableType tableType = new TableType();
			tableType.Name = name;
			TableTypesSettings.AddTableType(tableType);
		}

		protected override void RemoveType(ITypeWithRules type)
		{
			TableTypesSettings.RemoveTableType((TableType)type);
		}

		protected override StatisticsVariable[] GetStatisticsVariables(StatisticsSettings statisticsSettings)
		{
			return statisticsSettings.TableStatistics.TableStatisticsVariables;
		}
	}
}
