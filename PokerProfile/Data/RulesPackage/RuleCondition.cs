using System.Xml.Serialization;

namespace PokerProfile.Data.RulesPackage
{
    /// <summary>
    /// One condition of a package rule: a game value compared with one or two numbers.
    /// </summary>
    public class RuleCondition
    {
        private ParameterTypes parameter;
        private ConditionTypes condition;
        private double value1;
        private double value2;

        [XmlAttribute]
        public ParameterTypes Parameter
        {
            get { return parameter; }
            set { parameter = value; }
        }

        [XmlAttribute]
        public ConditionTypes Condition
        {
            get { return condition; }
            set { condition = value; }
        }

        [XmlAttribute]
        public double Value1
        {
            get { return value1; }
            set { value1 = value; }
        }

        /// <summary>
        /// The upper bound of Between; unused by the other conditions.
        /// </summary>
        [XmlAttribute]
        public double Value2
        {
            get { return value2; }
            set { value2 = value; }
        }

        /// <summary>
        /// Whether the value meets the condition; Between includes both bounds.
        /// </summary>
        public bool Check(double value)
        {
            switch (condition)
            {
                case ConditionTypes.Equal:
                    return value == value1;
                case ConditionTypes.NotEqual:
                    return value != value1;
                case ConditionTypes.Less:
                    return value < value1;
                case ConditionTypes.Greater:
                    return value > value1;
                case ConditionTypes.LessOrEqual:
                    return value <= value1;
                case ConditionTypes.GreaterOrEqual:
                    return value >= value1;
                case ConditionTypes.Between:
                    return value1 <= value && value <= value2;
                default:
                    return false;
            }
        }
    }
}
