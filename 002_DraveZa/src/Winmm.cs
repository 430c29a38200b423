using System;
using System.Runtime.InteropServices;


namespace DraveZa
{
	/// <summary>
	/// Summary description for Winmm.
	/// </summary>
	internal class Winmm
	{
		private Winmm()
		{
		}

		/// <summary>
		/// SND_SYNC is zero, so it cannot be tested with a bitwise AND. It just means SND_ASYNC is
		/// absent.
		/// </summary>
		public const int SND_SYNC		= 0x0000;  /* play synchronously (default) */
		public const int SND_ASYNC		= 0x0001;  /* play asynchronously */
		public const int SND_NODEFAULT	= 0x0002;  /* silence (!default) if sound not found */
		public const int SND_MEMORY		= 0x0004;  /* pszSound points to a memory file */
		public const int SND_LOOP		= 0x0008;  /* loop the sound until next sndPlaySound */
		public const int SND_NOSTOP		= 0x0010;  /* don't stop any currently playing sound */

		public const int SND_NOWAIT		= 0x00002000; /* don't wait if the driver is busy */
		public const int SND_ALIAS		= 0x00010000; /* name is a registry alias */
		/// <summary>
		/// This value contains the SND_ALIAS bit, so a check against SND_ALIAS also matches it.
		/// </summary>
		public const int SND_ALIAS_ID	= 0x00110000; /* alias is a predefined ID */
		public const int SND_FILENAME	= 0x00020000; /* name is file name */
		/// <summary>
		/// This value contains the SND_MEMORY bit (0x00040004 &amp; 0x0004 = 0x0004), so a check
		/// against SND_MEMORY also matches it.
		/// </summary>
		public const int SND_RESOURCE	= 0x00040004; /* name is resource name or atom */
		public const int SND_PURGE		= 0x0040;  /* purge non-static events for task */
		public const int SND_APPLICATION= 0x0080;  /* look for application specific association */

		/// <summary>
		/// hmod is used only with SND_RESOURCE. Pass IntPtr.Zero for file names and aliases.
		/// </summary>
		[DllImport("WINMM.DLL", ExactSpelling=true, CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
		public static extern int PlaySoundW( string pszSound, IntPtr hmod, int fdwSound);
	}
}
