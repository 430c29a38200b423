using PokerProfile.Data;
using PokerProfileBuilder.UI.ExtendedDataGrid;

namespace PokerProfileBuilder.UI.ProfileBluffingConditionGrid
{
    /// <summary>
    /// The grid of bluffing percents by condition and table type. For now it only holds the
    /// bluffing items it is given; its columns and rows come with the bluffing tab's contents.
    /// </summary>
    public class ProfileBluffingConditionGrid : DataGridEx
    {
        private BluffingItemsCollection bluffingItems;

        public BluffingItemsCollection BluffingItems
        {
            get { return bluffingItems; }
            set { bluffingItems = value; }
        }
    }
}
