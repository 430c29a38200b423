/*
 * Holds one snapshot of the inputs and the outcome of a single advice decision, for display in the
 * debugger's history. Every field starts with a non-null default: Null-typed wrappers, empty
 * strings, zero numbers and -1 for the rule id. This means an entry that is only partly filled can
 * still be read without null checks. All members are plain get/set properties with no validation,
 * so any value, including negatives, is stored exactly as given.
 */
using PokerProfile.Data;

namespace DraveZa.PokerProfileDebugger.Data
{
	public class AdviceHistoryEntry
	{
		/// <summary>
		/// The wrappers are built from their Null member so a new entry reads as "not set" rather
		/// than null.
		/// </summary>
		private Round round = new Round(RoundTypes.Null);
		/// <summary>
		/// Card fields hold whatever string the caller supplies; this class neither parses nor
		/// checks it.
		/// </summary>
		private string boardCards = "";
		private string playerCards = "";
		private Position position = new Position(PositionTypes.Null);
		private PotState potState = new PotState(PotStateTypes.Null);
		/// <summary>
		/// The two counts are independent values; nothing here keeps PotPlayersCount at or below
		/// PlayersCount.
		/// </summary>
		private int playersCount = 0;
		private int potPlayersCount = 0;
		private string tableTypeName = "";
		private string profileName = "";
		/// <summary>
		/// -1 marks that no rule id has been set yet, and it is the only default here that is not
		/// zero or Null.
		/// </summary>
		private int ruleID = -1;
		private Advice advice = new Advice(AdviceTypes.Null);
		private AdviceType adviceType = new AdviceType(AdviceTypeTypes.Null);
		private int callersInPot = 0;
		/// <summary>
		/// Money amounts and odds default to 0, so an unset value cannot be told apart from a real
		/// zero.
		/// </summary>
		private double betAdvice = 0;
		private double bigBlind = 0;
		private double pot = 0;
		private double lastBet = 0;
		private double playerStack = 0;
		private double opponentStack = 0;
		private double potOdds = 0;
		private string packageRuleName = "";

		public AdviceHistoryEntry()
		{}

		public PokerProfile.Data.Round Round
		{
			get { return round; }
			set { round = value; }
		}

		public string BoardCards
		{
			get { return boardCards; }
			set { boardCards = value; }
		}

		public string PlayerCards
		{
			get { return playerCards; }
			set { playerCards = value; }
		}

		public PokerProfile.Data.Position Position
		{
			get { return position; }
			set { position = value; }
		}

		public PokerProfile.Data.PotState PotState
		{
			get { return potState; }
			set { potState = value; }
		}

		public int PlayersCount
		{
			get { return playersCount; }
			set { playersCount = value; }
		}

		public int PotPlayersCount
		{
			get { return potPlayersCount; }
			set { potPlayersCount = value; }
		}

		public string TableTypeName
		{
			get { return tableTypeName; }
			set { tableTypeName = value; }
		}

		public string ProfileName
		{
			get { return profileName; }
			set { profileName = value; }
		}

		public int RuleID
		{
			get { return ruleID; }
			set { ruleID = value; }
		}

		public PokerProfile.Data.Advice Advice
		{
			get { return advice; }
			set { advice = value; }
		}

		public double BetAdvice
		{
			get { return betAdvice; }
			set { betAdvice = value; }
		}

		public PokerProfile.Data.AdviceType AdviceType
		{
			get { return adviceType; }
			set { adviceType = value; }
		}

		public int CallersInPot
		{
			get { return callersInPot; }
			set { callersInPot = value; }
		}

		public double BigBlind
		{
			get { return bigBlind; }
			set { bigBlind = value; }
		}

		public double Pot
		{
			get { return pot; }
			set { pot = value; }
		}

		public double LastBet
		{
			get { return lastBet; }
			set { lastBet = value; }
		}

		public double PlayerStack
		{
			get { return playerStack; }
			set { playerStack = value; }
		}

		public double OpponentStack
		{
			get { return opponentStack; }
			set { opponentStack = value; }
		}

		public double PotOdds
		{
			get { return potOdds; }
			set { potOdds = value; }
		}

		public string PackageRuleName
		{
			get { return packageRuleName; }
			set { packageRuleName = value; }
		}
	}
}
