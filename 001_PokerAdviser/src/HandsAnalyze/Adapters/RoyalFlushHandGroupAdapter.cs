/*
 * Maps a royal flush to a HandGroup using candidate lists for suited connectors, loaded once per
 * round into static fields on the first construction. On the flop the first cached group is
 * returned unfiltered. On the turn and river a copy of the list is filtered by board cards, and
 * the first remaining group is returned. Any other round returns null.
 */
using System.Collections.Generic;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;
using PokerProfile.Data;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    public class RoyalFlushHandGroupAdapter : HandGroupAdapter, IHandGroupAdapter
    {
        /// <summary>
        /// Static and filled lazily, so all instances share the first lists loaded.
        /// </summary>
        private static List<HandGroup> handGroupsFlop;
        private static List<HandGroup> handGroupsTurn;
        private static List<HandGroup> handGroupsRiver;

        public RoyalFlushHandGroupAdapter(Genetic genetic)
            : base(genetic)
        {
            if (handGroupsFlop == null)
            {
                handGroupsFlop = HandGroupsProvider.Instance.GetFlopHandGroups(HandGroup.HandCardsGroups.SuitedConnectorsFirstCard | HandGroup.HandCardsGroups.SuitedConnectorsSecond);
            }

            if (handGroupsTurn == null)
            {
                handGroupsTurn = HandGroupsProvider.Instance.GetTurnHandGroups(HandGroup.HandCardsGroups.SuitedConnectorsFirstCard | HandGroup.HandCardsGroups.SuitedConnectorsSecond);
            }

            if (handGroupsRiver == null)
            {
                handGroupsRiver = HandGroupsProvider.Instance.GetRiverHandGroups(HandGroup.HandCardsGroups.SuitedConnectorsFirstCard | HandGroup.HandCardsGroups.SuitedConnectorsSecond);
            }
        }

        #region IHandGroupAdapter Members

        public HandGroup GetHandGroup(RoundTypes round)
        {
            HandGroup result = null;
            List<HandGroup> localGroups = new List<HandGroup>();
            switch (round)
            {
                case RoundTypes.Flop:
                    // No board filtering is done on the flop; the first flop group is always the
                    // result.
                    result = handGroupsFlop[0];
                    break;
                case RoundTypes.Turn:
                    // The turn and river copy the list first because the board filter takes it by
                    // ref and must not change the shared cache.
                    localGroups.AddRange(handGroupsTurn);
                    ApplyBoardCardFilter(ref localGroups);
                    result = localGroups[0];
                    break;
                case RoundTypes.River:
                    localGroups.AddRange(handGroupsRiver);
                    ApplyBoardCardFilter(ref localGroups);
                    result = localGroups[0];
                    break;
            }

            return result;
        }

        #endregion
    }
    
}
