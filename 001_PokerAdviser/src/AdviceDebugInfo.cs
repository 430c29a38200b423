using System;

using Public;

namespace PokerAdviser
{
    /// <summary>
    /// Interface that describes advice data.
    /// </summary>
    class AdviceDebugInfo : IPPLAdviceDebugInfo
    {
        #region IPPLAdviceDebugInfo Members

        private PPL_HandRoundType handRound;
        /// <summary>
        /// Round type.
        /// </summary>
        public PPL_HandRoundType HandRound
        {
            get { return handRound; }
            set { handRound = value; }
        }

        private PPL_PlayerPosition playerPosition;
        /// <summary>
        /// Player position at table.
        /// </summary>
        public PPL_PlayerPosition PlayerPosition
        {
            get { return playerPosition; }
            set { playerPosition = value; }
        }

        private PPL_PotState potState;
        /// <summary>
        /// Pot state.
        /// </summary>
        public PPL_PotState PotState
        {
            get { return potState; }
            set { potState = value; }
        }

        private int playersCount;
        /// <summary>
        /// Active players count at table.
        /// </summary>
        public int PlayersCount
        {
            get { return playersCount; }
            set { playersCount = value; }
        }

        private int potPlayersCount;
        /// <summary>
        /// Players count in pot before asking player.
        /// </summary>
		public int PotPlayersCount
		{
			get { return potPlayersCount; }
			set { potPlayersCount = value; }
		}

		private string tableTypeName = String.Empty;

    	public string TableTypeName
    	{
    		get { return tableTypeName; }
    		set { tableTypeName = value; }
    	}

		private string profileName = String.Empty;

    	public string ProfileName
    	{
    		get { return profileName; }
    		set { profileName = value; }
    	}

    	private string playerCards = String.Empty;

    	public string PlayerCards
    	{
    		get { return playerCards; }
    		set { playerCards = value; }
    	}

		private string boardCards = String.Empty;

    	public string BoardCards
    	{
    		get { return boardCards; }
    		set { boardCards = value; }
    	}

    	/// <summary>
    	/// A value of -1 means no rule was matched.
    	/// </summary>
    	private int ruleId = -1;

    	public int RuleId
    	{
    		get { return ruleId; }
    		set { ruleId = value; }
    	}

        private PPL_Advice advice;
		///<summary>
		///Advice type;
		///</summary>
		public PPL_Advice Advice
		{
			get { return advice; }
			set { advice = value; }
		}

		private double betAdvice;
		///<summary>
		///Bet advice in dollars - double.NaN value doesn't exist.
		///</summary>
		public double BetAdvice
		{
			get { return betAdvice; }
			set { betAdvice = value; }
		}

		private PPL_AdviceType adviceType;
		///<summary>
		///Advice type;
		///</summary>
		public PPL_AdviceType AdviceType
		{
			get { return adviceType; }
			set { adviceType = value; }
		}

		private int callersInPot;
    	///<summary>
    	///Callers in Pot.
    	///</summary>
    	public int CallersInPot
    	{
    		get { return callersInPot; }
    		set { callersInPot = value; }
    	}

		private double bigBlind;
    	///<summary>
    	///Big blind.
    	///</summary>
    	public double BigBlind
    	{
    		get { return bigBlind; }
    		set { bigBlind = value; }
    	}

    	private double pot;
    	///<summary>
    	///Pot in dollars - double.NaN value doesn't exist.
    	///</summary>
    	public double Pot
    	{
    		get { return pot; }
    		set { pot = value; }
    	}

    	private double lastBet;
    	///<summary>
    	///Last bet in dollars - double.NaN value doesn't exist.
    	///</summary>
    	public double LastBet
    	{
    		get { return lastBet; }
    		set { lastBet = value; }
    	}

    	private double playerStack;
    	///<summary>
    	///Player stack - double.NaN value doesn't exist.
    	///</summary>
    	public double PlayerStack
    	{
    		get { return playerStack; }
    		set { playerStack = value; }
    	}

    	private double opponentStack;
    	///<summary>
    	///Opponent stack.
    	///</summary>
    	public double OpponentStack
    	{
    		get { return opponentStack; }
    		set { opponentStack = value; }
    	}

        private double potOdds;
        /// <summary>
        /// Pot odds
        /// </summary>
        public double PotOdds
        {
            get { return potOdds; }
            set { potOdds = value; }
        }

    	private string packageRuleName = string.Empty;

    	public string PackageRuleName
    	{
			get { return packageRuleName; }
    		set { packageRuleName = value; }
    	}

    	#endregion
    }
}
