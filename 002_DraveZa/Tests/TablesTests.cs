/*
 * Runs DraveZa against placeholder poker clients that write their windows to a shared list file,
 * and checks how scanning, checking, moving, closing and logging out change the table list and the
 * panels drawn above and below each table. Each window line gives a handle, a parent handle (0 for
 * a top-level window), a third field, the left, top, right and bottom edges, the window class and,
 * after the bar, the title. SetUp starts the clients and the form; TearDown logs out, disposes the
 * form and kills the clients, so each test begins with a fresh list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace DraveZa.Tests
{
	/// <summary>
	/// DraveZa finding, attaching and detaching poker tables, tried behind the licence check: the
	/// test sets the logged-in state. Placeholder poker clients (stubs/poker-client) put their
	/// windows into the window list of the native stand-in, which also plays the clients' hook.
	/// </summary>
	[TestFixture, Apartment(System.Threading.ApartmentState.STA)]
	public partial class TablesTests
	{
		/// <summary>
		/// Edges 100,120 to 900,700: the panel bounds asserted below are derived from these.
		/// </summary>
		private const string StarsTable = "0x1001 0 1 100 120 900 700 PokerStarsTableFrameClass | Lalande - 0.01/0.02 No Limit Hold'em";
		private const string StarsTitle = "Lalande - 0.01/0.02 No Limit Hold'em";
		/// <summary>
		/// The table's dealer chat, empty until a hand is played.
		/// </summary>
		private const string StarsChat = "0x1003 0x1001 1 110 600 890 690 RichEdit20W |";
		private const string NobleTitle = "Gorgeous 3 - 0.02/0.04 NL Hold'em";
		private static readonly string WindowList = Path.Combine(User.Home, "windows.txt");
		private List<Process> clients = new List<Process>();
		private DraveZaForm form;
		private CheckedListBox list;

		/// <summary>
		/// A PokerStars table and lobby, a Noble Poker table (with the child that marks it) above
		/// the Noble lobby; DraveZa open with its logged-in state set.
		/// </summary>
		[SetUp]
		public void StartClientsAndDraveZa()
		{
			// Set before any client starts, so the client processes inherit the path of the list.
			Environment.SetEnvironmentVariable("DRAVEZA_WINDOWS", WindowList);
			// Removes the list left by an earlier test before the clients write theirs.
			File.Delete(WindowList);
			Client("PokerStars/PokerStars.exe", StarsTable, StarsChat, "0x1002 0 1 0 0 600 400 #32770 | PokerStars Lobby");
			Client("Noble Poker\\casino.exe", "0x2001 0 1 300 200 1100 760 PTIODEVICE | " + NobleTitle, "0x2002 0x2001 1 320 220 418 326 PTIODEVICE |",
				"0x2003 0 1 0 0 800 600 PTIODEVICE | Noble Poker: Nickname: Ace77 Lobby");
			Config.Reload();
			// Scans only list tables here; the tests that need attaching on scan turn this on
			// themselves.
			Config.Instance.AutoConnect = false;
			dealer = null;
			form = new DraveZaForm();
			form.Show();
			Application.DoEvents();
			typeof(DraveZaForm).GetField("login", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
			list = User.Get<CheckedListBox>(form, "tablesCheckedListBox");
		}

		[TearDown]
		public void CloseDraveZaAndClients()
		{
			// Logging out before disposing closes the panels of every attached table and unchecks
			// them.
			form.Logout();
			form.Dispose();
			foreach (Process client in clients)
			{
				client.Kill();
			}
			clients.Clear();
		}

		/// <summary>
		/// Starts a placeholder client under the program name with its windows, and waits until it
		/// runs as that program.
		/// </summary>
		private void Client(string program, params string[] windows)
		{
			// The placeholder runs under this path, so DraveZa sees the program name given, such
			// as PokerStars.exe.
			string file = Path.Combine(Path.Combine(User.Home, "clients"), program);
			// The client script gets the program path and then each window line, every argument
			// quoted so its spaces and bars stay in one argument.
			string arguments = "\"" + Path.Combine(User.Folder, "poker-client") + "\" \"" + file + "\"";
			foreach (string window in windows)
			{
				arguments += " \"" + window + "\"";
			}
			ProcessStartInfo start = new ProcessStartInfo("/bin/sh", arguments);
			start.UseShellExecute = false;
			Process client = Process.Start(start);
			clients.Add(client);
			// Polls every 20 ms for up to 5 s until the process reports that file as its main
			// module.
			Assert.That(() => Process.GetProcessById(client.Id).MainModule.FileName, Is.EqualTo(file).After(5000, 20));
		}

		/// <summary>
		/// The client changes its windows: each line with the text is replaced (null removes it).
		/// </summary>
		private static void ChangeWindows(string text, string replacement)
		{
			// Writes the new list beside the old one and then moves it into place, so the list is
			// replaced whole rather than rewritten in place.
			string changed = WindowList + ".new";
			// With a null replacement the lines holding the text are dropped; otherwise every line
			// is kept with the text replaced.
			File.WriteAllLines(changed, File.ReadAllLines(WindowList).Where(line => replacement != null || !line.Contains(text)).Select(line => line.Replace(text, replacement)));
			File.Delete(WindowList);
			File.Move(changed, WindowList);
		}

		private void Scan()
		{
			// Runs the scan timer's handler at once instead of waiting for the timer to tick.
			User.Call(form, "tableScanTimer_Tick", form, EventArgs.Empty);
		}

		private Table Attach(string title)
		{
			Scan();
			int index = list.FindStringExact(title);
			// Checking the item is what attaches the table.
			list.SetItemChecked(index, true);
			return (Table)list.Items[index];
		}

		private static string Shown(Form panel)
		{
			// Lets pending updates reach the panel before its first control's text is read.
			Application.DoEvents();
			return panel.Controls[0].Text;
		}

		[Test]
		public void ScanListsThePokerTablesByTitle()
		{
			Scan();
			// The second scan must not list the same tables again.
			Scan();
			Assert.That(list.Items.Cast<Table>().Select(table => table.ToString()), Is.EqualTo(new string[] { StarsTitle, NobleTitle }));
			Assert.That(list.CheckedItems, Is.Empty);
		}

		[Test]
		public void NobleTableTakesTheLobbysNickname()
		{
			Scan();
			// The Stars table has no name in its window titles; the Noble table takes Ace77 from
			// its lobby's title.
			Assert.That(list.Items.Cast<Table>().Select(table => table.PlayerName), Is.EqualTo(new string[] { null, "Ace77" }));
		}

		[Test]
		public void PartyPokerWindowIsATableOnlyWithItsTotalPotChild()
		{
			// Both windows have the same class and a Static child, but only the table's child
			// reads Total Pot.
			Client("PartyPoker/PartyGaming.exe", "0x3001 0 1 0 0 800 560 #32770 | Table 101 (6 max) - 0.05/0.10", "0x3002 0x3001 1 300 250 500 270 Static | Total Pot: 0.45",
				"0x3003 0 1 0 0 800 560 #32770 | PartyPoker Lobby", "0x3004 0x3003 1 300 250 500 270 Static | Welcome");
			Scan();
			Assert.That(list.Items.Cast<Table>().Select(table => table.ToString()), Has.Member("Table 101 (6 max) - 0.05/0.10").And.No.Member("PartyPoker Lobby"));
		}

		[Test]
		public void CheckingATableAttachesIt()
		{
			Table table = Attach(StarsTitle);
			Assert.That(User.Get<CaptureProfile[]>(table, "captureProfiles"), Has.Length.EqualTo(2));
			Assert.That(table.TopForm.Visible && table.BottomForm.Visible, Is.True);
			// Top panel: x 100, width 900 - 100 = 800, height 22, set just above the table's top,
			// 120 - 22 = 98.
			Assert.That(table.TopForm.Bounds, Is.EqualTo(new Rectangle(100, 98, 800, 22)));
			// Bottom panel: 40 high, starting at the table's bottom edge, 700.
			Assert.That(table.BottomForm.Bounds, Is.EqualTo(new Rectangle(100, 700, 800, 40)));
			Assert.That(Shown(table.TopForm), Is.EqualTo(StarsTitle));
			Assert.That(() => Shown(table.BottomForm), Is.EqualTo(StarsTitle).After(5000, 50));
			ChangeWindows(StarsTitle, "Lalande - Seat 4 is sitting out");
			Assert.That(() => Shown(table.BottomForm), Is.EqualTo("Lalande - Seat 4 is sitting out").After(5000, 50));
		}

		[Test]
		public void AutoConnectAttachesNewTablesAtOnce()
		{
			Config.Instance.AutoConnect = true;
			Scan();
			Assert.That(list.CheckedItems.Cast<Table>().Select(table => table.TopForm != null), Is.EqualTo(new bool[] { true, true }));
		}

		[Test]
		public void PanelsFollowTheMovedTable()
		{
			Table table = Attach(StarsTitle);
			// Moved to 200,150 to 1200,650: top panel at 150 - 22 = 128, both panels 1000 wide,
			// bottom panel at 650.
			ChangeWindows("100 120 900 700", "200 150 1200 650");
			Assert.That(() => { Application.DoEvents(); return new Rectangle[] { table.TopForm.Bounds, table.BottomForm.Bounds }; },
				Is.EqualTo(new Rectangle[] { new Rectangle(200, 128, 1000, 22), new Rectangle(200, 650, 1000, 40) }).After(5000, 50));
		}

		[Test]
		public void ClosedTableIsDropped()
		{
			Table table = Attach(StarsTitle);
			Form top = table.TopForm, bottom = table.BottomForm;
			// Drops every line holding 0x1001: the table window and its chat child, whose parent
			// field is 0x1001.
			ChangeWindows("0x1001", null);
			Assert.That(() => { Application.DoEvents(); return list.Items.Cast<Table>().Select(listed => listed.ToString()); }, Is.EqualTo(new string[] { NobleTitle }).After(5000, 50));
			Assert.That(top.IsDisposed && bottom.IsDisposed, Is.True);
		}

		[Test]
		public void UncheckingATableDetachesIt()
		{
			Table table = Attach(StarsTitle);
			Form top = table.TopForm, bottom = table.BottomForm;
			// Index 0 is the Stars table, the first one listed.
			list.SetItemChecked(0, false);
			Assert.That(top.IsDisposed && bottom.IsDisposed, Is.True);
			Assert.That(table.TopForm, Is.Null);
			// Unchecking detaches the table but keeps it in the list.
			Assert.That(list.Items, Has.Count.EqualTo(2));
		}

		[Test]
		public void LogOutDetachesEveryTable()
		{
			Config.Instance.AutoConnect = true;
			Scan();
			List<Form> panels = list.Items.Cast<Table>().SelectMany(table => new Form[] { table.TopForm, table.BottomForm }).ToList();
			// Opens the File menu so its Logout item is shown when clicked.
			User.Get<ToolStripMenuItem>(form, "fileToolStripMenuItem").ShowDropDown();
			User.Click(form, "logoutToolStripMenuItem");
			Assert.That(panels.All(panel => panel.IsDisposed), Is.True);
			Assert.That(list.CheckedItems, Is.Empty);
			Assert.That(User.Get<Panel>(form, "loginPanel").Visible, Is.True);
		}
	}
}
