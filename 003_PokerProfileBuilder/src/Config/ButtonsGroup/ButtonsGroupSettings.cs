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
        /// A new set for the preflop buttons: Fold, Call, Raise and AllIn, each filling every
        /// position and pot state with its action.
        /// </summary>
        public static ButtonSetSettings DefaultPreflopSettings
        {
            get
            {
                ButtonSetSettings settings = new ButtonSetSettings();
                foreach (ActionTypes type in new ActionTypes[] { ActionTypes.Fold, ActionTypes.Call, ActionTypes.Raise, ActionTypes.AllIn })
                {
                    ButtonSettings buttonSettings = new ButtonSettings();
                    buttonSettings.ButtonName = type.ToString();
                    foreach (KeyedListEntry<PositionTypes, RecommendedAction> position in buttonSettings.ActionRule.RecommendedActions.Entries)
                    {
                        foreach (KeyedListEntry<PotStateTypes, PokerProfile.Data.Action> potState in position.Value.Items.Entries)
                        {
                            potState.Value.Type = type;
                        }
                    }
                    settings.Items.Add(buttonSettings);
                }
                return settings;
            }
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
