using System;
using System.Collections.Generic;
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    using Cards = PokerProfile.Data.Cards;

    /// <summary>
    /// Provides an interface that makes the process
    /// of Hand Clustering available for PreFlop Suited.
    /// </summary>
    public class PreFlopSuitedHandGroupAdapter : PreFlopHandGroupAdapter, IPreFlopHandGroupAdapter
    {
        /// <summary>
        /// Shared by all instances and loaded once by the first constructor.
        /// </summary>
        private static List<PokerProfile.Data.HandGroups.PreFlopHandGroup> handGroups;

        /// <summary>
        /// Creates a new instance of <see cref="PreFlopSuitedHandGroupAdapter"/>.
        /// </summary>
        /// <param name="genetic">The Genetic Object for this object.</param>
        public PreFlopSuitedHandGroupAdapter(Genetic genetic)
            : base(genetic)
        {
            if (handGroups == null)
            {
                //// load all Pre Flop Hand Groups for suited hands.
                handGroups = PokerProfile.Data.HandGroups.HandGroupsProvider.Instance.GetPreFlopHandGroups(PokerProfile.Data.HandGroups.PreFlopHandGroup.GroupType.Suited);
            }
        }

        /// <summary>
        /// Gets Pre Flop Hand Group out of the two first cards.
        /// </summary>
        /// <param name="faceFirst">The First Card Face.</param>
        /// <param name="faceSecond">The Second Card Face.</param>
        /// <returns>Pre Flop Hand Groups found.</returns>
        private PokerProfile.Data.HandGroups.PreFlopHandGroup GetHandGroup(Cards.Face faceFirst, Cards.Face faceSecond)
        {
            // Returns null when no group has both faces.
            PokerProfile.Data.HandGroups.PreFlopHandGroup handGroup = null;
            List<PokerProfile.Data.HandGroups.PreFlopHandGroup> matchingHandGroups = new List<PokerProfile.Data.HandGroups.PreFlopHandGroup>();

            //// find groups matching first Card face
            foreach (PokerProfile.Data.HandGroups.PreFlopHandGroup h in handGroups)
            {
                if (h.FirstFace == faceFirst.Type)
                {
                    matchingHandGroups.Add(h);
                }
            }
            //// find group for second card
            foreach (PokerProfile.Data.HandGroups.PreFlopHandGroup h in matchingHandGroups)
            {
                if (h.SecondFace == faceSecond.Type)
                {
                    handGroup = h;
                    break;
                }
            }

            return handGroup;
        }

        /// <summary>
        /// Gets the Pre Flop Hand Group for the current Genetic hand.
        /// </summary>
        /// <returns>The Pre Flop Hand Group found.</returns>
        public PokerProfile.Data.HandGroups.PreFlopHandGroup GetHandGroup()
        {
            PokerProfile.Data.HandGroups.PreFlopHandGroup handGroup = null;
            Cards.Face handCardFace1, handCardFace2;

            // Hole cards are read from the first flush-draw individual of the hand population; an
            // empty sub-population throws here.
            List<Individual> population = genetic.HandPopulation.GetSubPopulation(IndividualTypes.FlushDraw);
            List<Cards.Card> cards = (population[0] as FlushDrawIndividual).Cards;
            // No cards gives a null group; a single card throws on the second index.
            if (cards.Count != 0)
            {
                handCardFace1 = cards[0].Face;
                handCardFace2 = cards[1].Face;
                // The higher face always goes first. For a pair both faces are equal, so the order
                // does not matter.
                if (handCardFace1 > handCardFace2)
                {
                    handGroup = GetHandGroup(handCardFace1, handCardFace2);
                }
                else
                {
                    handGroup = GetHandGroup(handCardFace2, handCardFace1);
                }
            }

            return handGroup;
        }
    }
}
