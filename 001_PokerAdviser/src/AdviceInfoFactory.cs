/*
 * Turns one game-state snapshot into an AdviceInfo and fills a debug record with the inputs and
 * the outcome. The snapshot's cards are converted to profile cards and fed into a HandsAnalyzer
 * that persists across calls, so later rounds of a hand only append new board cards. The
 * analyzer's hand group gives a rule id, and the loaded profile maps that id, the position and the
 * pot state to a default action. That action's package rules are tried in order through the
 * PackageController. If none yields advice, the profile's bluffing, betting-again, slow-play and
 * check-raise actions are tried on the flop, turn and river before the default action is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PokerAdviser
{
    internal class AdviceInfoFactory
    {
        #region Methods

        /// <summary>
        /// Creates the three collaborators that every GetAdviceInfo call shares; the analyzer keeps
        /// its cards between calls until Reset.
        /// </summary>
        internal AdviceInfoFactory()
        {
            handsAnalyzer = new HandsAnalyze.HandsAnalyzer();
            profileController = new Profile.ProfileController();
            packageController = new Profile.PackageController();
        }

        /// <summary>
        /// Returns the advice for the current decision and always hands back a debug record through
        /// the out parameter, filled with the inputs even when no advice is found.
        /// </summary>
        internal AdviceInfo GetAdviceInfo(Public.IPPLGameState gameState,
                                          out Public.IPPLAdviceDebugInfo adviceDebugInfo)
        {
            AdviceInfo adviceInfo = null;
            // The debug record is created first so the out parameter is assigned on every path,
            // including the one that returns null.
            adviceDebugInfo = new AdviceDebugInfo();

            PokerProfile.Data.Action defaultAction = null;
            PokerProfile.Data.Action advisingAction = null;
            PokerProfile.Data.HandGroups.HandGroup handGroup = null;

            string cardsString = String.Empty;

            // Both lists keep the order of the game state's collections, and the board loop in
            // each post-flop case relies on that order when it indexes boardCards.
            List<PokerProfile.Data.Cards.Card> playerCards = ReadPlayerCards(gameState);

            List<PokerProfile.Data.Cards.Card> boardCards = ReadBoardCards(gameState);

            // These casts carry the integer values over unchanged, so the game-state values and
            // the profile enums must share the same numbering.
            PokerProfile.Data.RoundTypes roundType = (PokerProfile.Data.RoundTypes)gameState.HandRoundType;
            PokerProfile.Data.Position position =
                new PokerProfile.Data.Position(gameState.PlayerPosition);
            PokerProfile.Data.PotStateTypes potState = (PokerProfile.Data.PotStateTypes)gameState.PotState;

            int playersCount = gameState.PlayersCount;
            String tableTypeName = gameState.TableTypeName;

            adviceDebugInfo.HandRound = gameState.HandRoundType;
            adviceDebugInfo.PlayerPosition = gameState.PlayerPosition;
            adviceDebugInfo.PotState = gameState.PotState;
            adviceDebugInfo.PlayersCount = gameState.PlayersCount;
            adviceDebugInfo.TableTypeName = gameState.TableTypeName;

            // The profile is chosen by table type and player count before any action lookup below,
            // since every lookup is made on profileController.
            profileController.LoadProfile(tableTypeName, playersCount);

            adviceDebugInfo.ProfileName = profileController.ProfileName;

            switch (roundType)
            {
                case PokerProfile.Data.RoundTypes.PreFlop:
                    {
                        // Pre-flop always starts the analyzer afresh, so cards left from an
                        // earlier hand are dropped before the hole cards go in.
                        handsAnalyzer.Reset();
                        cardsString = String.Empty;

                        foreach (PokerProfile.Data.Cards.Card playerCard in playerCards)
                        {
                            handsAnalyzer.AddCard(playerCard);
                            cardsString += playerCard.Text;
                        }

                        adviceDebugInfo.PlayerCards = cardsString;
                        adviceDebugInfo.BoardCards = String.Empty;

                        PokerProfile.Data.HandGroups.PreFlopHandGroup preFlopHandGroup =
                            handsAnalyzer.PreFlopHandGroup;

                        // With no pre-flop group, defaultAction stays null and no package rule is
                        // tried. Fallback advice is only sought after the flop, so pre-flop then
                        // yields an AdviceInfo with no Advice.
                        if (preFlopHandGroup != null)
                        {
                            int preFlopRuleId = preFlopHandGroup.Id;
                            adviceDebugInfo.RuleId = preFlopRuleId;

                            defaultAction = profileController.GetPreFlopAction(preFlopRuleId,
                                                                               position,
                                                                               potState);
                        }
                        break;
                    }
                case PokerProfile.Data.RoundTypes.Flop:
                    {
                        // Cards are added only on the first call for a round. A repeated call for
                        // the same round skips to the else branch, which only rebuilds the debug
                        // strings, so no board card is added twice.
                        if (handsAnalyzer.Round != PokerProfile.Data.RoundTypes.Flop)
                        {
                            // Fewer than two cards means the hole cards are not in the analyzer.
                            // After a pre-flop call it holds 2 cards, so this is false and only
                            // board cards are added. If the first call of a hand comes on the
                            // flop, the count is 0 and the hole cards are added below.
                            bool onlyBoardCards = handsAnalyzer.CardsCount < 2;

                            // A single leftover card is cleared so the hole cards start from an
                            // empty analyzer; an empty analyzer needs no reset.
                            if ((onlyBoardCards) && (handsAnalyzer.CardsCount != 0))
                                handsAnalyzer.Reset();

                            // The hole-card text is built whether or not the cards are added, so
                            // the debug record always shows them.
                            foreach (PokerProfile.Data.Cards.Card playerCard in playerCards)
                            {
                                if (onlyBoardCards)
                                    handsAnalyzer.AddCard(playerCard);

                                cardsString += playerCard.Text;
                            }

                            adviceDebugInfo.PlayerCards = cardsString;

                            // CardsCount - 2 is taken to be the number of board cards already
                            // added, so only new board cards are appended. For example, with 2
                            // hole cards and 3 flop cards already in, the turn starts at index 3
                            // of a 4-card board. The start index is read once, before any card is
                            // added; without the player's cards it is negative and no board card
                            // is added.
                            for (int i = handsAnalyzer.CardsCount - 2, count = boardCards.Count; i >= 0 && i < count; i++)
                                handsAnalyzer.AddCard(boardCards[i]);

                            // The board text is rebuilt from every board card, not only the ones
                            // just added.
                            cardsString = String.Empty;

                            foreach (PokerProfile.Data.Cards.Card boardCard in boardCards)
                            {
                                cardsString += boardCard.Text;
                            }

                            adviceDebugInfo.BoardCards = cardsString;
                        }
                        else
                        {
                            cardsString = String.Empty;

                            foreach (PokerProfile.Data.Cards.Card playerCard in playerCards)
                            {
                                cardsString += playerCard.Text;
                            }

                            adviceDebugInfo.PlayerCards = cardsString;

                            cardsString = String.Empty;

                            foreach (PokerProfile.Data.Cards.Card boardCard in boardCards)
                            {
                                cardsString += boardCard.Text;
                            }

                            adviceDebugInfo.BoardCards = cardsString;
                        }

                        // The hand group reflects every card the analyzer now holds. When it is
                        // null, no rule id is recorded and defaultAction stays null, though the
                        // fallbacks after the switch are still tried.
                        handGroup = handsAnalyzer.HandGroup;

                        if (handGroup != null)
                        {
                            int flopRuleId = handGroup.Id;
                            adviceDebugInfo.RuleId = flopRuleId;

                            defaultAction = profileController.GetFlopAction(flopRuleId,
                                                                            position,
                                                                            potState);
                        }
                        break;
                    }
                case PokerProfile.Data.RoundTypes.Turn:
                    {
                        // Same card handling as the flop case, so on the turn after a flop call
                        // the analyzer holds 5 cards and the loop adds only boardCards[3].
                        if (handsAnalyzer.Round != PokerProfile.Data.RoundTypes.Turn)
                        {
                            bool onlyBoardCards = handsAnalyzer.CardsCount < 2;

                            if ((onlyBoardCards) && (handsAnalyzer.CardsCount != 0))
                                handsAnalyzer.Reset();

                            foreach (PokerProfile.Data.Cards.Card playerCard in playerCards)
                            {
                                if (onlyBoardCards)
                                    handsAnalyzer.AddCard(playerCard);

                                cardsString += playerCard.Text;
                            }

                            adviceDebugInfo.PlayerCards = cardsString;

                            for (int i = handsAnalyzer.CardsCount - 2, count = boardCards.Count; i >= 0 && i < count; i++)
                                handsAnalyzer.AddCard(boardCards[i]);

                            cardsString = String.Empty;

                            foreach (PokerProfile.Data.Cards.Card boardCard in boardCards)
                            {
                                cardsString += boardCard.Text;
                            }

                            adviceDebugInfo.BoardCards = cardsString;
                        }
                        else
                        {
                            cardsString = String.Empty;

                            foreach (PokerProfile.Data.Cards.Card playerCard in playerCards)
                            {
                                cardsString += playerCard.Text;
                            }

                            adviceDebugInfo.PlayerCards = cardsString;

                            cardsString = String.Empty;

                            foreach (PokerProfile.Data.Cards.Card boardCard in boardCards)
                            {
                                cardsString += boardCard.Text;
                            }

                            adviceDebugInfo.BoardCards = cardsString;
                        }

                        handGroup = handsAnalyzer.HandGroup;

                        if (handGroup != null)
                        {
                            int turnRuleId = handGroup.Id;
                            adviceDebugInfo.RuleId = turnRuleId;

                            defaultAction = profileController.GetTurnAction(turnRuleId,
                                                                            position,
                                                                            potState);
                        }
                        break;
                    }
                case PokerProfile.Data.RoundTypes.River:
                    {
                        // Same card handling again; after a turn call the analyzer holds 6 cards,
                        // so only boardCards[4], the river card, is appended.
                        if (handsAnalyzer.Round != PokerProfile.Data.RoundTypes.River)
                        {
                            bool onlyBoardCards = handsAnalyzer.CardsCount < 2;

                            if ((onlyBoardCards) && (handsAnalyzer.CardsCount != 0))
                                handsAnalyzer.Reset();

                            foreach (PokerProfile.Data.Cards.Card playerCard in playerCards)
                            {
                                if (onlyBoardCards)
                                    handsAnalyzer.AddCard(playerCard);

                                cardsString += playerCard.Text;
                            }

                            adviceDebugInfo.PlayerCards = cardsString;

                            for (int i = handsAnalyzer.CardsCount - 2, count = boardCards.Count; i >= 0 && i < count; i++)
                                handsAnalyzer.AddCard(boardCards[i]);

                            cardsString = String.Empty;

                            foreach (PokerProfile.Data.Cards.Card boardCard in boardCards)
                            {
                                cardsString += boardCard.Text;
                            }

                            adviceDebugInfo.BoardCards = cardsString;
                        }
                        else
                        {
                            cardsString = String.Empty;

                            foreach (PokerProfile.Data.Cards.Card playerCard in playerCards)
                            {
                                cardsString += playerCard.Text;
                            }

                            adviceDebugInfo.PlayerCards = cardsString;

                            cardsString = String.Empty;

                            foreach (PokerProfile.Data.Cards.Card boardCard in boardCards)
                            {
                                cardsString += boardCard.Text;
                            }

                            adviceDebugInfo.BoardCards = cardsString;
                        }

                        handGroup = handsAnalyzer.HandGroup;

                        if (handGroup != null)
                        {
                            int riverRuleId = handGroup.Id;
                            adviceDebugInfo.RuleId = riverRuleId;

                            defaultAction = profileController.GetRiverAction(riverRuleId,
                                                                             position,
                                                                             potState);
                        }
                        break;
                    }
                // Any other round type leaves defaultAction and handGroup null, so the result is
                // an AdviceInfo with no Advice set.
                default:
                    break;
            }

            // These values are copied for every round, after the round-specific part, so they
            // appear in the debug record whatever the outcome.
            adviceDebugInfo.BigBlind = gameState.BigBlind;
            adviceDebugInfo.CallersInPot = gameState.CallersCount;
            adviceDebugInfo.PotPlayersCount = gameState.PotPlayersCount;
            adviceDebugInfo.LastBet = gameState.LastBet;
            adviceDebugInfo.OpponentStack = gameState.OpponentStack;
            adviceDebugInfo.PlayerStack = gameState.PlayerStack;
            adviceDebugInfo.Pot = gameState.Pot;
            adviceDebugInfo.PotOdds = gameState.PotOdds;

            if (packageController != null)
            {
                // Package rules are tried in list order, and the first one whose GetAdvice returns
                // non-null wins. With no default action none are tried.
                if (defaultAction != null)
                {
                    // The ArrayList holds boxed Guid values, hence the casts below; any other
                    // element type would make the cast throw InvalidCastException.
                    ArrayList packageRules = defaultAction.PackageRules;

                    for (int i = 0, count = packageRules.Count; i < count; i++)
                    {
                        adviceInfo = packageController.GetAdvice(gameState, (Guid)packageRules[i]);

                        if (adviceInfo != null)
                        {
                            adviceDebugInfo.BetAdvice = adviceInfo.BetAdvice;

                            PokerProfile.Data.RulesPackage.PackageRule packageRule =
                                packageController.GetRule((Guid)packageRules[i]);

                            // If the rule cannot be looked up by the same Guid, the advice is
                            // still kept and only the rule name is missing from the debug record.
                            if (packageRule == null)
                                break;

                            adviceDebugInfo.PackageRuleName = packageRule.Name;
                            break;
                        }
                    }
                }
            
                // No package rule gave advice, so a bare AdviceInfo is filled from the profile's
                // own actions.
                if (adviceInfo == null)
                {
                    adviceInfo = new AdviceInfo();

                    if ((roundType == PokerProfile.Data.RoundTypes.Flop)
                        || (roundType == PokerProfile.Data.RoundTypes.Turn)
                        || (roundType == PokerProfile.Data.RoundTypes.River))
                    {
                        // The fallbacks are tried in a fixed order (bluffing, betting again, slow
                        // play, check-raise), and the first non-null one is used.
                        PokerProfile.Data.Action bluffingAction =
                                profileController.GetBluffingAction(roundType,
                                                                    handGroup,
                                                                    position,
                                                                    playersCount,
                                                                    potState,
                                                                    tableTypeName);

                        if (bluffingAction != null)
                        {
                            advisingAction = bluffingAction;
                            adviceInfo.AdviceType = Public.PPL_AdviceType.PPL_ADVICETYPE_BLUFFING;
                        }
                        else
                        {
                            // A betting-again action is reported with the bluffing advice type, as
                            // there is no type of its own here.
                            PokerProfile.Data.Action bettingAgainAction =
                                profileController.GetBettingAgainAction(roundType,
                                                                        playersCount,
                                                                        potState);

                            if (bettingAgainAction != null)
                            {
                                advisingAction = bettingAgainAction;
                                adviceInfo.AdviceType = Public.PPL_AdviceType.PPL_ADVICETYPE_BLUFFING;
                            }
                            else
                            {
                                PokerProfile.Data.Action slowPlayAction =
                                    profileController.GetSlowPlayAction(handGroup,
                                                                        potState,
                                                                        tableTypeName);

                                if (slowPlayAction != null)
                                {
                                    advisingAction = slowPlayAction;
                                    adviceInfo.AdviceType = Public.PPL_AdviceType.PPL_ADVICETYPE_SLOWPLAY;
                                }
                                else
                                {
                                    // If the check-raise lookup also returns null, AdviceType
                                    // keeps whatever value a new AdviceInfo starts with.
                                    PokerProfile.Data.Action checkRaiseAction =
                                        profileController.GetCheckRaiseAction(roundType,
                                                                              handGroup,
                                                                              playersCount,
                                                                              potState,
                                                                              tableTypeName);

                                    if (checkRaiseAction != null)
                                    {
                                        advisingAction = checkRaiseAction;
                                        adviceInfo.AdviceType = Public.PPL_AdviceType.PPL_ADVICETYPE_CHECKRAISE;
                                    }
                                }
                            }
                        }
                    }

                    // With no fallback the profile's own rule gives the advice.
                    if (advisingAction == null)
                        advisingAction = defaultAction;

                    // When neither a fallback nor a default action exists, Advice is left at the
                    // value a new AdviceInfo starts with.
                    if (advisingAction != null)
                        adviceInfo.Advice = advisingAction.ResultingAction;
                }

                if (adviceInfo != null)
                {
                    // The final advice and its type are mirrored into the debug record, whichever
                    // path produced them.
                    adviceDebugInfo.Advice = adviceInfo.Advice;
                    adviceDebugInfo.AdviceType = adviceInfo.AdviceType;
                }

                return adviceInfo;
            }

            // Reached only when packageController is null; the debug record is still filled.
            return null;
        }

        /// <summary>
        /// Clears the analyzer so the next post-flop call adds the hole cards again, rather than
        /// treating old cards as already present.
        /// </summary>
        internal void Initialize()
        {
            handsAnalyzer.Reset();
        }

        /// <summary>
        /// Converts each game-state card through Face.GetFace and Suit.GetSuit. A null collection
        /// gives an empty list, and the capacity of 2 is only a starting size.
        /// </summary>
        private List<PokerProfile.Data.Cards.Card> ReadPlayerCards(Public.IPPLGameState gameState)
        {
            List<PokerProfile.Data.Cards.Card> playerCards;

            playerCards = new List<PokerProfile.Data.Cards.Card>(2);

            if (gameState.PlayerCards != null)
            {
                PokerProfile.Data.Cards.Card pokerCard;

                foreach (Public.IPPLCard playerCard in gameState.PlayerCards)
                {
                    pokerCard = new PokerProfile.Data.Cards.Card(PokerProfile.Data.Cards.Face.GetFace(playerCard.Face),
                                                                 PokerProfile.Data.Cards.Suit.GetSuit(playerCard.Suit));

                    playerCards.Add(pokerCard);
                }
            }

            return playerCards;
        }

        /// <summary>
        /// Same conversion as ReadPlayerCards with room for five cards. A null collection gives an
        /// empty list, so the post-flop loops then add no board card.
        /// </summary>
        private List<PokerProfile.Data.Cards.Card> ReadBoardCards(Public.IPPLGameState gameState)
        {
            List<PokerProfile.Data.Cards.Card> boardCards;

            boardCards = new List<PokerProfile.Data.Cards.Card>(5);

            if (gameState.BoardCards != null)
            {
                PokerProfile.Data.Cards.Card pokerCard;

                foreach (Public.IPPLCard boardCard in gameState.BoardCards)
                {
                    pokerCard = new PokerProfile.Data.Cards.Card(PokerProfile.Data.Cards.Face.GetFace(boardCard.Face),
                        PokerProfile.Data.Cards.Suit.GetSuit(boardCard.Suit));

                    boardCards.Add(pokerCard);
                }
            }

            return boardCards;
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Write-only, forwarded straight to the profile controller, which owns the auto-load
        /// settings.
        /// </summary>
        internal Public.IPPLAutoLoadProfileSettings AutoLoadProfileSettings
        {
            set
            {
                profileController.AutoLoadProfileSettings = value;
            }
        }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Shared state across GetAdviceInfo calls; its card count and Round decide which cards
        /// each post-flop call adds.
        /// </summary>
        private HandsAnalyze.HandsAnalyzer handsAnalyzer;

        /// <summary>
        /// Internal rather than private, so other code in the assembly can reach the loaded
        /// profile.
        /// </summary>
        internal Profile.ProfileController profileController;

        private Profile.PackageController packageController;

        #endregion Fields

    }
}
