using System;
using System.Collections;
using System.Xml.Serialization;

namespace PokerProfile.Data.RulesPackage
{
    /// <summary>
    /// A predefined rule: when all its conditions hold, one of its actions is drawn by percent.
    /// </summary>
    public class PackageRule
    {
        private Guid id = Guid.NewGuid();
        private string name = string.Empty;
        private ArrayList conditions = new ArrayList();
        private ArrayList actions = new ArrayList();

        [XmlAttribute]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Unique in the package, ignoring case.
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// RuleCondition items, all of which must hold.
        /// </summary>
        [XmlArrayItem("Condition", typeof(RuleCondition))]
        public ArrayList Conditions
        {
            get { return conditions; }
        }

        /// <summary>
        /// RuleAction items whose percents add up to at most 100.
        /// </summary>
        [XmlArrayItem("Action", typeof(RuleAction))]
        public ArrayList Actions
        {
            get { return actions; }
        }
    }
}
