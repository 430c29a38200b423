using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using DraveZa.Adviser;
using DraveZa.PokerProfileDebugger;
using DraveZa.Properties;
using PokerProfile.Data;
using Public;

namespace DraveZa
{
	/// <summary>
	/// A poker client's table window found by the scan, with the panels and the native capture
	/// attached to it. The captured lines that the client's parser settings recognise make up the
	/// hand being played; when it is the player's turn the table's adviser is asked and its advice
	/// is shown on the top panel and given to the profile debugger.
	/// </summary>
	public class Table
	{
		private IntPtr hwnd;
		private string title;
		private int pokerClientId;
		private int lanvoRaId;
		private string applicationPath;
		private string playerName;
		private TableTopForm topForm;
		private TableBottomForm bottomForm;
		private IntPtr cookie = IntPtr.Zero;
		private Graphics overlay;
		private CaptureProfile[] captureProfiles;
		/// <summary>
		/// Created once and held for the table's life, because native code calls it.
		/// </summary>
		private OutputCallback outputCallback;
		private PokerEvent[] pokerEvents = new PokerEvent[0];
		private Hand hand;
		private PokerAdviserAdapter adviser;
		private string autoLoadProfileSettings = Config.Instance.DefaultAutoLoadProfileSettings;
		private string autoRatePlayerSettings = Config.Instance.DefaultPlayerTypeSettings;
		private PokerProfileDebuggerController debugger;
		/// <summary>
		/// Whether the debugger's current entry holds an advice, to be committed before the next.
		/// </summary>
		private bool debugEntryFilled;

		public Table(IntPtr hwnd, string title, int pokerClientId, int lanvoRaId, string applicationPath)
		{
			this.hwnd = hwnd;
			this.title = title;
			this.pokerClientId = pokerClientId;
			this.lanvoRaId = lanvoRaId;
			this.applicationPath = applicationPath;
			this.outputCallback = new OutputCallback(Output);
		}

		public IntPtr Hwnd
		{
			get { return hwnd; }
			set { hwnd = value; }
		}

		public int PokerClientId
		{
			get { return pokerClientId; }
		}

		public string PlayerName
		{
			get { return playerName; }
			set { playerName = value; }
		}

		public TableTopForm TopForm
		{
			get { return topForm; }
			set { topForm = value; }
		}

		public TableBottomForm BottomForm
		{
			get { return bottomForm; }
			set { bottomForm = value; }
		}

		public IntPtr Cookie
		{
			get { return cookie; }
			set { cookie = value; }
		}

		public Graphics Overlay
		{
			get { return overlay; }
			set { overlay = value; }
		}

		public CaptureProfile[] CaptureProfiles
		{
			set { captureProfiles = value; }
		}

		public OutputCallback OutputCallback
		{
			get { return outputCallback; }
		}

		/// <summary>
		/// The hand being played, null before the first hand starts.
		/// </summary>
		public Hand Hand
		{
			get { return hand; }
		}

		/// <summary>
		/// The round of the hand: the board cards dealt tell it.
		/// </summary>
		public HANDROUND Round
		{
			get
			{
				if (hand == null)
				{
					return HANDROUND.EMPTY;
				}
				return hand.River >= 0 ? HANDROUND.RIVER : hand.Turn >= 0 ? HANDROUND.TURN : hand.Flop1 >= 0 ? HANDROUND.FLOP : HANDROUND.PREFLOP;
			}
		}

		/// <summary>
		/// The name of the auto-load settings (AutoLoadSettings\name.autload) that choose the
		/// adviser's profile.
		/// </summary>
		public string AutoLoadProfileSettings
		{
			get { return autoLoadProfileSettings; }
			set
			{
				autoLoadProfileSettings = value;
				if (adviser != null)
				{
					using (FileStream file = new FileStream(Path.Combine(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "AutoLoadSettings"), value + ".autload"), FileMode.Open, FileAccess.Read))
					{
						adviser.AutoLoadProfileSettings = (AutoLoadProfileSettings)new XmlSerializer(typeof(AutoLoadProfileSettings)).Deserialize(file);
					}
				}
			}
		}

		public string AutoRatePlayerSettings
		{
			get { return autoRatePlayerSettings; }
			set { autoRatePlayerSettings = value; }
		}

		/// <summary>
		/// Takes the client's parser settings as the feed service sends them (gzip XML) and gets
		/// the table's adviser ready.
		/// </summary>
		public void ReadParserSettings(byte[] bytes)
		{
			using (GZipStream settings = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
			{
				pokerEvents = ((HandHistoryParserSettings)new XmlSerializer(typeof(HandHistoryParserSettings)).Deserialize(settings)).PokerEvents;
			}
			adviser = new PokerAdviserAdapter();
			AutoLoadProfileSettings = autoLoadProfileSettings;
		}

		/// <summary>
		/// Opens the table's profile debugger, with an empty history.
		/// </summary>
		public void ShowDebugger()
		{
			if (debugger == null)
			{
				debugger = new PokerProfileDebuggerController();
			}
			debugger.Show();
			debugEntryFilled = false;
		}

		public void HideDebugger()
		{
			if (debugger != null)
			{
				debugger.Hide();
			}
		}

		/// <summary>
		/// The captured text is shown on the bottom panel and read on the panels' thread. Native
		/// code calls this on its own thread.
		/// </summary>
		private void Output(string text, int source, IntPtr lParam)
		{
			TableBottomForm form = bottomForm;
			if (form != null && form.IsHandleCreated && !form.IsDisposed)
			{
				form.ShowOutput(text);
				form.BeginInvoke(new MethodInvoker(delegate { Read(text); }));
			}
		}

		/// <summary>
		/// The first poker event whose template matches the line is applied to the hand.
		/// </summary>
		private void Read(string line)
		{
			foreach (PokerEvent pokerEvent in pokerEvents)
			{
				Match match = pokerEvent.Regex.Match(line);
				if (match.Success)
				{
					Apply(pokerEvent.Type, match);
					PlaySound(pokerEvent.Type);
					// Flop, Turn, River and Deal change the cards.
					if (pokerEvent.Type >= ParserEventType.Flop && pokerEvent.Type <= ParserEventType.Deal)
					{
						Calculate();
					}
					if (hand != null && topForm != null)
					{
						Player next = new GameStateAdapter(this).PlayerToAct;
						topForm.ShowAdvice(next != null && next == hand.Player ? Advise() : null);
					}
					return;
				}
			}
		}

		/// <summary>
		/// The betting events and the actions they add to the hand.
		/// </summary>
		private static readonly Dictionary<ParserEventType, ACTION> BettingActions = new Dictionary<ParserEventType, ACTION>
		{
			{ ParserEventType.SmallBlind, ACTION.SMALLBLIND }, { ParserEventType.BigBlind, ACTION.BIGBLIND }, { ParserEventType.Ante, ACTION.ANTE },
			{ ParserEventType.Post, ACTION.POST }, { ParserEventType.Fold, ACTION.FOLD }, { ParserEventType.Check, ACTION.CHECK },
			{ ParserEventType.Call, ACTION.CALL }, { ParserEventType.Bet, ACTION.BET }, { ParserEventType.Raise, ACTION.RAISE },
			{ ParserEventType.AllIn, ACTION.ALLIN }
		};

		/// <summary>
		/// The template's groups name what the line tells: player, seat, chips and cards.
		/// </summary>
		private void Apply(ParserEventType type, Match match)
		{
			string player = match.Groups["player"].Value;
			double chips = match.Groups["chips"].Success ? Double.Parse(match.Groups["chips"].Value, CultureInfo.InvariantCulture) : 0;
			int[] cards = Cards(match.Groups["cards"].Value);
			switch (type)
			{
				case ParserEventType.LimitHandInfo:
				case ParserEventType.NoLimitHandInfo:
				case ParserEventType.PotLimitHandInfo:
				case ParserEventType.TournamentLimitHandInfo:
				case ParserEventType.TournamentNoLimitHandInfo:
				case ParserEventType.TournamentPotLimitHandInfo:
					hand = new Hand();
					adviser.NewGame();
					return;
			}
			if (hand == null)
			{
				return;
			}
			ACTION action;
			if (BettingActions.TryGetValue(type, out action))
			{
				hand.AddAction(action, player, chips, Round);
			}
			switch (type)
			{
				case ParserEventType.DealerPlace:
					hand.ButtonSeat = Int32.Parse(match.Groups["seat"].Value);
					break;
				case ParserEventType.Seat:
					hand.AddPlayer(Int32.Parse(match.Groups["seat"].Value), player, chips);
					break;
				case ParserEventType.BigBlind:
					hand.BigBlind = chips;
					break;
				case ParserEventType.Deal:
					hand.SetPocketCards(player, cards[0], cards[1]);
					break;
				case ParserEventType.Flop:
					hand.Flop1 = cards[0];
					hand.Flop2 = cards[1];
					hand.Flop3 = cards[2];
					break;
				case ParserEventType.Turn:
					hand.Turn = cards[0];
					break;
				case ParserEventType.River:
					hand.River = cards[0];
					break;
				case ParserEventType.Wins:
					hand.SetWinner(player, chips);
					break;
				case ParserEventType.ShowCards:
					hand.SetOpponentCards(player, cards[0], cards[1]);
					break;
			}
		}

		/// <summary>
		/// Cards written as face and suit, e.g. "Ah Kd", as indexes 0..51 (suit * 13 + face - 2,
		/// in Card's suit order).
		/// </summary>
		private static int[] Cards(string text)
		{
			List<int> cards = new List<int>();
			foreach (string card in text.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				cards.Add("scdh".IndexOf(Char.ToLower(card[1])) * 13 + "23456789TJQKA".IndexOf(Char.ToUpper(card[0])));
			}
			return cards.ToArray();
		}

		/// <summary>
		/// Works out the odds of the player's cards and the board for the bottom panel, against
		/// the players still in the hand. StatisticsInfo's card ids are the hand's indexes plus
		/// one, 0 for a card not dealt.
		/// </summary>
		private void Calculate()
		{
			if (hand == null || hand.Player == null || bottomForm == null)
			{
				return;
			}
			StatisticsInfo statistics = new StatisticsInfo();
			statistics.Preflop1 = hand.Player.Card1 + 1;
			statistics.Preflop2 = hand.Player.Card2 + 1;
			statistics.Flop1 = hand.Flop1 + 1;
			statistics.Flop2 = hand.Flop2 + 1;
			statistics.Flop3 = hand.Flop3 + 1;
			statistics.Turn = hand.Turn + 1;
			statistics.River = hand.River + 1;
			statistics.PlayersCount = new GameStateAdapter(this).PotPlayersCount;
			statistics.SimulateOnly = false;
			statistics.Calculate();
			bottomForm.ShowStatistics(statistics);
		}

		/// <summary>
		/// The adviser's advice for the hand as it stands; the debugger, when open, gets it as an
		/// entry of its history.
		/// </summary>
		private IPPLAdviceInfo Advise()
		{
			IPPLAdviceDebugInfo debugInfo;
			IPPLAdviceInfo advice = adviser.GetAdvice(this, out debugInfo);
			if (debugger != null && debugInfo != null)
			{
				if (debugEntryFilled)
				{
					debugger.NewDebugEntry();
				}
				debugger.SetRound((RoundTypes)debugInfo.HandRound);
				debugger.SetPlayerCards(debugInfo.PlayerCards);
				debugger.SetBoardCards(debugInfo.BoardCards);
				debugger.SetPosition((PositionTypes)debugInfo.PlayerPosition);
				debugger.SetPotState((PotStateTypes)debugInfo.PotState);
				debugger.SetPlayersCount(debugInfo.PlayersCount);
				debugger.SetPotPlayersCount(debugInfo.PotPlayersCount);
				debugger.SetCallersInPot(debugInfo.CallersInPot);
				debugger.SetBigBlind(debugInfo.BigBlind);
				debugger.SetPot(debugInfo.Pot);
				debugger.SetLastBet(debugInfo.LastBet);
				debugger.SetPlayerStack(debugInfo.PlayerStack);
				debugger.SetOpponentStack(debugInfo.OpponentStack);
				debugger.SetPotOdds(debugInfo.PotOdds);
				debugger.SetTableTypeName(debugInfo.TableTypeName);
				debugger.SetProfileName(debugInfo.ProfileName);
				debugger.SetRuleID(debugInfo.RuleId);
				debugger.SetPackageRuleName(debugInfo.PackageRuleName);
				debugger.SetAdvice((AdviceTypes)debugInfo.Advice);
				debugger.SetAdviceType((AdviceTypeTypes)debugInfo.AdviceType);
				debugger.SetBetAdvice(debugInfo.BetAdvice);
				debugEntryFilled = true;
			}
			return advice;
		}

		/// <summary>
		/// Plays the sound set for the game event in the preferences, if sounds are on.
		/// </summary>
		private static void PlaySound(ParserEventType type)
		{
			string name = null;
			switch (type)
			{
				case ParserEventType.Bet:
					name = Resources.string_soundsettings_gameevent_bet;
					break;
				case ParserEventType.Check:
					name = Resources.string_soundsettings_gameevent_check;
					break;
				case ParserEventType.Call:
					name = Resources.string_soundsettings_gameevent_call;
					break;
				case ParserEventType.Raise:
					name = Resources.string_soundsettings_gameevent_raise;
					break;
				case ParserEventType.Fold:
					name = Resources.string_soundsettings_gameevent_fold;
					break;
				case ParserEventType.Deal:
					name = Resources.string_soundsettings_gameevent_deal;
					break;
			}
			if (name == null || !Config.Instance.EnableSounds)
			{
				return;
			}
			foreach (SoundNotification sound in Config.Instance.SoundNotifications)
			{
				if (sound.Name == name && sound.PlaySound && !String.IsNullOrEmpty(sound.FilePath))
				{
					// A bare file name is in the sound folder beside the executable, as the
					// preferences show it.
					Winmm.PlaySoundW(Path.Combine(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), PreferencesForm.DefaultSoundFolder), sound.FilePath), IntPtr.Zero, Winmm.SND_FILENAME | Winmm.SND_ASYNC);
				}
			}
		}

		/// <summary>
		/// The tables list shows the window title.
		/// </summary>
		public override string ToString()
		{
			return title;
		}
	}
}
