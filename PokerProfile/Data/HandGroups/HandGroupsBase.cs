using System.Collections;

namespace PokerProfile.Data.HandGroups
{
    /// <summary>
    /// The groups of one street in file order, so a group's position is its Id.
    /// </summary>
    public class HandGroupsBase
    {
        private ArrayList items = new ArrayList();

        public ArrayList Items
        {
            get { return items; }
        }
    }
}
