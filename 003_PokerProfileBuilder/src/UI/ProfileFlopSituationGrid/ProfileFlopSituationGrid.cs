/*
 * Lists the hand groups of a profile in a read-only grid with three label columns: number, board
 * and your hand. Assigning HandGroups clears the rows and builds one ProfileFlopSituationGridRow
 * for each group. CurrentHandGroup maps the selected row back to its group, or returns null.
 */
using System.ComponentModel;

using PokerProfile.Data;
using PokerProfile.Data.HandGroups;
using PokerProfileBuilder.Properties;
using PokerProfileBuilder.UI.ExtendedDataGrid;

namespace PokerProfileBuilder.UI.ProfileFlopSituationGrid {
    public class ProfileFlopSituationGrid : DataGridEx {

        /// <summary>
        /// This is the designer container; InitializeComponent creates nothing in it, so it stays
        /// null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This is the source of the rows; it can only be set, and it is read only by UpdateView.
        /// </summary>
        HandGroupsBase handGroups;

        public HandGroupsBase HandGroups {
            set {
                this.handGroups = value;
                // Each assignment rebuilds all rows, even when the same object or null is
                // assigned.
                UpdateView();
            }
        }

        public HandGroup CurrentHandGroup {
            get {
                ProfileFlopSituationGridRow row;
                // An empty grid or a row of another type throws, and the catch turns that into
                // null.
                try {
                    row = ((ProfileFlopSituationGridRow)Rows[CurrentRowIndex]);
                } catch ( System.Exception ) {
                    return null;
                }
                return row == null ? null : row.HandGroup;
            }
        }

        public ProfileFlopSituationGrid () {
            InitializeComponent();
            Init();
        }

        void Init () {
            // Each column uses the same resource string as both header and mapping name; widths
            // are 60, 284 and 350.
            AddColumn( new DataGridExColumn( Resources.string_profile_flopview_situation_columnname_number
                                           , Resources.string_profile_flopview_situation_columnname_number
                                           , DataGridExColumnStyles.Label
                                           , typeof( System.String )
                                           , 60 ) );
            AddColumn( new DataGridExColumn( Resources.string_profile_flopview_situation_columnname_board
                                           , Resources.string_profile_flopview_situation_columnname_board
                                           , DataGridExColumnStyles.Label
                                           , typeof( System.String )
                                           , 284 ) );
            AddColumn( new DataGridExColumn( Resources.string_profile_flopview_situation_columnname_yourhand
                                           , Resources.string_profile_flopview_situation_columnname_yourhand
                                           , DataGridExColumnStyles.Label
                                           , typeof( System.String )
                                           , 350 ) );
        }

        void UpdateView () {
            // Layout is suspended so that adding many rows does not lay out the grid after each
            // one.
            SuspendLayout();
            
            ClearRows();
            // With no hand groups or no columns, the grid is left empty after ClearRows.
            if ((handGroups != null) && (Columns.Count > 0)) {
                foreach (HandGroup handGroup in handGroups.Items) {
                    ProfileFlopSituationGridRow row = new ProfileFlopSituationGridRow( handGroup );
                    AddRow( row );
                }
            }
            // Passing false resumes layout without forcing an immediate layout pass.
            ResumeLayout( false );
        }

        protected override void Dispose ( bool disposing ) {
            // components is still null here, so only the base dispose runs.
            if ( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent () {
            this.Name = "ProfileFlopSituationGrid";
        }
        #endregion
    }
}
