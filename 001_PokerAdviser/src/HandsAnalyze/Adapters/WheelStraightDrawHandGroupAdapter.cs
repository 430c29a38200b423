/*
 * Narrows the current round's straight-draw hand groups down to one for a wheel straight draw
 * individual. The flop, turn and river lists are loaded once into static fields. GetHandGroup
 * copies the round's list and passes it by ref through the board, hand, draw-card and flush
 * filters in turn. It stops early once a step leaves the count unchanged or one group remains,
 * then returns the first survivor. The flush filter derives its flag from the flush draw
 * individuals in the board population.
 */
using System.Collections.Generic;
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;
using PokerProfile.Data;
using PokerProfile.Data.HandGroups;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    public class WheelStraightDrawHandGroupAdapter : HandGroupAdapter, IHandGroupAdapter
    {
        /// <summary>
        /// These three lists are shared by every instance and filled from HandGroupsProvider only
        /// while null, so later constructions reuse them.
        /// </summary>
        static List<HandGroup> handGroupsFlop;
        static List<HandGroup> handGroupsTurn;
        static List<HandGroup> handGroupsRiver;

        WheelStraightDrawIndividual individual;

        public WheelStraightDrawHandGroupAdapter(Genetic genetic, Individual individual)
            : base(genetic)
        {
            // ApplyCardsFlagFilter reads this individual's Cards when filtering by draw cards.
            this.individual = individual as WheelStraightDrawIndividual;

            if (handGroupsFlop == null)
            {
                handGroupsFlop = HandGroupsProvider.Instance.GetFlopHandGroups(HandGroup.HandCardsGroups.StraightDraw);
            }

            if (handGroupsTurn == null)
            {
                handGroupsTurn = HandGroupsProvider.Instance.GetTurnHandGroups(HandGroup.HandCardsGroups.StraightDraw);
            }

            if (handGroupsRiver == null)
            {
                handGroupsRiver = HandGroupsProvider.Instance.GetRiverHandGroups(HandGroup.HandCardsGroups.StraightDraw);
            }
        }

        protected override int ApplyHandCardFilter(ref List<HandGroup> handGroups)
        {
            return this.ApplyHandCardFilter(HandGroup.Hands.WheelStraightDraw, ref handGroups);
        }

        protected int ApplyCardsFlagFilter(ref List<HandGroup> handGroups)
        {
            return this.ApplyDrawCardsFlagFilter(this.individual.Cards, ref handGroups);
        }

        protected override int ApplyFlushStraightFlagFilter(ref List<HandGroup> handGroups)
        {
            HandGroup.FlushStraightFlags flushStraightFlag = HandGroup.FlushStraightFlags.All; // all flags

            int maxSuitCount = 0;

            List<Individual> individuals = this.genetic.BoardPopulation.GetSubPopulation(IndividualTypes.FlushDraw);
            // Keeps the largest card count among the board's flush draw individuals; with none it
            // stays 0.
            foreach (FlushDrawIndividual flushDrawIndividual in individuals)
            {
                if (flushDrawIndividual.Cards.Count > maxSuitCount)
                {
                    maxSuitCount = flushDrawIndividual.Cards.Count;
                }
            }

            // For example, flush draws of 2 and 3 cards give a maximum of 3 and
            // ThreeCardFlushDraw. A maximum of 0, 1 or above 4 gives Dead.
            switch (maxSuitCount)
            {
                case 2:
                    flushStraightFlag = HandGroup.FlushStraightFlags.TwoCardFlushDraw;
                    break;
                case 3:
                    flushStraightFlag = HandGroup.FlushStraightFlags.ThreeCardFlushDraw;
                    break;
                case 4:
                    flushStraightFlag = HandGroup.FlushStraightFlags.FourCardFlushDraw;
                    break;
                default:
                    flushStraightFlag = HandGroup.FlushStraightFlags.Dead;
                    break;
            }

            return base.ApplyFlushStraightFlagFilter(flushStraightFlag, ref handGroups);
        }

        public HandGroup GetHandGroup(RoundTypes round)
        {
            HandGroup handGroup = null;

            // A fresh list per call, so the filters' ref edits never shrink the static round
            // lists.
            List<HandGroup> handGroups = new List<HandGroup>();

            switch (round)
            {
                case RoundTypes.Flop:
                    handGroups.AddRange(handGroupsFlop);
                    break;
                case RoundTypes.Turn:
                    handGroups.AddRange(handGroupsTurn);
                    break;
                case RoundTypes.River:
                    handGroups.AddRange(handGroupsRiver);
                    break;
            }

            int currentCount = 0;
            // The count before any filter. The board filter's return value is not stored, so the
            // first comparison spans the board and hand filters together.
            int previousCount = handGroups.Count;

            this.ApplyBoardCardFilter(ref handGroups);
            currentCount = this.ApplyHandCardFilter(ref handGroups);
            
            // Later filters run only while the last step removed groups and more than one is left.
            // For example, 12 groups narrowed to 5 go on, while 12 left at 12 or narrowed to 1
            // stop.
            if (previousCount != currentCount && currentCount > 1)
            {
                previousCount = currentCount;
                currentCount = ApplyCardsFlagFilter(ref handGroups);
                
                if (previousCount != currentCount && currentCount > 1)
                {
                    previousCount = currentCount;
                    currentCount = ApplyFlushStraightFlagFilter(ref handGroups);
                }
            }

            // The first surviving group is the answer, whichever step ended the chain.
            handGroup = handGroups[0];

            return handGroup;
        }
    }
}
