/*
 * Hosts one check-raise grid that fills the control. Setting CheckRaise hands the settings' items
 * to the grid, and reading it takes them back. The grid's GridDataModified is passed on as
 * ControlDataModified, with this view as the sender.
 */
using System;
using System.Windows.Forms;
using PokerProfile.Data;

namespace PokerProfileBuilder.UI
{
    /// <summary>
    /// The CheckRaise tab: the check-raise grid of the flop, turn and river. Reading CheckRaise
    /// first copies the grid's edits into it.
    /// </summary>
    public class ProfileCheckRaiseView : System.Windows.Forms.UserControl
    {
        public event EventHandler ControlDataModified;

        private CheckRaiseSettings checkRaise;
        private ProfileCheckRaiseGrid.ProfileCheckRaiseGrid checkRaiseGrid;

        public CheckRaiseSettings CheckRaise
        {
            get
            {
                // Each read writes the grid's items into the held settings object, so the object
                // that was set is changed, not copied.
                checkRaise.Items = checkRaiseGrid.CheckRaiseItems;
                return checkRaise;
            }
            set
            {
                // CheckRaise must be set before it is read, and a null value throws here because
                // its Items are read at once.
                checkRaise = value;
                checkRaiseGrid.CheckRaiseItems = checkRaise.Items;
            }
        }

        public ProfileCheckRaiseView()
        {
            checkRaiseGrid = new ProfileCheckRaiseGrid.ProfileCheckRaiseGrid();
            checkRaiseGrid.Dock = DockStyle.Fill;
            checkRaiseGrid.Name = "checkRaiseGrid";
            checkRaiseGrid.GridDataModified += new EventHandler(this.checkRaiseGrid_GridDataModified);
            Controls.Add(checkRaiseGrid);
            Name = "ProfileCheckRaiseView";
            Size = new System.Drawing.Size(730, 486);
        }

        private void checkRaiseGrid_GridDataModified(object sender, EventArgs e)
        {
            if (ControlDataModified != null)
            {
                ControlDataModified(this, e);
            }
        }
    }
}
