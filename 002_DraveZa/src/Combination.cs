using System;

namespace DraveZa
{
    /// <summary>
    /// Wraps a packed int. Faces are 4-bit fields, from Card5 at bits 0-3 up to Card1 at bits
    /// 16-19. Suits are 2-bit fields, from Card5 at bits 20-21 up to Card1 at bits 28-29.
    /// </summary>
    public class Combination
    {
        private int combination;
        public Combination(int combination)
        {
            this.combination = combination;
        }
        /// <summary>
        /// Type of combination (royal-flush, straight-flush, four of a kind, fullhouse, flush, straight, three of a kind, two pairs, one pair,high card)
        /// </summary>
        public CombinationType CombinationType
        {
            get
            {
                // The uint cast keeps the bit pattern, so a negative int still decodes.
                CARD_COMBINATION cardComb = new CARD_COMBINATION((uint)this.combination);
                return cardComb.CombinationType;
            }
        }
        /// <summary>
        /// Card5 of the card combination (for example for straight from (Ts)Js...2s Card5 is 2s). General it is last card of the combination (lowest card, in case of full house is Card5 special)
        /// </summary>
        public Card Card5
        {
            get
            {
                // Face comes from bits 0-3 and suit from bits 20-21. Example: 0x00300005 gives
                // face 5 and suit 3.
                int tmp;
                tmp = combination;
                tmp >>= 20;
                SUIT suit = (SUIT)(tmp & 3);
                tmp = combination;
                FACE face = (FACE)(tmp & 15);
                Card tmpCard = new Card();
                tmpCard.Face = face;
                tmpCard.Suit = suit;
                return tmpCard;
            }
        }
        /// <summary>
        /// Card4 of the card combination (for example for straight from (Ts)Js...2s Card5 is 3s). For two pairs, full house, four of a kind is defined(value = 15) if it is not needed.
        /// </summary>
        public Card Card4
        {
            get
            {
                // Same layout one field higher: face bits 4-7, suit bits 22-23.
                int tmp;
                tmp = combination;
                tmp >>= 22;
                SUIT suit = (SUIT)(tmp & 3);
                tmp = combination;
                tmp >>= 4;
                FACE face = (FACE)(tmp & 15);
                Card tmpCard = new Card();
                tmpCard.Face = face;
                tmpCard.Suit = suit;
                return tmpCard;
            }
        }
        /// <summary>
        /// Card3 of the card combination (for example for straight from (Ts)Js...2s Card5 is 4s). Card3 is third card for flush, full house, two pairs, three of a kind etc.
        /// </summary>
        public Card Card3
        {
            get
            {

                // Face bits 8-11, suit bits 24-25.
                int tmp;
                tmp = combination;
                tmp >>= 24;
                SUIT suit = (SUIT)(tmp & 3);
                tmp = combination;
                tmp >>= 8;
                FACE face = (FACE)(tmp & 15);
                Card tmpCard = new Card();
                tmpCard.Face = face;
                tmpCard.Suit = suit;
                return tmpCard;
            }
        }
        /// <summary>
        /// Card2 of the card combination (for example for straight from (Ts)Js...2s Card5 is 5s). Card2 is second card for flush, full house, two pairs, three of a kind etc.
        /// </summary>
        public Card Card2
        {
            get
            {
                // Face bits 12-15, suit bits 26-27.
                int tmp;
                tmp = combination;
                tmp >>= 26;
                SUIT suit = (SUIT)(tmp & 3);
                tmp = combination;
                tmp >>= 12;
                FACE face = (FACE)(tmp & 15);
                Card tmpCard = new Card();
                tmpCard.Face = face;
                tmpCard.Suit = suit;
                return tmpCard;
            }
        }
        /// <summary>
        /// Card1 of the card combination (for example for straight from (Ts)Js...2s Card5 is (Ts)). Card5 is highest card for flush, straight; Card5 is for two pairs, three of a kind card with higher combination.
        /// </summary>
        public Card Card1
        {
            get
            {
                // Face bits 16-19, suit bits 28-29. Bits 30-31 are never read by the Card getters.
                int tmp;
                tmp = combination;
                tmp >>= 28;
                SUIT suit = (SUIT)(tmp & 3);
                tmp = combination;
                tmp >>= 16;
                FACE face = (FACE)(tmp & 15);
                Card tmpCard = new Card();
                tmpCard.Face = face;
                tmpCard.Suit = suit;
                return tmpCard;
            }
        }
        public static string[] CombinationNames = new string[] { 
            DraveZa.Properties.Resources.string_royalflush, 
            DraveZa.Properties.Resources.string_straightflush, 
            DraveZa.Properties.Resources.string_fourofakind,
            DraveZa.Properties.Resources.string_fullhouse,
            DraveZa.Properties.Resources.string_flush,
            DraveZa.Properties.Resources.string_straight,
            DraveZa.Properties.Resources.string_threeofakind,
            DraveZa.Properties.Resources.string_twopairs,
            DraveZa.Properties.Resources.string_onepair,
            DraveZa.Properties.Resources.string_highcard
    };
        /// <summary>
        /// name of combination
        /// </summary>
        public string CombinationName
        {
            get
            {
                // Orders the cards and writes the result back into the field, so this getter
                // changes the object. The Card getters and any later reads then see the ordered
                // value.
                CARD_COMBINATION cardCombination = new CARD_COMBINATION((uint)combination);
                cardCombination.OrderHand();
                combination = (int)cardCombination.Combination;
                // This must follow the write-back, because CombinationType and the Card getters
                // read the field.
                switch (this.CombinationType)
                {
                    case CombinationType.RoyalFlush:
                        return DraveZa.Properties.Resources.string_royalflush;
                    case CombinationType.StraightFlush:
                        return String.Format(DraveZa.Properties.Resources.string_straightflushcombination, this.Card1.Name, this.Card5.Name);
                    case CombinationType.FourOfAKind:
                        return String.Format(DraveZa.Properties.Resources.string_fourofakindcombination, this.Card1.NameS);
                    case CombinationType.FullHouse:
                        return String.Format(DraveZa.Properties.Resources.string_fullhousecombination, this.Card1.NameS, this.Card4.NameS);
                    case CombinationType.Flush:
                        return String.Format(DraveZa.Properties.Resources.string_flushcombination, this.Card1.Name);
                    case CombinationType.Straight:
                        return String.Format(DraveZa.Properties.Resources.string_straightcombination, this.Card1.Name, this.Card5.Name);
                    case CombinationType.ThreeOfAKind:
                        return String.Format(DraveZa.Properties.Resources.string_threeofakindcombination, this.Card1.NameS);
                    case CombinationType.TwoPairs:
                        return String.Format(DraveZa.Properties.Resources.string_twopairscombination, this.Card1.NameS, this.Card3.NameS);
                    case CombinationType.OnePair:
                        return String.Format(DraveZa.Properties.Resources.string_onepaircombination, this.Card1.NameS);
                    case CombinationType.HighCard:
                        return String.Format(DraveZa.Properties.Resources.string_highcardcombination, this.Card1.Name);
                    default: 
                        break;
                }
                // Types without a case give an empty string.
                return string.Empty;
            }
        }
    }
}
