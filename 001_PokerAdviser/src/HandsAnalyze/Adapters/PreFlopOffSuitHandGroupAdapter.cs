using System;
using System.Collections.Generic;
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    using Cards = PokerProfile.Data.Cards;

    /// <summary>
    /// Provides an interface that makes the process
    /// of Hand Clustering available for PreFlop Off Suitted.
    /// </summary>
    public class PreFlopOffSuitHandGroupAdapter : PreFlopHandGroupAdapter, IPreFlopHandGroupAdapter
    {
        /// <summary>
        /// Preflop hand groups.
        /// </summary>
        private static List<PokerProfile.Data.HandGroups.PreFlopHandGroup> handGroups;

        /// <summary>
        /// Creates a new instance of <see cref="PreFlopOffSuitHandGroupAdapter"/>.
        /// </summary>
        /// <param name="genetic">The Genetic Object for this object.</param>
        public PreFlopOffSuitHandGroupAdapter(Genetic genetic)
            : base(genetic)
        {
            // Shared by all instances and loaded once by the first constructor.
            if (handGroups == null)
            {
                //// load all Pre Flop Hand Groups for off suited hands.
                handGroups = PokerProfile.Data.HandGroups.HandGroupsProvider.Instance.GetPreFlopHandGroups(PokerProfile.Data.HandGroups.PreFlopHandGroup.GroupType.OffSuited);
            }
        }

        #region PerformOperation implementation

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
            // Expects at least two face-sorted hand cards; fewer throws.
            List<PokerProfile.Data.Cards.Card> cards = genetic.HandPopulation.FaceSortedCards;
            
            // Index 1 goes first, so the group table is keyed with that card's face as the first
            // face.
            handGroup = GetHandGroup(cards[1].Face, cards[0].Face);

            return handGroup;
        }

        #endregion //PerformOperation implementation
    }
}
