using System.Drawing;
using System.Windows.Forms;

namespace PokerProfileBuilder.UI.StatusBox
{
    /// <summary>
    /// The progress box shown while the main window is built. The box runs on the thread that
    /// builds the window, so each new barrier moves the bar and lets the box repaint at once.
    /// IsAborted tells the views and the main window that the start was cancelled.
    /// </summary>
    public class StatusBoxController
    {
        #region Fields ---------------------------------------------------------

        private static StatusBoxController instance = new StatusBoxController();

        private Form form;
        private Label label;
        private ProgressBar progressBar;
        private bool isAborted;

        #endregion

        #region Properties -----------------------------------------------------

        public static StatusBoxController Instance
        {
            get { return instance; }
        }

        public bool IsAborted
        {
            get { return isAborted; }
            set { isAborted = value; }
        }

        /// <summary>
        /// The progress, 0 to 100, the bar has reached.
        /// </summary>
        public int AutoProgressBarrier
        {
            get { return progressBar == null ? 0 : progressBar.Value; }
            set
            {
                if (form != null)
                {
                    progressBar.Value = System.Math.Min(value, progressBar.Maximum);
                    Application.DoEvents();
                }
            }
        }

        #endregion

        #region Methods --------------------------------------------------------

        /// <summary>
        /// Shows the box with the text and the bar at the progress, in the middle of the screen.
        /// </summary>
        public void Show(string text, int progress)
        {
            if (form == null)
            {
                form = new Form();
                label = new Label();
                progressBar = new ProgressBar();

                label.Dock = DockStyle.Fill;
                label.TextAlign = ContentAlignment.MiddleCenter;
                progressBar.Dock = DockStyle.Bottom;
                form.Controls.Add(label);
                form.Controls.Add(progressBar);
                form.FormBorderStyle = FormBorderStyle.FixedSingle;
                form.ControlBox = false;
                form.Text = PokerProfileBuilder.Properties.Resources.string_profileform_caption;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ClientSize = new Size(320, 90);
            }
            label.Text = text;
            form.Show();
            AutoProgressBarrier = progress;
        }

        /// <summary>
        /// Closes the box.
        /// </summary>
        public void Complete()
        {
            if (form != null)
            {
                form.Close();
                form = null;
                progressBar = null;
            }
        }

        #endregion
    }
}
