/*
 * Narrows a list of hand groups so it matches the current hand, using the board, player and hand
 * populations held by a shared Genetic object. Each filter keeps only the groups whose one field
 * equals a wanted value. The parameterless virtual filters work out that value from the
 * populations, through the BoardCardsCombination and FlushStraightFlag properties and the
 * GetCardsFlag and ApplyDrawCardsFlagFilter logic, then call the matching typed filter. Filters
 * can be chained on the same list, and each returns how many groups are left. A filter never
 * leaves the list empty, so a later filter always has groups to work on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    /// <summary>
    /// Base adapter whose protected filters narrow a caller-owned List&lt;HandGroup&gt; in place.
    /// Derived adapters chain these filters in whatever order they need.
    /// </summary>
    public class HandGroupAdapter
    {
        #region Fields

        /// <summary>
        /// Shared analysis state. Every value-deriving member reads BoardPopulation, HandPopulation
        /// or PlayerPopulation from it, so those must be filled in before any filter that derives
        /// its own value runs.
        /// </summary>
        protected GeneticHands.Genetic genetic;

        #endregion Fields

        #region Constructors

        public HandGroupAdapter(GeneticHands.Genetic genetic)
        {
            this.genetic = genetic;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Keeps only the groups whose Hand equals hand. This and the other four typed filters
        /// follow the same rule: the list is replaced only when some, but not all, groups match.
        /// For example, with 5 groups of which 2 match, the list drops to 2 and the method returns
        /// 2. With 0 matches, or with 5 matches, it stays at 5.
        /// </summary>
        protected int ApplyHandCardFilter(HandGroup.Hands hand, ref List<HandGroup> handGroups)
        {
            List<HandGroup> usefullHandGroups = new List<HandGroup>();

            foreach (HandGroup handGroup in handGroups)
            {
                if (handGroup.Hand == hand)
                {
                    usefullHandGroups.Add(handGroup);
                }
            }

            // Skipping the replace when nothing matches keeps the list from ever being emptied by
            // one filter. Skipping it when everything matches avoids rebuilding an identical list.
            if (usefullHandGroups.Count != 0 && usefullHandGroups.Count != handGroups.Count)
            {
                handGroups.Clear();
                handGroups.AddRange(usefullHandGroups);
            }

            // The caller reads this count to decide whether further narrowing is worth doing. It
            // is the number of groups left, not the number that matched.
            return handGroups.Count;
        }

        protected int ApplyBoardCardFilter(HandGroup.BoardCards boardCards, ref List<HandGroup> handGroups)
        {
            List<HandGroup> usefullHandGroups = new List<HandGroup>();

            foreach (HandGroup handGroup in handGroups)
            {
                if (handGroup.Board == boardCards)
                {
                    usefullHandGroups.Add(handGroup);
                }
            }

            if (usefullHandGroups.Count != 0 && usefullHandGroups.Count != handGroups.Count)
            {
                handGroups.Clear();
                handGroups.AddRange(usefullHandGroups);
            }

            return handGroups.Count;
        }

        protected int ApplyCardsFlagFilter(HandGroup.CardsFlags cardsFlag, ref List<HandGroup> handGroups)
        {
            List<HandGroup> usefullHandGroups = new List<HandGroup>();

            foreach (HandGroup handGroup in handGroups)
            {
                if (handGroup.CardsFlag == cardsFlag)
                {
                    usefullHandGroups.Add(handGroup);
                }
            }

            if (usefullHandGroups.Count != 0 && usefullHandGroups.Count != handGroups.Count)
            {
                handGroups.Clear();
                handGroups.AddRange(usefullHandGroups);
            }

            return handGroups.Count;
        }

        protected int ApplyKickerFilter(HandGroup.Kickers kicker, ref List<HandGroup> handGroups)
        {
            List<HandGroup> usefullHandGroups = new List<HandGroup>();

            foreach (HandGroup handGroup in handGroups)
            {
                if (handGroup.Kicker == kicker)
                {
                    usefullHandGroups.Add(handGroup);
                }
            }

            if (usefullHandGroups.Count != 0 && usefullHandGroups.Count != handGroups.Count)
            {
                handGroups.Clear();
                handGroups.AddRange(usefullHandGroups);
            }

            return handGroups.Count;
        }

        protected int ApplyFlushStraightFlagFilter(HandGroup.FlushStraightFlags flushStraightFlag, ref List<HandGroup> handGroups)
        {
            List<HandGroup> usefullHandGroups = new List<HandGroup>();

            foreach (HandGroup handGroup in handGroups)
            {
                if (handGroup.FlushStraightFlag == flushStraightFlag)
                {
                    usefullHandGroups.Add(handGroup);
                }
            }

            if (usefullHandGroups.Count != 0 && usefullHandGroups.Count != handGroups.Count)
            {
                handGroups.Clear();
                handGroups.AddRange(usefullHandGroups);
            }

            return handGroups.Count;
        }

        #endregion Methods

        #region Virtual Methods

        /// <summary>
        /// The base class gives no way to derive the wanted hand value and throws
        /// InvalidOperationException, so a derived adapter must override this before calling it.
        /// </summary>
        protected virtual int ApplyHandCardFilter(ref List<HandGroup> handGroups)
        {
            throw new InvalidOperationException();
        }    

        /// <summary>
        /// Filters by the made hand the board alone shows, as derived by BoardCardsCombination.
        /// </summary>
        protected virtual int ApplyBoardCardFilter(ref List<HandGroup> handGroups)
        {

            return ApplyBoardCardFilter(BoardCardsCombination, ref handGroups);
        }

        /// <summary>
        /// Filters by the strongest flush or straight draw on the board, as derived by
        /// FlushStraightFlag.
        /// </summary>
        protected virtual int ApplyFlushStraightFlagFilter(ref List<HandGroup> handGroups)
        {
            return ApplyFlushStraightFlagFilter(FlushStraightFlag, ref handGroups);
        }

        /// <summary>
        /// Filters by the player's position relative to the board for the given card combination,
        /// as derived by GetCardsFlag.
        /// </summary>
        protected virtual int ApplyCardsFlagFilter(List<PokerProfile.Data.Cards.Card> cardsCombination, ref List<HandGroup> handGroups)
        {
            return ApplyCardsFlagFilter(GetCardsFlag(cardsCombination), ref handGroups);
        }

        /// <summary>
        /// Works out a CardsFlags value for a drawing hand through three checks in a fixed order,
        /// each run only while the flag is still Unknown: first the rank of a single pair, then
        /// overcards, then a count of cards whose Index is below 2.
        /// </summary>
        protected virtual int ApplyDrawCardsFlagFilter(List<PokerProfile.Data.Cards.Card> cardsCombination, ref List<HandGroup> handGroups)
        {
            HandGroup.CardsFlags cardsFlag = HandGroup.CardsFlags.Unknown;

            // Both the Genetic object and its board and hand populations are needed, so the method
            // throws InvalidOperationException before touching them if any is missing.
            if (genetic == null)
            {
                throw new InvalidOperationException("genetic is not initialized");
            }
            
            if (genetic.BoardPopulation == null || genetic.HandPopulation == null)
            {
                throw new InvalidOperationException("genetic is not initialized");
            }

            if ((genetic.BoardPopulation != null) && (genetic.HandPopulation != null))
            {
                if (cardsFlag == HandGroup.CardsFlags.Unknown)
                {
                    // The pair check applies only when the hand population has exactly one pair
                    // individual and that individual really is a PairIndividual.
                    List<GeneticHands.Individual> individuals = genetic.HandPopulation.GetSubPopulation(GeneticHands.IndividualTypes.Pair);
                    if ((individuals.Count > 0)
                        && (individuals.Count == 1)
                        && (individuals[0] is GeneticHands.Individuals.PairIndividual)
                        )
                    {
                        // Starts at 2 and counts down once for each unpaired card ranked above the
                        // pair.
                        Int32 outcardCount = 2;
                        GeneticHands.Individuals.PairIndividual pairIndividual = (individuals[0] as GeneticHands.Individuals.PairIndividual);
                        PokerProfile.Data.Cards.Face face = pairIndividual.Face;

                        List<PokerProfile.Data.Cards.Card> unpairedCards;

                        // The source of unpaired cards depends on the pair itself. When both pair
                        // cards have Index above 1, the board's face-sorted cards are scanned;
                        // otherwise the hand population's face-sorted cards are scanned.
                        if (pairIndividual.Cards[0].Index > 1 && pairIndividual.Cards[1].Index > 1)
                        {
                            unpairedCards = genetic.BoardPopulation.FaceSortedCards;
                        }
                        else
                        {
                            unpairedCards = genetic.HandPopulation.FaceSortedCards;
                        }
                        // Walks from the end of the face-sorted list and stops as soon as two
                        // higher cards have been found. For example, with a pair of eights and
                        // unpaired K, Q and 5, the count falls 2 to 1 to 0 and the loop breaks.
                        for (Int32 i = unpairedCards.Count - 1; ((i >= 0) && (i < unpairedCards.Count)); i--)
                        {
                            if (unpairedCards[i].Face > face) { outcardCount--; }
                            if (outcardCount == 0) {break;}
                        }
                        // If two or more cards rank above the pair, the flag is PairTopCards.
                        // Exactly one gives PairMiddleCards, and none gives PairBottomCards.
                        switch (outcardCount)
                        {
                            case 0:
                                cardsFlag = HandGroup.CardsFlags.PairTopCards;
                                break;
                            case 1:
                                cardsFlag = HandGroup.CardsFlags.PairMiddleCards;
                                break;
                            case 2:
                                cardsFlag = HandGroup.CardsFlags.PairBottomCards;
                                break;
                        }
                    }
                }
                // This runs only when the pair check set nothing. Both of the player's cards must
                // rank strictly above the highest board face to count as Overall. This reads
                // PlayerPopulation, which must have at least two cards.
                if (cardsFlag == HandGroup.CardsFlags.Unknown)
                {
                    Face boardMaxFace = genetic.BoardPopulation.MaxFace;
                    if (genetic.PlayerPopulation.Cards[0].Face > boardMaxFace && genetic.PlayerPopulation.Cards[1].Face > boardMaxFace)
                    {
                        cardsFlag = HandGroup.CardsFlags.Overall;
                    }
                }
                // This is the last resort. Since the loop below stops at 2, the count can only be
                // 0, 1 or 2, and each case sets a flag, so the flag is never Unknown once this
                // block runs.
                if (cardsFlag == HandGroup.CardsFlags.Unknown)
                {
                    Int32 boardCardCount = 0;
                    // Counts the cards in cardsCombination whose Index is 0 or 1, stopping once
                    // two are found.
                    for (Int32 i = 0; i < cardsCombination.Count && boardCardCount < 2; i++)
                    {
                        if (cardsCombination[i].Index < 2)
                        {
                            boardCardCount++;
                        }
                    }
                    switch (boardCardCount)
                    {
                        case 2:
                            cardsFlag = HandGroup.CardsFlags.TwoBoardCards;
                            break;
                        case 1:
                            cardsFlag = HandGroup.CardsFlags.OneBoardCard;
                            break;
                        case 0:
                            cardsFlag = HandGroup.CardsFlags.HoleCardsConnectors;
                            break;
                    }
                }
            }

            // The derived flag is passed to the typed filter, which keeps the list unchanged if no
            // group carries it.
            return ApplyCardsFlagFilter(cardsFlag, ref handGroups);
        }
        #endregion Virtual Methods

        #region Helpers

        /// <summary>
        /// Maps the board population's dominant individual onto a BoardCards value. It returns
        /// Unknown when there is no dominant individual, and None for types that have no case
        /// below.
        /// </summary>
        protected HandGroup.BoardCards BoardCardsCombination
        {
            get
            {
                HandGroup.BoardCards boardCards = HandGroup.BoardCards.Unknown;
                GeneticHands.Individual individual = genetic.BoardPopulation.ResultingDominant;
                if (individual != null)
                {
                    switch (individual.Type)
                    {
                        // A Pair-typed dominant gives OnePair when exactly one pair individual
                        // exists, and TwoPair for any other count.
                        case GeneticHands.IndividualTypes.Pair:
                            List<GeneticHands.Individual> individuals = genetic.BoardPopulation.GetSubPopulation(GeneticHands.IndividualTypes.Pair);
                            if (individuals.Count == 1)
                            {
                                boardCards = HandGroup.BoardCards.OnePair;
                            }
                            else
                            {
                                boardCards = HandGroup.BoardCards.TwoPair;
                            }
                            break;
                        // A trip that sits alongside any pair on the board is reported as
                        // FullHouse.
                        case GeneticHands.IndividualTypes.Trip:
                            List<GeneticHands.Individual> pairs = genetic.BoardPopulation.GetSubPopulation(GeneticHands.IndividualTypes.Pair);
                            if (pairs.Count > 0)
                            {
                                boardCards = HandGroup.BoardCards.FullHouse;
                            }
                            else
                            {
                                boardCards = HandGroup.BoardCards.Trip;
                            }
                            break;
                        // Wheel and ordinary straights both map to Straight.
                        case GeneticHands.IndividualTypes.WheelStraight:
                        case GeneticHands.IndividualTypes.Straight:
                            boardCards = HandGroup.BoardCards.Straight;
                            break;
                        case GeneticHands.IndividualTypes.Flush:
                            boardCards = HandGroup.BoardCards.Flush;
                            break;
                        case GeneticHands.IndividualTypes.FullHouse:
                            boardCards = HandGroup.BoardCards.FullHouse;
                            break;
                        case GeneticHands.IndividualTypes.Quad:
                            boardCards = HandGroup.BoardCards.Quad;
                            break;
                        case GeneticHands.IndividualTypes.StraightFlush:
                            boardCards = HandGroup.BoardCards.StraightFlush;
                            break;
                        case GeneticHands.IndividualTypes.RoyalFlush:
                            boardCards = HandGroup.BoardCards.RoyalFlush;
                            break;
                        case GeneticHands.IndividualTypes.TwoPairs:
                            boardCards = HandGroup.BoardCards.TwoPair;
                            break;
                        default:
                            boardCards = HandGroup.BoardCards.None;
                            break;
                    }
                }

                return boardCards;
            }
        }

        /// <summary>
        /// Derives a draw flag from the board's straight draws and flush draws. It finds the
        /// largest open-ended straight draw and the largest flush draw by card count, marks the
        /// result BackDoor if the winning draw is a back-door draw, and otherwise converts the
        /// larger card count into an outs category.
        /// </summary>
        protected HandGroup.FlushStraightFlags FlushStraightFlag
        {
            get
            {
                HandGroup.FlushStraightFlags flushStraightFlag = HandGroup.FlushStraightFlags.Unknown;

                Int32 straightDrawMaxCount = 0;
                Int32 flushDrawMaxCount = 0;
                Int32 straightDrawMaxCountIndex = -1;
                Int32 flushDrawMaxCountIndex = -1;

                // Inside straight draws are skipped in the loop below, so only open-ended draws
                // can set straightDrawMaxCount.
                List<GeneticHands.Individual> straightDrawIndividuals = genetic.BoardPopulation.GetSubPopulation(GeneticHands.IndividualTypes.StraightDraw);
                List<GeneticHands.Individual> wheelStraightDrawIndividuals = genetic.BoardPopulation.GetSubPopulation(GeneticHands.IndividualTypes.WheelStraightDraw);
                List<GeneticHands.Individual> flushDrawIndividuals = genetic.BoardPopulation.GetSubPopulation(GeneticHands.IndividualTypes.FlushDraw);
                // The comparison is strict, so on equal card counts the first draw in the list is
                // kept.
                for (Int32 i = 0, n = straightDrawIndividuals.Count; i < n; i++)
                {
                    GeneticHands.Individuals.StraightDrawIndividual straightDrawIndividual = straightDrawIndividuals[i] as GeneticHands.Individuals.StraightDrawIndividual;
                    if (!straightDrawIndividual.IsInside && straightDrawIndividual.Cards.Count > straightDrawMaxCount)
                    {
                        straightDrawMaxCount = straightDrawIndividual.Cards.Count;
                        straightDrawMaxCountIndex = i;
                    }
                }
                for (Int32 i = 0, n = flushDrawIndividuals.Count; i < n; i++)
                {
                    GeneticHands.Individuals.FlushDrawIndividual flushDrawIndividual = flushDrawIndividuals[i] as GeneticHands.Individuals.FlushDrawIndividual;
                    if (flushDrawIndividual.Cards.Count > flushDrawMaxCount)
                    {
                        flushDrawMaxCount = flushDrawIndividual.Cards.Count;
                        flushDrawMaxCountIndex = i;
                    }
                }
                // On a tie, the flush draw is checked for back door first, then the straight draw.
                // When both counts are 0, both indexes stay at -1, so neither check runs.
                if (flushDrawMaxCount == straightDrawMaxCount)
                {
                    if (flushDrawMaxCountIndex >= 0 && (flushDrawIndividuals[flushDrawMaxCountIndex] as GeneticHands.Individuals.FlushDrawIndividual).IsBackDoor)
                    {
                        flushStraightFlag = HandGroup.FlushStraightFlags.BackDoor;
                    }
                    else if (straightDrawMaxCountIndex >= 0 && (straightDrawIndividuals[straightDrawMaxCountIndex] as GeneticHands.Individuals.StraightDrawIndividual).IsBackDoor)
                    {
                        flushStraightFlag = HandGroup.FlushStraightFlags.BackDoor;
                    }
                }
                else if (flushDrawMaxCount > straightDrawMaxCount)
                {
                    if (flushDrawMaxCountIndex >= 0 && (flushDrawIndividuals[flushDrawMaxCountIndex] as GeneticHands.Individuals.FlushDrawIndividual).IsBackDoor)
                    {
                        flushStraightFlag = HandGroup.FlushStraightFlags.BackDoor;
                    }
                }
                else if (straightDrawMaxCountIndex >= 0 && (straightDrawIndividuals[straightDrawMaxCountIndex] as GeneticHands.Individuals.StraightDrawIndividual).IsBackDoor)
                {
                    flushStraightFlag = HandGroup.FlushStraightFlags.BackDoor;
                }
                // A card count of 2 gives FourOuts, 3 gives EightOuts and 4 gives FiveOuts, and
                // any other count gives None. For example, an open-ended straight draw of 3 cards
                // with no flush draw gives EightOuts.
                if (flushStraightFlag != HandGroup.FlushStraightFlags.BackDoor)
                {
                    switch (flushDrawMaxCount > straightDrawMaxCount ? flushDrawMaxCount : straightDrawMaxCount)
                    {
                        case 2:
                            flushStraightFlag = HandGroup.FlushStraightFlags.FourOuts;
                            break;
                        case 3:
                            flushStraightFlag = HandGroup.FlushStraightFlags.EightOuts;
                            break;
                        case 4:
                            flushStraightFlag = HandGroup.FlushStraightFlags.FiveOuts;
                            break;
                        default:
                            flushStraightFlag = HandGroup.FlushStraightFlags.None;
                            break;
                    }
                }

                return flushStraightFlag;
            }
        }

        /// <summary>
        /// Classifies the player's two cards against the board. The first question is whether the
        /// player's highest face beats the board's highest face. If it does, the method checks
        /// whether both cards do, and how high they are. If it does not, the method falls back to
        /// counting cards in cardsCombination whose Index is below 2. It returns Unknown when
        /// either population is missing.
        /// </summary>
        protected HandGroup.CardsFlags GetCardsFlag(List<PokerProfile.Data.Cards.Card> cardsCombination)
        {
            HandGroup.CardsFlags cardsFlag = HandGroup.CardsFlags.Unknown;

            if (genetic.BoardPopulation != null && genetic.PlayerPopulation != null)
            {
                // The rest of the method reads exactly two player cards, so any other count throws
                // InvalidOperationException.
                if (genetic.PlayerPopulation.Cards.Count != 2)
                {
                    throw new InvalidOperationException();
                }
                PokerProfile.Data.Cards.Card handCard1 = genetic.PlayerPopulation.Cards[0];
                PokerProfile.Data.Cards.Card handCard2 = genetic.PlayerPopulation.Cards[1];

                if (genetic.PlayerPopulation.MaxFace > genetic.BoardPopulation.MaxFace)
                {
                    // Both cards above the board's highest face. When both are also above Ten, the
                    // player's top face decides the flag: Ace gives UnderTheTopTwoDown, King gives
                    // UnderTheTopOneDown, Queen gives UnderTheTopNoneDown. Otherwise the flag is
                    // Overall.
                    if (handCard1.Face > genetic.BoardPopulation.MaxFace && handCard2.Face > genetic.BoardPopulation.MaxFace)
                    {
                        if (handCard1.Face > PokerProfile.Data.Cards.Face.Ten && handCard2.Face > PokerProfile.Data.Cards.Face.Ten)
                        {
                            switch (genetic.PlayerPopulation.MaxFace.Type)
                            {
                                case Face.FaceType.Ace:
                                    cardsFlag = HandGroup.CardsFlags.UnderTheTopTwoDown;
                                    break;
                                case Face.FaceType.King:
                                    cardsFlag = HandGroup.CardsFlags.UnderTheTopOneDown;
                                    break;
                                case Face.FaceType.Queen:
                                    cardsFlag = HandGroup.CardsFlags.UnderTheTopNoneDown;
                                    break;
                                default:
                                    cardsFlag = HandGroup.CardsFlags.Overall;
                                    break;
                            }
                        }
                        else
                        {
                            cardsFlag = HandGroup.CardsFlags.Overall;
                        }
                    }
                    else
                    {
                        // Only the player's higher card beats the board. When both cards are above
                        // Ten, an Ace top gives TopCardAndOneBlank and a King top gives
                        // TopCardAndTwoBlanks. Every other case gives UnderTheTopCard.
                        if (handCard1.Face > PokerProfile.Data.Cards.Face.Ten && handCard2.Face > PokerProfile.Data.Cards.Face.Ten)
                        {
                            switch (genetic.PlayerPopulation.MaxFace.Type)
                            {
                                case Face.FaceType.Ace:
                                    cardsFlag = HandGroup.CardsFlags.TopCardAndOneBlank;
                                    break;
                                case Face.FaceType.King:
                                    cardsFlag = HandGroup.CardsFlags.TopCardAndTwoBlanks;
                                    break;
                                default:
                                    cardsFlag = HandGroup.CardsFlags.UnderTheTopCard;
                                    break;
                            }
                        }
                        else
                        {
                            cardsFlag = HandGroup.CardsFlags.UnderTheTopCard;
                        }
                    }
                }
                else
                {
                    // Same capped count as in ApplyDrawCardsFlagFilter: 2, 1 or 0 cards with Index
                    // below 2 give TwoBoardCards, OneBoardCard or HoleCardsConnectors.
                    Int32 boardCardCount = 0;
                    for (Int32 i = 0, n = cardsCombination.Count; i < n && boardCardCount < 2; i++)
                    {
                        if (cardsCombination[i].Index < 2)
                        {
                            boardCardCount++;
                        }
                    }
                    switch (boardCardCount)
                    {
                        case 2:
                            cardsFlag = HandGroup.CardsFlags.TwoBoardCards;
                            break;
                        case 1:
                            cardsFlag = HandGroup.CardsFlags.OneBoardCard;
                            break;
                        case 0:
                            cardsFlag = HandGroup.CardsFlags.HoleCardsConnectors;
                            break;
                    }
                }
            }

            return cardsFlag;
        }

        #endregion Helpers
    }
}
