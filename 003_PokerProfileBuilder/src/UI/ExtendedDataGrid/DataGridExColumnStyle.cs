/*
 * A DataGrid column style that draws each cell from the DataGridExRow and DataGridExCell objects
 * held by its owning DataGridEx, not from the bound data source. Painting finds the row by index,
 * then the cell by this column's MappingName, and picks brushes from their colours. Cell colours
 * take priority, row colours apply only when no cell exists for this column, and selected colours
 * replace normal ones on the current row. Editing does nothing: Edit is empty, Commit returns true
 * and Abort only repaints. Sizes come from two settable preferred values, not from measured
 * content.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PokerProfileBuilder.UI.ExtendedDataGrid
{
    public class DataGridExColumnStyle : DataGridColumnStyle
    {
        /// <summary>
        /// Owning grid whose Rows and CurrentRowIndex drive every lookup and current-row check.
        /// </summary>
        private DataGridEx dataGridEx;
        private int preferredWidth;
        private int preferredHeight;

        public int PreferredWidth
        {
            get
            {
                return preferredWidth;
            }
            set
            {
                preferredWidth = value;
            }
        }

        public int PreferredHeight
        {
            get
            {
                return preferredHeight;
            }
            set
            {
                preferredHeight = value;
            }
        }

        public DataGridEx DataGridEx
        {
            get
            {
                return dataGridEx;
            }
            set
            {
                dataGridEx = value;
            }
        }

        public DataGridExColumnStyle(DataGridEx dataGridEx)
        {
            this.dataGridEx = dataGridEx;
            // Defaults of 100 by 10; GetPreferredSize and GetPreferredHeight return these
            // unchanged whatever value is passed.
            preferredWidth = 100;
            preferredHeight = 10;
        }

        protected bool IsCurrentRow(int rowNum)
        {
            return dataGridEx.CurrentRowIndex == rowNum;
        }

        /// <summary>
        /// Returns null when rowNum is at or past Rows.Count, or when that entry is not a
        /// DataGridExRow.
        /// </summary>
        protected DataGridExRow GetRow(int rowNum)
        {
            DataGridExRow dataGridExRow = null;
            if (rowNum < dataGridEx.Rows.Count)
            {
                dataGridExRow = dataGridEx.Rows[rowNum] as DataGridExRow;
            }

            return dataGridExRow;
        }

        /// <summary>
        /// Looks up the cell under this column's MappingName in the row at rowNum; yields null when
        /// GetRow finds no row.
        /// </summary>
        protected DataGridExCell GetCellAtRow(int rowNum)
        {
            DataGridExCell dataGridExCell = null;
            DataGridExRow dataGridExRow = GetRow(rowNum);
            if (dataGridExRow != null)
            {
                dataGridExCell = dataGridExRow[MappingName];
            }
            return dataGridExCell;
        }

        /// <summary>
        /// Only repaints, because Edit never starts an edit, so there is nothing to revert.
        /// </summary>
        protected override void Abort(int rowNum)
        {
            Invalidate();
        }

        /// <summary>
        /// Always reports success; nothing is written back to the CurrencyManager.
        /// </summary>
        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            return true;
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds,
            bool readOnly, string instantText,
            bool cellIsVisible)
        {
        }

        protected override Size GetPreferredSize(Graphics g, object value)
        {
            return new Size(preferredWidth, preferredHeight);
        }

        protected override int GetMinimumHeight()
        {
            // One line of text in the grid's font is the smallest row height this column allows.
            return DataGridTableStyle.DataGrid.Font.Height;
        }

        protected override int GetPreferredHeight(Graphics g, object value)
        {
            return preferredHeight;
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
        {
            // The overloads funnel into the brush overload, falling back to red background and
            // blue text when the grid supplies no brushes.
            Paint(g, bounds, source, rowNum, false);
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum,
            bool alignToRight)
        {
            Paint(g, bounds, source, rowNum, Brushes.Red, Brushes.Blue, alignToRight);
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum,
            Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            // Starts from the caller's brushes, and each non-empty colour overrides one. For
            // example, if a cell has BackColor set and SelectedBackColor empty, its BackColor is
            // still used on the current row.
            Brush cellBackBrush = backBrush;
            Brush cellForeBrush = foreBrush;
            DataGridExCell dataGridExCell = GetCellAtRow(rowNum);
            if (dataGridExCell != null)
            {
                if (!dataGridExCell.ForeColor.IsEmpty)
                    cellForeBrush = new SolidBrush(dataGridExCell.ForeColor);
                if (!dataGridExCell.BackColor.IsEmpty)
                    cellBackBrush = new SolidBrush(dataGridExCell.BackColor);
                if (IsCurrentRow(rowNum))
                {
                    if (!dataGridExCell.SelectedForeColor.IsEmpty)
                        cellForeBrush = new SolidBrush(dataGridExCell.SelectedForeColor);
                    if (!dataGridExCell.SelectedBackColor.IsEmpty)
                        cellBackBrush = new SolidBrush(dataGridExCell.SelectedBackColor);
                }
            }
            else
            {
                // Row colours are used only when this column has no cell. A cell whose colours are
                // all empty keeps the caller's brushes and ignores the row's colours.
                DataGridExRow dataGridExRow = GetRow(rowNum);
                if (dataGridExRow != null)
                {
                    if (!dataGridExRow.ForeColor.IsEmpty)
                        cellForeBrush = new SolidBrush(dataGridExRow.ForeColor);
                    if (!dataGridExRow.BackColor.IsEmpty)
                        cellBackBrush = new SolidBrush(dataGridExRow.BackColor);
                    if (IsCurrentRow(rowNum))
                    {
                        if (!dataGridExRow.SelectedForeColor.IsEmpty)
                            cellForeBrush = new SolidBrush(dataGridExRow.SelectedForeColor);
                        if (!dataGridExRow.SelectedBackColor.IsEmpty)
                            cellBackBrush = new SolidBrush(dataGridExRow.SelectedBackColor);
                    }
                }
            }
            // The whole bounds are filled even without a cell, so empty cells still show the
            // chosen background.
            g.FillRectangle(cellBackBrush, bounds);
            // Text starts 3 pixels lower but keeps the full height, so the layout box reaches 3
            // pixels past the bottom of bounds.
            Rectangle rectangle = new Rectangle(bounds.X, bounds.Y + 3, bounds.Width, bounds.Height);
            if (dataGridExCell != null)
            {
                // A new StringFormat is built and disposed for each cell drawn.
                using (StringFormat stringFormat = GetStringFormat())
                {
                    g.DrawString(dataGridExCell.Text, DataGridTableStyle.DataGrid.Font, cellForeBrush, rectangle, stringFormat);
                }
            }
        }

        protected override void SetDataGridInColumn(DataGrid value)
        {
            base.SetDataGridInColumn(value);
        }

        /// <summary>
        /// Maps the column's horizontal Alignment onto StringAlignment. Vertical alignment keeps
        /// the StringFormat default.
        /// </summary>
        protected StringFormat GetStringFormat()
        {
            StringFormat stringFormat = new StringFormat();
            switch (Alignment)
            {
                case HorizontalAlignment.Left:
                    stringFormat.Alignment = StringAlignment.Near;
                    break;
                case HorizontalAlignment.Center:
                    stringFormat.Alignment = StringAlignment.Center;
                    break;
                case HorizontalAlignment.Right:
                    stringFormat.Alignment = StringAlignment.Far;
                    break;
            }
            return stringFormat;
        }
    }
}
