using System;
using Public;

namespace DraveZa.Adviser
{
	/// <summary>
	/// Exposes a table to the advice module as its game state. The table holds no hand yet, so
	/// all but its window read as unknown: no round, position or pot state, no cards, zeros, and no
	/// table type name.
	/// </summary>
	public class GameStateAdapter : IPPLGameState
	{
		private Table table;

		public GameStateAdapter(Table table)
		{
			this.table = table;
		}

		public PPL_HandRoundType HandRoundType { get { return PPL_HandRoundType.PPL_HandRoundType_Null; } }

		public PPL_PlayerPosition PlayerPosition { get { return PPL_PlayerPosition.PPL_PlayerPosition_Null; } }

		public PPL_PotState PotState { get { return PPL_PotState.PPL_PotState_Null; } }

		public int PlayersCount { get { return 0; } }

		public int PotPlayersCount { get { return 0; } }

		public string TableTypeName { get { return null; } }

		public IPPLCard[] PlayerCards { get { return new IPPLCard[0]; } }

		public IPPLCard[] BoardCards { get { return new IPPLCard[0]; } }

		public int CallersCount { get { return 0; } }

		public double BigBlind { get { return 0; } }

		public double Pot { get { return 0; } }

		public double LastBet { get { return 0; } }

		public double PlayerStack { get { return 0; } }

		public double OpponentStack { get { return 0; } }

		public double PotOdds { get { return 0; } }

		public IntPtr WindowHandle { get { return table.Hwnd; } }
	}
}
