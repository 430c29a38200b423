/*
 * Picking a row in the situation grid calls UpdateView, which gives the action grid that group's
 * rule and shows two example cards. A quick-fill button replaces the selected group's rule with a
 * copy of its own. Setting PreFlopRules also calls UpdateView, which needs the card views that
 * InitializeComponent adds.
 */
using System;
using System.Windows.Forms;
using PokerProfile.Data;
using PokerProfile.Data.Cards;
using PokerProfile.Data.HandGroups;
using PokerProfileBuilder.UI.ButtonsGroup;

namespace PokerProfileBuilder.UI
{
	/// <summary>
	/// The PreFlop tab: the preflop hand groups; the rule of the selected group, which a cell or a
	/// quick-fill button changes; and an example hand of the group.
	/// </summary>
	public class ProfilePreflopView : ProfileStreetView
	{
		private ProfilePreflopSituationGrid.ProfilePreflopSituationGrid situationGrid;
		private ProfilePreflopActionGrid.ProfilePreflopActionGrid actionGrid;
		private ButtonsGroupView buttonsGroupView;

		public ActionRules PreFlopRules
		{
			get { return Rules; }
			set { Rules = value; }
		}

		public ProfilePreflopView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A group without a rule in the list shows no actions.
		/// </summary>
		protected override void UpdateView()
		{
			PreFlopHandGroup handGroup = situationGrid.CurrentHandGroup;
			actionGrid.ActionRule = handGroup == null ? null : GetRule(handGroup.Id);
			// The first card is always a spade. The second is a spade for a suited group and a
			// heart otherwise, so an AK group shows As Ks when suited and As Kh when not.
			ShowCards(handGroup == null ? new Card[0] : new Card[] { new Card(Face.GetFace(handGroup.FirstFace), Suit.Spades),
				new Card(Face.GetFace(handGroup.SecondFace), handGroup.Type == PreFlopHandGroup.GroupType.Suited ? Suit.Spades : Suit.Hearts) });
		}

		/// <summary>
		/// Puts a copy of the button's rule in place of the selected group's rule.
		/// </summary>
		private void buttonsGroupView_FillButtonClick(object sender, FillButtonClickEventArgs e)
		{
			if (actionGrid.ActionRule != null)
			{
				// The rule is stored as a copy, so later edits of this group leave the button's
				// rule unchanged.
				PreFlopRules.Items[situationGrid.CurrentHandGroup.Id] = ((ICloneable)e.ActionRule).Clone() as ActionRule;
				UpdateView();
				actionGrid_GridDataModified(this, EventArgs.Empty);
			}
		}

		private void InitializeComponent()
		{
			this.situationGrid = new PokerProfileBuilder.UI.ProfilePreflopSituationGrid.ProfilePreflopSituationGrid();
			this.actionGrid = new PokerProfileBuilder.UI.ProfilePreflopActionGrid.ProfilePreflopActionGrid();
			this.buttonsGroupView = new ButtonsGroupView();
			this.SuspendLayout();
			// 
			// situationGrid
			// 
			this.situationGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.situationGrid.Location = new System.Drawing.Point(8, 8);
			this.situationGrid.Name = "situationGrid";
			this.situationGrid.Size = new System.Drawing.Size(714, 236);
			this.situationGrid.TabIndex = 0;
			this.situationGrid.CurrentRowChanged += new PokerProfileBuilder.UI.ExtendedDataGrid.CurrentRowChangedEventHandler(this.situationGrid_CurrentRowChanged);
			// 
			// buttonsGroupView
			// 
			this.buttonsGroupView.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.buttonsGroupView.Location = new System.Drawing.Point(168, 252);
			this.buttonsGroupView.Name = "buttonsGroupView";
			this.buttonsGroupView.Size = new System.Drawing.Size(554, 56);
			this.buttonsGroupView.TabIndex = 1;
			this.buttonsGroupView.FillButtonClick += new FillButtonClickEventHandler(this.buttonsGroupView_FillButtonClick);
			// 
			// actionGrid
			// 
			this.actionGrid.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.actionGrid.Location = new System.Drawing.Point(8, 316);
			this.actionGrid.Name = "actionGrid";
			this.actionGrid.Size = new System.Drawing.Size(714, 162);
			this.actionGrid.TabIndex = 2;
			this.actionGrid.GridDataModified += new System.EventHandler(this.actionGrid_GridDataModified);
			// 
			// ProfilePreflopView
			// 
			this.AddExample(2, 252);
			this.Controls.Add(this.actionGrid);
			this.Controls.Add(this.buttonsGroupView);
			this.Controls.Add(this.situationGrid);
			this.Name = "ProfilePreflopView";
			this.Size = new System.Drawing.Size(730, 486);
			this.ResumeLayout(false);
		}
	}
}
