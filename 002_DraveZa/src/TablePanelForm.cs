using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraveZa
{
	/// <summary>
	/// A borderless strip of one text line that DraveZa keeps against an attached table; showing
	/// it does not take the focus from the table.
	/// </summary>
	public class TablePanelForm : Form
	{
		protected Label textLabel = new Label();
		private DraveZaForm mainForm;

		public TablePanelForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			// One line of text, and room for the captions of the top panel's buttons under Mono.
			ClientSize = new Size(300, 22);
			textLabel.Dock = DockStyle.Fill;
			Controls.Add(textLabel);
		}

		public DraveZaForm MainForm
		{
			set { mainForm = value; }
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}
	}
}
