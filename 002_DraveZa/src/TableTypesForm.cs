using System;
using System.Windows.Forms;

namespace DraveZa
{
	/// <summary>
	/// The editor of a table types settings file (.tbltypes).
	/// </summary>
	public class TableTypesForm : Form
	{
		private string filePath;

		public string FilePath
		{
			get { return filePath; }
			set { filePath = value; }
		}
	}
}
