/*
 * Builds profiles in memory, saves each under a fixed test name, and asks a new PokerAdviser for
 * advice on a game state made here. It then checks the advice, its type, the bet and the debug
 * info. Each test changes one rule or fallback entry of a default profile and goes through
 * GetAdvice, which saves the profile and loads it by name, so the adviser sees every change made
 * before the call. Package rules take another path: MakePackageRule writes them into the package
 * file beside the binaries, which Init snapshots and Restore writes back around each test.
 * MakeGameState fixes the numbers the assertions are worked from: big blind 5, pot 40, stack 213
 * and five players.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using NUnit.Framework;
using PokerProfile;
using PokerProfile.Data;
using PokerProfile.Data.HandGroups;
using PokerProfile.Data.RulesPackage;
using Public;

namespace PokerAdviser.UnitTests
{
    /// <summary>
    /// Asks PokerAdviser.GetAdvice for advice on profiles made here, to check the ways a profile's
    /// rule becomes advice: the rule itself, a package rule, and the bluffing, slow-play and
    /// check-raise fallbacks.
    /// </summary>
    [TestFixture]
    public class AdviceTest
    {
        /// <summary>
        /// Holds where the package file lives and its bytes before the test, so Restore can write
        /// them back after MakePackageRule overwrites the file.
        /// </summary>
        private string packagePath;
        private byte[] shippedPackage;

        [SetUp]
        public void Init()
        {
            Setup.RunBeforeAnyTests();

            // The package file beside the binaries is replaced by some tests and put back after
            // each.
            packagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PackageFileAdapter.FileName);
            // File.ReadAllBytes throws when the file is missing, so every test needs the shipped
            // package beside the binaries.
            shippedPackage = File.ReadAllBytes(packagePath);
        }

        [TearDown]
        public void Restore()
        {
            // A TearDown method runs whether or not the test passed, so a package written by one
            // test never reaches the next.
            File.WriteAllBytes(packagePath, shippedPackage);
        }

        [Test]
        public void TestProfileNotFound()
        {
            PokerAdviser adviser = new PokerAdviser();
            AutoLoadProfileSettingsImpl settings = new AutoLoadProfileSettingsImpl();
            // No profile of this name is saved. The expected result is advice 0, with the
            // requested name still in the debug info.
            settings.Profile = "no such profile";
            adviser.AutoLoadProfileSettings = settings;
            adviser.NewGame();

            IPPLAdviceDebugInfo debugInfo;
            IPPLAdviceInfo info;
            adviser.GetAdvice(MakeGameState("4d9c", string.Empty, PPL_PotState.PPL_PotState_Limped), out debugInfo, out info);

            Assert.AreEqual((PPL_Advice)0, info.Advice);
            Assert.AreEqual("no such profile", debugInfo.ProfileName);
        }

        /// <summary>
        /// A package rule whose condition holds gives its action and a bet in its unit; one whose
        /// condition fails leaves the profile's own action.
        /// </summary>
        [TestCase(BetUnitTypes.Percent_of_Pot, 50, 20)]
        [TestCase(BetUnitTypes.BigBlind, 3, 15)]
        [TestCase(BetUnitTypes.Percent_of_Stack, 10, 21.3)]
        public void TestPackageRule(BetUnitTypes betUnit, double bet, double expectedBet)
        {
            PokerProfile.Data.Profile profile = MakeProfile();
            PackageRule rule = MakePackageRule(ConditionTypes.Between, 5, 10, betUnit, bet);
            PokerProfile.Data.Action action = new PokerProfile.Data.Action(ActionTypes.Call);
            action.PackageRules.Add(rule.Id);
            // The Button and Limped keys match the position MakeGameState always sets and the pot
            // state passed below. The test expects 4d9c to reach preflop rule 145.
            profile.PreFlopRules.Items[145].RecommendedActions[PositionTypes.Button].Items[PotStateTypes.Limped] = action;

            // The pot of 40 is 8 big blinds of 5, between 5 and 10.
            IPPLAdviceDebugInfo debugInfo;
            IPPLAdviceInfo info = GetAdvice(profile, MakeGameState("4d9c", string.Empty, PPL_PotState.PPL_PotState_Limped), out debugInfo);

            Assert.AreEqual(PPL_Advice.PPL_Advice_Raise, info.Advice);
            Assert.AreEqual(PPL_AdviceType.PredefinedRule, info.AdviceType);
            // The bets follow from MakeGameState's numbers: 50% of the pot 40 is 20, 3 big blinds
            // of 5 are 15, and 10% of the stack 213 is 21.3. The delta absorbs floating-point
            // error.
            Assert.AreEqual(expectedBet, info.BetAdvice, 0.001);
            Assert.AreEqual(rule.Name, debugInfo.PackageRuleName);
        }

        [Test]
        public void TestPackageRuleConditionFails()
        {
            PokerProfile.Data.Profile profile = MakeProfile();
            // Greater than 10 fails on a pot of 8 big blinds, so the package rule does not apply.
            PackageRule rule = MakePackageRule(ConditionTypes.Greater, 10, 0, BetUnitTypes.BigBlind, 3);
            PokerProfile.Data.Action action = new PokerProfile.Data.Action(ActionTypes.Call);
            action.PackageRules.Add(rule.Id);
            profile.PreFlopRules.Items[145].RecommendedActions[PositionTypes.Button].Items[PotStateTypes.Limped] = action;

            IPPLAdviceDebugInfo debugInfo;
            IPPLAdviceInfo info = GetAdvice(profile, MakeGameState("4d9c", string.Empty, PPL_PotState.PPL_PotState_Limped), out debugInfo);

            // The profile's own Call stands, with advice type 0 and no package rule name.
            Assert.AreEqual(PPL_Advice.PPL_Advice_Call, info.Advice);
            Assert.AreEqual((PPL_AdviceType)0, info.AdviceType);
            Assert.IsEmpty(debugInfo.PackageRuleName);
        }

        [Test]
        public void TestFlopRule()
        {
            PokerProfile.Data.Profile profile = MakeProfile();
            // The flop rule is found by the group the analyzer gives for the hole cards plus the
            // board. The test asks the analyzer for that Id rather than fixing a number.
            int ruleId = GetGroupId("AhAd7c5s2h");
            profile.FlopRules.Items[ruleId].RecommendedActions[PositionTypes.Button].Items[PotStateTypes.Check] = new PokerProfile.Data.Action(ActionTypes.Bet);

            IPPLAdviceDebugInfo debugInfo;
            IPPLAdviceInfo info = GetAdvice(profile, MakeGameState("AhAd", "7c5s2h", PPL_PotState.PPL_PotState_Check), out debugInfo);

            Assert.AreEqual(ruleId, debugInfo.RuleId);
            // The debug info gives the board in the same two-character form it was written in.
            Assert.AreEqual("7c5s2h", debugInfo.BoardCards);
            Assert.AreEqual(PPL_Advice.PPL_Advice_Bet, info.Advice);
            Assert.AreEqual((PPL_AdviceType)0, info.AdviceType);
        }

        /// <summary>
        /// A checked turn is bluffed at the percent of the table's type, but only against no more
        /// opponents than the profile's limit.
        /// </summary>
        [Test]
        public void TestBluffing()
        {
            PokerProfile.Data.Profile profile = MakeProfile();
            PlayingStyle style = new PlayingStyle();
            // 100 percent for the Loose type, which the game state below names, so the bluff is
            // expected every time the limit allows it.
            style.Styles["Loose"] = 100;
            profile.Bluffing.BluffingItems[BluffingTypes.Turn] = style;
            profile.Bluffing.MaxPlayers = 4;

            GameStateTestImpl gameState = MakeGameState("AhAd", "7c5s2hJd", PPL_PotState.PPL_PotState_Check);
            gameState.TableTypeName = "Loose";
            IPPLAdviceDebugInfo debugInfo;
            IPPLAdviceInfo info = GetAdvice(profile, gameState, out debugInfo);

            Assert.AreEqual(PPL_Advice.PPL_Advice_Bet, info.Advice);
            Assert.AreEqual(PPL_AdviceType.PPL_ADVICETYPE_BLUFFING, info.AdviceType);

            // Five players are four opponents; a limit of three stops the bluff.
            profile.Bluffing.MaxPlayers = 3;
            // GetAdvice saves the profile again and makes a new adviser, so this call reads the
            // lowered limit.
            info = GetAdvice(profile, gameState, out debugInfo);

            // When the bluff is refused, the default rule of MakeProfile gives Fold here.
            Assert.AreEqual(PPL_Advice.PPL_Advice_Fold, info.Advice);
            Assert.AreEqual((PPL_AdviceType)0, info.AdviceType);
        }

        /// <summary>
        /// A pair is no slow-play or check-raise hand type of its own, so the Undefined entries
        /// decide for it.
        /// </summary>
        [Test]
        public void TestSlowPlay()
        {
            PokerProfile.Data.Profile profile = MakeProfile();
            PlayingStyle style = new PlayingStyle();
            // Only the Undefined entry is filled, so a slow play can come only from it.
            style.Styles[string.Empty] = 100;
            profile.SlowPlay.Items[HandTypes.Undefined] = style;

            IPPLAdviceDebugInfo debugInfo;
            // This is a raised pot on the flop with a pair of aces. The expected slow play answers
            // the raise with a raise.
            IPPLAdviceInfo info = GetAdvice(profile, MakeGameState("AhAd", "7c5s2h", PPL_PotState.PPL_PotState_Raised), out debugInfo);

            Assert.AreEqual(PPL_Advice.PPL_Advice_Raise, info.Advice);
            Assert.AreEqual(PPL_AdviceType.PPL_ADVICETYPE_SLOWPLAY, info.AdviceType);
        }

        /// <summary>
        /// A check-raise is advised with no more players than the entry's limit.
        /// </summary>
        [Test]
        public void TestCheckRaise()
        {
            PokerProfile.Data.Profile profile = MakeProfile();
            CheckRaiseItem.CheckRaiseData data = new CheckRaiseItem.CheckRaiseData();
            data.PlayingStyle = new PlayingStyle();
            data.PlayingStyle.Styles[string.Empty] = 100;
            // Five matches the five players of MakeGameState, so the first call is exactly at the
            // limit.
            data.MaxOpponent = 5;
            // The River entry is the one read, because the five board cards below make
            // MakeGameState set the river round.
            profile.CheckRaise.Items[RoundTypes.River].Items[HandTypes.Undefined] = data;

            GameStateTestImpl gameState = MakeGameState("AhAd", "7c5s2hJd9s", PPL_PotState.PPL_PotState_Check);
            IPPLAdviceDebugInfo debugInfo;
            IPPLAdviceInfo info = GetAdvice(profile, gameState, out debugInfo);

            Assert.AreEqual(PPL_Advice.PPL_Advice_Bet, info.Advice);
            Assert.AreEqual(PPL_AdviceType.PPL_ADVICETYPE_CHECKRAISE, info.AdviceType);

            // Five players are over a limit of four.
            data.MaxOpponent = 4;
            info = GetAdvice(profile, gameState, out debugInfo);

            Assert.AreEqual(PPL_Advice.PPL_Advice_Fold, info.Advice);
            Assert.AreEqual((PPL_AdviceType)0, info.AdviceType);
        }

        /// <summary>
        /// Without the player's cards the flop has no hand group, and the board is still shown.
        /// </summary>
        [Test]
        public void TestNoPlayerCards()
        {
            IPPLAdviceDebugInfo debugInfo;
            IPPLAdviceInfo info = GetAdvice(MakeProfile(), MakeGameState(string.Empty, "7c5s2h", PPL_PotState.PPL_PotState_Check), out debugInfo);

            // No hand group means no advice, yet the debug info still carries the board.
            Assert.AreEqual((PPL_Advice)0, info.Advice);
            Assert.AreEqual("7c5s2h", debugInfo.BoardCards);
        }

        #region Helpers

        /// <summary>
        /// A profile with a default rule for every hand group.
        /// </summary>
        private static PokerProfile.Data.Profile MakeProfile()
        {
            HandGroupsProvider groups = HandGroupsProvider.Instance;
            // The rule counts are the analyzer's group counts for each round, so every group Id,
            // such as those from GetGroupId, indexes a rule.
            return new PokerProfile.Data.Profile(groups.PreFlopHandGroups.Items.Count, groups.FlopHandGroups.Items.Count,
                               groups.TurnHandGroups.Items.Count, groups.RiverHandGroups.Items.Count);
        }

        /// <summary>
        /// Writes a package whose one rule raises always when the pot in big blinds meets the
        /// condition.
        /// </summary>
        private PackageRule MakePackageRule(ConditionTypes condition, double value1, double value2, BetUnitTypes betUnit, double bet)
        {
            PackageRule rule = new PackageRule();
            rule.Name = "Raise a small pot";

            RuleCondition ruleCondition = new RuleCondition();
            ruleCondition.Parameter = ParameterTypes.PotSize;
            ruleCondition.Condition = condition;
            ruleCondition.Value1 = value1;
            ruleCondition.Value2 = value2;
            rule.Conditions.Add(ruleCondition);

            RuleAction ruleAction = new RuleAction();
            ruleAction.Action = ActionTypes.Raise;
            // A percent of 100 makes the raise this rule's only action, so the tests can assert
            // Raise.
            ruleAction.Percent = 100;
            ruleAction.Bet = bet;
            ruleAction.BetUnit = betUnit;
            rule.Actions.Add(ruleAction);

            Package package = new Package();
            package.Rules.Add(rule);
            // File.Create truncates the shipped package. The using block closes the stream before
            // the adviser reads the file.
            using (FileStream stream = File.Create(packagePath))
            {
                new XmlSerializer(typeof(Package)).Serialize(stream, package);
            }

            // Callers need the rule's Id to attach it to an action and its Name to compare with
            // the debug info.
            return rule;
        }

        /// <summary>
        /// The Id of the group the analyzer puts the cards in ("AhAd7c5s2h": hole cards first).
        /// </summary>
        private static int GetGroupId(string cards)
        {
            HandsAnalyze.HandsAnalyzer analyzer = new HandsAnalyze.HandsAnalyzer();
            foreach (IPPLCard card in ParseCards(cards))
            {
                // Cards go through ParseCards and are added in the order written, so the hole
                // cards come first.
                analyzer.AddCard(new PokerProfile.Data.Cards.Card(PokerProfile.Data.Cards.Face.GetFace(card.Face), PokerProfile.Data.Cards.Suit.GetSuit(card.Suit)));
            }
            return analyzer.HandGroup.Id;
        }

        private static IPPLAdviceInfo GetAdvice(PokerProfile.Data.Profile profile, IPPLGameState gameState, out IPPLAdviceDebugInfo debugInfo)
        {
            // The profile is saved under the same name the settings below ask for, advice_test.
            string profilePath = Setup.GetProfilePath("advice_test");
            ProfileController.Instance.SaveProfile(profile, profilePath);

            // A new adviser is made on each call, and NewGame is called before advice is asked
            // for, as in Program.cs.
            PokerAdviser adviser = new PokerAdviser();
            AutoLoadProfileSettingsImpl settings = new AutoLoadProfileSettingsImpl();
            settings.Profile = "advice_test";
            adviser.AutoLoadProfileSettings = settings;
            adviser.NewGame();

            IPPLAdviceInfo info;
            // GetAdviceForUnitTest is handed the saved profile's path directly.
            adviser.GetAdviceForUnitTest(profilePath, gameState, out debugInfo, out info);
            return info;
        }

        /// <summary>
        /// Five players on the button, big blind 5, pot 40, stack 213; cards written as "4d9c".
        /// </summary>
        private static GameStateTestImpl MakeGameState(string playerCards, string boardCards, PPL_PotState potState)
        {
            GameStateTestImpl gameState = new GameStateTestImpl();
            gameState.PlayerCards = ParseCards(playerCards);
            gameState.BoardCards = ParseCards(boardCards);
            // The board length counts characters, two per card. "7c5s2h" gives 6 / 2 - 3 = 0, the
            // flop; "7c5s2hJd" gives 1, the turn; five cards give the river.
            gameState.HandRoundType = boardCards.Length == 0
                ? PPL_HandRoundType.PPL_HandRoundType_Preflop
                : PPL_HandRoundType.PPL_HandRoundType_Flop + (boardCards.Length / 2 - 3);
            gameState.PlayerPosition = PPL_PlayerPosition.PPL_PlayerPosition_Button;
            gameState.PotState = potState;
            // Five players leave four opponents, the count the bluffing and check-raise limits are
            // tested against.
            gameState.PlayersCount = 5;
            gameState.PotPlayersCount = 3;
            gameState.CallersCount = 2;
            gameState.BigBlind = 5;
            // A pot of 40 over a big blind of 5 gives the 8 big blinds that the package conditions
            // test.
            gameState.Pot = 40;
            gameState.LastBet = 10;
            gameState.PlayerStack = 213;
            return gameState;
        }

        private static IPPLCard[] ParseCards(string text)
        {
            // Integer division drops an odd last character, and an empty string gives no cards.
            IPPLCard[] cards = new IPPLCard[text.Length / 2];
            for (int i = 0; i < cards.Length; i++)
            {
                // The face's place in the string plus 2 runs from 2 for '2' to 14 for 'A'. An
                // unknown character gives -1 + 2 = 1.
                PokerProfile.Data.Cards.Face face = PokerProfile.Data.Cards.Face.GetFace((PPLFace)("23456789TJQKA".IndexOf(text[2 * i]) + 2));
                // Suits c, d, h and s map to 1 through 4, and an unknown one gives 0.
                PokerProfile.Data.Cards.Suit suit = PokerProfile.Data.Cards.Suit.GetSuit((PPLSuit)("cdhs".IndexOf(text[2 * i + 1]) + 1));
                cards[i] = new CardImpl(new PokerProfile.Data.Cards.Card(face, suit));
            }
            return cards;
        }

        #endregion Helpers
    }
}
