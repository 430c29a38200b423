using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace PokerProfile.Data.HandGroups
{
    /// <summary>
    /// The hand-group catalogue read from HandGroups.xml: the PreFlop, Flop, Turn and River
    /// elements each list their groups in Id order.
    /// </summary>
    public class HandGroupsProvider
    {
        public const string FileName = "HandGroups.xml";

        #region Fields

        private static string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
        private static HandGroupsProvider instance;

        private HandGroupsBase preFlopHandGroups = new HandGroupsBase();
        private HandGroupsBase flopHandGroups = new HandGroupsBase();
        private HandGroupsBase turnHandGroups = new HandGroupsBase();
        private HandGroupsBase riverHandGroups = new HandGroupsBase();

        #endregion Fields

        /// <summary>
        /// Loads the catalogue from the file that MakeInstance named, or else from HandGroups.xml
        /// beside the executable.
        /// </summary>
        public HandGroupsProvider()
        {
            XmlDocument document = new XmlDocument();
            document.Load(filePath);

            foreach (XmlElement element in document.SelectNodes("/HandGroups/PreFlop/Group"))
            {
                preFlopHandGroups.Items.Add(new PreFlopHandGroup(element));
            }
            Load(document, "Flop", flopHandGroups);
            Load(document, "Turn", turnHandGroups);
            Load(document, "River", riverHandGroups);
        }

        #region Methods

        /// <summary>
        /// Makes Instance load the catalogue at the given path. Call it before any adapter is
        /// created.
        /// </summary>
        public static void MakeInstance(string handGroupsXmlPath)
        {
            filePath = handGroupsXmlPath;
            instance = new HandGroupsProvider();
        }

        public List<PreFlopHandGroup> GetPreFlopHandGroups(PreFlopHandGroup.GroupType type)
        {
            List<PreFlopHandGroup> handGroups = new List<PreFlopHandGroup>();

            foreach (PreFlopHandGroup handGroup in preFlopHandGroups.Items)
            {
                if (handGroup.Type == type)
                {
                    handGroups.Add(handGroup);
                }
            }

            return handGroups;
        }

        /// <summary>
        /// The flop groups whose family is in the mask, in file order.
        /// </summary>
        public List<HandGroup> GetFlopHandGroups(HandGroup.HandCardsGroups mask)
        {
            return GetHandGroups(flopHandGroups, mask);
        }

        public List<HandGroup> GetTurnHandGroups(HandGroup.HandCardsGroups mask)
        {
            return GetHandGroups(turnHandGroups, mask);
        }

        public List<HandGroup> GetRiverHandGroups(HandGroup.HandCardsGroups mask)
        {
            return GetHandGroups(riverHandGroups, mask);
        }

        private static List<HandGroup> GetHandGroups(HandGroupsBase groups, HandGroup.HandCardsGroups mask)
        {
            List<HandGroup> handGroups = new List<HandGroup>();

            foreach (HandGroup handGroup in groups.Items)
            {
                if ((handGroup.HandCardsGroup & mask) != 0)
                {
                    handGroups.Add(handGroup);
                }
            }

            return handGroups;
        }

        private static void Load(XmlDocument document, string street, HandGroupsBase groups)
        {
            foreach (XmlElement element in document.SelectNodes("/HandGroups/" + street + "/Group"))
            {
                groups.Items.Add(new HandGroup(element));
            }
        }

        /// <summary>
        /// Reads an enum attribute by name; flags are written as "A, B". A missing attribute gives
        /// zero.
        /// </summary>
        internal static T ParseEnum<T>(XmlElement element, string name)
        {
            string text = element.GetAttribute(name);
            return text.Length == 0 ? default(T) : (T)Enum.Parse(typeof(T), text);
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// The shared catalogue, loaded on first use.
        /// </summary>
        public static HandGroupsProvider Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new HandGroupsProvider();
                }
                return instance;
            }
        }

        public HandGroupsBase PreFlopHandGroups
        {
            get { return preFlopHandGroups; }
        }

        public HandGroupsBase FlopHandGroups
        {
            get { return flopHandGroups; }
        }

        public HandGroupsBase TurnHandGroups
        {
            get { return turnHandGroups; }
        }

        public HandGroupsBase RiverHandGroups
        {
            get { return riverHandGroups; }
        }

        #endregion Properties
    }
}
