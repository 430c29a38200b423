using PokerProfile.Data;
using PokerProfileBuilder.Properties;
using PokerProfileBuilder.UI.ExtendedDataGrid;
using PokerProfileBuilder.UI.PlayingStyleGrid;

namespace PokerProfileBuilder.UI.ProfileCheckRaiseGrid {
	/// <summary>
	/// The check-raise row of one hand: its name, the max opponents and a percent per table type.
	/// A picked percent is written into the data at once, the max opponents when the data is read.
	/// </summary>
	public class ProfileCheckRaiseGridRow : DataGridExRow {
		private static readonly int[] maxOpponents = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };

		private HandTypes hands;
		private CheckRaiseItem.CheckRaiseData checkRaiseData;
		private DataGridExComboBoxCell maxOpponentCell;

		public HandTypes Hands {
			get { return hands; }
		}

		public CheckRaiseItem.CheckRaiseData CheckRaiseData {
			get {
				checkRaiseData.MaxOpponent = (int)maxOpponentCell.Value;
				return checkRaiseData;
			}
		}

		public ProfileCheckRaiseGridRow(HandTypes hands, CheckRaiseItem.CheckRaiseData checkRaiseData, ProfileCheckRaiseGrid grid) {
			this.hands = hands;
			this.checkRaiseData = checkRaiseData;
			// The names follow the hands from HighCard to RoyalFlush, weakest first.
			string[] handNames = { Resources.string_profile_checkraiseview_checkraisegrid_hands_twopairsnoboard,
				Resources.string_profile_checkraiseview_checkraisegrid_hands_twopairsnutkickernoboard,
				Resources.string_profile_checkraiseview_checkraisegrid_hands_trip,
				Resources.string_profile_checkraiseview_checkraisegrid_hands_set,
				Resources.string_profile_checkraiseview_checkraisegrid_hands_nonnutstraight,
				Resources.string_profile_checkraiseview_checkraisegrid_hands_nutstraight,
				Resources.string_profile_checkraiseview_checkraisegrid_hands_nonnutflush,
				Resources.string_profile_checkraiseview_checkraisegrid_hands_nutflush,
				Resources.string_profile_checkraiseview_checkraisegrid_hands_fullhouse,
				Resources.string_profile_checkraiseview_checkraisegrid_hands_quad };
			AddCell(new DataGridExCell(Resources.string_profile_checkraiseview_checkraisegrid_columnname_hands, handNames[(int)hands - 1]));
			maxOpponentCell = new DataGridExComboBoxCell(Resources.string_profile_checkraiseview_checkraisegrid_columnname_maxopponents, checkRaiseData.MaxOpponent, maxOpponents);
			AddCell(maxOpponentCell);
			PlayingStyleRow.AddPercentCells(this, grid, checkRaiseData.PlayingStyle);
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
