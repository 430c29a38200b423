/*
 * Reads one preflop hand class from a Group element under PreFlop; HandGroupsProvider builds these
 * in file order and filters them by GroupType. Equality and hashing use only Id, so two groups
 * with one Id count as the same key whatever their faces or text.
 */
using System.Xml;
using PokerProfile.Data.Cards;

namespace PokerProfile.Data.HandGroups
{
    /// <summary>
    /// One starting hand class: a pair, or two faces suited or offsuit, the higher face first. Id
    /// indexes the profile's preflop rules; groups are equal when their Ids are.
    /// </summary>
    public class PreFlopHandGroup
    {
        /// <summary>
        /// A missing Type attribute parses to Pair, the zero value of this enum.
        /// </summary>
        public enum GroupType
        {
            Pair,
            Suited,
            OffSuited
        }

        #region Fields

        private int id;
        private Face.FaceType firstFace;
        private Face.FaceType secondFace;
        private GroupType type;
        private string groupText;
        private string handText;

        #endregion Fields

        internal PreFlopHandGroup(XmlElement element)
        {
            // int.Parse throws when Id is missing or not a number, while the other attributes fall
            // back to zero or empty.
            id = int.Parse(element.GetAttribute("Id"));
            // A missing face gives Joker, FaceType's zero value; "K" parses to King, since the
            // short names share its value.
            firstFace = HandGroupsProvider.ParseEnum<Face.FaceType>(element, "FirstFace");
            secondFace = HandGroupsProvider.ParseEnum<Face.FaceType>(element, "SecondFace");
            type = HandGroupsProvider.ParseEnum<GroupType>(element, "Type");
            groupText = element.GetAttribute("GroupText");
            handText = element.GetAttribute("HandText");
        }

        #region Methods

        public override bool Equals(object obj)
        {
            PreFlopHandGroup other = obj as PreFlopHandGroup;
            return other != null && other.id == id;
        }

        public override int GetHashCode()
        {
            return id;
        }

        public override string ToString()
        {
            return groupText;
        }

        #endregion Methods

        #region Properties

        public int Id
        {
            get { return id; }
        }

        public Face.FaceType FirstFace
        {
            get { return firstFace; }
        }

        public Face.FaceType SecondFace
        {
            get { return secondFace; }
        }

        public GroupType Type
        {
            get { return type; }
        }

        /// <summary>
        /// The short name, such as "AKs".
        /// </summary>
        public string GroupText
        {
            get { return groupText; }
        }

        public string HandText
        {
            get { return handText; }
        }

        #endregion Properties
    }
}
