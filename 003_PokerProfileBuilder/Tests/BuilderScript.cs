using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using PokerProfileBuilder.UI;

namespace PokerProfileBuilder.Tests
{
    /// <summary>
    /// Starts the builder through its own Main while a timer plays the user: each step waits for
    /// its window (the next dialog, or the main window with no dialog open) and then acts on it.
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
            Form form = steps.Count == 0 ? null : Find(steps.Peek().IsDialog);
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
                        step.Act(form);
                    }
                    catch (Exception exception)
                    {
                        failure = failure ?? exception;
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
        /// Cancels the open dialogs, or else closes the other windows without asking.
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
        }
    }
}
