/*
 * Sorts a trips hand into one of the trips hand groups for the flop, turn or river. It uses the
 * TripIndividual passed to the constructor and the board and player populations of the Genetic.
 * Per-round group lists are static: the first instance loads them and every instance shares them.
 * GetHandGroup narrows a copy of the round's list by board cards, then by whether the trip is set
 * and how high it is. Kicker, hole-card flag and flush-straight flag filters follow only while
 * they keep cutting the list and more than one group remains, and the first group left is
 * returned.
 */
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;
using PokerProfile.Data;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;
using System;
using System.Collections.Generic;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    public class TripHandGroupAdapter : HandGroupAdapter, IHandGroupAdapter
    {
        private static List<HandGroup> handGroupsFlop;
        private static List<HandGroup> handGroupsTurn;
        private static List<HandGroup> handGroupsRiver;

        TripIndividual individual = null;

        public TripHandGroupAdapter(Genetic genetic, Individual individual)
            : base(genetic)
        {
            // Any other Individual type gives null here, and both filters below read from
            // individual.
            this.individual = individual as TripIndividual;
            if (handGroupsFlop == null)
            {
                handGroupsFlop = HandGroupsProvider.Instance.GetFlopHandGroups(HandGroup.HandCardsGroups.Trips);
            }

            if (handGroupsTurn == null)
            {
                handGroupsTurn = HandGroupsProvider.Instance.GetTurnHandGroups(HandGroup.HandCardsGroups.Trips);
            }

            if (handGroupsRiver == null)
            {
                handGroupsRiver = HandGroupsProvider.Instance.GetRiverHandGroups(HandGroup.HandCardsGroups.Trips);
            }
        }

        protected override int ApplyHandCardFilter(ref List<HandGroup> handGroups)
        {
            HandGroup.Hands hands = HandGroup.Hands.no;
            if (!individual.IsSet)
            {
                hands = HandGroup.Hands.NotSetTrip;
            }
            else
            {
                // A set trip is ranked against the board. Example: with board MaxFace King and
                // MiddleFace Nine, trip nines give SetTripMiddleValue and trip fives give
                // SetTripMinValue. A face equal to MaxFace counts as the max value.
                Face middleFace = genetic.BoardPopulation.MiddleFace;
                Face maxFace = genetic.BoardPopulation.MaxFace;
                Face face = individual.Face;
                if (face >= maxFace)
                {
                    hands = HandGroup.Hands.SetTripMaxValue;
                }
                else if (face >= middleFace)
                {
                    hands = HandGroup.Hands.SetTripMiddleValue;
                }
                else
                    hands = HandGroup.Hands.SetTripMinValue;

            }
            return ApplyHandCardFilter(hands, ref handGroups);
        }

        protected int ApplyKickerFilter(ref List<HandGroup> handGroups)
        {
            HandGroup.Kickers kickers = HandGroup.Kickers.no;
            // Kickers apply only when the trip face is at least the board's MiddleFace. Lower
            // trips keep Kickers.no.
            if (genetic.BoardPopulation.MiddleFace <= individual.Face)
            {
                // Face.Joker is the fallback when neither player card is below
                // PlayerPopulation.MaxFace. Otherwise the first such card's face is used, and only
                // Ace down to Jack map to a named kicker.
                Face face = Face.Joker;
                List<Card> cards = genetic.PlayerPopulation.Cards;
                if (cards[0].Face < genetic.PlayerPopulation.MaxFace)
                    face = cards[0].Face;
                else if (cards[1].Face < genetic.PlayerPopulation.MaxFace)
                    face = cards[1].Face;

                switch (face.Type)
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
                    default:
                        kickers = HandGroup.Kickers.no;
                        break;
                }
            }

            return ApplyKickerFilter(kickers, ref handGroups);
        }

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

            int currentCount = 0;
            // previousCount is taken before the board filter, so the first comparison sees the
            // board and hand filters together.
            int previousCount = handGroups.Count;
            ApplyBoardCardFilter(ref handGroups);

            currentCount = ApplyHandCardFilter(ref handGroups);
            if (previousCount != currentCount && currentCount > 1)
            {
                previousCount = currentCount;
                // If the kicker filter changes the count and leaves several groups, the card-flag
                // filter runs on the trip's cards, then the flush-straight filter. If it changes
                // nothing, the flush-straight filter runs directly. If it leaves one group or
                // none, filtering stops. Example: 4 groups still at 4 after the kicker go to the
                // flush-straight filter, while 4 cut to 2 go to the card-flag filter first.
                currentCount = ApplyKickerFilter(ref handGroups);

                if (previousCount != currentCount)
                {
                    if (currentCount > 1)
                    {
                        previousCount = currentCount;
                        currentCount = ApplyCardsFlagFilter(individual.Cards, ref handGroups);

                        if (currentCount > 1)
                        {
                            previousCount = currentCount;
                            currentCount = ApplyFlushStraightFlagFilter(ref handGroups);
                        }
                    }

                }
                else
                {
                    previousCount = currentCount;
                    currentCount = ApplyFlushStraightFlagFilter(ref handGroups);
                }

            }
            resultGroup = handGroups[0];
            #endregion

            return resultGroup;
        }

    }
}
