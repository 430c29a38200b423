/*
 * Builds one row of the flop action grid for a single position. The row starts with a header label
 * for that position, followed by one action cell for each pot state except Limped. Each action
 * cell takes its starting action from the RecommendedAction passed in and is bound to the column
 * with the matching index. Reading RecommendedAction copies every cell's current action back into
 * the stored object, so the value returned includes the user's edits.
 */
using System;
using System.Collections;
using System.Drawing;

using PokerProfile.Data;
using PokerProfileBuilder.Properties;
using PokerProfileBuilder.UI.ExtendedDataGrid;


namespace PokerProfileBuilder.UI.ProfileFlopActionGrid {
    public class ProfileFlopActionGridRow : DataGridExRow {

        RecommendedAction recommendedAction;
        PositionTypes     positionType;
        /// <summary>
        /// Shared by all rows and built once, this table is indexed by position value minus one;
        /// the blank entries are positions that have no label here.
        /// </summary>
        static string[]   arActionStrings;

        public RecommendedAction RecommendedAction {
            get {
                // The getter copies the cells back into the stored recommendedAction on each read,
                // so callers always get the current edits.
                UpdateRecommendedAction();
                return recommendedAction;
            }
        }

        public PositionTypes PositionType {
            get { return positionType; }
        }

        public ProfileFlopActionGridRow ( PositionTypes positionType, RecommendedAction recommendedAction,
                                          ProfileFlopActionGrid grid ) {
            this.InitActionStrings();

            this.recommendedAction = recommendedAction;
            this.positionType      = positionType;

            // Odd position values and Check get a tinted background, and the rest use the window
            // colour, which gives alternating bands.
            if (((int) positionType % 2 != 0) || (positionType == PositionTypes.Check)) {
                BackColor = Color.FromArgb(200, 220, 255);
            } else {
                BackColor = SystemColors.Window;
            }
            SelectedBackColor = SystemColors.Highlight;

            // A position whose value is 4 reads element 3, the early-position label.
            AddCell( new DataGridExCell( Resources.string_profile_flopview_action_columnname_rowheader, arActionStrings[((int) positionType) - 1] ) );
            // potState++ steps through every integer value from Check to RaisedLimpedOrCalled.
            for (PotStateTypes potState = PotStateTypes.Check; potState <= PotStateTypes.RaisedLimpedOrCalled; potState ++) {
                if (potState != PotStateTypes.Limped) {
                    // Limped does not occur after the flop and has no column, so states after it
                    // move one column left; Raised uses Limped's own column index.
                    int       colIndex = (potState < PotStateTypes.Limped) ? (int) potState : (int) potState - 1;
                    // The cell takes this column's MappingName, so each cell lines up with its
                    // column.
                    DataGridExColumn col = (DataGridExColumn) grid.Columns[colIndex];

                    AddCell( new ProfileFlopActionGridCell( col.MappingName, recommendedAction.Items[potState], potState, this ) );
                }
            }
        }

        void InitActionStrings () {
            // Only the first row builds the table, and later rows reuse it.
            if (arActionStrings == null) {
                arActionStrings = new string[] { "", "", "",
                                                 Resources.string_profile_flopview_action_rowname_earlyposition,
                                                 Resources.string_profile_flopview_action_rowname_middleposition,
                                                 Resources.string_profile_flopview_action_rowname_lateposition,
                                                 "",
                                                 Resources.string_profile_flopview_action_rowname_firstposition,
                                                 Resources.string_profile_flopview_action_rowname_lastposition,
                                              };
            }
        }


        private void UpdateRecommendedAction () {
            // The header cell is a plain DataGridExCell, so the as-cast gives null and that cell
            // is skipped.
            foreach (DictionaryEntry cellDescr in CellDescriptions) {
                ProfileFlopActionGridCell cell = cellDescr.Value as ProfileFlopActionGridCell;

                if (cell != null) {
                    recommendedAction.Items[cell.PotState] = cell.Action;
                }
            }
        }
    }
}
