/*
 * Application entry point. It reads two command-line flags and then uses named mutexes to decide
 * among several paths: exit quietly, hand over to the updater executable, run the main form, or
 * wait. The global instance mutex and the local instance mutex stay open for the whole run and are
 * closed only at the end. The configuration is saved whether the form exits normally or throws.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace DraveZa
{
	internal static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			bool isStartup  = false;
			bool isUpdate   = false;

			// Matching is exact and case-sensitive: "Startup" or "-Startup" set the startup flag,
			// and only "Update" sets the update flag.
			for(int i = 0; i < args.Length; i++)
			{
				if(args[i] == "Startup" || args[i] == "-Startup")
				{
					isStartup = true;
				}

				if(args[i] == "Update")
				{
					isUpdate = true;
				}
			}

			// A launch at startup exits at once when auto-start is turned off in the
			// configuration.
			if(isStartup && !Config.Instance.AutoStartup)
			{
				return;
			}

			bool updateNotExist;
			// The mutex only tests whether the name already exists, so it is closed straight away.
			// If it exists, this process ends.
			Mutex updateMutex = new Mutex(false, "Global\\DraveZaUpdateGlobalMutex", out updateNotExist);
			updateMutex.Close();
			if(updateNotExist == false)
			{
				return;
			}

			bool instanceNotExist;
			Mutex instanceGlobalMutex = new Mutex(false, "Global\\DraveZaInstanceGlobalMutex", out instanceNotExist);
			// When the global instance mutex already exists, this is not an "Update" run and
			// SkipUpdate is off, control passes to DraveZaUpdate.exe in the executable's folder,
			// and this process exits.
			if(instanceNotExist == false && isUpdate == false && !Config.Instance.SkipUpdate)
			{
				instanceGlobalMutex.Close();
				
				// The updater receives "DraveZa" followed by the original arguments,
				// space-separated.
				string args_ = "DraveZa";

				for(int i = 0; i < args.Length; i++)
				{
					// For example, the arguments {"-Startup"} become "DraveZa -Startup".
					args_ = args_ + " " + args[i];
				}

				ProcessStartInfo ps = new ProcessStartInfo();
				ps.FileName			= Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DraveZaUpdate.exe");
				ps.Arguments		= args_;
				ps.WindowStyle		= ProcessWindowStyle.Normal;
				ps.UseShellExecute	= true;
				
				Process.Start(ps);
				
				return;
			}

			bool instanceLocalNotExist;
			Mutex instanceLocalMutex = new Mutex(false, "Local\\DraveZaInstanceLocalMutex", out instanceLocalNotExist);
			// Only the first process in the session that creates this mutex runs the form; the
			// mutex stays held until it is closed at the end.
			if(instanceLocalNotExist == true)
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				try
				{
					Application.Run(new DraveZaForm());
					Config.Instance.Save();
				}
				catch(Exception)
				{
					// The configuration is saved before the exception is rethrown, so settings
					// survive a crash.
					Config.Instance.Save();
					throw;
				}
			}
			else
			{
				bool restoreLocalNotExist = false;
				Mutex restoreLocalMutex;
				
				// Each pass that creates the restore mutex holds it for 2 seconds and then
				// releases it. The loop ends once the mutex already exists when opened.
				do
				{
					restoreLocalMutex = new Mutex(false, "Local\\DraveZaRestoreLocalMutex", out restoreLocalNotExist);
					if(restoreLocalNotExist == true)
					{
						Thread.Sleep(2000);
					}
					restoreLocalMutex.Close();
				}
				while(restoreLocalNotExist == false);
			}

			instanceLocalMutex.Close();
			instanceGlobalMutex.Close();
        }
	}
}
