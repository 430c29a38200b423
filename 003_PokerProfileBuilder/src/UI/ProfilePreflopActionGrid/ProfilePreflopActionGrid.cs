using System.Windows.Forms;
using PokerProfile.Data;
using PokerProfileBuilder.Properties;
using PokerProfileBuilder.UI.ExtendedDataGrid;

namespace PokerProfileBuilder.UI.ProfilePreflopActionGrid
{
    /// <summary>
    /// The preflop actions of one action rule: a row per position, small blind first and big blind
    /// last, and a column per pot state. The cells change the rule's own actions.
    /// </summary>
    public class ProfilePreflopActionGrid : DataGridEx
    {
        private ActionRule actionRule;

        /// <summary>
        /// Setting rebuilds the rows from the rule; null leaves the grid empty.
        /// </summary>
        public ActionRule ActionRule
        {
            get { return actionRule; }
            set
            {
                actionRule = value;
                UpdateView();
            }
        }

        public ProfilePreflopActionGrid()
        {
            AddColumn(new DataGridExColumn(" ", Resources.string_profile_preflopview_action_columnname_rowheader,
                DataGridExColumnStyles.Label, typeof(string), 110));
            // One column per pot state, in PotStateTypes order from Check to RaisedLimpedOrCalled.
            foreach (string name in new string[] { Resources.string_profile_preflopview_action_columnname_nocallers,
                Resources.string_profile_preflopview_action_columnname_calledpot, Resources.string_profile_preflopview_action_columnname_raisedpot,
                Resources.string_profile_preflopview_action_columnname_reraisedpot, Resources.string_profile_preflopview_action_columnname_reraisedpotback })
            {
                DataGridExColumn col = new DataGridExColumn(name, name, DataGridExColumnStyles.CheckComboBox, typeof(PokerProfile.Data.Action), 120);
                col.Alignment = HorizontalAlignment.Center;
                AddColumn(col);
            }
        }

        private void UpdateView()
        {
            ClearRows();
            if (actionRule != null)
            {
                // The seats in the order they act preflop.
                foreach (PositionTypes p in new PositionTypes[] { PositionTypes.SB, PositionTypes.UnderTheGun, PositionTypes.Early,
                    PositionTypes.Middle, PositionTypes.Late, PositionTypes.BTN, PositionTypes.BB })
                {
                    AddRow(new ProfilePreflopActionGridRow(p, actionRule.RecommendedActions[p], this));
                }
            }
        }
    }
}
