using PokerProfile.Data;
using PokerProfile.Data.HandGroups;

namespace PokerProfileBuilder.UI
{
    /// <summary>
    /// The River tab: the rules of the river hand groups, shown as the Flop tab shows the flop's.
    /// </summary>
    public class ProfileRiverView : ProfileFlopView
    {
        public ActionRules RiverRules
        {
            get { return FlopRules; }
            set { FlopRules = value; }
        }

        protected override HandGroupsBase HandGroups
        {
            get { return HandGroupsProvider.Instance.RiverHandGroups; }
        }
    }
}
