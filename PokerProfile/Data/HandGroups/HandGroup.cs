using System;
using System.Xml;

namespace PokerProfile.Data.HandGroups
{
    /// <summary>
    /// One flop, turn or river situation. Id is the group's position in its street's list and
    /// indexes the profile's rules for that street; groups are equal when their Ids are.
    /// </summary>
    public class HandGroup
    {
        /// <summary>
        /// What the player's cards make of the hand. Nut and NearNut are single bits, so a group may carry both.
        /// </summary>
        public enum Hands
        {
            None = 0,
            no = None,
            A2345_ClubSpadeHeart = 1,
            AAMiddle = 2,
            Ace2KingAjaxAndOver = 3,
            AHigh = 4,
            BackDoor = 5,
            BinaryInstant = 6,
            BoardPairs = 7,
            BottomEnded4 = 8,
            ComboDraw = 9,
            GutshotStraightDraw = 10,
            HighCards = 11,
            Higher = 12,
            HighFlushDraw = 13,
            Inside = 14,
            Inside4 = 15,
            Instant = 16,
            JJMiddle = 17,
            KingQueenJackTenAndMore = 18,
            KKMiddle = 19,
            Lower = 20,
            LowMiddle = 21,
            MediumPlayerMedium = 22,
            MediumPlayerStrong = 23,
            MediumPlayerWeak = 24,
            Middle = 25,
            NotSetTrip = 26,
            Open = 27,
            OpenOne = 28,
            OpenThree = 29,
            OpenTwo = 30,
            Outside4 = 31,
            OverPairAce11to14 = 32,
            OverPairAce5to7 = 33,
            OverPairAce8to10 = 34,
            QQMiddle = 35,
            SetTripMaxValue = 36,
            SetTripMiddleValue = 37,
            SetTripMinValue = 38,
            StraightDrawDoor = 39,
            StraightDrawOpen = 40,
            StraightHigh_NotNut = 41,
            StraightHigh_Nut = 42,
            StrongPlayerMedium = 43,
            StrongPlayerStrong = 44,
            StrongPlayerWeak = 45,
            TTMiddle = 46,
            TwoPairs = 47,
            Weak = 48,
            WeakPlayerEnded = 49,
            WeakPlayerEndedBottom = 50,
            WeakPlayerEndedInside = 51,
            WeakPlayerMedium = 52,
            WeakPlayerStrong = 53,
            WeakPlayerWeak = 54,
            WheelStraightDraw = 55,
            Nut = 0x100,
            NearNut = 0x200
        }

        /// <summary>
        /// What the board alone shows. Pair and OnePair are one value.
        /// </summary>
        public enum BoardCards
        {
            Unknown = 0,
            OnePair = 1,
            Pair = OnePair,
            Draws = 2,
            Dry = 3,
            Flush = 4,
            FullHouse = 5,
            Kicker = 6,
            None = 7,
            Quad = 8,
            RoyalFlush = 9,
            Straight = 10,
            StraightFlush = 11,
            Trip = 12,
            TwoPair = 13
        }

        /// <summary>
        /// Which cards make the hand: the pair's place among the board faces, overcards or the number of hole cards used.
        /// </summary>
        public enum CardsFlags
        {
            Unknown = 0,
            HoleCardsConnectors = 1,
            None = 2,
            OneBoardCard = 3,
            Overall = 4,
            PairBottomCards = 5,
            PairMiddleCards = 6,
            PairTopCards = 7,
            TopCardAndOneBlank = 8,
            TopCardAndTwoBlanks = 9,
            TwoBoardCards = 10,
            UnderTheTopCard = 11,
            UnderTheTopNoneDown = 12,
            UnderTheTopOneDown = 13,
            UnderTheTopTwoDown = 14
        }

        /// <summary>
        /// The kicker beside the made hand.
        /// </summary>
        public enum Kickers
        {
            None = 0,
            no = None,
            Ace = 1,
            AK = 2,
            AQ = 3,
            BadKicker = 4,
            GoodKicker = 5,
            Jack = 6,
            KickerA = 7,
            KickerJ = 8,
            KickerK = 9,
            KickerMin = 10,
            KickerQ = 11,
            King = 12,
            NormalKicker = 13,
            NotRelevant = 14,
            Queen = 15,
            StrongAce = 16,
            StrongJack = 17,
            StrongKing = 18,
            StrongQueen = 19,
            StrongTenFiveSeven = 20,
            Weak = 21
        }

        /// <summary>
        /// Flush and straight features of the hand; All is every flag.
        /// </summary>
        [Flags]
        public enum FlushStraightFlags
        {
            None = 0,
            BackDoor = 1 << 0,
            BackdoorFlushDraw = 1 << 1,
            Dead = 1 << 2,
            DoubleSuited = 1 << 3,
            EightOuts = 1 << 4,
            FiveOuts = 1 << 5,
            Flush = 1 << 6,
            FlushDraw = 1 << 7,
            FlushDrawBack = 1 << 8,
            FlushDrawOpen = 1 << 9,
            FlushDrawSemi = 1 << 10,
            FourCardFlushDraw = 1 << 11,
            FourOuts = 1 << 12,
            NoFlush = 1 << 13,
            OpenFlush = 1 << 14,
            Quads = 1 << 15,
            Rainbow = 1 << 16,
            Straight = 1 << 17,
            Suited = 1 << 18,
            ThreeCardFlushDraw = 1 << 19,
            Trips = 1 << 20,
            TwoCardFlushDraw = 1 << 21,
            Unknown = 1 << 22,
            All = (1 << 23) - 1
        }

        /// <summary>
        /// The family of hands a group belongs to. Each is one bit, so the adapters ask for several families with one mask.
        /// Straight and TwoPair name the families of the straight and two-pairs adapters (Blank and TwoPairs), so the
        /// profile finds their slow-play and check-raise hand types.
        /// </summary>
        [Flags]
        public enum HandCardsGroups
        {
            AnyCardSecond = 1 << 0,
            Blank = 1 << 1,
            Bot = 1 << 2,
            ComboDraw = 1 << 3,
            FD = 1 << 4,
            FlushDraw = 1 << 5,
            FullHouse = 1 << 6,
            Group3 = 1 << 7,
            GutshotStraightDraw = 1 << 8,
            HighCards = 1 << 9,
            Medium = 1 << 10,
            MediumPlayer = 1 << 11,
            NoPair = 1 << 12,
            OnePairFirstCard = 1 << 13,
            Overs = 1 << 14,
            Straight = Blank,
            StraightDraw = 1 << 16,
            StraightFlush = 1 << 17,
            StrongPlayer = 1 << 18,
            SuitedConnectorsFirstCard = 1 << 19,
            SuitedConnectorsSecond = 1 << 20,
            Trips = 1 << 21,
            TwoPair = TwoPairs,
            TwoPairs = 1 << 23,
            WeakPlayer = 1 << 24,
            WheelStraightDraw = 1 << 25
        }

        #region Fields

        private int id;
        private string example;
        private string handText;
        private string boardText;
        private Hands hand;
        private BoardCards board;
        private CardsFlags cardsFlag;
        private Kickers kicker;
        private FlushStraightFlags flushStraightFlag;
        private HandCardsGroups handCardsGroup;

        #endregion Fields

        /// <summary>
        /// Reads a group from its element in HandGroups.xml; a missing filter attribute leaves the
        /// value at zero.
        /// </summary>
        internal HandGroup(XmlElement element)
        {
            id = int.Parse(element.GetAttribute("Id"));
            example = element.GetAttribute("Example");
            handText = element.GetAttribute("HandText");
            boardText = element.GetAttribute("BoardText");
            hand = HandGroupsProvider.ParseEnum<Hands>(element, "Hand");
            board = HandGroupsProvider.ParseEnum<BoardCards>(element, "Board");
            cardsFlag = HandGroupsProvider.ParseEnum<CardsFlags>(element, "CardsFlag");
            kicker = HandGroupsProvider.ParseEnum<Kickers>(element, "Kicker");
            flushStraightFlag = HandGroupsProvider.ParseEnum<FlushStraightFlags>(element, "FlushStraightFlag");
            handCardsGroup = HandGroupsProvider.ParseEnum<HandCardsGroups>(element, "HandCardsGroup");
        }

        #region Methods

        public override bool Equals(object obj)
        {
            HandGroup other = obj as HandGroup;
            return other != null && other.id == id;
        }

        public override int GetHashCode()
        {
            return id;
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", handText, boardText);
        }

        #endregion Methods

        #region Properties

        public int Id
        {
            get { return id; }
        }

        /// <summary>
        /// A hand of this group: the hole cards, then the board, two characters a card.
        /// </summary>
        public string Example
        {
            get { return example; }
        }

        public string HandText
        {
            get { return handText; }
        }

        public string BoardText
        {
            get { return boardText; }
        }

        public Hands Hand
        {
            get { return hand; }
        }

        public BoardCards Board
        {
            get { return board; }
        }

        public CardsFlags CardsFlag
        {
            get { return cardsFlag; }
        }

        public Kickers Kicker
        {
            get { return kicker; }
        }

        public FlushStraightFlags FlushStraightFlag
        {
            get { return flushStraightFlag; }
        }

        public HandCardsGroups HandCardsGroup
        {
            get { return handCardsGroup; }
        }

        #endregion Properties
    }
}
