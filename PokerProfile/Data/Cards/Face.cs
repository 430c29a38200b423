using System.Collections.Generic;
using Public;

namespace PokerProfile.Data.Cards
{
    /// <summary>
    /// A card face. There is one shared instance per face, so faces compare by reference with ==
    /// and by rank with the other operators. Joker ranks below Two and stands for "no face".
    /// </summary>
    public class Face
    {
        /// <summary>
        /// Faces numbered by rank, ace high; the short names are the same values as the long ones.
        /// </summary>
        public enum FaceType
        {
            Joker = 0,
            Two = 2,
            Deuce = Two,
            Three = 3,
            Four = 4,
            Five = 5,
            Six = 6,
            Seven = 7,
            Eight = 8,
            Nine = 9,
            Ten = 10,
            T = Ten,
            Jack = 11,
            J = Jack,
            Queen = 12,
            Q = Queen,
            King = 13,
            K = King,
            Ace = 14,
            A = Ace
        }

        #region Fields

        private static readonly Dictionary<FaceType, Face> faces = new Dictionary<FaceType, Face>();

        public static readonly Face Joker = new Face(FaceType.Joker, "*");
        public static readonly Face Two = new Face(FaceType.Two, "2");
        public static readonly Face Three = new Face(FaceType.Three, "3");
        public static readonly Face Four = new Face(FaceType.Four, "4");
        public static readonly Face Five = new Face(FaceType.Five, "5");
        public static readonly Face Six = new Face(FaceType.Six, "6");
        public static readonly Face Seven = new Face(FaceType.Seven, "7");
        public static readonly Face Eight = new Face(FaceType.Eight, "8");
        public static readonly Face Nine = new Face(FaceType.Nine, "9");
        public static readonly Face Ten = new Face(FaceType.Ten, "T");
        public static readonly Face Jack = new Face(FaceType.Jack, "J");
        public static readonly Face Queen = new Face(FaceType.Queen, "Q");
        public static readonly Face King = new Face(FaceType.King, "K");
        public static readonly Face Ace = new Face(FaceType.Ace, "A");

        private readonly FaceType type;
        private readonly string symbol;

        #endregion Fields

        private Face(FaceType type, string symbol)
        {
            this.type = type;
            this.symbol = symbol;
            faces[type] = this;
        }

        #region Methods

        public static Face GetFace(FaceType type)
        {
            return faces[type];
        }

        /// <summary>
        /// PPLFace is numbered by rank like FaceType.
        /// </summary>
        public static Face GetFace(PPLFace face)
        {
            return faces[(FaceType)face];
        }

        public PPLFace ToPPLFace()
        {
            return (PPLFace)type;
        }

        public override string ToString()
        {
            return symbol;
        }

        public static bool operator <(Face first, Face second)
        {
            return first.type < second.type;
        }

        public static bool operator >(Face first, Face second)
        {
            return first.type > second.type;
        }

        public static bool operator <=(Face first, Face second)
        {
            return first.type <= second.type;
        }

        public static bool operator >=(Face first, Face second)
        {
            return first.type >= second.type;
        }

        #endregion Methods

        #region Properties

        public FaceType Type
        {
            get { return type; }
        }

        /// <summary>
        /// One character: 2-9, T, J, Q, K or A.
        /// </summary>
        public string Symbol
        {
            get { return symbol; }
        }

        #endregion Properties
    }
}
