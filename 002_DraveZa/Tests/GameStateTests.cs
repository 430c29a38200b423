/*
 * Builds tables from each poker client's parser settings file, feeds them hand-history lines, and
 * checks the parsed Hand and the values GameStateAdapter hands to the adviser. Reading compresses
 * the settings file with GZip, the form ReadParserSettings takes, then calls the table's private
 * Read once per line in order. Each assertion builds a fresh table, so nothing carries over
 * between readings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using DraveZa.Adviser;
using NUnit.Framework;
using Public;

namespace DraveZa.Tests
{
	/// <summary>
	/// What a table makes of the lines its client's parser settings read, and the game state the
	/// adviser gets from it.
	/// </summary>
	[TestFixture]
	public class GameStateTests
	{
		/// <summary>
		/// A table with the client's parser settings, as the feed server stand-in sends them, that
		/// has read the lines.
		/// </summary>
		private static Table Reading(int pokerClientId, IEnumerable<string> lines)
		{
			Table table = new Table(IntPtr.Zero, "Table", pokerClientId, 1, "");
			// The GZipStream is disposed before ToArray, which writes its last block and footer;
			// MemoryStream.ToArray still works after the stream is closed.
			MemoryStream compressed = new MemoryStream();
			using (GZipStream gzip = new GZipStream(compressed, CompressionMode.Compress))
			{
				byte[] settings = File.ReadAllBytes(Path.Combine(User.Folder, "FeedData/GetHandHistoryParserSettings/" + pokerClientId + ".xml"));
				gzip.Write(settings, 0, settings.Length);
			}
			table.ReadParserSettings(compressed.ToArray());
			foreach (string line in lines)
			{
				// Read is private, so it is called through User.Call, one line at a time.
				User.Call(table, "Read", line);
			}
			return table;
		}

		private static IEnumerable<string> HandOf(int pokerClientId)
		{
			// Lines starting with "#" are left out of the hand.
			return File.ReadAllLines(Path.Combine(User.Folder, "hands/" + pokerClientId + ".txt")).Where(line => !line.StartsWith("#"));
		}

		private static string Described(Hand hand)
		{
			// One "|"-joined string: button seat and big blind, the five board cards, then one
			// field per player and one per action, so two hands compare equal only if every parsed
			// value matches.
			return string.Join("|", new string[] { hand.ButtonSeat + " " + hand.BigBlind, string.Join(" ", hand.Flop1, hand.Flop2, hand.Flop3, hand.Turn, hand.River) }
				.Concat(hand.Players.Select(player => string.Join(" ", player.Seat, player.Name, player.Stack, player.Card1, player.Card2, player.Win)))
				.Concat(hand.Actions.Select(action => string.Join(" ", action.Round, action.ActionType, action.Player.Name, action.Chips))));
		}

		[Test]
		public void EveryClientsParserSettingsReadItsHand()
		{
			Hand stars = Reading(2, HandOf(2)).Hand;
			Assert.That(Described(stars), Is.EqualTo("1 0.02|11 18 26 46 1|1 Anna 2 -1 -1 -1|2 Boris 2.5 -1 -1 -1|3 Cleo 1.8 10 36 -1|4 Hero 2 51 37 0.98"
				+ "|PREFLOP SMALLBLIND Boris 0.01|PREFLOP BIGBLIND Cleo 0.02|PREFLOP RAISE Hero 0.06|PREFLOP FOLD Anna 0|PREFLOP CALL Boris 0.05|PREFLOP CALL Cleo 0.04"
				+ "|FLOP CHECK Boris 0|FLOP BET Cleo 0.1|FLOP CALL Hero 0.1|FLOP FOLD Boris 0|TURN CHECK Cleo 0|TURN BET Hero 0.3|TURN CALL Cleo 0.3|RIVER CHECK Cleo 0|RIVER CHECK Hero 0"));
			Assert.That(stars.Player.Name, Is.EqualTo("Hero"));
			// Every other client's file must describe the same hand as client 2's, field for
			// field; the message names the failing client.
			foreach (int client in new int[] { 1, 28, 34, 35 })
			{
				Assert.That(Described(Reading(client, HandOf(client)).Hand), Is.EqualTo(Described(stars)), "client " + client);
			}
		}

		[Test]
		public void PositionIsCountedFromTheButton()
		{
			string[] seats = { "Seat 1: A ($2 in chips)", "Seat 2: B ($2 in chips)", "Seat 3: C ($2 in chips)", "Seat 4: Hero ($2 in chips)", "Seat 5: E ($2 in chips)", "Seat 6: F ($2 in chips)" };
			// The player sits in seat 4 of six; the button moving from seat 1 to seat 6 puts the
			// player 3, 2, 1, 0, 5 and 4 seats after it, which must come out as under the gun, big
			// blind, small blind, button, late and early.
			Assert.That(Enumerable.Range(1, 6).Select(button => new GameStateAdapter(Reading(2, new string[] { "PokerStars Hand #1: Hold'em No Limit", "Table 'T' Seat #" + button + " is the button" }
				.Concat(seats).Concat(new string[] { "Dealt to Hero [2c 7d]" }))).PlayerPosition), Is.EqualTo(new PPL_PlayerPosition[] {
					PPL_PlayerPosition.PPL_PlayerPosition_UnderTheGun, PPL_PlayerPosition.PPL_PlayerPosition_BigBlind, PPL_PlayerPosition.PPL_PlayerPosition_SmallBlind,
					PPL_PlayerPosition.PPL_PlayerPosition_Button, PPL_PlayerPosition.PPL_PlayerPosition_Late, PPL_PlayerPosition.PPL_PlayerPosition_Early }));
		}

		[Test]
		public void PotStateCallersPotAndOddsFollowTheRoundsBets()
		{
			// The first nine lines of the hand are kept; each call of state appends one line to
			// the same list and reads all lines into a new table, so the states follow the hand
			// line by line.
			List<string> lines = HandOf(2).Take(9).ToList();
			Func<string, string> state = line =>
			{
				lines.Add(line);
				GameStateAdapter game = new GameStateAdapter(Reading(2, lines));
				return string.Join(" ", game.HandRoundType, game.PotState, game.CallersCount, game.PotPlayersCount, game.Pot, game.LastBet, game.PlayerStack, game.OpponentStack, game.PotOdds.ToString("0.0"));
			};
			// Worked through the steps: the pot goes 0.03, 0.04 after a call of 0.01, 0.10 after a
			// raise of 0.06 and 0.34 after the player's raise of 0.24, which also drops the
			// player's stack from 2 to 1.76.
			Assert.That(state("Anna: folds"), Is.EqualTo("PPL_HandRoundType_Preflop PPL_PotState_Check 0 3 0.03 0.02 2 2.49 1.5"));
			Assert.That(state("Boris: calls $0.01"), Is.EqualTo("PPL_HandRoundType_Preflop PPL_PotState_Limped 1 3 0.04 0.02 2 2.48 2.0"));
			Assert.That(state("Cleo: raises $0.06"), Is.EqualTo("PPL_HandRoundType_Preflop PPL_PotState_RaisedLimpedOrCalled 1 3 0.1 0.06 2 2.48 1.3"));
			Assert.That(state("Hero: raises $0.24"), Is.EqualTo("PPL_HandRoundType_Preflop PPL_PotState_ReRaised 1 3 0.34 0.24 1.76 2.48 0.0"));
			// A new round resets the pot state to Check, the last bet and the callers to 0, while
			// the pot stays 0.34; the next bet of 0.10 makes it 0.44 and the opponent's stack
			// 2.38.
			Assert.That(state("*** FLOP *** [Ks 7c 2d]"), Is.EqualTo("PPL_HandRoundType_Flop PPL_PotState_Check 0 3 0.34 0 1.76 2.48 0.0"));
			Assert.That(state("Boris: bets $0.10"), Is.EqualTo("PPL_HandRoundType_Flop PPL_PotState_Raised 0 3 0.44 0.1 1.76 2.38 4.4"));
		}
	}
}
