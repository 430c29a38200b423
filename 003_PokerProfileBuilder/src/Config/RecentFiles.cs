using System;
using System.Collections;
using System.Xml.Serialization;

namespace PokerProfileBuilder.Config {
	/// <summary>
	/// Holds the latest opened profilefiles.
	/// </summary>
	public class RecentFiles : IEnumerable {
		/// <summary>
		/// This is only the initial capacity; Push does not remove entries beyond it.
		/// </summary>
		private const int size = 4;
		private ArrayList arRecentFiles = new ArrayList(size);

		public RecentFiles() {
		}

		public string this[int index] {
			get{
				try {
					return (string)arRecentFiles[index];
				} catch(Exception) {
					return null;
				}
			}
		}

		public int Count {
			get { return this.arRecentFiles.Count; }
		}

		public void Push(string fileName) {
			// find if file exists, and if we got him earlier.
			int key=-1;
			int count=0;
			foreach(string o in arRecentFiles) {
				// The comparison is ordinal and case-sensitive, so paths that differ only in case
				// count as separate entries.
				if (string.CompareOrdinal(o, fileName)==0) {
					key = count;
				}
				count++;
			}

			// if so, remove this entry from the ArrayList 
			if (key != -1) {
				this.arRecentFiles.RemoveAt(key);
			}

			// add new file at first position
			this.arRecentFiles.Insert(0, fileName);
		}

		public System.Collections.IEnumerator GetEnumerator() {
			return this.arRecentFiles.GetEnumerator();
		}

		/// <summary>
		/// XmlSerializer fills IEnumerable types through a public Add method, in the stored order,
		/// so each entry goes last; one already listed (the last profile opened) moves there.
		/// </summary>
		public void Add(object obj) {
			this.arRecentFiles.Remove(obj);
			this.arRecentFiles.Add(obj);
		}
	}
}
