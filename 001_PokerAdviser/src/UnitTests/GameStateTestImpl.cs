/*
 * Settable game-state bag for unit tests, implementing IPPLGameState with plain fields. Counts and
 * money values start at zero and the table type name starts empty. The card arrays are copied on
 * both set and get, and the window handle is a fixed value.
 */
using System;
using System.Collections.Generic;
using Public;

namespace PokerAdviser.UnitTests
{
    public class GameStateTestImpl : IPPLGameState
    {
        private string tableTypeName = string.Empty;

        private PPL_HandRoundType handRoundType;
        public PPL_HandRoundType HandRoundType
        {
            get { return handRoundType; }
            set { handRoundType = value; }
        }

        private PPL_PlayerPosition playerPosition;
        public PPL_PlayerPosition PlayerPosition
        {
            get { return playerPosition; }
            set { playerPosition = value; }
        }

        private PPL_PotState potState;
        public PPL_PotState PotState
        {
            get { return potState; }
            set { potState = value; }
        }

        /// <summary>
        /// Starts at zero until a test assigns it, like the other counts.
        /// </summary>
        private int playersCount = 0;
        public int PlayersCount
        {
            get { return playersCount; }
            set { playersCount = value; }
        }
        
        private int potPlayersCount;
        public int PotPlayersCount
        {
            get { return potPlayersCount; }
            set { potPlayersCount = value; }
        }

        public string TableTypeName
        {
            get { return tableTypeName; }
            set { tableTypeName = value; }
        }

        private List<IPPLCard> playerCards= new List<IPPLCard>(2);
        public IPPLCard[] PlayerCards
        {
            get { return playerCards.ToArray(); }
            // The setter copies the given array into a new list and the getter returns a fresh
            // array, so changing either array later does not alter the stored cards. Setting null
            // throws ArgumentNullException from the List constructor.
            set { playerCards = new List<IPPLCard>(value); }
        }

        private List<IPPLCard> boardCards = new List<IPPLCard>(5);
        public IPPLCard[] BoardCards
        {
            get { return boardCards.ToArray(); }
            // Board cards follow the same copy-in, copy-out rule as player cards.
            set { boardCards = new List<IPPLCard>(value); }
        }

        private int callersCount;
        public int CallersCount
        {
            get { return callersCount; }
            set { callersCount = value; }
        }
        
        private double bigBlind = 0.0F;
        public double BigBlind
        {
            get { return bigBlind; }
            set { bigBlind = value; }
        }

        private double pot = 0.0F;
        public double Pot
        {
            get { return pot; }
            set { pot = value; }
        }
        
        private double lastBet = 0.0F; 
        public double LastBet
        {
            get { return lastBet; }
            set { lastBet = value; }
        }

        private double playerStack;
        public double PlayerStack
        {
            get { return playerStack; }
            set { playerStack = value; }
        }

        private double opponentStack;
        public double OpponentStack
        {
            get { return opponentStack; }
            set { opponentStack = value; }
        }

        private double potOdds;
        public double PotOdds
        {
            get { return potOdds; }
            set { potOdds = value; }
        }

        public IntPtr WindowHandle
        {
            // A new IntPtr with the same constant value is returned on every read; nothing assigns
            // it.
            get { return new IntPtr(99999); }
        }
    }
}
