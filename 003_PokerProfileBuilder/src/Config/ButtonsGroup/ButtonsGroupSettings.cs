using System.Collections.Generic;
using PokerProfile.Data;

namespace PokerProfileBuilder.Config.ButtonsGroup
{
    /// <summary>
    /// The quick-fill button presets of each street, as saved in buttons.xml.
    /// </summary>
    public class ButtonsGroupSettings
    {
        private ButtonSetSettings preflopButtonSetSettings;
        private ButtonSetSettings flopButtonSetSettings;
        private ButtonSetSettings turnButtonSetSettings;
        private ButtonSetSettings riverButtonSetSettings;

        public ButtonSetSettings PreflopButtonSetSettings
        {
            get { return preflopButtonSetSettings; }
            set { preflopButtonSetSettings = value; }
        }

        public ButtonSetSettings FlopButtonSetSettings
        {
            get { return flopButtonSetSettings; }
            set { flopButtonSetSettings = value; }
        }

        public ButtonSetSettings TurnButtonSetSettings
        {
            get { return turnButtonSetSettings; }
            set { turnButtonSetSettings = value; }
        }

        public ButtonSetSettings RiverButtonSetSettings
        {
            get { return riverButtonSetSettings; }
            set { riverButtonSetSettings = value; }
        }
    }

    /// <summary>
    /// The buttons of one street, in display order.
    /// </summary>
    public class ButtonSetSettings
    {
        private ButtonSettingsCollection items = new ButtonSettingsCollection();

        /// <summary>
        /// A new, empty set for the preflop buttons.
        /// </summary>
        public static ButtonSetSettings DefaultPreflopSettings
        {
            get { return new ButtonSetSettings(); }
        }

        /// <summary>
        /// A new, empty set for the buttons of the flop, turn or river.
        /// </summary>
        public static ButtonSetSettings DefaultSettings
        {
            get { return new ButtonSetSettings(); }
        }

        public ButtonSettingsCollection Items
        {
            get { return items; }
            set { items = value; }
        }
    }

    public class ButtonSettingsCollection : List<ButtonSettings>
    {
        public ButtonSettings GetValue(int index)
        {
            return this[index];
        }
    }

    /// <summary>
    /// One button: its name and the action rule it fills in.
    /// </summary>
    public class ButtonSettings
    {
        private string buttonName;
        private ActionRule actionRule = new ActionRule();

        public string ButtonName
        {
            get { return buttonName; }
            set { buttonName = value; }
        }

        public ActionRule ActionRule
        {
            get { return actionRule; }
            set { actionRule = value; }
        }

        /// <summary>
        /// The name, as a list of buttons shows it.
        /// </summary>
        public override string ToString()
        {
            return buttonName;
        }
    }
}
