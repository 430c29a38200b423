using System;

namespace PokerProfile.Data
{
    /// <summary>
    /// A playing profile, saved as a .ppf file: the rules of each round indexed by hand-group Id,
    /// bluffing, check-raise and slow-play settings, and the player's notes.
    /// </summary>
    public class Profile : ICloneable
    {
        private ActionRules preFlopRules = new ActionRules();
        private ActionRules flopRules = new ActionRules();
        private ActionRules turnRules = new ActionRules();
        private ActionRules riverRules = new ActionRules();
        private Bluffing bluffing = new Bluffing();
        private CheckRaiseSettings checkRaise = new CheckRaiseSettings();
        private SlowPlay slowPlay = new SlowPlay();
        private string playerNotes = string.Empty;

        /// <summary>
        /// A profile with the default settings and empty rule lists.
        /// </summary>
        public Profile()
        {
        }

        /// <summary>
        /// A profile with the default settings and one default rule per hand group of each round.
        /// </summary>
        public Profile(int preFlopRulesCount, int flopRulesCount, int turnRulesCount, int riverRulesCount)
        {
            preFlopRules = new ActionRules(preFlopRulesCount);
            flopRules = new ActionRules(flopRulesCount);
            turnRules = new ActionRules(turnRulesCount);
            riverRules = new ActionRules(riverRulesCount);
        }

        public ActionRules PreFlopRules
        {
            get { return preFlopRules; }
            set { preFlopRules = value; }
        }

        public ActionRules FlopRules
        {
            get { return flopRules; }
            set { flopRules = value; }
        }

        public ActionRules TurnRules
        {
            get { return turnRules; }
            set { turnRules = value; }
        }

        public ActionRules RiverRules
        {
            get { return riverRules; }
            set { riverRules = value; }
        }

        public Bluffing Bluffing
        {
            get { return bluffing; }
            set { bluffing = value; }
        }

        public CheckRaiseSettings CheckRaise
        {
            get { return checkRaise; }
            set { checkRaise = value; }
        }

        public SlowPlay SlowPlay
        {
            get { return slowPlay; }
            set { slowPlay = value; }
        }

        public string PlayerNotes
        {
            get { return playerNotes; }
            set { playerNotes = value; }
        }

        /// <summary>
        /// A deep copy that shares nothing with this profile.
        /// </summary>
        public object Clone()
        {
            return XmlCopy.Copy(this);
        }
    }
}
