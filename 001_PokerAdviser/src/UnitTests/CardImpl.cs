/*
 * Test card that wraps a profile card and converts its face and suit to PPL values once, in the
 * constructor. A null card throws ArgumentNullException. Id is never set, so it stays 0.
 */
using System;
using Public;
using PokerProfile.Data.Cards;

namespace PokerAdviser.UnitTests
{
    public class CardImpl : IPPLCard
    {
        private PokerProfile.Data.Cards.Card card;
        private PPLFace face;
        private int id = 0;
        private PPLSuit suit = PPLSuit.Unknown;

        public CardImpl(PokerProfile.Data.Cards.Card card)
        {
            if (card == null)
            {
                throw new ArgumentNullException("card");
            }

            // Face and suit are copied at construction, so later changes to the wrapped card are
            // not reflected.
            face = card.Face.ToPPLFace();
            suit = card.Suit.ToPPLSuit();
        }

        #region IPPLCard Members

        public PPLFace Face
        {
            get { return face; }
        }

        public PPLSuit Suit
        {
            get { return suit; }
        }

        public int Id
        {
            get { return id; }
        }

        #endregion
    }
}
