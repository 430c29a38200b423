/*
 * Picks the flush-draw hand group for a FlushDrawIndividual in a given round. The Group3
 * hand-group lists for flop, turn and river are fetched once into static fields. GetHandGroup
 * copies the list for the round and narrows it with the base class's board-card filter and a
 * hand-card filter chosen from how many hole cards sit at the top face values. When that changed
 * the count and more than one group is left, it also applies a draw-cards flag filter, then
 * returns the first group left.
 */
using System;
using System.Collections.Generic;

using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;

using PokerProfile.Data;
using PokerProfile.Data.HandGroups;
using PokerProfile.Data.Cards;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    public class FlushDrawHandGroupAdapter : HandGroupAdapter, IHandGroupAdapter
    {
        /// <summary>
        /// Stays null when the constructor is given an individual of another type, because the cast
        /// uses as.
        /// </summary>
        FlushDrawIndividual individual = null;

        #region Methods

        public FlushDrawHandGroupAdapter(Genetic genetic, Individual individual)
            : base(genetic)
        {
            this.individual = individual as FlushDrawIndividual;

            // The group lists are static and loaded once for all instances.
            if (FlushDrawHandGroupAdapter.handGroupsFlop == null)
            {
                FlushDrawHandGroupAdapter.handGroupsFlop =
                    HandGroupsProvider.Instance.GetFlopHandGroups(PokerProfile.Data.HandGroups.HandGroup.HandCardsGroups.Group3);
            }

            if (FlushDrawHandGroupAdapter.handGroupsTurn == null)
            {
                FlushDrawHandGroupAdapter.handGroupsTurn =
                    HandGroupsProvider.Instance.GetTurnHandGroups(PokerProfile.Data.HandGroups.HandGroup.HandCardsGroups.Group3);
            }

            if (FlushDrawHandGroupAdapter.handGroupsRiver == null)
            {
                FlushDrawHandGroupAdapter.handGroupsRiver =
                    HandGroupsProvider.Instance.GetRiverHandGroups(PokerProfile.Data.HandGroups.HandGroup.HandCardsGroups.Group3);
            }
        }

        protected override int ApplyHandCardFilter(ref List<HandGroup> handGroups)
        {
            // Every branch below sets a real suffix, because flushPossiblCount can only end as 0,
            // 1 or 2.
            HandGroup.Hands handSuffix = (HandGroup.Hands)(-1);

            List<Card> cards = this.individual.Cards;

            int flushPossiblCount = 0;

            // Index below 2 is taken to be a hole card. A hole ace counts as 2, a hole king as 1.
            // Otherwise the loop walks from the highest card down, comparing it with faces 14, 13
            // and so on (13 down when the king is the highest card, as for a hole king), and counts
            // hole cards that sit at the top face values, stopping at 2. For example, hole Q with a
            // board of A,K: ace is 14, king is 13, queen is 12, so the count is 1; so it is with a
            // board K and no ace.
            if (cards[cards.Count - 1].Face == PokerProfile.Data.Cards.Face.Ace && cards[cards.Count - 1].Index < 2)
            {
                flushPossiblCount = 2;
            }
            else if (cards[cards.Count - 1].Face == PokerProfile.Data.Cards.Face.King && cards[cards.Count - 1].Index < 2)
            {
                flushPossiblCount = 1;
            }
            else
            {
                for (int i = (cards[cards.Count - 1].Face == PokerProfile.Data.Cards.Face.King) ? 13 : 14, k = cards.Count - 1; i > 2 && k >= 0 && k < cards.Count && flushPossiblCount < 2; i--, k--)
                {
                    if ((int)cards[k].Face.ToPPLFace() == i && cards[k].Index < 2)
                    {
                        flushPossiblCount++;
                    }
                }
            }

            // The more top-value hole cards, the lower the suffix: 2 gives OpenOne, 1 gives
            // OpenTwo, 0 gives OpenThree.
            switch (flushPossiblCount)
            {
                case 0:
                    handSuffix = HandGroup.Hands.OpenThree;
                    break;
                case 1:
                    handSuffix = HandGroup.Hands.OpenTwo;
                    break;
                case 2:
                    handSuffix = HandGroup.Hands.OpenOne;
                    break;
            }

            // The base overload filters by the chosen suffix and returns the number of groups
            // left, which GetHandGroup compares.
            return ApplyHandCardFilter(handSuffix, ref handGroups);
        }

        /// <summary>
        /// Hands the individual's cards to the base class's draw flag filter, which narrows the
        /// list and returns its new count.
        /// </summary>
        protected int ApplyCardsFlagFilter(ref List<HandGroup> handGroups)
        {
            return this.ApplyDrawCardsFlagFilter(individual.Cards, ref handGroups);
        }

        public HandGroup GetHandGroup(RoundTypes round)
        {
            HandGroup handGroup = null;
            // The filters get this copy by ref, so the static lists themselves are never passed to
            // them.
            List<HandGroup> handGroups = new List<HandGroup>();

            switch (round)
            {
                case RoundTypes.Flop:
                    {
                        handGroups.AddRange(FlushDrawHandGroupAdapter.handGroupsFlop);
                        break;
                    }

                case RoundTypes.Turn:
                    {
                        handGroups.AddRange(FlushDrawHandGroupAdapter.handGroupsTurn);

                        // With four board cards the turn list is first narrowed to the Open hand;
                        // the count returned here is not used.
                        if (this.individual.BoardCount == 4)
                        {
                            this.ApplyHandCardFilter(HandGroup.Hands.Open, ref handGroups);
                        }

                        break;
                    }

                case RoundTypes.River:
                    {
                        handGroups.AddRange(FlushDrawHandGroupAdapter.handGroupsRiver);

                        // Same Open narrowing on the river when the individual reports four board
                        // cards.
                        if (this.individual.BoardCount == 4)
                        {
                            this.ApplyHandCardFilter(HandGroup.Hands.Open, ref handGroups);
                        }

                        break;
                    }
            }

            int currentCount = 0;
            // Taken before the board filter, so the check below compares the size before both
            // filters with the size after the hand-card filter.
            int previousCount = handGroups.Count;

            ApplyBoardCardFilter(ref handGroups);

            currentCount = ApplyHandCardFilter(ref handGroups);

            // The flag filter runs only if the filters removed something and more than one group
            // is still left to choose from.
            if (previousCount != currentCount && currentCount > 1)
            {
                previousCount = currentCount;

                currentCount = ApplyCardsFlagFilter(ref handGroups);
            }

            // A round other than Flop, Turn or River leaves the list empty. Index 0 needs at least
            // one group left, or the List indexer throws ArgumentOutOfRangeException.
            handGroup = handGroups[0];

            return handGroup;
        }

        #endregion Methods

        #region Fields

        /// <summary>
        /// Shared by all instances and filled by the first constructor call that finds them null.
        /// </summary>
        static List<HandGroup> handGroupsFlop;
        static List<HandGroup> handGroupsTurn;
        static List<HandGroup> handGroupsRiver;

        #endregion Fields

    }
}
