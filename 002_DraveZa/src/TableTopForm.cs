using System;

namespace DraveZa
{
	/// <summary>
	/// The strip shown above an attached table; it names the table.
	/// </summary>
	public class TableTopForm : TablePanelForm
	{
		public Table Table
		{
			set { textLabel.Text = value.ToString(); }
		}
	}
}
