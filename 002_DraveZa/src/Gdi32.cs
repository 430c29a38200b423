/*
 * Declares GDI entry points and the font record they exchange in a class that cannot be
 * instantiated. They are used to read a font's description from its handle and to create, combine
 * and release rectangular regions.
 */
using System;
using System.Runtime.InteropServices;

namespace DraveZa
{
	/// <summary>
	/// Summary description for Gdi32.
	/// </summary>
	public class Gdi32
	{
		/// <summary>
		/// Combine mode for CombineRgn, under which the destination becomes the union of the two
		/// source regions.
		/// </summary>
		public const int RGN_OR			= 2;

		private Gdi32()
		{
		}

		/// <summary>
		/// Sequential layout with the Unicode charset lines the managed fields up with the native
		/// wide-character font record, so field order and types must not change.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		public struct LOGFONT
		{
			public int lfHeight;
			public int lfWidth;
			public int lfEscapement;
			public int lfOrientation; 
			public int lfWeight; 
			public byte lfItalic; 
			public byte lfUnderline; 
			public byte lfStrikeOut; 
			public byte lfCharSet; 
			public byte lfOutPrecision; 
			public byte lfClipPrecision; 
			public byte lfQuality; 
			public byte lfPitchAndFamily; 

			/// <summary>
			/// Marshalled inline as a fixed 32-character buffer, which keeps the record at a fixed
			/// size.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=32)]
			public string lfFaceName;
		}

		/// <summary>
		/// Binds to GetObjectW so the native call fills the passed font record from a font handle,
		/// with cbBuffer carrying the byte size of that record.
		/// </summary>
		[DllImport("GDI32.DLL", EntryPoint="GetObjectW", ExactSpelling=true, CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
		public static extern IntPtr GetLogFont( IntPtr hgdiobj,
												IntPtr cbBuffer,
												ref Gdi32.LOGFONT lf);

		/// <summary>
		/// Returns a region handle owned by the caller, to be released with DeleteObject.
		/// </summary>
		[DllImport("GDI32.DLL", ExactSpelling=true, CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
		public static extern IntPtr CreateRectRgn(	int nLeftRect, 
													int nTopRect,
													int nRightRect, 
													int nBottomRect );

		[DllImport("GDI32.DLL", ExactSpelling=true, CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
		public static extern IntPtr DeleteObject( IntPtr obj);

		/// <summary>
		/// hrgnDest must already be a region handle, and it receives the result of combining the
		/// two sources under fnCombineMode, for example RGN_OR.
		/// </summary>
		[DllImport("GDI32.DLL", ExactSpelling=true, CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
		public static extern IntPtr CombineRgn( IntPtr hrgnDest, IntPtr hrgnSrc1, IntPtr hrgnSrc2, int fnCombineMode );
	}
}
