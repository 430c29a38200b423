/*
 * Flags that mark which combination traits an individual may still take part in.
 */
namespace PokerAdviser.HandsAnalyze.GeneticHands
{
    public class IndividualChromosomes
    {
        #region Fields

        public bool Face;
        public bool Suit;
        public bool Straight;
        public bool WheelStraight;
        public bool StraightFlush;

        #endregion Fields
    }
}
