/*
 * Shows the product name from the configuration with the assembly's version in a fixed dialog,
 * centred on its parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraveZa
{
	/// <summary>
	/// Names the product and its version.
	/// </summary>
	public class AboutDraveZaForm : Form
	{
		private Label productLabel = new Label();
		private Button okButton = new Button();

		public AboutDraveZaForm()
		{
			// The version is read from the running assembly's name, not from the configuration.
			productLabel.Text = Config.Instance.DraveZaConfig.ProductName + " " + GetType().Assembly.GetName().Version;
			productLabel.Location = new Point(8, 8);
			productLabel.Size = new Size(264, 40);
			okButton.Text = "OK";
			okButton.Location = new Point(197, 56);
			okButton.DialogResult = DialogResult.OK;
			Controls.AddRange(new Control[] { productLabel, okButton });
			// The OK button is both accept and cancel button, so Enter and Escape both close the
			// dialog with OK.
			AcceptButton = okButton;
			CancelButton = okButton;
			ClientSize = new Size(280, 88);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "About DraveZa";
		}
	}
}
