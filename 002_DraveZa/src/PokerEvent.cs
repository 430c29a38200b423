/*
 * Pairs a parser event type with a regular expression template. Setting Template builds a compiled
 * Regex, which the read-only Regex property exposes, so Regex stays null until a non-empty
 * template is assigned.
 */
using System;
using System.Xml.Serialization;
using System.Text.RegularExpressions;


namespace DraveZa
{
    [Serializable()]
    public class PokerEvent
    {
        private string template;
        private ParserEventType type;
        private Regex regex;
        public PokerEvent()
        {
        }
        [XmlAttribute]
        public ParserEventType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }
        public Regex Regex
        {
            get
            {
                return this.regex;
            }
        }
        public string Template
        {
            get { return this.template; }
            set {
                this.template = value;
                // A null or empty template keeps any Regex built earlier rather than clearing it.
                if(!String.IsNullOrEmpty(template))
                {
                    regex = new Regex(template, RegexOptions.Compiled);
                }
            }
        }
    }
}
