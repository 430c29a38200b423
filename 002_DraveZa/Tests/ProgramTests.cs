using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace DraveZa.Tests
{
	/// <summary>
	/// DraveZa's Main, from its start to its exit.
	/// </summary>
	[TestFixture, Apartment(System.Threading.ApartmentState.STA)]
	public class ProgramTests
	{
		private string configFile;

		[SetUp]
		public void NewUser()
		{
			Config.Reload();
			configFile = Path.Combine(Path.GetDirectoryName(Application.LocalUserAppDataPath), "config.xml");
			File.Delete(configFile);
		}

		/// <summary>
		/// Runs DraveZa's Main with the arguments; its window, if one opens, is handed to use.
		/// </summary>
		private static void Main(System.Action<DraveZaForm> use, params string[] args)
		{
			Exception failure = null;
			Timer timer = new Timer();
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form is DraveZaForm && form.Visible)
					{
						timer.Stop();
						try
						{
							use((DraveZaForm)form);
						}
						catch (Exception ex)
						{
							failure = ex;
							User.Click(form, "exitToolStripMenuItem");
						}
						break;
					}
				}
			};
			timer.Start();
			try
			{
				typeof(DraveZaForm).Assembly.GetType("DraveZa.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
			}
			finally
			{
				timer.Dispose();
			}
			if (failure != null)
			{
				throw failure;
			}
		}

		[Test]
		public void StartupWithAutoStartOffExitsAtOnce()
		{
			bool opened = false;
			Main(delegate(DraveZaForm form) { opened = true; User.Click(form, "exitToolStripMenuItem"); }, "Startup");
			Assert.That(opened, Is.False);
		}

		/// <summary>
		/// Whether a window is minimized is the window manager's to say, and Xvfb runs none: so
		/// the hidden window is seen leaving the taskbar, and the tray icon bringing it forward.
		/// </summary>
		[Test]
		public void CloseHidesToTheTrayWhoseIconRestoresAndWhoseExitQuitsSavingTheConfig()
		{
			Main(delegate(DraveZaForm form)
			{
				User.Click(form, "closeToolStripMenuItem");
				Assert.That(form.IsDisposed, Is.False);
				Assert.That(form.ShowInTaskbar, Is.False);
				User.Call(form, "notifyIcon_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				Assert.That(form.WindowState, Is.EqualTo(FormWindowState.Normal));
				Assert.That(form.Visible, Is.True);
				User.Click(form, "exitToolStripMenuItem");
			});
			Assert.That(File.Exists(configFile), Is.True);
		}
	}
}
