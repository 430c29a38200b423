/*
 * Lets the user pick, per table, which player-type settings file and which auto-load profile file
 * apply. On Load, both drop-down lists are filled with the file names, without extension, found
 * next to the executable: *.plrtypes files in the PlayerTypeSettings folder and *.autload files in
 * the AutoLoadSettings folder. The names preset through the properties are then selected
 * case-insensitively. Each Edit button opens the matching editor form, and after its OK the list
 * is reread from disk and the editor's file is selected. Selection handlers keep the string fields
 * current, so the caller reads the properties after the dialog closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace DraveZa
{
	public class TableSettingsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// File name of the window icon, looked up beside the executable.
		/// </summary>
		private const string DialogIcon = "DraveZa.ico";
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label autoRatePlayerSettingsLabel;
        private System.Windows.Forms.Label autoLoadProfileSettingsLabel;
        private System.Windows.Forms.ComboBox autoRatePlayerSettingsComboBox;
        private System.Windows.Forms.ComboBox autoLoadProfileSettingsComboBox;
        /// <summary>
        /// Names of the selected files without extension. They stay as given until a list selection
        /// replaces them.
        /// </summary>
        private string autoRatePlayerSettings = "Default";
        private string autoLoadProfileSettings = "Default";
        private string tableName = "";
        private System.Windows.Forms.Button editPlayerTypeSettingsButton;
        private System.Windows.Forms.Button editAutoLoadProfileSettingsButton;
        private System.Windows.Forms.CheckBox defaultCheckBox;
        /// <summary>
        /// Starts true on every new instance and has no setter, so only the check box changes it.
        /// </summary>
        private bool makeAsDefault = true;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		public TableSettingsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
            this.autoRatePlayerSettingsLabel = new System.Windows.Forms.Label();
            this.autoLoadProfileSettingsLabel = new System.Windows.Forms.Label();
            this.autoRatePlayerSettingsComboBox = new System.Windows.Forms.ComboBox();
            this.autoLoadProfileSettingsComboBox = new System.Windows.Forms.ComboBox();
            this.editPlayerTypeSettingsButton = new System.Windows.Forms.Button();
            this.editAutoLoadProfileSettingsButton = new System.Windows.Forms.Button();
            this.defaultCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(232, 100);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(313, 100);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // autoRatePlayerSettingsLabel
            // 
            this.autoRatePlayerSettingsLabel.Location = new System.Drawing.Point(8, 16);
            this.autoRatePlayerSettingsLabel.Name = "autoRatePlayerSettingsLabel";
            this.autoRatePlayerSettingsLabel.Size = new System.Drawing.Size(144, 16);
            this.autoRatePlayerSettingsLabel.TabIndex = 2;
            this.autoRatePlayerSettingsLabel.Text = "Auto rate player settings:";
            this.autoRatePlayerSettingsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // autoLoadProfileSettingsLabel
            // 
            this.autoLoadProfileSettingsLabel.Location = new System.Drawing.Point(8, 48);
            this.autoLoadProfileSettingsLabel.Name = "autoLoadProfileSettingsLabel";
            this.autoLoadProfileSettingsLabel.Size = new System.Drawing.Size(136, 16);
            this.autoLoadProfileSettingsLabel.TabIndex = 3;
            this.autoLoadProfileSettingsLabel.Text = "Auto load profile settings:";
            this.autoLoadProfileSettingsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // autoRatePlayerSettingsComboBox
            // 
            this.autoRatePlayerSettingsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.autoRatePlayerSettingsComboBox.Location = new System.Drawing.Point(152, 16);
            this.autoRatePlayerSettingsComboBox.Name = "autoRatePlayerSettingsComboBox";
            this.autoRatePlayerSettingsComboBox.Size = new System.Drawing.Size(184, 21);
            this.autoRatePlayerSettingsComboBox.TabIndex = 4;
            this.autoRatePlayerSettingsComboBox.SelectedIndexChanged += new System.EventHandler(this.autoRatePlayerSettingsComboBox_SelectedIndexChanged);
            // 
            // autoLoadProfileSettingsComboBox
            // 
            this.autoLoadProfileSettingsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.autoLoadProfileSettingsComboBox.Location = new System.Drawing.Point(152, 47);
            this.autoLoadProfileSettingsComboBox.Name = "autoLoadProfileSettingsComboBox";
            this.autoLoadProfileSettingsComboBox.Size = new System.Drawing.Size(184, 21);
            this.autoLoadProfileSettingsComboBox.TabIndex = 5;
            this.autoLoadProfileSettingsComboBox.SelectedIndexChanged += new System.EventHandler(this.autoLoadProfileSettingsComboBox_SelectedIndexChanged);
            // 
            // editPlayerTypeSettingsButton
            // 
            this.editPlayerTypeSettingsButton.Location = new System.Drawing.Point(342, 15);
            this.editPlayerTypeSettingsButton.Name = "editPlayerTypeSettingsButton";
            this.editPlayerTypeSettingsButton.Size = new System.Drawing.Size(46, 23);
            this.editPlayerTypeSettingsButton.TabIndex = 6;
            this.editPlayerTypeSettingsButton.Text = "Edit";
            this.editPlayerTypeSettingsButton.UseVisualStyleBackColor = true;
            this.editPlayerTypeSettingsButton.Click += new System.EventHandler(this.editPlayerTypeSettingsButton_Click);
            // 
            // editAutoLoadProfileSettingsButton
            // 
            this.editAutoLoadProfileSettingsButton.Location = new System.Drawing.Point(342, 46);
            this.editAutoLoadProfileSettingsButton.Name = "editAutoLoadProfileSettingsButton";
            this.editAutoLoadProfileSettingsButton.Size = new System.Drawing.Size(46, 23);
            this.editAutoLoadProfileSettingsButton.TabIndex = 7;
            this.editAutoLoadProfileSettingsButton.Text = "Edit";
            this.editAutoLoadProfileSettingsButton.UseVisualStyleBackColor = true;
            this.editAutoLoadProfileSettingsButton.Click += new System.EventHandler(this.editAutoLoadProfileSettingsButton_Click);
            // 
            // defaultCheckBox
            // 
            this.defaultCheckBox.Location = new System.Drawing.Point(11, 79);
            this.defaultCheckBox.Name = "defaultCheckBox";
            this.defaultCheckBox.Size = new System.Drawing.Size(104, 24);
            this.defaultCheckBox.TabIndex = 8;
            this.defaultCheckBox.Text = "Make as Default";
            this.defaultCheckBox.CheckedChanged += new System.EventHandler(this.defaultCheckBox_CheckedChanged);
            // 
            // TableSettingsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(404, 135);
            this.Controls.Add(this.defaultCheckBox);
            this.Controls.Add(this.editAutoLoadProfileSettingsButton);
            this.Controls.Add(this.editPlayerTypeSettingsButton);
            this.Controls.Add(this.autoLoadProfileSettingsComboBox);
            this.Controls.Add(this.autoRatePlayerSettingsComboBox);
            this.Controls.Add(this.autoLoadProfileSettingsLabel);
            this.Controls.Add(this.autoRatePlayerSettingsLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Game Settings";
            this.Load += new System.EventHandler(this.TableSettingsForm_Load);
            this.ResumeLayout(false);

		}
		#endregion


        /// <summary>
        /// Scans the items in order, comparing lower-cased strings, and returns the first matching
        /// index or -1. Assigning -1 to SelectedIndex clears the selection. Example: items Default
        /// and Tight with str "tight" give 1. The cast in the loop holds because only file names
        /// are added as items.
        /// </summary>
        private int FindStringExactIgnoreCase(ComboBox cb, string str)
        {
            int idx = 0;
            foreach (string s in cb.Items)
            {
                if (s.ToLower() == str.ToLower())
                    return idx;
                idx++;
            }

            return -1;
        }

        private void TableSettingsForm_Load(object sender, System.EventArgs e)
        {
            Text = Text + " - " + tableName;

            defaultCheckBox.Checked = makeAsDefault;

            // A missing or unreadable icon file is ignored and the form keeps its default icon.
            string iconName = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), DialogIcon);
            if (File.Exists(iconName))
            {
                try
                {
                    using (FileStream stream = new FileStream(iconName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        this.Icon = new Icon(stream);
                    }
                }
                catch (Exception) { }
            }

            string playerRateDir = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "PlayerTypeSettings");
            // The folder must exist, since Directory.GetFiles throws when it is missing and Load
            // does not catch that.
            string[] autoRatePlayerSettingsFiles = Directory.GetFiles(playerRateDir, "*.plrtypes");
            foreach (string file in autoRatePlayerSettingsFiles)
                autoRatePlayerSettingsComboBox.Items.Add(Path.GetFileNameWithoutExtension(file));

            string autoLoadDir = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "AutoLoadSettings");
            string[] autoLoadProfileSettingsFiles = Directory.GetFiles(autoLoadDir, "*.autload");
            foreach (string file in autoLoadProfileSettingsFiles)
                autoLoadProfileSettingsComboBox.Items.Add(Path.GetFileNameWithoutExtension(file));

            // Runs after both lists are filled so the preset names can be found. When a match
            // changes the index, the selection handler stores the item's own spelling. For
            // example, a preset "default" becomes "Default" if the file is Default.plrtypes.
            autoRatePlayerSettingsComboBox.SelectedIndex = FindStringExactIgnoreCase(autoRatePlayerSettingsComboBox, autoRatePlayerSettings);
            autoLoadProfileSettingsComboBox.SelectedIndex = FindStringExactIgnoreCase(autoLoadProfileSettingsComboBox, autoLoadProfileSettings);
        }

		/// <summary>
		/// Keeps the field equal to the visible choice. The cast holds because the list contains
		/// only strings.
		/// </summary>
		private void autoRatePlayerSettingsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.autoRatePlayerSettings = (string)this.autoRatePlayerSettingsComboBox.SelectedItem;
		}

        private void autoLoadProfileSettingsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.autoLoadProfileSettings = (string)this.autoLoadProfileSettingsComboBox.SelectedItem;
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
            DialogResult = DialogResult.OK;
            Close();
		}

		/// <summary>
		/// Selection changes are already stored in the fields, so Cancel does not undo them. The
		/// caller has to check DialogResult before reading the properties.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
            DialogResult = DialogResult.Cancel;
			Close();
		}

		public string AutoRatePlayerSettings
		{
            get { return autoRatePlayerSettings; }
            set { autoRatePlayerSettings = value; }
        }

        public string AutoLoadProfileSettings
		{
            get { return autoLoadProfileSettings; }
            set { autoLoadProfileSettings = value; }
        }

        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        public bool MakeAsDefault
        {
            get { return makeAsDefault; }
        }

        private void editPlayerTypeSettingsButton_Click(object sender, EventArgs e)
        {
            PlayerTypesForm playerTypesForm = new PlayerTypesForm();
            // With nothing selected, the null item concatenates as empty and the path is just the
            // extension. FilePath is only handed over when the built path exists as a file.
            string file = Path.Combine(Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "PlayerTypeSettings"), (string)autoRatePlayerSettingsComboBox.SelectedItem + ".plrtypes");
            if (File.Exists(file))
                playerTypesForm.FilePath = file;

            if (playerTypesForm.ShowDialog(this) == DialogResult.OK)
            {
                // After OK, the editor's FilePath names the file to select. The list is rebuilt
                // from disk so it shows the files present after editing, and then that name is
                // reselected.
                autoRatePlayerSettings = Path.GetFileNameWithoutExtension(playerTypesForm.FilePath);

                autoRatePlayerSettingsComboBox.Items.Clear();
                string playerRateDir = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "PlayerTypeSettings");
                string[] autoRatePlayerSettingsFiles = Directory.GetFiles(playerRateDir, "*.plrtypes");
                foreach (string _file in autoRatePlayerSettingsFiles)
                    autoRatePlayerSettingsComboBox.Items.Add(Path.GetFileNameWithoutExtension(_file));

                autoRatePlayerSettingsComboBox.SelectedIndex = FindStringExactIgnoreCase(autoRatePlayerSettingsComboBox, autoRatePlayerSettings);
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released here
            // whichever button ended it.
            playerTypesForm.Dispose();
        }

        private void editAutoLoadProfileSettingsButton_Click(object sender, EventArgs e)
        {
            AutoLoadProfileForm autoLoadProfileForm = new AutoLoadProfileForm();
            // Same pattern as the player-type editor above, using the AutoLoadSettings folder and
            // the .autload extension.
            string file = Path.Combine(Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "AutoLoadSettings"), (string)autoLoadProfileSettingsComboBox.SelectedItem + ".autload");
            if (File.Exists(file))
                autoLoadProfileForm.FilePath = file;

            if (autoLoadProfileForm.ShowDialog(this) == DialogResult.OK)
            {
                autoLoadProfileSettings = Path.GetFileNameWithoutExtension(autoLoadProfileForm.FilePath);

                autoLoadProfileSettingsComboBox.Items.Clear();
                string autoLoadDir = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "AutoLoadSettings");
                string[] autoLoadProfileSettingsFiles = Directory.GetFiles(autoLoadDir, "*.autload");
                foreach (string _file in autoLoadProfileSettingsFiles)
                    autoLoadProfileSettingsComboBox.Items.Add(Path.GetFileNameWithoutExtension(_file));

                autoLoadProfileSettingsComboBox.SelectedIndex = FindStringExactIgnoreCase(autoLoadProfileSettingsComboBox, autoLoadProfileSettings);
            }
            autoLoadProfileForm.Dispose();
        }

        private void defaultCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            makeAsDefault = defaultCheckBox.Checked;
        }
    }
}
