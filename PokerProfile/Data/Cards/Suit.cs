using System.Collections.Generic;
using Public;

namespace PokerProfile.Data.Cards
{
    /// <summary>
    /// A card suit; one shared instance per suit, so suits compare by reference.
    /// </summary>
    public class Suit
    {
        private static readonly Dictionary<PPLSuit, Suit> suits = new Dictionary<PPLSuit, Suit>();

        public static readonly Suit Clubs = new Suit(PPLSuit.Clubs, "c");
        public static readonly Suit Diamonds = new Suit(PPLSuit.Diamonds, "d");
        public static readonly Suit Hearts = new Suit(PPLSuit.Hearts, "h");
        public static readonly Suit Spades = new Suit(PPLSuit.Spades, "s");

        private readonly PPLSuit type;
        private readonly string symbol;

        private Suit(PPLSuit type, string symbol)
        {
            this.type = type;
            this.symbol = symbol;
            suits[type] = this;
        }

        /// <summary>
        /// Returns null for a value that is not one of the four suits.
        /// </summary>
        public static Suit GetSuit(PPLSuit suit)
        {
            Suit result;
            suits.TryGetValue(suit, out result);
            return result;
        }

        public PPLSuit ToPPLSuit()
        {
            return type;
        }

        /// <summary>
        /// One character: c, d, h or s.
        /// </summary>
        public string Symbol
        {
            get { return symbol; }
        }

        public override string ToString()
        {
            return symbol;
        }
    }
}
