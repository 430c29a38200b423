/*
 * Ranks the combination kinds an individual can stand for, spaced so that a plain greater-than
 * comparison orders them from a single card up to a royal flush.
 */
using PokerProfile.Data.Cards;

namespace PokerAdviser.HandsAnalyze.GeneticHands
{
    /// <summary>
    /// Individual types.
    /// The greater value inplies the stronger combination.
    /// </summary>
    public enum IndividualTypes
    {
        /// <summary>
        /// Lies below every real kind, so it can serve as a starting minimum that any real type
        /// beats.
        /// </summary>
        Unknown = -1,
        Card = 0,
        WheelStraightDraw = 200,
        StraightDraw = 400,
        FlushDraw = 600,
        StraightFlushDraw = 800,
        Pair = 1000,
        TwoPairs = 1200,
        Trip = 1400,
        WheelStraight = 1600,
        Straight = 1800,
        Flush = 2000,
        FullHouse = 2200,
        Quad = 2400,
        StraightFlush = 2600,
        RoyalFlush = 2800,
    }
}
