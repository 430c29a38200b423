/*
 * Models three cards of one face, built from a pair plus one matching single card. The trip can
 * cross with a further card of the same face to become a QuadIndividual, and that crossing uses up
 * the Face chromosome on both sides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PokerProfile.Data.Cards;

namespace PokerAdviser.HandsAnalyze.GeneticHands.Individuals
{
    public class TripIndividual : Individual
    {
        #region Fields

        private List<Card> cards = new List<Card>(3);

        private Face face;
        private bool isSet;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// The face is taken from the single card. isSet is true when both pair cards have Index
        /// below 2.
        /// </summary>
        public TripIndividual(PairIndividual firstIndividual, CardIndividual secondIndividual)
            :
            base(IndividualTypes.Trip)
        {
            cards.AddRange(firstIndividual.Cards);
            cards.Add(secondIndividual.Card);

            isSet = (firstIndividual.Cards[0].Index < 2) && (firstIndividual.Cards[1].Index < 2);

            face = secondIndividual.Card.Face;
        }

        #endregion Constructors

        #region Properties

        public override int Fitness
        {
            get
            {
                // Scores as the Trip type value plus the face value, so two trips differ only by
                // face.
                return (int)Type + (int)face.ToPPLFace();
            }
        }

        #endregion Properties

        #region Public Mathods

        /// <summary>
        /// Only a Card partner can produce anything; every other type gives an empty list.
        /// </summary>
        public override List<Individual> MakeCross(Individual crossIndividual)
        {
            List<Individual> mixedIndividual = new List<Individual>();

            switch (crossIndividual.Type)
            {
                case IndividualTypes.Card:

                    CardIndividual individual = crossIndividual as CardIndividual;
                    Individual ind = _CrossCard(individual);
                    if (ind != null)
                    {
                        mixedIndividual.Add(ind);
                    }

                    break;
            }

            return mixedIndividual;
        }

        /// <summary>
        /// The trip counts as dead once its Face chromosome is off, which happens after it has
        /// formed a quad.
        /// </summary>
        public override bool IsDead
        {
            get
            {
                return (!Chromosomes.Face);
            }
        }

        public override void Dump()
        {

            StringBuilder sb = new StringBuilder();
            sb.Append("Trip: ");
            foreach (Card card in cards)
            {
                sb.AppendFormat("{0}{1} ", card.Face.Symbol, card.Suit.Symbol);
            }
            System.Console.WriteLine(sb.ToString());


        }

        public List<Card> Cards
        {
            get
            {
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

        public bool IsSet
        {
            get
            {
                return isSet;
            }
        }

        #endregion Public Methods

        #region Private methods

        private Individual _CrossCard(CardIndividual individual)
        {
            Individual mixedIndividual = null;

            // Needs the Face chromosome on for both individuals and the same face on both.
            // Clearing both afterwards stops either one from forming a second quad, and it makes
            // this trip report IsDead.
            if ((Chromosomes.Face) && (individual.Chromosomes.Face) && (individual.Card.Face == Face))
            {
                mixedIndividual = new QuadIndividual(this, individual);
                Chromosomes.Face = false;
                individual.Chromosomes.Face = false;
            }

            return mixedIndividual;
        }

        #endregion Private methods
    }
}
