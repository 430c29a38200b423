/*
 * Test setup that finds the test data copied next to the test assembly and creates the hand groups
 * provider that the adapters read from.
 */
using System.IO;

using Microsoft.Win32;
using PokerProfile.Data.Cards;
using PokerProfile.Data;
using PokerProfile.Data.HandGroups;
using PokerProfile;

namespace PokerAdviser.UnitTests
{
	public class Setup
	{
		// The test's own output folder, where the tests' data is copied.
		private static readonly string outputPath = Path.GetDirectoryName(typeof(Setup).Assembly.Location);

		// HandGroups.
		private const string handGroupsFileName = "HandGroups.xml";

		// Profiles.
		private const string profilesFolder = "Profiles";

		public static string GetProfilePath(string profileName)
		{
			string path = string.Empty;
			// ChangeExtension replaces any existing extension, so Tight.xml becomes Tight.ppf.
			path = Path.Combine(
					 Path.Combine(
					  outputPath, profilesFolder), Path.ChangeExtension(profileName, ".ppf"));
			return path;
		}

		/// <summary>
		/// Must run before any adapter is constructed, because the adapter constructors load their
		/// groups through HandGroupsProvider.Instance.
		/// </summary>
		public static void RunBeforeAnyTests()
		{
			string handGroupsFile = Path.Combine(outputPath, handGroupsFileName);

			HandGroupsProvider.MakeInstance(handGroupsFile);
		}
	}
}
