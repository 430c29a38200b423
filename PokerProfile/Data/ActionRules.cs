using System.Collections.Generic;

namespace PokerProfile.Data
{
    /// <summary>
    /// The rules of one round, one per hand group, in hand-group Id order.
    /// </summary>
    public class ActionRules
    {
        private ActionRulesCollection items = new ActionRulesCollection();

        public ActionRules()
        {
        }

        /// <summary>
        /// Makes count default rules, one for each hand group of the round.
        /// </summary>
        public ActionRules(int count)
        {
            for (int i = 0; i < count; i++)
            {
                items.Add(new ActionRule());
            }
        }

        public ActionRulesCollection Items
        {
            get { return items; }
            set { items = value; }
        }
    }

    /// <summary>
    /// The rules list; a rule's index is the Id of its hand group.
    /// </summary>
    public class ActionRulesCollection : List<ActionRule>
    {
        public ActionRule GetValue(int index)
        {
            return this[index];
        }
    }
}
