using PokerProfile.Data;
using PokerProfile.Data.HandGroups;

namespace PokerProfileBuilder.UI
{
    /// <summary>
    /// The Turn tab: the rules of the turn hand groups, shown as the Flop tab shows the flop's.
    /// </summary>
    public class ProfileTurnView : ProfileFlopView
    {
        public ActionRules TurnRules
        {
            get { return FlopRules; }
            set { FlopRules = value; }
        }

        protected override HandGroupsBase HandGroups
        {
            get { return HandGroupsProvider.Instance.TurnHandGroups; }
        }
    }
}
