using System.Xml.Serialization;

namespace PokerProfile.Data
{
    /// <summary>
    /// Bluffing settings: the most opponents to bluff against, how often to bluff in each
    /// situation, and how often to bet again on each round.
    /// </summary>
    public class Bluffing
    {
        private int maxPlayers;
        private BluffingItemsCollection bluffingItems = new BluffingItemsCollection();
        private BettingItemsCollection bettingItems = new BettingItemsCollection();

        /// <summary>
        /// The most opponents (players minus one) a bluff is made against.
        /// </summary>
        [XmlAttribute]
        public int MaxPlayers
        {
            get { return maxPlayers; }
            set { maxPlayers = value; }
        }

        public BluffingItemsCollection BluffingItems
        {
            get { return bluffingItems; }
            set { bluffingItems = value; }
        }

        public BettingItemsCollection BettingItems
        {
            get { return bettingItems; }
            set { bettingItems = value; }
        }
    }

    /// <summary>
    /// Bluffing percents by situation; a new collection has a playing style for each situation
    /// from Weakness to Turn, and none for Undefined.
    /// </summary>
    public class BluffingItemsCollection : KeyedList<BluffingTypes, PlayingStyle>
    {
        public BluffingItemsCollection()
        {
            for (BluffingTypes bluffingType = BluffingTypes.Weakness; bluffingType <= BluffingTypes.Turn; bluffingType++)
            {
                this[bluffingType] = new PlayingStyle();
            }
        }
    }

    /// <summary>
    /// Betting-again settings by round; a new collection has one for each round from Preflop to
    /// River, and none for Undefined.
    /// </summary>
    public class BettingItemsCollection : KeyedList<BettingAgainTypes, BettingAgain>
    {
        public BettingItemsCollection()
        {
            for (BettingAgainTypes bettingAgainType = BettingAgainTypes.Preflop; bettingAgainType <= BettingAgainTypes.River; bettingAgainType++)
            {
                this[bettingAgainType] = new BettingAgain();
            }
        }
    }

    /// <summary>
    /// How often to bet again on a round, and up to how many players.
    /// </summary>
    public class BettingAgain
    {
        private int bet;
        private int maxOpponents;

        /// <summary>
        /// The chance in percent, 0 to 100 in steps of 5.
        /// </summary>
        [XmlAttribute]
        public int Bet
        {
            get { return bet; }
            set { bet = value; }
        }

        [XmlAttribute]
        public int MaxOpponents
        {
            get { return maxOpponents; }
            set { maxOpponents = value; }
        }
    }
}
