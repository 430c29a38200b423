/*
 * Declares window-geometry and repaint entry points from the Windows user library, with the point
 * and rectangle records they fill, in a class that cannot be instantiated.
 */
using System;
using System.Runtime.InteropServices;

namespace DraveZa
{
	/// <summary>
	/// Summary description for User32
	/// </summary>
	internal class User32
	{
		private User32()
		{
		}

		/// <summary>
		/// Four 32-bit ints in left, top, right, bottom order, matching the native rectangle layout
		/// that the calls write into.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		public struct RECT
		{
			[MarshalAs(UnmanagedType.I4)]
			public int left;
			[MarshalAs(UnmanagedType.I4)]
			public int top;
			[MarshalAs(UnmanagedType.I4)]
			public int right;
			[MarshalAs(UnmanagedType.I4)]
			public int bottom;
		}

		/// <summary>
		/// Fills rect with the window's outer bounds in screen coordinates.
		/// </summary>
		[DllImport("USER32.DLL", ExactSpelling=true, CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
		public static extern IntPtr GetWindowRect( IntPtr hWnd, ref RECT rect);

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		public struct POINT
		{
			[MarshalAs(UnmanagedType.I4)]
			public int x;
			[MarshalAs(UnmanagedType.I4)]
			public int y;
		}

		/// <summary>
		/// Converts point in place from hWnd's client coordinates to screen coordinates.
		/// </summary>
		[DllImport("USER32.DLL", ExactSpelling=true, CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
		public static extern IntPtr ClientToScreen( IntPtr hWnd, ref POINT point);

		/// <summary>
		/// The client rectangle is relative to its own origin, so left and top come back as 0.
		/// </summary>
		[DllImport("USER32.DLL", ExactSpelling=true, CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
		public static extern IntPtr GetClientRect( IntPtr hWnd, ref RECT rect);

		/// <summary>
		/// RedrawWindow flags are OR-ed together, so RDW_INVALIDATE | RDW_UPDATENOW = 0x0101 marks
		/// the window for repaint and paints it before the call returns.
		/// </summary>
		public const int RDW_INVALIDATE = 0x0001;

		public const int RDW_NOERASE = 0x0020;

		public const int RDW_NOCHILDREN = 0x0040;
		public const int RDW_ALLCHILDREN = 0x0080;

		public const int RDW_UPDATENOW = 0x0100;

		/// <summary>
		/// Passing IntPtr.Zero for both lprcUpdate and hrgnUpdate redraws the whole client area.
		/// </summary>
		[DllImport("USER32.DLL", ExactSpelling=true, CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
		public static extern IntPtr RedrawWindow( IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, UIntPtr flags);
	}
}
