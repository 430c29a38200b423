/*
 * Maps a four-of-a-kind hand to a HandGroup for the flop, turn or river. Each round's candidate
 * list is loaded once into a static field on first construction and shared by all instances.
 * GetHandGroup copies the list for the round, filters it by board cards, and, when that filter
 * narrows it but leaves more than one, ranks the fifth card with the kicker filter before taking
 * the first group left. The kicker rank comes from the highest-indexed card in the population's
 * sorted cards whose face differs from the quad.
 */
using System.Collections.Generic;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;
using PokerProfile.Data;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    public class QuadHandGroupAdapter : HandGroupAdapter, IHandGroupAdapter
    {
        /// <summary>
        /// Shared by every instance and filled only when still null, so later constructions reuse
        /// the first provider result.
        /// </summary>
        private static List<HandGroup> handGroupsFlop;
        private static List<HandGroup> handGroupsTurn;
        private static List<HandGroup> handGroupsRiver;
        private QuadIndividual individual;

        public QuadHandGroupAdapter(Genetic genetic, Individual individual)
            : base(genetic)
        {
            // The `as` cast yields null for any individual that is not a QuadIndividual; only its
            // Face is read, in the kicker filter.
            this.individual = individual as QuadIndividual;
            if (handGroupsFlop == null)
            {
                handGroupsFlop = HandGroupsProvider.Instance.GetFlopHandGroups(HandGroup.HandCardsGroups.OnePairFirstCard | HandGroup.HandCardsGroups.AnyCardSecond);
            }

            if (handGroupsTurn == null)
            {
                handGroupsTurn = HandGroupsProvider.Instance.GetTurnHandGroups(HandGroup.HandCardsGroups.OnePairFirstCard | HandGroup.HandCardsGroups.AnyCardSecond);
            }

            if (handGroupsRiver == null)
            {
                handGroupsRiver = HandGroupsProvider.Instance.GetRiverHandGroups(HandGroup.HandCardsGroups.OnePairFirstCard | HandGroup.HandCardsGroups.AnyCardSecond);
            }
        }

        /// <summary>
        /// Works out a kicker rank from the cards outside the quad and hands it to the base filter
        /// together with the list. If no such card exists, the rank stays NotRelevant.
        /// </summary>
        protected int ApplyKickerFilter(ref List<HandGroup> handGroups)
        {
            HandGroup.Kickers kickers = HandGroup.Kickers.NotRelevant;
            // The scans below go from the last index backward and stop at the first face that
            // differs from the quad's face.
            List<Card> restCards = genetic.HandPopulation.FaceSortedCards;
            if (individual.Face == Face.Ace)
            {
                Card kickerCard = null;
                int count = restCards.Count;
                // The `i < count` test is always true here, so the loop ends only on a match or
                // when i drops below zero.
                for (int i = count - 1; i >= 0 && i < count; i--)
                {
                    if (restCards[i].Face != Face.Ace)
                    {
                        kickerCard = restCards[i];
                        
                        break;
                    }
                }

                if (kickerCard != null)
                {
                    // With quad aces, a king kicker is good, a queen is normal, and anything lower
                    // is bad.
                    if (kickerCard.Face == Face.King)
                    {
                        kickers = HandGroup.Kickers.GoodKicker;
                    }
                    else if (kickerCard.Face == Face.Queen)
                    {
                        kickers = HandGroup.Kickers.NormalKicker;
                    }
                    else
                    {
                        kickers = HandGroup.Kickers.BadKicker;
                    }
                }
            }
            else if (individual.Face == Face.King)
            {
                // With quad kings, an ace kicker is good, a queen is normal, and anything else is
                // bad.
                Card kickerCard = null;
                int count = restCards.Count;
                for (int i = count - 1; i >= 0 && i < count; i--)
                {
                    if (restCards[i].Face != Face.King)
                    {
                        kickerCard = restCards[i];
                        break;
                    }
                }

                if (kickerCard != null)
                {
                    if (kickerCard.Face == Face.Ace)
                    {
                        kickers = HandGroup.Kickers.GoodKicker;
                    }
                    else if (kickerCard.Face == Face.Queen)
                    {
                        kickers = HandGroup.Kickers.NormalKicker;
                    }
                    else
                    {
                        kickers = HandGroup.Kickers.BadKicker;
                    }
                }
            }
            else
            {
                Card kickerCard = null;
                int count = restCards.Count;
                for (int i = count - 1; i >= 0 && i < count; i--)
                {
                    // For any other quad, an ace kicker is good, a king is normal, and the rest
                    // are bad. For example, with quad sevens and a list ending 2, K, 7, 7, 7, 7,
                    // the sevens are skipped, K is found, and NormalKicker results.
                    if (restCards[i].Face != individual.Face)
                    {
                        kickerCard = restCards[i];
                        break;
                    }
                }

                if (kickerCard != null)
                {
                    if (kickerCard.Face == Face.Ace)
                    {
                        kickers = HandGroup.Kickers.GoodKicker;
                    }
                    else if (kickerCard.Face == Face.King)
                    {
                        kickers = HandGroup.Kickers.NormalKicker;
                    }
                    else
                    {
                        kickers = HandGroup.Kickers.BadKicker;
                    }
                }
            }

            return base.ApplyKickerFilter(kickers, ref handGroups);
        }
        #region IHandGroupAdapter Members

        public HandGroup GetHandGroup(RoundTypes round)
        {
            HandGroup result = null;
            // The round's list is copied because both filters take the list by ref, so the shared
            // static list is left untouched.
            List<HandGroup> localGroups = new List<HandGroup>();
            switch (round)
            {
                case RoundTypes.Flop:
                    localGroups.AddRange(handGroupsFlop);
                    break;
                case RoundTypes.Turn:
                    localGroups.AddRange(handGroupsTurn);
                    break;
                case RoundTypes.River:
                    localGroups.AddRange(handGroupsRiver);
                    // Any other round adds nothing, and the indexing below then throws
                    // ArgumentOutOfRangeException.
                    break;
            }
            
            int originalCount = localGroups.Count;

            int filteredCount = ApplyBoardCardFilter(ref localGroups);
            // The kicker filter runs only when the count returned by the board filter differs from
            // the starting count and is above one. For example, 6 groups filtered to 2 use
            // kickers, but 6 to 1 or 6 to 6 do not.
            if (originalCount != filteredCount && filteredCount > 1)
            {
                ApplyKickerFilter(ref localGroups);
            }
            
            // The first remaining group is the answer, so the order of the provider's lists
            // decides ties.
            result = localGroups[0];

            return result;
        }

        #endregion
    }
    
}
