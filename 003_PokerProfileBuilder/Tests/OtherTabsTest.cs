/*
 * Drives the profile builder as a user would and checks that edits on four tabs survive a save and
 * a reopen. A setup fixture first writes two table-type settings files. Each test then gets a new
 * user config, an empty profile Alpha and Cash as the current table types. EditSaveAndReopen runs
 * the edit, save and reopen, and returns what the read step shows. The tests compare that with
 * expected cell texts and with the profile the controller reads back. Private controls are reached
 * by field name through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using PokerProfile;
using PokerProfile.Data;
using PokerProfile.Data.TableTypes;
using PokerProfileBuilder.UI;
using PokerProfileBuilder.UI.ExtendedDataGrid;
using static PokerProfileBuilder.Tests.BuilderScript;

namespace PokerProfileBuilder.Tests
{
    /// <summary>
    /// Writes two table-type settings beside the tests before the builder first reads them:
    /// Cash (Loose, Tight), first by name and so current, and Tournament (Short).
    /// </summary>
    [SetUpFixture]
    public class TableTypesSetup
    {
        [OneTimeSetUp]
        public void WriteTableTypes()
        {
            // CreateDirectory does nothing when the folder exists and WriteAllText overwrites, so
            // each run starts from the same two files.
            string folderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, TableTypesSettingsFactory.FolderName);
            Directory.CreateDirectory(folderPath);
            // Loose and Tight become the Bluffing grid's columns while Cash is chosen, in this
            // order.
            File.WriteAllText(Path.Combine(folderPath, "Cash.tbltypes"),
                "<TableTypesSettings><TableTypes><TableType Name=\"Loose\" /><TableType Name=\"Tight\" /></TableTypes></TableTypesSettings>");
            File.WriteAllText(Path.Combine(folderPath, "Tournament.tbltypes"),
                "<TableTypesSettings><TableTypes><TableType Name=\"Short\" /></TableTypes></TableTypesSettings>");
        }
    }

    /// <summary>
    /// The Bluffing, CheckRaise, SlowPlay and Profile Notes tabs, each worked as a user does: a
    /// change marks the profile modified, is saved to the profile's file and is shown again when
    /// the profile is opened again.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class OtherTabsTest
    {
        /// <summary>
        /// Temp folder made by UseNewUserConfig for one test; Cleanup deletes it with its contents.
        /// </summary>
        private string userDataPath;

        [SetUp]
        public void Init()
        {
            // A new config per test keeps one test's profiles and settings from reaching the next.
            userDataPath = UseNewUserConfig();
            // This empty profile is what OpenProfile("Alpha") picks in each test.
            ProfileController.Instance.SaveProfile(new Profile(), Path.Combine(ProfileController.Instance.DefaultProfileFolderPath, "Alpha.ppf"));
            // AnotherTableTypeShowsItsColumns makes Tournament current at its end, so Cash is made
            // current again here.
            MakeCurrent("Cash");
        }

        [TearDown]
        public void Cleanup()
        {
            // Recursive, so the whole user config tree goes.
            Directory.Delete(userDataPath, true);
        }

        [Test]
        public void BluffingPercentIsSavedAndShownAgain()
        {
            List<string> shown = EditSaveAndReopen("tabPageBluffing", form =>
            {
                // Chosen so the grid shows Cash's Loose and Tight columns.
                ChooseTableTypes(form, "Cash");
                // Late position, all checked: 20% at Loose tables.
                Pick(BluffingGrid(form), 1, 1, 4);
            }, form => Texts(BluffingGrid(form), 1));
            // The row reads condition, Loose, Tight and Default %; only Loose was picked, so the
            // others stay 0%.
            Assert.That(shown, Is.EqualTo(new[] { "Late position, all checked", "20%", "0%", "0%" }));
            // Checks the saved data too: the Position item's Loose style holds the number 20.
            Assert.That(ProfileController.Instance.GetProfileByName("Alpha").Bluffing.BluffingItems[BluffingTypes.Position].Styles["Loose"], Is.EqualTo(20));
        }

        [Test]
        public void AnotherTableTypeShowsItsColumns()
        {
            // Filled inside the edit step and checked after Run returns.
            List<string> headers = new List<string>();
            // Kept from the first window so the closed view can be checked after the run.
            Control view = null;
            List<string> shown = EditSaveAndReopen("tabPageBluffing", form =>
            {
                view = Field<Control>(form, "profileBluffingView");
                ChooseTableTypes(form, "Tournament");
                // Read after the switch, from the grid as rebuilt for Tournament.
                headers = Headers(BluffingGrid(form));
                // The rebuilt grid takes edits: Last to act on the turn, 35% at Short tables.
                Pick(BluffingGrid(form), 5, 1, 7);
            }, form =>
            {
                // Row 5 is read while Tournament is still shown on reopen, before the switch back
                // to Cash.
                List<string> texts = Texts(BluffingGrid(form), 5);
                ChooseTableTypes(form, "Cash");
                texts.AddRange(Headers(BluffingGrid(form)));
                return texts;
            });
            // Tournament has one type, so the grid has three columns.
            Assert.That(headers, Is.EqualTo(new[] { "Condition", "Short", "Default %" }));
            // Three texts from row 5 under Tournament, then the four headers under Cash.
            Assert.That(shown, Is.EqualTo(new[] { "Last to act, no bet", "35%", "0%", "Condition", "Loose", "Tight", "Default %" }));
            Assert.That(ProfileController.Instance.GetProfileByName("Alpha").Bluffing.BluffingItems[BluffingTypes.Turn].Styles["Short"], Is.EqualTo(35));
            // The closed window's tab no longer follows the table-type settings.
            DataGridEx closedGrid = Field<DataGridEx>(view, "bluffingConditionGrid");
            MakeCurrent("Tournament");
            // Same object, not just equal: a rebuild would put a new grid in the field.
            Assert.That(Field<DataGridEx>(view, "bluffingConditionGrid"), Is.SameAs(closedGrid));
        }

        [Test]
        public void CheckRaiseIsSavedAndShownAgain()
        {
            List<string> shown = EditSaveAndReopen("tabPageCheckRaise", form =>
            {
                // On the turn (rows 11 to 21), the third hand, TwoPairs, shown as Trips: max. 3
                // opponents, 30% at Tight tables.
                DataGridEx grid = Find<DataGridEx>(Field<Control>(form, "profileCheckRaiseView"));
                // Column 1 is max. opponents; item 3 shows 3.
                Pick(grid, 14, 1, 3);
                // The row's columns are hand, max. opponents, Loose, Tight and Default, as the
                // expected texts show; column 3 is Tight, and item 6 shows 30%.
                Pick(grid, 14, 3, 6);
            }, form => Texts(Find<DataGridEx>(Field<Control>(form, "profileCheckRaiseView")), 14));
            // Loose and Default stay 0% because only Tight was picked.
            Assert.That(shown, Is.EqualTo(new[] { "Trips", "3", "0%", "30%", "0%" }));
            CheckRaiseItem.CheckRaiseData data = ProfileController.Instance.GetProfileByName("Alpha").CheckRaise.Items[RoundTypes.Turn].Items[HandTypes.TwoPairs];
            Assert.That(data.MaxOpponent, Is.EqualTo(3));
            Assert.That(data.PlayingStyle.Styles["Tight"], Is.EqualTo(30));
        }

        [Test]
        public void SlowPlayIsSavedAndShownAgain()
        {
            List<string> edited = null;
            List<string> shown = EditSaveAndReopen("tabPageSlowPlay", form =>
            {
                // The ninth hand, StraightFlush, shown as Full house: 25% at Tight tables, 10% by
                // default, which Loose tables then follow.
                DataGridEx grid = Find<DataGridEx>(Field<Control>(form, "profileSlowPlayView"));
                // The row's columns are hand, Loose, Tight and Default; column 2 is Tight, and
                // item 5 shows 25%.
                Pick(grid, 8, 2, 5);
                // Column 3 is Default; item 2 shows 10%.
                Pick(grid, 8, 3, 2);
                edited = Texts(grid, 8);
            }, form => Texts(Find<DataGridEx>(Field<Control>(form, "profileSlowPlayView")), 8));
            // Loose was not picked yet shows 10%, the default; these texts are taken before
            // saving.
            Assert.That(edited, Is.EqualTo(new[] { "Full house", "10%", "25%", "10%" }));
            Assert.That(shown, Is.EqualTo(edited));
            StylesCollection styles = ProfileController.Instance.GetProfileByName("Alpha").SlowPlay.Items[HandTypes.StraightFlush].Styles;
            // Loose reads 10, like Default, matching what the grid showed.
            Assert.That(new[] { styles["Loose"], styles["Tight"], styles.Default }, Is.EqualTo(new[] { 10, 25, 10 }));
        }

        [Test]
        public void NotesAreSavedAndShownAgain()
        {
            const string notes = "Tight at full tables, bluffs the blinds.";
            List<string> shown = EditSaveAndReopen("tabProfileNotes",
                form => Find<TextBox>(Field<Control>(form, "profileNotesView")).Text = notes,
                form => new List<string> { Find<TextBox>(Field<Control>(form, "profileNotesView")).Text });
            Assert.That(shown, Is.EqualTo(new[] { notes }));
            // The text box's notes end up in the profile's PlayerNotes.
            Assert.That(ProfileController.Instance.GetProfileByName("Alpha").PlayerNotes, Is.EqualTo(notes));
        }

        private static DataGridEx BluffingGrid(ProfileForm form)
        {
            // The grid is a private field of the tab's view, reached by reflection.
            return Field<DataGridEx>(Field<Control>(form, "profileBluffingView"), "bluffingConditionGrid");
        }

        /// <summary>
        /// Chooses the table-type settings in the Bluffing tab's combo.
        /// </summary>
        private static void ChooseTableTypes(ProfileForm form, string name)
        {
            // The first ComboBox found depth-first inside the view's table-type settings control.
            ComboBox comboBox = Find<ComboBox>(Field<Control>(Field<Control>(form, "profileBluffingView"), "profileTableTypeSettingsView1"));
            // FindStringExact gives -1 for an unknown name, which leaves no item selected.
            comboBox.SelectedIndex = comboBox.FindStringExact(name);
        }

        private static void MakeCurrent(string name)
        {
            // Sets IsCurrent on each entry with that name; an unknown name changes nothing.
            foreach (TableTypesSettingsAdapter settings in TableTypesSettingsFactory.Instance.TableTypesSettings)
            {
                if (settings.Name == name)
                {
                    settings.IsCurrent = true;
                }
            }
        }

        private static List<string> Headers(DataGridEx grid)
        {
            List<string> headers = new List<string>();
            // Headers of the first table style, in column order.
            foreach (DataGridColumnStyle style in grid.TableStyles[0].GridColumnStyles)
            {
                headers.Add(style.HeaderText);
            }
            return headers;
        }
    }
}
