/*
 * Drives the whole builder with BuilderScript, one job per test: opening, creating a profile,
 * saving, saving under a new name, reopening recent files, closing with unsaved changes and
 * keeping the four-colour setting. Each script lists, in order, what to do in each dialog and in
 * the main window. Inside those steps the test only copies values into locals; the assertions run
 * after Run returns. SetUp gives every test a new user config folder, rewrites Alpha and Beta as
 * blank profiles and removes Gamma, so the profile folder starts the same each time. TearDown
 * deletes the config folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using PokerProfile;
using PokerProfile.Data;
using PokerProfile.Data.HandGroups;
using PokerProfileBuilder.Config;
using PokerProfileBuilder.UI;
using PokerProfileBuilder.UI.StatusBox;
using static PokerProfileBuilder.Tests.BuilderScript;

namespace PokerProfileBuilder.Tests
{
    /// <summary>
    /// Each test starts the builder as a user does and works it through one job. The profiles are
    /// made in the test's own output folder and the user config in a folder of the test's own.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class ProfileFormTest
    {
        /// <summary>
        /// Folder returned by UseNewUserConfig; TearDown deletes it with everything in it.
        /// </summary>
        private string userDataPath;

        [SetUp]
        public void Init()
        {
            // A new config folder per test keeps recent files and settings from one test out of
            // the next.
            userDataPath = UseNewUserConfig();
            // Gamma is removed so the tests that create it by New or Save As start without it;
            // File.Delete does nothing when the file is absent.
            File.Delete(ProfilePath("Gamma"));
            // Alpha and Beta are rewritten blank, so a value saved by an earlier test, such as
            // MaxPlayers 3, is not read back here.
            ProfileController.Instance.SaveProfile(new Profile(), ProfilePath("Alpha"));
            ProfileController.Instance.SaveProfile(new Profile(), ProfilePath("Beta"));
        }

        [TearDown]
        public void Cleanup()
        {
            Directory.Delete(userDataPath, true);
        }

        [Test]
        public void StartListsTheProfilesAndOpensTheChosenOne()
        {
            List<object> listed = new List<object>();
            string caption = null;
            List<string> tabs = new List<string>();
            new BuilderScript()
                .Dialog(dialog =>
                {
                    // The list's items are copied while the dialog is still open, since the
                    // asserts run only after Run has ended.
                    listed.AddRange(new ArrayList(Find<ListBox>(dialog).Items).ToArray());
                    // OpenProfile returns the step for a dialog, so it can be called directly
                    // after the list has been read.
                    OpenProfile("Beta")(dialog);
                })
                .Main(form =>
                {
                    caption = form.Text;
                    foreach (TabPage page in Find<TabControl>(form).TabPages)
                    {
                        tabs.Add(page.Text);
                    }
                    Click(form, "menuItemFileExit");
                })
                .Run();
            // SupersetOf, not equality, so other .ppf files in the default folder do not fail the
            // test.
            Assert.That(listed, Is.SupersetOf(new[] { "Alpha", "Beta" }));
            // The caption ends in " - " and the open profile's name.
            Assert.That(caption, Does.EndWith(" - Beta"));
            Assert.That(tabs, Is.EqualTo(new[] { "PreFlop", "Flop", "Turn", "River", "Bluffing", "CheckRaise", "SlowPlay", "Profile Notes" }));
        }

        [Test]
        public void CancelAtTheStartQuits()
        {
            new BuilderScript().Dialog(dialog => dialog.CancelButton.PerformClick()).Run();
            // Cancelling the start dialog sets the status box's abort flag.
            Assert.That(StatusBoxController.Instance.IsAborted, Is.True);
            // Main has returned, so the program has ended: no window is left showing.
            foreach (Form form in Application.OpenForms)
            {
                Assert.That(form.Visible, Is.False);
            }
        }

        [Test]
        public void NewAsksANameAndOpensANewProfile()
        {
            // Starts true, so a false result proves OK was read as disabled.
            bool isOkEnabledWithoutName = true;
            string caption = null;
            new BuilderScript()
                .Dialog(OpenProfile("Alpha"))
                .Main(form => Click(form, "menuItemFileNew"))
                .Dialog(dialog =>
                {
                    // Read before a name is typed; with the name box empty, OK must be off.
                    isOkEnabledWithoutName = ((Button)dialog.AcceptButton).Enabled;
                    Find<TextBox>(dialog).Text = "Gamma";
                    dialog.AcceptButton.PerformClick();
                })
                .Main(form =>
                {
                    caption = form.Text;
                    Click(form, "menuItemFileExit");
                })
                .Run();
            Assert.That(isOkEnabledWithoutName, Is.False);
            Assert.That(caption, Does.EndWith(" - Gamma"));
            // The new profile is read from disk and must hold one preflop rule per preflop hand
            // group.
            Assert.That(ProfileController.Instance.GetProfileByName("Gamma").PreFlopRules.Items.Count,
                Is.EqualTo(HandGroupsProvider.Instance.PreFlopHandGroups.Items.Count));
        }

        [Test]
        public void SaveWritesTheChangedProfile()
        {
            string caption = null;
            new BuilderScript()
                .Dialog(OpenProfile("Alpha"))
                .Main(form =>
                {
                    MaxPlayers(form).Value = 3;
                    Click(form, "menuItemFileSave");
                    // Read after Save; the asserted " - Alpha" ending means no trailing "*" is
                    // left once the changes are written.
                    caption = form.Text;
                    Click(form, "menuItemFileExit");
                })
                .Run();
            Assert.That(caption, Does.EndWith(" - Alpha"));
            // Read from the file, so this checks what Save wrote, not the form's state.
            Assert.That(ProfileController.Instance.GetProfileByName("Alpha").Bluffing.MaxPlayers, Is.EqualTo(3));
        }

        [Test]
        public void SaveAsWritesAProfileThatOpenListsAndLoads()
        {
            List<object> listed = new List<object>();
            decimal maxPlayers = 0;
            string caption = null;
            new BuilderScript()
                .Dialog(OpenProfile("Alpha"))
                .Main(form =>
                {
                    // 4 differs from the 3 in the save test and from a blank profile's value, so
                    // reading 4 later proves it came from Gamma.
                    MaxPlayers(form).Value = 4;
                    Click(form, "menuItemFileSaveAs");
                })
                .Dialog(dialog =>
                {
                    Find<TextBox>(dialog).Text = "Gamma";
                    dialog.AcceptButton.PerformClick();
                })
                .Main(form => Click(form, "menuItemFileOpen"))
                .Dialog(OpenProfile("Alpha"))
                .Main(form => Click(form, "menuItemFileOpen"))
                .Dialog(dialog =>
                {
                    listed.AddRange(new ArrayList(Find<ListBox>(dialog).Items).ToArray());
                    OpenProfile("Gamma")(dialog);
                })
                .Main(form =>
                {
                    maxPlayers = MaxPlayers(form).Value;
                    caption = form.Text;
                    Click(form, "menuItemFileExit");
                })
                .Run();
            Assert.That(listed, Does.Contain("Gamma"));
            Assert.That(maxPlayers, Is.EqualTo(4));
            Assert.That(caption, Does.EndWith(" - Gamma"));
        }

        [Test]
        public void RecentProfilesListsWhatWasOpenedInOrderAfterARestart()
        {
            // Gamma is made here because SetUp deletes it.
            ProfileController.Instance.SaveProfile(new Profile(), ProfilePath("Gamma"));
            new BuilderScript()
                .Dialog(OpenProfile("Alpha"))
                .Main(form => Click(form, "menuItemFileOpen"))
                .Dialog(OpenProfile("Beta"))
                .Main(form => Click(form, "menuItemFileOpen"))
                .Dialog(OpenProfile("Gamma"))
                .Main(form => Click(form, "menuItemFileExit"))
                .Run();
            // Reloading the config stands for a restart: the second run sees only what the first
            // one saved.
            UserConfig.Reload();
            List<string> recent = new List<string>();
            string caption = null;
            new BuilderScript()
                .Dialog(OpenProfile("Gamma"))
                .Main(form =>
                {
                    MenuItem recentFiles = Field<MenuItem>(form, "menuItemFileRecentFiles");
                    foreach (MenuItem item in recentFiles.MenuItems)
                    {
                        recent.Add(item.Text);
                    }
                    // The list is newest first, Gamma, Beta, Alpha, so index 2 opens Alpha.
                    recentFiles.MenuItems[2].PerformClick();
                    caption = form.Text;
                    Click(form, "menuItemFileExit");
                })
                .Run();
            Assert.That(recent, Is.EqualTo(new[] { "Gamma", "Beta", "Alpha" }));
            Assert.That(caption, Does.EndWith(" - Alpha"));
        }

        [Test]
        public void ClosingAsksToSaveUnsavedChanges()
        {
            string caption = null;
            new BuilderScript()
                .Dialog(OpenProfile("Alpha"))
                .Main(form =>
                {
                    // An unsaved change of 2 makes Exit ask whether to save.
                    MaxPlayers(form).Value = 2;
                    Click(form, "menuItemFileExit");
                })
                .Dialog(alert => alert.DialogResult = DialogResult.Cancel)
                .Main(form =>
                {
                    // After Cancel on the alert the form stays open, its caption still marked with
                    // "*".
                    caption = form.Text;
                    Field<Button>(form, "buttonCancel").PerformClick();
                })
                .Dialog(alert => alert.DialogResult = DialogResult.Yes)
                .Run();
            // The "*" shows changes that were not yet saved when the caption was read.
            Assert.That(caption, Does.EndWith(" - Alpha*"));
            // Answering Yes to the second alert saved the 2 to Alpha's file.
            Assert.That(ProfileController.Instance.GetProfileByName("Alpha").Bluffing.MaxPlayers, Is.EqualTo(2));
        }

        [Test]
        public void FourColorDeckIsKeptAcrossARestart()
        {
            bool isChecked = false;
            bool isViewFourColor = false;
            new BuilderScript()
                .Dialog(OpenProfile("Alpha"))
                .Main(form =>
                {
                    // Toggles the setting on; it is off in a new config.
                    Click(form, "menuItemSettingsFourColorDeck");
                    Click(form, "menuItemFileExit");
                })
                .Run();
            // A config held across a reload still saves its own settings.
            UserConfig config = UserConfig.Instance;
            UserConfig.Reload();
            config.Save();
            // The second reload makes the next run read what the held config wrote.
            UserConfig.Reload();
            new BuilderScript()
                .Dialog(OpenProfile("Alpha"))
                .Main(form =>
                {
                    isChecked = Field<MenuItem>(form, "menuItemSettingsFourColorDeck").Checked;
                    // The preflop view must pick up the setting as well as the menu check mark.
                    isViewFourColor = Field<ProfilePreflopView>(form, "profilePreflopView").IsFourColorDeck;
                    Click(form, "menuItemFileExit");
                })
                .Run();
            Assert.That(isChecked, Is.True);
            Assert.That(isViewFourColor, Is.True);
            // The settings folder is named by the product version, the same for every build.
            Assert.That(typeof(ProfileForm).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion, Is.EqualTo("1.0.0"));
        }

        private static string ProfilePath(string name)
        {
            // Profiles are stored as name.ppf in the controller's default folder.
            return Path.Combine(ProfileController.Instance.DefaultProfileFolderPath, name + ".ppf");
        }

        /// <summary>
        /// The Bluffing tab's spinner for the most opponents to bluff against.
        /// </summary>
        private static NumericUpDown MaxPlayers(ProfileForm form)
        {
            // Both fields are read by name, the view's field from the form and the spinner's from
            // the view.
            return Field<NumericUpDown>(Field<ProfileBluffingView>(form, "profileBluffingView"), "numericUpDownMaxPlayers");
        }
    }
}
