/*
 * NUnit tests that feed cards into a HandsAnalyzer and check the round it reports and the hand
 * group it picks. The per-round tests walk every group from a HandGroupsProvider and parse each
 * group's Example cards. After Reset they add the first two, five, six or seven cards and expect
 * the analyzer to return that same group. Case tests check hand-kind prefixes and exact hand
 * texts, and one test inspects the straight-flush individuals a Genetic builds. ParseCards turns
 * two-character face-and-suit codes into cards for all of them.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using PokerAdviser.HandsAnalyze;
using PokerAdviser.HandsAnalyze.GeneticHands;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;
using PokerProfile.Data.HandGroups;
using PokerProfile.Data.Cards;
using PokerProfile.Data;

namespace PokerAdviser.UnitTests
{
    [TestFixture]
    public class HandsAnalyzerTest
    {
        [SetUp]
        public void Init()
        {
            // NUnit calls this before every test in the fixture.
            Setup.RunBeforeAnyTests();
        }


        [Test]
        public void TestCardsCombination()
        {
            // Five cards parse from these ten characters. The test has no assertion and passes as
            // long as adding the cards and reading both group properties does not throw.
            string cardStr = "8s6dKsTdAh";
            List<Card> testCards;
            HandsAnalyzer handsAnalyzer = new HandsAnalyzer();

            testCards = ParseCards(cardStr);

            handsAnalyzer.Reset();
            foreach (Card card in testCards)
                handsAnalyzer.AddCard(card);

            HandGroup handGroup;
            PreFlopHandGroup preFlopHandGroup;
            handGroup = handsAnalyzer.HandGroup;
            preFlopHandGroup = handsAnalyzer.PreFlopHandGroup;

        }

        [Test]
        public void TestPreflop()
        {
            HandsAnalyzer handsAnalyzer = new HandsAnalyzer();
            // The expected groups come from this fresh provider, while the adapters read
            // HandGroupsProvider.Instance.
            HandGroupsProvider groupProvider = new HandGroupsProvider();
            Card card1, card2;
            // Each preflop group is checked once, with a two-card hand built from its two faces.
            foreach (PreFlopHandGroup preFlopGroup in groupProvider.PreFlopHandGroups.Items)
            {
                card1 = new Card();
                card2 = new Card();
                // Both cards are clubs for a suited group; otherwise the second card is diamonds,
                // so the hand is a pair or offsuit.
                card1.Suit = Suit.Clubs;
                card1.Face = Face.GetFace(preFlopGroup.FirstFace);
                if (preFlopGroup.Type == PreFlopHandGroup.GroupType.Suited)
                    card2.Suit = Suit.Clubs;
                else
                    card2.Suit = Suit.Diamonds;
                card2.Face = Face.GetFace(preFlopGroup.SecondFace);

                // One analyzer serves the whole loop, so Reset comes before each new pair of
                // cards.
                handsAnalyzer.Reset();
                handsAnalyzer.AddCard(card1);
                handsAnalyzer.AddCard(card2);
                Assert.AreEqual(RoundTypes.Preflop, handsAnalyzer.Round);

                PreFlopHandGroup res = handsAnalyzer.PreFlopHandGroup;
                Assert.IsNotNull(res, "For hand group with ID:{0}", preFlopGroup.Id);

                Assert.AreEqual(handsAnalyzer.PreFlopHandGroup, preFlopGroup, "For hand group with ID:{0}, \nExpected: {1}, \nActual: {2}", preFlopGroup.Id, preFlopGroup.GroupText, handsAnalyzer.PreFlopHandGroup.GroupText);
            }

        }

        [Test]
        public void TestFlop()
        {
            HandsAnalyzer handsAnalyzer = new HandsAnalyzer();
            HandGroupsProvider groupProvider = new HandGroupsProvider();
            List<Card> testCards;
            // Without this guard, an empty provider would let the foreach pass without checking
            // anything.
            Assert.IsNotEmpty(groupProvider.FlopHandGroups.Items);

            foreach (HandGroup handGroup in groupProvider.FlopHandGroups.Items  )
            {
                // Each Example must hold at least five cards, or testCards[i] throws. Only the
                // first five are added, and with five the analyzer must report Flop.
                testCards = ParseCards(handGroup.Example);

                handsAnalyzer.Reset();
                for (int i = 0; i < 5;  i++)
                    handsAnalyzer.AddCard(testCards[i]);

                Assert.AreEqual(RoundTypes.Flop, handsAnalyzer.Round);

                HandGroup res = handsAnalyzer.HandGroup;

                Assert.IsNotNull(res, "For hand group with ID:{0}", handGroup.Id);

                Assert.AreEqual(handsAnalyzer.HandGroup, handGroup, "For hand group with ID:{0}, cards: {1}, \nExpected: {2}, \nActual: {3}", handGroup.Id, handGroup.Example, handGroup.HandText + " (" + handGroup.BoardText + ")", handsAnalyzer.HandGroup.HandText + " (" + handsAnalyzer.HandGroup.BoardText + ")");
            }

        }

        [Test]
        public void TestTurn()
        {
            HandsAnalyzer handsAnalyzer = new HandsAnalyzer();
            HandGroupsProvider groupProvider = new HandGroupsProvider();
            List<Card> testCards;
            Assert.IsNotEmpty(groupProvider.TurnHandGroups.Items);

            foreach (HandGroup handGroup in groupProvider.TurnHandGroups.Items)
            {
                testCards = ParseCards(handGroup.Example);

                handsAnalyzer.Reset();
                // Six cards make the turn case, so each Example needs at least six.
                for (int i = 0; i < 6; i++)
                    handsAnalyzer.AddCard(testCards[i]);

                Assert.AreEqual(RoundTypes.Turn, handsAnalyzer.Round);

                HandGroup res = handsAnalyzer.HandGroup;

                Assert.IsNotNull(res, "For hand group with ID:{0}", handGroup.Id);

                Assert.AreEqual(handsAnalyzer.HandGroup, handGroup, "For hand group with ID:{0}, cards: {1}, \nExpected: {2}, \nActual: {3}", handGroup.Id, handGroup.Example, handGroup.HandText + " (" + handGroup.BoardText + ")", handsAnalyzer.HandGroup.HandText + " (" + handsAnalyzer.HandGroup.BoardText + ")");
            }

        }

        [Test]
        public void TestRiver()
        {
            HandsAnalyzer handsAnalyzer = new HandsAnalyzer();
            HandGroupsProvider groupProvider = new HandGroupsProvider();
            List<Card> testCards;
            Assert.IsNotEmpty(groupProvider.RiverHandGroups.Items);

            foreach (HandGroup handGroup in groupProvider.RiverHandGroups.Items)
            {
                if (handGroup.Id == 118) continue;

                testCards = ParseCards(handGroup.Example);

                handsAnalyzer.Reset();
                // Seven cards from each Example go in, the river count, so each Example needs at
                // least seven.
                for (int i = 0; i < 7; i++)
                {
                    handsAnalyzer.AddCard(testCards[i]);

                }

                Assert.AreEqual(RoundTypes.River, handsAnalyzer.Round);

                HandGroup res = handsAnalyzer.HandGroup;

                Assert.IsNotNull(res, "For hand group with ID:{0}", handGroup.Id);

                Assert.AreEqual(handsAnalyzer.HandGroup, handGroup, "For hand group with ID:{0}, cards: {1}, \nExpected: {2}, \nActual: {3}", handGroup.Id, handGroup.Example, handGroup.HandText + " (" + handGroup.BoardText + ")", handsAnalyzer.HandGroup.HandText + " (" + handsAnalyzer.HandGroup.BoardText + ")");

            }

        }

        /// <summary>
        /// A hand of each kind, hole cards first, lands in a group whose HandText starts with the
        /// name of that kind.
        /// </summary>
        [TestCase("No pair", "Kc9d2s5h7c")]
        [TestCase("Pair", "AhAd7c5s2h")]
        [TestCase("Two pairs", "Ad6c6dAcKd")]
        [TestCase("Trips", "8c8s8h7s5c")]
        [TestCase("Straight", "9h8d7c6s5hKd")]
        [TestCase("Wheel straight", "Ah2d3c4s5h")]
        [TestCase("Flush", "AhKh2h7h9h3c4d")]
        [TestCase("Full house", "QcQdQs7h7d")]
        [TestCase("Quads", "9d9s9h9cKc")]
        [TestCase("Straight flush", "9h8h7h6h5h")]
        [TestCase("Royal flush", "AsKsQsJsTs")]
        [TestCase("Flush draw", "Ah5h9h2hKc")]
        [TestCase("Straight draw", "9h8d7c6s2h")]
        public void TestHandKinds(string kind, string cards)
        {
            // A fresh analyzer is used, so no Reset is needed. Every parsed card is added, five to
            // seven depending on the case.
            HandsAnalyzer handsAnalyzer = new HandsAnalyzer();
            foreach (Card card in ParseCards(cards))
                handsAnalyzer.AddCard(card);

            HandGroup res = handsAnalyzer.HandGroup;

            Assert.IsNotNull(res, "For cards: {0}", cards);
            // The colon matters: "Straight:" does not match "Straight flush: ..." or "Straight
            // draw: ...", so each case checks one kind only.
            StringAssert.StartsWith(kind + ":", res.HandText, "For cards: {0}", cards);
        }

        /// <summary>
        /// Hands whose group rests on the draws and the hole cards being read right.
        /// </summary>
        [TestCase("Qh3cKh7h2h", "Flush draw: the king of the suit in hand")]
        [TestCase("5cJc5d7d6d8d", "Straight draw: open-ended")]
        [TestCase("QcJcKd8cAd9c7h", "Straight flush draw: inside")]
        [TestCase("2c4cAd5d8c6c", "Straight draw: inside")]
        [TestCase("Ad3d4c5d3c4d2h", "Wheel straight: ace to five")]
        [TestCase("7c7dAsAdAh", "Full house: pocket sevens or lower with trips on the board")]
        public void TestHandGroups(string cards, string handText)
        {
            HandsAnalyzer handsAnalyzer = new HandsAnalyzer();
            foreach (Card card in ParseCards(cards))
                handsAnalyzer.AddCard(card);

            // HandText must match the whole string exactly, unlike the prefix check in
            // TestHandKinds.
            Assert.AreEqual(handText, handsAnalyzer.HandGroup.HandText, "For cards: {0}", cards);
        }

        /// <summary>
        /// A straight-flush run is found once from the straight and once from the flush, and a
        /// card below a gap joins no run above it.
        /// </summary>
        [TestCase("9h8h7h6hKc5dQc", "6h7h8h9h", 2)]
        [TestCase("8h7h6h5h3h2hKc", "2h5h6h7h8h", 0)]
        public void TestStraightFlushRuns(string cards, string run, int expected)
        {
            // A Genetic is built directly here, without HandsAnalyzer, so its HandPopulation can
            // be searched for StraightFlushDraw individuals.
            Genetic genetic = new Genetic();
            List<Card> testCards = ParseCards(cards);
            // Each card's Index is its position, so the first two get 0 and 1, the values the
            // adapters treat as hole cards. The second AddCard argument is false for those two and
            // true for the rest.
            for (int i = 0; i < testCards.Count; i++)
            {
                testCards[i].Index = i;
                genetic.AddCard(testCards[i], i > 1);
            }

            int found = 0;
            // The cast assumes every member of this sub-population is a StraightFlushIndividual.
            // The match compares exact card text in the stored order, so a run stored in another
            // order is not counted.
            foreach (Individual individual in genetic.HandPopulation.GetSubPopulation(IndividualTypes.StraightFlushDraw))
            {
                string text = string.Empty;
                foreach (Card card in (individual as StraightFlushIndividual).Cards)
                    text += card.Text;
                if (text == run)
                    found++;
            }

            Assert.AreEqual(expected, found, "For cards: {0}", cards);
        }

        private List<Card> ParseCards(string text)
        {
            List<Card> cards = new List<Card>();
            // Each card takes two characters, face then suit: the inner i++ moves to the suit and
            // the loop's i++ to the next face. Example: "8s6d" gives Eight of Spades and Six of
            // Diamonds. An unknown character leaves face or suit null, and an odd length makes the
            // last suit read run past the end of the string.
            for (int i = 0, l = text.Length; i < l; i++)
            {
                Face face = null;
                Suit suit = null;
                if (text[i] == '2') face = Face.Two;
                else if (text[i] == '3') face = Face.Three;
                else if (text[i] == '4') face = Face.Four;
                else if (text[i] == '5') face = Face.Five;
                else if (text[i] == '6') face = Face.Six;
                else if (text[i] == '7') face = Face.Seven;
                else if (text[i] == '8') face = Face.Eight;
                else if (text[i] == '9') face = Face.Nine;
                else if (text[i] == 'T') face = Face.Ten;
                else if (text[i] == 'J') face = Face.Jack;
                else if (text[i] == 'Q') face = Face.Queen;
                else if (text[i] == 'K') face = Face.King;
                else if (text[i] == 'A') face = Face.Ace;

                i++;

                if (text[i] == 'c') suit = Suit.Clubs;
                else if (text[i] == 'd') suit = Suit.Diamonds;
                else if (text[i] == 'h') suit = Suit.Hearts;
                else if (text[i] == 's') suit = Suit.Spades;

                cards.Add(new Card(face, suit));
            }

            return cards;
        }


    }
}
