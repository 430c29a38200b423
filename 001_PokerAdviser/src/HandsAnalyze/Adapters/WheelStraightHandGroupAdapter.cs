/*
 * Maps a wheel straight draw individual to a HandGroup by narrowing a per-call copy of the round's
 * wheel-straight-draw groups. Board cards are filtered first. Then comes a hand-card category:
 * StraightDrawOpen, or on the river for a backdoor individual StraightDrawDoor with a fallback to
 * StraightDrawOpen. Last come flush/straight flags worked out from the board's flush-draw
 * individuals. Each step runs only while more than one group remains, and the first surviving
 * group is returned.
 */
using System.Collections.Generic;
using PokerProfile.Data;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;
using PokerAdviser.HandsAnalyze.GeneticHands;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    public class WheelStraightHandGroupAdapter : HandGroupAdapter, IHandGroupAdapter
    {
        #region Variables

        private static List<HandGroup> handGroupsFlop;
        private static List<HandGroup> handGroupsTurn;
        private static List<HandGroup> handGroupsRiver;

        private WheelStraightDrawIndividual individual;

        #endregion

        #region Public Methods

        public WheelStraightHandGroupAdapter(Genetic genetic, Individual individual)
            :base(genetic)
        {
            // Null for other individual types, and GetHandGroup would then throw when it reads
            // IsBackDoor on the river.
            this.individual = individual as WheelStraightDrawIndividual;

            if (handGroupsFlop == null)
            {
                handGroupsFlop = HandGroupsProvider.Instance.GetFlopHandGroups(HandGroup.HandCardsGroups.WheelStraightDraw);
            }
            if (handGroupsTurn == null)
            {
                handGroupsTurn = HandGroupsProvider.Instance.GetTurnHandGroups(HandGroup.HandCardsGroups.WheelStraightDraw);
            }

            if (handGroupsRiver == null)
            {
                handGroupsRiver = HandGroupsProvider.Instance.GetRiverHandGroups(HandGroup.HandCardsGroups.WheelStraightDraw);
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Derives a flush flag from the board's flush-draw sub-population and passes it to the
        /// two-argument overload.
        /// </summary>
        protected override int ApplyFlushStraightFlagFilter(ref List<HandGroup> handGroups)
        {
            HandGroup.FlushStraightFlags flushStraightFlags = (HandGroup.FlushStraightFlags)(-1);

            int maxDraw = 0; 
            bool isOpenFlush = false;
            List<Individual> flushIndividuals = genetic.BoardPopulation.GetSubPopulation(IndividualTypes.FlushDraw);
            // Stops at the first backdoor flush draw with more than two cards, which gives
            // OpenFlush. Otherwise it keeps the largest card count seen.
            for (int i = 0, n = flushIndividuals.Count; !isOpenFlush && i < n; i++)
            {
                FlushDrawIndividual flushIndividual = flushIndividuals[i] as FlushDrawIndividual;

                if (flushIndividual.Cards.Count > maxDraw)
                {
                    maxDraw = flushIndividual.Cards.Count;
                }

                if (flushIndividual.Cards.Count > 2 && flushIndividual.IsBackDoor)
                {
                    isOpenFlush = true;
                }
            }

            if (isOpenFlush)
            {
                flushStraightFlags = HandGroup.FlushStraightFlags.OpenFlush;
            }
            else
            {
                // The largest draw size picks the flag, for example board draws of 3 and 2 cards
                // with no backdoor give maxDraw 3 and FlushDrawSemi. Sizes 0, 1 or above 4 give
                // None.
                switch (maxDraw)
                {
                    case 2:
                        flushStraightFlags = HandGroup.FlushStraightFlags.FlushDrawBack;
                        break;
                    case 3:
                        flushStraightFlags = HandGroup.FlushStraightFlags.FlushDrawSemi;
                        break;
                    case 4:
                        flushStraightFlags = HandGroup.FlushStraightFlags.FlushDrawOpen;
                        break;
                    default:
                        flushStraightFlags = HandGroup.FlushStraightFlags.None;
                        break;
                }
            }

            return ApplyFlushStraightFlagFilter(flushStraightFlags, ref handGroups);
        }

        #endregion
        #region IHandGroupAdapter Members

        public HandGroup GetHandGroup(RoundTypes round)
        {
            HandGroup handGroup = null;
            List<HandGroup> handGroups = new List<HandGroup>();


            switch (round)
            {
                case RoundTypes.Flop: handGroups.AddRange(handGroupsFlop); break;
                case RoundTypes.Turn: handGroups.AddRange(handGroupsTurn); break;
                case RoundTypes.River: handGroups.AddRange(handGroupsRiver); break;
            }

            int currentCount = 0;
            int previousCount = 0;

            // The board-filter count is the baseline; with one group or none left, no further
            // filter runs.
            currentCount = ApplyBoardCardFilter(ref handGroups);
            previousCount = handGroups.Count;

            if (currentCount > 1)
            {
                previousCount = currentCount;
                // On the river a backdoor draw first tries StraightDrawDoor; if that removes
                // nothing, StraightDrawOpen is applied to the same list instead.
                if (round == RoundTypes.River && individual.IsBackDoor)
                {
                    currentCount = ApplyHandCardFilter(HandGroup.Hands.StraightDrawDoor, ref handGroups);
                    if (currentCount == previousCount)
                    {
                        currentCount = ApplyHandCardFilter(HandGroup.Hands.StraightDrawOpen, ref handGroups);
                    }
                }
                else
                {
                    currentCount = ApplyHandCardFilter(HandGroup.Hands.StraightDrawOpen, ref handGroups);
                }

                // Flags are applied only when the hand-card step narrowed the list and still left
                // more than one group.
                if (previousCount != currentCount && currentCount > 1)
                {
                    previousCount = currentCount;
                    currentCount = ApplyFlushStraightFlagFilter(ref handGroups);
                }
            }

            // An empty list after filtering makes this index throw.
            handGroup = handGroups[0];
            return handGroup;
        }

        #endregion
    }
}
