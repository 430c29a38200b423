/*
 * Models a wheel straight or a wheel straight draw as an ordered card list that grows by crossing
 * with single-card individuals. Constructors build it from two cards, from an ace plus a straight
 * draw, by adding one card to an existing wheel draw, or by merging a wheel draw with a straight
 * draw. Once more than four cards are held, Type becomes WheelStraight. After a cross, the
 * WheelStraight chromosome of both parents is cleared, which makes them dead. Fitness ranks
 * individuals by type, card count and the face of the last card.
 */
using System;
using System.Text;
using System.Collections.Generic;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;

namespace PokerAdviser.HandsAnalyze.GeneticHands.Individuals
{
    public class WheelStraightDrawIndividual : Individual
    {
        #region Variables

        /// <summary>
        /// boardCount counts cards with index above 1, and backDoorCount counts those with index
        /// above 4. IsBackDoor needs exactly two of the latter.
        /// </summary>
        private int boardCount = 0;
        private int backDoorCount = 0;
        private List<Card> cards = new List<Card>();

        #endregion

        #region Public Methods

        /// <summary>
        /// The two cards are stored higher face first; on equal faces the first argument leads.
        /// </summary>
        public WheelStraightDrawIndividual(CardIndividual firstIndividual, CardIndividual secondIndividual)
            : base(IndividualTypes.WheelStraightDraw)
        {
            if (firstIndividual.Card.Index > 1)
            {
                boardCount++;
                if (firstIndividual.Card.Index > 4)
                {
                    backDoorCount++;
                }
            }
            if (secondIndividual.Card.Index > 1)
            {
                boardCount++;
                if (secondIndividual.Card.Index > 4)
                {
                    backDoorCount++;
                }
            }

            if (firstIndividual.Card.Face < secondIndividual.Card.Face)
            {
                cards.Add(secondIndividual.Card);
                cards.Add(firstIndividual.Card);
            }
            else
            {
                cards.Add(firstIndividual.Card);
                cards.Add(secondIndividual.Card);
            }
        }

        /// <summary>
        /// The ace leads, then up to four cards of the straight draw follow. For example, an ace
        /// plus four draw cards makes five cards and the type becomes WheelStraight.
        /// </summary>
        public WheelStraightDrawIndividual(StraightDrawIndividual straightIndividual, CardIndividual aceIndividual)
            : base(IndividualTypes.WheelStraightDraw)
        {
            boardCount = straightIndividual.BoardCount;
            backDoorCount = straightIndividual.BackDoorCount;

            cards.Clear();
            cards.Add(aceIndividual.Card);
            for (int i = 0, n = straightIndividual.Cards.Count; i < 4 && i < n; i++)
            {
                cards.Add(straightIndividual.Cards[i]);
            }

            if (aceIndividual.Card.Index > 1)
            {
                boardCount++;
                if (aceIndividual.Card.Index > 4)
                {
                    backDoorCount++;
                }
            }

            if (cards.Count > 4)
            {
                Type = IndividualTypes.WheelStraight;
            }
        }

        /// <summary>
        /// Copies the parent's cards and counts, then appends one card and updates the counts for
        /// that card only.
        /// </summary>
        public WheelStraightDrawIndividual(WheelStraightDrawIndividual straightIndividual, CardIndividual cardIndividual)
            : base(IndividualTypes.WheelStraightDraw)
        {
            boardCount = straightIndividual.BoardCount;
            backDoorCount = straightIndividual.BackDoorCount;

            cards.AddRange(straightIndividual.Cards);
            cards.Add(cardIndividual.Card);

            if (cardIndividual.Card.Index > 1)
            {
                boardCount++;

                if (cardIndividual.Card.Index > 4)
                {
                    backDoorCount++;
                }
            }

            if (cards.Count > 4)
            {
                Type = IndividualTypes.WheelStraight;
            }
        }

        /// <summary>
        /// Takes the first draw's cards, then fills from the second until five cards are held. For
        /// example, with 2 cards already present, k is 2 and at most 3 are added, which reaches
        /// five and makes the type WheelStraight. Both board counts are summed in full, even for
        /// cards not taken.
        /// </summary>
        public WheelStraightDrawIndividual(WheelStraightDrawIndividual firstIndividual, StraightDrawIndividual secondIndividual)
            : base(IndividualTypes.WheelStraightDraw)
        {
            boardCount = firstIndividual.BoardCount + secondIndividual.BoardCount;
            backDoorCount = firstIndividual.BackDoorCount + secondIndividual.BackDoorCount;

            cards.Clear();
            cards.AddRange(firstIndividual.cards);
            for (int i = 0, k = cards.Count, n = secondIndividual.Cards.Count; i < 5 - k && i < n; i++)
            {
                cards.Add(secondIndividual.Cards[i]);
            }

            if (cards.Count > 4)
            {
                Type = IndividualTypes.WheelStraight;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Only single-card individuals cross, and only while this is still a draw. Every other
        /// case returns an empty list.
        /// </summary>
        public override List<Individual> MakeCross(Individual crossIndividual)
        {
            List<Individual> individuals = new List<Individual>();

            switch (crossIndividual.Type)
            {
                case IndividualTypes.Card:

                    if (Type != IndividualTypes.WheelStraight)
                    {
                        CardIndividual cardIndividual = crossIndividual as CardIndividual;
                        Individual resultIndividual = _CrossCard(cardIndividual);

                        if (resultIndividual != null)
                        {
                            individuals.Add(resultIndividual);
                        }
                    }

                    break;
            }

            return individuals;
        }

        #endregion

        #region Override Properties

        /// <summary>
        /// A draw starts at 200, or at 1600 when it holds at least four cards and at least one of
        /// them is not from the board. A completed straight starts at its Type value. Fourteen per
        /// card and the last card's PPL face value are added. For example, a three-card draw scores
        /// 200 + 42 plus the last face value.
        /// </summary>
        public override int Fitness
        {
            get
            {
                int fitness = 0;
                int scoreBeginIndex = 200;
                if (Type != IndividualTypes.WheelStraightDraw)
                {
                    scoreBeginIndex = (int)Type;
                }
                else if (cards.Count > 3 && cards.Count - boardCount > 0)
                {
                    scoreBeginIndex = 1600;
                }

                Card card = cards[cards.Count - 1];

                fitness = scoreBeginIndex + cards.Count * 14 + (int)card.Face.ToPPLFace();

                return fitness;
            }
        }

        public override bool IsDead
        {
            // Dead as soon as the WheelStraight chromosome is cleared, which happens to both
            // parents in _CrossCard.
            get { return !Chromosomes.WheelStraight; }
        }

        public override void Dump()
        {
            StringBuilder dumpText = new StringBuilder();

            if (Type == IndividualTypes.WheelStraightDraw)
            {
                dumpText.Append("Straight Draw: ");
            }
            else if (Type == IndividualTypes.WheelStraight)
            {
                dumpText.Append("Straight: ");
            }

            foreach (Card card in cards)
            {
                dumpText.AppendFormat("{0}{1} ", card.Face.Symbol, card.Suit.Symbol);
            }

            System.Console.WriteLine(dumpText.ToString());
        }

        #endregion

        #region Properties

        public List<Card> Cards
        {
            get { return cards; }
        }

        public int BoardCount
        {
            get { return boardCount; }
        }

        public int BackDoorCount
        {
            get { return backDoorCount; }
        }

        public bool IsBackDoor
        {
            get { return backDoorCount == 2; }
        }

        public bool IsComplete
        {
            // More than three cards counts as complete, while Type changes only above four.
            get { return cards.Count > 3; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A card joins only if its face is above the last stored card's face, it forms a straight
        /// step with that card, and both individuals still carry the WheelStraight chromosome.
        /// </summary>
        private Individual _CrossCard(CardIndividual individual)
        {
            Individual resultIndividual = null;

            if (individual.Card != null
                && individual.Card.Face > cards[cards.Count - 1].Face
                && Chromosomes.WheelStraight
                && individual.Chromosomes.WheelStraight
                && individual.Card.IsStraight(cards[cards.Count - 1]))
            {
                resultIndividual = new WheelStraightDrawIndividual(this, individual);
                
                // split
                Chromosomes.WheelStraight = false;
                // Clearing both chromosomes stops either parent from crossing again and marks both
                // as dead through IsDead.
                individual.Chromosomes.WheelStraight = false;
            }

            return resultIndividual;
        }

        #endregion
    }
}
