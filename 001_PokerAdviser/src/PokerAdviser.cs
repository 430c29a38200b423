/*
 * Public entry point for getting advice. It owns one AdviceInfoFactory, forwards game state,
 * profile settings and new-game resets to it, and copies the advice the factory returns into a
 * fresh AdviceInfo for the caller.
 */
using PokerProfile.Data.HandGroups;

namespace PokerAdviser
{
    public class PokerAdviser : Public.IPPLPokerAdviser
    {
        private AdviceInfoFactory adviceInfoFactory;

        public PokerAdviser()
        {
            adviceInfoFactory = new AdviceInfoFactory();
        }

        #region Public Methods

        /// <summary>
        /// Loads a profile by path into the factory's profile controller before asking for advice,
        /// so a test can choose its profile.
        /// </summary>
        internal void GetAdviceForUnitTest(string profilePath, Public.IPPLGameState gameState, out Public.IPPLAdviceDebugInfo adviceDebugInfo, out Public.IPPLAdviceInfo adviceInfo)
        {
            adviceInfoFactory.profileController.CurrentProfile = PokerProfile.ProfileController.Instance.GetProfile(profilePath);
            
            GetAdvice(gameState, out adviceDebugInfo, out adviceInfo);
        }

        /// <summary>
        /// Both outs start as null, and adviceInfo stays null when the factory returns nothing.
        /// Only Advice, AdviceType and BetAdvice are copied into the returned object.
        /// </summary>
        public void GetAdvice(Public.IPPLGameState gameState, out Public.IPPLAdviceDebugInfo adviceDebugInfo, out Public.IPPLAdviceInfo adviceInfo)
        {
            adviceInfo = null;
            adviceDebugInfo = null;

            if (adviceInfoFactory != null)
            {
                AdviceInfo factoryAdviceInfo = adviceInfoFactory.GetAdviceInfo(gameState, out adviceDebugInfo);
                if (factoryAdviceInfo != null)
                {
                    adviceInfo = new AdviceInfo();
                    adviceInfo.Advice = factoryAdviceInfo.Advice;
                    adviceInfo.AdviceType = factoryAdviceInfo.AdviceType;
                    adviceInfo.BetAdvice = factoryAdviceInfo.BetAdvice;
                }
            }
        }

        /// <summary>
        /// Resets the factory's state for a new game.
        /// </summary>
        public void NewGame()
        {
            if (adviceInfoFactory != null)
            {
                adviceInfoFactory.Initialize();
            }
        }

        #endregion Public Methods

        #region Properties

        /// <summary>
        /// AutoLoad profile setting
        /// </summary>
        public Public.IPPLAutoLoadProfileSettings AutoLoadProfileSettings
        {
            // Write-only. The value is passed straight to the factory.
            set
            {
                if (adviceInfoFactory != null)
                {
                    adviceInfoFactory.AutoLoadProfileSettings = value;
                }
            }
        }

        #endregion Properties
    }
}
