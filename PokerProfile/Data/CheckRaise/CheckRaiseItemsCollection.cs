namespace PokerProfile.Data.CheckRaise
{
    /// <summary>
    /// Check-raise settings by round; a new collection has one for the flop, the turn and the
    /// river.
    /// </summary>
    public class CheckRaiseItemsCollection : KeyedList<RoundTypes, CheckRaiseItem>
    {
        public CheckRaiseItemsCollection()
        {
            this[RoundTypes.Flop] = new CheckRaiseItem();
            this[RoundTypes.Turn] = new CheckRaiseItem();
            this[RoundTypes.River] = new CheckRaiseItem();
        }
    }
}
