/*
 * Builds a two-pairs hand from a list of pair individuals, keeping the two highest pairs with
 * their four cards ordered low pair first, high pair last. The constructor branches on how many
 * cards it already holds. Fitness scores the hand from its type and high pair, MakeCross yields no
 * offspring and IsDead is always false.
 */
using PokerProfile.Data.Cards;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PokerAdviser.HandsAnalyze.GeneticHands.Individuals
{
    public class TwoPairsIndividual : Individual
    {
        private Face highFace;
        private Face lowFace;

        private List<Card> cards = new List<Card>();
        public TwoPairsIndividual(List<PairIndividual> pairs) : base(IndividualTypes.TwoPairs) 
        {
            // Example: pairs of fives, nines and sevens, in that order. The fives give [5 5]. The
            // nines give [5 5 9 9] with high Nine. The sevens are then placed between, making [5 5
            // 7 7 9 9], and the first two cards are dropped, leaving [7 7 9 9] with low Seven. The
            // count stays 4 after a third pair, so any further pair also goes through case 4.
            foreach (PairIndividual pair in pairs)
            {
                switch (cards.Count)
                {
                    case 0:
                        cards.AddRange(pair.Cards);
                        highFace = pair.Face;
                        break;
                    case 2:
                        if (pair.Face > highFace)
                        {
                            lowFace = highFace;
                            highFace = pair.Face;
                            cards.AddRange(pair.Cards);
                        }
                        else
                        {
                            lowFace = pair.Face;
                            // A second pair no higher than the first goes in front, so the low
                            // cards stay first. A pair with an equal face becomes the low pair.
                            cards.Insert(0, pair.Cards[0]);
                            cards.Insert(0, pair.Cards[1]);
                        }
                        break;
                    case 4:
                        // A pair not above lowFace is ignored. With only one pair, lowFace is
                        // never assigned.
                        if (pair.Face > lowFace)
                        {
                            if (pair.Face > highFace)
                            {
                                lowFace = highFace;
                                highFace = pair.Face;
                                cards.AddRange(pair.Cards);
                            }
                            else
                            {
                                lowFace = pair.Face;
                                // The new middle pair is inserted between the old low pair and
                                // the high pair, so RemoveRange(0, 2) drops the old low pair.
                                cards.Insert(2, pair.Cards[0]);
                                cards.Insert(2, pair.Cards[1]);
                            }
                            cards.RemoveRange(0, 2);
                        }
                        break;
                }
            }

        }

        public override int Fitness
        {
            get
            {
                // Only the high pair adds to the score, so two hands with the same high pair score
                // the same whatever their low pair.
                return (int)Type + (int)highFace.ToPPLFace();
            }
        }

        public override List<Individual> MakeCross(Individual crossIndividual)
        {
            List<Individual> res = new List<Individual>();
            return res;
        }

        public override bool IsDead
        {
            get { return false; }
        }

        public override void Dump()
        {
            StringBuilder dump = new StringBuilder();
            dump.Append("Two pairs: ");
            foreach (Card card in cards)
            {
                dump.AppendFormat("{0}{1} ", card.Face.Symbol, card.Suit.Symbol);
            }
            Console.WriteLine(dump.ToString());
        }

        public List<Card> Cards
        {
            get { return cards; }
        }

        public Face HighFace
        {
            get { return highFace; }
        }
        public Face LowFace
        {
            get { return lowFace; }
        }

    }
}
