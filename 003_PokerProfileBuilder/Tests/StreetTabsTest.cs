/*
 * Works the four street tabs and the preflop quick-fill buttons through BuilderScript, then checks
 * what reached the saved profile and buttons.xml. SetUp writes Alpha with one default rule for
 * each hand group of every street and deletes buttons.xml, so the buttons start as the default
 * preflop set. ChooseSecondGroup shows a tab and selects its second hand group by setting the
 * situation grid's current cell, then returns the action grid that the test edits with Pick or
 * reads with Texts. A restart is two BuilderScript runs one after the other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using PokerProfile;
using PokerProfile.Data;
using PokerProfile.Data.HandGroups;
using PokerProfileBuilder.UI;
using PokerProfileBuilder.UI.ExtendedDataGrid;
using static PokerProfileBuilder.Tests.BuilderScript;

namespace PokerProfileBuilder.Tests
{
    /// <summary>
    /// The PreFlop, Flop, Turn and River tabs worked as a user does, on a profile Alpha with a
    /// default rule for each hand group, and the preflop quick-fill buttons of a new buttons.xml.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class StreetTabsTest
    {
        /// <summary>
        /// Each name is both the tab's text and the suffix of its field name, as in
        /// "tabPagePreFlop".
        /// </summary>
        private static readonly string[] Streets = { "PreFlop", "Flop", "Turn", "River" };

        private string userDataPath;

        [SetUp]
        public void Init()
        {
            userDataPath = UseNewUserConfig();
            HandGroupsProvider groups = HandGroupsProvider.Instance;
            // Giving the group counts makes one rule per hand group, so rule index 1 exists on
            // every street.
            ProfileController.Instance.SaveProfile(new Profile(groups.PreFlopHandGroups.Items.Count, groups.FlopHandGroups.Items.Count,
                groups.TurnHandGroups.Items.Count, groups.RiverHandGroups.Items.Count), Path.Combine(ProfileController.Instance.DefaultProfileFolderPath, "Alpha.ppf"));
            // With buttons.xml gone, the buttons start as the default Fold, Call, Raise and AllIn,
            // and an "Open raise" left by an earlier run is not there.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ButtonSettings", "buttons.xml"));
        }

        [TearDown]
        public void Cleanup()
        {
            Directory.Delete(userDataPath, true);
        }

        [Test]
        public void EachStreetTabEditsTheRuleOfTheChosenGroup()
        {
            // On each tab the second group, its second row (under the gun preflop, the button
            // later) and its second action column (a called pot preflop, a raised pot later).
            List<string> shown = EditSaveAndReopen("tabPagePreFlop", form =>
            {
                foreach (string street in Streets)
                {
                    Pick(ChooseSecondGroup(form, street), 1, 2, (int)ActionTypes.Raise);
                }
            }, form => Streets.SelectMany(street => Texts(ChooseSecondGroup(form, street), 1).Skip(1)).ToList());
            // Skip(1) drops the row's position text, leaving 5 action columns preflop and 4 on
            // each later street: 5 + 3 × 4 = 17 texts, with Raise second in each group.
            Assert.That(shown, Is.EqualTo(new[] { "Fold", "Raise", "Fold", "Fold", "Fold" }
                .Concat(Enumerable.Repeat(new[] { "Fold", "Raise", "Fold", "Fold" }, 3).SelectMany(texts => texts))));
            // Read from the file after the reopen, so this checks what was saved.
            Profile profile = ProfileController.Instance.GetProfileByName("Alpha");
            foreach (ActionRules rules in new[] { profile.PreFlopRules, profile.FlopRules, profile.TurnRules, profile.RiverRules })
            {
                // Row 1 is under the gun preflop and the button later; action column 2 is a limped
                // pot preflop and a raised pot later.
                bool preFlop = rules == profile.PreFlopRules;
                PositionTypes position = preFlop ? PositionTypes.UnderTheGun : PositionTypes.BTN;
                PotStateTypes potState = preFlop ? PotStateTypes.Limped : PotStateTypes.Raised;
                Assert.That(rules.Items[1].RecommendedActions[position].Items[potState].Type, Is.EqualTo(ActionTypes.Raise));
                // The first group was not touched and must still fold.
                Assert.That(rules.Items[0].RecommendedActions[position].Items[potState].Type, Is.EqualTo(ActionTypes.Fold));
                if (!preFlop)
                {
                    // The limped pot column next to the edited one stays Fold, so only one cell
                    // changed.
                    Assert.That(rules.Items[1].RecommendedActions[position].Items[PotStateTypes.Limped].Type, Is.EqualTo(ActionTypes.Fold));
                }
            }
        }

        [Test]
        public void FillButtonSetsTheRuleAndAnEditedButtonIsKept()
        {
            List<string> filled = null;
            string caption = null;
            new BuilderScript()
                .Dialog(OpenProfile("Alpha"))
                .Main(form =>
                {
                    DataGridEx actionGrid = ChooseSecondGroup(form, "PreFlop");
                    // Call fills every position and pot state of the chosen group's rule.
                    FillButton(form, "Call").PerformClick();
                    // Row 1 reads the position text and then Call in all five action columns.
                    filled = Texts(actionGrid, 1);
                    caption = form.Text;
                    // Item 0 of the button's context menu is Edit..., which opens the edit dialog.
                    FillButton(form, "Raise").ContextMenu.MenuItems[0].PerformClick();
                })
                .Dialog(dialog =>
                {
                    Field<TextBox>(Field<Control>(dialog, "editPreflopButtonView"), "textBoxButtonName").Text = "Open raise";
                    // The big blind, in a pot without callers, checks.
                    Pick(Find<DataGridEx>(dialog), 6, 1, (int)ActionTypes.Check);
                    // OK writes the new name and rule into buttons.xml; the profile itself is left
                    // unsaved by answering No on exit.
                    dialog.AcceptButton.PerformClick();
                })
                .Main(form => Click(form, "menuItemFileExit"))
                .Dialog(alert => alert.DialogResult = DialogResult.No)
                .Run();
            List<string> names = null;
            List<string> raised = null;
            new BuilderScript()
                .Dialog(OpenProfile("Alpha"))
                .Main(form =>
                {
                    DataGridEx actionGrid = ChooseSecondGroup(form, "PreFlop");
                    // A new run reads buttons.xml again, so the new name here proves the edit was
                    // kept.
                    names = Buttons(form).Select(button => button.Text).ToList();
                    FillButton(form, "Open raise").PerformClick();
                    // Row 6, the big blind: Check where the pot has no callers and Raise in the
                    // other four columns.
                    raised = Texts(actionGrid, 6);
                    Click(form, "menuItemFileExit");
                })
                .Dialog(alert => alert.DialogResult = DialogResult.No)
                .Run();
            Assert.That(filled, Is.EqualTo(new[] { "Under the gun", "Call", "Call", "Call", "Call", "Call" }));
            Assert.That(caption, Does.EndWith(" - Alpha*"));
            Assert.That(names, Is.EqualTo(new[] { "Fold", "Call", "Open raise", "AllIn" }));
            Assert.That(raised, Is.EqualTo(new[] { "Big blind", "Check", "Raise", "Raise", "Raise", "Raise" }));
        }

        /// <summary>
        /// Shows the street's tab, chooses its second hand group and returns the action grid.
        /// </summary>
        private static DataGridEx ChooseSecondGroup(ProfileForm form, string street)
        {
            // The street's tab is found by field name and then made the selected tab.
            TabPage page = Field<TabPage>(form, "tabPage" + street);
            Find<TabControl>(form).SelectedTab = page;
            // Cell (1, 0) is row 1, column 0 of the situation grid, which selects the second hand
            // group.
            Field<DataGrid>(Field<DataGridEx>(page.Controls[0], "situationGrid"), "dataGrid").CurrentCell = new DataGridCell(1, 0);
            // Both grids are private fields of the view that is the page's first control.
            return Field<DataGridEx>(page.Controls[0], "actionGrid");
        }

        /// <summary>
        /// The quick-fill buttons of the PreFlop tab.
        /// </summary>
        private static IEnumerable<Button> Buttons(ProfileForm form)
        {
            // Every control in the preflop view's flow panel is taken to be a button.
            return Find<FlowLayoutPanel>(Field<Control>(form, "profilePreflopView")).Controls.Cast<Button>();
        }

        private static Button FillButton(ProfileForm form, string name)
        {
            // First throws if no button has the given text.
            return Buttons(form).First(button => button.Text == name);
        }
    }
}
