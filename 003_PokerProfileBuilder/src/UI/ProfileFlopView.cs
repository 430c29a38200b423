using System;
using System.Windows.Forms;
using PokerProfile.Data;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;

namespace PokerProfileBuilder.UI
{
	/// <summary>
	/// The Flop tab: the flop hand groups; the rule of the selected group, which a cell changes;
	/// and the group's example hand, hole cards then board.
	/// </summary>
	public class ProfileFlopView : ProfileStreetView
	{
		private ProfileFlopSituationGrid.ProfileFlopSituationGrid situationGrid;
		private ProfileFlopActionGrid.ProfileFlopActionGrid actionGrid;

		public ActionRules FlopRules
		{
			get { return Rules; }
			set { Rules = value; }
		}

		/// <summary>
		/// The hand groups the tab lists; the Turn and River tabs list their own street's.
		/// </summary>
		protected virtual HandGroupsBase HandGroups
		{
			get { return HandGroupsProvider.Instance.FlopHandGroups; }
		}

		public ProfileFlopView()
		{
			InitializeComponent();
			situationGrid.HandGroups = HandGroups;
		}

		/// <summary>
		/// A group without a rule in the list shows no actions.
		/// </summary>
		protected override void UpdateView()
		{
			HandGroup handGroup = situationGrid.CurrentHandGroup;
			// The flop grid keeps its rows when given no rule, so they are cleared first.
			actionGrid.ClearRows();
			actionGrid.ActionRule = handGroup == null ? null : GetRule(handGroup.Id);
			// The example is two characters a card, as in "AhKd".
			Card[] cards = new Card[handGroup == null ? 0 : handGroup.Example.Length / 2];
			for (int i = 0; i < cards.Length; i++)
			{
				cards[i] = new Card(Face.GetFace((Face.FaceType)Enum.Parse(typeof(Face.FaceType), handGroup.Example.Substring(2 * i, 1))),
					new Suit[] { Suit.Clubs, Suit.Diamonds, Suit.Hearts, Suit.Spades }["cdhs".IndexOf(handGroup.Example[2 * i + 1])]);
			}
			ShowCards(cards);
		}

		private void InitializeComponent()
		{
			this.situationGrid = new PokerProfileBuilder.UI.ProfileFlopSituationGrid.ProfileFlopSituationGrid();
			this.actionGrid = new PokerProfileBuilder.UI.ProfileFlopActionGrid.ProfileFlopActionGrid();
			this.SuspendLayout();
			// 
			// situationGrid
			// 
			this.situationGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.situationGrid.Location = new System.Drawing.Point(8, 8);
			this.situationGrid.Name = "situationGrid";
			this.situationGrid.Size = new System.Drawing.Size(714, 272);
			this.situationGrid.TabIndex = 0;
			this.situationGrid.CurrentRowChanged += new PokerProfileBuilder.UI.ExtendedDataGrid.CurrentRowChangedEventHandler(this.situationGrid_CurrentRowChanged);
			// 
			// actionGrid
			// 
			this.actionGrid.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.actionGrid.Location = new System.Drawing.Point(8, 352);
			this.actionGrid.Name = "actionGrid";
			this.actionGrid.Size = new System.Drawing.Size(714, 126);
			this.actionGrid.TabIndex = 1;
			this.actionGrid.GridDataModified += new System.EventHandler(this.actionGrid_GridDataModified);
			// 
			// ProfileFlopView
			// 
			// Two hole cards and at most five board cards.
			this.AddExample(7, 288);
			this.Controls.Add(this.actionGrid);
			this.Controls.Add(this.situationGrid);
			this.Name = "ProfileFlopView";
			this.Size = new System.Drawing.Size(730, 486);
			this.ResumeLayout(false);
		}
	}
}
