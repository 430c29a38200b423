namespace PokerProfile.Data.RulesPackage
{
    /// <summary>
    /// The game value a rule condition tests. PotSize and CurrentBet are in big blinds, the
    /// PerCent ones in percent of the player's stack.
    /// </summary>
    public enum ParameterTypes
    {
        CallersCount = 0,
        PotPlayersCount = 1,
        PotSize = 2,
        PotSizePerCent = 3,
        CurrentBet = 4,
        CurrentBetPerCent = 5,
        PlayersWaitting = 6
    }

    /// <summary>
    /// The unit of a rule action's bet.
    /// </summary>
    public enum BetUnitTypes
    {
        Percent_of_Pot = 0,
        BigBlind = 1,
        Percent_of_Stack = 2
    }

    /// <summary>
    /// How a rule condition compares the value with Value1 (and Value2 for Between).
    /// </summary>
    public enum ConditionTypes
    {
        Equal = 0,
        NotEqual = 1,
        Less = 2,
        Greater = 3,
        LessOrEqual = 4,
        GreaterOrEqual = 5,
        Between = 6
    }
}
