using System.Xml.Serialization;

namespace PokerProfile.Data
{
    /// <summary>
    /// The check-raise settings of one round, by hand.
    /// </summary>
    public class CheckRaiseItem
    {
        private CheckRaiseDataCollection items = new CheckRaiseDataCollection();

        public CheckRaiseDataCollection Items
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// When to check-raise with one hand: with no more than MaxOpponent players, at the
        /// percent of the playing style.
        /// </summary>
        public class CheckRaiseData
        {
            private int maxOpponent;
            private PlayingStyle playingStyle = new PlayingStyle();

            [XmlAttribute]
            public int MaxOpponent
            {
                get { return maxOpponent; }
                set { maxOpponent = value; }
            }

            public PlayingStyle PlayingStyle
            {
                get { return playingStyle; }
                set { playingStyle = value; }
            }
        }
    }

    /// <summary>
    /// Check-raise settings by hand; a new collection has one for each hand from HighCard to
    /// RoyalFlush.
    /// </summary>
    public class CheckRaiseDataCollection : KeyedList<HandTypes, CheckRaiseItem.CheckRaiseData>
    {
        public CheckRaiseDataCollection()
        {
            for (HandTypes hand = HandTypes.HighCard; hand <= HandTypes.RoyalFlush; hand++)
            {
                this[hand] = new CheckRaiseItem.CheckRaiseData();
            }
        }
    }
}
