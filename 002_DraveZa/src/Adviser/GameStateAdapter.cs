using System;
using System.Collections.Generic;
using Public;

namespace DraveZa.Adviser
{
	/// <summary>
	/// Exposes a table to the advice module as its game state, read from the hand being played
	/// when the adapter is made. Without a hand all reads as unknown.
	/// </summary>
	public class GameStateAdapter : IPPLGameState
	{
		private Table table;
		private Hand hand;
		private HANDROUND round;
		/// <summary>
		/// Chips each player has put in, in the hand and in this round.
		/// </summary>
		private Dictionary<Player, double> putIn = new Dictionary<Player, double>();
		private Dictionary<Player, double> putInRound = new Dictionary<Player, double>();
		private List<Player> folded = new List<Player>();
		private List<Player> allIn = new List<Player>();
		/// <summary>
		/// The players who have acted this round of their own will (blinds, antes and posts
		/// aside), and the last player to put in or act this round.
		/// </summary>
		private List<Player> acted = new List<Player>();
		private Player lastActor;
		private int raises;
		private int calls;
		private double pot;
		private double lastBet;

		public GameStateAdapter(Table table)
		{
			this.table = table;
			hand = table.Hand;
			round = table.Round;
			if (hand == null)
			{
				return;
			}
			foreach (Player player in hand.Players)
			{
				putIn[player] = 0;
				putInRound[player] = 0;
			}
			foreach (Action action in hand.Actions)
			{
				double chips = Math.Max(action.Chips, 0);
				pot += chips;
				if (action.Player != null)
				{
					putIn[action.Player] += chips;
				}
				if (action.ActionType == ACTION.FOLD && action.Player != null)
				{
					folded.Add(action.Player);
				}
				if (action.ActionType == ACTION.ALLIN && action.Player != null)
				{
					allIn.Add(action.Player);
				}
				if (action.Round != round)
				{
					continue;
				}
				if (action.Player != null)
				{
					putInRound[action.Player] += chips;
					lastActor = action.Player;
					if (action.ActionType != ACTION.SMALLBLIND && action.ActionType != ACTION.BIGBLIND && action.ActionType != ACTION.ANTE && action.ActionType != ACTION.POST)
					{
						acted.Add(action.Player);
					}
				}
				switch (action.ActionType)
				{
					case ACTION.BET:
					case ACTION.RAISE:
					case ACTION.ALLIN:
						raises++;
						lastBet = chips;
						break;
					case ACTION.BIGBLIND:
						lastBet = chips;
						break;
					case ACTION.CALL:
						calls++;
						break;
				}
			}
		}

		/// <summary>
		/// HANDROUND counts from PREFLOP = 1, PPL_HandRoundType from Preflop = 2.
		/// </summary>
		public PPL_HandRoundType HandRoundType
		{
			get { return round == HANDROUND.EMPTY ? PPL_HandRoundType.PPL_HandRoundType_Null : (PPL_HandRoundType)((int)round + 1); }
		}

		/// <summary>
		/// From the player's seat: the two after the button are the blinds, then under the gun,
		/// early and middle seats, the last before the button is late.
		/// </summary>
		public PPL_PlayerPosition PlayerPosition
		{
			get
			{
				if (hand == null || hand.Player == null)
				{
					return PPL_PlayerPosition.PPL_PlayerPosition_Null;
				}
				Player[] order = SeatOrder();
				int seat = Array.IndexOf(order, hand.Player);
				if (seat == order.Length - 1)
				{
					return PPL_PlayerPosition.PPL_PlayerPosition_Button;
				}
				if (seat < 2)
				{
					return seat == 0 ? PPL_PlayerPosition.PPL_PlayerPosition_SmallBlind : PPL_PlayerPosition.PPL_PlayerPosition_BigBlind;
				}
				if (seat == 2)
				{
					return PPL_PlayerPosition.PPL_PlayerPosition_UnderTheGun;
				}
				if (seat == order.Length - 2)
				{
					return PPL_PlayerPosition.PPL_PlayerPosition_Late;
				}
				return seat - 2 <= (order.Length - 3) / 2 ? PPL_PlayerPosition.PPL_PlayerPosition_Early : PPL_PlayerPosition.PPL_PlayerPosition_Middle;
			}
		}

		/// <summary>
		/// From this round's bets and calls: none, calls only (limped), one bet or raise, with or
		/// without calls, or more.
		/// </summary>
		public PPL_PotState PotState
		{
			get
			{
				if (hand == null)
				{
					return PPL_PotState.PPL_PotState_Null;
				}
				if (raises == 0)
				{
					return calls == 0 ? PPL_PotState.PPL_PotState_Check : PPL_PotState.PPL_PotState_Limped;
				}
				if (raises == 1)
				{
					return calls == 0 ? PPL_PotState.PPL_PotState_Raised : PPL_PotState.PPL_PotState_RaisedLimpedOrCalled;
				}
				return PPL_PotState.PPL_PotState_ReRaised;
			}
		}

		public int PlayersCount { get { return hand == null ? 0 : hand.PlayersCount; } }

		/// <summary>
		/// The players who have not folded.
		/// </summary>
		public int PotPlayersCount { get { return putIn.Count - folded.Count; } }

		/// <summary>
		/// Table types are not told by the hand: the advice module takes the undefined type.
		/// </summary>
		public string TableTypeName { get { return null; } }

		public IPPLCard[] PlayerCards
		{
			get { return hand == null || hand.Player == null ? new IPPLCard[0] : Cards(hand.Player.Card1, hand.Player.Card2); }
		}

		public IPPLCard[] BoardCards
		{
			get { return hand == null ? new IPPLCard[0] : Cards(hand.Flop1, hand.Flop2, hand.Flop3, hand.Turn, hand.River); }
		}

		/// <summary>
		/// The hand's card indexes 0..51 are Card's ids less one; -1 is a card not dealt.
		/// </summary>
		private static IPPLCard[] Cards(params int[] indexes)
		{
			List<IPPLCard> cards = new List<IPPLCard>();
			foreach (int index in indexes)
			{
				if (index >= 0)
				{
					cards.Add(new CardAdapter(index + 1));
				}
			}
			return cards.ToArray();
		}

		public int CallersCount { get { return calls; } }

		public double BigBlind { get { return hand == null ? 0 : Math.Max(hand.BigBlind, 0); } }

		public double Pot { get { return pot; } }

		public double LastBet { get { return lastBet; } }

		public double PlayerStack
		{
			get { return hand == null || hand.Player == null ? 0 : hand.Player.Stack - putIn[hand.Player]; }
		}

		/// <summary>
		/// The largest stack left to an opponent still in the hand.
		/// </summary>
		public double OpponentStack
		{
			get
			{
				double stack = 0;
				foreach (KeyValuePair<Player, double> player in putIn)
				{
					if (hand != null && player.Key != hand.Player && !folded.Contains(player.Key))
					{
						stack = Math.Max(stack, player.Key.Stack - player.Value);
					}
				}
				return stack;
			}
		}

		/// <summary>
		/// The pot against what the player has to call, 0 with nothing to call (to a thousandth:
		/// the sums of chips are not exact).
		/// </summary>
		public double PotOdds
		{
			get
			{
				if (hand == null || hand.Player == null)
				{
					return 0;
				}
				double toCall = MostPutInRound - putInRound[hand.Player];
				return toCall > 0.001 ? pot / toCall : 0;
			}
		}

		/// <summary>
		/// The player whose turn it is: after the last to act this round (the first after the
		/// button when nobody has), the next who has neither folded nor gone all in; nobody once
		/// each of them has acted and put in as much as the others (to a thousandth: the sums of
		/// chips are not exact).
		/// </summary>
		public Player PlayerToAct
		{
			get
			{
				if (hand == null)
				{
					return null;
				}
				Player[] order = SeatOrder();
				List<Player> active = new List<Player>(order).FindAll(delegate(Player player) { return !folded.Contains(player) && !allIn.Contains(player); });
				double most = MostPutInRound;
				if (active.Count < 2 || active.TrueForAll(delegate(Player player) { return acted.Contains(player) && most - putInRound[player] < 0.001; }))
				{
					return null;
				}
				int last = Array.IndexOf(order, lastActor);
				for (int i = 1; i <= order.Length; i++)
				{
					Player player = order[(last + i) % order.Length];
					if (active.Contains(player))
					{
						return player;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// The most chips a player has put in this round.
		/// </summary>
		private double MostPutInRound
		{
			get
			{
				double most = 0;
				foreach (double chips in putInRound.Values)
				{
					most = Math.Max(most, chips);
				}
				return most;
			}
		}

		/// <summary>
		/// The hand's players clockwise from the seat after the button, the button last.
		/// </summary>
		private Player[] SeatOrder()
		{
			List<Player> players = new List<Player>(hand.Players);
			players.Sort(delegate(Player a, Player b) { return (a.Seat <= hand.ButtonSeat ? a.Seat + 1000 : a.Seat).CompareTo(b.Seat <= hand.ButtonSeat ? b.Seat + 1000 : b.Seat); });
			return players.ToArray();
		}

		public IntPtr WindowHandle { get { return table.Hwnd; } }
	}
}
