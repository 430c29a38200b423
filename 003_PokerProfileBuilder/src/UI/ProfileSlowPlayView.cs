using System;
using PokerProfile.Data;

namespace PokerProfileBuilder.UI
{
    /// <summary>
    /// The SlowPlay tab: the slow-play percents by hand.
    /// For now it only holds the value it is given; its controls, which raise ControlDataModified
    /// on an edit, come with the tab's contents.
    /// </summary>
    public class ProfileSlowPlayView : System.Windows.Forms.UserControl
    {
        public event EventHandler ControlDataModified;

        private SlowPlay slowPlay;

        public SlowPlay SlowPlay
        {
            get { return slowPlay; }
            set { slowPlay = value; }
        }
    }
}
