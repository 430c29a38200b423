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

	/// <summary>
	/// None is zero; each other style is the next integer, not a bit flag.
	/// </summary>
	public enum DataGridExColumnStyles:uint
	{
		None = 0x00000000,
		Label = 0x00000001,
		ComboBox = 0x00000002,
		CheckComboBox = 0x00000003,
	}
}
