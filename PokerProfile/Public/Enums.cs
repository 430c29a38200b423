namespace Public
{
    /// <summary>
    /// Card faces numbered by rank, ace high.
    /// </summary>
    public enum PPLFace
    {
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
        Seven = 7,
        Eight = 8,
        Nine = 9,
        Ten = 10,
        Jack = 11,
        Queen = 12,
        King = 13,
        Ace = 14
    }

    public enum PPLSuit
    {
        Unknown = 0,
        Clubs = 1,
        Diamonds = 2,
        Hearts = 3,
        Spades = 4
    }

    /// <summary>
    /// Numbered as PokerProfile.Data.RoundTypes, so a cast converts one into the other.
    /// </summary>
    public enum PPL_HandRoundType
    {
        PPL_HandRoundType_Null = 0,
        PPL_HandRoundType_Preflop = 2,
        PPL_HandRoundType_Flop = 3,
        PPL_HandRoundType_Turn = 4,
        PPL_HandRoundType_River = 5
    }

    /// <summary>
    /// Numbered as PokerProfile.Data.PositionTypes.
    /// </summary>
    public enum PPL_PlayerPosition
    {
        PPL_PlayerPosition_Null = 0,
        PPL_PlayerPosition_SmallBlind = 1,
        PPL_PlayerPosition_BigBlind = 2,
        PPL_PlayerPosition_Button = 3,
        PPL_PlayerPosition_Early = 4,
        PPL_PlayerPosition_Middle = 5,
        PPL_PlayerPosition_Late = 6,
        PPL_PlayerPosition_UnderTheGun = 7,
        PPL_PlayerPosition_First = 8,
        PPL_PlayerPosition_Last = 9
    }

    /// <summary>
    /// Numbered as PokerProfile.Data.PotStateTypes, so a cast converts one into the other.
    /// </summary>
    public enum PPL_PotState
    {
        PPL_PotState_Null = 0,
        PPL_PotState_Check = 1,
        PPL_PotState_Limped = 2,
        PPL_PotState_Raised = 3,
        PPL_PotState_ReRaised = 4,
        PPL_PotState_RaisedLimpedOrCalled = 5
    }

    /// <summary>
    /// The advised action; 0 is no advice.
    /// </summary>
    public enum PPL_Advice
    {
        PPL_Advice_Fold = 1,
        PPL_Advice_Check = 2,
        PPL_Advice_Bet = 3,
        PPL_Advice_Call = 4,
        PPL_Advice_Raise = 5
    }

    /// <summary>
    /// Where the advice came from; 0 is the profile's own rule.
    /// </summary>
    public enum PPL_AdviceType
    {
        PPL_ADVICETYPE_BLUFFING = 1,
        PPL_ADVICETYPE_SLOWPLAY = 2,
        PPL_ADVICETYPE_CHECKRAISE = 3,
        PredefinedRule = 4
    }
}
