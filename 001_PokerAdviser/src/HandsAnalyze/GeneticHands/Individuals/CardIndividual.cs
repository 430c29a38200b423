/*
 * Represents a single card in the genetic hand search and crosses it with another single card to
 * form combinations. A cross checks four traits in turn: same face, same suit, straight and wheel
 * straight. For each trait that both cards still carry and that matches, it builds a pair,
 * flush-draw, straight-draw or wheel-straight-draw individual and clears that trait on both cards.
 * Neither card can then enter a second combination through that trait. The card's face value
 * serves as its fitness.
 */
using System;
using System.Text;
using System.Collections.Generic;

using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;

namespace PokerAdviser.HandsAnalyze.GeneticHands.Individuals
{
    public class CardIndividual : Individual
    {
        #region Methods

        public CardIndividual(Card card)
            : base(IndividualTypes.Card)
        {
            this.card = card;
        }

        /// <summary>
        /// Only another single card can be crossed; any other partner type yields an empty list.
        /// </summary>
        public override List<Individual> MakeCross(Individual crossIndividual)
        {
            List<Individual> individuals = new List<Individual>();

            switch (crossIndividual.Type)
            {
                case IndividualTypes.Card:
                    CardIndividual cardIndividual = crossIndividual as CardIndividual;

                    individuals = CrossCard(cardIndividual);
                    break;
                default:
                    break;
            }

            return individuals;
        }

        public override void Dump()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("Card: {0}{1}", card.Face.Symbol, card.Suit.Symbol);

            Console.WriteLine(sb.ToString());
        }

        /// <summary>
        /// Several traits can match in one call, so the result may hold more than one individual. A
        /// partner with no card yields an empty list, and each new combination gets the partner
        /// first and this card second.
        /// </summary>
        private List<Individual> CrossCard(CardIndividual individual)
        {
            List<Individual> individuals = new List<Individual>();

            Individual individualCross = null;

            if (individual.Card != null)
            {
                if ((Chromosomes.Face) && (individual.Chromosomes.Face) && (individual.Card.IsSameFace(Card)))
                {
                    individualCross = new PairIndividual(individual, this);

                    individuals.Add(individualCross);

                    Chromosomes.Face = false;
                    individual.Chromosomes.Face = false;
                }

                if ((Chromosomes.Suit) && (individual.Chromosomes.Suit) && (individual.Card.IsSameSuit(Card)))
                {
                    individualCross = new FlushDrawIndividual(individual, this);

                    individuals.Add(individualCross);

                    Chromosomes.Suit = false;
                    individual.Chromosomes.Suit = false;
                }

                if ((Chromosomes.Straight) && (individual.Chromosomes.Straight) && (individual.Card.IsStraight(Card)))
                {
                    individualCross = new StraightDrawIndividual(individual, this);

                    individuals.Add(individualCross);

                    Chromosomes.Straight = false;
                    individual.Chromosomes.Straight = false;
                }

                if ((Chromosomes.WheelStraight) && (individual.Chromosomes.WheelStraight) && (individual.Card.IsWheelStraight(Card)))
                {
                    individualCross = new WheelStraightDrawIndividual(individual, this);

                    individuals.Add(individualCross);

                    Chromosomes.WheelStraight = false;
                    individual.Chromosomes.WheelStraight = false;
                }
            }

            return individuals;
        }

        #endregion Methods

        #region Properties

        public Card Card
        {
            get
            {
                return card;
            }
        }

        public override Int32 Fitness
        {
            get
            {
                Int32 fitness = 0;

                if (card != null)
                {
                    // The numeric face value from ToPPLFace is the fitness; a missing card scores
                    // 0.
                    fitness = (Int32)card.Face.ToPPLFace();
                }

                return fitness;
            }
        }

        public override bool IsDead
        {
            get
            {
                // Dead once all four crossing traits are used up; the StraightFlush flag is not
                // part of this check.
                return (!Chromosomes.Face && !Chromosomes.Straight && !Chromosomes.Suit && !Chromosomes.WheelStraight);
            }
        }

        #endregion Properties

        #region Fields

        private Card card;

        #endregion Fields
    }
}
