using System.Xml.Serialization;

namespace PokerProfile.Data
{
    /// <summary>
    /// A percent for each table type, with a default for the others.
    /// </summary>
    public class PlayingStyle
    {
        private StylesCollection styles = new StylesCollection();

        public StylesCollection Styles
        {
            get { return styles; }
            set { styles = value; }
        }
    }

    /// <summary>
    /// Percents by table-type name. A name without an entry, null or empty included, gives
    /// Default; setting a null or empty name sets Default.
    /// </summary>
    public class StylesCollection : KeyedList<string, int>
    {
        private int defaultPercent;

        [XmlAttribute]
        public int Default
        {
            get { return defaultPercent; }
            set { defaultPercent = value; }
        }

        public new int this[string tableTypeName]
        {
            get { return base[tableTypeName]; }
            set
            {
                if (string.IsNullOrEmpty(tableTypeName))
                {
                    defaultPercent = value;
                }
                else
                {
                    base[tableTypeName] = value;
                }
            }
        }

        protected override int MissingValue
        {
            get { return defaultPercent; }
        }
    }
}
