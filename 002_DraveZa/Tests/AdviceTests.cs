/*
 * Drives an attached table through a recorded hand and checks what DraveZa shows for it: the
 * advice label, the advice-history debugger, the Game Settings choice of auto-load settings and
 * profile, the sounds played and the odds panel. Play and Say feed the hand by rewriting the chat
 * window's text in the window list file. They then wait until the table's bottom form shows each
 * line, so every assertion runs only after the table has captured everything said so far. The
 * dealer queue holds the rest of the hand between Play calls, so consecutive calls continue the
 * same hand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NUnit.Framework;
using PokerProfile;
using PokerProfile.Data;

namespace DraveZa.Tests
{
	/// <summary>
	/// An attached PokerStars table plays the hand of the stand-in's dealer chat
	/// (stubs/hands/2.txt): DraveZa reads it with the client's parser settings and advises.
	/// </summary>
	public partial class TablesTests
	{
		/// <summary>
		/// Lines of the hand not yet said; null until the first Play, and set back to null to deal
		/// the hand again from its start.
		/// </summary>
		private Queue<string> dealer;

		/// <summary>
		/// The dealer says the hand's lines up to the one that starts so, each waited for until
		/// the table has captured it.
		/// </summary>
		private void Play(Table table, string until)
		{
			if (dealer == null)
			{
				// Lines starting with "#" are dropped, so they are never said.
				dealer = new Queue<string>(File.ReadAllLines(Path.Combine(User.Folder, "hands/2.txt")).Where(line => !line.StartsWith("#")));
			}
			string said;
			// The line that starts with until is said too before the loop stops; if no remaining
			// line starts so, Dequeue empties the queue and throws InvalidOperationException.
			do
			{
				said = dealer.Dequeue();
				Say(table, said);
			}
			while (!said.StartsWith(until));
		}

		/// <summary>
		/// The dealer says the lines, each waited for until the table has captured it.
		/// </summary>
		private void Say(Table table, params string[] lines)
		{
			foreach (string said in lines)
			{
				// First throws if no line of the window list contains the first seven characters
				// of StarsChat.
				string line = File.ReadAllLines(WindowList).First(window => window.Contains(StarsChat.Substring(0, 7)));
				// Keeps the window's text up to and including its first '|' and puts a space and
				// the said line after it: for "a|b" and "c" the new text is "a| c". With no '|',
				// IndexOf gives -1, so the kept part is empty.
				ChangeWindows(line, line.Substring(0, line.IndexOf('|') + 1) + " " + said);
				// Polls every 20 ms for up to 5000 ms until the bottom form shows the line, so the
				// next line is not written before this one is captured.
				Assert.That(() => Shown(table.BottomForm), Is.EqualTo(said).After(5000, 20));
				// Pumps pending window messages so the forms have handled the line before the
				// caller goes on.
				Application.DoEvents();
			}
		}

		private static string Advice(Table table)
		{
			return User.Get<Label>(table.TopForm, "adviceLabel").Text;
		}

		private static object DebuggerView(Table table)
		{
			// Follows three private members in turn: the table's debugger, its profile debugger
			// form and that form's advice history view.
			return User.Get<object>(User.Get<object>(User.Get<object>(table, "debugger"), "pokerProfileDebuggerForm"), "adviceHistoryView");
		}

		[Test]
		public void PanelShowsTheAdviceWhenThePlayerIsToActAndTheDebuggerListsIt()
		{
			Table table = Attach(StarsTitle);
			// The debugger is opened before any line of the hand is said, and its history is read
			// after the preflop and flop advice.
			User.Click(table.TopForm, "debuggerButton");
			Play(table, "Dealt to Hero");
			Assert.That(Advice(table), Is.EqualTo("Fold"));
			Play(table, "Hero: raises");
			// Once the player has raised and is not to act, the advice label is empty.
			Assert.That(Advice(table), Is.Empty);
			Play(table, "Cleo: bets");
			Assert.That(Advice(table), Is.EqualTo("Fold"));

			object view = DebuggerView(table);
			ListView rows = User.Get<ListView>(view, "listViewAdviceHistory");
			// Each row is reduced to its first five columns and the first word of column 15; the
			// newest advice comes first, so the flop row precedes the preflop row.
			Assert.That(rows.Items.Cast<ListViewItem>().Select(row => string.Join("|", row.SubItems[0].Text, row.SubItems[1].Text, row.SubItems[2].Text, row.SubItems[3].Text, row.SubItems[4].Text, row.SubItems[15].Text.Split(' ')[0])),
				Is.EqualTo(new string[] { "Flop|AhKd|Ks7c2d|Under the gun|Raised|15", "Preflop|AhKd||Under the gun|No action|92" }));
			// Row 1 is the preflop advice; the copy handler is then called directly instead of
			// through the context menu.
			rows.Items[1].Selected = true;
			User.Call(view, "menuItemCopy_Click", null, EventArgs.Empty);
			Assert.That(Clipboard.GetText(), Does.StartWith("Round: Preflop; " + Environment.NewLine + "Player Cards: AhKd; "));
			// Clear All empties the history view.
			User.Call(view, "menuItemClearAll_Click", null, EventArgs.Empty);
			Assert.That(rows.Items, Is.Empty);
		}

		[Test]
		public void GameSettingsChooseTheAutoLoadSettingsAndSoTheProfileAndMakeThemTheDefault()
		{
			// Raiser is a clone of Default whose preflop rule at index 91 recommends a raise under
			// the gun with the pot state Check; Raiser.autload is Default.autload with the profile
			// name swapped for Raiser.
			Profile raiser = (Profile)ProfileController.Instance.GetProfileByName("Default").Clone();
			raiser.PreFlopRules.Items.GetValue(91).RecommendedActions[PositionTypes.UnderTheGun].Items[PotStateTypes.Check] = new PokerProfile.Data.Action(ActionTypes.Raise);
			string profile = Path.Combine(ProfileController.Instance.DefaultProfileFolderPath, "Raiser.ppf");
			string settings = Path.Combine(User.Folder, "AutoLoadSettings/Raiser.autload");
			ProfileController.Instance.SaveProfile(raiser, profile);
			File.WriteAllText(settings, File.ReadAllText(Path.Combine(User.Folder, "AutoLoadSettings/Default.autload")).Replace("<string>Default</string>", "<string>Raiser</string>"));
			// The finally block removes both files and sets the default auto-load settings back to
			// Default in the saved config, even when an assertion fails.
			try
			{
				Table table = Attach(StarsTitle);
				// Chosen without making it the default, Raiser changes this table's advice but
				// leaves the configured default at Default.
				ChooseRaiser(table, false);
				Play(table, "Dealt to Hero");
				Assert.That(Advice(table), Is.EqualTo("Raise"));
				Assert.That(Config.Instance.DefaultAutoLoadProfileSettings, Is.EqualTo("Default"));

				// Made the default this time, so a table found afterwards starts with Raiser too.
				ChooseRaiser(table, true);
				// The client closes the table and opens another: DraveZa drops the one and finds the other.
				ChangeWindows("0x1001", "0x1101");
				// The lambda pumps messages on each poll so the window change is handled while
				// waiting, until the list holds one table again.
				Assert.That(() => { Application.DoEvents(); return list.Items.Count; }, Is.EqualTo(1).After(5000, 50));
				table = Attach(StarsTitle);
				// The new table sees a new hand, so the dealer starts over from the first line.
				dealer = null;
				Play(table, "Dealt to Hero");
				Assert.That(Advice(table), Is.EqualTo("Raise"));
				string opened = null;
				// The main form's auto-load menu item opens the editor on the settings file made
				// the default above.
				User.Answering(() => User.Click(form, "autoLoadProfileSettingsToolStripMenuItem"), editor =>
				{
					opened = ((AutoLoadProfileForm)editor).FilePath;
					editor.Close();
				});
				Assert.That(opened, Is.EqualTo(Path.GetFullPath(settings)));
			}
			finally
			{
				File.Delete(profile);
				File.Delete(settings);
				Config.Instance.DefaultAutoLoadProfileSettings = "Default";
				Config.Instance.Save();
			}
		}

		/// <summary>
		/// The table's Game Settings choose the auto-load settings Raiser, made the default or not.
		/// </summary>
		private static void ChooseRaiser(Table table, bool makeAsDefault)
		{
			// Answers the Game Settings dialog, whose title names the table; OK applies the
			// choice.
			User.Answering(() => User.Click(table.TopForm, "settingsButton"), dialog =>
			{
				Assert.That(dialog.Text, Is.EqualTo("Game Settings - " + StarsTitle));
				User.Get<ComboBox>(dialog, "autoLoadProfileSettingsComboBox").SelectedItem = "Raiser";
				User.Get<CheckBox>(dialog, "defaultCheckBox").Checked = makeAsDefault;
				User.Click(dialog, "okButton");
			});
		}

		[Test]
		public void GameEventsPlayTheirSoundsWhileSoundsAreOn()
		{
			// DRAVEZA_SOUNDS names a file that gets one line per sound played, holding the full
			// path of its wave file.
			string played = Path.Combine(User.Home, "sounds.log");
			Environment.SetEnvironmentVariable("DRAVEZA_SOUNDS", played);
			Table table = Attach(StarsTitle);
			Play(table, "Cleo: bets");
			// Up to the bet, seven sounds: the deal and then one for each action in order.
			Assert.That(File.ReadAllLines(played).Select(Path.GetFileName), Is.EqualTo(new string[] { "Deal 1.wav", "Raise 1.wav", "Fold 1.wav", "Call 1.wav", "Call 1.wav", "Check 1.wav", "Bet 1.wav" }));
			Assert.That(File.ReadAllLines(played).Last(), Is.EqualTo(Path.Combine(User.Folder, "SOUND", "Bet 1.wav")));
			// With sounds off, the player's call adds no line, so the log keeps its seven.
			Config.Instance.EnableSounds = false;
			Play(table, "Hero: calls");
			Assert.That(File.ReadAllLines(played), Has.Length.EqualTo(7));
		}

		[Test]
		public void BottomPanelShowsTheOddsOfThePlayersCardsAndTheBoard()
		{
			Table table = Attach(StarsTitle);
			Label odds = User.Get<Label>(table.BottomForm, "statisticsLabel");
			// A two-seat hand with the player on the big blind, said before each of the two hands
			// dealt here instead of the recorded one.
			string[] headsUp = { "Table 'Lalande' 6-max Seat #1 is the button", "Seat 1: Anna ($2.00 in chips)", "Seat 2: Hero ($2.00 in chips)", "Anna: posts small blind $0.01", "Hero: posts big blind $0.02" };
			Say(table, "PokerStars Hand #2: Hold'em No Limit ($0.01/$0.02)");
			Say(table, headsUp);
			Say(table, "Dealt to Hero [As Ah]");
			// The percentage only has to lie between 80 and 90 for a pair of aces heads-up, not
			// match an exact value.
			Assert.That(double.Parse(Regex.Match(odds.Text, "^Chance of winning: ([0-9.]+)%$").Groups[1].Value), Is.InRange(80d, 90d));
			Say(table, "PokerStars Hand #3: Hold'em No Limit ($0.01/$0.02)");
			Say(table, headsUp);
			Say(table, "Dealt to Hero [7s 7h]", "Anna: calls $0.01", "Hero: checks", "*** FLOP *** [7d Kc 2s]");
			// A pair of sevens with a seven on the flop makes three of a kind; the panel adds the
			// hand and the chances of improving, with their outs.
			Assert.That(odds.Text, Does.EndWith("   Your hand: Three of a kind   Chance of getting: Four of a kind 2.1% (1 Outs) Fullhouse 14.9% (6 Outs)"));
		}
	}
}
