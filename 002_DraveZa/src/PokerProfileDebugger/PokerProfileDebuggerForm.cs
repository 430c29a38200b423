using System;
using System.Drawing;
using System.Windows.Forms;
using DraveZa.PokerProfileDebugger.UI;

namespace DraveZa.PokerProfileDebugger
{
	/// <summary>
	/// The window that shows the advice history of the profile debugger.
	/// </summary>
	public class PokerProfileDebuggerForm : Form
	{
		private AdviceHistoryView adviceHistoryView = new AdviceHistoryView();

		public PokerProfileDebuggerForm()
		{
			adviceHistoryView.Dock = DockStyle.Fill;
			Controls.Add(adviceHistoryView);
			ClientSize = new Size(1096, 216);
			Text = "Poker Profile Debugger";
		}

		public Data.AdviceHistory AdviceHistory
		{
			get { return adviceHistoryView.AdviceHistory; }
		}

		/// <summary>
		/// Closing the window hides it: the table's debugger shows it again.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}
	}
}
