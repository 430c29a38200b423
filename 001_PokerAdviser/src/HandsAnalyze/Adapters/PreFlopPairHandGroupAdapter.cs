/*
 * Finds the pre-flop pair hand group whose face matches the first pair individual in the hand
 * population. The pair groups are loaded once from HandGroupsProvider into a static list on first
 * construction. Each lookup then scans that list in order.
 */
using System;
using System.Collections.Generic;
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;

namespace PokerAdviser.HandsAnalyze.Adapters
{
    public class PreFlopPairHandGroupAdapter : PreFlopHandGroupAdapter, IPreFlopHandGroupAdapter
    {
        private static List<PreFlopHandGroup> handGroups;

        public PreFlopPairHandGroupAdapter(Genetic genetic)
            : base(genetic)
        {
            // The list is shared by every instance and loaded only while it is still null, so
            // later constructions reuse it.
            if (handGroups == null)
            {
                handGroups = HandGroupsProvider.Instance.GetPreFlopHandGroups(PreFlopHandGroup.GroupType.Pair);
            }
        }

        private PreFlopHandGroup GetHandGroup(Face face)
        {
            PreFlopHandGroup handGroup = null;

            foreach (PreFlopHandGroup currentHandGroup in handGroups)
            {
                // The first match wins; if no group has this face, the method returns null.
                if (currentHandGroup.FirstFace == face.Type)
                {
                    handGroup = currentHandGroup;
                    break;
                }
            }

            return handGroup;
        }

        public PreFlopHandGroup GetHandGroup()
        {
            PreFlopHandGroup handGroup = null;
            List<Individual> individuals = this.genetic.HandPopulation.GetSubPopulation(IndividualTypes.Pair);
            // Only element 0 is used, so the sub-population must hold at least one PairIndividual
            // first.
            handGroup = GetHandGroup((individuals[0] as PairIndividual).Face);

            return handGroup;
        }
    }
}
