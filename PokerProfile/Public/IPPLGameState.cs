using System;

namespace Public
{
    /// <summary>
    /// The state of the table at the moment an advice is asked for. An empty board means preflop.
    /// </summary>
    public interface IPPLGameState
    {
        PPL_HandRoundType HandRoundType { get; }

        PPL_PlayerPosition PlayerPosition { get; }

        PPL_PotState PotState { get; }

        int PlayersCount { get; }

        int PotPlayersCount { get; }

        string TableTypeName { get; }

        IPPLCard[] PlayerCards { get; }

        IPPLCard[] BoardCards { get; }

        int CallersCount { get; }

        double BigBlind { get; }

        double Pot { get; }

        double LastBet { get; }

        double PlayerStack { get; }

        double OpponentStack { get; }

        double PotOdds { get; }

        /// <summary>
        /// The window of the table the state was read from.
        /// </summary>
        IntPtr WindowHandle { get; }
    }
}
