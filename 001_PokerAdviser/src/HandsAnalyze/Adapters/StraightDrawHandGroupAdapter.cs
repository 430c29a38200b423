using System.Collections.Generic;
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    /// <summary>
    /// Provides an interface that makes the process
    /// of Hand Clustering available for Straight Draws.
    /// </summary>
    public class StraightDrawHandGroupAdapter : HandGroupAdapter, IHandGroupAdapter
    {
        /// <summary>
        /// All possible Hand Groups for the Flop for Straight Draws.
        /// </summary>
        private static List<PokerProfile.Data.HandGroups.HandGroup> handGroupsFlop;

        /// <summary>
        /// All possible Hand Groups for the Turn for Straight Draws.
        /// </summary>
        private static List<PokerProfile.Data.HandGroups.HandGroup> handGroupsTurn;

        /// <summary>
        /// All possible Hand Groups for the River for Straight Draws.
        /// </summary>
        private static List<PokerProfile.Data.HandGroups.HandGroup> handGroupsRiver;

        /// <summary>
        /// The individual which represents the current case of Straight Draw.
        /// </summary>
        private StraightDrawIndividual individual = null;

        /// <summary>
        /// Creates a new instance of <see cref="StraightDrawHandGroupAdapter"/>.
        /// </summary>
        /// <param name="genetic">The Genetic object for this object.</param>
        /// <param name="individual">The Individual which represents the current Straight Draw case.</param>
        public StraightDrawHandGroupAdapter(Genetic genetic, Individual individual)
            : base(genetic)
        {
            this.individual = individual as StraightDrawIndividual;
            // The three lists are static and loaded only once, by the first instance; later
            // instances reuse them whatever their Genetic object.
            if (handGroupsFlop == null)
            {
                handGroupsFlop = PokerProfile.Data.HandGroups.HandGroupsProvider.Instance.GetFlopHandGroups(PokerProfile.Data.HandGroups.HandGroup.HandCardsGroups.FD);
            }
            if (handGroupsTurn == null)
            {
                handGroupsTurn = PokerProfile.Data.HandGroups.HandGroupsProvider.Instance.GetTurnHandGroups(PokerProfile.Data.HandGroups.HandGroup.HandCardsGroups.FD);
            }
            if (handGroupsRiver == null)
            {
                handGroupsRiver = PokerProfile.Data.HandGroups.HandGroupsProvider.Instance.GetRiverHandGroups(PokerProfile.Data.HandGroups.HandGroup.HandCardsGroups.FD);
            }
        }

        #region "Filters"

        /// <summary>
        /// Applies the Hand Card for the specified set of Hand Groups.
        /// </summary>
        /// <param name="handGroups">The Hand Groups to which the Hand Cards Flag will be applied to.</param>
        /// <returns>The number of the Hand Groups matched.</returns>
        protected override int ApplyHandCardFilter(ref List<PokerProfile.Data.HandGroups.HandGroup> handGroups)
        {
            PokerProfile.Data.HandGroups.HandGroup.Hands handFlag = PokerProfile.Data.HandGroups.HandGroup.Hands.None;
            // The checks run in order, so a draw that is both inside and bottom-ended is classed
            // as Inside4.
            if (individual.IsInside)
            {
                handFlag = PokerProfile.Data.HandGroups.HandGroup.Hands.Inside4;
            }
            else if (individual.IsBottomEnded)
            {
                handFlag = PokerProfile.Data.HandGroups.HandGroup.Hands.BottomEnded4;
            }
            else
            {
                handFlag = PokerProfile.Data.HandGroups.HandGroup.Hands.Outside4;
            }
            return ApplyHandCardFilter(handFlag, ref handGroups);
        }

        /// <summary>
        /// Narrows the groups by the cards of this straight-draw individual.
        /// </summary>
        protected int ApplyCardsFlagFilter(ref List<PokerProfile.Data.HandGroups.HandGroup> handGroups)
        {
            return ApplyDrawCardsFlagFilter(individual.Cards, ref handGroups);
        }

        /// <summary>
        /// Applies the Flush Straight Flag for the specified set of Hand Groups.
        /// </summary>
        /// <param name="handGroups">The Hand Groups to which the Flush Straight Flag will be applied to.</param>
        /// <returns>The number of the Hand Groups matched.</returns>
        protected override int ApplyFlushStraightFlagFilter(ref List<PokerProfile.Data.HandGroups.HandGroup> handGroups)
        {
            PokerProfile.Data.HandGroups.HandGroup.FlushStraightFlags flushStraightFlag = PokerProfile.Data.HandGroups.HandGroup.FlushStraightFlags.None;
            int maxSubPopulationCards = 0;
            // Takes the largest suited card count among the board's flush-draw individuals to tell
            // how far the board leans to a flush.
            List<Individual> population = genetic.BoardPopulation.GetSubPopulation(IndividualTypes.FlushDraw);
            foreach (FlushDrawIndividual individual in population)
            {
                if (individual.Cards.Count > maxSubPopulationCards)
                {
                    maxSubPopulationCards = individual.Cards.Count;
                }
            }
            // Two suited cards map to Straight, three to Trips, four to Quads; zero, one or more
            // than four map to NoFlush.
            switch (maxSubPopulationCards)
            {
                case 2:
                    flushStraightFlag = PokerProfile.Data.HandGroups.HandGroup.FlushStraightFlags.Straight;
                    break;
                case 3:
                    flushStraightFlag = PokerProfile.Data.HandGroups.HandGroup.FlushStraightFlags.Trips;
                    break;
                case 4:
                    flushStraightFlag = PokerProfile.Data.HandGroups.HandGroup.FlushStraightFlags.Quads;
                    break;
                default:
                    flushStraightFlag = PokerProfile.Data.HandGroups.HandGroup.FlushStraightFlags.NoFlush;
                    break;
            }
            return ApplyFlushStraightFlagFilter(flushStraightFlag, ref handGroups);
        }

        #endregion

        #region PerformOperation implementation

        /// <summary>
        /// Gets the Hand Group of current Hand Population situation, for the
        /// specified round, by applying event filters until only one group remains.
        /// </summary>
        /// <param name="round">The round for which to match a Hand Group.</param>
        /// <returns>A new instance of Hand Group.</returns>
        public PokerProfile.Data.HandGroups.HandGroup GetHandGroup(PokerProfile.Data.RoundTypes round)
        {
            PokerProfile.Data.HandGroups.HandGroup handGroup = null;
            // The groups are copied into a new list so the filters, which take it by ref, never
            // change the shared static lists.
            List<PokerProfile.Data.HandGroups.HandGroup> matchedGroups = new List<PokerProfile.Data.HandGroups.HandGroup>();
            int newGroupsCount = 0;
            int oldGroupsCount;

            // adding the range to another object
            switch (round)
            {
                case PokerProfile.Data.RoundTypes.Flop:
                    matchedGroups.AddRange(handGroupsFlop);
                    break;
                case PokerProfile.Data.RoundTypes.Turn:
                    matchedGroups.AddRange(handGroupsTurn);
                    break;
                case PokerProfile.Data.RoundTypes.River:
                    matchedGroups.AddRange(handGroupsRiver);
                    // A round other than Flop, Turn or River leaves the list empty, and the
                    // indexing below then throws.
                    break;
            }
            newGroupsCount = 0;
            oldGroupsCount = matchedGroups.Count;

            #region "Filter each list using filters"

            // The board-card filter's count is not kept, so the hand-card count is compared with
            // the size before any filtering.
            ApplyBoardCardFilter(ref matchedGroups);
            newGroupsCount = ApplyHandCardFilter(ref matchedGroups);
            // Each later filter runs only if the previous one removed groups and more than one is
            // left; with at most one left, or nothing removed, narrowing stops.
            if (oldGroupsCount != newGroupsCount && newGroupsCount > 1)
            {
                oldGroupsCount = newGroupsCount;
                newGroupsCount = ApplyCardsFlagFilter(ref matchedGroups);
                if (oldGroupsCount != newGroupsCount && newGroupsCount > 1)
                {
                    oldGroupsCount = newGroupsCount;
                    newGroupsCount = ApplyFlushStraightFlagFilter(ref matchedGroups);
                }
            }
            #endregion //"Filter each list using filters"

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
