using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DraveZa
{
    /// <summary>
    /// One hand read from a history. Players and actions keep the order in which they were added;
    /// Player is the user's own player.
    /// </summary>
    [Serializable()]
    public class Hand
    {
        private LIMITTYPE limitType;
        /// <summary>
        /// tournament id
        /// </summary>
        private string tournamentId;
        /// <summary>
        /// table number of hand
        /// </summary>
        private string handNumber;
        /// <summary>
        /// user Player
        /// </summary>
        private Player player;

        private bool realMoney;//real money or for fun game

        private int playersCount = -1;//number of players in the hand
        private int buttonSeat = -1;//index of button player(first Player in players list is with ButtonSeat, players in clock-wise counted)
        private double bigBlind = -1;//value of big blind
        /// <summary>
        /// Both times default to the moment this object was created until they are set.
        /// </summary>
        private DateTime startTime = DateTime.Now;
        private DateTime endTime = DateTime.Now;
        private int level = -1;
        private int flop1 = -1;//index of first flop card 0..51, -1 = card not opened
        private int flop2 = -1;//index of second flop card 0..51, -1 = card not opened
        private int flop3 = -1;//index of third flop card 0..51, -1 = card not opened
        private int turn = -1;//index of turn card 0..51, -1 = card not opened
        private int river = -1;//index of river card 0..51, -1 = card not opened

        private List<Player> players = new List<Player>();//list of players
        private List<Action> actions = new List<Action>();

        private int id = -1;
        public Hand()
        {
        }
        /// <summary>
        /// Set only by SetPocketCards; null until hole cards are given for a listed player.
        /// </summary>
        public Player Player
        {
            get { return this.player; }
        }
        /// <summary>
        /// add an action to hand, the player is looked up by name
        /// </summary>
        /// <param name="type">action type</param>
        /// <param name="name">player name</param>
        /// <param name="chips">chips of action</param>
        /// <param name="round">hand round of action</param>
        public void AddAction(ACTION type, string name, double chips, HANDROUND round)
        {
            Action action = new Action();
            action.ActionType = type;
            action.Chips = chips;
            action.Round = round;
            // Matching is by exact name and the first match wins. With no match the action has no
            // player and seat -1, so players must be added before their actions.
            foreach(Player player in players)
            {
                if (player.Name == name)
                {
                    action.Player = player;
                    break;
                }
            }
            // Actions are kept in call order, which is the only record of betting order.
            actions.Add(action);
        }
        /// <summary>
        /// add a player to hand
        /// </summary>
        /// <param name="seat">seat where player is on the table</param>
        /// <param name="name">player name</param>
        /// <param name="stack">chips of player</param>
        public void AddPlayer(int seat, string name, double stack)
        {
            Player tmp = new Player();
            tmp.Seat = seat;
            tmp.Name = name;
            tmp.Stack = stack;
            // Seats and names are not checked for duplicates. Name lookups always stop at the
            // first player with a name, so a later player with the same name is never matched.
            players.Add(tmp);
        }
        /// <summary>
        /// set two hole cards to player with name name
        /// </summary>
        /// <param name="name">player name</param>
        /// <param name="card1">index of card1 0..51</param>
        /// <param name="card2">index of card2 0..51</param>
        public void SetPocketCards(string name, int card1, int card2)
        {
            // An unknown name changes nothing, including Player.
            foreach (Player player in players)
            {
                if (player.Name == name)
                {
                    player.Card1 = card1;
                    player.Card2 = card2;
                    // The player whose pocket cards are set becomes the user player; a later call
                    // replaces it.
                    this.player = player;
                    break;
                }
            }
        }
        /// <summary>
        /// set win chips of player (player already won some other chips => new win is added to old win)
        /// </summary>
        /// <param name="name">player name</param>
        /// <param name="win">win chips</param>
        public void SetWinner(string name, double win)
        {
            foreach (Player player in players)
            {
                if (player.Name == name)
                {
                    // A negative Win marks an unknown result, so the first win replaces it and
                    // later wins add up. Example: 10, then 5, gives 15.
                    if (player.Win < 0)
                    {
                        player.Win = win;
                    }
                    else
                    {
                        player.Win += win;
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// set opponent hole cards
        /// </summary>
        public void SetOpponentCards(string name, int card1, int card2)
        {
            // Same lookup as SetPocketCards, but the user player is left unchanged.
            foreach (Player player in players)
            {
                if (player.Name == name)
                {
                    player.Card1 = card1;
                    player.Card2 = card2;
                    break;
                }
            }
        }
        /// <summary>
        /// hand for real money (not play game)
        /// </summary>
        [XmlAttribute]
        public bool RealMoney
        {
            get { return realMoney; }
            set { this.realMoney = value; }
        }
        /// <summary>
        /// unique table identifier (id)
        /// </summary>
        [XmlAttribute]
        public int Id
        {
            get { return id; }
            set { this.id = value; }
        }
        /// <summary>
        /// list of players in hand
        /// </summary>
        public Player[] Players
        {
            // A new array is built on every call. Changing a player's properties affects the hand;
            // replacing an array slot does not.
            get { return players.ToArray(); }
        }
        /// <summary>
        /// list of actions in hand
        /// </summary>
        public Action[] Actions
        {
            get { return actions.ToArray(); }
        }
        /// <summary>
        /// index of first flop card 0..51, -1 = card not opened
        /// </summary>
        [XmlAttribute]
        public int Flop1
        {
            get { return this.flop1; }
            set { this.flop1 = value; }
        }
        /// <summary>
        /// index of flop card 0..51, -1 = card not opened
        /// </summary>
        [XmlAttribute]
        public int Flop2
        {
            get { return this.flop2; }
            set { this.flop2 = value; }
        }
        /// <summary>
        /// index of flop card 0..51, -1 = card not opened
        /// </summary>
        [XmlAttribute]
        public int Flop3
        {
            get { return this.flop3; }
            set { this.flop3 = value; }
        }
        /// <summary>
        /// index of turn card 0..51, -1 = card not opened
        /// </summary>
        [XmlAttribute]
        public int Turn
        {
            get { return this.turn; }
            set { this.turn = value; }
        }
        /// <summary>
        /// index of river card 0..51, -1 = card not opened
        /// </summary>
        [XmlAttribute]
        public int River
        {
            get { return this.river; }
            set { this.river = value; }
        }
        /// <summary>
        /// start time of hand
        /// </summary>
        [XmlAttribute]
        public DateTime StartTime
        {
            get { return this.startTime; }
            set { this.startTime = value; }
        }
        /// <summary>
        /// end time of hand
        /// </summary>
        [XmlAttribute]
        public DateTime EndTime
        {
            get { return this.endTime; }
            set
            {
                this.endTime = value;
            }
        }
        /// <summary>
        /// limit type of hand (No Limit, Pot limit, Fixed limit,...)
        /// </summary>
        [XmlAttribute]
        public LIMITTYPE LimitType
        {
            get { return this.limitType; }
            set
            {
                this.limitType = value;
            }
        }
        /// <summary>
        /// value of big blind in hand
        /// </summary>
        [XmlAttribute]
        public double BigBlind
        {
            get { return this.bigBlind; }
            set { this.bigBlind = value; }
        }
        /// <summary>
        /// count of players in the game (in the time when hand started)
        /// </summary>
        [XmlAttribute]
        public int PlayersCount
        {
            get
            {
                // -1 falls back to the number of players added. Any other value is returned as
                // set, e.g. 9 even when only 6 players are listed.
                if (this.playersCount == -1)
                {
                    return this.players.Count;
                }
                return this.playersCount;
            }
            set
            {
                this.playersCount = value;
            }
        }
        /// <summary>
        /// seat of dealear position
        /// </summary>
        [XmlAttribute]
        public int ButtonSeat
        {
            get { return this.buttonSeat; }
            set
            {
                this.buttonSeat = value;
            }
        }
        /// <summary>
        /// level of hand
        /// </summary>
        [XmlAttribute]
        public int Level
        {
            get { return this.level; }
            set { this.level = value; }
        }
        /// <summary>
        /// tournament identification (table number of tournament)
        /// </summary>
        public string TournamentId
        {
            get { return this.tournamentId; }
            set { this.tournamentId = value; }
        }
        /// <summary>
        /// table number (identification number of hand, should be unique)
        /// </summary>
        public string HandNumber
        {
            get { return this.handNumber; }
            set { this.handNumber = value; }
        }
    }

}
