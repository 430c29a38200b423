using PokerProfile.Data;
using PokerProfileBuilder.UI.ExtendedDataGrid;

namespace PokerProfileBuilder.UI.ProfileFlopActionGrid {
    /// <summary>
    /// The action of one position in one pot state. For now it only holds the action; the actions
    /// to pick from come with the flop tab's contents.
    /// </summary>
    public class ProfileFlopActionGridCell : DataGridExComboBoxCell {

        PotStateTypes potState;

        public PotStateTypes PotState {
            get { return potState; }
        }

        public PokerProfile.Data.Action Action {
            get { return (PokerProfile.Data.Action) Value; }
        }

        public ProfileFlopActionGridCell ( string mappingName, PokerProfile.Data.Action action, PotStateTypes potState,
                                           ProfileFlopActionGridRow row )
            : base( mappingName, action, new object[0] ) {
            this.potState = potState;
        }
    }
}
