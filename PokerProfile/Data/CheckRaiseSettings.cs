/*
 * Holds the profile's check-raise settings as one collection keyed by round, each round holding
 * per-hand settings.
 */
namespace PokerProfile.Data
{
    /// <summary>
    /// The profile's check-raise settings, by round.
    /// </summary>
    public class CheckRaiseSettings
    {
        private PokerProfile.Data.CheckRaise.CheckRaiseItemsCollection items = new PokerProfile.Data.CheckRaise.CheckRaiseItemsCollection();

        public PokerProfile.Data.CheckRaise.CheckRaiseItemsCollection Items
        {
            get { return items; }
            // Setting replaces the whole collection, so the rounds then come from the given value.
            set { items = value; }
        }
    }
}
