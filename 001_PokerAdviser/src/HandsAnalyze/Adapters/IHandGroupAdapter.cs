using PokerProfile.Data.HandGroups;
using PokerProfile.Data;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    /// <summary>
    /// Adapter providing the hand group for a round.
    /// </summary>
    public interface IHandGroupAdapter
    {
        /// <summary>
        /// Gets the hand group.
        /// </summary>
        /// <returns>HandGroup</returns>
        HandGroup GetHandGroup(RoundTypes round);
    }
}
