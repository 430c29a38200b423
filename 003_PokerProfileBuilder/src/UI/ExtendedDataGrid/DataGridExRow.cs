using System;
using System.Collections;
using System.Drawing;

namespace PokerProfileBuilder.UI.ExtendedDataGrid
{
    /// <summary>
    /// Describes one row of a DataGridEx: its cells keyed by column mapping name and the colours
    /// used where a cell sets none, the window's colours unless set.
    /// </summary>
    public class DataGridExRow
    {
        /// <summary>
        /// Raised when a cell of the row changes its value.
        /// </summary>
        public event EventHandler RowDataModified;

        private Hashtable cellDescriptions = new Hashtable();
        private DataGridEx dataGridEx;
        private Color foreColor = SystemColors.WindowText;
        private Color backColor = SystemColors.Window;
        private Color selectedForeColor = SystemColors.HighlightText;
        private Color selectedBackColor = SystemColors.Highlight;

        public DataGridEx DataGridEx
        {
            get { return dataGridEx; }
            set { dataGridEx = value; }
        }

        /// <summary>
        /// The cells as DictionaryEntry items, keyed by mapping name.
        /// </summary>
        public Hashtable CellDescriptions
        {
            get { return cellDescriptions; }
        }

        /// <summary>
        /// The cell of the column with this mapping name, or null.
        /// </summary>
        public DataGridExCell this[string mappingName]
        {
            get { return cellDescriptions[mappingName] as DataGridExCell; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        public Color SelectedForeColor
        {
            get { return selectedForeColor; }
            set { selectedForeColor = value; }
        }

        public Color SelectedBackColor
        {
            get { return selectedBackColor; }
            set { selectedBackColor = value; }
        }

        /// <summary>
        /// A later cell with the same mapping name replaces the earlier one.
        /// </summary>
        public void AddCell(DataGridExCell cell)
        {
            cell.Row = this;
            cellDescriptions[cell.MappingName] = cell;
        }

        protected internal virtual void OnRowDataModified(EventArgs e)
        {
            if (RowDataModified != null)
            {
                RowDataModified(this, e);
            }
        }
    }
}
