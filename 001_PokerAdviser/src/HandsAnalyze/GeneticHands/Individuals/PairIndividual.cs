/*
 * Represents two cards of one face in the genetic hand search, which can grow into a trip.
 * Crossing with a single card of the same face, while both still carry the face trait, builds a
 * TripIndividual and clears the trait on both. A pair therefore yields at most one trip and then
 * reports itself dead.
 */
using System;
using System.Text;
using System.Collections.Generic;

using PokerProfile.Data.Cards;

namespace PokerAdviser.HandsAnalyze.GeneticHands.Individuals
{
    public class PairIndividual : Individual
    {
        #region Methods

        /// <summary>
        /// The face comes from the first card only; the constructor does not compare the two faces,
        /// which CardIndividual checks before building a pair.
        /// </summary>
        public PairIndividual(CardIndividual firstIndividual, CardIndividual secondIndividual)
            : base(IndividualTypes.Pair)
        {
            this.face = firstIndividual.Card.Face;

            this.cards.Add(firstIndividual.Card);
            this.cards.Add(secondIndividual.Card);
        }

        /// <summary>
        /// Only a single card can extend a pair; other partner types, or a card that does not
        /// match, give an empty list.
        /// </summary>
        public override List<Individual> MakeCross(Individual crossIndividual)
        {
            List<Individual> individuals = new List<Individual>();

            switch (crossIndividual.Type)
            {
                case IndividualTypes.Card:
                    CardIndividual cardIndividual = crossIndividual as CardIndividual;

                    Individual individual = CrossCard(cardIndividual);

                    if (individual != null)
                        individuals.Add(individual);

                    break;
                default:
                    break;
            }

            return individuals;
        }

        public override void Dump()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Pair: ");

            foreach (Card card in cards)
                sb.AppendFormat("{0}{1} ", card.Face.Symbol, card.Suit.Symbol);

            Console.WriteLine(sb.ToString());
        }

        private Individual CrossCard(CardIndividual individual)
        {
            Individual individualCross = null;

            // The pair's face flag is cleared by a successful cross, so a second matching card
            // gets nothing from this pair.
            if ((Chromosomes.Face) && (individual.Chromosomes.Face) && (individual.Card.Face == Face))
            {
                individualCross = new TripIndividual(this, individual);

                Chromosomes.Face = false;
                individual.Chromosomes.Face = false;
            }

            return individualCross;
        }

        #endregion Methods

        #region Properties

        public override Int32 Fitness
        {
            get
            {
                // Adds the numeric value of the Pair type to the face value, unlike a single card,
                // whose fitness is the face value alone.
                return (Int32)Type + (Int32)face.ToPPLFace();
            }
        }

        public override bool IsDead
        {
            get
            {
                return (!Chromosomes.Face);
            }
        }

        public List<Card> Cards
        {
            get
            {
                // Returns the internal list itself, so changes made by a caller alter this pair's
                // cards.
                return cards;
            }
        }

        public Face Face
        {
            get
            {
                return face;
            }
        }

        #endregion Properties

        #region Fields

        private Face face;

        private List<Card> cards = new List<Card>(2);

        #endregion Fields
    }
}
