/*
 * Wraps two shell path functions so callers pass and receive managed strings. Each wrapper
 * allocates a fixed unmanaged output buffer, calls the wide-character export, converts the result
 * and frees the buffer. A native call that returns zero yields an empty string, not an error.
 */
using System;
using System.Runtime.InteropServices;

namespace DraveZa
{
	/// <summary>
	/// Summary description for Shlwapi32.
	/// </summary>
	internal class Shlwapi32
	{
		/// <summary>
		/// Summary description for Shlwapi32.
		/// </summary>
		protected Shlwapi32()
		{
		}

		/// <summary>
		/// Attribute values passed to PathRelativePathToW to mark each endpoint as a directory or a
		/// file.
		/// </summary>
		public const int FILE_ATTRIBUTE_DIRECTORY	= 0x00000010;
		public const int FILE_ATTRIBUTE_NORMAL		= 0x00000080;

		public const int MAX_PATH = 260;

		[DllImport("SHLWAPI.DLL", ExactSpelling=true, CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
		public static extern int PathRelativePathToW(IntPtr pszPath, 
													 string pszFrom, 
													 int dwAttrFrom, 
													 string pszTo, 
													 int dwAttrTo);

		public static string PathRelativePathTo( string pszFrom, bool isFromDirectory,
												 string pszTo,   bool isToDirectory)
		{
			string path = "";

			// MAX_PATH UTF-16 characters at two bytes each plus a two-byte terminator gives 260 *
			// 2 + 2 = 522 bytes.
			IntPtr pszPath = Marshal.AllocCoTaskMem(MAX_PATH * 2 + 2);
			if (pszPath != IntPtr.Zero)
			{
				if(PathRelativePathToW( pszPath, 
										pszFrom, (isFromDirectory ? FILE_ATTRIBUTE_DIRECTORY : FILE_ATTRIBUTE_NORMAL),
										pszTo,   (isToDirectory   ? FILE_ATTRIBUTE_DIRECTORY : FILE_ATTRIBUTE_NORMAL)) != 0)
				{
					// PtrToStringAuto reads up to the null terminator and, on Windows, decodes
					// UTF-16, which matches the W export.
					path = Marshal.PtrToStringAuto(pszPath);
				}

				Marshal.FreeCoTaskMem(pszPath);
			}

			return path;
		}

		[DllImport("SHLWAPI.DLL", ExactSpelling=true, CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
		public static extern int PathCanonicalizeW(	IntPtr lpszDst,
													string lpszSrc);

        /// <summary>
        /// Uses the same buffer pattern as PathRelativePathTo to return the canonical form of
        /// lpszSrc, or an empty string when the native call returns zero.
        /// </summary>
        public static string PathCanonicalize(	string lpszSrc)
		{
            string path = "";

			IntPtr pszPath = Marshal.AllocCoTaskMem(MAX_PATH * 2 + 2);
			if (pszPath != IntPtr.Zero)
			{
				if(PathCanonicalizeW( pszPath, 
									   lpszSrc) != 0)
				{
					path = Marshal.PtrToStringAuto(pszPath);
				}

				Marshal.FreeCoTaskMem(pszPath);
			}

			return path;
 		}
	}
}
