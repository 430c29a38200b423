namespace PokerProfile.Data.Cards
{
    /// <summary>
    /// A card of a hand. Index is its place in the hand: 0 and 1 are the hole cards, 2 to 4 the
    /// flop, 5 the turn and 6 the river.
    /// </summary>
    public class Card
    {
        private Face face;
        private Suit suit;
        private int index;

        public Card()
        {
        }

        public Card(Face face, Suit suit)
        {
            this.face = face;
            this.suit = suit;
        }

        #region Methods

        public bool IsSameFace(Card card)
        {
            return face == card.face;
        }

        public bool IsSameSuit(Card card)
        {
            return suit == card.suit;
        }

        /// <summary>
        /// True when the two faces are next to each other in rank.
        /// </summary>
        public bool IsStraight(Card card)
        {
            int difference = (int)face.Type - (int)card.face.Type;
            return difference == 1 || difference == -1;
        }

        /// <summary>
        /// True for an ace and a two, which are next to each other in the A-2-3-4-5 wheel.
        /// </summary>
        public bool IsWheelStraight(Card card)
        {
            return (face == Face.Ace && card.face == Face.Two) || (face == Face.Two && card.face == Face.Ace);
        }

        public override string ToString()
        {
            return Text;
        }

        #endregion Methods

        #region Properties

        public Face Face
        {
            get { return face; }
            set { face = value; }
        }

        public Suit Suit
        {
            get { return suit; }
            set { suit = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// Face and suit symbols, such as "As" or "Td".
        /// </summary>
        public string Text
        {
            get { return face.Symbol + suit.Symbol; }
        }

        #endregion Properties
    }
}
