/*
 * Five display wrappers each hold one enum value given at construction and turn it into text in
 * ToString: Null becomes an empty text, each listed member gets a fixed label, and any other value
 * falls back to the enum's own ToString. Round and Position also expose the value as Type, and
 * Position can also be built from the matching Public enum.
 */
using Public;

namespace PokerProfile.Data
{
    /// <summary>
    /// A round, shown by name; Null shows as an empty text.
    /// </summary>
    public class Round
    {
        /// <summary>
        /// Set only by the constructor and there is no setter, so a wrapper never changes its
        /// value.
        /// </summary>
        private RoundTypes type;

        public Round(RoundTypes type)
        {
            this.type = type;
        }

        public RoundTypes Type
        {
            get { return type; }
        }

        /// <summary>
        /// Labels can differ from member names (PreFlop shows as "Preflop"), so callers that
        /// compare values should use Type instead of this text.
        /// </summary>
        public override string ToString()
        {
            switch (type)
            {
                case RoundTypes.Null:
                    return string.Empty;
                case RoundTypes.Start:
                    return "Start";
                case RoundTypes.PreFlop:
                    return "Preflop";
                case RoundTypes.Flop:
                    return "Flop";
                case RoundTypes.Turn:
                    return "Turn";
                case RoundTypes.River:
                    return "River";
                default:
                    // A value outside the listed members, such as a number cast into the enum,
                    // shows as its member name or, if it has none, as its digits.
                    return type.ToString();
            }
        }
    }

    /// <summary>
    /// A seat position, shown by name; Null shows as an empty text.
    /// </summary>
    public class Position
    {
        private PositionTypes type;

        public Position(PositionTypes type)
        {
            this.type = type;
        }

        /// <summary>
        /// PPL_PlayerPosition is numbered as PositionTypes.
        /// </summary>
        public Position(PPL_PlayerPosition position)
        {
            // The cast keeps the number, so PPL_PlayerPosition_Button, numbered 3, becomes the
            // PositionTypes member numbered 3; this holds only while both enums keep the same
            // numbering.
            this.type = (PositionTypes)position;
        }

        public PositionTypes Type
        {
            get { return type; }
        }

        /// <summary>
        /// Each listed member maps to its own label, so a PositionTypes member added without a case
        /// here shows by its member name.
        /// </summary>
        public override string ToString()
        {
            switch (type)
            {
                case PositionTypes.Null:
                    return string.Empty;
                case PositionTypes.SmallBlind:
                    return "Small blind";
                case PositionTypes.BigBlind:
                    return "Big blind";
                case PositionTypes.UnderTheGun:
                    return "Under the gun";
                case PositionTypes.Early:
                    return "Early";
                case PositionTypes.Middle:
                    return "Middle";
                case PositionTypes.Late:
                    return "Late";
                case PositionTypes.Button:
                    return "Button";
                case PositionTypes.First:
                    return "First";
                case PositionTypes.Last:
                    return "Last";
                case PositionTypes.Check:
                    return "Check";
                default:
                    return type.ToString();
            }
        }
    }

    /// <summary>
    /// A pot state, shown by name; Null shows as an empty text.
    /// </summary>
    public class PotState
    {
        private PotStateTypes type;

        public PotState(PotStateTypes type)
        {
            this.type = type;
        }

        public override string ToString()
        {
            switch (type)
            {
                case PotStateTypes.Null:
                    return string.Empty;
                case PotStateTypes.Check:
                    // Check is labelled "No action" rather than by its name, so the shown text
                    // differs from the member here.
                    return "No action";
                case PotStateTypes.Limped:
                    return "Limped";
                case PotStateTypes.Raised:
                    return "Raised";
                case PotStateTypes.ReRaised:
                    return "Re-raised";
                case PotStateTypes.RaisedLimpedOrCalled:
                    return "Raised after limp or call";
                default:
                    return type.ToString();
            }
        }
    }

    /// <summary>
    /// An advised action, shown by name; Null shows as an empty text.
    /// </summary>
    public class Advice
    {
        private AdviceTypes type;

        public Advice(AdviceTypes type)
        {
            this.type = type;
        }

        public override string ToString()
        {
            // Apart from Null, the text is always the member's own name, so renaming an
            // AdviceTypes member changes what is shown.
            return type == AdviceTypes.Null ? string.Empty : type.ToString();
        }
    }

    /// <summary>
    /// Where an advice came from, shown by name; Null shows as an empty text.
    /// </summary>
    public class AdviceType
    {
        private AdviceTypeTypes type;

        public AdviceType(AdviceTypeTypes type)
        {
            this.type = type;
        }

        public override string ToString()
        {
            switch (type)
            {
                case AdviceTypeTypes.Null:
                    return string.Empty;
                case AdviceTypeTypes.Bluffing:
                    return "Bluffing";
                case AdviceTypeTypes.SlowPlay:
                    return "Slow play";
                case AdviceTypeTypes.CheckRaise:
                    return "Check-raise";
                case AdviceTypeTypes.PredefinedRule:
                    return "Predefined rule";
                default:
                    // As in the other wrappers, an unlisted value falls back to the enum's own
                    // text.
                    return type.ToString();
            }
        }
    }
}
