/*
 * Builds one grid row for a preflop hand group: three cells (1-based number, type name, group
 * text), with the group kept so that code holding the row can get it back.
 */
using PokerProfile.Data.HandGroups;
using PokerProfileBuilder.Properties;
using PokerProfileBuilder.UI.ExtendedDataGrid;

namespace PokerProfileBuilder.UI.ProfilePreflopSituationGrid
{
    /// <summary>
    /// The row of one preflop hand group: its number counted from 1, its type and its short name.
    /// </summary>
    public class ProfilePreflopSituationGridRow : DataGridExRow
    {
        private PreFlopHandGroup handGroup;

        public ProfilePreflopSituationGridRow(PreFlopHandGroup handGroup)
        {
            this.handGroup = handGroup;
            // Indexed by PreFlopHandGroup.GroupType: Pair, Suited, OffSuited.
            string[] typeNames = { Resources.string_profile_preflopview_situation_typename_pair,
                Resources.string_profile_preflopview_situation_typename_suited,
                Resources.string_profile_preflopview_situation_typename_offsuit };
            // The grid shows the Id counted from 1, so Id 0 appears as "1".
            AddCell(new DataGridExCell(Resources.string_profile_preflopview_situation_columnname_number, (handGroup.Id + 1).ToString()));
            // A Type whose int value is not 0, 1 or 2 would throw IndexOutOfRangeException here.
            AddCell(new DataGridExCell(Resources.string_profile_preflopview_situation_columnname_type, typeNames[(int)handGroup.Type]));
            AddCell(new DataGridExCell(Resources.string_profile_preflopview_situation_columnname_hand, handGroup.GroupText));
        }

        /// <summary>
        /// Returns the same instance passed to the constructor.
        /// </summary>
        public PreFlopHandGroup HandGroup
        {
            get { return handGroup; }
        }
    }
}
