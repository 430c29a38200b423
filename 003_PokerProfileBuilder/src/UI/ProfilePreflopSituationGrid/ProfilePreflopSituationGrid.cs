/*
 * Shows one row per preflop hand group from HandGroupsProvider, under three label columns. The
 * rows are built once, in the constructor. CurrentHandGroup maps the grid's current row back to
 * its hand group.
 */
using PokerProfile.Data;
using PokerProfile.Data.HandGroups;
using PokerProfileBuilder.UI.ExtendedDataGrid;
using PokerProfileBuilder.Properties;

namespace PokerProfileBuilder.UI.ProfilePreflopSituationGrid
{
    public class ProfilePreflopSituationGrid : DataGridEx
    {
        public ProfilePreflopSituationGrid()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            Init();
        }


        /// <summary>
        /// Returns null when no row is current (CurrentRowIndex is -1) or when the current row is
        /// not a ProfilePreflopSituationGridRow.
        /// </summary>
        public PreFlopHandGroup CurrentHandGroup
        {
            get
            {
                PreFlopHandGroup handGroup = null;
               

                if (CurrentRowIndex != -1)
                {
                    ProfilePreflopSituationGridRow pgr = Rows[CurrentRowIndex] as ProfilePreflopSituationGridRow;
                    
                    if (pgr != null)
                    {
                        handGroup = pgr.HandGroup;
                    }
                    
                }

                return handGroup;
            }
        }

        private void Init()
        {
            this.SuspendLayout();

			// Each column passes the same resource string for both of its first two arguments. The
			// widths 60, 284 and 350 add up to 694 pixels.
			AddColumn(new DataGridExColumn(
				Resources.string_profile_preflopview_situation_columnname_number,
				Resources.string_profile_preflopview_situation_columnname_number,
				DataGridExColumnStyles.Label,
				typeof(string),
				60));

			AddColumn(new DataGridExColumn(
				Resources.string_profile_preflopview_situation_columnname_type, 
                Resources.string_profile_preflopview_situation_columnname_type,
				DataGridExColumnStyles.Label, 
				typeof(string), 
				284));

			AddColumn(new DataGridExColumn(
				Resources.string_profile_preflopview_situation_columnname_hand, 
				Resources.string_profile_preflopview_situation_columnname_hand,
				DataGridExColumnStyles.Label, 
				typeof(string), 
				350));


			// With no hand group list, the grid shows its columns but no rows. Later changes to
			// the provider's list are not reflected, because the rows are added only here.
			if (HandGroupsProvider.Instance.PreFlopHandGroups != null)
			{
				foreach (PreFlopHandGroup handGroup
					in HandGroupsProvider.Instance.PreFlopHandGroups.Items)
				{
					ProfilePreflopSituationGridRow profilePreflopGridRow =
						new ProfilePreflopSituationGridRow(handGroup);

					AddRow(profilePreflopGridRow);
				}
			}

			this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Methods --------------------------------------------------------
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.Name = "ProfilePreflopSituationGrid";
		}
		#endregion

        private System.ComponentModel.IContainer components;
    }
    
}
