/*
 * Turns a predefined rule from the loaded rules package into advice for the current game state.
 * GetAdvice looks the rule up by id and requires every one of its conditions to hold. It then
 * draws one of the rule's actions at random, weighted by each action's Percent. The chosen action
 * becomes an advice whose bet is sized from the pot, the big blind or the stack. GetRule offers
 * the same lookup without the checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Public;
using PokerProfile;
using PokerProfile.Data.RulesPackage;

namespace PokerAdviser.Profile
{
	#region Class PackageController declaration

	internal class PackageController
	{
		/// <summary>
		/// Taken once from PackageFileAdapter in the constructor. When it is null, GetAdvice and
		/// GetRule both return null.
		/// </summary>
		private Package package;

		// One generator for all the draws, so draws in quick succession differ.
		private Random randomGen = new Random();

		#region Methods

		internal PackageController()
		{
			this.package = PackageFileAdapter.Instance.Package;
		}

		internal AdviceInfo GetAdvice(IPPLGameState gameState, Guid ruleId)
		{
			// Получаем правило по его ИД

			// Ставим true или false
			// Определяем совет

			AdviceInfo advice = null;

			if (this.package != null)
			{
				PackageRule rule = this.package.Rules.GetValue(ruleId);

				if (rule != null && this.CheckConditions(gameState, rule.Conditions))
				{
					List<RuleAction> actions = new List<RuleAction>(rule.Actions.Count);

					// Копируем список действий
					foreach (RuleAction action in rule.Actions)
					{
						actions.Add(action);
					}

					RuleAction ruleAction = this.GetResultingAction(actions);

					if (ruleAction != null)
					{
						advice = new AdviceInfo();

						advice.Advice = new PokerProfile.Data.Action(ruleAction.Action).ResultingAction;
						advice.BetAdvice = this.CalculateBet(gameState, ruleAction);
						advice.AdviceType = PPL_AdviceType.PredefinedRule;
					}
				}
			}

			return advice;
		}

		/// <summary>
		/// Calculates the bet 
		/// </summary>
		private double CalculateBet(IPPLGameState gameState, RuleAction ruleAction)
		{
			// The bet is a percentage for the pot and stack units and a multiple for the big blind
			// unit. For example, a pot of 200 with Bet 50 under Percent_of_Pot gives 100. Any
			// other unit, or a null action, leaves 0.
			double bet = 0;

			if (ruleAction != null)
			{
				switch (ruleAction.BetUnit)
				{
						case BetUnitTypes.Percent_of_Pot:
						bet = gameState.Pot * ruleAction.Bet / 100;
						break;

						case BetUnitTypes.BigBlind:
						bet = gameState.BigBlind * ruleAction.Bet;
						break;

						case BetUnitTypes.Percent_of_Stack:
						bet = gameState.PlayerStack * ruleAction.Bet / 100;
						break;
				}
			}

			return bet;
		}



		/// <summary>
		/// Returns the resulting RuleAction object by running rule(advice) mixing procedure. Advice
		/// is seleted randomly.
		/// </summary>
		/// <param name="actions">Advices to choose a resulting rule(advice) from.</param>
		/// <returns>The resulting action.</returns>
		private RuleAction GetResultingAction(List<RuleAction> actions)
		{
			RuleAction action = null;
			// Each action goes to the end if its Percent is below the last entry's, and to the
			// front otherwise. For example, 30, 50, 20 ends up as 50, 30, 20. The order only
			// decides which draw range each action covers, not its chance of being picked.
			List<RuleAction> sortedActions = new List<RuleAction>();

			foreach (RuleAction curRuleAction in actions)
			{
				if (sortedActions.Count == 0 || curRuleAction.Percent < sortedActions[sortedActions.Count - 1].Percent)
				{
					sortedActions.Add(curRuleAction);
				}
				else
				{
					sortedActions.Insert(0, curRuleAction);
				}
			}

			// Draws 0 to 99 and takes the first action whose running Percent total is above the
			// draw. For 50 and 30: 0 to 49 picks the first, 50 to 79 the second, and from 80 on
			// there is no action, which gives null.
			int randomValue = randomGen.Next(100);
			int percent = 0;

			foreach (RuleAction curRuleAction in sortedActions)
			{
				percent += curRuleAction.Percent;
				if (randomValue < percent)
				{
					action = curRuleAction;
					break;
				}
			}

			return action;
		}


		/// <summary>
		/// All conditions must hold. Null entries, entries that are not a RuleCondition, and ratio
		/// checks whose divisor is zero are skipped, so they count as passed. The result is set
		/// only after the last entry is checked, so an empty list returns false and a rule with no
		/// conditions gives no advice.
		/// </summary>
		private bool CheckConditions(IPPLGameState gameState, ArrayList conditions)
		{
			bool currentValue = false;
			bool prev = true;

			for (int conditionIndex = 0, count = conditions.Count; conditionIndex < count && prev != false; conditionIndex++)
			{
				if (conditions[conditionIndex] != null)
				{
					RuleCondition ruleCondition = conditions[conditionIndex] as RuleCondition;
					if (ruleCondition != null)
					{
						switch (ruleCondition.Parameter)
						{
								case ParameterTypes.CallersCount:
								prev &= ruleCondition.Check(gameState.CallersCount);
								break;

								case ParameterTypes.PotPlayersCount:
								prev &= ruleCondition.Check(gameState.PotPlayersCount);
								break;

								case ParameterTypes.PotSize:
								if (gameState.BigBlind != 0)
								{
									// Checks the pot measured in big blinds; for example, a pot of
									// 300 with a big blind of 20 is checked as 15.
									prev &= ruleCondition.Check(gameState.Pot / gameState.BigBlind);
								}
								break;

								case ParameterTypes.PotSizePerCent:
								if (gameState.PlayerStack != 0)
								{
									prev &= ruleCondition.Check(gameState.Pot * 100 / gameState.PlayerStack);
								}
								break;

								case ParameterTypes.CurrentBet:
								if (gameState.BigBlind != 0)
								{
									prev &= ruleCondition.Check(gameState.LastBet / gameState.BigBlind);
								}
								break;

								case ParameterTypes.CurrentBetPerCent:
								if (gameState.PlayerStack != 0)
								{
									prev &= ruleCondition.Check(gameState.LastBet * 100 / gameState.PlayerStack);
								}
								break;

								case ParameterTypes.PlayersWaitting:
								// A rule that uses this parameter makes GetAdvice throw instead of
								// returning no advice.
								throw new NotSupportedException();
						}
					}
				}

				if (prev == false)
				{
					break;
				}

				if (conditionIndex == count - 1)
				{
					currentValue = prev;
				}
			}

			return currentValue;
		}

		internal PackageRule GetRule(Guid ruleId)
		{
			PackageRule packageRule = null;
			if (this.package != null)
			{
				packageRule = this.package.Rules.GetValue(ruleId);
			}

			return packageRule;
		}


		#endregion
	}
	#endregion
}
