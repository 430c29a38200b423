/*
 * Answers the adviser's action questions from the loaded poker profile. Fixed per-round rules are
 * looked up by rule id, position and pot state. Bluffing, betting-again, slow-play and check-raise
 * decisions are randomized instead. Each random decision maps its inputs to a profile entry, reads
 * a percent from it and fires when a 0 to 99 draw falls below that percent, giving Bet in a
 * checked pot and Raise otherwise. While no profile is loaded or set, every action getter returns
 * null.
 */
using System;
using System.Linq;
using Public;
using PokerProfile.Data;
using PokerProfile.Data.HandGroups;

namespace PokerAdviser.Profile
{
    internal class ProfileController
    {
        /// <summary>
        /// The profile that every action getter reads; it stays null until LoadProfile or the
        /// CurrentProfile setter supplies one.
        /// </summary>
        PokerProfile.Data.Profile currentProfile;
        /// <summary>
        /// Set once CurrentProfile is assigned; from then on LoadProfile keeps that profile and
        /// only refreshes the name.
        /// </summary>
        bool isUnitTest;

        // One generator for all the random decisions, so decisions in quick succession differ.
        private Random random = new Random();

        private IPPLAutoLoadProfileSettings autoLoadProfileSettings;

        internal PokerProfile.Data.Profile CurrentProfile
        {
            set
            {
                this.currentProfile = value;
                this.isUnitTest = true;
            }
        }

        public IPPLAutoLoadProfileSettings AutoLoadProfileSettings
        {
            set
            {
                this.autoLoadProfileSettings = value;
            }
        }

        private string profileName = string.Empty;

        public string ProfileName
        {
            get
            {
                return this.profileName;
            }
        }

        public ProfileController()
        {

        }

        /// <summary>
        /// Needs AutoLoadProfileSettings set beforehand, because GetProfile is called on it
        /// unconditionally. A null or empty table type is looked up under the name "Undefined".
        /// </summary>
        internal void LoadProfile(string tableTypeName, int playersCount)
        {
            if (string.IsNullOrEmpty(tableTypeName))
            {
                tableTypeName = "Undefined";
            }

            this.profileName = this.autoLoadProfileSettings.GetProfile(tableTypeName, playersCount);

            // With a profile injected through CurrentProfile, the global profile store is skipped
            // so that the injected profile stays in place.
            if (!this.isUnitTest)
            {
                this.currentProfile = PokerProfile.ProfileController.Instance.GetProfileByName(this.profileName);
            }
        }

        /// <summary>
        /// Walks from rule id to ActionRule, then to the RecommendedAction for the position, then
        /// to the Action for the pot state. It returns null as soon as any level is missing.
        /// </summary>
        internal PokerProfile.Data.Action GetPreFlopAction(int ruleId, Position position, PotStateTypes potState)
        {
            PokerProfile.Data.Action action = null;

            // Rule ids from Items.Count upward give null without reaching GetValue.
            if (this.currentProfile != null &&
                this.currentProfile.PreFlopRules != null &&
                ruleId < this.currentProfile.PreFlopRules.Items.Count)
            {
                ActionRule actionRule = this.currentProfile.PreFlopRules.Items.GetValue(ruleId);
                if (actionRule != null)
                {
                    RecommendedAction recommendedAction = actionRule.RecommendedActions[position.Type];
                    if (recommendedAction != null)
                    {
                        action = recommendedAction.Items[potState];
                    }
                }
            }

            return action;
        }

        /// <summary>
        /// Same lookup chain as GetPreFlopAction, over the profile's FlopRules.
        /// </summary>
        internal PokerProfile.Data.Action GetFlopAction(int ruleId, Position position, PotStateTypes potState)
        {
            PokerProfile.Data.Action action = null;

            if (this.currentProfile != null &&
                this.currentProfile.FlopRules != null &&
                ruleId < this.currentProfile.FlopRules.Items.Count)
            {
                ActionRule actionRule = this.currentProfile.FlopRules.Items.GetValue(ruleId);
                if (actionRule != null)
                {
                    RecommendedAction recommendedAction = actionRule.RecommendedActions[position.Type];
                    if (recommendedAction != null)
                    {
                        action = recommendedAction.Items[potState];
                    }
                }
            }

            return action;
        }

        /// <summary>
        /// Same lookup chain as GetPreFlopAction, over the profile's TurnRules.
        /// </summary>
        internal PokerProfile.Data.Action GetTurnAction(int ruleId, Position position, PotStateTypes potState)
        {
            PokerProfile.Data.Action action = null;

            if (this.currentProfile != null &&
                this.currentProfile.TurnRules != null &&
                ruleId < this.currentProfile.TurnRules.Items.Count)
            {
                ActionRule actionRule = this.currentProfile.TurnRules.Items.GetValue(ruleId);
                if (actionRule != null)
                {
                    RecommendedAction recommendedAction = actionRule.RecommendedActions[position.Type];
                    if (recommendedAction != null)
                    {
                        action = recommendedAction.Items[potState];
                    }
                }
            }

            return action;
        }

        /// <summary>
        /// Same lookup chain as GetPreFlopAction, over the profile's RiverRules.
        /// </summary>
        internal PokerProfile.Data.Action GetRiverAction(int ruleId, Position position, PotStateTypes potState)
        {
            PokerProfile.Data.Action action = null;

            if (this.currentProfile != null &&
                this.currentProfile.RiverRules != null &&
                ruleId < this.currentProfile.RiverRules.Items.Count)
            {
                ActionRule actionRule = this.currentProfile.RiverRules.Items.GetValue(ruleId);

                if (actionRule != null)
                {
                    RecommendedAction recommendedAction = actionRule.RecommendedActions[position.Type];

                    if (recommendedAction != null)
                    {
                        action = recommendedAction.Items[potState];
                    }
                }
            }

            return action;
        }

        /// <summary>
        /// Picks a bluff type from the round, position, board and pot state. It then bets or raises
        /// with the percent the profile holds for that type and table type name.
        /// </summary>
        internal PokerProfile.Data.Action GetBluffingAction(RoundTypes round, HandGroup handGroup, Position position, int playersCount, PotStateTypes potState, string tableTypeName)
        {
            PokerProfile.Data.Action action = null;

            BluffingTypes bluffingType = BluffingTypes.Undefined;

            // The check uses playersCount - 1, so with MaxPlayers 3 a count of 4 still passes and
            // a count of 5 does not.
            if (position != null&&
                handGroup != null &&
                this.currentProfile != null &&
                this.currentProfile.Bluffing != null &&
                (playersCount - 1) <= this.currentProfile.Bluffing.MaxPlayers)
            {
                // On the flop the choice depends on position: Cutoff and Button choose Position on
                // a draw board and Semi on a dry one, and the blinds choose SemiBB only in a
                // checked pot. Turn and river bluffs need a checked pot. Every other case stays
                // Undefined.
                switch (round)
                {
                    case RoundTypes.Flop:
                        switch (position.Type)
                        {
                            case PositionTypes.Cutoff:
                            case PositionTypes.Button:
                                switch (handGroup.Board)
                                {
                                    case HandGroup.BoardCards.Draws:
                                        bluffingType = BluffingTypes.Position;
                                        break;
                                    case HandGroup.BoardCards.Dry:
                                        bluffingType = BluffingTypes.Semi;
                                        break;
                                }
                                break;
                            case PositionTypes.BigBlind:
                            case PositionTypes.SmallBlind:
                                if (potState == PotStateTypes.Check)
                                {
                                    bluffingType = BluffingTypes.SemiBB;
                                }
                                break;
                        }
                        break;
                    case RoundTypes.Turn:
                        if (potState == PotStateTypes.Check)
                        {
                            bluffingType = BluffingTypes.Turn;
                        }
                        break;
                    case RoundTypes.River:
                        if (potState == PotStateTypes.Check)
                        {
                            bluffingType = BluffingTypes.River;
                        }
                        break;
                }

                // When no case matched, this lookup is made with Undefined.
                PlayingStyle playingStyle = this.currentProfile.Bluffing.BluffingItems[bluffingType];
                if (playingStyle != null)
                {
                    int percent = playingStyle.Styles[tableTypeName];
                    // Next(100) gives 0 to 99, so a percent of 100 always fires and a percent of 0
                    // never does.
                    int chance = random.Next(100);

                    // For example, with a percent of 30 the draws 0 to 29 fire and 30 to 99 do
                    // not, so about 30 calls in 100 bluff.
                    if (chance < percent)
                    {
                        // A checked pot has no bet to raise, so the aggressive action there is
                        // Bet; otherwise it is Raise.
                        if (potState == PotStateTypes.Check)
                        {
                            action = new PokerProfile.Data.Action(ActionTypes.Bet);
                        }
                        else
                        {
                            action = new PokerProfile.Data.Action(ActionTypes.Raise);
                        }
                    }
                }
            }

            return action;
        }

        /// <summary>
        /// Decides whether to keep betting on a later street. The round selects a BettingAgain
        /// entry from the Bluffing section, and that entry's Bet value serves as the percent.
        /// Unlike the bluff check, playersCount is compared with MaxOpponents without subtracting
        /// one.
        /// </summary>
        internal PokerProfile.Data.Action GetBettingAgainAction(PokerProfile.Data.RoundTypes round, int playersCount, PokerProfile.Data.PotStateTypes potState)
        {
            PokerProfile.Data.Action action = null;

            BettingAgainTypes bettingAgainType = BettingAgainTypes.Undefined;

            if (this.currentProfile != null &&
               this.currentProfile.Bluffing != null)
            {
                // Rounds other than Flop, Turn and River keep Undefined for the lookup.
                switch (round)
                {
                    case RoundTypes.Flop:
                        bettingAgainType = BettingAgainTypes.Flop;
                        break;
                    case RoundTypes.Turn:
                        bettingAgainType = BettingAgainTypes.Turn;
                        break;
                    case RoundTypes.River:
                        bettingAgainType = BettingAgainTypes.River;
                        break;
                }

                // The entry is read from the Bluffing section, so a profile without that section
                // never bets again here.
                BettingAgain bettingAgain = this.currentProfile.Bluffing.BettingItems[bettingAgainType];
                // For example, with MaxOpponents 2 a count of 2 passes and a count of 3 gives
                // null.
                if (bettingAgain != null && playersCount <= bettingAgain.MaxOpponents)
                {
                    int percent = bettingAgain.Bet;
                    // Same draw as for bluffing: 0 to 99 compared with the configured percent.
                    int chance = random.Next(100);

                    if (chance < percent)
                    {
                        if (potState == PotStateTypes.Check)
                        {
                            action = new PokerProfile.Data.Action(ActionTypes.Bet);
                        }
                        else
                        {
                            action = new PokerProfile.Data.Action(ActionTypes.Raise);
                        }
                    }
                }
            }

            return action;
        }

        /// <summary>
        /// Turns a hand group into the HandTypes key used by the slow-play and check-raise tables.
        /// Groups not listed, and listed ones whose extra condition fails, give Undefined, as does
        /// a null group.
        /// </summary>
        private HandTypes GetHands(HandGroup handGroup)
        {
            HandTypes hand = HandTypes.Undefined;

            if (handGroup != null)
            {
                switch (handGroup.HandCardsGroup)
                {
                    // Two pair, overs and medium groups all share the AbKh key.
                    case HandGroup.HandCardsGroups.TwoPair:
                    case HandGroup.HandCardsGroups.Overs:
                    case HandGroup.HandCardsGroups.Medium:
                        hand = HandTypes.AbKh;
                        break;
                    case HandGroup.HandCardsGroups.Straight:
                        hand = HandTypes.Straight;
                        break;
                    case HandGroup.HandCardsGroups.GutshotStraightDraw:
                        // The exact GutshotStraightDraw hand maps to the open-ended key; any other
                        // hand in this group counts as a backdoor gutshot.
                        if (handGroup.Hand == HandGroup.Hands.GutshotStraightDraw)
                        {
                            hand = HandTypes.GutshotStraightDrawOpenEnded;
                        }
                        else
                        {
                            hand = HandTypes.BackdoorGutshot;
                        }
                        break;
                    case HandGroup.HandCardsGroups.FlushDraw:
                        if (handGroup.Hand == HandGroup.Hands.HighFlushDraw)
                        {
                            hand = HandTypes.HighFlushDraw;
                        }
                        else
                        {
                            hand = HandTypes.LowFlushDraw;
                        }
                        break;
                    case HandGroup.HandCardsGroups.ComboDraw:
                        if (handGroup.Hand == HandGroup.Hands.ComboDraw)
                        {
                            hand = HandTypes.FlushOrStraightDraw;
                        }
                        else
                        {
                            hand = HandTypes.BackdoorDraw;
                        }
                        break;
                    // Bot gets a key only on a dry board; on any other board it stays Undefined.
                    case HandGroup.HandCardsGroups.Bot:
                        if (handGroup.Board == HandGroup.BoardCards.Dry)
                        {
                            hand = HandTypes.Bets;
                        }
                        break;
                    case HandGroup.HandCardsGroups.HighCards:
                        if (handGroup.Hand == HandGroup.Hands.HighCards)
                        {
                            // High cards need both the HighCards hand and an AK or AQ kicker; any
                            // other kicker leaves Undefined.
                            if (handGroup.Kicker == HandGroup.Kickers.AK ||
                                handGroup.Kicker == HandGroup.Kickers.AQ)
                            {
                                hand = HandTypes.AceSuitedHighCards;
                            }
                        }
                        break;
                }
            }

            return hand;
        }

        /// <summary>
        /// Randomly chooses a slow-play action for the hand group. Its HandTypes key selects a
        /// playing style, and that style's percent for the given style type sets the chance.
        /// </summary>
        internal PokerProfile.Data.Action GetSlowPlayAction(HandGroup handGroup, PotStateTypes potState, string playingStyleType)
        {
            PokerProfile.Data.Action action = null;

            // Computed before the profile check, so a null group simply maps to Undefined.
            HandTypes hands = GetHands(handGroup);

            if (this.currentProfile != null &&
                this.currentProfile.SlowPlay != null)
            {
                PlayingStyle playingStyle = this.currentProfile.SlowPlay.Items[hands];

                if (playingStyle != null)
                {
                    int percent = playingStyle.Styles[playingStyleType];
                    int chance = random.Next(100);

                    if (chance < percent)
                    {
                        if (potState == PotStateTypes.Check)
                        {
                            // This Action carries a second action type and the value 100: Bet is
                            // paired with Call, and Raise with Fold.
                            action = new PokerProfile.Data.Action(ActionTypes.Bet, ActionTypes.Call, 100);
                        }
                        else
                        {
                            action = new PokerProfile.Data.Action(ActionTypes.Raise, ActionTypes.Fold, 100);
                        }
                    }
                }
            }

            return action;
        }

        /// <summary>
        /// Looks up check-raise entries first by round and then by the hand's HandTypes key. The
        /// entry's MaxOpponent and its style percent decide whether the action fires.
        /// </summary>
        internal PokerProfile.Data.Action GetCheckRaiseAction(RoundTypes round, HandGroup handGroup, int playersCount, PotStateTypes potState, string playingStyleType)
        {
            PokerProfile.Data.Action action = null;

            if (this.currentProfile != null &&
                this.currentProfile.CheckRaise != null)
            {
                CheckRaiseItem checkRaiseItem = this.currentProfile.CheckRaise.Items[round];

                if (checkRaiseItem != null)
                {
                    HandTypes hand = GetHands(handGroup);
                    CheckRaiseItem.CheckRaiseData checkRaiseData = checkRaiseItem.Items[hand];

                    // Fires only when the players count is within MaxOpponent and the entry has a
                    // playing style.
                    if (checkRaiseData != null && playersCount <= checkRaiseData.MaxOpponent && checkRaiseData.PlayingStyle != null)
                    {
                        int percent = checkRaiseData.PlayingStyle.Styles[playingStyleType];
                        // Draw from 0 to 99, as in the other random decisions.
                        int chance = random.Next(100);

                        if (chance < percent)
                        {
                            // The same Bet/Call versus Raise/Fold split as in the slow-play
                            // action.
                            if (potState == PotStateTypes.Check)
                            {
                                action = new PokerProfile.Data.Action(ActionTypes.Bet, ActionTypes.Call, 100);
                            }
                            else
                            {
                                action = new PokerProfile.Data.Action(ActionTypes.Raise, ActionTypes.Fold, 100);
                            }
                        }
                    }
                }
            }

            return action;
        }
    }
}
