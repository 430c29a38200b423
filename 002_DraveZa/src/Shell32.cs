using System;
using System.Runtime.InteropServices;

namespace DraveZa
{
	/// <summary>
	/// Summary description for Shell32.
	/// </summary>
	internal class Shell32
	{
		/// <summary>
		/// The private constructor means this class only holds static imports.
		/// </summary>
		private Shell32()
		{
		}

		public const int SW_SHOW = 5;  //Activates the window and displays it in its current size and position.

		/// <summary>
		/// lpParameters and lpDirectory are IntPtr, so callers pass IntPtr.Zero when there are
		/// none.
		/// </summary>
		[DllImport("SHELL32.DLL", ExactSpelling=true, CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
		public static extern IntPtr ShellExecuteW(IntPtr hwnd, 
												  string lpOperation, 
												  string lpFile, 
												  IntPtr lpParameters, 
												  IntPtr lpDirectory, 
												  int nShowCmd);
	}
}
