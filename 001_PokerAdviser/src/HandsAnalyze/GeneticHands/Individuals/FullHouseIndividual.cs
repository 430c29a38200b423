/*
 * Holds a full house as five cards made from three of a kind and a pair, or from two trips cut
 * down to one trip plus a pair. Its fitness depends only on the type and the trip face. It
 * produces no offspring when crossed and is never dead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PokerProfile.Data.Cards;

namespace PokerAdviser.HandsAnalyze.GeneticHands.Individuals
{
    /// <summary>
    /// Представляет особь FullHouse популяции (тройка и пара)
    /// </summary>
    public class FullHouseIndividual : Individual
    {
        private List<Card> cards = new List<Card>(5);
        private Face tripFace;
        private Face pairFace;

        /// <summary>
        /// Создает экземпляр класса
        /// </summary>
        /// <param name="tripIndividual">Тройка</param>
        /// <param name="pairIndividual">Пара</param>
        public FullHouseIndividual(TripIndividual tripIndividual, PairIndividual pairIndividual)
            : base(IndividualTypes.FullHouse)
        {
            // Pair cards go first and trip cards last, so the list order is pair then trip.
            cards.AddRange(pairIndividual.Cards);
            pairFace = pairIndividual.Face;
            cards.AddRange(tripIndividual.Cards);
            tripFace = tripIndividual.Face;
        }

        /// <summary>
        /// Создает экземпляр класса
        /// </summary>
        /// <param name="firstIndividual">Тройка</param>
        /// <param name="secondIndividual">Тройка</param>
        public FullHouseIndividual(TripIndividual firstIndividual, TripIndividual secondIndividual)
            : base(IndividualTypes.FullHouse)
        {
            // The second trip gives up its first card to become the pair. For example, trips 9,9,9
            // as the second and K,K,K as the first give the cards 9 9 K K K, with a pair face of 9
            // and a trip face of K.
            cards.AddRange(secondIndividual.Cards);
            cards.RemoveAt(0);
            pairFace = secondIndividual.Face;
            cards.AddRange(firstIndividual.Cards);
            tripFace = firstIndividual.Face;
        }

        #region Individual Members

        public override int Fitness
        {
            // The pair face plays no part, so two full houses with equal trip faces have equal
            // fitness whatever their pairs.
            get { return (int)Type + (int)tripFace.ToPPLFace(); }
        }
        public override List<Individual> MakeCross(Individual crossIndividual)
        {
            // Crossing always returns an empty list, so a full house produces no new individuals.
            List<Individual> result = new List<Individual>();
            return result;
        }

        public override bool IsDead
        {
            get { return false; }
        }

        public override void Dump()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Full House: ");
            foreach (Card card in cards)
            {
                sb.AppendFormat("{0}{1} ", card.Face.Symbol, card.Suit.Symbol);
            }

            Console.WriteLine(sb.ToString());
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the internal list itself, so changes made by callers change this individual's
        /// cards.
        /// </summary>
        public List<Card> Cards
        {
            get
            {
                return cards;
            }
        }

        public Face TripFace
        {
            get { return tripFace; }
        }

        public Face PairFace
        {
            get { return pairFace; }
        }

        #endregion
    }
}
