namespace DraveZa
{
    /// <summary>
    /// Raw counters for one player; the ratios come from GetVariable.
    /// </summary>
    public class PlayerStatistics
    {
        private int id = -1;
        private int handsCount = 0;
        private int preflopRaises = 0;
        private int actionsCount = 0;
        private int betActions = 0;
        private int callActions = 0;
        private int raiseActions = 0;
        private PlayerType playerType;
        /// <summary>
        /// unique identifier (index of player used by HandDatabase, parameters should be Player.Id and HandDatabase.InUseIndex)
        /// </summary>
        public int Id
        {
            get { return this.id; }
            set {this.id = value;}
        }
        /// <summary>
        /// number of hands of this player
        /// </summary>
        public int HandsCount
        {
            get { return this.handsCount; }
            set { this.handsCount = value; }
        }
        /// <summary>
        /// number of preflop raises by this player
        /// </summary>
        public int PreflopRaises
        {
            get { return this.preflopRaises; }
            set { this.preflopRaises = value; }
        }
        /// <summary>
        /// number of actions by this player
        /// </summary>
        public int ActionsCount
        {
            get { return this.actionsCount; }
            set { this.actionsCount = value; }
        }
        /// <summary>
        /// number of bet actions by this player
        /// </summary>
        public int BetActions
        {
            get { return this.betActions; }
            set { this.betActions = value; }
        }
        /// <summary>
        /// number of call actions by this player
        /// </summary>
        public int CallActions
        {
            get { return this.callActions; }
            set { this.callActions = value; }
        }
        /// <summary>
        /// number of raise actions by this player
        /// </summary>
        public int RaiseActions
        {
            get { return this.raiseActions; }
            set { this.raiseActions = value; }
        }
        /// <summary>
        /// statistical value for statistical variable (possible variables: PercentagePreflopRaises, VoluntarilyPutMoneyIntoPot, AggressonFactor)
        /// </summary>
        /// <param name="name">name of statistical variable</param>
        /// <returns>statistical value</returns>
        public double GetVariable(string name)
        {
            // Names must match exactly, including the spelling AggressonFactor. Any other name
            // returns NaN.
            switch (name)
            {
                case "PercentagePreflopRaises":
                    // Example: 3 preflop raises in 20 hands gives 15. With handsCount 0 the double
                    // division gives NaN or infinity instead of throwing.
                    return 100d * preflopRaises / handsCount;
                case "VoluntarilyPutMoneyIntoPot":
                    // Example: 2 bets, 1 raise and 3 calls out of 10 actions gives 60.
                    return 100d * ((double)betActions + raiseActions + callActions) / actionsCount;
                case "AggressonFactor":
                    // The 100 and actionsCount cancel, leaving (bets + raises) / calls. Example: 2
                    // bets, 1 raise and 3 calls gives 1.0. Zero calls gives infinity or NaN.
                    return 100d * ((double)betActions + raiseActions) / actionsCount / (100d * callActions / actionsCount);
                default: break;
            }
            return double.NaN;
        }
        /// <summary>
        /// type of player (TIGHT_AGRESSIVE, TIGHT_PASIVE, LOOSE_AGRESSIVE, LOOSE_PASIVE, ...)
        /// </summary>
        public PlayerType PlayerType
        {
            get { return this.playerType; }
            set { this.playerType = value; }
        }
    }
}
