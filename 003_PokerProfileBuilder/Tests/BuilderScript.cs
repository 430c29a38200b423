using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using PokerProfileBuilder.Config;
using PokerProfileBuilder.UI;
using PokerProfileBuilder.UI.ExtendedDataGrid;
using PokerProfileBuilder.UI.StatusBox;

namespace PokerProfileBuilder.Tests
{
    /// <summary>
    /// Starts the builder through its own Main while a timer plays the user: each step waits for
    /// its window (the next dialog, or the main window once no dialog is open and every earlier
    /// step has returned) and then acts on it.
    /// A step that fails, an exception of the program, or 30 s without progress close every window,
    /// so that no dialog is left waiting; Run then fails the test.
    /// </summary>
    internal class BuilderScript
    {
        private class Step
        {
            public bool IsDialog;
            public Action<Form> Act;
        }

        private readonly Queue<Step> steps = new Queue<Step>();
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private Exception failure;
        private int idleTicks;
        private int actsRunning;

        /// <summary>
        /// Acts on the next dialog shown: a profile dialog or a message box.
        /// </summary>
        public BuilderScript Dialog(Action<Form> act)
        {
            steps.Enqueue(new Step { IsDialog = true, Act = act });
            return this;
        }

        /// <summary>
        /// Acts on the main window once no dialog is open.
        /// </summary>
        public BuilderScript Main(Action<ProfileForm> act)
        {
            steps.Enqueue(new Step { IsDialog = false, Act = form => act((ProfileForm)form) });
            return this;
        }

        public void Run()
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += Tick;
            System.Threading.ThreadExceptionEventHandler fail = (sender, e) => failure = failure ?? e.Exception;
            Application.ThreadException += fail;
            timer.Start();
            try
            {
                typeof(ProfileForm).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            finally
            {
                timer.Dispose();
                Application.ThreadException -= fail;
            }
            if (failure != null)
            {
                throw new AssertionException("The script failed: " + failure);
            }
            Assert.That(steps.Count, Is.EqualTo(0), "Steps left without their window.");
        }

        private void Tick(object sender, EventArgs e)
        {
            if (failure != null || ++idleTicks > 600)
            {
                failure = failure ?? new TimeoutException("The program did not go on for 30 s.");
                CloseAll();
                return;
            }
            // The main window waits until the step that opened a dialog has returned, so that a
            // dialog closing slowly does not let the next step in.
            Form form = steps.Count == 0 || (!steps.Peek().IsDialog && actsRunning > 0) ? null : Find(steps.Peek().IsDialog);
            if (form != null)
            {
                Step step = steps.Dequeue();
                answered.Add(form);
                idleTicks = 0;
                // Acting later, from the window's queue, lets this tick end, so the timer goes on
                // ticking in any dialog the step opens.
                form.BeginInvoke((MethodInvoker)delegate
                {
                    try
                    {
                        actsRunning++;
                        step.Act(form);
                    }
                    catch (Exception exception)
                    {
                        failure = failure ?? exception;
                    }
                    finally
                    {
                        actsRunning--;
                    }
                });
            }
        }

        /// <summary>
        /// The last dialog shown and not answered yet; or the main window when no dialog is open.
        /// </summary>
        private Form Find(bool isDialog)
        {
            Form dialog = null;
            Form main = null;
            bool isDialogOpen = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Visible && form.Modal)
                {
                    isDialogOpen = true;
                    dialog = answered.Contains(form) ? dialog : form;
                }
                else if (form.Visible && form is ProfileForm)
                {
                    main = form;
                }
            }
            return isDialog ? dialog : (isDialogOpen ? null : main);
        }

        /// <summary>
        /// Picks the profile in the Open Profile dialog and presses OK.
        /// </summary>
        internal static Action<Form> OpenProfile(string name)
        {
            return dialog =>
            {
                Find<ListBox>(dialog).SelectedItem = name;
                dialog.AcceptButton.PerformClick();
            };
        }

        internal static void Click(ProfileForm form, string menuItemName)
        {
            Field<MenuItem>(form, menuItemName).PerformClick();
        }

        /// <summary>
        /// Points the user config at a new folder, which the caller deletes, and lets the next
        /// start go on; returns the folder.
        /// </summary>
        internal static string UseNewUserConfig()
        {
            string userDataPath = Path.Combine(Path.GetTempPath(), "PokerProfileBuilder.Tests." + Guid.NewGuid().ToString("N"));
            // Mono puts Application.LocalUserAppDataPath, so the user config, under XDG_DATA_HOME.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", userDataPath);
            UserConfig.Reload();
            StatusBoxController.Instance.IsAborted = false;
            return userDataPath;
        }

        /// <summary>
        /// Opens Alpha on the tab, edits it, checks that the caption marks it modified, saves it,
        /// opens it again and returns what read finds on the tab.
        /// </summary>
        internal static List<string> EditSaveAndReopen(string tabPageName, Action<ProfileForm> edit, Func<ProfileForm, List<string>> read)
        {
            string caption = null;
            List<string> shown = null;
            new BuilderScript()
                .Dialog(OpenProfile("Alpha"))
                .Main(form =>
                {
                    Find<TabControl>(form).SelectedTab = Field<TabPage>(form, tabPageName);
                    edit(form);
                    caption = form.Text;
                    Click(form, "menuItemFileSave");
                    Click(form, "menuItemFileOpen");
                })
                .Dialog(OpenProfile("Alpha"))
                .Main(form =>
                {
                    shown = read(form);
                    Click(form, "menuItemFileExit");
                })
                .Run();
            Assert.That(caption, Does.EndWith(" - Alpha*"));
            return shown;
        }

        /// <summary>
        /// Picks a value as a user does: clicks the cell, opens its drop-down and picks the item.
        /// </summary>
        internal static void Pick(DataGridEx grid, int row, int column, int index)
        {
            DataGrid dataGrid = Field<DataGrid>(grid, "dataGrid");
            dataGrid.CurrentCell = new DataGridCell(row, column);
            ComboBox comboBox = null;
            foreach (Control control in dataGrid.Controls)
            {
                comboBox = control is ComboBox && control.Visible ? (ComboBox)control : comboBox;
            }
            Assert.That(comboBox, Is.Not.Null, "No drop-down on the cell.");
            comboBox.DroppedDown = true;
            comboBox.SelectedIndex = index;
            comboBox.DroppedDown = false;
        }

        /// <summary>
        /// The texts the grid shows in a row, by column.
        /// </summary>
        internal static List<string> Texts(DataGridEx grid, int row)
        {
            List<string> texts = new List<string>();
            foreach (DataGridExColumn column in grid.Columns)
            {
                texts.Add(((DataGridExRow)grid.Rows[row])[column.MappingName].Text);
            }
            return texts;
        }

        /// <summary>
        /// A private field, of the object's class or of a base class.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
        }

        internal static T Find<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                T found = control as T ?? Find<T>(control);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Cancels the open dialogs, or else closes the other windows without asking and ends the
        /// message loop.
        /// </summary>
        private static void CloseAll()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                forms.Add(form);
            }
            bool isDialogOpen = forms.Exists(form => form.Modal);
            foreach (Form form in forms)
            {
                if (form.Modal)
                {
                    form.DialogResult = DialogResult.Cancel;
                }
                else if (!isDialogOpen)
                {
                    form.Dispose();
                }
            }
            // Mono's message loop goes on when its form is disposed.
            if (!isDialogOpen)
            {
                Application.ExitThread();
            }
        }
    }
}
