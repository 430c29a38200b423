/*
 * Holds the cards of one hand in three populations and turns them into a hand group through an
 * adapter. AddCard puts every card into the hand population and also into either the board or the
 * player population. GetPreFlopHandGroup and GetHandGroup ask a new HandGroupAdapterFactory for an
 * adapter that reads these populations, so cards must be added before either is called. Reset
 * empties all three populations before the next hand.
 */
using System;
using PokerProfile.Data;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;
using PokerAdviser.HandsAnalyze.Adapters;

namespace  PokerAdviser.HandsAnalyze.GeneticHands
{
    public class Genetic
    {
        #region Variables

        private Population playerPopulation = new Population();
        private Population handPopulation = new Population();
        private Population boardPopulation = new Population();

        #endregion

        #region Public Methods

        public void AddCard(Card card, bool isBoardCard)
        {
            if (card == null)
            {
                throw new ArgumentNullException("card");
            }

            // Every card goes into the hand population, so it always holds the union of the board
            // and player populations.
            handPopulation.AddCard(card);

            if (isBoardCard)
            {
                boardPopulation.AddCard(card);
            }
            else
            {
                playerPopulation.AddCard(card);
            }
        }

        public void Reset()
        {
            handPopulation.Reset();
            boardPopulation.Reset();
            playerPopulation.Reset();
        }

        public PreFlopHandGroup GetPreFlopHandGroup()
        {
            PreFlopHandGroup handGroup = null;

            // A new factory is built on each call, and a null adapter turns into an
            // ApplicationException rather than a null result.
            IPreFlopHandGroupAdapter adapter = new HandGroupAdapterFactory().GetPreFlopAdapter(this);

            if (adapter == null)
            {
                throw new ApplicationException("Hand group not found");
            }

            handGroup = adapter.GetHandGroup();

            return handGroup;
        }

        public HandGroup GetHandGroup(RoundTypes round)
        {
            HandGroup handGroup = null;

            // The factory picks the adapter from this object's populations and the round, and the
            // same round is then passed to the adapter.
            IHandGroupAdapter adapter = new HandGroupAdapterFactory().GetAdapter(this, round);

            if (adapter == null)
            {
                throw new ApplicationException("Hand group not found");
            }

            handGroup = adapter.GetHandGroup(round);

            return handGroup;
        }

        #endregion

        #region Properties

        public Population HandPopulation
        {
            get { return handPopulation; }
        }

        public Population BoardPopulation
        {
            get { return boardPopulation; }
        }

        public Population PlayerPopulation
        {
            get { return playerPopulation; }
        }

        #endregion
    }
}
