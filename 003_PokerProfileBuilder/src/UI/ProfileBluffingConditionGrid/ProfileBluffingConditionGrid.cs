using PokerProfile.Data;
using PokerProfileBuilder.Properties;
using PokerProfileBuilder.UI.PlayingStyleGrid;

namespace PokerProfileBuilder.UI.ProfileBluffingConditionGrid
{
    /// <summary>
    /// The grid of bluffing percents by condition and table type: under a header for each round,
    /// a row for each condition the adviser tells apart. A pick is written into the bluffing items
    /// at once.
    /// </summary>
    public class ProfileBluffingConditionGrid : PokerProfileBuilder.UI.PlayingStyleGrid.PlayingStyleGrid
    {
        private BluffingItemsCollection bluffingItems;

        public ProfileBluffingConditionGrid()
            : base(Resources.string_profile_bluffingview_condition_columnname_condition, Resources.string_profile_bluffingview_condition_columnname_defaultpercent)
        {
        }

        /// <summary>
        /// Setting rebuilds the rows; null leaves the grid empty.
        /// </summary>
        public BluffingItemsCollection BluffingItems
        {
            get { return bluffingItems; }
            set
            {
                bluffingItems = value;
                ClearRows();
                if (bluffingItems != null)
                {
                    AddConditionRow(Resources.string_profile_bluffingview_condition_conditionheader_flop, BluffingTypes.Undefined);
                    AddConditionRow(Resources.string_profile_bluffingview_condition_condition_floplateallcheck, BluffingTypes.Position);
                    AddConditionRow(Resources.string_profile_bluffingview_condition_condition_flopblindsmallpair, BluffingTypes.Semi);
                    AddConditionRow(Resources.string_profile_bluffingview_condition_condition_flopblindjunk, BluffingTypes.SemiBB);
                    AddConditionRow(Resources.string_profile_bluffingview_condition_conditionheader_turn, BluffingTypes.Undefined);
                    AddConditionRow(Resources.string_profile_bluffingview_condition_condition_turnlastnobet, BluffingTypes.Turn);
                    AddConditionRow(Resources.string_profile_bluffingview_condition_conditionheader_river, BluffingTypes.Undefined);
                    AddConditionRow(Resources.string_profile_bluffingview_condition_condition_riverlastallcheck, BluffingTypes.River);
                }
            }
        }

        /// <summary>
        /// An Undefined row is a round's header.
        /// </summary>
        private void AddConditionRow(string label, BluffingTypes bluffingType)
        {
            AddRow(new PlayingStyleRow(this, label, bluffingType == BluffingTypes.Undefined ? null : bluffingItems[bluffingType]));
        }
    }
}
