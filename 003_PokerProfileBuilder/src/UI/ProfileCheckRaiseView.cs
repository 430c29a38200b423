using System;
using PokerProfile.Data;

namespace PokerProfileBuilder.UI
{
    /// <summary>
    /// The CheckRaise tab: the check-raise settings of the flop, turn and river.
    /// For now it only holds the value it is given; its controls, which raise ControlDataModified
    /// on an edit, come with the tab's contents.
    /// </summary>
    public class ProfileCheckRaiseView : System.Windows.Forms.UserControl
    {
        public event EventHandler ControlDataModified;

        private CheckRaiseSettings checkRaise;

        public CheckRaiseSettings CheckRaise
        {
            get { return checkRaise; }
            set { checkRaise = value; }
        }
    }
}
