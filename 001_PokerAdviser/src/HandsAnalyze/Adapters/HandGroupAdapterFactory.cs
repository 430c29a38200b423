/*
 * Picks which hand-group adapter to build for a Genetic object, based on the type of a dominant
 * individual. The preflop path looks only at the dominant of the player population and chooses a
 * pair, suited or offsuit adapter. The postflop path looks at the hand population and uses the
 * round to pick between the current and the resulting dominant. Draw types become a draw adapter
 * only when complete and before the river; otherwise they drop to the no-pair adapter. Each call
 * creates a new adapter, and both methods throw InvalidOperationException when genetic is null.
 */
using System;
using System.Collections.Generic;
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerProfile.Data;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    /// <summary>
    /// Обеспечивает создание экземпляров адаптеров в зависимости от доминантной популяции
    /// </summary>
    public class HandGroupAdapterFactory
    {
        /// <summary>
        /// Создает экземпляр адаптера <see cref="IPreFlopHandGroupAdapter"/>
        /// </summary>
        public IPreFlopHandGroupAdapter GetPreFlopAdapter(Genetic genetic)
        {
            IPreFlopHandGroupAdapter result = null;

            // A null genetic raises InvalidOperationException rather than ArgumentNullException,
            // so callers must catch that type.
            if (genetic == null)
            {
                throw new InvalidOperationException();
            }

            // Only the player population's dominant decides the preflop adapter; the hand
            // population is not read here.
            switch (genetic.PlayerPopulation.Dominant.Type)
            {
                case IndividualTypes.Pair:
                    result = new PreFlopPairHandGroupAdapter(genetic);
                    break;

                // FlushDraw and StraightFlush share the suited adapter, and every other type, Pair
                // aside, falls to the offsuit adapter.
                case IndividualTypes.FlushDraw:
                case IndividualTypes.StraightFlush:
                    result = new PreFlopSuitedHandGroupAdapter(genetic);
                    break;

                default:
                    result = new PreFlopOffSuitHandGroupAdapter(genetic);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Создает экземпляр адаптера <see cref="IHandGroupAdapter"/>
        /// </summary>
        public IHandGroupAdapter GetAdapter(Genetic genetic, RoundTypes round)
        {
            IHandGroupAdapter result = null;

            if (genetic == null)
            {
                throw new InvalidOperationException();
            }

            // On the river the resulting dominant is used, and on every other round the current
            // dominant; this one individual drives the whole switch below.
            GeneticHands.Individual individual = round == RoundTypes.River ? genetic.HandPopulation.ResultingDominant : genetic.HandPopulation.Dominant;

            switch (individual.Type)
            {
                case IndividualTypes.RoyalFlush:
                    result = new RoyalFlushHandGroupAdapter(genetic);
                    break;

                case IndividualTypes.StraightFlush:
                    result = new StraightFlushHandGroupAdapter(genetic, individual);
                    break;

                case IndividualTypes.Flush:
                    result = new FlushHandGroupAdapter(genetic, individual);
                    break;

                case IndividualTypes.FlushDraw:
                    // The cast depends on Type matching the runtime class, or it throws
                    // InvalidCastException. For example, a complete flush draw on the turn gets
                    // FlushDrawHandGroupAdapter, while the same draw on the river, or an
                    // incomplete one on the flop, gets NoPairHandGroupAdapter.
                    if(((GeneticHands.Individuals.FlushDrawIndividual)individual).IsComplete
                        && round != RoundTypes.River)
                    {
                        result = new FlushDrawHandGroupAdapter(genetic, individual);
                    }
                    else
                    {
                        result = new NoPairHandGroupAdapter(genetic);
                    }

                    break;

                case IndividualTypes.WheelStraight:
                    result = new WheelStraightHandGroupAdapter(genetic, individual);
                    break;

                case IndividualTypes.Straight:
                    result = new StraightHandGroupAdapter(genetic, individual);
                    break;

                case IndividualTypes.Trip:
                    result = new TripHandGroupAdapter(genetic, individual);
                    break;

                case IndividualTypes.Pair:

                    // For a pair, the individual comes from the pair subpopulation rather than the
                    // dominant, and exactly one pair must exist: zero or two pairs throw
                    // InvalidOperationException.
                    List<GeneticHands.Individual> subPopulation = genetic.HandPopulation.GetSubPopulation(IndividualTypes.Pair);
                    if (subPopulation.Count != 1)
                    {
                        throw new InvalidOperationException();
                    }
                    result = new PairHandGroupAdapter(genetic, subPopulation[0]);
                    break;

                case IndividualTypes.TwoPairs:
                    result = new TwoPairsHandGroupAdapter(genetic, individual);
                    break;

                case IndividualTypes.StraightFlushDraw:
                    result = new StraightFlushDrawHandGroupAdapter(genetic, individual);
                    break;

                case IndividualTypes.StraightDraw:
                    if(((GeneticHands.Individuals.StraightDrawIndividual)individual).IsComplete
                        && round != RoundTypes.River)
                    {
                        result = new StraightDrawHandGroupAdapter(genetic, individual);
                    }
                    else
                    {
                        result = new NoPairHandGroupAdapter(genetic);
                    }
                    break;

                case IndividualTypes.WheelStraightDraw:
                    if(((GeneticHands.Individuals.WheelStraightDrawIndividual)individual).IsComplete
                        && round != RoundTypes.River)
                    {
                        result = new WheelStraightDrawHandGroupAdapter(genetic, individual);
                    }
                    else
                    {
                        result = new NoPairHandGroupAdapter(genetic);
                    }
                    break;

                case IndividualTypes.Quad:
                    result = new QuadHandGroupAdapter(genetic, individual);
                    break;

                case IndividualTypes.FullHouse:
                    result = new FullHouseHandGroupAdapter(genetic, individual);
                    break;

                // Any type not listed above, including a plain high card, is treated as no pair.
                default:
                    result = new NoPairHandGroupAdapter(genetic);
                    break;
            }

            return result;
        }
    }
}
