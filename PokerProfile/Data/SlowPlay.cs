namespace PokerProfile.Data
{
    /// <summary>
    /// The profile's slow-play percents, by hand.
    /// </summary>
    public class SlowPlay
    {
        private SlowPlayItemsCollection items = new SlowPlayItemsCollection();

        public SlowPlayItemsCollection Items
        {
            get { return items; }
            set { items = value; }
        }
    }

    /// <summary>
    /// Slow-play percents by hand; a new collection has a playing style for each hand from
    /// HighCard to RoyalFlush.
    /// </summary>
    public class SlowPlayItemsCollection : KeyedList<HandTypes, PlayingStyle>
    {
        public SlowPlayItemsCollection()
        {
            for (HandTypes hand = HandTypes.HighCard; hand <= HandTypes.RoyalFlush; hand++)
            {
                this[hand] = new PlayingStyle();
            }
        }
    }
}
