using PokerProfile.Data.HandGroups;
using PokerProfileBuilder.UI.ExtendedDataGrid;

namespace PokerProfileBuilder.UI.ProfileFlopSituationGrid {
    /// <summary>
    /// The row of one flop hand group. For now it only holds the group; its cells come with the
    /// flop tab's contents.
    /// </summary>
    public class ProfileFlopSituationGridRow : DataGridExRow {

        HandGroup handGroup;

        public HandGroup HandGroup {
            get { return handGroup; }
        }

        public ProfileFlopSituationGridRow ( HandGroup handGroup ) {
            this.handGroup = handGroup;
        }
    }
}
