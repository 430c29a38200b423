/*
 * Records one betting move in a hand: its type, round, chip amount, and the acting player or only
 * a seat. Setting Player also copies that player's seat, so Seat stays readable when only a seat
 * was given or when Player is not restored from XML. ActionImage maps the action type to one of
 * eight static images, which are loaded once from resources and shared by every instance.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace DraveZa
{
    [Serializable()]
    public class Action
    {
        private ACTION actionType;
        private HANDROUND round;
        private Player player;
        /// <summary>
        /// -1 means no seat is known; it stays -1 until a non-null Player or an explicit Seat is
        /// assigned.
        /// </summary>
        private int seat = -1;
        /// <summary>
        /// -1 until Chips is set.
        /// </summary>
        private double chips = -1;

        /// <summary>
        /// These images are static, so one disposed image would be gone for every Action that
        /// returns it from ActionImage.
        /// </summary>
        private static Image bet = DraveZa.Properties.Resources.bet;
        private static Image raise = DraveZa.Properties.Resources.raise;
        private static Image check = DraveZa.Properties.Resources.check;
        private static Image fold = DraveZa.Properties.Resources.fold;
        private static Image call = DraveZa.Properties.Resources.call;
        private static Image allin = DraveZa.Properties.Resources.allin;
        private static Image bb = DraveZa.Properties.Resources.bb;
        private static Image sb = DraveZa.Properties.Resources.sb;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to build instances.
        /// </summary>
        public Action()
        {
        }
        /// <summary>
        /// player of action
        /// </summary>
        [XmlIgnore]
        public Player Player
        {
            get { return player; }
            set
            {
                this.player = value;
                // A null player leaves the earlier seat in place, so Seat can still hold the
                // previous player's seat.
                if (value != null)
                {
                    this.seat = value.Seat;
                }
            }
        }
        /// <summary>
        /// image for action(bet,check,raise,fold,...)
        /// </summary>
        public Image ActionImage
        {
            get
            {
                switch (actionType)
                {
                    case ACTION.BET:
                        return bet;
                    case ACTION.RAISE:
                        return raise;
                    case ACTION.CHECK:
                        return check;
                    case ACTION.FOLD:
                        return fold;
                    case ACTION.CALL:
                        return call;
                    case ACTION.ALLIN:
                        return allin;
                    case ACTION.BIGBLIND:
                        return bb;
                    case ACTION.SMALLBLIND:
                        return sb;
                    default: break;
                }
                // Any ACTION value without a case here yields null, so callers that draw the image
                // must handle null.
                return null;
            }
        }
        /// <summary>
        /// seat of action in hand, in case that player is not specified
        /// </summary>
        [XmlIgnore]
        public int Seat
        {
            get { return seat; }
            set { this.seat = value; }
        }
        /// <summary>
        /// action type (bet, raise, fold, etc.)
        /// </summary>
        [XmlAttribute]
        public ACTION ActionType
        {
            get { return actionType; }
            set { this.actionType = value; }
        }

        /// <summary>
        /// hand round of action (preflop, flop, turn, river)
        /// </summary>
        [XmlAttribute]
        public HANDROUND Round
        {
            get { return round; }
            set { this.round = value; }
        }
        /// <summary>
        /// difference of chips bet by this action
        /// </summary>
        [XmlAttribute]
        public double Chips
        {
            get { return chips; }
            set { this.chips = value; }
        }


    }
}
