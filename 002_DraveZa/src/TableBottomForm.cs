using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DraveZa.PokerFeedsServices;
using DraveZa.Properties;

namespace DraveZa
{
	/// <summary>
	/// The strip shown below an attached table; it shows the text captured from the table and,
	/// below it, the odds of the player's hand.
	/// </summary>
	public class TableBottomForm : TablePanelForm
	{
		private Table table;
		private PokerFeedsServiceWse pokerFeedsService;
		private Label statisticsLabel = new Label();

		public TableBottomForm()
		{
			ClientSize = new Size(ClientSize.Width, 40);
			statisticsLabel.Dock = DockStyle.Bottom;
			statisticsLabel.Height = 20;
			Controls.Add(statisticsLabel);
		}

		public Table Table
		{
			set { table = value; }
		}

		public PokerFeedsServiceWse PokerFeedsService
		{
			get { return pokerFeedsService; }
			set { pokerFeedsService = value; }
		}

		/// <summary>
		/// May be called from any thread; the text is set on the form's own.
		/// </summary>
		public void ShowOutput(string text)
		{
			if (IsHandleCreated && !IsDisposed)
			{
				BeginInvoke(new MethodInvoker(delegate { textLabel.Text = text; }));
			}
		}

		/// <summary>
		/// The chance of winning, the player's hand, and the chance of getting each better hand
		/// or a stronger one with the next card, with the outs that make that hand.
		/// </summary>
		public void ShowStatistics(StatisticsInfo statistics)
		{
			StringBuilder text = new StringBuilder();
			text.AppendFormat("{0}: {1:0.0}{2}", Resources.string_chanceofwinning, statistics.Winning, Resources.string_percentagechar);
			if (statistics.CurrentHand != null)
			{
				CombinationType current = statistics.CurrentHand.CombinationType;
				text.AppendFormat("   {0}: {1}", Resources.string_yourhand, statistics.CurrentHand.CombinationName);
				if (statistics.PossibleCombinations != null)
				{
					text.AppendFormat("   {0}:", Resources.string_chanceofgetting);
					foreach (COMBINATION_INFO combination in statistics.PossibleCombinations)
					{
						// A stronger hand has a lower type; one without outs is only reached through
						// a stronger one.
						if (combination.combinationType < current && combination.outs > 0)
						{
							text.AppendFormat(" {0} {1:0.0}{2} ({3} {4})", Combination.CombinationNames[(int)combination.combinationType - 1], combination.probability, Resources.string_percentagechar, combination.outs, Resources.string_outs);
						}
					}
				}
			}
			statisticsLabel.Text = text.ToString();
		}
	}
}
