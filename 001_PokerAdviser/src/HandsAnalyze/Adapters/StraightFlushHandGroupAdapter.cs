/*
 * Picks the straight-flush hand group for a round from per-round group lists that are loaded on
 * first construction and shared by all instances. The flop takes the first flop group unfiltered.
 * The turn narrows a copy of the turn list by board cards and takes its first entry. The river
 * does the same, and when exactly two groups survive it chooses between them using the
 * individual's nut flag.
 */
using System.Collections.Generic;
using PokerProfile.Data;
using PokerProfile.Data.HandGroups;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;
using PokerAdviser.HandsAnalyze.GeneticHands;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    public class StraightFlushHandGroupAdapter : HandGroupAdapter, IHandGroupAdapter
    {
        #region Variables

        /// <summary>
        /// Static, so every instance shares one list per round; the first constructor call that
        /// finds a list null fetches it from HandGroupsProvider, and later calls reuse it.
        /// </summary>
        private static List<HandGroup> handGroupsFlop;
        private static List<HandGroup> handGroupsTurn;
        private static List<HandGroup> handGroupsRiver;

        private StraightFlushIndividual individual;

        #endregion

        #region Ctor

        public StraightFlushHandGroupAdapter(Genetic genetic, Individual individual)
            :base(genetic)
        {
            // The as cast gives null for any other individual type, and the river branch would
            // then throw when it reads IsNut.
            this.individual = individual as StraightFlushIndividual;

            if (handGroupsFlop == null)
            {
                handGroupsFlop = HandGroupsProvider.Instance.GetFlopHandGroups(HandGroup.HandCardsGroups.StraightFlush);
            }
            if (handGroupsTurn == null)
            {
                handGroupsTurn = HandGroupsProvider.Instance.GetTurnHandGroups(HandGroup.HandCardsGroups.StraightFlush);
            }

            if (handGroupsRiver == null)
            {
                handGroupsRiver = HandGroupsProvider.Instance.GetRiverHandGroups(HandGroup.HandCardsGroups.StraightFlush);
            }
        }

        #endregion

        #region IHandGroupAdapter Members

        public HandGroup GetHandGroup(RoundTypes round)
        {
            HandGroup handGroup = null;
            // A fresh list per call, so the board filter narrows a local copy while the static
            // lists keep their loaded contents.
            List<HandGroup> handGroups = new List<HandGroup>();

            switch (round)
            {
                case RoundTypes.Flop: 
                    // The flop needs no filtering, so the flop list must hold at least one group
                    // or this index throws.
                    handGroup = handGroupsFlop[0]; 
                    break;
                case RoundTypes.Turn: 
                    handGroups.AddRange(handGroupsTurn); 
                    ApplyBoardCardFilter(ref handGroups);
                    handGroup = handGroups[0];
                    break;
                case RoundTypes.River:
                    handGroups.AddRange(handGroupsRiver);
                    // The number of groups left after board filtering picks the path: one group is
                    // the answer, two are told apart by the nut flag, and any other count leaves
                    // the result null.
                    int count = ApplyBoardCardFilter(ref handGroups);
                    if (count == 1)
                    {
                        handGroup = handGroups[0];
                    }
                    else if (count == 2)
                    {
                        HandGroup.Hands hand = HandGroup.Hands.A2345_ClubSpadeHeart;
                        if (individual.IsNut)
                        {
                            hand = HandGroup.Hands.StraightHigh_Nut;
                        }
                        else
                        {
                            hand = HandGroup.Hands.StraightHigh_NotNut;
                        }

                        // Takes the first surviving group whose Hand matches the nut or non-nut
                        // value; if none matches, handGroup stays null.
                        foreach (HandGroup groupTmp in handGroups)
                        {
                            if (groupTmp.Hand == hand)
                            {
                                handGroup = groupTmp;
                                break;
                            }
                        }
                    }
                    break;
            }

            return handGroup;
        }

        #endregion
    }
}
