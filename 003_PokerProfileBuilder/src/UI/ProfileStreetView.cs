using System;
using System.Windows.Forms;
using PokerProfile.Data;
using PokerProfile.Data.Cards;
using PokerProfileBuilder.UI.ExtendedDataGrid;

namespace PokerProfileBuilder.UI
{
	/// <summary>
	/// What the PreFlop, Flop, Turn and River tabs share: the street's rules by hand-group Id,
	/// which the tab's action grid changes in place; the example cards of the selected group,
	/// drawn from the four-colour deck or not; and ControlDataModified, raised on an edit.
	/// </summary>
	public class ProfileStreetView : System.Windows.Forms.UserControl
	{
		public event EventHandler ControlDataModified;

		private ActionRules rules;
		private bool isFourColorDeck;
		private CardView[] cardViews;

		/// <summary>
		/// Whether the cards are drawn from the four-colour deck.
		/// </summary>
		public bool IsFourColorDeck
		{
			get { return isFourColorDeck; }
			set
			{
				isFourColorDeck = value;
				UpdateView();
			}
		}

		protected ActionRules Rules
		{
			get { return rules; }
			set
			{
				rules = value;
				UpdateView();
			}
		}

		/// <summary>
		/// Shows the rule and the example of the selected group.
		/// </summary>
		protected virtual void UpdateView()
		{
		}

		/// <summary>
		/// The rule of the group with this Id, or null when the list holds none for it.
		/// </summary>
		protected ActionRule GetRule(int id)
		{
			return rules != null && id < rules.Items.Count ? rules.Items.GetValue(id) : null;
		}

		/// <summary>
		/// Shows the cards in the first card views and hides the others.
		/// </summary>
		protected void ShowCards(Card[] cards)
		{
			for (int i = 0; i < cardViews.Length; i++)
			{
				cardViews[i].Visible = i < cards.Length;
				cardViews[i].Type = isFourColorDeck ? CardView.PictureType.LargeFourColorDeck : CardView.PictureType.Large;
				if (i < cards.Length)
				{
					cardViews[i].Card = cards[i];
				}
			}
		}

		/// <summary>
		/// Adds the example's label and card views at the height y; a gap parts the two hole cards
		/// from the board.
		/// </summary>
		protected void AddExample(int count, int y)
		{
			Label labelExample = new Label();
			labelExample.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			labelExample.Location = new System.Drawing.Point(8, y);
			labelExample.Size = new System.Drawing.Size(60, 16);
			labelExample.Text = Properties.Resources.string_profile_preflopview_example;
			this.Controls.Add(labelExample);
			cardViews = new CardView[count];
			for (int i = 0; i < count; i++)
			{
				cardViews[i] = new CardView();
				cardViews[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				cardViews[i].BorderStyle = BorderStyle.FixedSingle;
				cardViews[i].Location = new System.Drawing.Point(72 + i * 44 + (i < 2 ? 0 : 16), y);
				cardViews[i].Size = new System.Drawing.Size(40, 56);
				this.Controls.Add(cardViews[i]);
			}
		}

		protected void situationGrid_CurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
		{
			UpdateView();
		}

		protected void actionGrid_GridDataModified(object sender, EventArgs e)
		{
			if (ControlDataModified != null)
			{
				ControlDataModified(this, EventArgs.Empty);
			}
		}
	}
}
