/*
 * Holds the advice result handed back through IPPLAdviceInfo: the advice, its type and a bet
 * amount, each stored as given. A private write-only ActionType setter turns a profile ActionTypes
 * value into the advice field.
 */
using Public;
using PokerProfile.Data;

namespace PokerAdviser
{
	/// <summary>
	/// Interface that describes advice data.
	/// </summary>
	class AdviceInfo : IPPLAdviceInfo
	{
		#region IPPLAdviceInfo Members

        private PPL_Advice advice;
        ///<summary>
        ///Advice type;
        ///</summary>
		public PPL_Advice Advice
		{
			get { return advice; }
			set { advice = value; }
		}

		private PPL_AdviceType adviceType;
		///<summary>
		///Advice type;
		///</summary>
		public PPL_AdviceType AdviceType
		{
			get { return adviceType; }
			set { adviceType = value; }
		}

        private double betAdvice;
	    ///<summary>
	    ///Bet advice in dollars - double.NaN value doesn't exist.
	    ///</summary>
        public double BetAdvice
        {
            get { return betAdvice; }
            set { betAdvice = value; }
        }
		#endregion

		private ActionTypes ActionType
	    {
	        set
	        {
	            // All-in and call both become PPL_Advice_Call. A value not listed here leaves
	            // advice unchanged, and adviceType and betAdvice are never touched by this setter.
	            switch (value)
                {
                    case ActionTypes.Fold:
                        advice = PPL_Advice.PPL_Advice_Fold;
                        break;
                    case ActionTypes.Check:
                        advice = PPL_Advice.PPL_Advice_Check;
                        break;
                    case ActionTypes.Bet:
                        advice = PPL_Advice.PPL_Advice_Bet;
                        break;
                    case ActionTypes.Call:
                    case ActionTypes.AllIn:
                        advice = PPL_Advice.PPL_Advice_Call;
                        break;
                    case ActionTypes.Raise:
                        advice = PPL_Advice.PPL_Advice_Raise;
                        break;
                }
	        }
	    }
	}
}
