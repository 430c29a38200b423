using System;
using NUnit.Framework;

namespace DraveZa.Tests
{
	/// <summary>
	/// A hand's odds, as StatisticsInfo works them out with the PokerStatistics stand-in.
	/// </summary>
	[TestFixture]
	public class StatisticsTests
	{
		private static int Id(FACE face, SUIT suit)
		{
			return new Card { Face = face, Suit = suit }.Id;
		}

		private static int Outs(StatisticsInfo info, CombinationType type)
		{
			return Array.Find(info.PossibleCombinations, combination => combination.combinationType == type).outs;
		}

		/// <summary>
		/// 7♠7♥ on 7♦K♣2♠ and the turn 3♥: the river's chances, where the threes fill the house
		/// too. (The table's odds test covers the flop.)
		/// </summary>
		[Test]
		public void SetOnTheTurn()
		{
			StatisticsInfo info = new StatisticsInfo();
			info.Preflop1 = Id(FACE.FACE_7, SUIT.SUIT_S);
			info.Preflop2 = Id(FACE.FACE_7, SUIT.SUIT_H);
			info.Flop1 = Id(FACE.FACE_7, SUIT.SUIT_D);
			info.Flop2 = Id(FACE.FACE_K, SUIT.SUIT_C);
			info.Flop3 = Id(FACE.FACE_2, SUIT.SUIT_S);
			info.Turn = Id(FACE.FACE_3, SUIT.SUIT_H);
			info.SimulateOnly = false;
			info.Calculate();
			Assert.That(info.CurrentHand.CombinationType, Is.EqualTo(CombinationType.ThreeOfAKind));
			Assert.That(Outs(info, CombinationType.FullHouse), Is.EqualTo(9));
			Assert.That(Outs(info, CombinationType.FourOfAKind), Is.EqualTo(1));
		}
	}
}
