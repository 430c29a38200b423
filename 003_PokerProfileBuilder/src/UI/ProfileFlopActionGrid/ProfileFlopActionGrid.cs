/*
 * Shows an ActionRule's recommended actions as a grid and lets them be edited. The constructor
 * adds one label column and four action columns. Setting ActionRule rebuilds the rows from the
 * rule. Reading it first copies each row's RecommendedAction back into that same rule object, so
 * grid edits reach the model only when the getter is called. Rows always appear as SB, then BTN
 * through UTG_1, then BB.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PokerProfile.Data;
using PokerProfileBuilder.UI.ExtendedDataGrid;
using PokerProfileBuilder.Properties;

namespace PokerProfileBuilder.UI.ProfileFlopActionGrid
{
    public class ProfileFlopActionGrid : PokerProfileBuilder.UI.ExtendedDataGrid.DataGridEx
    {
        #region ACCESSORS

        public PokerProfile.Data.ActionRule ActionRule
        {
            get 
            {
                // Writes the rows back into the stored rule before returning it, so the caller
                // receives the instance it set, now holding the grid's current values.
                UpdateActionRule();
                return actionRule; 
            }
            set 
            { 
                actionRule = value;
                // Rebuilding replaces all existing rows, so any edits not yet read through the
                // getter are discarded.
                UpdateView();
            }
        }

        #endregion

        #region CONSTRUCTION

        public ProfileFlopActionGrid()
        {
            InitializeComponent();

            // Columns must exist before any row is added: DataGridEx attaches its table style on
            // the first AddRow and then ignores later column styles.
            Init();
        }

        #endregion

        #region OVERRIDES
        
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#endregion

        #region DataMembers
        
        // Model
        private PokerProfile.Data.ActionRule actionRule;
        
        #endregion

        #region Component Designer generated code
       
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
		#endregion

        #region PRIVATE METHODS

        // Interface
        private void UpdateView()
        { 
            // If no rule has been set, or no columns exist yet, the current rows are left
            // untouched rather than cleared.
            if ((actionRule != null) && (this.Columns.Count != 0))
            {
                //Clear view
                ClearRows();

                // Load from action rule
                PokerProfile.Data.RecommendedAction action = actionRule.RecommendedActions[PokerProfile.Data.PositionTypes.SB];
                ProfileFlopActionGridRow row;

                row = new ProfileFlopActionGridRow(PokerProfile.Data.PositionTypes.SB, action, this);
                this.AddRow(row);

                // Steps through the position enum by incrementing it, so every value from BTN to
                // UTG_1 gets a row. SB and BB are added separately, before and after the loop.
                for (PokerProfile.Data.PositionTypes p = PokerProfile.Data.PositionTypes.BTN;p<=PokerProfile.Data.PositionTypes.UTG_1;p++)
                {
                    action = actionRule.RecommendedActions[p];
                    row = new ProfileFlopActionGridRow(p, action, this);
                    this.AddRow(row);
                }

                action = actionRule.RecommendedActions[PokerProfile.Data.PositionTypes.BB];
                row = new ProfileFlopActionGridRow(PokerProfile.Data.PositionTypes.BB, action, this);
                this.AddRow(row);
            }
        }
        
        // Model 
        private void UpdateActionRule()
        {
            // Each row writes back under its own PositionType. The foreach casts every entry in
            // Rows to ProfileFlopActionGridRow, so adding any other row type would make this
            // throw.
            foreach (ProfileFlopActionGridRow row in Rows)
            {
                actionRule.RecommendedActions[row.PositionType] = row.RecommendedAction;
            }
        }

        /// <summary>
        /// Called from the constructor, so an override runs before any ActionRule is assigned.
        /// </summary>
        protected virtual void Init()
        {
            AddColumn(new DataGridExColumn(" ", Resources.string_profile_flopview_action_columnname_rowheader, 
                DataGridExColumnStyles.Label, typeof(string), 110));
            
            // The remaining three columns repeat this setup: a check-combo column bound to
            // PokerProfile.Data.Action, 150 wide and centred.
            DataGridExColumn col = new DataGridExColumn(Resources.string_profile_flopview_action_columnname_noactions, 
                Resources.string_profile_flopview_action_columnname_noactions, 
                DataGridExColumnStyles.CheckComboBox, typeof(PokerProfile.Data.Action));
            col.Width = 150;
            col.Alignment = HorizontalAlignment.Center;
            AddColumn(col);

            col = new DataGridExColumn(Resources.string_profile_flopview_action_columnname_raisedpot, 
                Resources.string_profile_flopview_action_columnname_raisedpot, 
                DataGridExColumnStyles.CheckComboBox, typeof(PokerProfile.Data.Action));
            col.Width = 150;
            col.Alignment = HorizontalAlignment.Center;
            AddColumn(col);

            col = new DataGridExColumn(Resources.string_profile_flopview_action_columnname_reraisedpot, 
                Resources.string_profile_flopview_action_columnname_reraisedpot, 
                DataGridExColumnStyles.CheckComboBox, typeof(PokerProfile.Data.Action));
            col.Width = 150;
            col.Alignment = HorizontalAlignment.Center;
            AddColumn(col);

            col = new DataGridExColumn(Resources.string_profile_flopview_action_columnname_reraisedpotback, 
                Resources.string_profile_flopview_action_columnname_reraisedpotback, 
                DataGridExColumnStyles.CheckComboBox, typeof(PokerProfile.Data.Action));
            col.Width = 150;
            col.Alignment = HorizontalAlignment.Center;
            AddColumn(col);
        }

        #endregion
    }
}
