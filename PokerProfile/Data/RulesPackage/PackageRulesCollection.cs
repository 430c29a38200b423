using System;
using System.Collections;

namespace PokerProfile.Data.RulesPackage
{
    /// <summary>
    /// Package rules by Id; enumerates as DictionaryEntry items whose Value is a PackageRule.
    /// </summary>
    public class PackageRulesCollection : DictionaryBase
    {
        public void Add(PackageRule rule)
        {
            Dictionary.Add(rule.Id, rule);
        }

        /// <summary>
        /// Returns null for an unknown id.
        /// </summary>
        public PackageRule GetValue(Guid id)
        {
            return (PackageRule)Dictionary[id];
        }
    }
}
