using System;
using System.Windows.Forms;

namespace DraveZa
{
	/// <summary>
	/// The editor of a player types settings file (.plrtypes).
	/// </summary>
	public class PlayerTypesForm : Form
	{
		private string filePath;

		public string FilePath
		{
			get { return filePath; }
			set { filePath = value; }
		}
	}
}
