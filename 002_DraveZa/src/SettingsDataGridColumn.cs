/*
 * Cells of this DataGrid column are edited through one ComboBox passed in by the caller, and the
 * column draws its own cell text. Edit hides the combo if it is showing, then places it over the
 * target cell, selects the item that matches the cell's string and records the row. Paint fills
 * and draws each cell, and keeps the combo lined up while that row is redrawn. The combo's Tag
 * marks which column currently owns it. Commit returns true without writing anything to the data
 * source.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DraveZa
{
	public class SettingsDataGridColumn : DataGridColumnStyle
    {
        private ComboBox comboBox;

		private int preferredWidth = 75;
		private int preferredHeight = 22;

		/// <summary>
		/// A value of -1 means no row has been edited yet. Only Edit sets it, and Abort does not
		/// reset it.
		/// </summary>
		private int editRow = -1;

		public SettingsDataGridColumn(ComboBox comboBox)
		{
            this.comboBox = comboBox;
		}
	
		public int EditRow
		{
			get{ return editRow; }
		}

		public int PreferredWidth
		{
			get{ return preferredWidth; }
			set{ preferredWidth = value; }
		}

		public int PreferredHeight
		{
			get{ return preferredHeight; }
			set{ preferredHeight = value; }
		}
		
		protected override int GetMinimumHeight()
		{
		  return PreferredHeight;
		}

		protected override Size GetPreferredSize(Graphics g, object value)
		{
		  return new Size(PreferredWidth, PreferredHeight);
		}

		protected override void Edit(CurrencyManager source, int rowNum,
			Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
            // Hiding first closes a drop-down left open on an earlier cell and repaints the area
            // it covered.
            if (comboBox.Visible)
            {
                comboBox.DroppedDown = false;
                comboBox.Visible = false;	
                DataGridTableStyle.DataGrid.Invalidate(comboBox.Bounds);
			}
	 		
			if (cellIsVisible && DataGridTableStyle.DataGrid.DataSource != null)
			{
				// The cast needs the grid's DataSource to be a DataTable, and rowNum indexes its
				// Rows directly.
				DataTable dt = (DataTable)(DataGridTableStyle.DataGrid.DataSource);
				
				comboBox.Tag = this;
				editRow = rowNum;
				object val = dt.Rows[rowNum][this.MappingName];
				
				comboBox.Bounds = 
					new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);

				// If the cell holds "Low", the item whose text is exactly "Low" is selected.
				// DBNull, an empty string or no exact match gives -1, which means no selection.
				// The string cast needs the column to hold strings.
				comboBox.SelectedIndex = 
					(val != DBNull.Value && ((string)val).Length > 0) ?
					comboBox.FindStringExact((string)val) : -1;
				comboBox.Visible = true;
				comboBox.Focus();
                // The list is set to collapsed after Focus, so it stays closed until the user
                // opens it.
                comboBox.DroppedDown = false;	
			}
		}

		protected override void Abort(int rowNum)
		{
            // Only the combo is hidden here. Paint checks Visible, so a stale editRow no longer
            // moves it.
            comboBox.Visible = false;			
            Invalidate();
		}
		
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			return true;			
		}

		protected override int GetPreferredHeight(Graphics g, object value)
		{
		  return PreferredHeight;
		}
	
		protected override void Paint(Graphics g, Rectangle bounds, 
			CurrencyManager source, int rowNum)
		{
			Paint(g, bounds, source, rowNum, false);
		}

		protected override void Paint(Graphics g, Rectangle bounds, 
			CurrencyManager source, int rowNum, bool alignToRight)
		{
			// With no brushes given, cells are painted with a red background and blue text.
			Paint(g, bounds, source, rowNum, Brushes.Red, Brushes.Blue, alignToRight);
		}

		protected override void Paint(Graphics g, Rectangle bounds,
			CurrencyManager source, int rowNum,
			Brush backBrush, Brush foreBrush, bool alignToRight)
		{
            g.FillRectangle(backBrush, bounds);

            if (DataGridTableStyle.DataGrid.DataSource != null)
            {
                DataTable dt = (DataTable)(DataGridTableStyle.DataGrid.DataSource);
                object val = dt.Rows[rowNum][this.MappingName];

                // A null cell gets only the background fill.
                if (val != DBNull.Value)
                {
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;

                    g.DrawString(val.ToString(),
                        DataGridTableStyle.DataGrid.Font, foreBrush, bounds, sf);
                    sf.Dispose();
                }
            }

			// When scrolling or a column resize moves the edited cell, this keeps the combo box
			// over it; a change in width or position moves it.
			if (comboBox.Tag == this && comboBox.Visible && editRow == rowNum)
			{
                // Height is not compared, so a change in height alone leaves the combo where it
                // is.
                if (comboBox.Width != bounds.Width || comboBox.Location.X != bounds.X || comboBox.Location.Y != bounds.Y)
                {
                    comboBox.Bounds =
                        new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
                }
			}
		}
    }
}
