using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace DraveZa
{
    /// <summary>
    /// One participant in a hand. -1 in any numeric field means the value was not read from the
    /// history.
    /// </summary>
    [Serializable()]
    public class Player
    {
        private string name;
        private int id = -1;
        private int seat = -1;
        private double stack = -1;
        /// <summary>
        /// Card index 0..51 as used by Hand; -1 while the cards are not shown.
        /// </summary>
        private int card1 = -1;
        private int card2 = -1;
        /// <summary>
        /// Hand.SetWinner treats any negative value as not yet set, so it replaces the value
        /// instead of adding to it.
        /// </summary>
        private double win = -1;
        public Player()
        {
        }
        /// <summary>
        /// player name
        /// </summary>
        public string Name
        {
            get { return name; }
            set { this.name = value; }
        }
        /// <summary>
        /// unique id of player
        /// </summary>
        [XmlAttribute]
        public int Id
        {
            get { return id; }
            set { this.id = value; }
        }
        /// <summary>
        /// difference of chips won at the end of hand(negative value for lose)
        /// negative value ... unknown win/lose of player
        /// </summary>
        [XmlAttribute]
        public double Win
        {
            get { return win; }
            set { this.win = value; }
        }
        /// <summary>
        /// card1 of pocket cards
        /// </summary>
        [XmlAttribute]
        public int Card1
        {
            get { return card1; }
            set { this.card1 = value; }
        }
        /// <summary>
        /// card2 of pocket cards
        /// </summary>
        [XmlAttribute]
        public int Card2
        {
            get { return card2; }
            set { this.card2 = value; }
        }
        /// <summary>
        /// chips of player
        /// </summary>
        [XmlAttribute]
        public double Stack
        {
            get { return stack; }
            set { this.stack = value; }
        }
        /// <summary>
        /// seat of player(position on table)
        /// </summary>
        [XmlAttribute]
        public int Seat
        {
            get { return seat; }
            set { this.seat = value; }
        }
    }
}
