/*
 * Declares a settable record of one advice request for the profile debugger, holding the table
 * state that was read, the profile and rule that matched, and the advice that came out.
 */
namespace Public
{
    /// <summary>
    /// Everything that went into an advice, for the profile debugger. RuleId is -1 when no rule was
    /// found.
    /// </summary>
    public interface IPPLAdviceDebugInfo
    {
        PPL_HandRoundType HandRound { get; set; }

        PPL_PlayerPosition PlayerPosition { get; set; }

        PPL_PotState PotState { get; set; }

        int PlayersCount { get; set; }

        string TableTypeName { get; set; }

        string ProfileName { get; set; }

        /// <summary>
        /// Cards are held here as text, while IPPLGameState gives them as IPPLCard arrays.
        /// </summary>
        string PlayerCards { get; set; }

        string BoardCards { get; set; }

        int RuleId { get; set; }

        double BigBlind { get; set; }

        int CallersInPot { get; set; }

        int PotPlayersCount { get; set; }

        double LastBet { get; set; }

        double OpponentStack { get; set; }

        double PlayerStack { get; set; }

        double Pot { get; set; }

        double PotOdds { get; set; }

        double BetAdvice { get; set; }

        string PackageRuleName { get; set; }

        PPL_Advice Advice { get; set; }

        PPL_AdviceType AdviceType { get; set; }
    }
}
