/*
 * Reads the trimmed profile name and builds its file path in the default profile folder. The
 * dialog closes with OK once that name has no file or the user confirms the overwrite.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PokerProfileBuilder.UI
{
	/// <summary>
	/// Asks the name to save the profile under. OK stays disabled while the name is empty, and
	/// a name that already has a file is taken only when the user agrees to overwrite it.
	/// </summary>
	public class SaveAsProfileForm : System.Windows.Forms.Form
	{
    private System.Windows.Forms.Label labelProfileName;
    private System.Windows.Forms.TextBox textBoxProfileName;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;

    public string ProfileName
    {
      get
      {
        // Leading and trailing spaces are dropped, both for the OK check and for the file name.
        return(this.textBoxProfileName.Text.Trim());
      }
    }

    /// <summary>
    /// The profile file of the name, in the profile folder.
    /// </summary>
    protected string ProfilePath
    {
      get
      {
        // The name and the extension are joined by a dot, so Tight with ext gives Tight.ext in the
        // profile folder.
        return(Path.Combine(PokerProfile.ProfileController.Instance.DefaultProfileFolderPath, new System.Text.StringBuilder().AppendFormat("{0}.{1}",
          this.ProfileName, PokerProfile.ProfileController.Instance.ProfileExtension).ToString()));
      }
    }

    public SaveAsProfileForm()
    {
      this.InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.labelProfileName = new System.Windows.Forms.Label();
      this.textBoxProfileName = new System.Windows.Forms.TextBox();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // labelProfileName
      // 
      this.labelProfileName.Location = new System.Drawing.Point(8, 8);
      this.labelProfileName.Name = "labelProfileName";
      this.labelProfileName.Size = new System.Drawing.Size(264, 16);
      this.labelProfileName.TabIndex = 0;
      this.labelProfileName.Text = "Profile name:";
      // 
      // textBoxProfileName
      // 
      this.textBoxProfileName.Location = new System.Drawing.Point(8, 28);
      this.textBoxProfileName.Name = "textBoxProfileName";
      this.textBoxProfileName.Size = new System.Drawing.Size(264, 20);
      this.textBoxProfileName.TabIndex = 1;
      this.textBoxProfileName.TextChanged += new System.EventHandler(this.textBoxProfileName_TextChanged);
      // 
      // buttonOK
      // 
      this.buttonOK.Enabled = false;
      this.buttonOK.Location = new System.Drawing.Point(116, 60);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.TabIndex = 2;
      this.buttonOK.Text = "OK";
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(197, 60);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.TabIndex = 3;
      this.buttonCancel.Text = "Cancel";
      // 
      // SaveAsProfileForm
      // 
      this.AcceptButton = this.buttonOK;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(280, 92);
      this.Controls.Add(this.labelProfileName);
      this.Controls.Add(this.textBoxProfileName);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SaveAsProfileForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Save Profile As";
      this.ResumeLayout(false);
    }

    private void textBoxProfileName_TextChanged(object sender, System.EventArgs e)
    {
      // A name of only spaces trims to empty and keeps OK disabled.
      this.buttonOK.Enabled = (this.ProfileName.Length > 0);
    }

    private void buttonOK_Click(object sender, System.EventArgs e)
    {
      if(!File.Exists(this.ProfilePath) || DialogResult.Yes == MessageBox.Show(this, new System.Text.StringBuilder().AppendFormat(
        Properties.Resources.message_saveasprofileform_confirmoverwrite, this.ProfileName).ToString(), Properties.Resources.string_profileform_caption,
        MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
      {
        // On a modal form this closes it with OK; after No the form stays open for another name.
        this.DialogResult = DialogResult.OK;
      }
    }
	}
}
