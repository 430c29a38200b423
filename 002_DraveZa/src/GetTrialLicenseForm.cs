using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DraveZa
{
	/// <summary>
	/// Asks the e-mail address that a trial licence is requested for. OK closes the dialog only
	/// when the address looks valid.
	/// </summary>
	public class GetTrialLicenseForm : Form
	{
		private static Regex emailTemplate = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

		private Label emailLabel = new Label();
		private TextBox emailTextBox = new TextBox();
		private Button okButton = new Button();
		private Button cancelButton = new Button();
		private ErrorProvider errorProvider = new ErrorProvider();

		public GetTrialLicenseForm()
		{
			emailLabel.Text = "E-mail:";
			emailLabel.Location = new Point(8, 11);
			emailLabel.AutoSize = true;
			emailTextBox.Name = "emailTextBox";
			emailTextBox.Location = new Point(64, 8);
			emailTextBox.Size = new Size(200, 20);
			okButton.Name = "okButton";
			okButton.Text = "OK";
			okButton.Location = new Point(128, 40);
			// OK has no DialogResult, so the dialog stays open unless okButton_Click sets one.
			okButton.Click += new EventHandler(okButton_Click);
			cancelButton.Text = "Cancel";
			cancelButton.Location = new Point(209, 40);
			cancelButton.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { emailLabel, emailTextBox, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(300, 72);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Obtain Trial License";
		}

		public string Email
		{
			// Surrounding spaces are dropped both for the check and for the value the caller
			// reads.
			get { return emailTextBox.Text.Trim(); }
			set { emailTextBox.Text = value; }
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (emailTemplate.IsMatch(Email))
			{
				// This clears a mark left by an earlier failed try before the dialog closes.
				errorProvider.SetError(emailTextBox, String.Empty);
				DialogResult = DialogResult.OK;
			}
			else
			{
				errorProvider.SetError(emailTextBox, DraveZa.Properties.Resources.message_enter_valid_email);
			}
		}
	}
}
