/*
 * A WinForms user control for editing one button's name and preflop action rule, and for copying
 * the rule from another button in the same set. Setting either property refreshes the controls.
 * Reading ButtonSettings first writes the text box and grid back into the settings object, so the
 * getter returns the edited values. The combo box lists the set's other buttons, and the Copy
 * click puts the chosen button's rule into the current one. The file also defines event args
 * carrying the rule of a clicked fill button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PokerProfileBuilder.Config.ButtonsGroup;

namespace PokerProfileBuilder.UI.ButtonsGroup
{
	public class EditPreflopButtonView : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelButtonName;
		private System.Windows.Forms.TextBox textBoxButtonName;
		private PokerProfileBuilder.UI.ProfilePreflopActionGrid.ProfilePreflopActionGrid profilePreflopActionGrid;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Label labelCopy;
		private System.Windows.Forms.ComboBox comboBoxButtons;
		private System.Windows.Forms.Button buttonCopy;

		private ButtonSettings buttonSettings;
		private ButtonSetSettings buttonSetSettings;
        public ButtonSettings ButtonSettings
        {
            set
            {
                buttonSettings = value;
                UpdateView();
            }
            get
            {
                // Pending edits are pulled from the controls on every read, so callers get what
                // the user currently sees rather than the last assigned values.
                UpdateButtonSettings();
                return buttonSettings;
            }
        }
        public ButtonSetSettings ButtonSetSettings
        {
            set
            {
                buttonSetSettings = value;
                // UpdateView does nothing while buttonSettings is null, so the copy list fills
                // only once ButtonSettings has been set as well.
                UpdateView();
            }
        }

		public EditPreflopButtonView()
		{
			InitializeComponent();
		}


		protected void UpdateButtonSettings()
		{
			if(buttonSettings != null)
			{
				buttonSettings.ButtonName = textBoxButtonName.Text;
				buttonSettings.ActionRule = profilePreflopActionGrid.ActionRule;
			}
		}
		protected void UpdateView()
		{
			if(buttonSettings != null)
			{
				textBoxButtonName.Text = buttonSettings.ButtonName;
				profilePreflopActionGrid.ActionRule = buttonSettings.ActionRule;
				comboBoxButtons.Items.Clear();
				if(buttonSetSettings != null)
				{
					for(int i = 0; i < buttonSetSettings.Items.Count; i++)
					{
						ButtonSettings setItem = buttonSetSettings.Items.GetValue(i);
						// Items are matched by name, not by reference, so any item sharing the
						// current name, including the button itself, is left out of the copy list.
						if(setItem.ButtonName != buttonSettings.ButtonName)
							comboBoxButtons.Items.Add(setItem);
					}
					// With an empty list nothing is selected, and a Copy click then finds no
					// SelectedItem and does nothing.
					if(comboBoxButtons.Items.Count > 0)
						comboBoxButtons.SelectedIndex = 0;
				}
			}
		}


		protected override void Dispose(bool disposing)
		{
			if(disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.labelButtonName = new System.Windows.Forms.Label();
            this.textBoxButtonName = new System.Windows.Forms.TextBox();
            this.labelCopy = new System.Windows.Forms.Label();
            this.comboBoxButtons = new System.Windows.Forms.ComboBox();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.profilePreflopActionGrid = new PokerProfileBuilder.UI.ProfilePreflopActionGrid.ProfilePreflopActionGrid();
            this.SuspendLayout();
            // 
            // labelButtonName
            // 
            this.labelButtonName.Location = new System.Drawing.Point(8, 0);
            this.labelButtonName.Name = "labelButtonName";
            this.labelButtonName.Size = new System.Drawing.Size(80, 23);
            this.labelButtonName.TabIndex = 0;
            this.labelButtonName.Text = "Button name:";
            // 
            // textBoxButtonName
            // 
            this.textBoxButtonName.Location = new System.Drawing.Point(16, 24);
            this.textBoxButtonName.Name = "textBoxButtonName";
            this.textBoxButtonName.Size = new System.Drawing.Size(120, 20);
            this.textBoxButtonName.TabIndex = 1;
            this.textBoxButtonName.Text = "textBox1";
            // 
            // labelCopy
            // 
            this.labelCopy.Location = new System.Drawing.Point(8, 56);
            this.labelCopy.Name = "labelCopy";
            this.labelCopy.Size = new System.Drawing.Size(184, 23);
            this.labelCopy.TabIndex = 2;
            this.labelCopy.Text = "Copy settings from another button:";
            // 
            // comboBoxButtons
            // 
            this.comboBoxButtons.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxButtons.Location = new System.Drawing.Point(16, 80);
            this.comboBoxButtons.Name = "comboBoxButtons";
            this.comboBoxButtons.Size = new System.Drawing.Size(121, 21);
            this.comboBoxButtons.TabIndex = 3;
            // 
            // buttonCopy
            // 
            this.buttonCopy.Location = new System.Drawing.Point(152, 80);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.TabIndex = 4;
            this.buttonCopy.Text = "Copy";
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // profilePreflopActionGrid
            // 
            this.profilePreflopActionGrid.ActionRule = null;
            this.profilePreflopActionGrid.Location = new System.Drawing.Point(8, 120);
            this.profilePreflopActionGrid.Name = "profilePreflopActionGrid";
            this.profilePreflopActionGrid.Size = new System.Drawing.Size(714, 161);
            this.profilePreflopActionGrid.TabIndex = 6;
            // 
            // EditPreflopButtonView
            // 
            this.Controls.Add(this.profilePreflopActionGrid);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.comboBoxButtons);
            this.Controls.Add(this.labelCopy);
            this.Controls.Add(this.textBoxButtonName);
            this.Controls.Add(this.labelButtonName);
            this.Name = "EditPreflopButtonView";
            this.Size = new System.Drawing.Size(728, 288);
            this.ResumeLayout(false);

		}

		private void buttonCopy_Click(object sender, System.EventArgs e)
		{
            ButtonSettings copyButtonSettings = comboBoxButtons.SelectedItem as ButtonSettings;
            if (copyButtonSettings != null)
            {
                buttonSettings.ActionRule = ((ICloneable)copyButtonSettings.ActionRule).Clone() as PokerProfile.Data.ActionRule;
                // The typed name is stored before UpdateView rewrites the text box from
                // buttonSettings; otherwise an unsaved name edit would be lost.
                buttonSettings.ButtonName = textBoxButtonName.Text;

                UpdateView();
            }
		}
	}

	public delegate void FillButtonClickEventHandler(object sender, FillButtonClickEventArgs e);

	/// <summary>
	/// The rule of the fill button that was clicked.
	/// </summary>
	public class FillButtonClickEventArgs : EventArgs
	{
		private PokerProfile.Data.ActionRule actionRule;

		public FillButtonClickEventArgs(PokerProfile.Data.ActionRule actionRule)
		{
			this.actionRule = actionRule;
		}

		public PokerProfile.Data.ActionRule ActionRule
		{
			get { return actionRule; }
		}
	}
}
