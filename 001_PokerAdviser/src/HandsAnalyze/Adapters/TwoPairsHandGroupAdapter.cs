/*
 * Maps a two-pair individual to a HandGroup by narrowing a per-call copy of the round's two-pair
 * groups through a chain of filters: board cards, a hand-card category worked out here, a kicker
 * worked out here, the individual's card flags and then flush/straight flags. Each later filter
 * runs only while the one before actually removed groups and more than one group remains, and the
 * first surviving group is returned. The hand-card category comes from the best pairs among all
 * known cards when there are more than two pairs, and otherwise from where the individual's cards
 * sit against the board's MaxFace and MiddleFace.
 */
using System;
using System.Collections.Generic;
using PokerProfile.Data;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;

namespace  PokerAdviser.HandsAnalyze.Adapters
{
    public class TwoPairsHandGroupAdapter : HandGroupAdapter, IHandGroupAdapter
    {
        #region Variables

        /// <summary>
        /// Shared by all instances; each list is loaded by the first constructor call that finds it
        /// null.
        /// </summary>
        private static List<HandGroup> handGroupsFlop;
        private static List<HandGroup> handGroupsTurn;
        private static List<HandGroup> handGroupsRiver;

        private TwoPairsIndividual individual;

        #endregion

        #region Public Methods

        public TwoPairsHandGroupAdapter(Genetic genetic, Individual individual)
            : base(genetic)
        {
            // Null for any other individual type, which makes the filters below throw when they
            // read Cards or HighFace.
            this.individual = individual as TwoPairsIndividual;

            if (handGroupsFlop == null)
            {
                 handGroupsFlop = HandGroupsProvider.Instance.GetFlopHandGroups(HandGroup.HandCardsGroups.TwoPairs);
            }
            if (handGroupsTurn == null)
            {
                handGroupsTurn = HandGroupsProvider.Instance.GetTurnHandGroups(HandGroup.HandCardsGroups.TwoPairs);
            }

            if (handGroupsRiver == null)
            {
                handGroupsRiver = HandGroupsProvider.Instance.GetRiverHandGroups(HandGroup.HandCardsGroups.TwoPairs);
            }
        }

        #endregion

        #region Protected Methods

        protected override int ApplyHandCardFilter(ref List<HandGroup> handGroups)
        {
            // Starts as (Hands)(-1) and reaches the base filter unchanged if no branch below
            // assigns a category.
            HandGroup.Hands handCards = (HandGroup.Hands)(-1);

            // More than two pairs among all cards of the hand means the best two pairs set the
            // category; with two or fewer, only this individual's cards do.
            List<Individual> pairs = genetic.HandPopulation.GetSubPopulation(IndividualTypes.Pair);
            if (pairs.Count > 2)
            {
                // Insertion into the first two slots leaves the two highest faces at indices 0 and
                // 1, for example faces 9, 5, 7 arrive as [9], [9,5], [9,7,5].
                List<Individual> sortedPairs = new List<Individual>();
                for (int i = 0, n = pairs.Count; i < n; i++)
                {
                    if (i == 0)
                    {
                        sortedPairs.Add(pairs[i]);
                    }
                    else if ((pairs[i] as PairIndividual).Face > (sortedPairs[0] as PairIndividual).Face)
                    {
                        sortedPairs.Insert(0, pairs[i]);
                    }
                    else if (sortedPairs.Count > 1)
                    {
                        if ((pairs[i] as PairIndividual).Face > (sortedPairs[1] as PairIndividual).Face)
                        {
                            sortedPairs.Insert(1, pairs[i]);
                        }
                        else
                        {
                            sortedPairs.Add(pairs[i]);
                        }
                    }
                    else
                    {
                        sortedPairs.Add(pairs[i]);
                    }
                }

                int indexPair = 0;
                PairIndividual pair = null;
                // Finds the highest-ranked pair that uses a card with index below 2, the indices
                // this code counts as not on the board.
                for (int i = 0, n = sortedPairs.Count; i < n; i++)
                {
                    pair = sortedPairs[i] as PairIndividual;
                    if (pair.Cards[0].Index < 2 || pair.Cards[1].Index < 2)
                    {
                        indexPair = i;
                        break;
                    }
                }

                // If the top pair uses such a card, its face picks AAMiddle through TTMiddle, or
                // LowMiddle for nine and below. If the second pair is the first to use one, the
                // category is AHigh, and any later pair gives TwoPairs.
                if (indexPair == 0)
                {
                    switch (pair.Face.Type)
                    {
                        case Face.FaceType.A: handCards = HandGroup.Hands.AAMiddle; break;
                        case Face.FaceType.K: handCards = HandGroup.Hands.KKMiddle; break;
                        case Face.FaceType.Q: handCards = HandGroup.Hands.QQMiddle; break;
                        case Face.FaceType.J: handCards = HandGroup.Hands.JJMiddle; break;
                        case Face.FaceType.T: handCards = HandGroup.Hands.TTMiddle; break;
                        case Face.FaceType.Nine:
                        case Face.FaceType.Eight:
                        case Face.FaceType.Seven:
                        case Face.FaceType.Six:
                        case Face.FaceType.Five:
                        case Face.FaceType.Four:
                        case Face.FaceType.Three:
                        case Face.FaceType.Two: handCards = HandGroup.Hands.LowMiddle; break;
                    }
                }
                else if (1 == indexPair)
                {
                    handCards = HandGroup.Hands.AHigh;
                }
                else
                {
                    handCards = HandGroup.Hands.TwoPairs;
                }
            }
            else
            {
                // Walks the individual's cards. A face at or above the board's MaxFace sets
                // hasMinFace, a face from MiddleFace up to below MaxFace sets hasKickerFace, and
                // each index above 1 counts as a board card.
                int countBoard = 0;
                bool hasMinFace = false;
                bool hasKickerFace = false;
                for (int i = 0, n = individual.Cards.Count; i < n; i++)
                {
                    if (individual.Cards[i].Face >= genetic.BoardPopulation.MaxFace)
                    {
                        hasMinFace = true;
                    }
                    else if (individual.Cards[i].Face >= genetic.BoardPopulation.MiddleFace)
                    {
                        hasKickerFace = true;
                    }

                    if (individual.Cards[i].Index > 1)
                    {
                        countBoard++;
                    }
                }

                // All four pair cards on the board gives BoardPairs, and this check wins over the
                // face checks.
                if (countBoard == 4)
                {
                    handCards = HandGroup.Hands.BoardPairs;
                }
                else if (hasMinFace)
                {
                    if (hasKickerFace)
                    {
                        handCards = HandGroup.Hands.Middle;
                    }
                    else
                    {
                        handCards = HandGroup.Hands.Lower;
                    }
                }
                else
                {
                    handCards = HandGroup.Hands.Higher;
                }
            }

            return ApplyHandCardFilter(handCards, ref handGroups);
        }

        /// <summary>
        /// Works out a Kickers value and passes it to the two-argument ApplyKickerFilter. It reads
        /// handGroups[0], so the list must be non-empty, and GetHandGroup calls it only after the
        /// board and hand-card filters.
        /// </summary>
        protected int ApplyKickerFilter(ref List<HandGroup> handGroups)
        {
            HandGroup.Kickers kickers = HandGroup.Kickers.None;

            // Below the board's MiddleFace the individual's high face gets no kicker check and the
            // value stays None.
            if (genetic.BoardPopulation.MiddleFace <= individual.HighFace)
            {
                
                int countKicker = 0;
                Face kickerFace = Face.Joker;

                List<Card> playerCards = genetic.PlayerPopulation.Cards;
                // When the first remaining group expects a board kicker, the kicker is the first
                // player card below the player population's MaxFace. If neither card qualifies it
                // stays Joker, which the default case maps to None.
                if (handGroups[0].Board == HandGroup.BoardCards.Kicker)
                {
                    if (playerCards[0].Face < genetic.PlayerPopulation.MaxFace)
                    {
                        kickerFace = playerCards[0].Face;
                    }
                    else if (playerCards[1].Face < genetic.PlayerPopulation.MaxFace)
                    {
                        kickerFace = playerCards[1].Face;
                    }

                    switch (kickerFace.Type)
                    {
                        case Face.FaceType.A: kickers = HandGroup.Kickers.KickerA; break;
                        case Face.FaceType.K: kickers = HandGroup.Kickers.KickerK; break;
                        case Face.FaceType.Q: kickers = HandGroup.Kickers.KickerQ; break;
                        case Face.FaceType.J: kickers = HandGroup.Kickers.KickerJ; break;
                        default: kickers = HandGroup.Kickers.None; break;
                    }
                }
                else
                {
                    // Counts player cards matching the individual's high face and keeps the face
                    // of the other card. For example, hole cards K and 9 with HighFace K give a
                    // count of 1 and a kicker of 9, which maps to KickerMin. A count of 0 or 2
                    // leaves None.
                    foreach (Card card in playerCards)
                    {
                        if (card.Face == individual.HighFace)
                        {
                            countKicker++;
                        }
                        else
                        {
                            kickerFace = card.Face;
                        }
                    }

                    if (countKicker == 1)
                    {
                        switch (kickerFace.Type)
                        {
                            case Face.FaceType.A: kickers = HandGroup.Kickers.KickerA; break;
                            case Face.FaceType.K: kickers = HandGroup.Kickers.KickerK; break;
                            case Face.FaceType.Q: kickers = HandGroup.Kickers.KickerQ; break;
                            case Face.FaceType.J: kickers = HandGroup.Kickers.KickerJ; break;
                            case Face.FaceType.T:
                            case Face.FaceType.Nine:
                            case Face.FaceType.Eight:
                            case Face.FaceType.Seven:
                            case Face.FaceType.Six:
                            case Face.FaceType.Five:
                            case Face.FaceType.Four:
                            case Face.FaceType.Three:
                            case Face.FaceType.Two: kickers = HandGroup.Kickers.KickerMin; break;
                        }
                    }
                }
            } 

            return ApplyKickerFilter(kickers, ref handGroups);
        }

        #endregion


        #region IHandGroupAdapter Members

        public HandGroup GetHandGroup(RoundTypes round)
        {
            HandGroup handGroup = null;
            // A fresh list per call, so the filters narrow a local copy while the shared static
            // lists keep their loaded contents.
            List<HandGroup> handGroups = new List<HandGroup>();



            switch (round)
            {
                case RoundTypes.Flop: handGroups.AddRange(handGroupsFlop); break;
                case RoundTypes.Turn: handGroups.AddRange(handGroupsTurn); break;
                case RoundTypes.River: handGroups.AddRange(handGroupsRiver); break;
            }

            int currentCount = 0;
            int previousCount = 0;

            previousCount = handGroups.Count;
            // The board-filter count becomes the baseline that decides whether the hand-card
            // filter narrowed anything.
            previousCount = ApplyBoardCardFilter(ref handGroups);

            currentCount = ApplyHandCardFilter(ref handGroups);
            // Kicker and later filters run only when the hand-card filter removed groups and more
            // than one is left. Otherwise the first group after the hand-card filter is the
            // answer.
            if (previousCount != currentCount && currentCount > 1)
            {
                previousCount = currentCount;
                currentCount = ApplyKickerFilter(ref handGroups);
                if (previousCount != currentCount)
                {
                    if (currentCount > 1)
                    {
                        previousCount = currentCount;
                        // just for ensure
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
                    // The kicker filter removed nothing, so the card-flag step is skipped and the
                    // flush/straight flags are tried directly.
                    previousCount = currentCount;
                    currentCount = ApplyFlushStraightFlagFilter(ref handGroups);
                }
            }

            // The first surviving group is the result; if every group was filtered out, this index
            // throws.
            handGroup = handGroups[0];
            return handGroup;
        }

        #endregion
    }
}
