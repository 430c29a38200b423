/*
 * Picks the single hand group that describes a paired hand by narrowing a cached list of groups
 * with a chain of filters. The constructor loads flop, turn and river group lists into static
 * fields on first use, and every later instance shares them. GetHandGroup copies the list for the
 * round and runs the base class's board, hand, kicker, card-flag and flush or straight filters on
 * it. The hand and kicker grades come from comparing the pair's face with the board population's
 * max and middle faces and with the player's own cards. The first group left after filtering is
 * the answer.
 */
using System;
using System.Collections.Generic;


using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;

using PokerProfile.Data;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;

namespace PokerAdviser.HandsAnalyze.Adapters
{
	public class PairHandGroupAdapter : HandGroupAdapter, IHandGroupAdapter
	{
		/// <summary>
		/// Filled on the first construction and then reused by all later instances. Each list holds
		/// the weak, medium and strong player groups for one street.
		/// </summary>
		static private List<HandGroup> handGroupsFlop = null;
		static private List<HandGroup> handGroupsTurn = null;
		static private List<HandGroup> handGroupsRiver = null;

		/// <summary>
		/// Null when the constructor receives an individual that is not a PairIndividual, because
		/// the cast uses as.
		/// </summary>
		private PairIndividual individual = null;

		public PairHandGroupAdapter(Genetic genetic, Individual individual)
			: base(genetic)
		{
			this.individual = individual as PairIndividual;

			if (handGroupsFlop == null)
			{
				handGroupsFlop = HandGroupsProvider.Instance.GetFlopHandGroups(HandGroup.HandCardsGroups.WeakPlayer | HandGroup.HandCardsGroups.MediumPlayer | HandGroup.HandCardsGroups.StrongPlayer);
			}

			if (handGroupsTurn == null)
			{
				handGroupsTurn = HandGroupsProvider.Instance.GetTurnHandGroups(HandGroup.HandCardsGroups.WeakPlayer | HandGroup.HandCardsGroups.MediumPlayer | HandGroup.HandCardsGroups.StrongPlayer);
			}

			if (handGroupsRiver == null)
			{
				handGroupsRiver = HandGroupsProvider.Instance.GetRiverHandGroups(HandGroup.HandCardsGroups.WeakPlayer | HandGroup.HandCardsGroups.MediumPlayer | HandGroup.HandCardsGroups.StrongPlayer);
			}
		}

		/// <summary>
		/// Grades the pair. When both cards have Index below 2, a pair at or above the board's
		/// MaxFace is ranked by its own face, with Ace highest and anything below Ten graded
		/// MediumPlayerWeak. Otherwise the grade depends only on whether the face reaches the
		/// board's max or middle face. For example, a pair of kings with both Index values under 2,
		/// against a board whose MaxFace is a queen, gives StrongPlayerMedium.
		/// </summary>
		protected override int ApplyHandCardFilter(ref List<HandGroup> handGroups)
		{
			HandGroup.Hands hand = HandGroup.Hands.Weak;

			if (individual.Cards[0].Index < 2 && individual.Cards[1].Index < 2)
			{
				if (genetic.BoardPopulation.MaxFace <= individual.Face)
				{
					switch (individual.Face.Type)
					{
							case Face.FaceType.Ace:
							hand = HandGroup.Hands.StrongPlayerStrong;
							break;

							case Face.FaceType.King:
							hand = HandGroup.Hands.StrongPlayerMedium;
							break;

							case Face.FaceType.Queen:
							hand = HandGroup.Hands.StrongPlayerWeak;
							break;

							case Face.FaceType.Jack:
							hand = HandGroup.Hands.MediumPlayerStrong;
							break;

							case Face.FaceType.Ten:
							hand = HandGroup.Hands.MediumPlayerMedium;
							break;

							default:
							hand = HandGroup.Hands.MediumPlayerWeak;
							break;
					}
				}
				else if (genetic.BoardPopulation.MiddleFace <= individual.Face)
				{
					hand = HandGroup.Hands.WeakPlayerStrong;
				}
				else
				{
					hand = HandGroup.Hands.WeakPlayerWeak;
				}
			}
			else
			{
				if (genetic.BoardPopulation.MaxFace <= individual.Face)
				{
					hand = HandGroup.Hands.WeakPlayerMedium;
				}
				else if (genetic.BoardPopulation.MiddleFace <= individual.Face)
				{
					hand = HandGroup.Hands.WeakPlayerStrong;
				}
				else
				{
					hand = HandGroup.Hands.WeakPlayerWeak;
				}
			}

			return ApplyHandCardFilter(hand, ref handGroups);
		}

		/// <summary>
		/// Grades the kicker only when the pair reaches the board's MiddleFace; below that the
		/// kicker stays Weak. It reads handGroups[0].Board, so the list must not be empty and
		/// should already have passed the board filter.
		/// </summary>
		protected int ApplyKickerFilter(ref List<HandGroup> handGroups)
		{
			HandGroup.Kickers kicker = HandGroup.Kickers.Weak;

			if (genetic.BoardPopulation.MiddleFace <= individual.Face)
			{
				Face face = Face.Joker;
				int individualFaceCount = 0;
				List<Card> playerCards = genetic.PlayerPopulation.Cards;

				// On a paired board the kicker is the first player card, checked in order, whose
				// face is below the player's MaxFace. If neither card qualifies, face stays
				// Face.Joker.
				if (handGroups[0].Board == HandGroup.BoardCards.Pair)
				{
					if (playerCards[0].Face < genetic.PlayerPopulation.MaxFace)
					{
						face = playerCards[0].Face;
					}
					else if (playerCards[1].Face < genetic.PlayerPopulation.MaxFace)
					{
						face = playerCards[1].Face;
					}

					switch (face.Type)
					{
							case Face.FaceType.Ace:
							kicker = HandGroup.Kickers.StrongAce;
							break;

							case Face.FaceType.King:
							kicker = HandGroup.Kickers.StrongKing;
							break;

							case Face.FaceType.Queen:
							kicker = HandGroup.Kickers.StrongQueen;
							break;

							case Face.FaceType.Jack:
							kicker = HandGroup.Kickers.StrongJack;
							break;

							default:
							kicker = HandGroup.Kickers.Weak;
							break;
					}
				}
				else
				{
					// Counts the player cards that match the pair's face and keeps the face of the
					// last card that does not match.
					for (int i = 0, count = playerCards.Count; i < count; i++)
					{
						if (playerCards[i].Face == individual.Face)
						{
							individualFaceCount++;
						}
						else
						{
							face = playerCards[i].Face;
						}
					}

					// A kicker is graded only when exactly one player card makes the pair; with
					// any other count it stays Weak. For example, holding K and 7 with a pair of
					// sevens gives StrongKing.
					if (individualFaceCount == 1)
					{
						switch (face.Type)
						{
								case Face.FaceType.Ace:
								kicker = HandGroup.Kickers.StrongAce;
								break;

								case Face.FaceType.King:
								kicker = HandGroup.Kickers.StrongKing;
								break;

								case Face.FaceType.Queen:
								kicker = HandGroup.Kickers.StrongQueen;
								break;

								case Face.FaceType.Jack:
								kicker = HandGroup.Kickers.StrongJack;
								break;

								case Face.FaceType.Two:
								case Face.FaceType.Three:
								case Face.FaceType.Four:
								case Face.FaceType.Five:
								case Face.FaceType.Six:
								case Face.FaceType.Seven:
								case Face.FaceType.Eight:
								case Face.FaceType.Nine:
								case Face.FaceType.Ten:
								kicker = HandGroup.Kickers.StrongTenFiveSeven;
								break;

								default:
								kicker = HandGroup.Kickers.Weak;
								break;
						}
					}
				}
			}

			return ApplyKickerFilter(kicker, ref handGroups);
		}

		/// <summary>
		/// Sets the FlushDraw flag when any flush-draw individual on the board has exactly four
		/// cards. Otherwise it filters with no flag.
		/// </summary>
		protected int ApplyFlushBoardCardFilter(ref List<HandGroup> handGroups)
		{
			HandGroup.FlushStraightFlags flag = 0;
			List<Individual> subPopulation = this.genetic.BoardPopulation.GetSubPopulation(IndividualTypes.FlushDraw);
			foreach (FlushDrawIndividual individual in subPopulation)
			{
				if (individual.Cards.Count == 4)
				{
					flag = HandGroup.FlushStraightFlags.FlushDraw;
					break;
				}
			}

			return ApplyFlushStraightFlagFilter(flag, ref handGroups);
		}

		/// <summary>
		/// Each filter returns how many groups remain. The chain goes on only while a step narrows
		/// the list and still leaves more than one group, and the first remaining group is
		/// returned.
		/// </summary>
		public HandGroup GetHandGroup(RoundTypes round)
		{
			HandGroup handGroup = null;
			// The filters narrow this per-call copy rather than the shared static list. A round
			// other than flop, turn or river leaves the copy empty, and the later access to the
			// first group needs at least one.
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
			int previousCount = curHandGroups.Count;
			previousCount = ApplyBoardCardFilter(ref curHandGroups);
			// On a paired board the kicker is graded before the hand. On the river, the board
			// flush-draw flag is also applied before the hand grade.
			if (curHandGroups[0].Board == HandGroup.BoardCards.Pair)
			{
				currentCount = ApplyKickerFilter(ref curHandGroups);
				if (previousCount != currentCount && currentCount > 1)
				{
					previousCount = currentCount;
					currentCount = ApplyCardsFlagFilter(individual.Cards, ref curHandGroups);
					if (previousCount != currentCount && currentCount > 1)
					{
						if (round == RoundTypes.River)
						{
							currentCount = ApplyFlushBoardCardFilter(ref curHandGroups);

							if (currentCount > 1)
							{
								ApplyHandCardFilter(ref curHandGroups);
							}
						}
						else
						{
							ApplyHandCardFilter(ref curHandGroups);
						}
					}
				}
			}
			else
			{
				currentCount = ApplyHandCardFilter(ref curHandGroups);
				if (previousCount != currentCount && currentCount > 1)
				{
					previousCount = currentCount;
					currentCount = ApplyKickerFilter(ref curHandGroups);
					// When the kicker filter removes nothing, the card-flag step is skipped and
					// the flush and straight flags are applied directly.
					if (previousCount != currentCount)
					{
						if (currentCount > 1)
						{
							previousCount = currentCount;

							currentCount = ApplyCardsFlagFilter(individual.Cards, ref curHandGroups);

							if (currentCount > 1)
							{
								previousCount = currentCount;
								currentCount = ApplyFlushStraightFlagFilter(ref curHandGroups);
							}
						}
					}
					else
					{
						previousCount = currentCount;
						currentCount = ApplyFlushStraightFlagFilter(ref curHandGroups);
					}
				}
			}

			handGroup = curHandGroups[0];

			return handGroup;
		}
	}
}
