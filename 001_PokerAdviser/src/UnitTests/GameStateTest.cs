/*
 * NUnit test that runs PokerAdviser end to end on one preflop spot. It checks the rule id, card
 * string, profile name and advice that come back. The adviser is given a profile to auto-load,
 * started with NewGame, then queried through GetAdviceForUnitTest with a game state built by hand.
 */
using System.Collections.Generic;
using NUnit.Framework;

using PokerProfile.Data.HandGroups;
using Public;

namespace PokerAdviser.UnitTests
{
    [TestFixture]
    public class GameStateTest
    {
        /// <summary>
        /// NUnit runs this before each test in the fixture.
        /// </summary>
        [SetUp]
        public void Init()
        {
            Setup.RunBeforeAnyTests();
        }

        /// <summary>
        /// Runs a preflop limped pot with 4-9 offsite on the button through the adviser and
        /// expects the advice of that profile's rule for the hand's group.
        /// </summary>
        [Test]
        public void TestGameState()
        {
            PokerAdviser adviser = new PokerAdviser();

            AutoLoadProfileSettingsImpl autoLoadProfileSettingsImpl = new AutoLoadProfileSettingsImpl();
            autoLoadProfileSettingsImpl.Profile = @"profile_2007_loose";
            // The profile settings are attached before NewGame is called.
            adviser.AutoLoadProfileSettings = autoLoadProfileSettingsImpl;
            adviser.NewGame();

            GameStateTestImpl gameState = new GameStateTestImpl();
            gameState.BigBlind = 5;

            List<IPPLCard> boardCards = new List<IPPLCard>();
            // An empty board array marks a preflop hand.
            gameState.BoardCards = boardCards.ToArray();

            gameState.CallersCount = 3;
            gameState.HandRoundType = PPL_HandRoundType.PPL_HandRoundType_Preflop;
            gameState.LastBet = 10;
            gameState.OpponentStack = 0;

            List<IPPLCard> playerCards = new List<IPPLCard>();
            playerCards.Add(new CardImpl(new PokerProfile.Data.Cards.Card(PokerProfile.Data.Cards.Face.Four, PokerProfile.Data.Cards.Suit.Diamonds)));
            playerCards.Add(new CardImpl(new PokerProfile.Data.Cards.Card(PokerProfile.Data.Cards.Face.Nine, PokerProfile.Data.Cards.Suit.Clubs)));
            gameState.PlayerCards = playerCards.ToArray();
            
            gameState.PlayerPosition = PPL_PlayerPosition.PPL_PlayerPosition_Button;
            gameState.PlayersCount = 5;
            gameState.PlayerStack = 213;
            gameState.Pot = 40;
            gameState.PotOdds = 4;
            gameState.PotPlayersCount = 5;
            gameState.PotState = PPL_PotState.PPL_PotState_Limped;

            gameState.TableTypeName = "Loose";

            IPPLAdviceDebugInfo debugInfo = null;
            IPPLAdviceInfo info = null;
            // The path is resolved through Setup, yet the debug info is expected to carry the bare
            // profile name.
            string profileName = Setup.GetProfilePath(@"profile_2007_loose");
            adviser.GetAdviceForUnitTest(profileName, gameState, out debugInfo, out info);

            // Nine-Four offsuit is preflop group 145; the profile calls it on the button in a
            // limped pot.
            Assert.AreEqual(145, debugInfo.RuleId);
            // Expected as face then suit letter, in the order the cards were added.
            Assert.AreEqual("4d9c", debugInfo.PlayerCards);
            Assert.AreEqual("profile_2007_loose", debugInfo.ProfileName);
            // The public info and the debug info must report the same advice.
            Assert.AreEqual(PPL_Advice.PPL_Advice_Call, info.Advice);
            Assert.AreEqual(PPL_Advice.PPL_Advice_Call, debugInfo.Advice);
        }
    }
}
