using System;
using System.Windows.Forms;


namespace PokerProfileBuilder.UI.ExtendedDataGrid
{
	public delegate void CurrentRowChangedEventHandler(Object sender, CurrentRowChangedEventArgs e);

	/// <summary>
	/// The row the selection left and the row it moved to.
	/// </summary>
	public class CurrentRowChangedEventArgs : EventArgs
	{
		private int previousRow;
		private int newRow;

		public CurrentRowChangedEventArgs(int previousRow, int newRow)
		{
			this.previousRow = previousRow;
			this.newRow = newRow;
		}

		public int PreviousRow
		{
			get { return previousRow; }
		}

		public int NewRow
		{
			get { return newRow; }
		}
	}
}
