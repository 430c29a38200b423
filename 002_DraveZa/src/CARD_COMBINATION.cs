using System;
using System.Collections.Generic;

namespace DraveZa
{
	/// <summary>
	/// Five cards packed as in Combination: faces in 4-bit fields from Card5 at bits 0-3 to Card1
	/// at bits 16-19, suits in 2-bit fields from Card5 at bits 20-21 to Card1 at bits 28-29. A field
	/// that holds no real face (0, or 15 for a card that is not needed) is left out of the hand.
	/// </summary>
	public class CARD_COMBINATION
	{
		/// <summary>
		/// Card1 to Card5.
		/// </summary>
		private List<Card> cards = new List<Card>();

		public CARD_COMBINATION(uint combination)
		{
			for (int i = 0; i < 5; i++)
			{
				Card card = new Card();
				card.Face = (FACE)((combination >> (16 - 4 * i)) & 15);
				card.Suit = (SUIT)((combination >> (28 - 2 * i)) & 3);
				cards.Add(card);
			}
		}

		public uint Combination
		{
			get
			{
				uint combination = 0;
				for (int i = 0; i < 5; i++)
				{
					combination |= (((uint)cards[i].Face & 15) << (16 - 4 * i)) | (((uint)cards[i].Suit & 3) << (28 - 2 * i));
				}
				return combination;
			}
		}

		/// <summary>
		/// The type of the best hand the cards make; Null when they hold no real card.
		/// </summary>
		public CombinationType CombinationType
		{
			get
			{
				List<Card> hand = cards.FindAll(delegate(Card card) { return Card.IsFace(card.Face); });
				if (hand.Count == 0)
				{
					return CombinationType.Null;
				}
				List<int> groups = new List<int>(GroupSizes(hand).Values);
				groups.Sort();
				groups.Reverse();
				bool flush = hand.Count == 5 && hand.TrueForAll(delegate(Card card) { return card.Suit == hand[0].Suit; });
				FACE high = StraightHigh(hand);
				if (flush && high != FACE.FACE_EMPTY)
				{
					return high == FACE.FACE_A ? CombinationType.RoyalFlush : CombinationType.StraightFlush;
				}
				if (groups[0] == 4)
				{
					return CombinationType.FourOfAKind;
				}
				if (groups[0] == 3 && groups.Count > 1 && groups[1] == 2)
				{
					return CombinationType.FullHouse;
				}
				if (flush)
				{
					return CombinationType.Flush;
				}
				if (high != FACE.FACE_EMPTY)
				{
					return CombinationType.Straight;
				}
				if (groups[0] == 3)
				{
					return CombinationType.ThreeOfAKind;
				}
				if (groups[0] == 2)
				{
					return groups.Count > 1 && groups[1] == 2 ? CombinationType.TwoPairs : CombinationType.OnePair;
				}
				return CombinationType.HighCard;
			}
		}

		/// <summary>
		/// Puts the main card first and the lowest last: larger groups of one face before smaller
		/// ones, higher faces first within them (full house: Card1-3 the three, Card4-5 the pair;
		/// two pairs: the higher pair, the lower pair, the kicker). A five-high straight ends with
		/// its ace. Cards with no real face go last.
		/// </summary>
		public void OrderHand()
		{
			List<Card> hand = cards.FindAll(delegate(Card card) { return Card.IsFace(card.Face); });
			Dictionary<FACE, int> groups = GroupSizes(hand);
			FACE high = StraightHigh(hand);
			hand.Sort(delegate(Card a, Card b)
			{
				int order = groups[b.Face].CompareTo(groups[a.Face]);
				return order != 0 ? order : Rank(b.Face, high).CompareTo(Rank(a.Face, high));
			});
			hand.AddRange(cards.FindAll(delegate(Card card) { return !Card.IsFace(card.Face); }));
			cards = hand;
		}

		private static Dictionary<FACE, int> GroupSizes(List<Card> hand)
		{
			Dictionary<FACE, int> groups = new Dictionary<FACE, int>();
			foreach (Card card in hand)
			{
				int count;
				groups.TryGetValue(card.Face, out count);
				groups[card.Face] = count + 1;
			}
			return groups;
		}

		/// <summary>
		/// The top face of a five-card straight (FACE_5 for ace to five), else FACE_EMPTY.
		/// </summary>
		private static FACE StraightHigh(List<Card> hand)
		{
			if (hand.Count != 5 || GroupSizes(hand).Count != 5)
			{
				return FACE.FACE_EMPTY;
			}
			List<FACE> faces = hand.ConvertAll(delegate(Card card) { return card.Face; });
			faces.Sort();
			if (faces[4] - faces[0] == 4)
			{
				return faces[4];
			}
			return faces[4] == FACE.FACE_A && faces[3] == FACE.FACE_5 ? FACE.FACE_5 : FACE.FACE_EMPTY;
		}

		/// <summary>
		/// The ace ranks below the two in a five-high straight.
		/// </summary>
		private static int Rank(FACE face, FACE straightHigh)
		{
			return face == FACE.FACE_A && straightHigh == FACE.FACE_5 ? 1 : (int)face;
		}
	}
}
