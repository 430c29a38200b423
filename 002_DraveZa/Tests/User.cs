using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NUnit.Framework;

namespace DraveZa.Tests
{
	/// <summary>
	/// Plays a user of DraveZa in this process: DraveZa runs as if started from this folder, with
	/// the feed server stand-in on this machine, its own data folder and a browser that notes the
	/// pages it is asked to open.
	/// </summary>
	[SetUpFixture]
	public class User
	{
		public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
		public static readonly string Home = Path.Combine(Path.GetTempPath(), "DraveZa.Tests");
		/// <summary>
		/// The pages and programs started through the shell, one a line.
		/// </summary>
		public static readonly string StartedLog = Path.Combine(Home, "started.log");
		public static readonly string Browser = Path.Combine(Home, "browser");
		private static Stubs.FeedServer feedServer;

		[DllImport("__Internal")]
		private static extern int mono_runtime_set_main_args(int argc, string[] argv);

		/// <summary>
		/// Application.ExecutablePath becomes DraveZa.exe in this folder, beside its data. Mono's
		/// shell runs a page's URL as a file found on the PATH: each page DraveZa may open gets one
		/// that notes it, and so does PokerProfileBuilder.exe.
		/// </summary>
		[OneTimeSetUp]
		public void Start()
		{
			mono_runtime_set_main_args(1, new string[] { Path.Combine(Folder, "DraveZa.exe") });
			if (Directory.Exists(Home))
			{
				Directory.Delete(Home, true);
			}
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "data"));
			Environment.SetEnvironmentVariable("PATH", Browser + ":" + Environment.GetEnvironmentVariable("PATH"));
			foreach (string page in new string[] { "buynow/index.html", "Manual/gstarted.html", "support/submit_product_feature.html", "support/faq.html" })
			{
				Notes(Path.Combine(Browser, "http:/www.oddsvendor.example/" + page));
			}
			Notes(Path.Combine(Folder, "PokerProfileBuilder.exe"));
			feedServer = new Stubs.FeedServer("http://localhost:8731/");
			feedServer.Start();
		}

		[OneTimeTearDown]
		public void Stop()
		{
			feedServer.Stop();
		}

		private static void Notes(string file)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, "#!/bin/sh\necho \"$0\" >> '" + StartedLog + "'\n");
			ProcessStartInfo chmod = new ProcessStartInfo("chmod", "+x \"" + file + "\"");
			chmod.UseShellExecute = false;
			Process.Start(chmod).WaitForExit();
		}

		/// <summary>
		/// What was started since the last call, waiting a moment for it.
		/// </summary>
		public static string[] Started()
		{
			System.Threading.Thread.Sleep(500);
			if (!File.Exists(StartedLog))
			{
				return new string[0];
			}
			string[] lines = File.ReadAllLines(StartedLog);
			File.Delete(StartedLog);
			return lines;
		}

		public static T Get<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		public static void Call(object owner, string method, params object[] arguments)
		{
			owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static).Invoke(owner, arguments);
		}

		public static void Click(object owner, string field)
		{
			object item = owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
			if (item is Button)
			{
				((Button)item).PerformClick();
			}
			else
			{
				((ToolStripItem)item).PerformClick();
			}
		}

		/// <summary>
		/// The text a message box shows, or a window's title.
		/// </summary>
		public static string Text(Form form)
		{
			FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			return text != null ? (string)text.GetValue(form) : form.Text;
		}

		/// <summary>
		/// Runs an action. Each modal window that opens meanwhile goes to the next answer, which
		/// looks at it and closes it; a window that no answer expects is closed and fails the test,
		/// as does an answer left over.
		/// </summary>
		public static void Answering(System.Action action, params System.Action<Form>[] answers)
		{
			Queue<System.Action<Form>> queue = new Queue<System.Action<Form>>(answers);
			List<Form> seen = new List<Form>();
			Exception failure = null;
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form form in new List<Form>(FormsOf(Application.OpenForms)))
				{
					if (form.Modal && form.Visible && !seen.Contains(form))
					{
						seen.Add(form);
						// Mono ticks no timer while its tick runs: the answer runs in the window's own
						// loop, so the windows that it opens get the next answers.
						form.BeginInvoke((MethodInvoker)delegate
						{
							try
							{
								Assert.That(queue.Count, Is.GreaterThan(0), "unexpected window: " + Text(form));
								queue.Dequeue()(form);
							}
							catch (Exception ex)
							{
								failure = failure ?? ex;
								form.Close();
							}
						});
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			if (failure != null)
			{
				throw failure;
			}
			Assert.That(queue, Is.Empty, "a window did not open");
		}

		private static IEnumerable<Form> FormsOf(FormCollection forms)
		{
			foreach (Form form in forms)
			{
				yield return form;
			}
		}
	}
}
