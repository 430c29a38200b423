using System.Collections;
using System.Xml.Serialization;
using PokerProfile.Data.RulesPackage;

namespace PokerProfile
{
    /// <summary>
    /// The package of predefined rules that profile actions refer to by Id.
    /// </summary>
    public class Package
    {
        private PackageRulesCollection rules = new PackageRulesCollection();

        [XmlIgnore]
        public PackageRulesCollection Rules
        {
            get { return rules; }
        }

        /// <summary>
        /// The rules as they are written to XML; setting replaces them all.
        /// </summary>
        [XmlArray("Rules")]
        [XmlArrayItem("Rule")]
        public PackageRule[] RuleItems
        {
            get
            {
                PackageRule[] items = new PackageRule[rules.Count];
                int index = 0;
                foreach (DictionaryEntry entry in rules)
                {
                    items[index++] = (PackageRule)entry.Value;
                }
                return items;
            }
            set
            {
                rules = new PackageRulesCollection();
                if (value != null)
                {
                    foreach (PackageRule rule in value)
                    {
                        rules.Add(rule);
                    }
                }
            }
        }
    }
}
