using System;
using System.Collections.Specialized;
using PokerProfile.Data.RulesPackage;

namespace PokerProfileBuilder.UI.RulesPackage {
	/// <summary>
	/// RuleUniqueNameValidator tracks rulenames and points out if name is prohibited
	/// since we need unique rulenames to guarantee we generate what we see, you can use
	/// this tool to check names.
	/// </summary>
	public class RuleUniqueNameValidator {
		/// <summary>
		/// The true argument makes keys case-insensitive, so "Rule" and "rule" count as the same
		/// name.
		/// </summary>
		private HybridDictionary prohibitedNames = new HybridDictionary(true);

		/// <summary>
		/// Param-less constructor. Rulenames must be added using AddProhibitedName before using IsValidName
		/// </summary>
		public RuleUniqueNameValidator() {
			
		}

		/// <summary>
		/// Constructor with PackageRulesCollection. Builts up rule cache with given data
		/// </summary>
		/// <param name="rules">The packageRulesCollection to build cache with</param>
		public RuleUniqueNameValidator(PackageRulesCollection rules) : this() {
			if (rules != null) {
				PackageRule rule;
				foreach(System.Collections.DictionaryEntry de in rules) {
					// Entries whose value is not a PackageRule are skipped.
					rule = de.Value as PackageRule;
					if (rule != null) {
						this.AddProhibitedName(rule.Name);
					}
				}
			}
		}

		/// <summary>
		/// Adds a prohibited name to the internal cache
		/// </summary>
		/// <param name="name">The name</param>
		public void AddProhibitedName(string name) {
			// Throws ArgumentException when the name is already present, ignoring case. A null
			// name throws ArgumentNullException.
			this.prohibitedNames.Add(name, name);
		}

		/// <summary>
		/// Checks if name is already in cache and thus prohibited
		/// </summary>
		/// <param name="name">The name</param>
		/// <returns>True if name is no duplicate, false if it is.</returns>
		public bool IsValidName(string name) {
			// A null name throws ArgumentNullException rather than returning a result.
			return !prohibitedNames.Contains(name);
		}
	}
}
