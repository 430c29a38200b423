/*
 * Represents four of a kind in the genetic hand search, built from a trip individual plus one card
 * individual. Its fitness is the sum of the individual type value and the face's PPL value. It
 * never reports itself dead, and crossing it with another individual yields no offspring. Dump
 * prints its cards as face and suit symbols to the console.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;

namespace PokerAdviser.HandsAnalyze.GeneticHands.Individuals
{
    public class QuadIndividual : Individual
    {
        private List<Card> cards = new List<Card>(4);
        private Face face;

        public QuadIndividual(TripIndividual firstIndividual, CardIndividual secondIndividual)
            : base( IndividualTypes.Quad)
        {
            cards.AddRange(firstIndividual.Cards);
            cards.Add(secondIndividual.Card);

            // The face comes from the added single card, not from the trip's cards.
            face = secondIndividual.Card.Face;
        }

        public override int Fitness
        {
            get
            {
                // Adds the enum value of this individual's type to the PPL value of its face.
                return (int)this.Type + (int)face.ToPPLFace();
            }
        }

        public override bool IsDead
        {
            get
            {
                return false;
            }
        }

        public override void Dump()
        {
            StringBuilder message = new StringBuilder();

            message.Append("Quad: ");

            foreach (Card card in cards)
            {
                message.AppendFormat("{0}{1} ", card.Face.Symbol, card.Suit.Symbol);
            }

            System.Console.WriteLine(message.ToString());
        }

        public override List<Individual> MakeCross(Individual crossIndividual)
        {
            // Returns an empty list, so a quad never produces further individuals through
            // crossing.
            List<Individual> individuals = new List<Individual>();
            return individuals;
        }

        public List<Card> Cards
        {
            get
            {
                return this.cards;
            }
        }

        public Face Face
        {
            get
            {
                return this.face;
            }
        }
    }
}
