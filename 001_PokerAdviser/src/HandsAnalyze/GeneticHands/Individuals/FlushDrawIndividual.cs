/*
 * Models a flush draw or a made flush as an individual in the genetic hand search. It is a set of
 * same-suited cards kept sorted by face, with counts of board cards and backdoor cards and a nut
 * rank. It starts from two card individuals and grows one card at a time through MakeCross, which
 * crosses only with a card individual of the same suit. After a cross it clears the Suit
 * chromosome on both sides, so each takes part in one suit cross and is then reported dead.
 * Fitness turns the draw into a sortable score and counts an ace below a deuce-to-five run as low.
 */
using System;
using System.Collections.Generic;
using System.Text;

using PokerProfile.Data.Cards;

namespace PokerAdviser.HandsAnalyze.GeneticHands.Individuals
{
    /// <summary>
    /// Естроит: Флэш дро, флэш
    /// </summary>
    public class FlushDrawIndividual : Individual
    {
        #region Members

        private Suit suit;
        private int nutRank;
        private int boardCount;
        private int backDoorCount;
        private List<Card> cards = new List<Card>();
        
        #endregion Members

        public FlushDrawIndividual(CardIndividual firstIndividual, CardIndividual secondIndividual) : base(IndividualTypes.FlushDraw)
        {
            // Card index decides the counts. An index above 1 is a board card, above 4 it is also
            // a backdoor card, and below 2 it adds one to nutRank.
            if (firstIndividual.Card.Index > 1)
            {
                ++boardCount;
                if (firstIndividual.Card.Index > 4)
                {
                    ++backDoorCount;
                }
            }
            if (secondIndividual.Card.Index > 1)
            {
                ++boardCount;
                if (secondIndividual.Card.Index > 4)
                {
                    ++backDoorCount;
                }
            }

            // The suit comes from the first card only; this constructor never compares the second
            // card's suit.
            suit = firstIndividual.Card.Suit;
            // Cards are stored lowest face first, so cards[0] is the lowest and the last entry is
            // the highest.
            if (firstIndividual.Card.Face > secondIndividual.Card.Face)
            {
                cards.Add(secondIndividual.Card);
                cards.Add(firstIndividual.Card);
            }
            else
            {
                cards.Add(firstIndividual.Card);
                cards.Add(secondIndividual.Card);
            }

            if (firstIndividual.Card.Index < 2)
            {
                ++nutRank;
            }
            if (secondIndividual.Card.Index < 2)
            {
                ++nutRank;
            }

            if (cards.Count > 4)
            {
                Type = IndividualTypes.Flush;
            }
        }

        public FlushDrawIndividual(FlushDrawIndividual firstIndividual, CardIndividual secondIndividual) : base(IndividualTypes.FlushDraw)
        {
            nutRank = firstIndividual.nutRank;
            backDoorCount = firstIndividual.backDoorCount;
            boardCount = firstIndividual.boardCount;
            suit = firstIndividual.Suit;
            cards.Clear();
            cards.AddRange(firstIndividual.cards);

            // Inserts the new card before the first higher face. Trace with faces [5, 9]: adding 3
            // goes to the front and nutRank stays the same. Adding 7 lands second of three, which
            // is past Count-3, so nutRank drops by one. Adding K finds no higher face, is appended
            // at the last index and also lowers nutRank. An equal face goes after its match.
            for (int i = 0, len = cards.Count; i < len; ++i)
            {
                if (secondIndividual.Card.Face < cards[i].Face)
                {
                    cards.Insert(i, secondIndividual.Card);
                    if (i <= cards.Count - 3)
                    {
                        //When board card index more then 4 as 1 card is not action
                        break;
                    }
                    else
                    {
                        //else both cards is nut
                        --nutRank;
                        break;
                    }
                }

                if (i == len-1)
                {
                    cards.Add(secondIndividual.Card);
                    --nutRank;
                    break;
                }
            }

            // Only the new card is counted here; the copied counts already cover the earlier
            // cards.
            if (secondIndividual.Card.Index > 1)
            {
                ++boardCount;
                if (secondIndividual.Card.Index > 4)
                {
                    ++backDoorCount;
                }
            }

            if (cards.Count > 4)
            {
                Type = IndividualTypes.Flush;
            }
        }

        public override List<Individual> MakeCross(Individual crossIndividual)
        {
            List<Individual> crossedIndividual = new List<Individual>();
            switch (crossIndividual.Type)
            {
                case IndividualTypes.Card:
                    CardIndividual cardIndividual = crossIndividual as CardIndividual;
                    Individual flushIndividual = _CrossCard(cardIndividual);

                    if (flushIndividual != null)
                    {
                        crossedIndividual.Add(flushIndividual);
                    }

                    break;
            }
            return crossedIndividual;
        }

        #region IComparable: Интерфейс к коллекциям

        public override int Fitness
        {
            get
            {
                int rank = 0;
                int scoreBeginIndex = (int)Type;

                if (Type == IndividualTypes.FlushDraw)
                {
                    scoreBeginIndex = 200;

                    // A draw of four or more cards holding at least one non-board card starts at
                    // 1600 instead of 200. A made flush starts at its Type value.
                    if (cards.Count > 3 && cards.Count-boardCount > 0)
                    {
                        scoreBeginIndex = 1600;
                    }
                }

                Card card = cards[cards.Count - 1];
                
                // With an ace on top and a deuce at the bottom, the loop checks that every card
                // except the ace runs in adjacent faces, e.g. 2-3-4-5-A. When it does, the five
                // rather than the ace counts as the top card.
                if (card.Face.Type == Face.FaceType.Ace && cards[0].Face.Type == Face.FaceType.Deuce)
                {
                    bool wheelStraight = true;
                    for (int i = 0, len = cards.Count; wheelStraight && i < len - 2; i++)
                    {
                        wheelStraight = cards[i].Face.ToPPLFace() + 1 == cards[i + 1].Face.ToPPLFace();
                    }
                    if (wheelStraight)
                    {
                        card = cards[cards.Count - 2];
                    }
                }

                // The score is start + 14 per card + the top card's ToPPLFace value. For example,
                // a three-card draw scores 200 + 42 + that face value.
                rank = scoreBeginIndex + (cards.Count * 14) + (int)card.Face.ToPPLFace();

                return rank;
            }
        }

        /// <summary>
        /// Проверяет гены на выживаемость
        /// </summary>
        public override bool IsDead
        {
            // Stays alive only while its Suit chromosome is set; _CrossCard clears it after a
            // successful cross.
            get { return !Chromosomes.Suit; }
        }
        #endregion IComparable: Для использования коллекций


        /// <summary>
        /// Этот метод используется, только для отладочных целей
        /// </summary>
        public override void Dump()
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (Type == IndividualTypes.FlushDraw)
            {
                stringBuilder.Append("Flush Draw: ");
            }
            else if (Type == IndividualTypes.Flush)
            {
                stringBuilder.Append("Flush: ");
            }

            foreach (Card card in cards)
            {
                stringBuilder.AppendFormat("{0}{1} ", card.Face.Symbol, card.Suit.Symbol);
            }
            Console.WriteLine(stringBuilder.ToString());
        }

        #region Properties

        public List<Card> Cards
        {
            get { return cards; }
        }

        public Suit Suit
        {
            get { return suit; }
        }

        public int NutRank
        {
            // The card-adding constructor can push nutRank below zero; it is reported as zero in
            // that case.
            get { return (nutRank >= 0) ? nutRank : 0; }
        }

        /// <summary>
        /// Count of board cards
        /// </summary>
        public int BoardCount
        {
            get { return boardCount; }
        }

        /// <summary>
        /// Draw is backdoor
        /// </summary>
        public bool IsBackDoor
        {
            // True only when exactly two of the counted cards have an index above 4.
            get { return backDoorCount == 2; }
        }

        /// <summary>
        /// Draw has more then one board cards
        /// </summary>
        public bool IsComplete
        {
            get { return cards.Count > 3; }
        }
        #endregion Properties

        #region Crossed FlushDraw methods

        private Individual _CrossCard(CardIndividual individual)
        {
            Individual newIndividual = null;

            // Both sides need their Suit chromosome, and the card must match this draw's suit. The
            // new individual extends a copy of this one, and both parents lose the chromosome, so
            // neither crosses on suit again.
            if (Chromosomes.Suit && individual.Chromosomes.Suit && individual.Card.Suit == suit)
            {
                newIndividual = new FlushDrawIndividual(this, individual);
                Chromosomes.Suit = false;
                individual.Chromosomes.Suit = false;
            }

            return newIndividual;
        }

        #endregion Crossed FlushDraw methods
    }
}
