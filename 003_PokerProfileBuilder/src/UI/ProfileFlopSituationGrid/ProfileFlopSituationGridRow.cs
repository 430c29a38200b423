using PokerProfile.Data.HandGroups;
using PokerProfileBuilder.Properties;
using PokerProfileBuilder.UI.ExtendedDataGrid;

namespace PokerProfileBuilder.UI.ProfileFlopSituationGrid {
    /// <summary>
    /// The row of one flop, turn or river hand group: its number counted from 1, what the board
    /// shows and what the player's hand makes of it.
    /// </summary>
    public class ProfileFlopSituationGridRow : DataGridExRow {

        HandGroup handGroup;

        public HandGroup HandGroup {
            get { return handGroup; }
        }

        public ProfileFlopSituationGridRow ( HandGroup handGroup ) {
            this.handGroup = handGroup;
            AddCell( new DataGridExCell( Resources.string_profile_flopview_situation_columnname_number, ( handGroup.Id + 1 ).ToString() ) );
            AddCell( new DataGridExCell( Resources.string_profile_flopview_situation_columnname_board, handGroup.BoardText ) );
            AddCell( new DataGridExCell( Resources.string_profile_flopview_situation_columnname_yourhand, handGroup.HandText ) );
        }
    }
}
