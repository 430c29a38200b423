using System.Collections.Generic;
using System.Xml.Serialization;

namespace PokerProfile.Data
{
    /// <summary>
    /// A small lookup table of the profile: values found by key through the indexer, and kept as a
    /// list of entries so that XmlSerializer can write them.
    /// </summary>
    public class KeyedList<TKey, TValue>
    {
        private List<KeyedListEntry<TKey, TValue>> entries = new List<KeyedListEntry<TKey, TValue>>();

        /// <summary>
        /// The entries as they are written to XML; setting sets the values of the given keys, so
        /// a file may leave out the entries that keep their defaults.
        /// </summary>
        [XmlElement("Entry")]
        public KeyedListEntry<TKey, TValue>[] Entries
        {
            get { return entries.ToArray(); }
            set
            {
                // The serializer hands over null for a list without entries.
                if (value != null)
                {
                    foreach (KeyedListEntry<TKey, TValue> entry in value)
                    {
                        this[entry.Key] = entry.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns MissingValue for a key that has no entry; setting a new key adds an entry.
        /// </summary>
        public TValue this[TKey key]
        {
            get
            {
                KeyedListEntry<TKey, TValue> entry = Find(key);
                return entry != null ? entry.Value : MissingValue;
            }
            set
            {
                KeyedListEntry<TKey, TValue> entry = Find(key);
                if (entry != null)
                {
                    entry.Value = value;
                }
                else
                {
                    entries.Add(new KeyedListEntry<TKey, TValue>(key, value));
                }
            }
        }

        /// <summary>
        /// What the indexer gives for a key without an entry.
        /// </summary>
        protected virtual TValue MissingValue
        {
            get { return default(TValue); }
        }

        private KeyedListEntry<TKey, TValue> Find(TKey key)
        {
            foreach (KeyedListEntry<TKey, TValue> entry in entries)
            {
                if (EqualityComparer<TKey>.Default.Equals(entry.Key, key))
                {
                    return entry;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// One key and its value, written as &lt;Entry Key="..."&gt;&lt;Value&gt;...&lt;/Value&gt;&lt;/Entry&gt;.
    /// </summary>
    public class KeyedListEntry<TKey, TValue>
    {
        private TKey key;
        private TValue value;

        public KeyedListEntry()
        {
        }

        public KeyedListEntry(TKey key, TValue value)
        {
            this.key = key;
            this.value = value;
        }

        [XmlAttribute]
        public TKey Key
        {
            get { return key; }
            set { key = value; }
        }

        public TValue Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
