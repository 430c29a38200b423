/*
 * Sorts a full-house hand into one of the full-house hand groups for the flop, turn or river. The
 * constructor loads three static lists on the first instance, and every later instance shares
 * them. GetHandGroup copies the list for the requested round and narrows it in two steps: first by
 * board cards through the inherited filter, then by hole cards through the override below. It
 * returns the first group left, and the hole-card bucket comes from the FullHouseIndividual passed
 * to the constructor.
 */
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;
using PokerProfile.Data;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    public class FullHouseHandGroupAdapter : HandGroupAdapter, IHandGroupAdapter
    {
        private static List<HandGroup> handGroupsFlop;
        private static List<HandGroup> handGroupsTurn;
        private static List<HandGroup> handGroupsRiver;

        FullHouseIndividual individual = null;

        public FullHouseHandGroupAdapter(Genetic genetic, Individual individual)
            : base(genetic)
        {
            // The as cast gives null for any other Individual type, and ApplyHandCardFilter then
            // fails when it reads individual.Cards.
            this.individual = individual as FullHouseIndividual;
            if (handGroupsFlop == null)
            {
                handGroupsFlop = HandGroupsProvider.Instance.GetFlopHandGroups(HandGroup.HandCardsGroups.FullHouse);
            }

            if (handGroupsTurn == null)
            {
                handGroupsTurn = HandGroupsProvider.Instance.GetTurnHandGroups(HandGroup.HandCardsGroups.FullHouse);
            }

            if (handGroupsRiver == null)
            {
                handGroupsRiver = HandGroupsProvider.Instance.GetRiverHandGroups(HandGroup.HandCardsGroups.FullHouse);
            }

        }

        #region Фильтры
        protected override int ApplyHandCardFilter(ref List<HandGroup> handGroups)
        {
            HandGroup.Hands hands = HandGroup.Hands.no;
            List<Card> cards = individual.Cards;
            // Card Index below 2 appears to mark a hole card. Both leading cards being hole cards
            // selects a pocket-pair bucket by face: 7 or below, 8-10, or above 10.
            if (cards[0].Index < 2 && cards[1].Index < 2)
            {
                // Example: two hole nines give Face.Nine, which is neither below Eight nor above
                // Ten, so the bucket is OverPairAce8to10.
                if (cards[0].Face < Face.Eight)
                    hands = HandGroup.Hands.OverPairAce5to7;
                else if (cards[0].Face > Face.Ten)
                    hands = HandGroup.Hands.OverPairAce11to14;
                else
                    hands = HandGroup.Hands.OverPairAce8to10;
            }
            else
            {
                // Here the hand counts as using a hole card only when the last card outranks the
                // first and some card from the last down to index 2 has Index below 2. The loop
                // never checks cards 0 and 1. Every other case falls to KingQueenJackTenAndMore.
                if (cards[cards.Count - 1].Face > cards[0].Face)
                {
                    for (int i = cards.Count - 1; i > 1; i--)
                    {
                        if (cards[i].Index < 2)
                        {
                            hands = HandGroup.Hands.Ace2KingAjaxAndOver;
                            break;
                        }
                    }
                    if (hands == HandGroup.Hands.no)
                    {
                        hands = HandGroup.Hands.KingQueenJackTenAndMore;
                    }
                }
                else
                {
                    hands = HandGroup.Hands.KingQueenJackTenAndMore;
                }
            }

            return ApplyHandCardFilter(hands, ref handGroups);
        }

        #endregion

        public HandGroup GetHandGroup(RoundTypes round)
        {
            #region Получение группы
            HandGroup resultGroup = null;
            List<HandGroup> handGroups = new List<HandGroup>();
            // Only Flop, Turn and River fill the list. Any other round leaves it empty, and
            // handGroups[0] then throws. Copying keeps the shared static lists apart from the ref
            // filters.
            switch (round)
            {
                case RoundTypes.Flop: handGroups.AddRange(handGroupsFlop); break;
                case RoundTypes.Turn: handGroups.AddRange(handGroupsTurn); break;
                case RoundTypes.River: handGroups.AddRange(handGroupsRiver); break;
            }

            // The board filter runs before the hand filter, and both counts are ignored, so the
            // first remaining group is returned however many survive.
            ApplyBoardCardFilter(ref handGroups);
            ApplyHandCardFilter(ref handGroups);


            resultGroup = handGroups[0];
            #endregion

            return resultGroup;
        }

    }
}
