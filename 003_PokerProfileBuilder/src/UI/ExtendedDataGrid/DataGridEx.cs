using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace PokerProfileBuilder.UI.ExtendedDataGrid
{
    /// <summary> 
    /// 
    /// Summary description for DataGridEx.
    /// 
    /// 
    /// Methods
    /// AddColumn()
    /// AddRow()
    /// Clear()
    /// ClearRows()
    /// 
    /// Events
    /// CurrentRowChanged
    /// GridDataModified
    /// LoadControl
    /// 
    /// 
    /// Properties
    /// Rows
    /// Columns
    /// CurrentRowIndex
    /// TableStyles
    /// 
    /// 
    /// </summary>
    public class DataGridEx : System.Windows.Forms.UserControl
    {
        #region Public attributes

        /// <summary>
        /// Raised from the grid's CurrentCellChanged handler, only when the selected cell moves to
        /// a different row.
        /// </summary>
        public event CurrentRowChangedEventHandler CurrentRowChanged;

        public event EventHandler LoadControl;

        /// <summary>
        /// Raised whenever any added row reports RowDataModified; the row itself is not passed on.
        /// </summary>
        public event EventHandler GridDataModified;

        /// <summary>
        /// The live list of row descriptions, in the order they were added; callers can change it
        /// without the grid's data table changing too.
        /// </summary>
        public ArrayList Rows
        {
            get
            {
                return rowDescriptions;
            }
        }

        public ArrayList Columns
        {
            get
            {
                return columnDescriptions;
            }
        }

        public int CurrentRowIndex
        {
            get
            {
                return this.dataGrid.CurrentRowIndex;
            }
        }

        public GridTableStylesCollection TableStyles
        {
            get
            {
                return dataGrid.TableStyles;
            }
        }
        #endregion

        #region Private attributes
        
        private ArrayList rowDescriptions = new ArrayList();
        private ArrayList columnDescriptions = new ArrayList();
        private DataGridTableStyle tableStyle = new DataGridTableStyle();
        private DataSet dataSet = new DataSet();
        /// <summary>
        /// The table name must equal tableStyle.MappingName, or the grid would not apply the custom
        /// style to this table.
        /// </summary>
        private DataTable dataTable = new DataTable(_strTableMappingName);

        private const string _strTableMappingName = "DataGridExTable";

        // Each time we add a column, we add the corresponding gridstyle
        // to the tablestyle.
        // myDataGrid.TableStyles.Add only works once. (column gridstyles
        // are added automatically
        // the first time)
        // We use this boolean variable to determine whether to finalize.
        private bool isColumnsFinalized = false;

        // This variable is used as a pointer
        // to the row of the selected cell. This continually
        // updates to hold the last cells RowNumber.
        // When the dataGrid_CurrentCellChanged procedure is called,
        // this value is compared to the RowNumber in the CurrentCell
        // and the CurrentRowChanged event is then raised.

        private int currentRow = 0; 

        #endregion

        public DataGridEx()
        {
            InitializeComponent();

            // Sizes the inner grid to the control before any layout pass; the Fill dock keeps it
            // matched afterwards.
            this.dataGrid.Size = this.Size;

            this.dataGrid.DataSource = dataTable;

            tableStyle.MappingName = _strTableMappingName;
            // The grid is read-only at the table level, so cell values are changed through the
            // column styles and row objects, not typed in directly.
            tableStyle.ReadOnly = true;
            tableStyle.RowHeadersVisible = false;
            tableStyle.AllowSorting= false;
            tableStyle.HeaderFont = dataGrid.HeaderFont;

            // A fixed 20 pixel height applies to every row.
            tableStyle.PreferredRowHeight = 20;
                      
        }

        /// <summary>
        /// Clear all rows and columns
        /// </summary>
        public void Clear()
        {
            rowDescriptions.Clear();

            // Columns are removed as well as rows, and their styles with them; the table style is
            // attached again by the next AddRow, after the new columns.
            tableStyle.GridColumnStyles.Clear();
            if (isColumnsFinalized)
            {
                dataGrid.TableStyles.Remove(tableStyle);
                isColumnsFinalized = false;
            }
            dataTable.Columns.Clear();
            dataTable.Clear();
            currentRow = 0;
            columnDescriptions.Clear();
        }

        /// <summary>
        /// Clear all rows but not columns
        /// </summary>
        public void ClearRows()
        {
            rowDescriptions.Clear();

            dataTable.Clear();

            currentRow = 0;
        }

        #region Virtual methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#endregion

        #region Component Designer generated code
      
        private System.ComponentModel.Container components;
        private System.Windows.Forms.DataGrid dataGrid;
        private void InitializeComponent()
        {     
            this.dataGrid = new System.Windows.Forms.DataGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGrid
            // 
            this.dataGrid.AllowSorting = false;
            this.dataGrid.CaptionVisible = false;
            this.dataGrid.DataMember = "";
            this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid.HeaderFont = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid.Location = new System.Drawing.Point(0, 0);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ParentRowsVisible = false;
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.Size = new System.Drawing.Size(504, 280);
            this.dataGrid.TabIndex = 0;
            this.dataGrid.CurrentCellChanged += new System.EventHandler(this.dataGrid_CurrentCellChanged);
            // 
            // DataGridEx
            // 
            this.Controls.Add(this.dataGrid);
            this.Name = "DataGridEx";
            this.Size = new System.Drawing.Size(504, 280);
            this.Load += new System.EventHandler(this.DataGridEx_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Public Methods

        /// <summary> 
        /// This method adds another column to the grid.
        /// The column's style is added to the table style
        /// as long as the columns have not been finalized.
        /// </summary>
        public virtual void AddColumn(DataGridExColumn column)
        {
            // The column holds a back reference to this grid.
            column.DataGridEx = this;

            // Only add the column style if the tableStyles have not been finalized.
            if (!isColumnsFinalized)
            {
                // Once the style is attached to the grid, later columns get a data column but no
                // style, so the grid does not show them.
                tableStyle.GridColumnStyles.Add(column.GetColumnStyle());
            }
            // The DataColumn name comes from MappingName, so it must match the mapping name of the
            // column style that displays it.
            dataTable.Columns.Add(new DataColumn(column.MappingName, column.Type));
            columnDescriptions.Add(column);
        }

        /// <summary>
        /// Attaches the table style only once; the first call to AddRow does this, so every
        /// AddColumn call must come before the first row.
        /// </summary>
        private void AddColumnFinalize()
        {
            if (!isColumnsFinalized)
            {
                // After Columns have been added they cannot be modified.
                // Therefore can only add existing columns for each scheme.

                dataGrid.TableStyles.Add(tableStyle);

                isColumnsFinalized = true;

            }
        }

        /// <summary> 
        ///This method is used to add Rows to the grid.
        /// </summary>
        public virtual void AddRow(DataGridExRow row)
        {
            // Needs to be called before adding any rows.
            // Because rows cannot be added until after the columns are finalized
           AddColumnFinalize();
           // The subscription is never removed, so a row cleared by ClearRows can still raise
           // GridDataModified if it changes later.
           row.RowDataModified +=new EventHandler(row_RowDataModified);
           rowDescriptions.Add(row);
           // The new data row is empty; the row description fills and reads its own cell values
           // through its DataGridEx reference.
           DataRow dataRow = dataTable.NewRow();
           // Mono's grid, once shown, edits the first row of an empty table before laying it out,
           // fails, and then takes no more clicks; unbound while that row is added, it does not.
           bool isFirstRow = dataTable.Rows.Count == 0;
           if (isFirstRow) { dataGrid.DataSource = null; }
           dataTable.Rows.Add(dataRow);
           if (isFirstRow) { dataGrid.DataSource = dataTable; }

           // Set after the data row exists, so the row description can find a matching table row
           // when it uses this reference.
           row.DataGridEx = this;
        }

        #endregion

        #region Event Handlers

        protected virtual void OnCurrentRowChanged(CurrentRowChangedEventArgs e)
        {
            if (CurrentRowChanged != null)
            {
                CurrentRowChanged(this, e);
            }
        }

        protected virtual void OnGridDataModified(EventArgs e)
        {
            if (GridDataModified != null)
            {
                GridDataModified(this, e);
            }
        }

        private void dataGrid_CurrentCellChanged(object sender, System.EventArgs e)
        {
            DataGridCell gridCell = this.dataGrid.CurrentCell;

            // Cell moves within the same row raise no event. currentRow starts at 0, so the first
            // selection in row 0 raises nothing.
            if (gridCell.RowNumber != currentRow)
            {
                OnCurrentRowChanged(new CurrentRowChangedEventArgs(currentRow, this.dataGrid.CurrentCell.RowNumber));
                // Updated after the event is raised, so handlers still see the old row in this
                // field.
                currentRow = this.dataGrid.CurrentCell.RowNumber; 

            }
        }

        private void DataGridEx_Load(object sender, System.EventArgs e)
        {
            if (LoadControl != null)
            {
                LoadControl(sender, e);
            }
        }

        private void row_RowDataModified(object sender, System.EventArgs e)
        {
            OnGridDataModified(new EventArgs());

        } 
        #endregion

    }
}
