/*
 * Builds the settings dialog, which edits values held by Config.Instance. Three stacked panels are
 * switched by the category list. On load, the form fills its controls from the config and keeps
 * Clone() results of each sound notification and hand-history entry in private arrays, so edits
 * land on those objects. The Apply button's Enabled flag doubles as the unsaved-changes marker:
 * every edit handler sets it, and applyButton_Click writes everything back, saves, and clears it
 * only when it is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace DraveZa
{
    public class PreferencesForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Folder name joined to the executable's directory; sound paths inside that folder are
        /// stored as bare file names.
        /// </summary>
        public const string DefaultSoundFolder = "SOUND";

        private System.ComponentModel.IContainer components;
        private Button okButton;
        private Button cancelButton;
        private Button applyButton;
        private Label categoryLabel;
        private ListBox categoriesListBox;
        private Label selectedCategoryLabel;
        private Panel generalSettingsPanel;
        private GroupBox startComputerGroupBox;
        private GroupBox startDraveZaGroupBox;
        private CheckBox automaticallyStartupCheckBox;
        private CheckBox automaticallyCheckUpdatesCheckBox;
        private CheckBox maximizePlayersViewCheckBox;
        private CheckBox autoConnectCheckBox;
        private GroupBox connectionSettingsGroupBox;
        private Panel soundSettingsPanel;
        private Label label1;
        private Button playSoundButton;
        private Button browseSoundFileButton;
        private TextBox soundFilePathTextBox;
        private CheckBox playingSoundCheckBox;
        private ListBox gameEventsListBox;
        private OpenFileDialog openFileDialog;
        private Panel handHistorySettingsPanel;
        private Label folderLabel;
        private Label pokerClientsLabel;
        private Button browseHandHistoryFolderButton;
        private TextBox handHistoryFolderPathTextBox;
        private ListBox pokerClientsListBox;
        private FolderBrowserDialog folderBrowserDialog;
        private CheckBox enableSoundsCheckBox;
        private CheckBox showOverlayCheckBox;

        /// <summary>
        /// Objects returned by Clone() for each config notification, in the same order as
        /// Config.Instance.SoundNotifications; Apply writes them back by index.
        /// </summary>
        private SoundNotification[] soundNotifications;

        /// <summary>
        /// Objects returned by Clone() for each poker client entry; edited by the folder browser
        /// and pushed back by PokerClientId on Apply.
        /// </summary>
        private HandHistorySettings[] handHistorySettings;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three settings panels share location (142,56) and size (346,251), so only visibility
        /// decides which one shows. Apply starts disabled, and Cancel carries DialogResult.Cancel
        /// with no click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesForm));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.categoryLabel = new System.Windows.Forms.Label();
            this.categoriesListBox = new System.Windows.Forms.ListBox();
            this.selectedCategoryLabel = new System.Windows.Forms.Label();
            this.generalSettingsPanel = new System.Windows.Forms.Panel();
            this.connectionSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.showOverlayCheckBox = new System.Windows.Forms.CheckBox();
            this.autoConnectCheckBox = new System.Windows.Forms.CheckBox();
            this.maximizePlayersViewCheckBox = new System.Windows.Forms.CheckBox();
            this.startDraveZaGroupBox = new System.Windows.Forms.GroupBox();
            this.automaticallyCheckUpdatesCheckBox = new System.Windows.Forms.CheckBox();
            this.startComputerGroupBox = new System.Windows.Forms.GroupBox();
            this.automaticallyStartupCheckBox = new System.Windows.Forms.CheckBox();
            this.soundSettingsPanel = new System.Windows.Forms.Panel();
            this.enableSoundsCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.playSoundButton = new System.Windows.Forms.Button();
            this.browseSoundFileButton = new System.Windows.Forms.Button();
            this.soundFilePathTextBox = new System.Windows.Forms.TextBox();
            this.playingSoundCheckBox = new System.Windows.Forms.CheckBox();
            this.gameEventsListBox = new System.Windows.Forms.ListBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.handHistorySettingsPanel = new System.Windows.Forms.Panel();
            this.folderLabel = new System.Windows.Forms.Label();
            this.pokerClientsLabel = new System.Windows.Forms.Label();
            this.browseHandHistoryFolderButton = new System.Windows.Forms.Button();
            this.handHistoryFolderPathTextBox = new System.Windows.Forms.TextBox();
            this.pokerClientsListBox = new System.Windows.Forms.ListBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.generalSettingsPanel.SuspendLayout();
            this.connectionSettingsGroupBox.SuspendLayout();
            this.startDraveZaGroupBox.SuspendLayout();
            this.startComputerGroupBox.SuspendLayout();
            this.soundSettingsPanel.SuspendLayout();
            this.handHistorySettingsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(255, 323);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(336, 323);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // applyButton
            // 
            this.applyButton.Enabled = false;
            this.applyButton.Location = new System.Drawing.Point(417, 323);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 2;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // categoryLabel
            // 
            this.categoryLabel.AutoSize = true;
            this.categoryLabel.Location = new System.Drawing.Point(13, 9);
            this.categoryLabel.Name = "categoryLabel";
            this.categoryLabel.Size = new System.Drawing.Size(52, 13);
            this.categoryLabel.TabIndex = 3;
            this.categoryLabel.Text = "Category:";
            // 
            // categoriesListBox
            // 
            this.categoriesListBox.FormattingEnabled = true;
            this.categoriesListBox.Items.AddRange(new object[] {
            "General",
            "Sounds",
            "Hand History"});
            this.categoriesListBox.Location = new System.Drawing.Point(16, 30);
            this.categoriesListBox.Name = "categoriesListBox";
            this.categoriesListBox.Size = new System.Drawing.Size(120, 277);
            this.categoriesListBox.TabIndex = 4;
            this.categoriesListBox.SelectedIndexChanged += new System.EventHandler(this.categoriesListBox_SelectedIndexChanged);
            // 
            // selectedCategoryLabel
            // 
            this.selectedCategoryLabel.BackColor = System.Drawing.SystemColors.Highlight;
            this.selectedCategoryLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.selectedCategoryLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.selectedCategoryLabel.Location = new System.Drawing.Point(142, 30);
            this.selectedCategoryLabel.Name = "selectedCategoryLabel";
            this.selectedCategoryLabel.Size = new System.Drawing.Size(346, 23);
            this.selectedCategoryLabel.TabIndex = 5;
            this.selectedCategoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.selectedCategoryLabel.UseMnemonic = false;
            // 
            // generalSettingsPanel
            // 
            this.generalSettingsPanel.Controls.Add(this.connectionSettingsGroupBox);
            this.generalSettingsPanel.Controls.Add(this.startDraveZaGroupBox);
            this.generalSettingsPanel.Controls.Add(this.startComputerGroupBox);
            this.generalSettingsPanel.Location = new System.Drawing.Point(142, 56);
            this.generalSettingsPanel.Name = "generalSettingsPanel";
            this.generalSettingsPanel.Size = new System.Drawing.Size(346, 251);
            this.generalSettingsPanel.TabIndex = 6;
            this.generalSettingsPanel.Tag = "";
            // 
            // connectionSettingsGroupBox
            // 
            this.connectionSettingsGroupBox.Controls.Add(this.showOverlayCheckBox);
            this.connectionSettingsGroupBox.Controls.Add(this.autoConnectCheckBox);
            this.connectionSettingsGroupBox.Controls.Add(this.maximizePlayersViewCheckBox);
            this.connectionSettingsGroupBox.Location = new System.Drawing.Point(4, 117);
            this.connectionSettingsGroupBox.Name = "connectionSettingsGroupBox";
            this.connectionSettingsGroupBox.Size = new System.Drawing.Size(337, 92);
            this.connectionSettingsGroupBox.TabIndex = 4;
            this.connectionSettingsGroupBox.TabStop = false;
            this.connectionSettingsGroupBox.Text = "When I open table:";
            // 
            // showOverlayCheckBox
            // 
            this.showOverlayCheckBox.AutoSize = true;
            this.showOverlayCheckBox.Location = new System.Drawing.Point(8, 66);
            this.showOverlayCheckBox.Name = "showOverlayCheckBox";
            this.showOverlayCheckBox.Size = new System.Drawing.Size(93, 17);
            this.showOverlayCheckBox.TabIndex = 4;
            this.showOverlayCheckBox.Text = "Show overlay.";
            this.showOverlayCheckBox.UseVisualStyleBackColor = true;
            this.showOverlayCheckBox.CheckedChanged += new System.EventHandler(this.showOverlayCheckBox_CheckedChanged);
            // 
            // autoConnectCheckBox
            // 
            this.autoConnectCheckBox.AutoSize = true;
            this.autoConnectCheckBox.Location = new System.Drawing.Point(7, 19);
            this.autoConnectCheckBox.Name = "autoConnectCheckBox";
            this.autoConnectCheckBox.Size = new System.Drawing.Size(171, 17);
            this.autoConnectCheckBox.TabIndex = 2;
            this.autoConnectCheckBox.Text = "Automatically connect to table.";
            this.autoConnectCheckBox.UseVisualStyleBackColor = true;
            this.autoConnectCheckBox.CheckedChanged += new System.EventHandler(this.autoConnectCheckBox_CheckedChanged);
            // 
            // maximizePlayersViewCheckBox
            // 
            this.maximizePlayersViewCheckBox.AutoSize = true;
            this.maximizePlayersViewCheckBox.Location = new System.Drawing.Point(7, 42);
            this.maximizePlayersViewCheckBox.Name = "maximizePlayersViewCheckBox";
            this.maximizePlayersViewCheckBox.Size = new System.Drawing.Size(133, 17);
            this.maximizePlayersViewCheckBox.TabIndex = 3;
            this.maximizePlayersViewCheckBox.Text = "Maximize players view.";
            this.maximizePlayersViewCheckBox.UseVisualStyleBackColor = true;
            this.maximizePlayersViewCheckBox.CheckedChanged += new System.EventHandler(this.maximizePlayersViewCheckBox_CheckedChanged);
            // 
            // startDraveZaGroupBox
            // 
            this.startDraveZaGroupBox.Controls.Add(this.automaticallyCheckUpdatesCheckBox);
            this.startDraveZaGroupBox.Location = new System.Drawing.Point(4, 56);
            this.startDraveZaGroupBox.Name = "startDraveZaGroupBox";
            this.startDraveZaGroupBox.Size = new System.Drawing.Size(337, 48);
            this.startDraveZaGroupBox.TabIndex = 1;
            this.startDraveZaGroupBox.TabStop = false;
            this.startDraveZaGroupBox.Text = "When I start up DraveZa:";
            // 
            // automaticallyCheckUpdatesCheckBox
            // 
            this.automaticallyCheckUpdatesCheckBox.AutoSize = true;
            this.automaticallyCheckUpdatesCheckBox.Location = new System.Drawing.Point(7, 20);
            this.automaticallyCheckUpdatesCheckBox.Name = "automaticallyCheckUpdatesCheckBox";
            this.automaticallyCheckUpdatesCheckBox.Size = new System.Drawing.Size(280, 17);
            this.automaticallyCheckUpdatesCheckBox.TabIndex = 0;
            this.automaticallyCheckUpdatesCheckBox.Text = "Automatically check for DraveZa updates.";
            this.automaticallyCheckUpdatesCheckBox.UseVisualStyleBackColor = true;
            this.automaticallyCheckUpdatesCheckBox.CheckedChanged += new System.EventHandler(this.automaticallyCheckUpdatesCheckBox_CheckedChanged);
            // 
            // startComputerGroupBox
            // 
            this.startComputerGroupBox.Controls.Add(this.automaticallyStartupCheckBox);
            this.startComputerGroupBox.Location = new System.Drawing.Point(4, 4);
            this.startComputerGroupBox.Name = "startComputerGroupBox";
            this.startComputerGroupBox.Size = new System.Drawing.Size(337, 45);
            this.startComputerGroupBox.TabIndex = 0;
            this.startComputerGroupBox.TabStop = false;
            this.startComputerGroupBox.Text = "When I start up my computer:";
            // 
            // automaticallyStartupCheckBox
            // 
            this.automaticallyStartupCheckBox.AutoSize = true;
            this.automaticallyStartupCheckBox.Location = new System.Drawing.Point(7, 20);
            this.automaticallyStartupCheckBox.Name = "automaticallyStartupCheckBox";
            this.automaticallyStartupCheckBox.Size = new System.Drawing.Size(214, 17);
            this.automaticallyStartupCheckBox.TabIndex = 0;
            this.automaticallyStartupCheckBox.Text = "Automatically start DraveZa.";
            this.automaticallyStartupCheckBox.UseVisualStyleBackColor = true;
            this.automaticallyStartupCheckBox.CheckedChanged += new System.EventHandler(this.automaticallyStartupCheckBox_CheckedChanged);
            // 
            // soundSettingsPanel
            // 
            this.soundSettingsPanel.Controls.Add(this.enableSoundsCheckBox);
            this.soundSettingsPanel.Controls.Add(this.label1);
            this.soundSettingsPanel.Controls.Add(this.playSoundButton);
            this.soundSettingsPanel.Controls.Add(this.browseSoundFileButton);
            this.soundSettingsPanel.Controls.Add(this.soundFilePathTextBox);
            this.soundSettingsPanel.Controls.Add(this.playingSoundCheckBox);
            this.soundSettingsPanel.Controls.Add(this.gameEventsListBox);
            this.soundSettingsPanel.Location = new System.Drawing.Point(142, 56);
            this.soundSettingsPanel.Name = "soundSettingsPanel";
            this.soundSettingsPanel.Size = new System.Drawing.Size(346, 251);
            this.soundSettingsPanel.TabIndex = 7;
            // 
            // enableSoundsCheckBox
            // 
            this.enableSoundsCheckBox.AutoSize = true;
            this.enableSoundsCheckBox.Location = new System.Drawing.Point(11, 8);
            this.enableSoundsCheckBox.Name = "enableSoundsCheckBox";
            this.enableSoundsCheckBox.Size = new System.Drawing.Size(96, 17);
            this.enableSoundsCheckBox.TabIndex = 13;
            this.enableSoundsCheckBox.Text = "Enable sounds";
            this.enableSoundsCheckBox.UseVisualStyleBackColor = true;
            this.enableSoundsCheckBox.CheckedChanged += new System.EventHandler(this.enableSoundsCheckBox_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Game Events:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // playSoundButton
            // 
            this.playSoundButton.Image = ((System.Drawing.Image)(resources.GetObject("playSoundButton.Image")));
            this.playSoundButton.Location = new System.Drawing.Point(237, 170);
            this.playSoundButton.Name = "playSoundButton";
            this.playSoundButton.Size = new System.Drawing.Size(24, 20);
            this.playSoundButton.TabIndex = 11;
            this.playSoundButton.UseVisualStyleBackColor = true;
            this.playSoundButton.Click += new System.EventHandler(this.playSoundButton_Click);
            // 
            // browseSoundFileButton
            // 
            this.browseSoundFileButton.Location = new System.Drawing.Point(267, 170);
            this.browseSoundFileButton.Name = "browseSoundFileButton";
            this.browseSoundFileButton.Size = new System.Drawing.Size(69, 20);
            this.browseSoundFileButton.TabIndex = 10;
            this.browseSoundFileButton.Text = "Browse...";
            this.browseSoundFileButton.UseVisualStyleBackColor = true;
            this.browseSoundFileButton.Click += new System.EventHandler(this.browseSoundFileButton_Click);
            // 
            // soundFilePathTextBox
            // 
            this.soundFilePathTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.soundFilePathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.soundFilePathTextBox.Location = new System.Drawing.Point(119, 170);
            this.soundFilePathTextBox.Name = "soundFilePathTextBox";
            this.soundFilePathTextBox.ReadOnly = true;
            this.soundFilePathTextBox.Size = new System.Drawing.Size(112, 20);
            this.soundFilePathTextBox.TabIndex = 9;
            // 
            // playingSoundCheckBox
            // 
            this.playingSoundCheckBox.AutoSize = true;
            this.playingSoundCheckBox.Location = new System.Drawing.Point(12, 171);
            this.playingSoundCheckBox.Name = "playingSoundCheckBox";
            this.playingSoundCheckBox.Size = new System.Drawing.Size(101, 17);
            this.playingSoundCheckBox.TabIndex = 8;
            this.playingSoundCheckBox.Text = "Playing a sound";
            this.playingSoundCheckBox.UseVisualStyleBackColor = true;
            this.playingSoundCheckBox.CheckedChanged += new System.EventHandler(this.playingSoundCheckBox_CheckedChanged);
            // 
            // gameEventsListBox
            // 
            this.gameEventsListBox.FormattingEnabled = true;
            this.gameEventsListBox.Items.AddRange(new object[] {
            "Nut Hand",
            "Raise",
            "Bet",
            "Call",
            "Check",
            "Fold",
            "Deal"});
            this.gameEventsListBox.Location = new System.Drawing.Point(11, 51);
            this.gameEventsListBox.Name = "gameEventsListBox";
            this.gameEventsListBox.Size = new System.Drawing.Size(324, 108);
            this.gameEventsListBox.TabIndex = 7;
            this.gameEventsListBox.SelectedIndexChanged += new System.EventHandler(this.gameEventsListBox_SelectedIndexChanged);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "wav";
            this.openFileDialog.Filter = "WAV Files (*.wav)|*.wav";
            this.openFileDialog.RestoreDirectory = true;
            this.openFileDialog.Title = "Pick a Sound File";
            // 
            // handHistorySettingsPanel
            // 
            this.handHistorySettingsPanel.Controls.Add(this.folderLabel);
            this.handHistorySettingsPanel.Controls.Add(this.pokerClientsLabel);
            this.handHistorySettingsPanel.Controls.Add(this.browseHandHistoryFolderButton);
            this.handHistorySettingsPanel.Controls.Add(this.handHistoryFolderPathTextBox);
            this.handHistorySettingsPanel.Controls.Add(this.pokerClientsListBox);
            this.handHistorySettingsPanel.Location = new System.Drawing.Point(142, 56);
            this.handHistorySettingsPanel.Name = "handHistorySettingsPanel";
            this.handHistorySettingsPanel.Size = new System.Drawing.Size(346, 251);
            this.handHistorySettingsPanel.TabIndex = 8;
            // 
            // folderLabel
            // 
            this.folderLabel.AutoSize = true;
            this.folderLabel.Location = new System.Drawing.Point(7, 152);
            this.folderLabel.Name = "folderLabel";
            this.folderLabel.Size = new System.Drawing.Size(39, 13);
            this.folderLabel.TabIndex = 10;
            this.folderLabel.Text = "Folder:";
            this.folderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pokerClientsLabel
            // 
            this.pokerClientsLabel.AutoSize = true;
            this.pokerClientsLabel.Location = new System.Drawing.Point(10, 8);
            this.pokerClientsLabel.Name = "pokerClientsLabel";
            this.pokerClientsLabel.Size = new System.Drawing.Size(72, 13);
            this.pokerClientsLabel.TabIndex = 9;
            this.pokerClientsLabel.Text = "Poker Clients:";
            this.pokerClientsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // browseHandHistoryFolderButton
            // 
            this.browseHandHistoryFolderButton.Location = new System.Drawing.Point(265, 148);
            this.browseHandHistoryFolderButton.Name = "browseHandHistoryFolderButton";
            this.browseHandHistoryFolderButton.Size = new System.Drawing.Size(69, 20);
            this.browseHandHistoryFolderButton.TabIndex = 8;
            this.browseHandHistoryFolderButton.Text = "Browse...";
            this.browseHandHistoryFolderButton.UseVisualStyleBackColor = true;
            this.browseHandHistoryFolderButton.Click += new System.EventHandler(this.browseHandHistoryFolderButton_Click);
            // 
            // handHistoryFolderPathTextBox
            // 
            this.handHistoryFolderPathTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.handHistoryFolderPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.handHistoryFolderPathTextBox.Location = new System.Drawing.Point(52, 148);
            this.handHistoryFolderPathTextBox.Name = "handHistoryFolderPathTextBox";
            this.handHistoryFolderPathTextBox.ReadOnly = true;
            this.handHistoryFolderPathTextBox.Size = new System.Drawing.Size(209, 20);
            this.handHistoryFolderPathTextBox.TabIndex = 7;
            // 
            // pokerClientsListBox
            // 
            this.pokerClientsListBox.FormattingEnabled = true;
            this.pokerClientsListBox.Location = new System.Drawing.Point(10, 27);
            this.pokerClientsListBox.Name = "pokerClientsListBox";
            this.pokerClientsListBox.Size = new System.Drawing.Size(324, 108);
            this.pokerClientsListBox.TabIndex = 6;
            this.pokerClientsListBox.SelectedIndexChanged += new System.EventHandler(this.pokerClientsListBox_SelectedIndexChanged);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Hand History Folder";
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // PreferencesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 358);
            this.Controls.Add(this.selectedCategoryLabel);
            this.Controls.Add(this.categoriesListBox);
            this.Controls.Add(this.categoryLabel);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.handHistorySettingsPanel);
            this.Controls.Add(this.soundSettingsPanel);
            this.Controls.Add(this.generalSettingsPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DraveZa Preferences";
            this.Load += new System.EventHandler(this.PreferencesForm_Load);
            this.generalSettingsPanel.ResumeLayout(false);
            this.connectionSettingsGroupBox.ResumeLayout(false);
            this.connectionSettingsGroupBox.PerformLayout();
            this.startDraveZaGroupBox.ResumeLayout(false);
            this.startDraveZaGroupBox.PerformLayout();
            this.startComputerGroupBox.ResumeLayout(false);
            this.startComputerGroupBox.PerformLayout();
            this.soundSettingsPanel.ResumeLayout(false);
            this.soundSettingsPanel.PerformLayout();
            this.handHistorySettingsPanel.ResumeLayout(false);
            this.handHistorySettingsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public PreferencesForm()
        {
            InitializeComponent();
        }

        private void PreferencesForm_Load(object sender, EventArgs e)
        {
            // Selecting index 0 fires categoriesListBox_SelectedIndexChanged, which shows the
            // General panel and sets the header text.
            categoriesListBox.SelectedIndex = 0;

            enableSoundsCheckBox.Checked = Config.Instance.EnableSounds;

            showOverlayCheckBox.Checked = Config.Instance.ShowOverlay;

            automaticallyStartupCheckBox.Checked = Config.Instance.AutoStartup;

            // The checkbox is the inverse of SkipUpdate, so true in config shows unchecked.
            automaticallyCheckUpdatesCheckBox.Checked = !Config.Instance.SkipUpdate;
            
            autoConnectCheckBox.Checked = Config.Instance.AutoConnect;
            
            maximizePlayersViewCheckBox.Checked = Config.Instance.MaximizeInfoView;

            soundNotifications = new SoundNotification[Config.Instance.SoundNotifications.Length];
            // Drops the design-time event names; the list then shows the notification objects
            // through their own string form.
            gameEventsListBox.Items.Clear();
            for (int i = 0; i < soundNotifications.Length; i++)
            {
                soundNotifications[i] = (SoundNotification)Config.Instance.SoundNotifications[i].Clone();
                gameEventsListBox.Items.Add(soundNotifications[i]);
            }
            // Fires gameEventsListBox_SelectedIndexChanged to fill the sound controls. This needs
            // at least one notification, because index 0 is out of range on an empty list.
            gameEventsListBox.SelectedIndex = 0;

            HandHistorySettings[] handHistorySettings = Config.Instance.HandHistorySettings;

            this.handHistorySettings = new HandHistorySettings[handHistorySettings.Length];
            for (int i = 0; i < handHistorySettings.Length; i++)
            {
                this.handHistorySettings[i] = (HandHistorySettings)handHistorySettings[i].Clone();
                this.pokerClientsListBox.Items.Add(this.handHistorySettings[i]);
            }            
            // With no poker clients, nothing is selected, so browsing is disabled; the browse
            // handler casts the selected item.
            if (pokerClientsListBox.Items.Count != 0)
            {
                pokerClientsListBox.SelectedIndex = 0;                
            }
            else
            {
                browseHandHistoryFolderButton.Enabled = false;
            }
            
            // Setting Checked above fires the CheckedChanged handlers, which enable Apply; this
            // reset marks the freshly loaded state as unchanged.
            applyButton.Enabled = false;
        }

        private void categoriesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            generalSettingsPanel.Visible = false;
            soundSettingsPanel.Visible = false;
            handHistorySettingsPanel.Visible = false;
            // Any other index, such as -1 when nothing is selected, leaves every panel hidden.
            switch (categoriesListBox.SelectedIndex)
            {
                case 0:
                    generalSettingsPanel.Visible = true;
                    break;
                case 1:
                    soundSettingsPanel.Visible = true;
                    break;
                case 2:
                    handHistorySettingsPanel.Visible = true;
                    break;
            }
            selectedCategoryLabel.Text = (string)categoriesListBox.SelectedItem;
        }

        private void automaticallyStartupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            applyButton.Enabled = true;
        }

        private void automaticallyCheckUpdatesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            applyButton.Enabled = true;
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            // Doubles as a no-op guard, so OK with no changes closes without saving.
            if (applyButton.Enabled)
            {
                Config.Instance.AutoStartup = automaticallyStartupCheckBox.Checked;
                
                Config.Instance.SkipUpdate = !automaticallyCheckUpdatesCheckBox.Checked;

                Config.Instance.AutoConnect = autoConnectCheckBox.Checked;

                Config.Instance.MaximizeInfoView = maximizePlayersViewCheckBox.Checked;

                Config.Instance.ShowOverlay = showOverlayCheckBox.Checked;

                Config.Instance.EnableSounds = enableSoundsCheckBox.Checked;

                // Copies only FilePath and PlaySound into the live config objects by position,
                // relying on the config array keeping the length and order it had at load.
                for (int i = 0; i < soundNotifications.Length; i++)
                {
                    Config.Instance.SoundNotifications[i].FilePath = soundNotifications[i].FilePath;
                    Config.Instance.SoundNotifications[i].PlaySound = soundNotifications[i].PlaySound;
                }

                for (int i = 0; i < handHistorySettings.Length; i++)
                {
                    Config.Instance.SetHandHistorySettings(handHistorySettings[i].PokerClientId, handHistorySettings[i].HandHistoryFolder);
                }

                // Save runs after all fields are set, so one save covers every category.
                Config.Instance.Save();

                applyButton.Enabled = false;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // OK applies pending changes, then closes the form.
            applyButton_Click(applyButton, e);
            
            Close();
        }

        private void autoConnectCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            applyButton.Enabled = true;
        }

        private void maximizePlayersViewCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            applyButton.Enabled = true;
        }

        private void gameEventsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (gameEventsListBox.SelectedItem != null)
            {
                // Setting Checked fires playingSoundCheckBox_CheckedChanged only when the value
                // differs. That handler writes the same value back to this item and enables Apply.
                playingSoundCheckBox.Checked = ((SoundNotification)gameEventsListBox.SelectedItem).PlaySound;
                string filePath = ((SoundNotification)gameEventsListBox.SelectedItem).FilePath;
                if (!String.IsNullOrEmpty(filePath))
                {
                    if (Path.IsPathRooted(filePath))
                    {
                        soundFilePathTextBox.Text = filePath;
                    }
                    else
                    {
                        // Relative names resolve under the sound folder. For example, an
                        // executable in C:\App with "raise.wav" shows C:\App\SOUND\raise.wav.
                        soundFilePathTextBox.Text = Path.Combine(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), DefaultSoundFolder), filePath);
                    }
                    // Moves the caret to the last character so the end of a long path is visible
                    // in the narrow box.
                    soundFilePathTextBox.Select(soundFilePathTextBox.Text.Length - 1, 0);
                }
                else
                {
                    soundFilePathTextBox.Text = String.Empty;
                }
                // An empty or missing path gives false, so the play button stays disabled.
                playSoundButton.Enabled = File.Exists(soundFilePathTextBox.Text);
            }
        }

        private void playingSoundCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ((SoundNotification)gameEventsListBox.SelectedItem).PlaySound = playingSoundCheckBox.Checked;
            applyButton.Enabled = true;
        }

        private void browseSoundFileButton_Click(object sender, EventArgs e)
        {
            // Starts the dialog in the folder of the shown path; with nothing shown, it starts in
            // the default sound folder.
            if (!String.IsNullOrEmpty(soundFilePathTextBox.Text.Trim()))
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(soundFilePathTextBox.Text);
            }
            else
            {
                openFileDialog.InitialDirectory = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), DefaultSoundFolder);
            }
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Exact string comparison with the sound folder. A match stores only the file
                // name, matching the resolution in gameEventsListBox_SelectedIndexChanged. Any
                // other folder, including one differing only in case, stores the full path.
                if (Path.GetDirectoryName(openFileDialog.FileName) == Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), DefaultSoundFolder))
                {
                    ((SoundNotification)gameEventsListBox.SelectedItem).FilePath = Path.GetFileName(openFileDialog.FileName);
                }
                else
                {
                    ((SoundNotification)gameEventsListBox.SelectedItem).FilePath = openFileDialog.FileName;
                }
                
                // The box always shows the full chosen path, even when only the file name was
                // stored.
                soundFilePathTextBox.Text = openFileDialog.FileName;
                soundFilePathTextBox.Select(soundFilePathTextBox.Text.Length - 1, 0);
                playSoundButton.Enabled = true;
                applyButton.Enabled = true;
            }
        }

        private void playSoundButton_Click(object sender, EventArgs e)
        {
            // Plays the resolved path shown in the box; SND_ASYNC lets the call return while the
            // sound plays.
            Winmm.PlaySoundW(soundFilePathTextBox.Text, IntPtr.Zero, Winmm.SND_FILENAME | Winmm.SND_ASYNC);
        }

        private void enableSoundsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            applyButton.Enabled = true;
        }

        private void showOverlayCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            applyButton.Enabled = true;
        }

        private void pokerClientsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pokerClientsListBox.SelectedItem != null)
            {
                // Shows the stored folder as-is; no resolution is applied, unlike sound paths.
                handHistoryFolderPathTextBox.Text = ((HandHistorySettings)pokerClientsListBox.SelectedItem).HandHistoryFolder;
            }
        }

        private void browseHandHistoryFolderButton_Click(object sender, EventArgs e)
        {
            // Seeds the dialog only with an existing folder, so a stale path leaves the dialog's
            // previous SelectedPath.
            if (Directory.Exists(handHistoryFolderPathTextBox.Text))
            {
                folderBrowserDialog.SelectedPath = handHistoryFolderPathTextBox.Text;
            }
            // Opened without an owner, unlike the sound file dialog.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                handHistoryFolderPathTextBox.Text = folderBrowserDialog.SelectedPath;
                ((HandHistorySettings)pokerClientsListBox.SelectedItem).HandHistoryFolder = folderBrowserDialog.SelectedPath;
                applyButton.Enabled = true;
            }
        }
    }
}
