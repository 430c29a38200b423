/*
 * Tracks the cards dealt in a hand, forwards each one to a Genetic instance and derives the
 * betting round from the card count. The pre-flop group is available only in PreFlop, and the
 * post-flop group only in later rounds; otherwise null is returned. Reset clears the cards, the
 * round and the genetic state before the next hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerProfile.Data;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;

namespace PokerAdviser.HandsAnalyze
{
    internal class HandsAnalyzer
    {
        private List<Card> cards = new List<Card>();
        private RoundTypes round = RoundTypes.Start;
        
        private Genetic genetic = new Genetic();

        public HandGroup HandGroup
        {
            get
            {
                HandGroup handGroup = null;

                // Relies on the RoundTypes order placing Flop, Turn and River after PreFlop.
                if (this.round > RoundTypes.PreFlop)
                {
                    handGroup = this.genetic.GetHandGroup(this.round);
                }
                
                return handGroup;
            }
        }

        public PreFlopHandGroup PreFlopHandGroup
        {
            get
            {
                PreFlopHandGroup handGroup = null;

                if (this.round == RoundTypes.PreFlop && this.genetic != null)
                {
                    handGroup = this.genetic.GetPreFlopHandGroup();
                }

                return handGroup;
            }
        }

        public RoundTypes Round
        {
            get
            {
                return this.round;
            }
        }

        public int CardsCount
        {
            get
            {
                return this.cards.Count;
            }
        }

        public void Reset()
        {
            this.round = RoundTypes.Start;
            this.cards.Clear();

            this.genetic.Reset();
        }

        public void AddCard(Card card)
        {
            this.cards.Add(card);
            // Index is the zero-based position in the deal. The flag passed to Genetic is false
            // for the first two cards and true from the third card on.
            card.Index = this.cards.Count - 1;

            this.genetic.AddCard(card, (card.Index > 1));

            // The round follows the card count: the second card sets PreFlop, the fifth Flop, the
            // sixth Turn and the seventh River. Any other index leaves the round unchanged.
            switch (card.Index)
            {
                case 1:
                    this.round = RoundTypes.PreFlop;
                    break;
                case 4:
                    this.round = RoundTypes.Flop;
                    break;
                case 5:
                    this.round = RoundTypes.Turn;
                    break;
                case 6:
                    this.round = RoundTypes.River;
                    break;
            }
        }
    }
}
