/*
 * Models straight draws and made straights as individuals in the genetic hand search. Each is a
 * run of cards kept lowest face first, with board and backdoor counts and a nut flag. Draws start
 * from two card individuals and grow through MakeCross, which joins them with an adjacent card,
 * with another straight draw that touches or overlaps at one end, or with a wheel draw below them.
 * Each cross clears the matching chromosome on both parents. Five or more cards turn the type into
 * Straight unless the draw is inside. InsideStraightDrawIndividual fixes the type at StraightDraw
 * and crosses with nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PokerProfile.Data.Cards;

namespace PokerAdviser.HandsAnalyze.GeneticHands.Individuals
{
    public class StraightDrawIndividual : Individual
    {
        protected bool isNut;
        protected int boardCount;
        protected int backDoorCount;
        protected List<Card> cards = new List<Card>();

        /// <summary>
        /// Leaves every count at zero and isNut false; subclasses that use it fill cards
        /// themselves.
        /// </summary>
        protected StraightDrawIndividual() : base(IndividualTypes.StraightDraw)
        {
        }

        public StraightDrawIndividual(CardIndividual firstIndividual, CardIndividual secondIndividual) : this()
        {
            // The draw is nut when neither card is a board card, or when the higher card is an ace
            // with an index below 2. Indices above 1 count as board cards, and indices above 4
            // also count as backdoor cards.
            isNut = firstIndividual.Card.Index < 2 && secondIndividual.Card.Index < 2;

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

            if (firstIndividual.Card.Face > secondIndividual.Card.Face)
            {
                if (firstIndividual.Card.Face == Face.Ace && firstIndividual.Card.Index < 2)
                {
                    isNut = true;
                }
                cards.Add(secondIndividual.Card);
                cards.Add(firstIndividual.Card);
            }
            else
            {
                if (secondIndividual.Card.Face == Face.Ace && secondIndividual.Card.Index < 2)
                {
                    isNut = true;
                }
                cards.Add(firstIndividual.Card);
                cards.Add(secondIndividual.Card);
            }
        }

        /// <summary>
        /// Extends a draw by one card. The card is appended if its face is above the draw's lowest,
        /// otherwise it goes in front. isNut is copied from the source only in the front case and
        /// stays false when the card is appended.
        /// </summary>
        public StraightDrawIndividual(StraightDrawIndividual firstIndividual, CardIndividual secondIndividual) : this()
        {
            this.boardCount = firstIndividual.BoardCount;
            this.backDoorCount = firstIndividual.BackDoorCount;

            cards.Clear();
            cards.AddRange(firstIndividual.cards);

            // A null card or a null first card leaves the copied cards and counts unchanged.
            if (secondIndividual.Card != null && firstIndividual.cards[0] != null)
            {
                if (secondIndividual.Card.Face > firstIndividual.cards[0].Face)
                {
                    cards.Add(secondIndividual.Card);
                }
                else
                {
                    cards.Insert(0, secondIndividual.Card);
                    isNut = firstIndividual.isNut;
                }

                if (secondIndividual.Card.Index > 1)
                {
                    ++boardCount;
                    if (secondIndividual.Card.Index > 4)
                    {
                        ++backDoorCount;
                    }
                }
            }

            // IsInside is virtual, so during the base constructor an InsideStraightDrawIndividual
            // already answers true and never becomes Straight here.
            if (!IsInside && cards.Count > 4)
            {
                Type = IndividualTypes.Straight;
            }
        }

        /// <summary>
        /// Joins two runs by plain concatenation, first then second, so the lower run is passed
        /// first. The counts add up and isNut comes from the upper run.
        /// </summary>
        public StraightDrawIndividual(StraightDrawIndividual firstIndividual, StraightDrawIndividual secondIndividual) : this()
        {
            boardCount = firstIndividual.boardCount + secondIndividual.boardCount;
            backDoorCount = firstIndividual.backDoorCount + secondIndividual.backDoorCount;
            isNut = secondIndividual.isNut;

            cards.Clear();
            cards.AddRange(firstIndividual.cards);
            cards.AddRange(secondIndividual.cards);

            if (!IsInside && cards.Count > 4)
            {
                Type = IndividualTypes.Straight;
            }
        }

        /// <summary>
        /// Builds from a ready list, kept in the given order without sorting.
        /// </summary>
        public StraightDrawIndividual(List<Card> cards) : this()
        {
            this.cards.Clear();
            this.cards.AddRange(cards);

            // Every card in the list, the first included, is counted as a board or backdoor card.
            for (int i = 0, len = cards.Count; i < len; ++i)
            {
                if (cards[i].Index > 1)
                {
                    ++boardCount;
                    if (cards[i].Index > 4)
                    {
                        ++backDoorCount;
                    }
                }
            }

            if (!IsInside && this.cards.Count > 4)
            {
                Type = IndividualTypes.Straight;
            }
            
            // Nut when the highest card is an ace with an index below 2.
            if (this.cards[this.cards.Count-1].Index < 2 && this.cards[this.cards.Count - 1].Face == Face.Ace)
            {
                this.isNut = true;
            }
        }

        /// <summary>
        /// Returns at most one new individual; any other crossing type gives an empty list.
        /// </summary>
        public override List<Individual> MakeCross(Individual crossIndividual)
        {
            List<Individual> crossedIndividual = new List<Individual>();

            switch (crossIndividual.Type)
            {
                case IndividualTypes.Card:
                    CardIndividual cardIndividual = crossIndividual as CardIndividual;
                    Individual straightDrawIndividual = _CrossCard(cardIndividual);
                    
                    if (straightDrawIndividual != null)
                    {
                        crossedIndividual.Add(straightDrawIndividual);
                    }
                    break;
                case IndividualTypes.StraightDraw:
                case IndividualTypes.Straight:
                    straightDrawIndividual = _CrossStraightDraw(crossIndividual as StraightDrawIndividual);
                   
                    if (straightDrawIndividual != null)
                    {
                        crossedIndividual.Add(straightDrawIndividual);
                    }
                    break;
                case IndividualTypes.WheelStraightDraw:
                case IndividualTypes.WheelStraight:
                    straightDrawIndividual = _CrossWheelStraightDraw(crossIndividual as WheelStraightDrawIndividual);
                    if (straightDrawIndividual != null)
                    {
                        crossedIndividual.Add(straightDrawIndividual);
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

                // Same scheme as the flush draw: 200, or 1600 for four or more cards with at least
                // one non-board card, plus 14 per card and the top face value. For example, a
                // four-card draw with one non-board card scores 1600 + 56 + the top face. A null
                // top card leaves the score at 0.
                if (Type == IndividualTypes.StraightDraw)
                {
                    scoreBeginIndex = 200;
                    
                    if (cards.Count > 3 && cards.Count - boardCount > 0)
                    {
                        scoreBeginIndex = 1600;
                    }
                }

                Card card = cards[cards.Count - 1];
                if (card != null)
                {
                    rank = scoreBeginIndex + (cards.Count * 14) + (int)card.Face.ToPPLFace();
                }

                return rank;
            }
        }

        /// <summary>
        /// Проверяет гены на выживаемость
        /// </summary>
        public override bool IsDead
        {
            // Dead once a cross has cleared its Straight chromosome.
            get { return !Chromosomes.Straight; }
        }

        #endregion IComparable: Интерфейс к коллекциям

        /// <summary>
        /// Дампит информацию
        /// </summary>
        public override void Dump()
        {
            StringBuilder stringBuilder = new StringBuilder();
            
            if (Type == IndividualTypes.StraightDraw)
            {
                stringBuilder.Append("Straight Draw: ");
            }
            else if (Type == IndividualTypes.Straight)
            {
                stringBuilder.Append("Straight: ");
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

        public bool IsNut
        {
            get { return isNut; }
        }

        /// <summary>
        /// Count of board cards
        /// </summary>
        public int BoardCount
        {
            get { return boardCount; }
        }

        /// <summary>
        /// Count of backdoor cards
        /// </summary>
        public int BackDoorCount
        {
            get { return backDoorCount; }
        }

        /// <summary>
        /// Draw is backdoor
        /// </summary>
        public bool IsBackDoor
        {
            // True when exactly two counted cards have an index above 4.
            get { return backDoorCount == 2; }
        }

        /// <summary>
        /// Draw has more then one board cards
        /// </summary>
        public bool IsComplete
        {
            get { return cards.Count > 3; }
        }

        public bool IsBottomEnded
        {
            // True when the highest card is an ace.
            get { return cards[cards.Count -1].Face == Face.Ace; }
        }

        /// <summary>
        /// Is inside draw (not outside)
        /// </summary>
        public virtual bool IsInside
        {
            get { return false; }
        }
        
        #endregion Properties

        #region Crossed StraightDraw methods

        private Individual _CrossCard(CardIndividual individual)
        {
            Individual newIndividual = null;

            if (Chromosomes.Straight && individual.Chromosomes.Straight)
            {
                // The card must sit one face below the lowest card or one face above the highest,
                // e.g. a 6 or a 9 next to 7-8.
                if (individual.Card.Face.ToPPLFace() == cards[0].Face.ToPPLFace() - 1 || 
                    individual.Card.Face.ToPPLFace() == cards[cards.Count - 1].Face.ToPPLFace() + 1)
                {
                    newIndividual = new StraightDrawIndividual(this, individual);
                    Chromosomes.Straight = false;
                    individual.Chromosomes.Straight = false;
                }
            }

            // This check runs even after the straight cross above. When both hold, the wheel draw
            // replaces the first result and both chromosome pairs end up cleared.
            if (Chromosomes.WheelStraight && individual.Chromosomes.WheelStraight && individual.Card.IsWheelStraight(cards[0]))
            {
                newIndividual = new WheelStraightDrawIndividual(this, individual);
                Chromosomes.WheelStraight = false;
                individual.Chromosomes.WheelStraight = false;
            }

            return newIndividual;
        }

        private Individual _CrossStraightDraw(StraightDrawIndividual individual)
        {
            Individual newIndividual = null;

            if (Chromosomes.Straight && individual.Chromosomes.Straight)
            {
                // Case one: this run starts one face above the other's top, e.g. 7-8 on 5-6 gives
                // 5-6-7-8. The other's second-highest card must not share this run's lowest face.
                if (cards[0].Face.ToPPLFace() == individual.cards[individual.cards.Count - 1].Face.ToPPLFace() + 1 && 
                    cards[0].Face != individual.cards[individual.cards.Count - 2].Face)
                {
                    newIndividual = new StraightDrawIndividual(individual, this);
                    Chromosomes.Straight = false;
                    individual.Chromosomes.Straight = false;                        
                }
                else if (cards[0].Face == individual.cards[individual.cards.Count - 1].Face)
                {
                    // Case two: the runs share one face at the join, e.g. 6-7 on 5-6. This run's
                    // duplicate lowest card is removed from its own list before the merge, so this
                    // individual changes too.
                    cards.RemoveAt(0);
                    newIndividual = new StraightDrawIndividual(individual, this);
                    Chromosomes.Straight = false;
                    individual.Chromosomes.Straight = false;
                }
                else if (cards[cards.Count - 1].Face.ToPPLFace() == individual.cards[0].Face.ToPPLFace() - 1 && 
                         cards[cards.Count - 2].Face != individual.cards[0].Face)
                {
                    // Cases three and four mirror the first two with this run below the other one,
                    // so this run is passed first.
                    newIndividual = new StraightDrawIndividual(this, individual);
                    Chromosomes.Straight = false;
                    individual.Chromosomes.Straight = false;
                }
                else if (cards[cards.Count - 1].Face == individual.cards[0].Face)
                {
                    cards.RemoveAt(cards.Count - 1);
                    newIndividual = new StraightDrawIndividual(this, individual);
                    Chromosomes.Straight = false;
                    individual.Chromosomes.Straight = false;
                }
            }

            return newIndividual;
        }

        private Individual _CrossWheelStraightDraw(WheelStraightDrawIndividual individual)
        {
            Individual newIndividual = null;

            // The check and the clearing both use the WheelStraight chromosomes, so the two cross
            // only once.
            if (Chromosomes.WheelStraight && individual.Chromosomes.WheelStraight && 
                cards[0].Face.ToPPLFace() == individual.Cards[individual.Cards.Count-1].Face.ToPPLFace() + 1)
            {
                // The wheel draw is passed first because this run lies directly above its highest
                // card.
                newIndividual = new WheelStraightDrawIndividual(individual, this);
                Chromosomes.WheelStraight = false;
                individual.Chromosomes.WheelStraight = false;
            }

            return newIndividual;
        }

        #endregion Crossed StraightDraw methods
    }

    /// <summary>
    /// Страит с внутренним дроя
    /// </summary>    
    public class InsideStraightDrawIndividual : StraightDrawIndividual
    {
        /// <summary>
        /// Builds like the base class, then forces the type back to StraightDraw.
        /// </summary>
        public InsideStraightDrawIndividual(StraightDrawIndividual firstIndividual, CardIndividual secondIndividual) : base(firstIndividual, secondIndividual)
        {
            Type = IndividualTypes.StraightDraw;
        }

        public InsideStraightDrawIndividual(StraightDrawIndividual firstIndividual, StraightDrawIndividual secondIndividual) : base(firstIndividual, secondIndividual)
        {
            Type = IndividualTypes.StraightDraw;
        }

        /// <summary>
        /// These two constructors use the protected base constructor, so the counts stay zero and
        /// isNut stays false; cards are appended without sorting.
        /// </summary>
        public InsideStraightDrawIndividual(WheelStraightDrawIndividual firstIndividual, CardIndividual secondIndividual)
        {
            cards.AddRange(firstIndividual.Cards);
            cards.Add(secondIndividual.Card);
            Type = IndividualTypes.StraightDraw;
        }

        public InsideStraightDrawIndividual(WheelStraightDrawIndividual firstIndividual, StraightDrawIndividual secondIndividual)
        {
            cards.AddRange(firstIndividual.Cards);
            // Adds cards from the start of the second draw until five are held. For example, a
            // 3-card wheel draw plus a 4-card draw takes the first 2 cards of that draw.
            for (int i = 0, k = cards.Count; i < 5-k && i < secondIndividual.Cards.Count; ++i)
            {
                cards.Add(secondIndividual.Cards[i]);
            }
            Type = IndividualTypes.StraightDraw;
        }

        /// <summary>
        /// Always returns an empty list, so inside draws never grow.
        /// </summary>
        public override List<Individual> MakeCross(Individual crossIndividual)
        {
            List<Individual> crossedIndividual = new List<Individual>();
            return crossedIndividual;
        }

        /// <summary>
        /// Draw is inside
        /// </summary>
        public override bool IsInside
        {
            get { return true; }
        }
    }
}
