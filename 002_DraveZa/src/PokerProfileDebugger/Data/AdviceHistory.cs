using System;
using System.Collections;

namespace DraveZa.PokerProfileDebugger.Data
{
	/// <summary>
	/// The advice entries committed so far, oldest first, and the entry still being filled.
	/// </summary>
	public class AdviceHistory
	{
		private ArrayList historyEntries = new ArrayList();
		private AdviceHistoryEntry currentEntry;

		/// <summary>
		/// Raised when an entry is committed or the history is cleared.
		/// </summary>
		public event EventHandler AdviceHistoryChanged;

		/// <summary>
		/// Raised when the entry being filled changes.
		/// </summary>
		public event EventHandler CurrentAdviceItemChanged;

		public AdviceHistoryEntry CurrentEntry
		{
			get { return currentEntry; }
		}

		public ArrayList HistoryEntries
		{
			get { return historyEntries; }
		}

		public void AddAdviceHistoryEntry(AdviceHistoryEntry entry)
		{
			historyEntries.Add(entry);
			OnChanged(AdviceHistoryChanged);
		}

		public void UpdateCurrentAdviceHistoryEntry(AdviceHistoryEntry entry)
		{
			currentEntry = entry;
			OnChanged(CurrentAdviceItemChanged);
		}

		public void Clear()
		{
			historyEntries.Clear();
			currentEntry = null;
			OnChanged(AdviceHistoryChanged);
		}

		private void OnChanged(EventHandler handler)
		{
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
