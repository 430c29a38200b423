using PokerProfile.Data;
using PokerProfileBuilder.UI.ExtendedDataGrid;

namespace PokerProfileBuilder.UI.ProfilePreflopActionGrid
{
    /// <summary>
    /// The grid of preflop actions by position and pot state for one action rule. For now it only
    /// holds the rule it is given; its columns and rows come with the preflop tab's contents.
    /// </summary>
    public class ProfilePreflopActionGrid : DataGridEx
    {
        private ActionRule actionRule;

        public ActionRule ActionRule
        {
            get { return actionRule; }
            set { actionRule = value; }
        }
    }
}
