/*
 * Shows a label over a multiline, vertically scrolling text box that is anchored on all sides, so
 * it grows with the view while the label keeps its fixed size. PlayerNotes reads and writes the
 * box's text. Each user edit raises ControlDataModified, while the isInSetData flag keeps text set
 * through PlayerNotes from raising it.
 */
using System;
using System.Windows.Forms;
using PokerProfileBuilder.Properties;

namespace PokerProfileBuilder.UI
{
    /// <summary>
    /// The Profile Notes tab: the player's notes as text.
    /// </summary>
    public class ProfileNotesView : System.Windows.Forms.UserControl
    {
        public event EventHandler ControlDataModified;

        private Label labelNotes;
        private TextBox textBoxNotes;
        // Set while PlayerNotes is being set, so that loading the text is no user edit.
        private bool isInSetData;

        public string PlayerNotes
        {
            get { return textBoxNotes.Text; }
            set
            {
                // The flag is raised before the text is assigned, because setting Text fires
                // TextChanged while this setter is still running, when the text differs.
                isInSetData = true;
                textBoxNotes.Text = value;
                isInSetData = false;
            }
        }

        public ProfileNotesView()
        {
            labelNotes = new Label();
            labelNotes.Location = new System.Drawing.Point(8, 16);
            labelNotes.Name = "labelNotes";
            labelNotes.Size = new System.Drawing.Size(714, 23);
            labelNotes.Text = Resources.string_profile_notesview_labelnotes_text;
            textBoxNotes = new TextBox();
            textBoxNotes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            textBoxNotes.Location = new System.Drawing.Point(8, 40);
            textBoxNotes.Multiline = true;
            // Enter starts a new line here instead of pressing the form's Save button.
            textBoxNotes.AcceptsReturn = true;
            textBoxNotes.Name = "textBoxNotes";
            textBoxNotes.ScrollBars = ScrollBars.Vertical;
            textBoxNotes.Size = new System.Drawing.Size(714, 438);
            textBoxNotes.TextChanged += new EventHandler(this.textBoxNotes_TextChanged);
            Controls.Add(textBoxNotes);
            Controls.Add(labelNotes);
            Name = "ProfileNotesView";
            Size = new System.Drawing.Size(730, 486);
        }

        /// <summary>
        /// The event carries this view as the sender, not the text box, and passes on the text
        /// box's own EventArgs.
        /// </summary>
        private void textBoxNotes_TextChanged(object sender, EventArgs e)
        {
            // The null check skips raising the event when no handler is subscribed.
            if (!isInSetData && ControlDataModified != null)
            {
                ControlDataModified(this, e);
            }
        }
    }
}
