namespace PokerProfile.Data
{
    /// <summary>
    /// The rounds of a hand in order; Start is a hand without cards. Preflop and PreFlop are one
    /// value.
    /// </summary>
    public enum RoundTypes
    {
        Null = 0,
        Start = 1,
        PreFlop = 2,
        Preflop = PreFlop,
        Flop = 3,
        Turn = 4,
        River = 5
    }

    /// <summary>
    /// The action in the pot before the player's turn, one rule column each: no actions, limped or
    /// called, raised, re-raised, and raised after the player limped or called.
    /// </summary>
    public enum PotStateTypes
    {
        Null = 0,
        Check = 1,
        Limped = 2,
        Raised = 3,
        ReRaised = 4,
        RaisedLimpedOrCalled = 5
    }

    /// <summary>
    /// Seat positions: the blinds, then the button and the positions the builder lists after it,
    /// BTN to UTG_1. The short names are the same values as the long ones.
    /// </summary>
    public enum PositionTypes
    {
        Null = 0,
        SmallBlind = 1,
        SB = SmallBlind,
        BigBlind = 2,
        BB = BigBlind,
        Button = 3,
        BTN = Button,
        Early = 4,
        Middle = 5,
        Late = 6,
        Cutoff = Late,
        UnderTheGun = 7,
        First = 8,
        Last = 9,
        UTG_1 = Last,
        Check = 10
    }

    public enum ActionTypes
    {
        Fold = 0,
        Check = 1,
        Bet = 2,
        Call = 3,
        AllIn = 4,
        Raise = 5
    }

    /// <summary>
    /// HighCard to RoyalFlush are the ten made hands in order of strength; the rest are the
    /// situations slow play and check-raise tell apart.
    /// </summary>
    public enum HandTypes
    {
        Undefined = 0,
        HighCard = 1,
        OnePair = 2,
        TwoPairs = 3,
        Trips = 4,
        Straight = 5,
        Flush = 6,
        FullHouse = 7,
        Quads = 8,
        StraightFlush = 9,
        RoyalFlush = 10,
        AbKh = 11,
        GutshotStraightDrawOpenEnded = 12,
        BackdoorGutshot = 13,
        HighFlushDraw = 14,
        LowFlushDraw = 15,
        FlushOrStraightDraw = 16,
        BackdoorDraw = 17,
        Bets = 18,
        AceSuitedHighCards = 19
    }

    /// <summary>
    /// Weakness to Turn are the conditions the profile builder lists and saves, River among them.
    /// </summary>
    public enum BluffingTypes
    {
        Undefined = 0,
        Weakness = 1,
        Position = 2,
        Semi = 3,
        SemiBB = 4,
        River = 5,
        Turn = 6
    }

    public enum BettingAgainTypes
    {
        Undefined = 0,
        Preflop = 1,
        Flop = 2,
        Turn = 3,
        River = 4
    }

    /// <summary>
    /// Numbered as Public.PPL_Advice.
    /// </summary>
    public enum AdviceTypes
    {
        Null = 0,
        Fold = 1,
        Check = 2,
        Bet = 3,
        Call = 4,
        Raise = 5
    }

    /// <summary>
    /// Numbered as Public.PPL_AdviceType; Null is the profile's own rule.
    /// </summary>
    public enum AdviceTypeTypes
    {
        Null = 0,
        Bluffing = 1,
        SlowPlay = 2,
        CheckRaise = 3,
        PredefinedRule = 4
    }
}
