using System;
using System.Collections;
using System.Drawing;

namespace PokerProfileBuilder.UI.ExtendedDataGrid
{
    /// <summary>
    /// One cell of a DataGridExRow: the text a column style draws, in its own colours when they
    /// are set, else in its row's.
    /// </summary>
    public class DataGridExCell
    {
        private string mappingName;
        private string text;
        private DataGridExRow row;
        private Color foreColor;
        private Color backColor;
        private Color selectedForeColor;
        private Color selectedBackColor;

        public DataGridExCell(string mappingName, string text)
        {
            this.mappingName = mappingName;
            this.text = text;
        }

        public string MappingName
        {
            get { return mappingName; }
        }

        public virtual string Text
        {
            get { return text; }
        }

        /// <summary>
        /// The row the cell was added to.
        /// </summary>
        public DataGridExRow Row
        {
            get { return row; }
            set { row = value; }
        }

        public Color ForeColor
        {
            get { return foreColor.IsEmpty && row != null ? row.ForeColor : foreColor; }
            set { foreColor = value; }
        }

        public Color BackColor
        {
            get { return backColor.IsEmpty && row != null ? row.BackColor : backColor; }
            set { backColor = value; }
        }

        public Color SelectedForeColor
        {
            get { return selectedForeColor.IsEmpty && row != null ? row.SelectedForeColor : selectedForeColor; }
            set { selectedForeColor = value; }
        }

        public Color SelectedBackColor
        {
            get { return selectedBackColor.IsEmpty && row != null ? row.SelectedBackColor : selectedBackColor; }
            set { selectedBackColor = value; }
        }
    }

    /// <summary>
    /// A cell whose value is picked from a list in the combo box column; it shows the value's
    /// text.
    /// </summary>
    public class DataGridExComboBoxCell : DataGridExCell
    {
        private object value;
        private ArrayList possibleValues;

        public DataGridExComboBoxCell(string mappingName, object value, ICollection possibleValues)
            : base(mappingName, null)
        {
            this.value = value;
            this.possibleValues = new ArrayList(possibleValues);
        }

        public override string Text
        {
            get { return value == null ? string.Empty : value.ToString(); }
        }

        public bool IsEmpty
        {
            get { return value == null; }
        }

        public ICollection PossibleValues
        {
            get { return possibleValues; }
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Takes the possible value at the picked index and reports the change through the row.
        /// </summary>
        public virtual void OnIndexChanged(object sender, DataGridExComboBoxCellIndexChangedEventArgs e)
        {
            value = possibleValues[e.SelectedIndex];
            if (Row != null)
            {
                Row.OnRowDataModified(EventArgs.Empty);
            }
        }
    }

    public class DataGridExComboBoxCellIndexChangedEventArgs : EventArgs
    {
        private int selectedIndex;

        public DataGridExComboBoxCellIndexChangedEventArgs(int selectedIndex)
        {
            this.selectedIndex = selectedIndex;
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
        }
    }
}
