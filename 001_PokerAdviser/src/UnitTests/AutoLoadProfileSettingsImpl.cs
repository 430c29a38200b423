/*
 * Test stub: GetProfile ignores its arguments and returns the string last given to Profile (empty
 * by default), and TableTypeSettings is always "Default".
 */
using Public;

namespace PokerAdviser.UnitTests
{
    public class AutoLoadProfileSettingsImpl : IPPLAutoLoadProfileSettings
    {
        private string profile = string.Empty;
        public string Profile
        {
            set { this.profile = value; }
        }

        public string GetProfile(string tableType, int playerCount)
        {
            return this.profile;
        }

        public string TableTypeSettings
        {
            get { return "Default"; }
        }
    }
}
