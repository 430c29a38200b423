using System;
using System.Windows.Forms;
using DraveZa.PokerFeedsServices;

namespace DraveZa
{
	/// <summary>
	/// The strip shown below an attached table; it shows the text captured from the table.
	/// </summary>
	public class TableBottomForm : TablePanelForm
	{
		private Table table;
		private PokerFeedsServiceWse pokerFeedsService;

		public Table Table
		{
			set { table = value; }
		}

		public PokerFeedsServiceWse PokerFeedsService
		{
			get { return pokerFeedsService; }
			set { pokerFeedsService = value; }
		}

		/// <summary>
		/// May be called from any thread; the text is set on the form's own.
		/// </summary>
		public void ShowOutput(string text)
		{
			if (IsHandleCreated && !IsDisposed)
			{
				BeginInvoke(new MethodInvoker(delegate { textLabel.Text = text; }));
			}
		}
	}
}
