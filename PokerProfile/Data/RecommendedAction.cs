namespace PokerProfile.Data
{
    /// <summary>
    /// The actions of one position, by pot state.
    /// </summary>
    public class RecommendedAction
    {
        private ActionsCollection items = new ActionsCollection();

        public ActionsCollection Items
        {
            get { return items; }
            set { items = value; }
        }
    }

    /// <summary>
    /// Actions by pot state; a new collection holds a Fold for each pot state from Check to
    /// RaisedLimpedOrCalled.
    /// </summary>
    public class ActionsCollection : KeyedList<PotStateTypes, Action>
    {
        public ActionsCollection()
        {
            for (PotStateTypes potState = PotStateTypes.Check; potState <= PotStateTypes.RaisedLimpedOrCalled; potState++)
            {
                this[potState] = new Action(ActionTypes.Fold);
            }
        }
    }
}
