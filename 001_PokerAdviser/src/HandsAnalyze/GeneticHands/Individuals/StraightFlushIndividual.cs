/*
 * Models a run of cards that forms either a straight-flush draw or a made straight flush or royal
 * flush. The constructor sets the type and the inside, nut, board-count and back-door facts from
 * the card order and the card Index values. Fitness turns these facts into a score. The chromosome
 * switch that IsDead checks is StraightFlush.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PokerProfile.Data.Cards;

namespace PokerAdviser.HandsAnalyze.GeneticHands.Individuals
{

    public class StraightFlushIndividual : Individual
    {
        #region Fields

        private List<Card> cards;
        private bool isNut;
        private bool isInside;
        private int boardCount;
        private int backDoorCount;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Expects cards in ascending face order. With 0 or 1 cards, the cards field stays null and
        /// the type stays StraightFlushDraw.
        /// </summary>
        public StraightFlushIndividual(List<Card> cards)
            :
            base(IndividualTypes.StraightFlushDraw)
        {
            switch (cards.Count)
            {
                case 0:
                case 1:
                    break;
                default:
                    this.cards = new List<Card>();
                    this.cards.AddRange(cards);
                    for (int i = 0, n = cards.Count; i < n; i++)
                    {
                        // Any gap between neighbouring faces that is not exactly 1 marks the run
                        // as inside.
                        if (i > 0 && (cards[i].Face.ToPPLFace() - cards[i - 1].Face.ToPPLFace()) != 1)
                        {
                            isInside = true;
                        }
                        //current card nether holecard neither holecard
                        if (cards[i].Index > 1)
                        {
                            boardCount++;

                            //back door count should be between 5 and 4
                            if (cards[i].Index > 4)
                            {
                                backDoorCount++;
                            }
                        }
                    }

                    // Five or more gapless cards make a completed straight flush.
                    if ((!isInside) && (this.cards.Count > 4))
                    {
                        Type = IndividualTypes.StraightFlush;
                    }

                    if (Type == IndividualTypes.StraightFlush)
                    {
                        // An Ace as the last card makes it a royal flush. Otherwise, if the two
                        // highest cards both have Index below 2, the hand is marked as the nut.
                        if (this.cards[cards.Count - 1].Face == Face.Ace)
                        {
                            Type = IndividualTypes.RoyalFlush;
                        }
                        else
                        {
                            if ((this.cards[cards.Count - 1].Index < 2) && this.cards[cards.Count - 2].Index < 2)
                            {
                                isNut = true;
                            }
                        }
                    }

                    break;
            }

        }

        #endregion Constructor

        #region Properties

        public override int Fitness
        {
            get
            {
                int fitness = 0;
                // A draw starts from a base of 200. A draw of more than three cards that includes
                // at least one card with Index 0 or 1 starts from 1600 instead. A completed
                // straight flush or royal flush starts from its type value.
                int scoreBeginIndex = 200;

                if (Type != IndividualTypes.StraightFlushDraw)
                {
                    scoreBeginIndex = (int)Type;
                }
                else
                {
                    if ((cards.Count > 3) && ((cards.Count - boardCount) > 0))
                    {
                        scoreBeginIndex = 1600;
                    }
                }
                
                Card card = cards[cards.Count - 1];

                // Adds 14 for each card and then the top card's face value. For example, a
                // four-card draw with two board cards scores 1600 + 56 plus that face value.
                fitness = scoreBeginIndex + (cards.Count * 14) + ((int)card.Face.ToPPLFace());

                return fitness;
            }
        }

        public List<Card> Cards
        {
            get
            {
                return cards;
            }
        }

        public bool IsNut
        {
            get
            {
                return isNut;
            }
        }

        public bool IsBottomEnded
        {
            get
            {
                return (cards[cards.Count - 1].Face == PokerProfile.Data.Cards.Face.Ace);
            }
        }
        public bool IsInside
        {
            get
            {
                return isInside;

            }
        }

        public bool IsComplete
        {
            get
            {
                return cards.Count > 3;
            }
        }

        public int BoardCount
        {
            get
            {
                return boardCount;
            }
        }

        public bool IsBackDoor
        {
            get
            {
                // True only when exactly two cards have Index above 4.
                return (backDoorCount == 2);
            }
        }

        #endregion Properties

        #region Public Methods

        public override List<Individual> MakeCross(Individual crossIndividual)
        {
            List<Individual> mixedIndividual = new List<Individual>();

            return mixedIndividual;
        }

        public override bool IsDead
        {
            get
            {
                return (!Chromosomes.StraightFlush);
            }
        }

        public override void Dump()
        {

            StringBuilder sb = new StringBuilder();
            sb.Append("Straight Flush: ");
            foreach (Card card in cards)
            {
                sb.AppendFormat("{0}{1} ", card.Face.Symbol, card.Suit.Symbol);
            }
            System.Console.WriteLine(sb.ToString());

        }

        #endregion Public Methods
    }
}
