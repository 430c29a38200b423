/*
 * Wraps a native statistics library by moving card arrays and result buffers between managed
 * arrays and unmanaged memory around each native call. The managed Simulate and the flop and turn
 * calculators each allocate COM task memory, pass raw pointers to the extern of the same name and
 * read the filled buffers into new arrays. They then free the memory in reverse order of
 * allocation. Each pointer is checked against zero before use, and the native call and the
 * copy-back sit inside those checks. The river calculator is exposed only as an extern because it
 * takes no buffers.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;



namespace DraveZa
{
	/// <summary>
	/// This is the PokerStatistics wrapper class. It imports functions from PokerStatistics DLL.
	/// </summary>
	public class PokerStatistics
	{
		/// <summary>
		/// The protected constructor stops direct creation, and every member is static.
		/// </summary>
		protected PokerStatistics()
		{
		}

		/// <summary>
		/// Calculates winning and tie probabilities for every player in the game.
		/// </summary>
		/// <param name="playersCards">Players cards</param>
		/// <param name="tabelCards">Cards on table</param>
		/// <param name="playersInPot">Number of players in the game</param>
		/// <param name="handsCount">Number of generated hands remained for statistics calculation</param>
		/// <param name="notifyHandsCount">How often the notification is called</param>
		/// <param name="notifyCallback">Callback</param>
		/// <param name="pParam">User parameter</param>
		/// <param name="winStatistics">Output array for win statistics</param>
		/// <param name="tieStatistics">Output array for tie statistics</param>
		[PermissionSet(SecurityAction.Assert,Name="FullTrust")]
		public static void Simulate( int[] playersCards,
									 int[] tabelCards,
									 int playersInPot,
									 ref int handsCount,
									 int notifyHandsCount,
									 NotifyCallback notifyCallback,
									 IntPtr pParam,
								     ref int[] winStatistics,
									 ref int[] tieStatistics)
		{
			// Element size in bytes, used to size each unmanaged int buffer, which is 4 for int.
			int intSize = Marshal.SizeOf(typeof(int));
			
			// playersCards holds two cards per player, so 3 players give 6 ints and a 24-byte
			// buffer.
			IntPtr pIntPlayerCards = Marshal.AllocCoTaskMem( intSize * playersCards.Length);
			if( pIntPlayerCards != IntPtr.Zero)
			{
				Marshal.Copy(playersCards,0,pIntPlayerCards,playersCards.Length);

				IntPtr pTableCards = Marshal.AllocCoTaskMem( intSize * tabelCards.Length);
				if( pTableCards != IntPtr.Zero)
				{
					Marshal.Copy(tabelCards,0,pTableCards,tabelCards.Length);

					// Win and tie buffers hold one int per player, playersCards.Length / 2, so 6
					// cards give 3 ints, or 12 bytes each.
					IntPtr pWinStatistics = Marshal.AllocCoTaskMem( intSize * playersCards.Length / 2);
					if( pWinStatistics != IntPtr.Zero)
					{
						IntPtr pTieStatistics = Marshal.AllocCoTaskMem( intSize * playersCards.Length / 2);
						if( pTieStatistics != IntPtr.Zero)
						{
							// Calls the extern overload with raw pointers and the element counts.
							// handsCount goes by ref so the native side can update it, and
							// notifyCallback and pParam are passed through unchanged together with
							// notifyHandsCount.
							Simulate( pIntPlayerCards,
									  playersCards.Length,
									  pTableCards,
									  tabelCards.Length,
									  playersInPot,
									  ref handsCount,
									  notifyHandsCount,
									  notifyCallback,
									  pParam,
									  pWinStatistics,
									  pTieStatistics);

							// Results are copied into fresh arrays that replace whatever the
							// caller passed in, so the ref arrays need not be pre-sized.
							winStatistics = new int[playersCards.Length / 2];
							Marshal.Copy(pWinStatistics,winStatistics,0,playersCards.Length / 2);

							tieStatistics = new int[playersCards.Length / 2];
							Marshal.Copy(pTieStatistics,tieStatistics,0,playersCards.Length / 2);

							// Each buffer is freed inside the branch that allocated it, innermost
							// first, so each allocation that succeeded is released once on this
							// path.
							Marshal.FreeCoTaskMem(pTieStatistics);
						}
						Marshal.FreeCoTaskMem(pWinStatistics);
					}

					Marshal.FreeCoTaskMem(pTableCards);
				}

				Marshal.FreeCoTaskMem(pIntPlayerCards);
			}
		}

		/// <summary>
		/// Native flop calculator that takes hand1, hand2 and three flop values, writes its results
		/// through the ref ints and fills two caller-supplied buffers. The managed overload sizes
		/// those buffers at nine COMBINATION_INFO records each.
		/// </summary>
		[DllImport("PokerStatistics.dll", ExactSpelling=true, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		[PermissionSet(SecurityAction.Assert,Name="FullTrust")]
		public static extern void CalculateFlopCombinationProbabilities( int hand1,
																		 int hand2, 
																		 int flop1, 
																		 int flop2, 
																		 int flop3, 
																		 ref int pCurrentHand,
																		 ref int pCurrentHandRank,
																		 ref int pTurnBestHand,
																		 ref int pTurnBestHandRank,
																		 ref int pRiverBestHand,
																		 ref int pRiverBestHandRank,
																		 ref int pOpponentsBestHand,
																		 ref int pOpponentsBestHandRank,
																		 ref int pTurnOpponentsBestHand,
																		 ref int pTurnOpponentsBestHandRank,
																		 ref int pRiverOpponentsBestHand,
																		 ref int pRiverOpponentsBestHandRank,
																		 ref int pTotalHands,
																		 IntPtr pTurnCombinationsInfo,
																		 IntPtr pRiverCombinationsInfo);

		/// <summary>
		/// Native turn calculator that adds a turn value to the flop inputs and fills only the
		/// river combination buffer.
		/// </summary>
		[DllImport("PokerStatistics.dll", ExactSpelling=true, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		[PermissionSet(SecurityAction.Assert,Name="FullTrust")]
		public static extern void CalculateTurnCombinationProbabilities( int hand1, 
																		 int hand2, 
																		 int flop1, 
																		 int flop2, 
																		 int flop3, 
																		 int turn, 
																		 ref int pCurrentHand,
																		 ref int pCurrentHandRank,
																		 ref int pRiverBestHand,
																		 ref int pRiverBestHandRank,
																		 ref int pOpponentsBestHand,
																		 ref int pOpponentsBestHandRank,
																		 ref int pRiverOpponentsBestHand,
																		 ref int pRiverOpponentsBestHandRank,
																		 ref int pTotalHands,
																		 IntPtr pRiverCombinationsInfo);

		/// <summary>
		/// Native river calculator taking all seven card values, with only ref int outputs and no
		/// buffers.
		/// </summary>
		[DllImport("PokerStatistics.dll", ExactSpelling=true, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		[PermissionSet(SecurityAction.Assert,Name="FullTrust")]
		public static extern void CalculateRiverCombinationProbabilities( int hand1, 
																		  int hand2, 
																		  int flop1, 
																		  int flop2, 
																		  int flop3, 
																		  int turn, 
																		  int river, 
																		  ref int pCurrentHand,
																		  ref int pCurrentHandRank,
																		  ref int pOpponentsBestHand,
																		  ref int pOpponentsBestHandRank,
																		  ref int pTotalHands);

		/// <summary>
		/// Raw export behind the managed Simulate. The two count arguments give the number of ints
		/// behind each card pointer, and the win and tie buffers must hold one int per player.
		/// </summary>
		[DllImport("PokerStatistics.dll", ExactSpelling=true, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		[PermissionSet(SecurityAction.Assert,Name="FullTrust")]
		public static extern void Simulate( IntPtr pPlayersCards,
											int	playersCardsCount,
											IntPtr	pTableCards,
											int		tableCardsCount,
											int		playersInPot,
											ref int	handsCount,
											int notifyHandsCount,
											NotifyCallback notifyCallback,
											IntPtr pParam,
											IntPtr pWinStatistics, 
											IntPtr pTieStatistics);

		/// <summary>
		/// Managed overload that takes COMBINATION_INFO arrays in place of the two IntPtr buffers
		/// and handles allocation, the native call and reading the results back.
		/// </summary>
		[PermissionSet(SecurityAction.Assert,Name="FullTrust")]
		public static void CalculateFlopCombinationProbabilities( int hand1,
																  int hand2, 
																  int flop1, 
																  int flop2, 
																  int flop3, 
																  ref int currentHand,
																  ref int currentHandRank,
																  ref int turnBestHand,
																  ref int turnBestHandRank,
																  ref int riverBestHand,
																  ref int riverBestHandRank,
																  ref int opponentsBestHand,
																  ref int opponentsBestHandRank,
																  ref int turnOpponentsBestHand,
																  ref int turnOpponentsBestHandRank,
																  ref int riverOpponentsBestHand,
																  ref int riverOpponentsBestHandRank,
																  ref int totalHands,
																  ref COMBINATION_INFO[] turnCombinationsInfo,
																  ref COMBINATION_INFO[] riverCombinationsInfo)
		{
			// Marshalled size of one record, used both to size each buffer and to step through it.
			int structSize = Marshal.SizeOf(typeof(COMBINATION_INFO));

			// Room for nine records per buffer, and the read loops below take exactly these nine
			// back.
			IntPtr pTurnCombinationsInfo = Marshal.AllocCoTaskMem( structSize * 9);
			if( pTurnCombinationsInfo != IntPtr.Zero)
			{
				IntPtr pRiverCombinationsInfo = Marshal.AllocCoTaskMem( structSize * 9);
				if( pRiverCombinationsInfo != IntPtr.Zero)
				{
					CalculateFlopCombinationProbabilities(	hand1,
															hand2,
															flop1,
															flop2,
															flop3,
															ref currentHand,
															ref currentHandRank,
															ref turnBestHand,
															ref turnBestHandRank,
															ref riverBestHand,
															ref riverBestHandRank,
															ref opponentsBestHand,
															ref opponentsBestHandRank,
															ref turnOpponentsBestHand,
															ref turnOpponentsBestHandRank,
															ref riverOpponentsBestHand,
															ref riverOpponentsBestHandRank,
															ref totalHands,
							                                pTurnCombinationsInfo,
							                                pRiverCombinationsInfo);

					// Records are read one at a time by advancing the pointer by structSize
					// through ToInt64, so a record of s bytes is read at offsets 0, s, …, 8s.
					turnCombinationsInfo = new COMBINATION_INFO[9];
					IntPtr ptr = pTurnCombinationsInfo;
					for( int i = 0; i < turnCombinationsInfo.Length; i++)
					{
						turnCombinationsInfo[i] = (COMBINATION_INFO)Marshal.PtrToStructure(ptr,typeof(COMBINATION_INFO));
						ptr = new IntPtr(ptr.ToInt64() + structSize);
					}

					riverCombinationsInfo = new COMBINATION_INFO[9];
					ptr = pRiverCombinationsInfo;
					for( int i = 0; i < riverCombinationsInfo.Length; i++)
					{
						riverCombinationsInfo[i] = (COMBINATION_INFO)Marshal.PtrToStructure( ptr, typeof(COMBINATION_INFO));
						ptr = new IntPtr(ptr.ToInt64() + structSize);
					}

					// The river buffer is freed before the turn buffer, the reverse of allocation
					// order.
					Marshal.FreeCoTaskMem( pRiverCombinationsInfo);
				}

				Marshal.FreeCoTaskMem( pTurnCombinationsInfo);
			}
		}

		/// <summary>
		/// Turn counterpart of the flop overload, which uses one nine-record buffer for the river
		/// combinations and reads it back the same way.
		/// </summary>
		[PermissionSet(SecurityAction.Assert,Name="FullTrust")]
		public static void CalculateTurnCombinationProbabilities(	int hand1, 
																	int hand2, 
																	int flop1, 
																	int flop2, 
																	int flop3, 
																	int turn, 
																	ref int currentHand,
																	ref int currentHandRank,
																	ref int riverBestHand,
																	ref int riverBestHandRank,
																	ref int opponentsBestHand,
																	ref int opponentsBestHandRank,
																	ref int riverOpponentsBestHand,
																	ref int riverOpponentsBestHandRank,
																	ref int totalHands,
																	ref COMBINATION_INFO[] riverCombinationsInfo)
		{
			int structSize = Marshal.SizeOf(typeof(COMBINATION_INFO));
			
			// Nine records of structSize bytes, matching the nine elements read back below.
			IntPtr pRiverCombinationsInfo = Marshal.AllocCoTaskMem( structSize * 9);
			if( pRiverCombinationsInfo != IntPtr.Zero)
			{
				CalculateTurnCombinationProbabilities( hand1,
													hand2,
													flop1,
													flop2,
													flop3,
													turn,
													ref currentHand,
													ref currentHandRank,
													ref riverBestHand,
													ref riverBestHandRank,
													ref opponentsBestHand,
													ref opponentsBestHandRank,
													ref riverOpponentsBestHand,
													ref riverOpponentsBestHandRank,
													ref totalHands,
							                        pRiverCombinationsInfo);

				// Replaces the caller's array with a new nine-element one.
				riverCombinationsInfo = new COMBINATION_INFO[9];
				IntPtr ptr = pRiverCombinationsInfo;
				for( int i = 0; i < riverCombinationsInfo.Length; i++)
				{
					riverCombinationsInfo[i] = (COMBINATION_INFO)Marshal.PtrToStructure( ptr, typeof(COMBINATION_INFO));
					ptr = new IntPtr(ptr.ToInt64() + structSize);
				}

				Marshal.FreeCoTaskMem( pRiverCombinationsInfo);
			}
		}
	}
}
