using System.Xml.Serialization;

namespace PokerProfile.Data.RulesPackage
{
    /// <summary>
    /// One possible outcome of a package rule: an action taken Percent percent of the time, with
    /// a bet in BetUnit units.
    /// </summary>
    public class RuleAction
    {
        private ActionTypes action;
        private int percent;
        private double bet;
        private BetUnitTypes betUnit;

        [XmlAttribute]
        public ActionTypes Action
        {
            get { return action; }
            set { action = value; }
        }

        [XmlAttribute]
        public int Percent
        {
            get { return percent; }
            set { percent = value; }
        }

        [XmlAttribute]
        public double Bet
        {
            get { return bet; }
            set { bet = value; }
        }

        [XmlAttribute]
        public BetUnitTypes BetUnit
        {
            get { return betUnit; }
            set { betUnit = value; }
        }
    }
}
