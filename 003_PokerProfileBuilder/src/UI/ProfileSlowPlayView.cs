/*
 * Builds one grid that fills the control. Each time SlowPlay is set, the grid is refilled with one
 * row per hand type. The grid's modified event is passed on as ControlDataModified.
 */
using System;
using System.Windows.Forms;
using PokerProfile.Data;
using PokerProfileBuilder.Properties;
using PokerProfileBuilder.UI.PlayingStyleGrid;

namespace PokerProfileBuilder.UI
{
    /// <summary>
    /// The SlowPlay tab: a row per hand with its slow-play percent per table type. A pick is
    /// written into the slow-play settings at once.
    /// </summary>
    public class ProfileSlowPlayView : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised with the grid's own event args each time the grid reports GridDataModified.
        /// </summary>
        public event EventHandler ControlDataModified;

        private SlowPlay slowPlay;
        private PlayingStyleGrid.PlayingStyleGrid slowPlayGrid;

        public SlowPlay SlowPlay
        {
            get { return slowPlay; }
            set
            {
                // The value must not be null, because its Items are read below.
                slowPlay = value;
                // Clearing first keeps a new SlowPlay from adding its rows after the old ones.
                slowPlayGrid.ClearRows();
                // The names follow the hands from HighCard to RoyalFlush, weakest first.
                string[] handNames = { Resources.string_profile_slowplayview_slowplaygrid_hands_twopairsnoboard,
                    Resources.string_profile_slowplayview_slowplaygrid_hands_twopairsnutkickernoboard,
                    Resources.string_profile_slowplayview_slowplaygrid_hands_trip,
                    Resources.string_profile_slowplayview_slowplaygrid_hands_set,
                    Resources.string_profile_slowplayview_slowplaygrid_hands_nonnutstraight,
                    Resources.string_profile_slowplayview_slowplaygrid_hands_nutstraight,
                    Resources.string_profile_slowplayview_slowplaygrid_hands_nonnutflush,
                    Resources.string_profile_slowplayview_slowplaygrid_hands_nutflush,
                    Resources.string_profile_slowplayview_slowplaygrid_hands_fullhouse,
                    Resources.string_profile_slowplayview_slowplaygrid_hands_quad };
                // Adds one row for each hand type from HighCard to RoyalFlush, in value order.
                for (HandTypes hands = HandTypes.HighCard; hands <= HandTypes.RoyalFlush; hands++)
                {
                    // The name is picked by hand value minus one, so the hand with value 3 takes
                    // handNames[2].
                    slowPlayGrid.AddRow(new PlayingStyleRow(slowPlayGrid, handNames[(int)hands - 1], slowPlay.Items[hands]));
                }
            }
        }

        public ProfileSlowPlayView()
        {
            // These two captions head the hands column and the default percent column.
            slowPlayGrid = new PlayingStyleGrid.PlayingStyleGrid(Resources.string_profile_slowplayview_slowplaygrid_columnname_hands,
                Resources.string_profile_slowplayview_slowplaygrid_columnname_defaultpercent);
            slowPlayGrid.Dock = DockStyle.Fill;
            slowPlayGrid.Name = "slowPlayGrid";
            slowPlayGrid.GridDataModified += new EventHandler(this.slowPlayGrid_GridDataModified);
            Controls.Add(slowPlayGrid);
            Name = "ProfileSlowPlayView";
            Size = new System.Drawing.Size(730, 486);
        }

        private void slowPlayGrid_GridDataModified(object sender, EventArgs e)
        {
            // The event is null when nothing has subscribed, so it is raised only when a handler
            // exists.
            if (ControlDataModified != null)
            {
                ControlDataModified(this, e);
            }
        }
    }
}
