/*
 * Drives the advice debugger window. One entry is kept as "current", and a caller fills it field
 * by field through the Set methods. Each setter changes that one object in place and then hands it
 * to the form's history view to be refreshed. NewDebugEntry moves the current entry into the
 * history and starts a new one that keeps only the card strings. Set methods need a current entry,
 * which exists only after Show, Clear or NewDebugEntry has run; the constructors do not create
 * one.
 */
using System.ComponentModel;
using DraveZa.PokerProfileDebugger.Data;
using PokerProfile.Data;

namespace DraveZa.PokerProfileDebugger
{
	public class PokerProfileDebuggerController : System.ComponentModel.Component
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Null until Clear or NewDebugEntry runs; after that the same instance receives every Set
		/// call until the next NewDebugEntry replaces it.
		/// </summary>
		private AdviceHistoryEntry currentAdviceHistoryEntry;
		/// <summary>
		/// Created once in the constructor and reused by Show and Hide; nothing here creates a
		/// replacement after Close.
		/// </summary>
		PokerProfileDebuggerForm pokerProfileDebuggerForm;

		public PokerProfileDebuggerController(System.ComponentModel.IContainer container)
			:this()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
		}

		public PokerProfileDebuggerController()
		{
			InitializeComponent();

			pokerProfileDebuggerForm = new PokerProfileDebuggerForm();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public void Show()
		{
			// Clearing first means each Show starts with an empty history and a fresh blank
			// current entry.
			Clear();
			pokerProfileDebuggerForm.Show();
		}
		
		public void Hide()
		{
			pokerProfileDebuggerForm.Hide();
		}
		
		public void Close()
		{
			pokerProfileDebuggerForm.Close();
		}

		/// <summary>
		/// Sets current to null before calling NewDebugEntry, so the old entry is not archived into
		/// the history that was just emptied.
		/// </summary>
		public void Clear()
		{
			pokerProfileDebuggerForm.AdviceHistory.Clear();
			currentAdviceHistoryEntry = null;
			NewDebugEntry();
		}

		/// <summary>
		/// Worked case: if the current entry has PlayerCards and BoardCards set and RuleID 5, the
		/// new entry copies both card strings while RuleID returns to -1 and the wrappers return to
		/// Null. The old entry is added to the history only at this point, when it is replaced. The
		/// new entry stays current and is not added.
		/// </summary>
		public void NewDebugEntry()
		{
			AdviceHistoryEntry adviceHistoryEntryNew = new AdviceHistoryEntry();

			// On the first call, or after Clear, there is nothing to archive, so only a blank
			// entry is created.
			if(currentAdviceHistoryEntry != null)
			{
				adviceHistoryEntryNew.PlayerCards = currentAdviceHistoryEntry.PlayerCards;
				adviceHistoryEntryNew.BoardCards = currentAdviceHistoryEntry.BoardCards;

				pokerProfileDebuggerForm.AdviceHistory.AddAdviceHistoryEntry(currentAdviceHistoryEntry);
			}

			currentAdviceHistoryEntry = adviceHistoryEntryNew;
		}

		/// <summary>
		/// Every Set method below follows this pattern: write one field of the current entry, then
		/// pass the same object to UpdateCurrentAdviceHistoryEntry so the view shows the change
		/// right away.
		/// </summary>
		public void SetRound(RoundTypes round)
		{
			// The enum value is wrapped in a new Round object instead of changing the existing
			// one, so an entry already archived that shares nothing with this one is left
			// untouched.
			currentAdviceHistoryEntry.Round = new Round(round);

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetPlayerCards(string cards)
		{
			currentAdviceHistoryEntry.PlayerCards = cards;

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetBoardCards(string cards)
		{
			currentAdviceHistoryEntry.BoardCards = cards;

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetPosition(PositionTypes position)
		{
			currentAdviceHistoryEntry.Position = new Position(position);

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetPotState(PotStateTypes potState)
		{
			currentAdviceHistoryEntry.PotState = new PotState(potState);

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetPlayersCount(int playersCount)
		{
			currentAdviceHistoryEntry.PlayersCount = playersCount;

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetPotPlayersCount(int potPlayersCount)
		{
			currentAdviceHistoryEntry.PotPlayersCount = potPlayersCount;

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetTableTypeName(string tableTypeName)
		{
			currentAdviceHistoryEntry.TableTypeName = tableTypeName;

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetProfileName(string profileName)
		{
			currentAdviceHistoryEntry.ProfileName = profileName;

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		/// <summary>
		/// Pass -1 to return the entry to its "no rule" default.
		/// </summary>
		public void SetRuleID(int ruleId)
		{
			currentAdviceHistoryEntry.RuleID = ruleId;
		
			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetAdvice(AdviceTypes advice)
		{
			currentAdviceHistoryEntry.Advice = new Advice(advice);

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetAdviceType(AdviceTypeTypes adviceType)
		{
			currentAdviceHistoryEntry.AdviceType = new AdviceType(adviceType);

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetCallersInPot(int callersInPot)
		{
			currentAdviceHistoryEntry.CallersInPot = callersInPot;

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		/// <summary>
		/// Amounts are stored exactly as given, with no rounding and no check against the pot or
		/// the stacks.
		/// </summary>
		public void SetBetAdvice(double betAdvice)
		{
			currentAdviceHistoryEntry.BetAdvice = betAdvice;

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetBigBlind(double bigBlind)
		{
			currentAdviceHistoryEntry.BigBlind = bigBlind;

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetPot(double pot)
		{
			currentAdviceHistoryEntry.Pot = pot;

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetLastBet(double bet)
		{
			currentAdviceHistoryEntry.LastBet = bet;

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetPlayerStack(double stack)
		{
			currentAdviceHistoryEntry.PlayerStack = stack;

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetOpponentStack(double stack)
		{
			currentAdviceHistoryEntry.OpponentStack = stack;

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		public void SetPotOdds(double potOdds)
		{
			currentAdviceHistoryEntry.PotOdds = potOdds;

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		/// <summary>
		/// A null name is stored as null, replacing the empty-string default.
		/// </summary>
		public void SetPackageRuleName(string packageRuleName)
		{
			currentAdviceHistoryEntry.PackageRuleName = packageRuleName;

			pokerProfileDebuggerForm.AdviceHistory.UpdateCurrentAdviceHistoryEntry(currentAdviceHistoryEntry);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
