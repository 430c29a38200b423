using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraveZa
{
	/// <summary>
	/// The read-only column that heads the rows of a settings grid, every cell of one size.
	/// </summary>
	public class RowsHeaderDataGridColumn : DataGridTextBoxColumn
	{
		private int preferredWidth = 32;
		private int preferredHeight = 22;

		public int PreferredWidth
		{
			get{ return preferredWidth; }
			set{ preferredWidth = value; }
		}

		public int PreferredHeight
		{
			get{ return preferredHeight; }
			set{ preferredHeight = value; }
		}

		protected override int GetMinimumHeight()
		{
			return PreferredHeight;
		}

		protected override int GetPreferredHeight(Graphics g, object value)
		{
			return PreferredHeight;
		}

		protected override Size GetPreferredSize(Graphics g, object value)
		{
			return new Size(PreferredWidth, PreferredHeight);
		}
	}
}
