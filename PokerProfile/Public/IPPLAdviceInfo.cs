namespace Public
{
    public interface IPPLAdviceInfo
    {
        PPL_Advice Advice { get; set; }

        PPL_AdviceType AdviceType { get; set; }

        /// <summary>
        /// Bet advice in dollars.
        /// </summary>
        double BetAdvice { get; set; }
    }
}
