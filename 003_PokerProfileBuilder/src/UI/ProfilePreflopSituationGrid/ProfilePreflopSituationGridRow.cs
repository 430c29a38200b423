using PokerProfile.Data.HandGroups;
using PokerProfileBuilder.UI.ExtendedDataGrid;

namespace PokerProfileBuilder.UI.ProfilePreflopSituationGrid
{
    /// <summary>
    /// The row of one preflop hand group. For now it only holds the group; its cells come with the
    /// preflop tab's contents.
    /// </summary>
    public class ProfilePreflopSituationGridRow : DataGridExRow
    {
        private PreFlopHandGroup handGroup;

        public ProfilePreflopSituationGridRow(PreFlopHandGroup handGroup)
        {
            this.handGroup = handGroup;
        }

        public PreFlopHandGroup HandGroup
        {
            get { return handGroup; }
        }
    }
}
