/*
 * Sorts a hand with no pair into one of the no-pair hand groups for the flop, turn or river. The
 * first construction loads static per-round lists, and every instance shares them. GetHandGroup
 * copies the round's list and narrows it by the cards-flag filter. It then narrows it by a kicker
 * taken from the player's two cards and returns the first group left. No board-card or hand-card
 * filter runs here.
 */
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerProfile.Data;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;
using System;
using System.Collections.Generic;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    public class NoPairHandGroupAdapter : HandGroupAdapter, IHandGroupAdapter
    {
        private static List<HandGroup> handGroupsFlop;
        private static List<HandGroup> handGroupsTurn;
        private static List<HandGroup> handGroupsRiver;

        public NoPairHandGroupAdapter(Genetic genetic)
            : base(genetic)
        {
            if (handGroupsFlop == null)
            {
                handGroupsFlop = HandGroupsProvider.Instance.GetFlopHandGroups(HandGroup.HandCardsGroups.NoPair);
            }

            if (handGroupsTurn == null)
            {
                handGroupsTurn = HandGroupsProvider.Instance.GetTurnHandGroups(HandGroup.HandCardsGroups.NoPair);
            }

            if (handGroupsRiver == null)
            {
                handGroupsRiver = HandGroupsProvider.Instance.GetRiverHandGroups(HandGroup.HandCardsGroups.NoPair);
            }
        }

        #region Фильтры
        protected int ApplyCardsFlagFilter(ref List<HandGroup> handGroups)
        {
            // The inherited overload gets an empty card list here instead of any cards from the
            // hand.
            return ApplyCardsFlagFilter(new List<Card>(), ref handGroups);
        }

        protected int ApplyKickerFilter(ref List<HandGroup> handGroups)
        {
            HandGroup.Kickers kickers = HandGroup.Kickers.no;
            Card kickerCard = null;
            Card card1 = genetic.PlayerPopulation.Cards[0];
            Card card2 = genetic.PlayerPopulation.Cards[1];

            // The kicker is the first of the two player cards whose face is below
            // PlayerPopulation.MaxFace. If neither is below it, no kicker is set. Example: with
            // MaxFace Ace and player cards Ace then Queen, card1 is skipped and the Queen gives
            // Kickers.Queen.
            if (card1.Face < genetic.PlayerPopulation.MaxFace)
                kickerCard = card1;
            else if (card2.Face < genetic.PlayerPopulation.MaxFace)
                kickerCard = card2;

            if (kickerCard != null)
            {
                switch (kickerCard.Face.Type)
                {
                    case Face.FaceType.Ace:
                        kickers = HandGroup.Kickers.Ace;
                        break;
                    case Face.FaceType.King:
                        kickers = HandGroup.Kickers.King;
                        break;
                    case Face.FaceType.Queen:
                        kickers = HandGroup.Kickers.Queen;
                        break;
                    case Face.FaceType.Jack:
                        kickers = HandGroup.Kickers.Jack;
                        break;
                    // Faces below Jack map to Kickers.no, the same result as having no kicker card
                    // at all.
                    default:
                        kickers = HandGroup.Kickers.no;
                        break;
                }
            }

            return ApplyKickerFilter(kickers, ref handGroups);
        }
        #endregion

        public HandGroup GetHandGroup(RoundTypes round)
        {
            #region Получение группы
            HandGroup resultGroup = null;
            List<HandGroup> handGroups = new List<HandGroup>();
            
            switch (round)
            {
                case RoundTypes.Flop: handGroups.AddRange(handGroupsFlop); break;
                case RoundTypes.Turn: handGroups.AddRange(handGroupsTurn); break;
                case RoundTypes.River: handGroups.AddRange(handGroupsRiver); break;
            }

            // The kicker filter runs only when the flag filter removed some groups and left more
            // than one. Example: 12 groups cut to 3 run it, but a list left at 12 or cut to 1 goes
            // straight to the result. Only Flop, Turn and River fill the list, so any other round
            // leaves it empty and handGroups[0] throws.
            int beforeCount = handGroups.Count;
            int afterCount = ApplyCardsFlagFilter(ref handGroups);

            if (beforeCount != afterCount)
            {
                if (afterCount > 1)
                {
                    beforeCount = afterCount;
                    afterCount = ApplyKickerFilter(ref handGroups);
                }
            }

            resultGroup = handGroups[0];
            #endregion

            return resultGroup;
        }
    }
}
