/*
 * Column styles; GetColumnStyle gives ComboBox and CheckComboBox drop-downs, others labels.
 */
namespace PokerProfileBuilder.UI.ExtendedDataGrid
{
	public enum DataGridExColumnStyles:uint
	{
		None = 0x00000000,
		Label = 0x00000001,
		ComboBox = 0x00000002,
		CheckComboBox = 0x00000003,
	}
}
