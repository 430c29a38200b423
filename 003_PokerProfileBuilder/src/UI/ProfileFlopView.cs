using System;
using PokerProfile.Data;

namespace PokerProfileBuilder.UI
{
    /// <summary>
    /// The Flop tab: the rules of the flop hand groups.
    /// For now it only holds the value it is given; its controls, which raise ControlDataModified
    /// on an edit, come with the tab's contents.
    /// </summary>
    public class ProfileFlopView : System.Windows.Forms.UserControl
    {
        public event EventHandler ControlDataModified;

        private ActionRules flopRules;

        public ActionRules FlopRules
        {
            get { return flopRules; }
            set { flopRules = value; }
        }

        private bool isFourColorDeck;

        /// <summary>
        /// Whether the cards are drawn from the four-colour deck.
        /// </summary>
        public bool IsFourColorDeck
        {
            get { return isFourColorDeck; }
            set { isFourColorDeck = value; }
        }
    }
}
