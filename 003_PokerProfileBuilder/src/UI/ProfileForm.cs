/*
 * Edits one poker profile through eight tabbed views: preflop, flop, turn, river, bluffing,
 * check-raise, slow play and notes. The constructor first shows a modal open dialog, and if the
 * user cancels it marks the shared status box as aborted so OnLoad closes the form at once. The
 * Profile property pushes a profile object into every view and pulls each view's edits back into
 * it. Views raise ControlDataModified, which sets a modified flag that adds an asterisk to the
 * caption. Open, New, recent-profile and closing all pass through SaveFileAlert before edits are
 * dropped, and every save writes to the default profile folder as name plus extension.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace PokerProfileBuilder.UI
{
	/// <summary>
	/// Main form for editing a poker profile.
	/// </summary>
	public class ProfileForm : System.Windows.Forms.Form
	{
    #region Private variables section

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.TabPage tabPagePreFlop;
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem menuItemFile;
    private System.Windows.Forms.MenuItem menuItemFileNew;
    private System.Windows.Forms.MenuItem menuItemFileOpen;
    private System.Windows.Forms.MenuItem menuItemFileSave;
    private System.Windows.Forms.MenuItem menuItemFileSaveAs;
    private System.Windows.Forms.MenuItem menuItem2;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    /// <summary>
    /// Holds the result of Clone() on the profile the controller returned, and the Profile getter
    /// writes view data back into this object.
    /// </summary>
    private PokerProfile.Data.Profile profile;
    private System.Windows.Forms.MenuItem menuItemFileExit;
    private ProfilePreflopView profilePreflopView;
    private System.Windows.Forms.SaveFileDialog saveFileDialog;
    /// <summary>
    /// Set straight from the open dialog in the constructor, then reassigned through the property
    /// in OnLoad once the controls exist.
    /// </summary>
    private string currentProfileName;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabPageFlop;
    private ProfileFlopView profileFlopView;
    private System.Windows.Forms.TabPage tabPageTurn;
    private System.Windows.Forms.TabPage tabPageRiver;
    private ProfileTurnView profileTurnView;
    private ProfileRiverView profileRiverView;
    private System.Windows.Forms.TabPage tabPageBluffing;
    private ProfileBluffingView profileBluffingView;
    private System.Windows.Forms.TabPage tabPageCheckRaise;
    private ProfileCheckRaiseView profileCheckRaiseView;
    private System.Windows.Forms.TabPage tabPageSlowPlay;
    private System.Windows.Forms.TabPage tabProfileNotes;
    private ProfileSlowPlayView profileSlowPlayView;
    private ProfileNotesView profileNotesView;
    private System.Windows.Forms.MenuItem menuItem3;
    /// <summary>
    /// Submenu whose entries are rebuilt from user config by UpdateRecentFilesMenu.
    /// </summary>
    private System.Windows.Forms.MenuItem menuItemFileRecentFiles;
    private System.Windows.Forms.MenuItem menuItemSettings;
    private System.Windows.Forms.MenuItem menuItemSettingsFourColorDeck;

    /// <summary>
    /// Backing flag for IsProfileModified; when it is set, closing the form and replacing the
    /// profile prompt the user first.
    /// </summary>
    private bool isProfileModified;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonSave;
    private System.ComponentModel.Container components = null;

    #endregion

    #region Public properties section

    public string CurrentProfileName
    {
      get
      {
        return(currentProfileName);
      }
      // Enables Save even when the value is null, but stores it as the last opened profile only
      // when it is non-null. The caption is refreshed either way.
      set
      {
        this.menuItemFileSave.Enabled = true;
        currentProfileName = value;
        if(currentProfileName != null)
        {
          Config.UserConfig.Instance.LastProfileOpened = this.currentProfileName;
        }
        UpdateFormCaption();
      }
    }

    public PokerProfile.Data.Profile Profile
    {
      get
      {
        // Copies each view's current data into the held profile on every read, so any caller,
        // including the save paths, gets unsaved edits, and a plain read changes the held object.
        this.profile.PreFlopRules = this.profilePreflopView.PreFlopRules;
        this.profile.FlopRules    = this.profileFlopView.FlopRules;
        this.profile.TurnRules    = this.profileTurnView.TurnRules;
        this.profile.RiverRules   = this.profileRiverView.RiverRules;
        this.profile.Bluffing     = this.profileBluffingView.Bluffing;
        this.profile.CheckRaise   = this.profileCheckRaiseView.CheckRaise;
        this.profile.SlowPlay     = this.profileSlowPlayView.SlowPlay;
        this.profile.PlayerNotes  = this.profileNotesView.PlayerNotes;
        return(profile);
      }
      set
      {
        // A null value throws on the next line, since the setter reads from it at once. The setter
        // does not change IsProfileModified.
        this.profile = value;
        this.profilePreflopView.PreFlopRules = this.profile.PreFlopRules;
        this.profileFlopView.FlopRules       = this.profile.FlopRules;
        this.profileTurnView.TurnRules       = this.profile.TurnRules;
        this.profileRiverView.RiverRules     = this.profile.RiverRules;
        this.profileBluffingView.Bluffing    = this.profile.Bluffing;
        this.profileCheckRaiseView.CheckRaise= this.profile.CheckRaise;
        this.profileSlowPlayView.SlowPlay    = this.profile.SlowPlay;
        this.profileNotesView.PlayerNotes    = this.profile.PlayerNotes;
      }
    }

    protected bool IsProfileModified
    {
      get
      {
        return(isProfileModified);
      }
      set
      {
        // The caption is rebuilt so the asterisk appears or disappears along with the flag.
        isProfileModified = value;
        UpdateFormCaption();
      }
    }

    #endregion

    #region Constructor and Dispose methods

    /// <summary>
    /// Runs before InitializeComponent, so if the user cancels, the early return leaves every
    /// control uncreated. OnLoad must check IsAborted before touching any of them.
    /// </summary>
    public ProfileForm()
    {
      using (OpenProfileForm openProfileForm = new OpenProfileForm())
      {
        openProfileForm.StartPosition = FormStartPosition.CenterScreen;
        openProfileForm.ShowInTaskbar = true;
        // Reads the same "$this.Icon" resource that InitializeComponent later gives the main form,
        // so the first dialog shows the same icon.
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProfileForm));
        openProfileForm.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        if (openProfileForm.ShowDialog() == DialogResult.OK)
        {
          // Sets the field, not the property, because the property setter touches
          // menuItemFileSave, which is still null here.
          this.currentProfileName = openProfileForm.ProfileName;
        }
        else
        {
          PokerProfileBuilder.UI.StatusBox.StatusBoxController.Instance.IsAborted = true;
          return;
        }
      }

      PokerProfileBuilder.UI.StatusBox.StatusBoxController.Instance.Show(
        new System.Text.StringBuilder().Append(Properties.Resources.string_profileform_statusbox_starting).Append(System.Environment.NewLine).Append(Properties.Resources.string_profileform_statusbox_starting_additionalinfo).ToString(), 10);

      // Changes the status box's AutoProgressBarrier from 20 to 90 around InitializeComponent
      // while the status box stays on screen.
      PokerProfileBuilder.UI.StatusBox.StatusBoxController.Instance.AutoProgressBarrier = 20;
      this.InitializeComponent();
      PokerProfileBuilder.UI.StatusBox.StatusBoxController.Instance.AutoProgressBarrier = 90;
    }

    protected override void OnLoad(EventArgs e)
    {
      // base.OnLoad, which raises Load and so runs ProfileForm_Load, is only called on this
      // branch.
      if (!PokerProfileBuilder.UI.StatusBox.StatusBoxController.Instance.IsAborted)
      {
        base.OnLoad (e);
        this.openFileDialog.Filter = Properties.Resources.string_profileform_openfile_filter;
        this.saveFileDialog.Filter = Properties.Resources.string_profileform_savefile_filter;
        // With a null or empty name no profile is loaded, and the views keep the values
        // InitializeComponent gave them.
        if((CurrentProfileName != null) && (CurrentProfileName != string.Empty))
        {
          this.Profile = PokerProfile.ProfileController.Instance.GetProfileByName(CurrentProfileName).Clone() as PokerProfile.Data.Profile;
          // Reassigns the same name through the property so its side effects run now that the
          // controls exist: Save is enabled, the last opened profile is stored and the caption is
          // set.
          this.CurrentProfileName = this.currentProfileName;
        }		
		this.UpdateRecentFilesMenu();
        if (Config.UserConfig.Instance.IsFourColorDeck)
        {
          // The click ticks the unticked menu item and passes the setting to the street views.
          this.menuItemSettingsFourColorDeck_Click(this, EventArgs.Empty);
        }
        // IsAborted is checked again after the loading steps, and the form closes if it has become
        // set.
        if (!PokerProfileBuilder.UI.StatusBox.StatusBoxController.Instance.IsAborted)
        {
          PokerProfileBuilder.UI.StatusBox.StatusBoxController.Instance.Complete();
          // Setting TopMost to true and then back to false brings the window to the front without
          // leaving it pinned above other windows.
          this.TopMost = true;
          this.TopMost = false;
        }
        else
        {
          this.Close();
        }
      }
      else
      {
        this.Close();
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #endregion

    #region windows form desinger code

    /// <summary>
    /// Allocate and initialize all the components.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProfileForm));
      this.panel1 = new System.Windows.Forms.Panel();
      this.tabControl = new System.Windows.Forms.TabControl();
      this.tabPagePreFlop = new System.Windows.Forms.TabPage();
      this.profilePreflopView = new ProfilePreflopView();
      this.tabPageFlop = new System.Windows.Forms.TabPage();
      this.profileFlopView = new ProfileFlopView();
      this.tabPageTurn = new System.Windows.Forms.TabPage();
      this.profileTurnView = new ProfileTurnView();
      this.tabPageRiver = new System.Windows.Forms.TabPage();
      this.profileRiverView = new ProfileRiverView();
      this.tabPageBluffing = new System.Windows.Forms.TabPage();
      this.profileBluffingView = new ProfileBluffingView();
      this.tabPageCheckRaise = new System.Windows.Forms.TabPage();
      this.profileCheckRaiseView = new ProfileCheckRaiseView();
      this.tabPageSlowPlay = new System.Windows.Forms.TabPage();
      this.profileSlowPlayView = new ProfileSlowPlayView();
      this.tabProfileNotes = new System.Windows.Forms.TabPage();
      this.profileNotesView = new ProfileNotesView();
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.menuItemFile = new System.Windows.Forms.MenuItem();
      this.menuItemFileNew = new System.Windows.Forms.MenuItem();
      this.menuItemFileOpen = new System.Windows.Forms.MenuItem();
      this.menuItemFileSave = new System.Windows.Forms.MenuItem();
      this.menuItemFileSaveAs = new System.Windows.Forms.MenuItem();
      this.menuItem3 = new System.Windows.Forms.MenuItem();
      this.menuItemFileRecentFiles = new System.Windows.Forms.MenuItem();
      this.menuItem2 = new System.Windows.Forms.MenuItem();
      this.menuItemFileExit = new System.Windows.Forms.MenuItem();
      this.menuItemSettings = new System.Windows.Forms.MenuItem();
      this.menuItemSettingsFourColorDeck = new System.Windows.Forms.MenuItem();
      this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonSave = new System.Windows.Forms.Button();
      this.panel1.SuspendLayout();
      this.tabControl.SuspendLayout();
      this.tabPagePreFlop.SuspendLayout();
      this.tabPageFlop.SuspendLayout();
      this.tabPageTurn.SuspendLayout();
      this.tabPageRiver.SuspendLayout();
      this.tabPageBluffing.SuspendLayout();
      this.tabPageCheckRaise.SuspendLayout();
      this.tabPageSlowPlay.SuspendLayout();
      this.tabProfileNotes.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right;
      this.panel1.Controls.Add(this.tabControl);
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(738, 512);
      this.panel1.TabIndex = 0;
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.tabPagePreFlop);
      this.tabControl.Controls.Add(this.tabPageFlop);
      this.tabControl.Controls.Add(this.tabPageTurn);
      this.tabControl.Controls.Add(this.tabPageRiver);
      this.tabControl.Controls.Add(this.tabPageBluffing);
      this.tabControl.Controls.Add(this.tabPageCheckRaise);
      this.tabControl.Controls.Add(this.tabPageSlowPlay);
      this.tabControl.Controls.Add(this.tabProfileNotes);
      this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl.Location = new System.Drawing.Point(0, 0);
      this.tabControl.Name = "tabControl";
      this.tabControl.SelectedIndex = 0;
      this.tabControl.Size = new System.Drawing.Size(738, 512);
      this.tabControl.TabIndex = 0;
      // 
      // tabPagePreFlop
      // 
      this.tabPagePreFlop.Controls.Add(this.profilePreflopView);
      this.tabPagePreFlop.Location = new System.Drawing.Point(4, 22);
      this.tabPagePreFlop.Name = "tabPagePreFlop";
      this.tabPagePreFlop.Size = new System.Drawing.Size(730, 486);
      this.tabPagePreFlop.TabIndex = 0;
      this.tabPagePreFlop.Text = "PreFlop";
      // 
      // profilePreflopView
      // 
      this.profilePreflopView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.profilePreflopView.IsFourColorDeck = false;
      this.profilePreflopView.Location = new System.Drawing.Point(0, 0);
      this.profilePreflopView.Name = "profilePreflopView";
      this.profilePreflopView.Size = new System.Drawing.Size(730, 486);
      this.profilePreflopView.TabIndex = 0;
      this.profilePreflopView.ControlDataModified += new System.EventHandler(this.profilePreflopView_ControlDataModified);
      // 
      // tabPageFlop
      // 
      this.tabPageFlop.Controls.Add(this.profileFlopView);
      this.tabPageFlop.Location = new System.Drawing.Point(4, 22);
      this.tabPageFlop.Name = "tabPageFlop";
      this.tabPageFlop.Size = new System.Drawing.Size(730, 486);
      this.tabPageFlop.TabIndex = 1;
      this.tabPageFlop.Text = "Flop";
      // 
      // profileFlopView
      // 
      this.profileFlopView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.profileFlopView.IsFourColorDeck = false;
      this.profileFlopView.Location = new System.Drawing.Point(0, 0);
      this.profileFlopView.Name = "profileFlopView";
      this.profileFlopView.Size = new System.Drawing.Size(730, 486);
      this.profileFlopView.TabIndex = 0;
      this.profileFlopView.ControlDataModified += new System.EventHandler(this.profileFlopView_ControlDataModified);
      // 
      // tabPageTurn
      // 
      this.tabPageTurn.Controls.Add(this.profileTurnView);
      this.tabPageTurn.Location = new System.Drawing.Point(4, 22);
      this.tabPageTurn.Name = "tabPageTurn";
      this.tabPageTurn.Size = new System.Drawing.Size(730, 486);
      this.tabPageTurn.TabIndex = 2;
      this.tabPageTurn.Text = "Turn";
      // 
      // profileTurnView
      // 
      this.profileTurnView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.profileTurnView.IsFourColorDeck = false;
      this.profileTurnView.Location = new System.Drawing.Point(0, 0);
      this.profileTurnView.Name = "profileTurnView";
      this.profileTurnView.Size = new System.Drawing.Size(730, 486);
      this.profileTurnView.TabIndex = 0;
      this.profileTurnView.ControlDataModified += new System.EventHandler(this.profileTurnView_ControlDataModified);
      // 
      // tabPageRiver
      // 
      this.tabPageRiver.Controls.Add(this.profileRiverView);
      this.tabPageRiver.Location = new System.Drawing.Point(4, 22);
      this.tabPageRiver.Name = "tabPageRiver";
      this.tabPageRiver.Size = new System.Drawing.Size(730, 486);
      this.tabPageRiver.TabIndex = 3;
      this.tabPageRiver.Text = "River";
      // 
      // profileRiverView
      // 
      this.profileRiverView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.profileRiverView.IsFourColorDeck = false;
      this.profileRiverView.Location = new System.Drawing.Point(0, 0);
      this.profileRiverView.Name = "profileRiverView";
      this.profileRiverView.Size = new System.Drawing.Size(730, 486);
      this.profileRiverView.TabIndex = 0;
      this.profileRiverView.ControlDataModified += new System.EventHandler(this.profileRiverView_ControlDataModified);
      // 
      // tabPageBluffing
      // 
      this.tabPageBluffing.Controls.Add(this.profileBluffingView);
      this.tabPageBluffing.Location = new System.Drawing.Point(4, 22);
      this.tabPageBluffing.Name = "tabPageBluffing";
      this.tabPageBluffing.Size = new System.Drawing.Size(730, 486);
      this.tabPageBluffing.TabIndex = 4;
      this.tabPageBluffing.Text = "Bluffing";
      // 
      // profileBluffingView
      // 
      this.profileBluffingView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.profileBluffingView.Location = new System.Drawing.Point(0, 0);
      this.profileBluffingView.Name = "profileBluffingView";
      this.profileBluffingView.Size = new System.Drawing.Size(730, 486);
      this.profileBluffingView.TabIndex = 0;
      this.profileBluffingView.ControlDataModified += new System.EventHandler(this.profileBluffingView_ControlDataModified);
      // 
      // tabPageCheckRaise
      // 
      this.tabPageCheckRaise.Controls.Add(this.profileCheckRaiseView);
      this.tabPageCheckRaise.Location = new System.Drawing.Point(4, 22);
      this.tabPageCheckRaise.Name = "tabPageCheckRaise";
      this.tabPageCheckRaise.Size = new System.Drawing.Size(730, 486);
      this.tabPageCheckRaise.TabIndex = 5;
      this.tabPageCheckRaise.Text = "CheckRaise";
      // 
      // profileCheckRaiseView
      // 
      this.profileCheckRaiseView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.profileCheckRaiseView.Location = new System.Drawing.Point(0, 0);
      this.profileCheckRaiseView.Name = "profileCheckRaiseView";
      this.profileCheckRaiseView.Size = new System.Drawing.Size(730, 486);
      this.profileCheckRaiseView.TabIndex = 0;
      this.profileCheckRaiseView.ControlDataModified += new System.EventHandler(this.profileCheckRaiseView_ControlDataModified);
      // 
      // tabPageSlowPlay
      // 
      this.tabPageSlowPlay.Controls.Add(this.profileSlowPlayView);
      this.tabPageSlowPlay.Location = new System.Drawing.Point(4, 22);
      this.tabPageSlowPlay.Name = "tabPageSlowPlay";
      this.tabPageSlowPlay.Size = new System.Drawing.Size(730, 486);
      this.tabPageSlowPlay.TabIndex = 6;
      this.tabPageSlowPlay.Text = "SlowPlay";
      // 
      // profileSlowPlayView
      // 
      this.profileSlowPlayView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.profileSlowPlayView.Location = new System.Drawing.Point(0, 0);
      this.profileSlowPlayView.Name = "profileSlowPlayView";
      this.profileSlowPlayView.Size = new System.Drawing.Size(730, 486);
      this.profileSlowPlayView.TabIndex = 0;
      this.profileSlowPlayView.ControlDataModified += new System.EventHandler(this.profileSlowPlayView_ControlDataModified);
      // 
      // tabProfileNotes
      // 
      this.tabProfileNotes.Controls.Add(this.profileNotesView);
      this.tabProfileNotes.Location = new System.Drawing.Point(4, 22);
      this.tabProfileNotes.Name = "tabProfileNotes";
      this.tabProfileNotes.Size = new System.Drawing.Size(730, 486);
      this.tabProfileNotes.TabIndex = 7;
      this.tabProfileNotes.Text = "Profile Notes";
      // 
      // profileNotesView
      // 
      this.profileNotesView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.profileNotesView.Location = new System.Drawing.Point(0, 0);
      this.profileNotesView.Name = "profileNotesView";
      this.profileNotesView.PlayerNotes = null;
      this.profileNotesView.Size = new System.Drawing.Size(730, 486);
      this.profileNotesView.TabIndex = 0;
      this.profileNotesView.ControlDataModified += new System.EventHandler(this.profileNotesView_ControlDataModified);
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                              this.menuItemFile,
                                                                              this.menuItemSettings});
      // 
      // menuItemFile
      // 
      this.menuItemFile.Index = 0;
      this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                  this.menuItemFileNew,
                                                                                  this.menuItemFileOpen,
                                                                                  this.menuItemFileSave,
                                                                                  this.menuItemFileSaveAs,
                                                                                  this.menuItem3,
                                                                                  this.menuItemFileRecentFiles,
                                                                                  this.menuItem2,
                                                                                  this.menuItemFileExit});
      this.menuItemFile.Text = "Profile";
      // 
      // menuItemFileNew
      // 
      this.menuItemFileNew.Index = 0;
      this.menuItemFileNew.Text = "New...";
      this.menuItemFileNew.Click += new System.EventHandler(this.menuItemFileNew_Click);
      // 
      // menuItemFileOpen
      // 
      this.menuItemFileOpen.Index = 1;
      this.menuItemFileOpen.Text = "Open...";
      this.menuItemFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
      // 
      // menuItemFileSave
      // 
      this.menuItemFileSave.Index = 2;
      this.menuItemFileSave.Text = "Save";
      this.menuItemFileSave.Click += new System.EventHandler(this.menuItemFileSave_Click);
      // 
      // menuItemFileSaveAs
      // 
      this.menuItemFileSaveAs.Index = 3;
      this.menuItemFileSaveAs.Text = "Save As...";
      this.menuItemFileSaveAs.Click += new System.EventHandler(this.menuItemFileSaveAs_Click);
      // 
      // menuItem3
      // 
      this.menuItem3.Index = 4;
      this.menuItem3.Text = "-";
      // 
      // menuItemFileRecentFiles
      // 
      this.menuItemFileRecentFiles.Index = 5;
      this.menuItemFileRecentFiles.MdiList = true;
      this.menuItemFileRecentFiles.Text = "Recent Profiles";
      // 
      // menuItem2
      // 
      this.menuItem2.Index = 6;
      this.menuItem2.Text = "-";
      // 
      // menuItemFileExit
      // 
      this.menuItemFileExit.Index = 7;
      this.menuItemFileExit.Text = "Exit";
      this.menuItemFileExit.Click += new System.EventHandler(this.menuItemFileExit_Click);
      // 
      // menuItemSettings
      // 
      this.menuItemSettings.Index = 1;
      this.menuItemSettings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                               this.menuItemSettingsFourColorDeck});
      this.menuItemSettings.Text = "Settings";
      // 
      // menuItemSettingsFourColorDeck
      // 
      this.menuItemSettingsFourColorDeck.Index = 0;
      this.menuItemSettingsFourColorDeck.Text = "Four Color Deck";
      this.menuItemSettingsFourColorDeck.Click += new System.EventHandler(this.menuItemSettingsFourColorDeck_Click);
      // 
      // saveFileDialog
      // 
      this.saveFileDialog.DefaultExt = "ppf";
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(656, 520);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.TabIndex = 1;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonSave
      // 
      this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonSave.Location = new System.Drawing.Point(576, 520);
      this.buttonSave.Name = "buttonSave";
      this.buttonSave.TabIndex = 2;
      this.buttonSave.Text = "Save";
      this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
      // 
      // ProfileForm
      // 
      this.AcceptButton = this.buttonSave;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(738, 553);
      this.Controls.Add(this.buttonSave);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.panel1);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Menu = this.mainMenu1;
      this.MinimumSize = new System.Drawing.Size(700, 440);
      this.Name = "ProfileForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "DraveZa";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.ProfileForm_Closing);
      this.Load += new System.EventHandler(this.ProfileForm_Load);
      this.panel1.ResumeLayout(false);
      this.tabControl.ResumeLayout(false);
      this.tabPagePreFlop.ResumeLayout(false);
      this.tabPageFlop.ResumeLayout(false);
      this.tabPageTurn.ResumeLayout(false);
      this.tabPageRiver.ResumeLayout(false);
      this.tabPageBluffing.ResumeLayout(false);
      this.tabPageCheckRaise.ResumeLayout(false);
      this.tabPageSlowPlay.ResumeLayout(false);
      this.tabProfileNotes.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region Startup method

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
		[STAThread]
    private static void Main()
    {
      // Application.Run blocks until the form closes, so user config changes made during the
      // session, such as the four-color setting, are saved only afterward.
      Application.Run(new ProfileForm());
			PokerProfileBuilder.Config.UserConfig.Instance.Save();
    }
    #endregion

    #region Form callback methods

		/// <summary>
		/// Goes ahead unless the profile is modified and the user picks Cancel in SaveFileAlert. An
		/// unmodified profile skips the prompt entirely.
		/// </summary>
		private void menuItemFileOpen_Click(object sender, System.EventArgs e)
		{
      // If the profile is modified than raise a dialog and ask to save
      if(!(this.IsProfileModified && DialogResult.Cancel == SaveFileAlert()))
      {
        using (OpenProfileForm openProfileForm = new OpenProfileForm())
        {
          if(openProfileForm.ShowDialog() == DialogResult.OK)
          {
            this.Profile = PokerProfile.ProfileController.Instance.GetProfileByName(openProfileForm.ProfileName).Clone() as PokerProfile.Data.Profile;
            this.CurrentProfileName = openProfileForm.ProfileName;
          }
        }
        // The recent list is rebuilt even when the open dialog was cancelled.
        UpdateRecentFilesMenu();
      }
		}

    /// <summary>
    /// Uses the same save-prompt guard as Open. Here the recent list is rebuilt only when a new
    /// profile was actually created.
    /// </summary>
    private void menuItemFileNew_Click(object sender, System.EventArgs e)
    {
      // If the profile is modified than raise a dialog and ask to save
      if(!(this.IsProfileModified && DialogResult.Cancel == this.SaveFileAlert()))
      {
        using (NewProfileForm newProfileForm = new NewProfileForm())
        {
          if(DialogResult.OK == newProfileForm.ShowDialog())
          {
            this.Profile = PokerProfile.ProfileController.Instance.GetProfileByName(newProfileForm.ProfileName).Clone() as PokerProfile.Data.Profile;
            this.CurrentProfileName = newProfileForm.ProfileName;
            this.UpdateRecentFilesMenu();
          }
        }
      }
    }

    /// <summary>
    /// The target path is the default folder joined with "name.extension", so a profile named Tight
    /// is written as &lt;folder&gt;\Tight.&lt;ProfileExtension&gt;. Reading this.Profile collects
    /// the current view edits first.
    /// </summary>
    private void menuItemFileSave_Click(object sender, System.EventArgs e)
    {
      // Save profile to current file name
      PokerProfile.ProfileController.Instance.SaveProfile(this.Profile, Path.Combine(PokerProfile.ProfileController.Instance.DefaultProfileFolderPath, new System.Text.StringBuilder().AppendFormat("{0}.{1}",
        CurrentProfileName, PokerProfile.ProfileController.Instance.ProfileExtension).ToString()));
      this.IsProfileModified = false;
    }

    private void menuItemFileSaveAs_Click(object sender, System.EventArgs e)
    {
      // Save profile to a new file name
      using (SaveAsProfileForm saveAsProfileForm = new SaveAsProfileForm())
      {
        if(DialogResult.OK == saveAsProfileForm.ShowDialog())
        {
          // The name is set before saving so that the file path, caption and last opened setting
          // all use the new name.
          this.CurrentProfileName = saveAsProfileForm.ProfileName;
          PokerProfile.ProfileController.Instance.SaveProfile(this.Profile, Path.Combine(PokerProfile.ProfileController.Instance.DefaultProfileFolderPath, new System.Text.StringBuilder().AppendFormat("{0}.{1}",
            CurrentProfileName, PokerProfile.ProfileController.Instance.ProfileExtension).ToString()));
          this.IsProfileModified = false;
        }
      }
    }

    private void menuItemFileExit_Click(object sender, System.EventArgs e)
    {
      // Close the form
      this.Close();
    }

    /// <summary>
    /// The clicked item's text is taken as the profile name. The file is checked on disk with the
    /// same folder and extension rule used when saving before the profile is loaded by name.
    /// </summary>
    private void menuItemFileRecentFile_Click(object sender, System.EventArgs e)
    {
      if(sender is MenuItem)
      {
        // If the profile is modified than raise a dialog and ask to save
        if(!(IsProfileModified && DialogResult.Cancel == SaveFileAlert()))
        {
          MenuItem menuItem = (MenuItem)sender;
          if(File.Exists(Path.Combine(PokerProfile.ProfileController.Instance.DefaultProfileFolderPath, new System.Text.StringBuilder().AppendFormat("{0}.{1}",
            menuItem.Text, PokerProfile.ProfileController.Instance.ProfileExtension).ToString())))
          {
            this.Profile = PokerProfile.ProfileController.Instance.GetProfileByName(menuItem.Text).Clone() as PokerProfile.Data.Profile;
            this.CurrentProfileName = menuItem.Text;
          }
          else
          {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendFormat(Properties.Resources.string_profileform_filenotfound, menuItem.Text);
            // When the file is missing, the warning names the profile, the current profile stays
            // as it was and the recent list is left unchanged.
            MessageBox.Show(this, builder.ToString(), Properties.Resources.string_profileform_caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
        }
      }
    }
    #endregion
    #region Menu utility methods

    private void UpdateRecentFilesMenu()
    {
	  // Clearing first keeps repeated calls from adding duplicate entries. Entries follow the
	  // order of RecentProfiles, and each one is wired to menuItemFileRecentFile_Click.
	  this.menuItemFileRecentFiles.MenuItems.Clear();
      foreach (string profileName in PokerProfileBuilder.Config.UserConfig.Instance.RecentProfiles)
      {
	    MenuItem menuItem = new MenuItem(profileName, new System.EventHandler(this.menuItemFileRecentFile_Click));
	    this.menuItemFileRecentFiles.MenuItems.Add(menuItem);
      }
	}

    #endregion

    #region miscellaneous utility methods

    /// <summary>
    /// This method sets the flatstyle property of all buttons in the control and its child controls to System
    /// </summary>
    /// <param name="control">Control for which to do this</param>
    private void RecursivelyFormatForWinXP(Control control)
    {
      // Only controls whose direct base type is ButtonBase are restyled. Every child is visited
      // recursively, so nested buttons inside panels and tab pages are reached.
      for(int i = 0; i < control.Controls.Count; i++)
      {
        if(control.Controls[i].GetType().BaseType == typeof(System.Windows.Forms.ButtonBase))
        {
          ((ButtonBase)control.Controls[i]).FlatStyle = System.Windows.Forms.FlatStyle.System;
        }
        if(control.Controls.Count > 0)
        {
          this.RecursivelyFormatForWinXP(control.Controls[i]);
        }
      }
    }

    /// <summary>
    /// This method activates the XP Style, provided the 
    /// OS supports it and the manifest file exists
    /// </summary>
	  private void EnableXPStyle()
	  {
		    // The non-short-circuit & evaluates all three tests every time. The OS version needs a
		    // major number above 4 and a minor number above 0, as 5.1 has, and a manifest file
		    // must sit beside the executable.
		    if(Environment.OSVersion.Version.Major > 4 
			  & Environment.OSVersion.Version.Minor > 0 
			  & File.Exists(Application.ExecutablePath + ".manifest"))
		    {
          // Top-level buttons are restyled here, and RecursivelyFormatForWinXP then covers all
          // their descendants.
          for(int i = 0; i < this.Controls.Count; i++)
          {
            if (this.Controls[i].GetType().BaseType == typeof(System.Windows.Forms.ButtonBase))
            {
              ((ButtonBase)this.Controls[i]).FlatStyle = System.Windows.Forms.FlatStyle.System;
            }
            this.RecursivelyFormatForWinXP(this.Controls[i]);
          }
		    }
	  }

		/// <summary>
		/// The caption is built as caption, " - ", file name and "*". For example, a modified
		/// profile named Tight gives "&lt;caption&gt; - Tight*". Path.GetFileName drops any folder
		/// part, and without a name neither the name nor the asterisk is shown.
		/// </summary>
		private void UpdateFormCaption()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append(PokerProfileBuilder.Properties.Resources.string_profileform_caption);
			if(currentProfileName != null)
			{
				builder.AppendFormat(" - {0}", Path.GetFileName(currentProfileName));
				if(isProfileModified)
				{
					builder.Append("*");
				}
			}
			this.Text = builder.ToString();
		}

    #endregion;

    #region profile view notifications

    /// <summary>
    /// This is the single sink for all eight views' ControlDataModified handlers.
    /// </summary>
    private void OnProfileModified()
    {
      this.IsProfileModified = true;
    }

    #endregion

    #region file save alert method
    
    /// <summary>
    /// Yes saves to the current name's path and clears the flag. No clears the flag without saving,
    /// so the caller may replace the profile or close. Cancel leaves the flag set and is returned
    /// so that every caller aborts its action.
    /// </summary>
    private DialogResult SaveFileAlert()
    {
      DialogResult result = MessageBox.Show(this, new System.Text.StringBuilder().AppendFormat(
        Properties.Resources.string_profileform_savefilealert, Properties.Resources.string_profileform_caption, this.CurrentProfileName).ToString(), Properties.Resources.string_profileform_caption,
        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
      switch (result)
      {
        case DialogResult.Yes:
          PokerProfile.ProfileController.Instance.SaveProfile(this.Profile, Path.Combine(PokerProfile.ProfileController.Instance.DefaultProfileFolderPath, new System.Text.StringBuilder().AppendFormat("{0}.{1}",
            CurrentProfileName, PokerProfile.ProfileController.Instance.ProfileExtension).ToString()));
          this.IsProfileModified = false;
          break;
        case DialogResult.No:
          this.IsProfileModified = false;
          break;
        default:
          break;
      }
      return(result);
    }

    #endregion

    #region Settings menu item handling

    private void menuItemSettingsFourColorDeck_Click(object sender, System.EventArgs e)
    {
      // Toggles based on the menu tick, stores the new value in user config and passes it to the
      // four street views only. The bluffing, check-raise, slow-play and notes views are not given
      // this setting.
      if(this.menuItemSettingsFourColorDeck.Checked == true)
      {
        this.menuItemSettingsFourColorDeck.Checked = false;
        Config.UserConfig.Instance.IsFourColorDeck = false;
        this.profileFlopView.IsFourColorDeck = false;
        this.profilePreflopView.IsFourColorDeck = false;
        this.profileTurnView.IsFourColorDeck = false;
        this.profileRiverView.IsFourColorDeck = false;
      }
      else
      {
        this.menuItemSettingsFourColorDeck.Checked = true;
        Config.UserConfig.Instance.IsFourColorDeck = true;
        this.profileFlopView.IsFourColorDeck = true;
        this.profilePreflopView.IsFourColorDeck = true;
        this.profileTurnView.IsFourColorDeck = true;
        this.profileRiverView.IsFourColorDeck = true;
      }
    }

    #endregion

    #region XP support callback method

    /// <summary>
    /// Restyles buttons once the controls exist. It runs only on the non-aborted path because it
    /// hangs off the Load event.
    /// </summary>
    private void ProfileForm_Load(object sender, System.EventArgs e)
    {
	    this.EnableXPStyle();
    }

    #endregion

    #region Profile view event handling

    /// <summary>
    /// Each view handler below simply marks the profile modified, so the caption gains its asterisk
    /// on the first edit.
    /// </summary>
    private void profilePreflopView_ControlDataModified(object sender, System.EventArgs e)
    {
      OnProfileModified();
    }

    private void profileFlopView_ControlDataModified(object sender, System.EventArgs e)
    {
      OnProfileModified();
    }

    private void profileTurnView_ControlDataModified(object sender, System.EventArgs e)
    {
      OnProfileModified();
    }

    private void profileRiverView_ControlDataModified(object sender, System.EventArgs e)
    {
      OnProfileModified();
    }

    private void profileBluffingView_ControlDataModified(object sender, System.EventArgs e)
    {
      OnProfileModified();
    }

    private void profileCheckRaiseView_ControlDataModified(object sender, System.EventArgs e)
    {
      OnProfileModified();
    }

    private void profileSlowPlayView_ControlDataModified(object sender, System.EventArgs e)
    {
      OnProfileModified();
    }

    /// <summary>
    /// The notes view counts as a profile edit just like the rule views.
    /// </summary>
    private void profileNotesView_ControlDataModified(object sender, System.EventArgs e)
    {
      OnProfileModified();
    }

    #endregion

    #region Closing callback methods

    /// <summary>
    /// Called for every Close, including Exit, both buttons and the aborted startup path. That path
    /// never prompts because the flag is still false there.
    /// </summary>
    private void ProfileForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      e.Cancel = (IsProfileModified && DialogResult.Cancel == SaveFileAlert());
    }
    
    #endregion

    #region Button click handler methods

    private void buttonSave_Click(object sender, System.EventArgs e)
    {
      // Save profile to current file name
      PokerProfile.ProfileController.Instance.SaveProfile(this.Profile, Path.Combine(PokerProfile.ProfileController.Instance.DefaultProfileFolderPath, new System.Text.StringBuilder().AppendFormat("{0}.{1}",
        CurrentProfileName, PokerProfile.ProfileController.Instance.ProfileExtension).ToString()));
      // The flag is cleared before Close so that the Closing handler does not ask to save again.
      this.IsProfileModified = false;
      this.Close();
    }

    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
      // Close still goes through ProfileForm_Closing, so unsaved edits trigger the save prompt
      // instead of being silently dropped.
      this.Close();
    }
    #endregion
  }
}
