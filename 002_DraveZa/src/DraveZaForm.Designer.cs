namespace DraveZa
{
    partial class DraveZaForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DraveZaForm));
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorFileMenuToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gameProfileSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoLoadProfileSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableTypeSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playerTypeSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpTopicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestAFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fAQToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutDraveZaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.titlePictureBox = new System.Windows.Forms.PictureBox();
            this.loginPanel = new System.Windows.Forms.Panel();
            this.getTrialLicenseButton = new System.Windows.Forms.Button();
            this.loginButton = new System.Windows.Forms.Button();
            this.loginAutomaticallyCheckBox = new System.Windows.Forms.CheckBox();
            this.savePasswordCheckBox = new System.Windows.Forms.CheckBox();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.userIdTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.userIdLabel = new System.Windows.Forms.Label();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tablesTabPage = new System.Windows.Forms.TabPage();
            this.tablesCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.infoTabPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.bottomLabel = new System.Windows.Forms.Label();
            this.systrayPictureBox = new System.Windows.Forms.PictureBox();
            this.middleLabel = new System.Windows.Forms.Label();
            this.topLabel = new System.Windows.Forms.Label();
            this.notifyIconContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreTimer = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.bottomWebBrowser = new System.Windows.Forms.WebBrowser();
            this.tableScanTimer = new System.Windows.Forms.Timer(this.components);
            this.mainMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.titlePictureBox)).BeginInit();
            this.loginPanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tablesTabPage.SuspendLayout();
            this.infoTabPage.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.systrayPictureBox)).BeginInit();
            this.notifyIconContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(399, 24);
            this.mainMenuStrip.TabIndex = 1;
            this.mainMenuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logoutToolStripMenuItem,
            this.separatorFileMenuToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.logoutToolStripMenuItem.Text = "Log Out";
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // separatorFileMenuToolStripMenuItem
            // 
            this.separatorFileMenuToolStripMenuItem.Name = "separatorFileMenuToolStripMenuItem";
            this.separatorFileMenuToolStripMenuItem.Size = new System.Drawing.Size(109, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gameProfileSettingsToolStripMenuItem,
            this.autoLoadProfileSettingsToolStripMenuItem,
            this.tableTypeSettingsToolStripMenuItem,
            this.playerTypeSettingsToolStripMenuItem,
            this.preferencesToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // gameProfileSettingsToolStripMenuItem
            // 
            this.gameProfileSettingsToolStripMenuItem.Name = "gameProfileSettingsToolStripMenuItem";
            this.gameProfileSettingsToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.gameProfileSettingsToolStripMenuItem.Text = "Game Profile Settings...";
            this.gameProfileSettingsToolStripMenuItem.Click += new System.EventHandler(this.gameProfileSettingsToolStripMenuItem_Click);
            // 
            // autoLoadProfileSettingsToolStripMenuItem
            // 
            this.autoLoadProfileSettingsToolStripMenuItem.Name = "autoLoadProfileSettingsToolStripMenuItem";
            this.autoLoadProfileSettingsToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.autoLoadProfileSettingsToolStripMenuItem.Text = "Auto Load Profile Settings...";
            this.autoLoadProfileSettingsToolStripMenuItem.Click += new System.EventHandler(this.autoLoadProfileSettingsToolStripMenuItem_Click);
            // 
            // tableTypeSettingsToolStripMenuItem
            // 
            this.tableTypeSettingsToolStripMenuItem.Name = "tableTypeSettingsToolStripMenuItem";
            this.tableTypeSettingsToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.tableTypeSettingsToolStripMenuItem.Text = "Table Type Settings...";
            this.tableTypeSettingsToolStripMenuItem.Click += new System.EventHandler(this.tableTypeSettingsToolStripMenuItem_Click);
            // 
            // playerTypeSettingsToolStripMenuItem
            // 
            this.playerTypeSettingsToolStripMenuItem.Name = "playerTypeSettingsToolStripMenuItem";
            this.playerTypeSettingsToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.playerTypeSettingsToolStripMenuItem.Text = "Player Type Settings...";
            this.playerTypeSettingsToolStripMenuItem.Click += new System.EventHandler(this.playerTypeSettingsToolStripMenuItem_Click);
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.preferencesToolStripMenuItem.Text = "Preferences...";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpTopicsToolStripMenuItem,
            this.requestAFeatureToolStripMenuItem,
            this.fAQToolStripMenuItem,
            this.aboutDraveZaToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // helpTopicsToolStripMenuItem
            // 
            this.helpTopicsToolStripMenuItem.Name = "helpTopicsToolStripMenuItem";
            this.helpTopicsToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.helpTopicsToolStripMenuItem.Text = "Help Topics";
            this.helpTopicsToolStripMenuItem.Click += new System.EventHandler(this.helpTopicsToolStripMenuItem_Click);
            // 
            // requestAFeatureToolStripMenuItem
            // 
            this.requestAFeatureToolStripMenuItem.Name = "requestAFeatureToolStripMenuItem";
            this.requestAFeatureToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.requestAFeatureToolStripMenuItem.Text = "Request a Feature";
            this.requestAFeatureToolStripMenuItem.Click += new System.EventHandler(this.requestAFeatureToolStripMenuItem_Click);
            // 
            // fAQToolStripMenuItem
            // 
            this.fAQToolStripMenuItem.Name = "fAQToolStripMenuItem";
            this.fAQToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.fAQToolStripMenuItem.Text = "FAQ";
            this.fAQToolStripMenuItem.Click += new System.EventHandler(this.fAQToolStripMenuItem_Click);
            // 
            // aboutDraveZaToolStripMenuItem
            // 
            this.aboutDraveZaToolStripMenuItem.Name = "aboutDraveZaToolStripMenuItem";
            this.aboutDraveZaToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.aboutDraveZaToolStripMenuItem.Text = "About DraveZa ...";
            this.aboutDraveZaToolStripMenuItem.Click += new System.EventHandler(this.aboutDraveZaToolStripMenuItem_Click);
            // 
            // titlePictureBox
            // 
            this.titlePictureBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.titlePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("titlePictureBox.Image")));
            this.titlePictureBox.Location = new System.Drawing.Point(0, 24);
            this.titlePictureBox.Name = "titlePictureBox";
            this.titlePictureBox.Size = new System.Drawing.Size(399, 75);
            this.titlePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.titlePictureBox.TabIndex = 13;
            this.titlePictureBox.TabStop = false;
            // 
            // loginPanel
            // 
            this.loginPanel.Controls.Add(this.getTrialLicenseButton);
            this.loginPanel.Controls.Add(this.loginButton);
            this.loginPanel.Controls.Add(this.loginAutomaticallyCheckBox);
            this.loginPanel.Controls.Add(this.savePasswordCheckBox);
            this.loginPanel.Controls.Add(this.passwordTextBox);
            this.loginPanel.Controls.Add(this.userIdTextBox);
            this.loginPanel.Controls.Add(this.passwordLabel);
            this.loginPanel.Controls.Add(this.userIdLabel);
            this.loginPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginPanel.Location = new System.Drawing.Point(0, 0);
            this.loginPanel.Name = "loginPanel";
            this.loginPanel.Size = new System.Drawing.Size(399, 241);
            this.loginPanel.TabIndex = 14;
            // 
            // getTrialLicenseButton
            // 
            this.getTrialLicenseButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.getTrialLicenseButton.Location = new System.Drawing.Point(122, 176);
            this.getTrialLicenseButton.Name = "getTrialLicenseButton";
            this.getTrialLicenseButton.Size = new System.Drawing.Size(159, 23);
            this.getTrialLicenseButton.TabIndex = 9;
            this.getTrialLicenseButton.Text = "Obtain Trial License";
            this.getTrialLicenseButton.UseVisualStyleBackColor = true;
            this.getTrialLicenseButton.Click += new System.EventHandler(this.getTrialLicenseButton_Click);
            // 
            // loginButton
            // 
            this.loginButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.loginButton.Location = new System.Drawing.Point(166, 208);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new System.Drawing.Size(75, 23);
            this.loginButton.TabIndex = 6;
            this.loginButton.Text = "Log In";
            this.loginButton.UseVisualStyleBackColor = true;
            this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
            // 
            // loginAutomaticallyCheckBox
            // 
            this.loginAutomaticallyCheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.loginAutomaticallyCheckBox.AutoSize = true;
            this.loginAutomaticallyCheckBox.Location = new System.Drawing.Point(122, 150);
            this.loginAutomaticallyCheckBox.Name = "loginAutomaticallyCheckBox";
            this.loginAutomaticallyCheckBox.Size = new System.Drawing.Size(119, 17);
            this.loginAutomaticallyCheckBox.TabIndex = 5;
            this.loginAutomaticallyCheckBox.Text = "Log in automatically";
            this.loginAutomaticallyCheckBox.UseVisualStyleBackColor = true;
            // 
            // savePasswordCheckBox
            // 
            this.savePasswordCheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.savePasswordCheckBox.AutoSize = true;
            this.savePasswordCheckBox.Location = new System.Drawing.Point(122, 124);
            this.savePasswordCheckBox.Name = "savePasswordCheckBox";
            this.savePasswordCheckBox.Size = new System.Drawing.Size(164, 17);
            this.savePasswordCheckBox.TabIndex = 4;
            this.savePasswordCheckBox.Text = "Remember my ID & password";
            this.savePasswordCheckBox.UseMnemonic = false;
            this.savePasswordCheckBox.UseVisualStyleBackColor = true;
            this.savePasswordCheckBox.CheckedChanged += new System.EventHandler(this.savePasswordCheckBox_CheckedChanged);
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.passwordTextBox.Location = new System.Drawing.Point(122, 95);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(159, 20);
            this.passwordTextBox.TabIndex = 3;
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.passwordTextBox_Validating);
            // 
            // userIdTextBox
            // 
            this.userIdTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.userIdTextBox.Location = new System.Drawing.Point(122, 44);
            this.userIdTextBox.Name = "userIdTextBox";
            this.userIdTextBox.Size = new System.Drawing.Size(159, 20);
            this.userIdTextBox.TabIndex = 2;
            this.userIdTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.userIdTextBox_Validating);
            // 
            // passwordLabel
            // 
            this.passwordLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(119, 73);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(56, 13);
            this.passwordLabel.TabIndex = 1;
            this.passwordLabel.Text = "Password:";
            this.passwordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // userIdLabel
            // 
            this.userIdLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.userIdLabel.AutoSize = true;
            this.userIdLabel.Location = new System.Drawing.Point(119, 22);
            this.userIdLabel.Name = "userIdLabel";
            this.userIdLabel.Size = new System.Drawing.Size(46, 13);
            this.userIdLabel.TabIndex = 0;
            this.userIdLabel.Text = "User ID:";
            this.userIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.Controls.Add(this.contentPanel);
            this.mainPanel.Controls.Add(this.loginPanel);
            this.mainPanel.Location = new System.Drawing.Point(0, 99);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(399, 241);
            this.mainPanel.TabIndex = 15;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tabControl);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(399, 241);
            this.contentPanel.TabIndex = 15;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tablesTabPage);
            this.tabControl.Controls.Add(this.infoTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ItemSize = new System.Drawing.Size(198, 18);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(399, 241);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.TabIndex = 15;
            // 
            // tablesTabPage
            // 
            this.tablesTabPage.Controls.Add(this.tablesCheckedListBox);
            this.tablesTabPage.Location = new System.Drawing.Point(4, 22);
            this.tablesTabPage.Name = "tablesTabPage";
            this.tablesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.tablesTabPage.Size = new System.Drawing.Size(391, 215);
            this.tablesTabPage.TabIndex = 0;
            this.tablesTabPage.Text = "Tables";
            this.tablesTabPage.UseVisualStyleBackColor = true;
            // 
            // tablesCheckedListBox
            // 
            this.tablesCheckedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablesCheckedListBox.FormattingEnabled = true;
            this.tablesCheckedListBox.IntegralHeight = false;
            this.tablesCheckedListBox.Location = new System.Drawing.Point(3, 3);
            this.tablesCheckedListBox.Name = "tablesCheckedListBox";
            this.tablesCheckedListBox.Size = new System.Drawing.Size(385, 209);
            this.tablesCheckedListBox.TabIndex = 0;
            this.tablesCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.tablesCheckedListBox_ItemCheck);
            // 
            // infoTabPage
            // 
            this.infoTabPage.Controls.Add(this.tableLayoutPanel);
            this.infoTabPage.Location = new System.Drawing.Point(4, 22);
            this.infoTabPage.Name = "infoTabPage";
            this.infoTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.infoTabPage.Size = new System.Drawing.Size(391, 215);
            this.infoTabPage.TabIndex = 1;
            this.infoTabPage.Text = "Info";
            this.infoTabPage.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Controls.Add(this.bottomLabel, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.systrayPictureBox, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.middleLabel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.topLabel, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(385, 209);
            this.tableLayoutPanel.TabIndex = 12;
            // 
            // bottomLabel
            // 
            this.bottomLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bottomLabel.Location = new System.Drawing.Point(12, 165);
            this.bottomLabel.Name = "bottomLabel";
            this.bottomLabel.Size = new System.Drawing.Size(361, 34);
            this.bottomLabel.TabIndex = 2;
            this.bottomLabel.Text = "To quit DraveZa, choose ‘Exit’ from the user menu or right click on the DraveZa taskbar icon and select exit. ";
            // 
            // systrayPictureBox
            // 
            this.systrayPictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.systrayPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("systrayPictureBox.Image")));
            this.systrayPictureBox.Location = new System.Drawing.Point(43, 120);
            this.systrayPictureBox.Name = "systrayPictureBox";
            this.systrayPictureBox.Size = new System.Drawing.Size(298, 28);
            this.systrayPictureBox.TabIndex = 10;
            this.systrayPictureBox.TabStop = false;
            // 
            // middleLabel
            // 
            this.middleLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.middleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.middleLabel.Location = new System.Drawing.Point(12, 72);
            this.middleLabel.Name = "middleLabel";
            this.middleLabel.Size = new System.Drawing.Size(361, 32);
            this.middleLabel.TabIndex = 0;
            this.middleLabel.Text = "Even if you close this window, DraveZa will continue to run in your taskbar and auto attach again when a new poker table is launched. ";
            // 
            // topLabel
            // 
            this.topLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.topLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.topLabel.Location = new System.Drawing.Point(7, 0);
            this.topLabel.Name = "topLabel";
            this.topLabel.Size = new System.Drawing.Size(370, 54);
            this.topLabel.TabIndex = 1;
            this.topLabel.Text = "DraveZa will automatically attach itself to the poker table when you sit down at a multi table tournament (MTT) or a sit and go tournament (SNG).";
            // 
            // notifyIconContextMenuStrip
            // 
            this.notifyIconContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.notifyIconContextMenuStrip.Name = "notifyIconContextMenuStrip";
            this.notifyIconContextMenuStrip.Size = new System.Drawing.Size(93, 26);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // restoreTimer
            // 
            this.restoreTimer.Enabled = true;
            this.restoreTimer.Tick += new System.EventHandler(this.restoreTimer_Tick);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.notifyIconContextMenuStrip;
            this.notifyIcon.Text = "DraveZa";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // bottomWebBrowser
            // 
            this.bottomWebBrowser.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.bottomWebBrowser.Location = new System.Drawing.Point(79, 350);
            this.bottomWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.bottomWebBrowser.Name = "bottomWebBrowser";
            this.bottomWebBrowser.Size = new System.Drawing.Size(246, 72);
            this.bottomWebBrowser.TabIndex = 16;
            // 
            // tableScanTimer
            // 
            this.tableScanTimer.Interval = 3000;
            this.tableScanTimer.Tick += new System.EventHandler(this.tableScanTimer_Tick);
            // 
            // DraveZaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(399, 433);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.bottomWebBrowser);
            this.Controls.Add(this.titlePictureBox);
            this.Controls.Add(this.mainMenuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(405, 465);
            this.Name = "DraveZaForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Poker Calculator  Pro";
            this.Load += new System.EventHandler(this.DraveZaForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DraveZaForm_FormClosing);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.titlePictureBox)).EndInit();
            this.loginPanel.ResumeLayout(false);
            this.loginPanel.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tablesTabPage.ResumeLayout(false);
            this.infoTabPage.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.systrayPictureBox)).EndInit();
            this.notifyIconContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.PictureBox titlePictureBox;
        private System.Windows.Forms.Panel loginPanel;
        private System.Windows.Forms.Button getTrialLicenseButton;
        private System.Windows.Forms.Button loginButton;
        private System.Windows.Forms.CheckBox loginAutomaticallyCheckBox;
        private System.Windows.Forms.CheckBox savePasswordCheckBox;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.TextBox userIdTextBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label userIdLabel;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Label bottomLabel;
        private System.Windows.Forms.Label topLabel;
        private System.Windows.Forms.Label middleLabel;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separatorFileMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpTopicsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestAFeatureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fAQToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutDraveZaToolStripMenuItem;
        private System.Windows.Forms.PictureBox systrayPictureBox;
        private System.Windows.Forms.ContextMenuStrip notifyIconContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Timer restoreTimer;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.WebBrowser bottomWebBrowser;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tablesTabPage;
        private System.Windows.Forms.TabPage infoTabPage;
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Timer tableScanTimer;
        private System.Windows.Forms.CheckedListBox tablesCheckedListBox;
        private System.Windows.Forms.ToolStripMenuItem gameProfileSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoLoadProfileSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tableTypeSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playerTypeSettingsToolStripMenuItem;
    }
}
