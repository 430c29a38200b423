using System;
using System.Drawing;

namespace DraveZa
{
	/// <summary>
	/// A poker client's table window found by the scan, with the panels and the native capture
	/// attached to it.
	/// </summary>
	public class Table
	{
		private IntPtr hwnd;
		private string title;
		private int pokerClientId;
		private int lanvoRaId;
		private string applicationPath;
		private string playerName;
		private TableTopForm topForm;
		private TableBottomForm bottomForm;
		private IntPtr cookie = IntPtr.Zero;
		private Graphics overlay;
		private CaptureProfile[] captureProfiles;
		/// <summary>
		/// Created once and held for the table's life, because native code calls it.
		/// </summary>
		private OutputCallback outputCallback;

		public Table(IntPtr hwnd, string title, int pokerClientId, int lanvoRaId, string applicationPath)
		{
			this.hwnd = hwnd;
			this.title = title;
			this.pokerClientId = pokerClientId;
			this.lanvoRaId = lanvoRaId;
			this.applicationPath = applicationPath;
			this.outputCallback = new OutputCallback(Output);
		}

		public IntPtr Hwnd
		{
			get { return hwnd; }
			set { hwnd = value; }
		}

		public int PokerClientId
		{
			get { return pokerClientId; }
		}

		public string PlayerName
		{
			get { return playerName; }
			set { playerName = value; }
		}

		public TableTopForm TopForm
		{
			get { return topForm; }
			set { topForm = value; }
		}

		public TableBottomForm BottomForm
		{
			get { return bottomForm; }
			set { bottomForm = value; }
		}

		public IntPtr Cookie
		{
			get { return cookie; }
			set { cookie = value; }
		}

		public Graphics Overlay
		{
			get { return overlay; }
			set { overlay = value; }
		}

		public CaptureProfile[] CaptureProfiles
		{
			set { captureProfiles = value; }
		}

		public OutputCallback OutputCallback
		{
			get { return outputCallback; }
		}

		/// <summary>
		/// The captured text is shown on the bottom panel. Native code calls this on its own
		/// thread.
		/// </summary>
		private void Output(string text, int source, IntPtr lParam)
		{
			TableBottomForm form = bottomForm;
			if (form != null)
			{
				form.ShowOutput(text);
			}
		}

		/// <summary>
		/// The tables list shows the window title.
		/// </summary>
		public override string ToString()
		{
			return title;
		}
	}
}
