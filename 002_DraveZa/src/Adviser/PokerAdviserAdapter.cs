using PokerAdviser;
using PokerProfile;
using Public;

namespace DraveZa.Adviser
{
	/// <summary>
	/// Summary description for PokerAdviserAdapter.
	/// </summary>
	public class PokerAdviserAdapter
	{
		/// <summary>
		/// Each adapter owns one engine instance, so advice and NewGame resets apply only to that
		/// instance.
		/// </summary>
		private PokerAdviser.PokerAdviser pokerAdviser;

        //======================================================================
        public AutoLoadProfileSettings AutoLoadProfileSettings
        {
            set
            {
                // This property is write-only. Each assignment wraps the value in a new
                // AutoLoadProfileSettingsAdapter before the engine receives it.
                this.pokerAdviser.AutoLoadProfileSettings = new AutoLoadProfileSettingsAdapter(value);
            }
        }

        //======================================================================
        public PokerAdviserAdapter()
		{
			this.pokerAdviser = new PokerAdviser.PokerAdviser();
		}

        //======================================================================
        public IPPLAdviceInfo GetAdvice(Table table, out IPPLAdviceDebugInfo debugInfo)
		{
			IPPLAdviceInfo adviceInfo = null;
			// Both outputs are cleared before the call. The result is then whatever the engine
			// puts into them.
			debugInfo = null;

			// Convert the state of the table to an object that implements the IPPLGameState interface.
            IPPLGameState gameState = new GameStateAdapter(table);

			// Call the GetAdvice method of the PokerAdviser object.
			this.pokerAdviser.GetAdvice( gameState, out debugInfo, out adviceInfo);

			return adviceInfo;
		}

        //======================================================================
        public void NewGame()
		{
			// This resets only the engine held by this adapter. Other adapters are not touched.
			this.pokerAdviser.NewGame();
		}
	}
}
