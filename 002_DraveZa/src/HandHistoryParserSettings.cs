/*
 * Holds the parser configuration read from XML: a version string stored as an attribute and an
 * array of PokerEvent entries, each pairing an event type with a regex template.
 */
using System;
using System.Xml.Serialization;
namespace DraveZa
{
    [Serializable()]
    public class HandHistoryParserSettings
    {
        private string version;
        private PokerEvent[] pokerEvents;
        public HandHistoryParserSettings()
        {

        }
        [XmlAttribute]
        public string Version
        {
            get { return this.version; }
            set { this.version = value; }
        }
        public PokerEvent[] PokerEvents
        {
            get { return this.pokerEvents; }
            set { pokerEvents = value; }
        }
    }
}
