/*
 * Edits an auto-load profile settings object, serialized as XML to .autload files. It holds a grid
 * of profile names with one column per table type, a chosen table-types settings file and a
 * default profile. On Load the form opens the file named by FilePath, if one exists. It then fills
 * its lists from .tbltypes files in TableTypeSettings and .ppf files in Profiles beside the
 * executable, loads the selected table types and reconciles the settings' columns with them
 * through CheckTableTypes before building the grid. A hidden profile combo box inside the settings
 * grid is handed to every column, and its picks are written to both the grid's DataTable and the
 * settings object. The isModify flag, set only through updateUIState, enables the Save button and
 * drives the save prompts in New, Open and closing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

namespace DraveZa
{
	public class AutoLoadProfileForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button editTableTypesButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button newButton;
		private System.Windows.Forms.Button openButton;
		private System.Windows.Forms.Button saveAsButton;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.Label tableTypesSettingsLabel;
		private System.Windows.Forms.ComboBox tableTypesSettingsComboBox;

		/// <summary>
		/// These folder names are always combined with the executable's directory, not the working
		/// directory.
		/// </summary>
		public const string TableTypeSettingsFolder = "TableTypeSettings";
		public const string AutoLoadSettingsFolder = "AutoLoadSettings";
		public const string ProfilesFolder = "Profiles";
		private const string DialogIcon = "DraveZa.ico";
		/// <summary>
		/// An extra column name that every reconciled settings object carries ahead of the loaded
		/// table types.
		/// </summary>
		private const string UndefinedTableType = "Undefined";
		private System.Windows.Forms.DataGrid settingsRowHeaderDataGrid;
		private System.Windows.Forms.DataGrid settingsDataGrid;
		private System.Windows.Forms.Panel settingsPanel;
		private RowsHeaderDataGridColumn rowsHeaderDataGridColumn;
		private System.Windows.Forms.DataGridTableStyle rowsHeaderDataGridTableStyle;
		private System.Windows.Forms.DataGridTableStyle settingsDataGridTableStyle;

		/// <summary>
		/// Null or empty means the settings have never been saved, which makes Save fall through to
		/// SaveAs.
		/// </summary>
		private string filePath;
		/// <summary>
		/// Written only through updateUIState, so the Save button's Enabled state stays in step
		/// with it.
		/// </summary>
		private bool isModify;

		/// <summary>
		/// Backs the narrow left-hand grid that labels each settings row with a player count.
		/// </summary>
		private System.Data.DataTable rowsDataTable = new System.Data.DataTable("Rows");
		/// <summary>
		/// Its columns are rebuilt by RefreshSettingsGrid from the settings' table type names.
		/// </summary>
		private System.Data.DataTable settingsDataTable = new System.Data.DataTable("Settings");

		private AutoLoadProfileSettings autoLoadProfileSettings;
		/// <summary>
		/// Captured at Load before any path is appended; Open and Save show it as "title - path",
		/// and New restores it alone.
		/// </summary>
		private string title;
		/// <summary>
		/// Index of the last table types entry that loaded successfully, or -1 if none has. The
		/// selection handler uses it to skip repeated events and to roll back a failed load.
		/// </summary>
		private int tableTypesSettingsIndex = -1;
		/// <summary>
		/// Stays null until LoadTableTypesSettings succeeds, and keeps its previous value when a
		/// later load fails.
		/// </summary>
		private TableTypesSettings tableTypesSettings;

		private System.Windows.Forms.Label defaultProfileLabel;
		private System.Windows.Forms.ComboBox defaultProfileComboBox;
		private System.Windows.Forms.ComboBox profileComboBox;

		private System.ComponentModel.Container components = null;

		public AutoLoadProfileForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			settingsRowHeaderDataGrid.DataSource = rowsDataTable;

			rowsDataTable.Columns.Add("PlayersCount");

			// Nine header rows: i = 0 gives "2" and i = 8 gives "10".
			for (int i = 0; i < 9; i++)
			{
				DataRow row = rowsDataTable.NewRow();
				row["PlayersCount"] = (i + 2).ToString();
				rowsDataTable.Rows.Add(row);
			}

			settingsDataGrid.DataSource = settingsDataTable;

			// The combo is a child of the settings grid so that it can sit over a cell. It starts
			// hidden, and RefreshSettingsGrid, New and Open hide it again.
			profileComboBox = new ComboBox();
			profileComboBox.Visible = false;
			profileComboBox.Font = settingsDataGrid.Font;
			profileComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			settingsDataGrid.Controls.Add(profileComboBox);
			profileComboBox.SelectedIndexChanged += new EventHandler(profileComboBox_SelectedIndexChanged);
			// Owner drawing hands all item rendering to profileComboBox_DrawItem.
			profileComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			profileComboBox.DrawItem += new DrawItemEventHandler(profileComboBox_DrawItem);

			// The empty first entry lets a cell be set back to no profile.
			profileComboBox.Items.Add("");

			string profilesFolder =	Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), ProfilesFolder);
			// Directory.GetFiles throws when the Profiles folder does not exist, so construction
			// fails in that case.
			string[] profiles = Directory.GetFiles(profilesFolder, "*.ppf");

			foreach (string profileName in profiles)
			{
				profileComboBox.Items.Add(Path.GetFileNameWithoutExtension(profileName));
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.editTableTypesButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.newButton = new System.Windows.Forms.Button();
			this.openButton = new System.Windows.Forms.Button();
			this.saveAsButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.tableTypesSettingsComboBox = new System.Windows.Forms.ComboBox();
			this.tableTypesSettingsLabel = new System.Windows.Forms.Label();
			this.settingsRowHeaderDataGrid = new System.Windows.Forms.DataGrid();
			this.rowsHeaderDataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.rowsHeaderDataGridColumn = new RowsHeaderDataGridColumn();
			this.settingsPanel = new System.Windows.Forms.Panel();
			this.settingsDataGrid = new System.Windows.Forms.DataGrid();
			this.settingsDataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.defaultProfileLabel = new System.Windows.Forms.Label();
			this.defaultProfileComboBox = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.settingsRowHeaderDataGrid)).BeginInit();
			this.settingsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.settingsDataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// editTableTypesButton
			// 
			this.editTableTypesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.editTableTypesButton.Location = new System.Drawing.Point(440, 7);
			this.editTableTypesButton.Name = "editTableTypesButton";
			this.editTableTypesButton.Size = new System.Drawing.Size(96, 23);
			this.editTableTypesButton.TabIndex = 3;
			this.editTableTypesButton.Text = "Edit Table Types";
			this.editTableTypesButton.Click += new System.EventHandler(this.editTableTypesButton_Click);
			// 
			// OK
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.Location = new System.Drawing.Point(384, 321);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 4;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// Cancel
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.Location = new System.Drawing.Point(464, 321);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// newButton
			// 
			this.newButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.newButton.Location = new System.Drawing.Point(8, 322);
			this.newButton.Name = "newButton";
			this.newButton.TabIndex = 24;
			this.newButton.Text = "New";
			this.newButton.Click += new System.EventHandler(this.newButton_Click);
			// 
			// openButton
			// 
			this.openButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.openButton.Location = new System.Drawing.Point(88, 322);
			this.openButton.Name = "openButton";
			this.openButton.TabIndex = 23;
			this.openButton.Text = "Open...";
			this.openButton.Click += new System.EventHandler(this.openButton_Click);
			// 
			// saveAsButton
			// 
			this.saveAsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.saveAsButton.Location = new System.Drawing.Point(264, 322);
			this.saveAsButton.Name = "saveAsButton";
			this.saveAsButton.TabIndex = 22;
			this.saveAsButton.Text = "Save As...";
			this.saveAsButton.Click += new System.EventHandler(this.saveAsButton_Click);
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.saveButton.Location = new System.Drawing.Point(184, 322);
			this.saveButton.Name = "saveButton";
			this.saveButton.TabIndex = 21;
			this.saveButton.Text = "Save";
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "autload";
			this.openFileDialog.Filter = "Auto load profile settings files (*.autload)|*.autload";
			this.openFileDialog.RestoreDirectory = true;
			this.openFileDialog.ShowReadOnly = true;
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "autload";
			this.saveFileDialog.Filter = "Auto load profile settings files (*.autload)|*.autload";
			this.saveFileDialog.RestoreDirectory = true;
			// 
			// tableTypesSettingsComboBox
			// 
			this.tableTypesSettingsComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tableTypesSettingsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tableTypesSettingsComboBox.Location = new System.Drawing.Point(136, 9);
			this.tableTypesSettingsComboBox.Name = "tableTypesSettingsComboBox";
			this.tableTypesSettingsComboBox.Size = new System.Drawing.Size(296, 21);
			this.tableTypesSettingsComboBox.TabIndex = 25;
			this.tableTypesSettingsComboBox.SelectedIndexChanged += new System.EventHandler(this.tableTypesSettingsComboBox_SelectedIndexChanged);
			// 
			// tableTypesSettingsLabel
			// 
			this.tableTypesSettingsLabel.Location = new System.Drawing.Point(8, 11);
			this.tableTypesSettingsLabel.Name = "tableTypesSettingsLabel";
			this.tableTypesSettingsLabel.Size = new System.Drawing.Size(120, 16);
			this.tableTypesSettingsLabel.TabIndex = 26;
			this.tableTypesSettingsLabel.Text = "Table Types Settings:";
			this.tableTypesSettingsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// settingsRowHeaderDataGrid
			// 
			this.settingsRowHeaderDataGrid.AllowSorting = false;
			this.settingsRowHeaderDataGrid.AlternatingBackColor = System.Drawing.SystemColors.Control;
			this.settingsRowHeaderDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.settingsRowHeaderDataGrid.BackColor = System.Drawing.SystemColors.Control;
			this.settingsRowHeaderDataGrid.BackgroundColor = System.Drawing.SystemColors.Control;
			this.settingsRowHeaderDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.settingsRowHeaderDataGrid.CaptionBackColor = System.Drawing.SystemColors.Control;
			this.settingsRowHeaderDataGrid.CaptionVisible = false;
			this.settingsRowHeaderDataGrid.DataMember = "";
			this.settingsRowHeaderDataGrid.GridLineColor = System.Drawing.SystemColors.Window;
			this.settingsRowHeaderDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.settingsRowHeaderDataGrid.Location = new System.Drawing.Point(0, 0);
			this.settingsRowHeaderDataGrid.Name = "settingsRowHeaderDataGrid";
			this.settingsRowHeaderDataGrid.PreferredColumnWidth = 32;
			this.settingsRowHeaderDataGrid.PreferredRowHeight = 22;
			this.settingsRowHeaderDataGrid.ReadOnly = true;
			this.settingsRowHeaderDataGrid.RowHeadersVisible = false;
			this.settingsRowHeaderDataGrid.Size = new System.Drawing.Size(32, 238);
			this.settingsRowHeaderDataGrid.TabIndex = 27;
			this.settingsRowHeaderDataGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																												  this.rowsHeaderDataGridTableStyle});
			// 
			// rowsHeaderDataGridTableStyle
			// 
			this.rowsHeaderDataGridTableStyle.AllowSorting = false;
			this.rowsHeaderDataGridTableStyle.AlternatingBackColor = System.Drawing.SystemColors.Control;
			this.rowsHeaderDataGridTableStyle.BackColor = System.Drawing.SystemColors.Control;
			this.rowsHeaderDataGridTableStyle.ColumnHeadersVisible = false;
			this.rowsHeaderDataGridTableStyle.DataGrid = this.settingsRowHeaderDataGrid;
			this.rowsHeaderDataGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																															  this.rowsHeaderDataGridColumn});
			this.rowsHeaderDataGridTableStyle.GridLineColor = System.Drawing.SystemColors.Window;
			this.rowsHeaderDataGridTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.rowsHeaderDataGridTableStyle.MappingName = "Rows";
			this.rowsHeaderDataGridTableStyle.PreferredColumnWidth = 32;
			this.rowsHeaderDataGridTableStyle.PreferredRowHeight = 22;
			this.rowsHeaderDataGridTableStyle.ReadOnly = true;
			this.rowsHeaderDataGridTableStyle.RowHeadersVisible = false;
			// 
			// rowsHeaderDataGridColumn
			// 
			this.rowsHeaderDataGridColumn.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.rowsHeaderDataGridColumn.MappingName = "PlayersCount";
			this.rowsHeaderDataGridColumn.NullText = "";
			this.rowsHeaderDataGridColumn.PreferredHeight = 22;
			this.rowsHeaderDataGridColumn.PreferredWidth = 32;
			this.rowsHeaderDataGridColumn.ReadOnly = true;
			this.rowsHeaderDataGridColumn.Width = 32;
			// 
			// settingsPanel
			// 
			this.settingsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.settingsPanel.BackColor = System.Drawing.SystemColors.Window;
			this.settingsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.settingsPanel.Controls.Add(this.settingsDataGrid);
			this.settingsPanel.Controls.Add(this.settingsRowHeaderDataGrid);
			this.settingsPanel.Location = new System.Drawing.Point(8, 40);
			this.settingsPanel.Name = "settingsPanel";
			this.settingsPanel.Size = new System.Drawing.Size(528, 238);
			this.settingsPanel.TabIndex = 28;
			// 
			// settingsDataGrid
			// 
			this.settingsDataGrid.AllowSorting = false;
			this.settingsDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.settingsDataGrid.BackgroundColor = System.Drawing.SystemColors.Control;
			this.settingsDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.settingsDataGrid.CaptionVisible = false;
			this.settingsDataGrid.DataMember = "";
			this.settingsDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.settingsDataGrid.Location = new System.Drawing.Point(32, 0);
			this.settingsDataGrid.Name = "settingsDataGrid";
			this.settingsDataGrid.PreferredRowHeight = 22;
			this.settingsDataGrid.ReadOnly = true;
			this.settingsDataGrid.RowHeadersVisible = false;
			this.settingsDataGrid.Size = new System.Drawing.Size(492, 234);
			this.settingsDataGrid.TabIndex = 28;
			this.settingsDataGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																										 this.settingsDataGridTableStyle});
			// 
			// settingsDataGridTableStyle
			// 
			this.settingsDataGridTableStyle.AllowSorting = false;
			this.settingsDataGridTableStyle.ColumnHeadersVisible = false;
			this.settingsDataGridTableStyle.DataGrid = this.settingsDataGrid;
			this.settingsDataGridTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.settingsDataGridTableStyle.MappingName = "Settings";
			this.settingsDataGridTableStyle.PreferredRowHeight = 22;
			this.settingsDataGridTableStyle.ReadOnly = true;
			this.settingsDataGridTableStyle.RowHeadersVisible = false;
			// 
			// defaultProfileLabel
			// 
			this.defaultProfileLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.defaultProfileLabel.Location = new System.Drawing.Point(8, 288);
			this.defaultProfileLabel.Name = "defaultProfileLabel";
			this.defaultProfileLabel.Size = new System.Drawing.Size(80, 16);
			this.defaultProfileLabel.TabIndex = 29;
			this.defaultProfileLabel.Text = "Default Profile:";
			this.defaultProfileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// defaultProfileComboBox
			// 
			this.defaultProfileComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.defaultProfileComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.defaultProfileComboBox.Location = new System.Drawing.Point(88, 286);
			this.defaultProfileComboBox.Name = "defaultProfileComboBox";
			this.defaultProfileComboBox.Size = new System.Drawing.Size(248, 21);
			this.defaultProfileComboBox.TabIndex = 31;
			this.defaultProfileComboBox.SelectedIndexChanged += new System.EventHandler(this.defaultProfileComboBox_SelectedIndexChanged);
			// 
			// AutoLoadProfileForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(544, 356);
			this.Controls.Add(this.defaultProfileComboBox);
			this.Controls.Add(this.defaultProfileLabel);
			this.Controls.Add(this.settingsPanel);
			this.Controls.Add(this.tableTypesSettingsLabel);
			this.Controls.Add(this.tableTypesSettingsComboBox);
			this.Controls.Add(this.newButton);
			this.Controls.Add(this.openButton);
			this.Controls.Add(this.saveAsButton);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.editTableTypesButton);
			this.MinimumSize = new System.Drawing.Size(552, 390);
			this.Name = "AutoLoadProfileForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Auto Load Profile";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AutoLoadProfileForm_Closing);
			this.Load += new System.EventHandler(this.AutoLoadProfileForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.settingsRowHeaderDataGrid)).EndInit();
			this.settingsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.settingsDataGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Set before the form is shown so that AutoLoadProfileForm_Load opens this file. Open and
		/// Save As replace it.
		/// </summary>
		[Browsable(false)]
		public string FilePath
		{
			get
			{
				return filePath;
			}
			set
			{
				filePath = value;
			}
		}

		private void saveAsButton_Click(object sender, System.EventArgs e)
		{
			// The modified flag is cleared only when SaveAs actually wrote a file; a cancelled
			// dialog leaves it as it was.
			if (SaveAs())
			{
				updateUIState(false);
			}
		}

		//------------------------------------------------------------
		private void editTableTypesButton_Click(object sender, System.EventArgs e)
		{
			TableTypesForm dlg = new TableTypesForm();

			if (tableTypesSettingsComboBox.SelectedIndex != -1)
			{
				// Rebuilds the full path from the listed name, which has no extension, by adding
				// ".tbltypes".
				dlg.FilePath = Path.Combine(Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), TableTypeSettingsFolder), (string)tableTypesSettingsComboBox.SelectedItem) + ".tbltypes";
			}

			dlg.ShowDialog(this);
			// Re-reads the list from disk after the editor closes, then reselects the stored
			// names.
			RefreshTableTypesSettingsList();
			UpdateControlsData();
		}

		/// <summary>
		/// Compares the settings' column names with "Undefined" plus every loaded table type name,
		/// case-sensitively and one entry for one entry. For example, stored {Undefined, A, C}
		/// against expected {Undefined, A, B} leaves C as extra and B as missing. If any name
		/// differs and the user agrees, extras are removed and missing names added, and the method
		/// returns true. Both autoLoadProfileSettings and tableTypesSettings must be non-null.
		/// </summary>
		private bool CheckTableTypes()
		{
			ArrayList storedTableTypes = new ArrayList(autoLoadProfileSettings.TableTypes);
			ArrayList expectedTableTypes = new ArrayList();
			ArrayList missingTableTypes = new ArrayList();

			expectedTableTypes.Add(UndefinedTableType);
			foreach (TableType tableType in tableTypesSettings.TableTypes)
			{
				expectedTableTypes.Add(tableType.Name);
			}

			foreach (string str in expectedTableTypes)
			{
				int i = 0;
				// This empty-bodied loop stops at the first match, or at Count when there is none.
				for (; i < storedTableTypes.Count && (string)storedTableTypes[i] != str; i++);
				if (i == storedTableTypes.Count)
				{
					missingTableTypes.Add(str);
				}
				else
				{
					// Removing each match means a duplicated stored name is kept as extra unless
					// the expected list has it twice too.
					storedTableTypes.RemoveAt(i);
				}
			}

			if (missingTableTypes.Count > 0 || storedTableTypes.Count > 0)
			{
				// Answering No returns false and leaves the settings mismatched.
				if (MessageBox.Show(Properties.Resources.message_confirmation_resetsettings,
					Properties.Resources.string_autoloadprofileform_messageboxtitle,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
				{
					foreach (string str in storedTableTypes)
					{
						autoLoadProfileSettings.RemoveTableType(str);
					}
					foreach (string str in missingTableTypes)
					{
						autoLoadProfileSettings.AddTableType(str);
					}

					return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// Matches by lowering both sides and returns the first matching index, or -1. Every item
		/// must be a string because of the foreach cast.
		/// </summary>
		private int FindStringExactIgnoreCase(ComboBox cb, string str)
		{
			int i = 0;

			foreach (string item in cb.Items)
			{
				if (item.ToLower() == str.ToLower()) return i;
				i++;
			}

			return -1;
		}

		//------------------------------------------------------------
		private void UpdateControlsData()
		{
			// An empty stored name, or one not found in the list, clears the selection to -1.
			// Setting SelectedIndex raises the combo boxes' SelectedIndexChanged handlers.
			int index = -1;

			if (autoLoadProfileSettings.TableTypeSettings != null &&
				autoLoadProfileSettings.TableTypeSettings.Length != 0)
			{
				index = FindStringExactIgnoreCase(tableTypesSettingsComboBox, autoLoadProfileSettings.TableTypeSettings);
			}
		
			tableTypesSettingsComboBox.SelectedIndex = index;

			index = -1;

			if (autoLoadProfileSettings.DefaultProfile != null &&
				autoLoadProfileSettings.DefaultProfile.Length != 0)
			{
				index = FindStringExactIgnoreCase(defaultProfileComboBox, autoLoadProfileSettings.DefaultProfile);
			}
		
			defaultProfileComboBox.SelectedIndex = index;
		}

		/// <summary>
		/// The parameter shadows the field, so the field is reached through this.
		/// </summary>
		private void updateUIState(bool isModify)
		{
			this.isModify = isModify;

			saveButton.Enabled = this.isModify;
		}

		//------------------------------------------------------------
		private void RefreshSettingsGrid()
		{
			// The columns the editor worked over are about to be replaced.
			profileComboBox.Visible = false;
			// Mono's DataGrid loses its current cell for good when rows are added to its bound
			// table, so the table is filled unbound and bound again at the end.
			settingsDataGrid.DataSource = null;

			settingsDataTable.Rows.Clear();
			settingsDataTable.Columns.Clear();
			// Each column style and its DataTable column share the table type name through
			// MappingName, which binds them together.
			settingsDataGrid.TableStyles["Settings"].GridColumnStyles.Clear();

			string[] tableTypes = autoLoadProfileSettings.TableTypes;
			SettingsDataGridColumn cs;

			foreach (string tableType in tableTypes)
			{
				cs = new SettingsDataGridColumn(profileComboBox);
				cs.Alignment = HorizontalAlignment.Center;
				cs.MappingName = tableType;
				cs.NullText = "";
				cs.PreferredHeight = 22;
				cs.PreferredWidth = 120;
				cs.ReadOnly = true;
				cs.Width = 120;
				cs.HeaderText = tableType;

				settingsDataGrid.TableStyles["Settings"].GridColumnStyles.Add(cs);
				settingsDataTable.Columns.Add(tableType);
			}

			// Each settings row is copied by position, so entry j must belong to TableTypes[j],
			// and each row needs at least that many entries.
			string[][] settings = autoLoadProfileSettings.Settings; 
			
			for (int i = 0; i < settings.Length; i++)
			{
				DataRow row = settingsDataTable.NewRow();

				for (int j = 0; j < tableTypes.Length; j++)
				{
					row[j] = settings[i][j];
				}

				settingsDataTable.Rows.Add(row);
			}

			settingsDataGrid.DataSource = settingsDataTable;
		}

		//------------------------------------------------------------
		private void ResetSettings()
		{
			// For each list, an entry named "Default" in any case is preferred, then the first
			// entry, then no selection. The settings field is written only when something was
			// selected.
			int i = FindStringExactIgnoreCase(defaultProfileComboBox, "Default");

			if (i == -1 && defaultProfileComboBox.Items.Count > 0)
			{
				i = 0;
			}

			defaultProfileComboBox.SelectedIndex = i;

			if (i != -1)
			{
				autoLoadProfileSettings.DefaultProfile = (string)defaultProfileComboBox.SelectedItem;
			}

			i = FindStringExactIgnoreCase(tableTypesSettingsComboBox, "Default");

			if (i == -1 && tableTypesSettingsComboBox.Items.Count > 0)
			{
				i = 0;
			}

			tableTypesSettingsComboBox.SelectedIndex = i;

			if (i != -1)
			{
				autoLoadProfileSettings.TableTypeSettings = (string)tableTypesSettingsComboBox.SelectedItem;
			}

			// When no table types are loaded, the settings get no columns and the grid is left
			// empty.
			if (tableTypesSettings != null)
			{
				// Adding "Undefined" first makes it the first grid column, ahead of the loaded
				// types.
				autoLoadProfileSettings.AddTableType(UndefinedTableType);
				TableType[] tableTypes = tableTypesSettings.TableTypes;

				foreach (TableType tableType in tableTypes)
				{
					autoLoadProfileSettings.AddTableType(tableType.Name);
				}
			}
		}

		//------------------------------------------------------------
		private void newButton_Click(object sender, System.EventArgs e)
		{
			// Cancel aborts. Yes saves and aborts if that fails or the Save As dialog is
			// cancelled. No discards the changes.
			if (isModify)
			{
				DialogResult dr = MessageBox.Show(Properties.Resources.message_confirmation_savechanges,
					Properties.Resources.string_autoloadprofileform_messageboxtitle,
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question);
				if (dr == DialogResult.Cancel) return; 
				else if (dr == DialogResult.Yes) 
				{
					if (!Save())
						return;
				}
			}
			
			// tableTypesSettings is kept from the last load, so ResetSettings builds the new
			// columns from it.
			autoLoadProfileSettings = new AutoLoadProfileSettings();
			this.Text = this.title;
			filePath = null;

			profileComboBox.Visible = false;
			// Clearing Tag detaches the editor from a column of the grid that is about to be
			// rebuilt.
			profileComboBox.Tag = null;

			ResetSettings();
			RefreshSettingsGrid();
			UpdateControlsData();

			updateUIState(false);
		}

		//------------------------------------------------------------
		private void RefreshTableTypesSettingsList()
		{

			// Clearing the items drops the selection; callers restore it by name through
			// UpdateControlsData.
			tableTypesSettingsComboBox.Items.Clear();

			string tableTypeSettingsFolder = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), TableTypeSettingsFolder);
			string[] tableTypeSettingsFiles = Directory.GetFiles(tableTypeSettingsFolder, "*.tbltypes");

			foreach (string tableTypeName in tableTypeSettingsFiles)
			{
				tableTypesSettingsComboBox.Items.Add(Path.GetFileNameWithoutExtension(tableTypeName));
			}
		}

		//------------------------------------------------------------
		private void RefreshDefaultProfileList()
		{
			defaultProfileComboBox.Items.Clear();

			string profilesFolder =	Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), ProfilesFolder);
			string[] profiles = Directory.GetFiles(profilesFolder, "*.ppf");

			foreach (string profileName in profiles)
			{
				defaultProfileComboBox.Items.Add(Path.GetFileNameWithoutExtension(profileName));
			}
		}

		//------------------------------------------------------------
		private bool LoadTableTypesSettings()
		{
			bool success = false;

			if (tableTypesSettingsComboBox.SelectedIndex != -1)
			{
				string filePath = Path.Combine(Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), TableTypeSettingsFolder), (string)tableTypesSettingsComboBox.SelectedItem) + ".tbltypes";

				try
				{
					using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
					{
						XmlSerializer serializer = new XmlSerializer(typeof(TableTypesSettings));
						tableTypesSettings = (TableTypesSettings)serializer.Deserialize(fs);
					}

					success = true;
				}
				catch (Exception ex)
				{
					MessageBox.Show(Properties.Resources.message_error_fileerror + "\n" + ex.Message,
						Properties.Resources.string_autoloadprofileform_messageboxtitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
				}
			}

			return success;
		}

		//------------------------------------------------------------
		private void AutoLoadProfileForm_Load(object sender, System.EventArgs e)
		{
			// Read before Open appends a path to the caption.
			title = this.Text;

			string dialogIconPath = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), DialogIcon);
			// A missing or unreadable icon is skipped silently and the default icon is kept.
			if (File.Exists(dialogIconPath))
			{
				try
				{
					using (FileStream fs = new FileStream(dialogIconPath, FileMode.Open, FileAccess.Read, FileShare.Read))
					{
						Icon = new Icon(fs);
					}
				}
				catch (Exception)
				{
				}
			}

			// A failed open leaves autoLoadProfileSettings null, so the block below creates fresh
			// defaults instead.
			if (filePath != null && filePath.Length != 0 && File.Exists(filePath))
			{
				try
				{
					using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
					{
						Open(fs);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(Properties.Resources.message_error_fileerror + "\n" + ex.Message,
						Properties.Resources.string_autoloadprofileform_messageboxtitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
				}
			}

			// Both lists must be filled before ResetSettings and UpdateControlsData select entries
			// in them by name.
			RefreshTableTypesSettingsList();
			RefreshDefaultProfileList();

			if (autoLoadProfileSettings == null)
			{
				autoLoadProfileSettings = new AutoLoadProfileSettings();
				ResetSettings();
			}

			LoadTableTypesSettings();
			// Selecting the stored names here raises the selection handlers, which may load table
			// types and set the modified flag themselves.
			UpdateControlsData();
			// With no table types file loaded there is nothing to reconcile the stored types with.
			bool changed = tableTypesSettings != null && CheckTableTypes();
			RefreshSettingsGrid();
			// The flag comes from the reconciliation alone and replaces anything the handlers set
			// above.
			updateUIState(changed);
		}

		//------------------------------------------------------------
		private bool SaveAs()
		{
			bool success = false;
			string originalFilePath = filePath;

			if (filePath != null && filePath.Length != 0)
			{
				saveFileDialog.FileName = filePath;
			}
			else
			{
				saveFileDialog.InitialDirectory = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), AutoLoadSettingsFolder);
			}

			do
			{
				if (saveFileDialog.ShowDialog() != DialogResult.OK) break;
				filePath = saveFileDialog.FileName;
				success = Save();
			}
			while(!success);
		
			if (!success)
			{
				filePath = originalFilePath;
			}

			return success;
		}

		/// <summary>
		/// When the target exists, the data goes to a temp file first, and the target is deleted
		/// and replaced only after serialization succeeds. A serialization error therefore leaves
		/// the old file untouched. A new target is written directly. An empty path defers to
		/// SaveAs.
		/// </summary>
		private bool Save()
		{
			bool success = false;

			if (filePath != null && filePath.Length != 0)
			{
				string tempFile = null;

				if (File.Exists(filePath))
				{
					tempFile = Path.GetTempFileName();
				}
				else
				{
					tempFile = filePath;
				}

				try
				{
					using (FileStream fs = new FileStream(tempFile, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						success = Save(fs);
					}

					if (success)
					{
						this.Text = title + " - " + filePath;

						if (tempFile != filePath)
						{
							// success is lowered around the delete and move, so an exception
							// between them reports failure.
							success = false;
							File.Delete(filePath);
							File.Move(tempFile, filePath);
							success = true;
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(Properties.Resources.message_error_fileerror + "\n" + ex.Message,
						Properties.Resources.string_autoloadprofileform_messageboxtitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
				}

				// Runs on both the success and failure paths; a temp file that cannot be deleted
				// is ignored.
				if ((tempFile != filePath) && (File.Exists(tempFile)))
				{
					try
					{
						File.Delete(tempFile);
					}
					catch (Exception)
					{
					}
				}
			}
			else
			{
				success = SaveAs();
			}          

			return success;
		}

		//------------------------------------------------------------
		private void defaultProfileComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Events raised before any settings exist are ignored. Only a real change to a
			// non-empty selection updates DefaultProfile and marks the settings modified.
			if (autoLoadProfileSettings != null)
			{
				if (defaultProfileComboBox.SelectedIndex != -1 && 
					(string)defaultProfileComboBox.SelectedItem != autoLoadProfileSettings.DefaultProfile)
				{
					autoLoadProfileSettings.DefaultProfile = (string)defaultProfileComboBox.SelectedItem;
					updateUIState(true);
				}                                                       
			}
		}

		//------------------------------------------------------------
		private void tableTypesSettingsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (autoLoadProfileSettings != null)
			{
				if (tableTypesSettingsIndex != tableTypesSettingsComboBox.SelectedIndex)
				{
					// A failed load, including one for an empty selection, snaps the combo back.
					// That raises this handler again with the old index, which the check above
					// then skips.
					if (!LoadTableTypesSettings())
					{
						tableTypesSettingsComboBox.SelectedIndex = tableTypesSettingsIndex;
						return;
					}

					tableTypesSettingsIndex = tableTypesSettingsComboBox.SelectedIndex;

					if (tableTypesSettingsComboBox.SelectedIndex != -1)
					{
						// Reconciles the columns before recording the new name, and rebuilds the
						// grid only if the columns changed.
						bool changed = CheckTableTypes();
						
						if ((string)tableTypesSettingsComboBox.SelectedItem != autoLoadProfileSettings.TableTypeSettings)
						{
							autoLoadProfileSettings.TableTypeSettings = (string)tableTypesSettingsComboBox.SelectedItem;
							updateUIState(true);
						}
						else if (changed)
						{
							updateUIState(true);
						}

						if (changed)
						{
							RefreshSettingsGrid();
						}
					}
				}                                                       
			}
		}

		//------------------------------------------------------------
		private void openButton_Click(object sender, System.EventArgs e)
		{
			if (isModify)
			{
				DialogResult dr = MessageBox.Show(Properties.Resources.message_confirmation_savechanges,
					Properties.Resources.string_autoloadprofileform_messageboxtitle,
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question);
				if (dr == DialogResult.Cancel) return; 
				else if (dr == DialogResult.Yes) 
				{
					if (!Save())
						return;
				}
			}

			// The dialog starts in the current file's folder, or else in the AutoLoadSettings
			// folder.
			if (filePath != null && filePath.Length != 0)
			{
				openFileDialog.InitialDirectory = Path.GetDirectoryName(filePath);
			}
			else
			{
				openFileDialog.InitialDirectory = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), AutoLoadSettingsFolder);
			}

			bool success = false;

			// Reopens the dialog after each failed open. Open assigns the settings only after
			// deserialization succeeds, so a failed attempt keeps the previous settings.
			while (!success && openFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					using (FileStream fs = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
					{
						success = Open(fs);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(Properties.Resources.message_error_fileerror + "\n" + ex.Message,
						Properties.Resources.string_autoloadprofileform_messageboxtitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
				}
			}

			if (success)
			{
				// filePath follows only a successful open.
				filePath = openFileDialog.FileName;

				profileComboBox.Visible = false;
				profileComboBox.Tag = null;

				UpdateControlsData();
				// The grid shows the opened settings, whether or not their table types file changed.
				RefreshSettingsGrid();
				updateUIState(false);
			}
		}

		private void saveButton_Click(object sender, System.EventArgs e)
		{
			if (Save())
			{
				updateUIState(false);
			}
		}

		/// <summary>
		/// On success the caption shows the stream's file name. Any deserialization error is
		/// reported as an invalid format, and the method returns false.
		/// </summary>
		private bool Open(FileStream fs)
		{
			bool success = false;

			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(AutoLoadProfileSettings));
				autoLoadProfileSettings = (AutoLoadProfileSettings)serializer.Deserialize(fs);
				this.Text = title + " - " + fs.Name;
				success = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(Properties.Resources.message_error_invalidfileformat + "\n" + ex.Message,
					Properties.Resources.string_autoloadprofileform_messageboxtitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
			}

			return success;
		}

		private bool Save(FileStream fs)
		{
			bool success = false;

			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(AutoLoadProfileSettings));
				TextWriter tw = new StreamWriter(fs);
				serializer.Serialize(tw, autoLoadProfileSettings);
				// Closing the writer flushes its buffered text into the stream before success is
				// reported.
				tw.Close();
				success = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(Properties.Resources.message_error_fileserializationfailed + "\n" + ex.Message,
					Properties.Resources.string_autoloadprofileform_messageboxtitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
			}

			return success;
		}

		private void profileComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Tag is read as the settings column currently being edited, where an EditRow of -1
			// means no row. A pick that differs from the stored value is written to the DataTable
			// for display and to the settings indexer for saving.
			if (((SettingsDataGridColumn)profileComboBox.Tag).EditRow != -1 &&
				autoLoadProfileSettings[((SettingsDataGridColumn)profileComboBox.Tag).EditRow, ((SettingsDataGridColumn)profileComboBox.Tag).MappingName] !=
				(string)profileComboBox.SelectedItem)
			{
				settingsDataTable.Rows[((SettingsDataGridColumn)profileComboBox.Tag).EditRow][((SettingsDataGridColumn)profileComboBox.Tag).MappingName] = (string)profileComboBox.SelectedItem;
				autoLoadProfileSettings[((SettingsDataGridColumn)profileComboBox.Tag).EditRow, ((SettingsDataGridColumn)profileComboBox.Tag).MappingName] = (string)profileComboBox.SelectedItem;
				updateUIState(true);
			}
		}

		private void profileComboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			e.DrawBackground();

			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Near;
			SolidBrush brush = new SolidBrush(e.ForeColor);

			// Index -1 is the box's edit area, which shows the current selection or an empty
			// string; otherwise the item at that index is drawn.
			e.Graphics.DrawString(e.Index == -1 ? (((ComboBox)sender).SelectedIndex == -1 ? "" : (string)((ComboBox)sender).SelectedItem) : (string)((ComboBox)sender).Items[e.Index],
				e.Font, brush, e.Bounds, sf);
			brush.Dispose();
			sf.Dispose();
		}

		private void AutoLoadProfileForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The close starts out cancelled and is let through only when there are no changes,
			// the user answers No, or Save succeeds. The OK and Cancel buttons both close through
			// here and prompt the same way.
			e.Cancel = true;

			if (isModify)
			{
				DialogResult dr = MessageBox.Show(Properties.Resources.message_confirmation_savechanges,
					Properties.Resources.string_autoloadprofileform_messageboxtitle,
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question);
				if (dr == DialogResult.Cancel) return; 
				else if (dr == DialogResult.Yes) 
				{
					if (!Save())
						return;
				}
			}

			e.Cancel = false;
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			// DialogResult is set before Close so that the caller can read it, though the Closing
			// handler may still cancel the close.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
