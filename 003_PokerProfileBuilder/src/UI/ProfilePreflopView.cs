using System;
using PokerProfile.Data;

namespace PokerProfileBuilder.UI
{
    /// <summary>
    /// The PreFlop tab: the rules of the preflop hand groups.
    /// For now it only holds the value it is given; its controls, which raise ControlDataModified
    /// on an edit, come with the tab's contents.
    /// </summary>
    public class ProfilePreflopView : System.Windows.Forms.UserControl
    {
        public event EventHandler ControlDataModified;

        private ActionRules preFlopRules;

        public ActionRules PreFlopRules
        {
            get { return preFlopRules; }
            set { preFlopRules = value; }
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
