/*
 * Fills a sorted list box with the names, without extension, of the profile files in the default
 * profile folder, and preselects the first. OK and Cancel close the dialog with their own result,
 * and the caller then reads ProfileName.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PokerProfileBuilder.UI
{
	/// <summary>
	/// Lists the profiles of the profile folder by name and lets the user pick one.
	/// </summary>
	public class OpenProfileForm : System.Windows.Forms.Form
	{
    private System.Windows.Forms.ListBox listBoxProfiles;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;

    /// <summary>
    /// The selected profile's name; null when the folder holds no profile.
    /// </summary>
    public string ProfileName
    {
      get
      {
        return(this.listBoxProfiles.SelectedItem as string);
      }
    }

    public OpenProfileForm()
    {
      this.InitializeComponent();
      string folderPath = PokerProfile.ProfileController.Instance.DefaultProfileFolderPath;
      if(Directory.Exists(folderPath))
      {
        foreach(string filePath in Directory.GetFiles(folderPath, "*." + PokerProfile.ProfileController.Instance.ProfileExtension))
        {
          this.listBoxProfiles.Items.Add(Path.GetFileNameWithoutExtension(filePath));
        }
      }
      // The list is sorted, so index 0 is the first name in alphabetical order, not the first file
      // found.
      if(this.listBoxProfiles.Items.Count > 0)
      {
        this.listBoxProfiles.SelectedIndex = 0;
      }
    }

    private void InitializeComponent()
    {
      this.listBoxProfiles = new System.Windows.Forms.ListBox();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // listBoxProfiles
      // 
      this.listBoxProfiles.Location = new System.Drawing.Point(8, 8);
      this.listBoxProfiles.Name = "listBoxProfiles";
      this.listBoxProfiles.Size = new System.Drawing.Size(264, 212);
      this.listBoxProfiles.Sorted = true;
      this.listBoxProfiles.TabIndex = 0;
      // 
      // buttonOK
      // 
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(116, 232);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.TabIndex = 1;
      this.buttonOK.Text = "OK";
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(197, 232);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.TabIndex = 2;
      this.buttonCancel.Text = "Cancel";
      // 
      // OpenProfileForm
      // 
      this.AcceptButton = this.buttonOK;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(280, 264);
      this.Controls.Add(this.listBoxProfiles);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "OpenProfileForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Open Profile";
      this.ResumeLayout(false);
    }
	}
}
