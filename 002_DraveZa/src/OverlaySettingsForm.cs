/*
 * Lets the user show or hide groups of overlay areas in a template. The caller sets
 * OverlayTemplate, PokerClient and MakeAsDefault before showing the dialog. Load builds one
 * checkable row per distinct area group name, and OK copies each row's check state onto every area
 * of that group. Cancel writes nothing back to the areas.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DraveZa
{
	public class OverlaySettingsForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ListView overlayGroupSettingsListView;
        private string templateName;
        private System.Windows.Forms.CheckBox defaultCheckBox;
        private System.Windows.Forms.ColumnHeader settingsGroupNameColumnHeader;
        private bool makeAsDefault = true;
        private OverlayTemplate overlayTemplate = null;
        private string pokerClient;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		public OverlaySettingsForm()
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
            this.overlayGroupSettingsListView = new System.Windows.Forms.ListView();
            this.settingsGroupNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.defaultCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(312, 224);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(392, 224);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // overlayGroupSettingsListView
            // 
            this.overlayGroupSettingsListView.CheckBoxes = true;
            this.overlayGroupSettingsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.settingsGroupNameColumnHeader});
            this.overlayGroupSettingsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.overlayGroupSettingsListView.LabelWrap = false;
            this.overlayGroupSettingsListView.Location = new System.Drawing.Point(8, 8);
            this.overlayGroupSettingsListView.MultiSelect = false;
            this.overlayGroupSettingsListView.Name = "overlayGroupSettingsListView";
            this.overlayGroupSettingsListView.Size = new System.Drawing.Size(456, 176);
            this.overlayGroupSettingsListView.TabIndex = 2;
            this.overlayGroupSettingsListView.UseCompatibleStateImageBehavior = false;
            this.overlayGroupSettingsListView.View = System.Windows.Forms.View.Details;
            // 
            // settingsGroupNameColumnHeader
            // 
            this.settingsGroupNameColumnHeader.Text = "Name";
            this.settingsGroupNameColumnHeader.Width = 447;
            // 
            // defaultCheckBox
            // 
            this.defaultCheckBox.Location = new System.Drawing.Point(8, 200);
            this.defaultCheckBox.Name = "defaultCheckBox";
            this.defaultCheckBox.Size = new System.Drawing.Size(104, 24);
            this.defaultCheckBox.TabIndex = 3;
            this.defaultCheckBox.Text = "Make as Default";
            this.defaultCheckBox.CheckedChanged += new System.EventHandler(this.defaultCheckBox_CheckedChanged);
            // 
            // OverlaySettingsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(474, 256);
            this.Controls.Add(this.defaultCheckBox);
            this.Controls.Add(this.overlayGroupSettingsListView);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OverlaySettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Overlay Settings";
            this.Load += new System.EventHandler(this.OverlaySettingsForm_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private void OverlaySettingsForm_Load(object sender, System.EventArgs e)
		{			
            defaultCheckBox.Checked = makeAsDefault;

            // With no template the title ends in empty parentheses, because the name part falls
            // back to an empty string.
            Text = this.Text + " - " + pokerClient + "(" + (overlayTemplate != null ? overlayTemplate.Name : "") + ")";
			if (overlayTemplate != null)
			{
				// Keyed by group name so that each group gets one row. The first area met in a
				// group decides the row's initial check state. Example: two areas of group G, with
				// Visible true and then false, give one checked row G.
				Dictionary<string, bool> nameCache = new Dictionary<string, bool>();
				foreach (OverlayArea area in overlayTemplate.Areas)
				{
					if (!nameCache.ContainsKey(area.GroupName))
					{
						ListViewItem lvi = new ListViewItem(area.GroupName);
						lvi.Tag = area.GroupName;
						lvi.Checked = area.Visible;
						overlayGroupSettingsListView.Items.Add(lvi);
						nameCache.Add(area.GroupName, true);
					}
				}
			}
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
            DialogResult = DialogResult.OK;

			// Every area whose group matches a row takes that row's state, so a group with mixed
			// visibility becomes uniform. In the example above, both G areas end up visible.
			foreach (ListViewItem lvi in overlayGroupSettingsListView.Items)
			{
				foreach (OverlayArea area in overlayTemplate.Areas)
				{
					if (area.GroupName == (string)lvi.Tag) area.Visible = lvi.Checked;
				}
			}
            Close();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
            DialogResult = DialogResult.Cancel;
			Close();
		}

        private void defaultCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the field in step so that MakeAsDefault reports the box's state after the
            // dialog closes, including after Cancel.
            makeAsDefault = defaultCheckBox.Checked;
        }
        
        public OverlayTemplate OverlayTemplate
        {
            get { return overlayTemplate; }
            set { overlayTemplate = value; }
        }

        public string PokerClient
        {
            get { return pokerClient; }
            set { pokerClient = value; }
        }

        public bool MakeAsDefault
        {
            get { return makeAsDefault; }
            set { makeAsDefault = value; }
        }
    }
}
