using PokerProfile.Data;
using PokerProfileBuilder.Properties;
using PokerProfileBuilder.UI.ExtendedDataGrid;
using PokerProfileBuilder.UI.ProfileFlopActionGrid;

namespace PokerProfileBuilder.UI.ProfilePreflopActionGrid
{
    /// <summary>
    /// The preflop actions of one position: its name, then a cell per pot state.
    /// </summary>
    public class ProfilePreflopActionGridRow : DataGridExRow
    {
        public ProfilePreflopActionGridRow(PositionTypes positionType, RecommendedAction recommendedAction, ProfilePreflopActionGrid grid)
        {
            // Indexed by position value minus one, from SB to UnderTheGun.
            string[] names = { Resources.string_profile_preflopview_action_rowname_smallblind, Resources.string_profile_preflopview_action_rowname_bigblind,
                Resources.string_profile_preflopview_action_rowname_onthebutton, Resources.string_profile_preflopview_action_rowname_earlyposition,
                Resources.string_profile_preflopview_action_rowname_middleposition, Resources.string_profile_preflopview_action_rowname_lateposition,
                Resources.string_profile_preflopview_action_rowname_underthegun };
            AddCell(new DataGridExCell(Resources.string_profile_preflopview_action_columnname_rowheader, names[(int)positionType - 1]));
            // Column 0 is the row header, so each pot state's column index is its value.
            for (PotStateTypes potState = PotStateTypes.Check; potState <= PotStateTypes.RaisedLimpedOrCalled; potState++)
            {
                AddCell(new ProfileFlopActionGridCell(((DataGridExColumn)grid.Columns[(int)potState]).MappingName,
                    recommendedAction.Items[potState], potState, this));
            }
        }
    }
}
