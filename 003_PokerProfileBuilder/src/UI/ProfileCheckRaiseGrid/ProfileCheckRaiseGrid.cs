using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using PokerProfile.Data.CheckRaise;
using PokerProfile.Data.TableTypes;
using PokerProfileBuilder.Properties;
using PokerProfileBuilder.UI.ExtendedDataGrid;

namespace PokerProfileBuilder.UI.ProfileCheckRaiseGrid {
	/// <summary>
	/// The Grid which displays the flop/turn/river CheckRaiseData for the 10 hands (round*tablesizes*10)
	/// </summary>
	public class ProfileCheckRaiseGrid : PokerProfileBuilder.UI.ExtendedDataGrid.DataGridEx {
		private PokerProfile.Data.CheckRaise.CheckRaiseItemsCollection checkRaiseItems;
		private System.ComponentModel.IContainer components;

		#region Public properties

		public PokerProfile.Data.CheckRaise.CheckRaiseItemsCollection CheckRaiseItems {
			// Every read first copies the grid cells back into the collection, so the caller
			// always sees the user's edits. Each read also rewrites the stored items for all three
			// rounds.
			get {
				// we do not watch for user changes
				// so to provide the user with the data,
				// we read the grid and ensure the data is held up to date in
				// the collection_ before we return the struct.
				// only this method is overkill, it the only way we can get a 
				// mediator between us writing and the user providing information
				// via the control
				UpdateCheckRaiseItems();
				return checkRaiseItems;
			} 
			set { 
				checkRaiseItems = value;
				// UpdateView does nothing when value is null or no columns exist yet, so the grid
				// keeps its old rows in that case.
				UpdateView();
			}
		}
		#endregion

		public ProfileCheckRaiseGrid() {
			InitializeComponent();
			// Init must run here, before CheckRaiseItems is first set, because UpdateView builds
			// no rows while the grid has no columns.
			Init();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			// 
			// ProfileCheckRaiseGrid
			// 
			this.Name = "ProfileCheckRaiseGrid";
			this.Size = new System.Drawing.Size(504, 360);
		}
		#endregion


		#region Private methods

		/// <summary>
		/// updates / creates the current view.
		/// </summary>
		private void UpdateView() {
			// again; only proceed if we got data to work on
			if (checkRaiseItems != null && this.Columns.Count>0) {
				// remove all existing rows
				this.ClearRows();
				// and generate new rows as needed

				// add flop rows :D
				// first, the round header row
				this.AddRow(new ProfileCheckRaiseGridHeaderRow(PokerProfileBuilder.Properties.Resources.string_profile_checkraiseview_checkraisegrid_handsheader_flop, this));

				// now add all the rows with the user defined data
				PokerProfile.Data.CheckRaiseItem checkRaiseItem = checkRaiseItems[PokerProfile.Data.RoundTypes.Flop];
				PokerProfile.Data.CheckRaiseItem.CheckRaiseData checkRaiseData; 
				ProfileCheckRaiseGridRow profileCheckRaiseGridRow;
				// Walks every hand value from HighCard to RoyalFlush inclusive, so it relies on
				// the hand enum being contiguous. Each round gets one header row followed by one
				// row per hand.
				for (PokerProfile.Data.HandTypes handTypes = PokerProfile.Data.HandTypes.HighCard; handTypes <= PokerProfile.Data.HandTypes.RoyalFlush; handTypes += 1) {
					checkRaiseData = checkRaiseItem.Items[handTypes];
					profileCheckRaiseGridRow = new ProfileCheckRaiseGridRow(handTypes, checkRaiseData, this);
					this.AddRow(profileCheckRaiseGridRow);
				}
				// add turn rows :D

				// first, the round header row
				this.AddRow(new ProfileCheckRaiseGridHeaderRow(PokerProfileBuilder.Properties.Resources.string_profile_checkraiseview_checkraisegrid_handsheader_turn, this));
				// now add all the rows with the user defined data
				checkRaiseItem = checkRaiseItems[PokerProfile.Data.RoundTypes.Turn];
				for (PokerProfile.Data.HandTypes handTypes = PokerProfile.Data.HandTypes.HighCard; handTypes <= PokerProfile.Data.HandTypes.RoyalFlush; handTypes += 1) {
					checkRaiseData = checkRaiseItem.Items[handTypes];
					profileCheckRaiseGridRow = new ProfileCheckRaiseGridRow(handTypes, checkRaiseData, this);
					this.AddRow(profileCheckRaiseGridRow);
				}
				// add river rows :D

				// first, the round header row
				this.AddRow(new ProfileCheckRaiseGridHeaderRow(PokerProfileBuilder.Properties.Resources.string_profile_checkraiseview_checkraisegrid_handsheader_river, this));

				// now add all the rows with the user defined data
				checkRaiseItem = checkRaiseItems[PokerProfile.Data.RoundTypes.River];
				for (PokerProfile.Data.HandTypes handTypes = PokerProfile.Data.HandTypes.HighCard; handTypes <= PokerProfile.Data.HandTypes.RoyalFlush; handTypes += 1) {
					checkRaiseData = checkRaiseItem.Items[handTypes];
					profileCheckRaiseGridRow = new ProfileCheckRaiseGridRow(handTypes, checkRaiseData, this);
					this.AddRow(profileCheckRaiseGridRow);
				}
			}
		}

		/// <summary>
		/// updates the data which is stored in our collection CheckRaiseItems.
		/// we do NOT listen for user changes, and therefore need to retreive changes when the user asks for them,
		/// which happens if he queries the CheckRaiseItems property of this control.
		/// great time wasters are thereby prevented.
		/// </summary>
		private void UpdateCheckRaiseItems() {
			// manipulate local variables while iterating
			// enters into the for-block
			PokerProfile.Data.RoundTypes currentRoundType = PokerProfile.Data.RoundTypes.Preflop;
			PokerProfile.Data.CheckRaiseItem checkRaiseItem = null;
			ProfileCheckRaiseGridRow profileCheckRaiseGridRow;
			// Relies on the exact row layout UpdateView builds: one header row per round, in the
			// order flop, turn, river, each followed by its hand rows.
			foreach (PokerProfileBuilder.UI.ExtendedDataGrid.DataGridExRow row in this.Rows) {
				// since we have a header row, not round checkraiseitem changes can be tracked
				if (row is ProfileCheckRaiseGridHeaderRow) {
					// write back changes done from the CheckRaiseMatrix before
					if (checkRaiseItem != null) {
						// Stores the finished round before the header switches to the next one.
						this.checkRaiseItems[currentRoundType] = checkRaiseItem;
					}
					// Starts from Preflop, so the first header maps to the next enum value. That
					// value and the two after it must be Flop, Turn and River, in the same order
					// as the headers.
					currentRoundType = currentRoundType+1;
					checkRaiseItem = this.checkRaiseItems[currentRoundType];
				}
				// this is a ProfileCheckRaiseGridRow which is properly mapped
				// so cast it
				// and update the data stored in the collection_
				if (row is ProfileCheckRaiseGridRow) {
					profileCheckRaiseGridRow = (ProfileCheckRaiseGridRow)row;
					// A hand row is only valid after a header row. checkRaiseItem stays null until
					// the first header is reached.
					checkRaiseItem.Items[profileCheckRaiseGridRow.Hands] = profileCheckRaiseGridRow.CheckRaiseData;
				}
			}
			// write back state of last iteration, which in theory is already consistent, but we'll be safe than sorry
			if (checkRaiseItem != null) {
				this.checkRaiseItems[currentRoundType] = checkRaiseItem;
			}
		}

		/// <summary>
		/// does all grid init needed such as column generation.
		/// </summary>
		private void Init() {
			// add all columns needed (from inner to outer)
			// first the hand column (left side in the grid)
			this.AddColumn(new PokerProfileBuilder.UI.ExtendedDataGrid.DataGridExColumn(
				PokerProfileBuilder.Properties.Resources.string_profile_checkraiseview_checkraisegrid_columnname_hands,
				PokerProfileBuilder.Properties.Resources.string_profile_checkraiseview_checkraisegrid_columnname_hands,
				PokerProfileBuilder.UI.ExtendedDataGrid.DataGridExColumnStyles.Label,
				typeof(string),
				/* Width */ 264));

			// then the table size percentages
			// the user just enters as values
			// and thus we need to add as many inner columns before the outer left
			// as we got table size
			// if we got N table size we need
			//  1 outer Default column where we have at max a percentage value for our table sizes
			//  N CheckRaise* columns following as table sizes stated

			// add the outermost column
			PokerProfileBuilder.UI.ExtendedDataGrid.DataGridExColumn dataGridExColumn = new PokerProfileBuilder.UI.ExtendedDataGrid.DataGridExColumn(
				PokerProfileBuilder.Properties.Resources.string_profile_checkraiseview_checkraisegrid_columnname_maxopponents,
				PokerProfileBuilder.Properties.Resources.string_profile_checkraiseview_checkraisegrid_columnname_maxopponents,
				PokerProfileBuilder.UI.ExtendedDataGrid.DataGridExColumnStyles.ComboBox, 
				typeof(string));
			dataGridExColumn.Width=75;
			dataGridExColumn.Alignment= HorizontalAlignment.Right;
			// Columns appear in the order they are added: hands, max opponents, one per table
			// type, then default.
			this.AddColumn(dataGridExColumn);

			// and all table size checkboxes (a-la)
			int other_columns_width = 360;
			// Without table type settings, only the default column follows, and it gets the full
			// 360 width.
			if (PokerProfile.Data.TableTypes.TableTypesSettingsFactory.Instance.CurrentTableTypesSettings != null && PokerProfile.Data.TableTypes.TableTypesSettingsFactory.Instance.CurrentTableTypesSettings.TableTypes != null) {
				// The 360 width is shared between the table types and the default column, using
				// integer division. With 3 types each column gets 360/4 = 90; with 7 types each
				// gets 360/8 = 45.
				other_columns_width = 360 / (PokerProfile.Data.TableTypes.TableTypesSettingsFactory.Instance.CurrentTableTypesSettings.TableTypes.Count + 1);
				// the foreach could break the program at this point if the table format differs
				// until now I am too lazy to deal with this, as it is not possible that someone changes the
				// table format while the grid generation is in pause
				foreach (System.Object tableType in PokerProfile.Data.TableTypes.TableTypesSettingsFactory.Instance.CurrentTableTypesSettings.TableTypes) {
					// Every entry in TableTypes must be a TableTypeAdapter; any other type gives
					// null here, and reading Name then throws.
					PokerProfile.Data.TableTypes.TableTypeAdapter tableTypeAdapter = tableType as PokerProfile.Data.TableTypes.TableTypeAdapter;
					dataGridExColumn = new PokerProfileBuilder.UI.ExtendedDataGrid.DataGridExColumn(tableTypeAdapter.Name+" .", tableTypeAdapter.Name, PokerProfileBuilder.UI.ExtendedDataGrid.DataGridExColumnStyles.ComboBox, typeof(PokerProfile.Types.PercentageDecorator));
					dataGridExColumn.Width = other_columns_width;
					dataGridExColumn.Alignment = HorizontalAlignment.Right;

					this.AddColumn(dataGridExColumn);
				}
			}
			// add default percentage column
			dataGridExColumn = new PokerProfileBuilder.UI.ExtendedDataGrid.DataGridExColumn(
				PokerProfileBuilder.Properties.Resources.string_profile_checkraiseview_checkraisegrid_columnname_defaultpercent,
				PokerProfileBuilder.Properties.Resources.string_profile_checkraiseview_checkraisegrid_columnname_defaultpercent,
				PokerProfileBuilder.UI.ExtendedDataGrid.DataGridExColumnStyles.ComboBox, 
				typeof(PokerProfile.Types.PercentageDecorator));
			// Uses the same width as each table-type column.
			dataGridExColumn.Width=other_columns_width;
			dataGridExColumn.Alignment= HorizontalAlignment.Right;
			this.AddColumn(dataGridExColumn);
		}
		#endregion

	}
}
