/*
 * Dialog that edits one preflop quick-fill button. It hands both the whole button set and the
 * chosen button to an EditPreflopButtonView. Those objects are the caller's own, so what the view
 * writes into them stays in memory even after a cancel. ButtonsGroupView reads the file again to
 * drop such edits.
 */
using System;
using System.Windows.Forms;
using PokerProfileBuilder.Config.ButtonsGroup;

namespace PokerProfileBuilder.UI.ButtonsGroup
{
	/// <summary>
	/// Edits one quick-fill button in an EditPreflopButtonView; OK writes the name and rule into
	/// the button's settings.
	/// </summary>
	public class EditButtonForm : System.Windows.Forms.Form
	{
		private EditPreflopButtonView editPreflopButtonView;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public EditButtonForm(ButtonSettings buttonSettings, ButtonSetSettings buttonSetSettings)
		{
			InitializeComponent();
			this.Text = Properties.Resources.string_ui_buttonsgroup_editbuttonform_title;
			// The set is given before the button; both are kept by reference, not copied here.
			editPreflopButtonView.ButtonSetSettings = buttonSetSettings;
			editPreflopButtonView.ButtonSettings = buttonSettings;
		}

		private void InitializeComponent()
		{
			this.editPreflopButtonView = new EditPreflopButtonView();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// editPreflopButtonView
			// 
			this.editPreflopButtonView.Location = new System.Drawing.Point(0, 8);
			this.editPreflopButtonView.Name = "editPreflopButtonView";
			this.editPreflopButtonView.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(560, 304);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(644, 304);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// EditButtonForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(728, 336);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.editPreflopButtonView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditButtonForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// OK's DialogResult closes the form once this handler returns, so the view's values are
		/// written into the settings before ShowDialog returns to ButtonsGroupView.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Reading the view's settings writes the typed name and the grid's rule into them.
			ButtonSettings buttonSettings = editPreflopButtonView.ButtonSettings;
		}
	}
}
