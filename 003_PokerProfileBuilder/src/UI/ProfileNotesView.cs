using System;

namespace PokerProfileBuilder.UI
{
    /// <summary>
    /// The Profile Notes tab: the player's notes.
    /// For now it only holds the value it is given; its controls, which raise ControlDataModified
    /// on an edit, come with the tab's contents.
    /// </summary>
    public class ProfileNotesView : System.Windows.Forms.UserControl
    {
        public event EventHandler ControlDataModified;

        private string playerNotes;

        public string PlayerNotes
        {
            get { return playerNotes; }
            set { playerNotes = value; }
        }
    }
}
