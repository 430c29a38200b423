/*
 * Picks the single hand group that describes a straight draw on the flop, turn or river. The
 * constructor fills three class-wide caches from HandGroupsProvider, each only while it is still
 * null, and every later instance shares them. GetHandGroup copies the cached list for the round
 * and narrows it with base-class filters in a fixed order: board cards first, then the nut or
 * near-nut strength of the straight draw, then a flush flag. This class works out that flag from
 * the board's flush draws by overriding ApplyFlushStraightFlagFilter.
 */
using System.Collections.Generic;

 using PokerProfile.Data;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    public class StraightHandGroupAdapter : HandGroupAdapter, IHandGroupAdapter
    {
        /// <summary>
        /// Static, so these lists are loaded once and shared by all adapters.
        /// </summary>
        private static List<HandGroup> handGroupsFlop;
        private static List<HandGroup> handGroupsTurn;
        private static List<HandGroup> handGroupsRiver;
        StraightDrawIndividual individual;

        public StraightHandGroupAdapter(Genetic genetic, Individual individual)
            : base(genetic)
        {
            this.individual = individual as StraightDrawIndividual;

            if (handGroupsFlop == null)
            {
                handGroupsFlop = HandGroupsProvider.Instance.GetFlopHandGroups(HandGroup.HandCardsGroups.Blank);
            }

            if (handGroupsTurn == null)
            {
                handGroupsTurn = HandGroupsProvider.Instance.GetTurnHandGroups(HandGroup.HandCardsGroups.Blank);
            }

            if (handGroupsRiver == null)
            {
                handGroupsRiver = HandGroupsProvider.Instance.GetRiverHandGroups(HandGroup.HandCardsGroups.Blank);
            }
        }

        protected override int ApplyFlushStraightFlagFilter(ref List<HandGroup> handGroups)
        {
            // Starts as -1 cast to the flag type; every branch below overwrites it before it is
            // used.
            HandGroup.FlushStraightFlags flushStraightFlags = (HandGroup.FlushStraightFlags)(-1);
            int maxCountFlushDraw = 0;
            bool isBackDoorFlushDraw = false;

            List<Individual> individuals = genetic.BoardPopulation.GetSubPopulation(IndividualTypes.FlushDraw);

            // Tracks the largest flush draw on the board. The loop stops as soon as it finds a
            // backdoor draw of more than two cards, since that alone decides the flag.
            for (int i = 0, len = individuals.Count; !isBackDoorFlushDraw && i < len; ++i)
            {
                FlushDrawIndividual flushDrawIndividual = individuals[i] as FlushDrawIndividual;

                if (flushDrawIndividual.Cards.Count > maxCountFlushDraw)
                {
                    maxCountFlushDraw = flushDrawIndividual.Cards.Count;
                }

                if (flushDrawIndividual.Cards.Count > 2 && flushDrawIndividual.IsBackDoor)
                {
                    isBackDoorFlushDraw = true;
                }
            }

            // A backdoor draw overrides the count. Otherwise the largest draw picks the flag:
            // draws of 2 and 3 cards give a maximum of 3, which is Suited, while a maximum of 0,
            // 1, or 5 or more gives Rainbow.
            if (isBackDoorFlushDraw)
            {
                flushStraightFlags = HandGroup.FlushStraightFlags.BackdoorFlushDraw;
            }
            else
            {
                switch (maxCountFlushDraw)
                {
                    case 2:
                        flushStraightFlags = HandGroup.FlushStraightFlags.DoubleSuited;
                        break;
                    case 3:
                        flushStraightFlags = HandGroup.FlushStraightFlags.Suited;
                        break;
                    case 4:
                        flushStraightFlags = HandGroup.FlushStraightFlags.Flush;
                        break;
                    default:
                        flushStraightFlags = HandGroup.FlushStraightFlags.Rainbow;
                        break;
                }
            }

            return ApplyFlushStraightFlagFilter(flushStraightFlags, ref handGroups);
        }

        public HandGroup GetHandGroup(RoundTypes round)
        {
            HandGroup handGroup = null;
            
            // The cached groups are copied into a fresh list, so the ref filters below work on the
            // copy and the shared cache keeps its members.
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

            int countHandGroups = ApplyBoardCardFilter(ref handGroups);
            int prevCountHandGroups = handGroups.Count;

            // Narrowing continues only while more than one group is left; with one or none, the
            // board-filtered list is used as it is.
            if (countHandGroups > 1)
            {
                prevCountHandGroups = countHandGroups;

                // On the river a backdoor straight draw first keeps the groups marked Nut or
                // NearNut. Only if that removed nothing is the list narrowed to the single class
                // that matches IsNut.
                if (round == RoundTypes.River && individual.IsBackDoor)
                {
                    countHandGroups = ApplyHandCardFilter(HandGroup.Hands.Nut | HandGroup.Hands.NearNut, ref handGroups);
                
                    if (countHandGroups == prevCountHandGroups)
                    {
                        countHandGroups = ApplyHandCardFilter(
                            individual.IsNut ? HandGroup.Hands.Nut : HandGroup.Hands.NearNut, 
                            ref handGroups);
                    }
                }
                else
                {
                    countHandGroups = ApplyHandCardFilter(
                        individual.IsNut ? HandGroup.Hands.Nut : HandGroup.Hands.NearNut, 
                        ref handGroups);
                }
                
                // The flush flag filter runs only when the hand filter removed groups and still
                // left several. For example, going from 6 groups to 3 runs it; going from 6 to 6,
                // or from 6 to 1, does not.
                if (prevCountHandGroups != countHandGroups && countHandGroups > 1)
                {
                    prevCountHandGroups = countHandGroups;
                    countHandGroups = ApplyFlushStraightFlagFilter(ref handGroups);
                }
            }

            // The first remaining group is the answer, so the order the filters leave decides
            // ties.
            handGroup = handGroups[0];

            return handGroup;
        }
    }
}
