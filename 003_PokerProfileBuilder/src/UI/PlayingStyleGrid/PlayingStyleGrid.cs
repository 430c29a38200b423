using System.Collections;
using System.Windows.Forms;
using PokerProfile.Data;
using PokerProfile.Data.TableTypes;
using PokerProfile.Types;
using PokerProfileBuilder.UI.ExtendedDataGrid;

namespace PokerProfileBuilder.UI.PlayingStyleGrid
{
    /// <summary>
    /// A grid of playing styles: a label column, then a percent column for each table type of the
    /// current table-type settings and a last one for the default percent. The columns are made
    /// once, so a grid shows the table types that were current when it was made.
    /// </summary>
    public class PlayingStyleGrid : DataGridEx
    {
        public PlayingStyleGrid(string labelHeader, string defaultHeader)
        {
            AddColumn(new DataGridExColumn(labelHeader, labelHeader, DataGridExColumnStyles.Label, typeof(string), 264));
            AddPercentColumns(this, defaultHeader, 360);
        }

        /// <summary>
        /// Adds the percent columns, which share the width; each table type's mapping name is its
        /// name.
        /// </summary>
        public static void AddPercentColumns(DataGridEx grid, string defaultHeader, int width)
        {
            TableTypesSettingsAdapter settings = TableTypesSettingsFactory.Instance.CurrentTableTypesSettings;
            int columnWidth = width / ((settings == null ? 0 : settings.TableTypes.Count) + 1);
            if (settings != null)
            {
                foreach (TableTypeAdapter tableType in settings.TableTypes)
                {
                    grid.AddColumn(PercentColumn(tableType.Name, columnWidth));
                }
            }
            grid.AddColumn(PercentColumn(defaultHeader, columnWidth));
        }

        private static DataGridExColumn PercentColumn(string name, int width)
        {
            DataGridExColumn column = new DataGridExColumn(name, name, DataGridExColumnStyles.ComboBox, typeof(PercentageDecorator), width);
            column.Alignment = HorizontalAlignment.Right;
            return column;
        }
    }

    /// <summary>
    /// A row of a playing-style grid: its label, and the percents of the playing style; a row
    /// without a playing style is a header.
    /// </summary>
    public class PlayingStyleRow : DataGridExRow
    {
        public PlayingStyleRow(DataGridEx grid, string label, PlayingStyle playingStyle)
        {
            AddCell(new DataGridExCell(((DataGridExColumn)grid.Columns[0]).MappingName, label));
            if (playingStyle != null)
            {
                AddPercentCells(this, grid, playingStyle);
            }
        }

        /// <summary>
        /// Adds a cell for each percent column of the grid; the last column is the default.
        /// </summary>
        public static void AddPercentCells(DataGridExRow row, DataGridEx grid, PlayingStyle playingStyle)
        {
            foreach (DataGridExColumn column in grid.Columns)
            {
                if (column.Type == typeof(PercentageDecorator))
                {
                    bool isDefault = column == grid.Columns[grid.Columns.Count - 1];
                    row.AddCell(new PlayingStyleCell(column.MappingName, playingStyle, isDefault ? null : column.MappingName));
                }
            }
        }
    }

    /// <summary>
    /// The percent of a playing style for one table type, or its default when the name is null;
    /// a pick is written into the playing style.
    /// </summary>
    public class PlayingStyleCell : DataGridExComboBoxCell
    {
        private PlayingStyle playingStyle;
        private string tableTypeName;

        public PlayingStyleCell(string mappingName, PlayingStyle playingStyle, string tableTypeName)
            : base(mappingName, new PercentageDecorator(playingStyle.Styles[tableTypeName]), PercentageDecorator.GetPercentagesList())
        {
            this.playingStyle = playingStyle;
            this.tableTypeName = tableTypeName;
        }

        public override void OnIndexChanged(object sender, DataGridExComboBoxCellIndexChangedEventArgs e)
        {
            base.OnIndexChanged(sender, e);
            playingStyle.Styles[tableTypeName] = ((PercentageDecorator)Value).Value;
            // The table types without a percent of their own follow the default.
            foreach (DictionaryEntry entry in Row.CellDescriptions)
            {
                PlayingStyleCell cell = entry.Value as PlayingStyleCell;
                if (cell != null)
                {
                    cell.Value = new PercentageDecorator(playingStyle.Styles[cell.tableTypeName]);
                }
            }
            Row.DataGridEx.Invalidate(true);
        }
    }
}
