using System;
using PokerProfile.Data;
using PokerProfileBuilder.UI.ExtendedDataGrid;

namespace PokerProfileBuilder.UI.ProfileFlopActionGrid {
    /// <summary>
    /// The action of one position in one pot state, picked from the action types; a pick changes
    /// the type of the rule's own action, so its other settings stay.
    /// </summary>
    public class ProfileFlopActionGridCell : DataGridExComboBoxCell {

        PotStateTypes potState;
        PokerProfile.Data.Action action;

        public PotStateTypes PotState {
            get { return potState; }
        }

        public PokerProfile.Data.Action Action {
            get { return action; }
        }

        public ProfileFlopActionGridCell ( string mappingName, PokerProfile.Data.Action action, PotStateTypes potState,
                                           DataGridExRow row )
            : base( mappingName, action.Type, Enum.GetValues( typeof( ActionTypes ) ) ) {
            this.action   = action;
            this.potState = potState;
        }

        public override void OnIndexChanged ( object sender, DataGridExComboBoxCellIndexChangedEventArgs e ) {
            action.Type = (ActionTypes) Enum.GetValues( typeof( ActionTypes ) ).GetValue( e.SelectedIndex );
            base.OnIndexChanged( sender, e );
        }
    }
}
