/*
 * Shows a drop-down editor for one column of a DataGridEx, sharing a single hidden ComboBox among
 * all rows of the column. Edit fills the box from the current cell's PossibleValues, places it
 * over the cell and shows it. Opening the drop-down sets isEditing and tells the grid that editing
 * began. While isEditing is set, each selection change is passed to the current row's cell as an
 * index. Commit and Abort clear isEditing, detach the selection handler and hide the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PokerProfileBuilder.UI.ExtendedDataGrid {

    public class DataGridExComboBoxColumnStyle : DataGridExColumnStyle {

        /// <summary>
        /// One combo box serves every row of the column, so its items are cleared and refilled on
        /// each Edit.
        /// </summary>
        ComboBox comboBoxField = new ComboBox();
        /// <summary>
        /// Set when the drop-down opens and cleared by Commit or Abort; selection changes reach the
        /// cell only while it is set.
        /// </summary>
        bool     isEditing;

        public DataGridExComboBoxColumnStyle ( DataGridEx dataGridEx ) 
            : base(dataGridEx) {
            comboBoxField.Font             = dataGridEx.Font;
            comboBoxField.Visible          = false;
            comboBoxField.DropDownStyle    = ComboBoxStyle.DropDownList;
            comboBoxField.DropDown        += new EventHandler(ComboBoxDropDown);
        }

        protected override void Abort (int rowNum) {
            isEditing               = false;
            // Detaching first means later SelectedItem assignments, such as the one in Edit for an
            // unfocused cell, raise no cell event; removing a handler that was never attached does
            // nothing.
            comboBoxField.SelectedIndexChanged -= new EventHandler(ComboBoxIndexChanged);
            comboBoxField.Visible   = false;
            base.Abort(rowNum);
        }

        protected override bool Commit(CurrencyManager dataSource, int rowNum) {
            comboBoxField.SelectedIndexChanged -= new EventHandler(ComboBoxIndexChanged);
            comboBoxField.Visible   = false;
            // No value is written to the data source here; the cell has already been told of each
            // change through OnIndexChanged, so both paths report success.
            if (!isEditing) {
                return true;
            } else {
                isEditing           = false;
                return true;
            }
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible) {
            DataGridExComboBoxCell cell = GetCellAtRow(rowNum) as DataGridExComboBoxCell;

            // The editor appears only for a visible, non-empty cell with at least one choice;
            // otherwise the box stays hidden.
            if (cellIsVisible && cell != null && !cell.IsEmpty && cell.PossibleValues.Count > 0) {
                comboBoxField.Items.Clear();
                foreach (object val in cell.PossibleValues) {
                    comboBoxField.Items.Add(val);
                }
                // A cell at (100, 20) sized 80 by 18 gives a box at (99, 19) sized 82 by 18, so
                // the box covers the cell's borders.
                comboBoxField.Bounds      = new Rectangle(bounds.X - 1, bounds.Y - 1, bounds.Width + 2, bounds.Height);
                comboBoxField.SelectedItem = cell.Value;
                comboBoxField.Visible      = true;
                // Attached only after the current value is set, so showing the box doesn't count
                // as a selection change; once, when the cell is edited again before it is left.
                comboBoxField.SelectedIndexChanged -= new EventHandler(ComboBoxIndexChanged);
                comboBoxField.SelectedIndexChanged += new EventHandler(ComboBoxIndexChanged);
            } else if (cell != null && !cell.IsEmpty) { // We want to see just the current value, the cell is not in focus
                comboBoxField.SelectedItem = cell.Value;
            }
            // Repainting is needed only when the box is shown over the cell.
            if (comboBoxField.Visible) {
                DataGridTableStyle.DataGrid.Invalidate(bounds);
            }
        }

        protected override void SetDataGridInColumn(DataGrid value) {
            base.SetDataGridInColumn(value);
            // The box is taken out of its old parent first, so it belongs to one grid at a time; a
            // null grid leaves it detached.
            if (comboBoxField.Parent != null) {
                comboBoxField.Parent.Controls.Remove(comboBoxField);
            }
            if (value != null) {
                value.Controls.Add(comboBoxField);
            }
        }

        void ComboBoxIndexChanged (object sender, EventArgs e) {
            if (isEditing && this.DataGridEx != null) {
                // The handler gets no row number, so it uses the grid's current row, which is the
                // row being edited.
                DataGridExComboBoxCell cell = GetCellAtRow(DataGridEx.CurrentRowIndex) as DataGridExComboBoxCell;
                
                if (cell != null && cell.PossibleValues.Count > 0) {
                    // The items were copied in PossibleValues order, so SelectedIndex is also the
                    // index into the cell's PossibleValues.
                    cell.OnIndexChanged(this, new DataGridExComboBoxCellIndexChangedEventArgs(comboBoxField.SelectedIndex));
                }
            }
        }

        void ComboBoxDropDown (object sender, EventArgs e) {
            isEditing = true;
            ColumnStartedEditing(comboBoxField);
            Invalidate();
        }

        /// <summary>
        /// Only the box is hidden; isEditing and the handler are left for Commit or Abort.
        /// </summary>
        protected override void ConcedeFocus() {
           comboBoxField.Visible = false;
        }
    }
}
