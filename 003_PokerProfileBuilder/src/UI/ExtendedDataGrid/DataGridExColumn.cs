using System;
using System.Windows.Forms;

namespace PokerProfileBuilder.UI.ExtendedDataGrid
{
    /// <summary>
    /// Describes one column of a DataGridEx: its header, the mapping name that keys the data column
    /// and the row cells, the value type and the style that draws it.
    /// </summary>
    public class DataGridExColumn
    {
        private string headerText;
        private string mappingName;
        private DataGridExColumnStyles columnStyle;
        private Type type;
        private int width;
        private HorizontalAlignment alignment = HorizontalAlignment.Left;
        private DataGridEx dataGridEx;

        public DataGridExColumn(string headerText, string mappingName, DataGridExColumnStyles columnStyle, Type type)
            : this(headerText, mappingName, columnStyle, type, 100)
        {
        }

        public DataGridExColumn(string headerText, string mappingName, DataGridExColumnStyles columnStyle, Type type, int width)
        {
            this.headerText = headerText;
            this.mappingName = mappingName;
            this.columnStyle = columnStyle;
            this.type = type;
            this.width = width;
        }

        public DataGridEx DataGridEx
        {
            get { return dataGridEx; }
            set { dataGridEx = value; }
        }

        public string MappingName
        {
            get { return mappingName; }
        }

        public Type Type
        {
            get { return type; }
        }

        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        public HorizontalAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        /// <summary>
        /// A new style for the grid set in DataGridEx: combo box styles get the drop-down column,
        /// every other style the label column.
        /// </summary>
        public DataGridColumnStyle GetColumnStyle()
        {
            DataGridExColumnStyle style;
            if (columnStyle == DataGridExColumnStyles.ComboBox || columnStyle == DataGridExColumnStyles.CheckComboBox)
            {
                style = new DataGridExComboBoxColumnStyle(dataGridEx);
            }
            else
            {
                style = new DataGridExColumnStyle(dataGridEx);
            }
            style.MappingName = mappingName;
            style.HeaderText = headerText;
            style.Width = width;
            style.PreferredWidth = width;
            style.Alignment = alignment;
            return style;
        }
    }
}
