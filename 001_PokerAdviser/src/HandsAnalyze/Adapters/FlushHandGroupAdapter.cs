using System;
using System.Collections.Generic;
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    using Cards = PokerProfile.Data.Cards;
    using HandGroup = PokerProfile.Data.HandGroups.HandGroup;
    using HandGroupsProvider = PokerProfile.Data.HandGroups.HandGroupsProvider;
    using RoundTypes = PokerProfile.Data.RoundTypes;

    /// <summary>
    /// Provides an interface that makes the process
    /// of Hand Clustering available for Flush situation.
    /// </summary>
    public class FlushHandGroupAdapter : HandGroupAdapter, IHandGroupAdapter
    {
        /// <summary>
        /// All possible Hand Groups for the Flop for Flushes.
        /// </summary>
        private static List<HandGroup> handGroupsFlop;

        /// <summary>
        /// All possible Hand Groups for the Turn for Flushes.
        /// </summary>
        private static List<HandGroup> handGroupsTurn;

        /// <summary>
        /// All possible Hand Groups for the River for Flushes.
        /// </summary>
        private static List<HandGroup> handGroupsRiver;

        private FlushDrawIndividual individual = null;

        public FlushHandGroupAdapter(Genetic genetic, Individual individual) 
            : base(genetic)
        {
            this.individual = individual as FlushDrawIndividual;
            // The three lists are static and loaded only once, by the first instance.
            if (handGroupsFlop == null)
            {
                //// define all possible hand groups for situation of Flush Draw.
                handGroupsFlop = HandGroupsProvider.Instance.GetFlopHandGroups(HandGroup.HandCardsGroups.FlushDraw);
            }
            if (handGroupsTurn == null)
            {
                //// define all possible hand groups for situation of Flush Draw.
                handGroupsTurn = HandGroupsProvider.Instance.GetTurnHandGroups(HandGroup.HandCardsGroups.FlushDraw);
            }
            if (handGroupsRiver == null)
            {
                //// define all possible hand groups for situation of Flush Draw.
                handGroupsRiver = HandGroupsProvider.Instance.GetRiverHandGroups(HandGroup.HandCardsGroups.FlushDraw);
            }
        }

        #region "Filters"

        /// <summary>
        /// Applies the Hand Card for the specified set of Hand Groups.
        /// </summary>
        /// <param name="handGroups">The Hand Groups to which the Hand Cards Flag will be applied to.</param>
        /// <returns>The number of the Hand Groups matched.</returns>
        protected override int ApplyHandCardFilter(ref List<HandGroup> handGroups)
        {
            HandGroup.Hands handFlag = HandGroup.Hands.None;
            //// Backdoor flush draw
            if (individual.Type == IndividualTypes.Flush && individual.BoardCount == 5 && individual.Cards.Count == 5)
            {
                //// Runner/runner flush
                handFlag = HandGroup.Hands.BackDoor;
            }
            else
            {
                // The list is used as face-sorted, so its last card is taken as the highest.
                List<Cards.Card> sortedFaceHandCards = individual.Cards;
                int highCardIndex = 0;
                
                // Only a hand whose highest card is an Ace can score above 0; any other hand stays
                // at 0 and maps to Inside.
                if (sortedFaceHandCards[sortedFaceHandCards.Count - 1].Face == Cards.Face.Ace)
                {
                    highCardIndex = 2;
                    if (sortedFaceHandCards[sortedFaceHandCards.Count - 1].Index > 1)
                    {
                        // Walks down from Ace (14) one face at a time and loses a point for each
                        // face that breaks the run, stopping at the first card whose index is
                        // below 2. For example, with an Ace-King run it stays at 2.
                        for (int i = 14, j = sortedFaceHandCards.Count - 1; i > 2 && j >= 0 && j < sortedFaceHandCards.Count && highCardIndex >= 0; i--, j--)
                        {
                            if ((int)sortedFaceHandCards[j].Face.ToPPLFace() != i)
                            {
                                highCardIndex--;
                            }
                            else if (sortedFaceHandCards[j].Index < 2)
                            {
                                break;
                            }
                        }
                    }
                }
                //// [0] implies that the High card face value is less than a Ten. (A, K, Q and J are not part of the faces)
                //// [1] implies the the High card face value is less than a Jack. (A, K, and Q are not part of the faces)
                switch (highCardIndex)
                {
                    // 0 and 1 both mean Inside; a negative value leaves the flag at None.
                    case 0:
                    case 1:
                        handFlag = HandGroup.Hands.Inside;
                        break;
                    case 2:
                        handFlag = HandGroup.Hands.Instant;
                        break;
                }
            }
            return ApplyHandCardFilter(handFlag, ref handGroups);
        }

        #endregion //"Filters"

        #region PerformOperation implementation
        
        /// <summary>
        /// Gets the Hand Group of current Hand Population situation, for the
        /// specified round, by applying event filters until only one group remains.
        /// </summary>
        /// <param name="round">The round for which to match a Hand Group.</param>
        /// <returns>A new instance of Hand Group.</returns>
        public HandGroup GetHandGroup(RoundTypes round)
        {
            HandGroup handGroup = null;
            // The groups are copied into a new list so the ref filters never change the shared
            // static lists.
            List<HandGroup> matchedGroups = new List<HandGroup>();
            int newGroupsCount = 0;
            int oldGroupsCount;

            // adding the range to another object
            switch (round)
            {
                case RoundTypes.Flop:
                    matchedGroups.AddRange(handGroupsFlop);
                    break;
                case RoundTypes.Turn:
                    matchedGroups.AddRange(handGroupsTurn);
                    break;
                case RoundTypes.River:
                    matchedGroups.AddRange(handGroupsRiver);
                    break;
            }
            oldGroupsCount = matchedGroups.Count;
            newGroupsCount = ApplyBoardCardFilter(ref matchedGroups);
            // Unlike the straight-draw adapter, this uses the board filter's count and goes on
            // only while more than one group is left.
            if (newGroupsCount > 1)
            {
                oldGroupsCount = newGroupsCount;
                if (round == RoundTypes.River)
                {
                    // On the river a backdoor flush is tried with BinaryInstant first. The generic
                    // hand filter runs only if the count did not change.
                    if (individual.IsBackDoor)
                    {
                        newGroupsCount = ApplyHandCardFilter(HandGroup.Hands.BinaryInstant, ref matchedGroups);
                    }
                    if (newGroupsCount == oldGroupsCount)
                    {
                        newGroupsCount = ApplyHandCardFilter(ref matchedGroups);
                    }
                }
                else
                {
                    newGroupsCount = ApplyHandCardFilter(ref matchedGroups);
                }
                if (oldGroupsCount != newGroupsCount && newGroupsCount > 1)
                {
                    oldGroupsCount = newGroupsCount;
                    // The cards filter always uses the None flag here, not the individual's cards.
                    newGroupsCount = ApplyCardsFlagFilter(HandGroup.CardsFlags.None, ref matchedGroups);
                }
            }
            #region "Select the first group or None"
            
            // Takes the first remaining group; with no group left the result is None (null).
            if (matchedGroups.Count > 0)
            {
                handGroup = matchedGroups[0];
            }
            
            #endregion //"Select the first group or None"

            return handGroup;
        }
        #endregion //PerformOperation implementation
    }
}
