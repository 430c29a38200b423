using System;
using System.Collections;
using System.Xml.Serialization;
using Public;

namespace PokerProfile.Data
{
    /// <summary>
    /// An advised action, with a follow-up action and its percent (as in Bet, then Call, 100), and
    /// the package rules to try first.
    /// </summary>
    public class Action
    {
        private ActionTypes type = ActionTypes.Fold;
        private ActionTypes followUp = ActionTypes.Fold;
        private int percent;
        private ArrayList packageRules = new ArrayList();

        /// <summary>
        /// A Fold.
        /// </summary>
        public Action()
        {
        }

        public Action(ActionTypes type)
        {
            this.type = type;
        }

        public Action(ActionTypes type, ActionTypes followUp, int percent)
        {
            this.type = type;
            this.followUp = followUp;
            this.percent = percent;
        }

        [XmlAttribute]
        public ActionTypes Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// The action after Type; Percent is its percent.
        /// </summary>
        [XmlAttribute]
        public ActionTypes FollowUp
        {
            get { return followUp; }
            set { followUp = value; }
        }

        [XmlAttribute]
        public int Percent
        {
            get { return percent; }
            set { percent = value; }
        }

        /// <summary>
        /// Ids (Guid) of the package rules to try for this action, in list order.
        /// </summary>
        [XmlArrayItem("Rule", typeof(Guid))]
        public ArrayList PackageRules
        {
            get { return packageRules; }
        }

        /// <summary>
        /// Type as an advice, mapped as AdviceInfo does: AllIn is advised as Call.
        /// </summary>
        public PPL_Advice ResultingAction
        {
            get
            {
                // 0 is no advice; every ActionTypes value is mapped below.
                PPL_Advice advice = 0;

                switch (type)
                {
                    case ActionTypes.Fold:
                        advice = PPL_Advice.PPL_Advice_Fold;
                        break;
                    case ActionTypes.Check:
                        advice = PPL_Advice.PPL_Advice_Check;
                        break;
                    case ActionTypes.Bet:
                        advice = PPL_Advice.PPL_Advice_Bet;
                        break;
                    case ActionTypes.Call:
                    case ActionTypes.AllIn:
                        advice = PPL_Advice.PPL_Advice_Call;
                        break;
                    case ActionTypes.Raise:
                        advice = PPL_Advice.PPL_Advice_Raise;
                        break;
                }

                return advice;
            }
        }
    }
}
