using PokerProfile.Data.HandGroups;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    /// <summary>
    /// Adapter providing the pre-flop hand group.
    /// </summary>
    public interface IPreFlopHandGroupAdapter
    {
        /// <summary>
        /// Gets the hand group.
        /// </summary>
        /// <returns>PreFlopHandGroup</returns>
        PreFlopHandGroup GetHandGroup();
    }
}
