/*
 * Picks the hand group for a straight-flush draw by narrowing cached weak and medium player group
 * lists. The per-street static lists are loaded on first construction. GetHandGroup filters a copy
 * of the round's list by board, then by draw shape, then by the draw's card flags, and returns the
 * first group left.
 */
using System.Collections.Generic;


using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;

using PokerProfile.Data;
using PokerProfile.Data.HandGroups;

namespace PokerAdviser.HandsAnalyze.Adapters
{
	public class StraightFlushDrawHandGroupAdapter : HandGroupAdapter, IHandGroupAdapter
	{
		static private List<HandGroup> handGroupsFlop = null;
		static private List<HandGroup> handGroupsTurn = null;
		static private List<HandGroup> handGroupsRiver = null;

		private StraightFlushIndividual individual = null;

		public StraightFlushDrawHandGroupAdapter(Genetic genetic, Individual individual)
			: base(genetic)
		{
			this.individual = individual as StraightFlushIndividual;

			if (handGroupsFlop == null)
			{
				handGroupsFlop = HandGroupsProvider.Instance.GetFlopHandGroups(HandGroup.HandCardsGroups.WeakPlayer | HandGroup.HandCardsGroups.MediumPlayer);
			}

			if (handGroupsTurn == null)
			{
				handGroupsTurn = HandGroupsProvider.Instance.GetTurnHandGroups(HandGroup.HandCardsGroups.WeakPlayer | HandGroup.HandCardsGroups.MediumPlayer);
			}

			if (handGroupsRiver == null)
			{
				handGroupsRiver = HandGroupsProvider.Instance.GetRiverHandGroups(HandGroup.HandCardsGroups.WeakPlayer | HandGroup.HandCardsGroups.MediumPlayer);
			}
		}

		/// <summary>
		/// Overload with no card argument: it always filters by this individual's cards, through
		/// the base class's draw-specific flag filter.
		/// </summary>
		protected int ApplyCardsFlagFilter(ref List<HandGroup> handGroups)
		{
			return base.ApplyDrawCardsFlagFilter(individual.Cards, ref handGroups);
		}

		/// <summary>
		/// An inside draw takes precedence over a bottom-ended one, and any other draw is graded
		/// WeakPlayerEnded.
		/// </summary>
		protected override int ApplyHandCardFilter(ref List<HandGroup> handGroups)
		{
			HandGroup.Hands hand = HandGroup.Hands.Weak;

			if (individual.IsInside)
			{
				hand = HandGroup.Hands.WeakPlayerEndedInside;
			}
			else if (individual.IsBottomEnded)
			{
				hand = HandGroup.Hands.WeakPlayerEndedBottom;
			}
			else
			{
				hand = HandGroup.Hands.WeakPlayerEnded;
			}

			return ApplyHandCardFilter(hand, ref handGroups);
		}

		public HandGroup GetHandGroup(RoundTypes round)
		{
			HandGroup handGroup = null;
			List<HandGroup> curHandGroups = new List<HandGroup>();

			switch (round)
			{
					case RoundTypes.Flop:
					curHandGroups.AddRange(handGroupsFlop);
					break;

					case RoundTypes.Turn:
					curHandGroups.AddRange(handGroupsTurn);
					break;

					case RoundTypes.River:
					curHandGroups.AddRange(handGroupsRiver);
					break;
			}

			int currentCount = 0;
			// Holds the count from before the board filter, whose result is discarded. The check
			// below therefore sees whether the board and draw-shape filters together narrowed the
			// list.
			int previousCount = curHandGroups.Count;
			ApplyBoardCardFilter(ref curHandGroups);
			currentCount = ApplyHandCardFilter(ref curHandGroups);
			if (previousCount != currentCount && currentCount > 1)
			{
				previousCount = currentCount;
				currentCount = ApplyCardsFlagFilter(ref curHandGroups);
			}

			handGroup = curHandGroups[0];

			return handGroup;
		}
	}
}
