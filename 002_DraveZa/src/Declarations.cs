/*
 * Declares the shared enumerations, the two callback delegates and one structure laid out for
 * native interop, all in one namespace. Several enums give explicit integer values, so code that
 * stores or exchanges them as numbers relies on those exact values staying fixed.
 */
using System;
using System.Runtime.InteropServices;

namespace DraveZa
{
	/// <summary>
	/// Members after Null run from the strongest hand category to the weakest, so a smaller
	/// non-zero value means a stronger category: RoyalFlush is 1 and HighCard is 10.
	/// </summary>
	public enum CombinationType : int
	{
		Null,
		RoyalFlush,
		StraightFlush,
		FourOfAKind,
		FullHouse,
		Flush,
		Straight,
		ThreeOfAKind,
		TwoPairs,
		OnePair,
		HighCard
	};

	public enum ConditionType
	{
		Null			,
		Equal			,
		NotEqual		,
		Less			,
		Greater			,
		LessOrEqual		,
		GreaterOrEqual	,
		Between
	}

	/// <summary>
	/// Each value equals the card's rank, from 2 up to the ace at 14, so faces compare numerically;
	/// FACE_EMPTY (0) sorts below every real card.
	/// </summary>
	public enum FACE
	{
		FACE_EMPTY	=  0,
		FACE_2		=  2,
		FACE_3		=  3,
		FACE_4		=  4,
		FACE_5		=  5,
		FACE_6		=  6,
		FACE_7		=  7,
		FACE_8		=  8,
		FACE_9		=  9,
		FACE_T		= 10,
		FACE_J		= 11,
		FACE_Q		= 12,
		FACE_K		= 13,
		FACE_A		= 14
	};

	public enum LIMITTYPE
	{
		NULL		= 0,
		FIXEDLIMIT	= 1,
		POTLIMIT	= 2,
		NOLIMIT		= 3
	};

	public enum SEATSTATE
	{
		EMPTY		= 0,
		INGAME		= 1,
		ALLIN		= 2,
		FOLDED		= 3,
		INGAMEALLIN	= 4,
		OUTGAME		= 5
	};
	
	/// <summary>
	/// SUIT_EMPTY is -1 rather than 0 because 0 is already spades.
	/// </summary>
	public enum SUIT
	{
		SUIT_EMPTY	= -1,
		SUIT_S		=  0,
		SUIT_C		=  1,
		SUIT_D		=  2,
		SUIT_H		=  3
	};

	public enum ACTION
	{
		EMPTY		= 0,
		BET			= 1,
		RAISE		= 2,
		CHECK		= 3,
		FOLD		= 4,
		CALL		= 5,
		ALLIN		= 6,
		BIGBLIND	= 7,
		SMALLBLIND	= 8,
		POST        = 9,
		ANTE        = 10
	};

	public enum PLAYERPOSITION
	{
		EMPTY		= 0,
		SMALLBLIND	= 1,
		BIGBLIND	= 2,
		UNDERTHEGUN	= 3,
		EARLY		= 4,
		MIDDLE		= 5,
		LATE		= 6,
		BUTTON		= 7,
		FIRST		= 8,
		LAST		= 9
	};

	public enum POTSTATE
	{
		EMPTY				= 0,
		NOACTIONS			= 1,
		NOCALLERS			= 2,
		CALLED				= 3,
		RAISED				= 4,
		RERAISED			= 5,
		RERAISEDBACKTOYOU	= 6
	};

	public enum HANDROUND
	{
		EMPTY		= 0,
		PREFLOP		= 1,
		FLOP		= 2,
		TURN		= 3,
		RIVER		= 4
	};

	/// <summary>
	/// The IntPtr arguments are raw native pointers passed through unchanged; returning a bool lets
	/// the receiver answer each notification.
	/// </summary>
	public delegate bool NotifyCallback(int handsCount, IntPtr pWinStatistics, IntPtr pTieStatistics, int playersCount, IntPtr param);
	/// <summary>
	/// The text argument is marshalled as a null-terminated UTF-16 string.
	/// </summary>
	public delegate void OutputCallback([MarshalAs(UnmanagedType.LPWStr)]string text, int source, IntPtr lParam);

	public enum ContentAlign
	{
		Center = 0x1
	}

	/// <summary>
	/// The first seven members take implicit values 0 to 6; the explicit ones from 10 upward leave
	/// 7 to 9, 26, 27 and 31 with no member.
	/// </summary>
	public enum ParserEventType
	{
		Null								,
		LimitHandInfo						,
		NoLimitHandInfo						,
		PotLimitHandInfo					,
		TournamentLimitHandInfo				,
		TournamentNoLimitHandInfo			,
		TournamentPotLimitHandInfo			,
		TableName					= 10	,
		Call						= 11	,
		Fold						= 12	,
		Check						= 13	,
		Ante						= 14	,
		Bet							= 15	,
		Raise						= 16	,
		BigBlind					= 17	,
		SmallBlind					= 18	,
		DealerPlace					= 19	,
		Flop						= 20	,
		Turn						= 21	,
		River						= 22	,
		Deal						= 23	,
		PlayersNumber				= 24	,
		Seat						= 25	,
		Wins					    = 28	,
		ShowCards			        = 29    ,
		DoesNotShowCards            = 30	,
		AllIn						= 32	,
		Post						= 33    ,
		Summary                     = 34
	}

	/// <summary>
	/// No member has the value 0, so default(LoginResult) matches no name.
	/// </summary>
	public enum LoginResult
	{
		Ok         = 1 ,
		Fail       = 2 ,
		Expired    = 3 ,
	}

	public enum RegistrationResult
	{
		Unknown           = 0,
		Succeeded         = 1,
		InvalidEmail      = 2,
		AlreadyRegistered = 3,
	}


	/// <summary>
	/// Pack = 4 aligns the double on 4 bytes. The three ints take offsets 0, 4 and 8, probability
	/// sits at 12 rather than 16, and the structure is 32 bytes in total.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]
	public struct COMBINATION_INFO
	{
		/// <summary>
		/// Marshalled as I4, which matches the int base type of CombinationType.
		/// </summary>
		[MarshalAs(UnmanagedType.I4)]
		public CombinationType combinationType;
		[MarshalAs(UnmanagedType.I4)]
		public int bestCombination;
		[MarshalAs(UnmanagedType.I4)]
		public int bestCombinationRank;
		[MarshalAs(UnmanagedType.R8)]
		public double probability;
		[MarshalAs(UnmanagedType.I4)]
		public int opponentBestCombination;
		[MarshalAs(UnmanagedType.I4)]
		public int opponentBestCombinationRank;
		[MarshalAs(UnmanagedType.I4)]
		public int outs;
	}
}
