using System;
using System.Windows.Forms;

namespace DraveZa
{
	/// <summary>
	/// The hidden window registered with the poker tables. Its messages go to the main form.
	/// </summary>
	public class CallbackWindowForm : Form
	{
		private DraveZaForm mainForm;

		public CallbackWindowForm(DraveZaForm mainForm)
		{
			this.mainForm = mainForm;
			ShowInTaskbar = false;
		}

		protected override void WndProc(ref Message m)
		{
			mainForm.CallbackWndProc(ref m);
			base.WndProc(ref m);
		}
	}
}
