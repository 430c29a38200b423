/*
 * Base class for pre-flop adapters. It holds the Genetic instance that subclasses read populations
 * from, and throws NullReferenceException if given null.
 */
using System;
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerProfile.Data.HandGroups;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    public class PreFlopHandGroupAdapter
    {
        protected Genetic genetic;

        public PreFlopHandGroupAdapter(Genetic genetic)
        {
            if (genetic == null)
            {
                throw new NullReferenceException();
            }

            this.genetic = genetic;
        }
    }
}
