using PokerProfile.Data;
using PokerProfileBuilder.UI.ExtendedDataGrid;

namespace PokerProfileBuilder.UI.ProfileCheckRaiseGrid {
	/// <summary>
	/// The check-raise row of one hand. For now it only holds the hand and its data; its cells
	/// come with the check-raise tab's contents.
	/// </summary>
	public class ProfileCheckRaiseGridRow : DataGridExRow {
		private HandTypes hands;
		private CheckRaiseItem.CheckRaiseData checkRaiseData;

		public HandTypes Hands {
			get { return hands; }
		}

		public CheckRaiseItem.CheckRaiseData CheckRaiseData {
			get { return checkRaiseData; }
		}

		public ProfileCheckRaiseGridRow(HandTypes hands, CheckRaiseItem.CheckRaiseData checkRaiseData, ProfileCheckRaiseGrid grid) {
			this.hands = hands;
			this.checkRaiseData = checkRaiseData;
		}
	}

	/// <summary>
	/// The row that heads the hands of one round; its hands cell shows the round.
	/// </summary>
	public class ProfileCheckRaiseGridHeaderRow : DataGridExRow {
		public ProfileCheckRaiseGridHeaderRow(string header, ProfileCheckRaiseGrid grid) {
			AddCell(new DataGridExCell(PokerProfileBuilder.Properties.Resources.string_profile_checkraiseview_checkraisegrid_columnname_hands, header));
		}
	}
}
