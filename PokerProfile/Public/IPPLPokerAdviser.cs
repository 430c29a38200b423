namespace Public
{
    /// <summary>
    /// The adviser as a caller sees it: start a hand, name the auto-load settings, ask for advice.
    /// </summary>
    public interface IPPLPokerAdviser
    {
        void GetAdvice(IPPLGameState gameState, out IPPLAdviceDebugInfo adviceDebugInfo, out IPPLAdviceInfo adviceInfo);

        void NewGame();

        IPPLAutoLoadProfileSettings AutoLoadProfileSettings { set; }
    }
}
