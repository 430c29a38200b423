/*
 * Shows a Bluffing object in a WinForms user control and edits it in place. The Bluffing setter
 * pushes the object's values into the controls while isInSetData is true. Each control's change
 * handler writes its new value straight back into the object, but only raises ControlDataModified
 * when the change did not come from that load. The condition grid holds its own items, which the
 * getter copies back into the object before returning it. When table type settings change, the
 * grid is rebuilt around the same data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PokerProfile.Data;
using PokerProfileBuilder.UI.ProfileBluffingConditionGrid;
using PokerProfileBuilder.UI.StatusBox;
using PokerProfile.Data.TableTypes;
using PokerProfile.Types;
using PokerProfileBuilder.Properties;


namespace PokerProfileBuilder.UI
{
    public class ProfileBluffingView : System.Windows.Forms.UserControl
    {
        #region Events ---------------------------------------------------------

        /// <summary>
        /// Raised for user edits in the controls and for every GridDataModified from the condition
        /// grid; control changes caused by assigning Bluffing do not raise it.
        /// </summary>
        public event EventHandler ControlDataModified;

        #endregion

        #region Properties -----------------------------------------------------

        /// <summary>
        /// The getter hands back the same instance the controls have been editing, after merging in
        /// the grid's items. It therefore expects a Bluffing to have been assigned before it is
        /// read. The setter raises isInSetData around UpdateView so the handlers fired by the
        /// assignments stay silent.
        /// </summary>
        public Bluffing Bluffing
        {
            get 
            { 
                UpdateBluffingItems();
                return bluffing;
            }
            set 
            { 
                isInSetData = true; 
                bluffing = value; 
                UpdateView();
                isInSetData = false;
            }
        }

        #endregion

        #region Construction/Destruction ---------------------------------------

        public ProfileBluffingView()
        {
            // Необходимо для поддержки конструктора форм Windows.Forms
            InitializeComponent();

            // When the status box reports an abort, Init is skipped. The labels then keep their
            // designer text, the three combo boxes stay empty, and no TableTypeSettingsChanged
            // handler is attached.
            if (StatusBoxController.Instance.IsAborted == false)
            {
                Init();
            }
    
        }

        private void Init()
        {
            labelMaxPlayers.Text = Resources.string_profile_bluffingview_labelmaxplayers_text;
            labelFollowCaption.Text = Resources.string_profile_bluffingview_labelfollowcaption_text;
            
            
            labelPreflopBetting.Text = Resources.string_profile_bluffingview_labelpreflopbetting_text;
            labelFlopBetting.Text = Resources.string_profile_bluffingview_labelflopbetting_text;
            labelTurnBetting.Text = Resources.string_profile_bluffingview_labelturnbetting_text;
            labelPreflopBettingMaxOpponents.Text = Resources.string_profile_bluffingview_labelbettingmaxopponents_text;
            labelFlopBettingMaxOpponents.Text = Resources.string_profile_bluffingview_labelbettingmaxopponents_text;
            labelTurnBettingMaxOpponents.Text = Resources.string_profile_bluffingview_labelbettingmaxopponents_text;

            // UpdateView picks an entry by Bet / 5, so each entry's position in this list must
            // match that division. For example, a Bet of 25 selects index 5.
            foreach (PercentageDecorator pd in PercentageDecorator.GetPercentagesList())
            {
                comboBoxPreflopBetting.Items.Add(pd);
                comboBoxFlopBetting.Items.Add(pd);
                comboBoxTurnBetting.Items.Add(pd);
            }


            // Removed again in Dispose, so the static factory does not keep the view alive.
            TableTypesSettingsFactory.TableTypeSettingsChanged += new TableTypeSettingsChangedEventHandler(tableTypeSettings_Changed);
            StatusBoxController.Instance.AutoProgressBarrier += 10;
            
        }

        /// <summary>
        /// The removal uses a new delegate instance, which still detaches the handler because
        /// delegates compare equal by target and method. If Init was skipped, the removal has no
        /// effect.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                TableTypesSettingsFactory.TableTypeSettingsChanged -= new TableTypeSettingsChangedEventHandler(tableTypeSettings_Changed);
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		#endregion


        #region Methods --------------------------------------------------------

        /// <summary>
        /// Each NumericUpDown gets a Maximum of 9; the decimal built from {9,0,0,0} is 9, and the
        /// minimum stays at its default of 0. The change handlers are wired here, so they also run
        /// when UpdateView assigns values.
        /// </summary>
        private void InitializeComponent()
        {
        	this.labelMaxPlayers = new System.Windows.Forms.Label();
        	this.numericUpDownMaxPlayers = new System.Windows.Forms.NumericUpDown();
        	this.bluffingConditionGrid = new PokerProfileBuilder.UI.ProfileBluffingConditionGrid.ProfileBluffingConditionGrid();
        	this.label1 = new System.Windows.Forms.Label();
        	this.labelFollowCaption = new System.Windows.Forms.Label();
        	this.labelPreflopBetting = new System.Windows.Forms.Label();
        	this.comboBoxPreflopBetting = new System.Windows.Forms.ComboBox();
        	this.labelPreflopBettingMaxOpponents = new System.Windows.Forms.Label();
        	this.numericUpDownPreflopBetting = new System.Windows.Forms.NumericUpDown();
        	this.numericUpDownFlopBetting = new System.Windows.Forms.NumericUpDown();
        	this.labelFlopBettingMaxOpponents = new System.Windows.Forms.Label();
        	this.comboBoxFlopBetting = new System.Windows.Forms.ComboBox();
        	this.labelFlopBetting = new System.Windows.Forms.Label();
        	this.numericUpDownTurnBetting = new System.Windows.Forms.NumericUpDown();
        	this.labelTurnBettingMaxOpponents = new System.Windows.Forms.Label();
        	this.comboBoxTurnBetting = new System.Windows.Forms.ComboBox();
        	this.labelTurnBetting = new System.Windows.Forms.Label();
        	this.label2 = new System.Windows.Forms.Label();
        	this.profileTableTypeSettingsView1 = new ProfileTableTypeSettingsView();
        	((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxPlayers)).BeginInit();
        	((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreflopBetting)).BeginInit();
        	((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlopBetting)).BeginInit();
        	((System.ComponentModel.ISupportInitialize)(this.numericUpDownTurnBetting)).BeginInit();
        	this.SuspendLayout();
        	// 
        	// labelMaxPlayers
        	// 
        	this.labelMaxPlayers.Location = new System.Drawing.Point(8, 16);
        	this.labelMaxPlayers.Name = "labelMaxPlayers";
        	this.labelMaxPlayers.Size = new System.Drawing.Size(248, 23);
        	this.labelMaxPlayers.TabIndex = 0;
        	this.labelMaxPlayers.Text = "label1";
        	// 
        	// numericUpDownMaxPlayers
        	// 
        	this.numericUpDownMaxPlayers.Location = new System.Drawing.Point(264, 16);
        	this.numericUpDownMaxPlayers.Maximum = new decimal(new int[] {
        	        	9,
        	        	0,
        	        	0,
        	        	0});
        	this.numericUpDownMaxPlayers.Name = "numericUpDownMaxPlayers";
        	this.numericUpDownMaxPlayers.Size = new System.Drawing.Size(40, 20);
        	this.numericUpDownMaxPlayers.TabIndex = 1;
        	this.numericUpDownMaxPlayers.ValueChanged += new System.EventHandler(this.numericUpDownMaxPlayers_ValueChanged);
        	// 
        	// bluffingConditionGrid
        	// 
        	this.bluffingConditionGrid.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        				| (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
        	this.bluffingConditionGrid.BluffingItems = null;
        	this.bluffingConditionGrid.Location = new System.Drawing.Point(8, 72);
        	this.bluffingConditionGrid.Name = "bluffingConditionGrid";
        	this.bluffingConditionGrid.Size = new System.Drawing.Size(715, 182);
        	this.bluffingConditionGrid.TabIndex = 2;
        	this.bluffingConditionGrid.GridDataModified += new System.EventHandler(this.bluffingConditionGrid_GridDataModified);
        	// 
        	// label1
        	// 
        	this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
        				| System.Windows.Forms.AnchorStyles.Right)));
        	this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        	this.label1.Location = new System.Drawing.Point(8, 272);
        	this.label1.Name = "label1";
        	this.label1.Size = new System.Drawing.Size(714, 2);
        	this.label1.TabIndex = 3;
        	// 
        	// labelFollowCaption
        	// 
        	this.labelFollowCaption.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
        	this.labelFollowCaption.Location = new System.Drawing.Point(8, 288);
        	this.labelFollowCaption.Name = "labelFollowCaption";
        	this.labelFollowCaption.Size = new System.Drawing.Size(384, 23);
        	this.labelFollowCaption.TabIndex = 4;
        	this.labelFollowCaption.Text = "label2";
        	// 
        	// labelPreflopBetting
        	// 
        	this.labelPreflopBetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        	this.labelPreflopBetting.Location = new System.Drawing.Point(8, 328);
        	this.labelPreflopBetting.Name = "labelPreflopBetting";
        	this.labelPreflopBetting.Size = new System.Drawing.Size(304, 23);
        	this.labelPreflopBetting.TabIndex = 5;
        	this.labelPreflopBetting.Text = "label2";
        	// 
        	// comboBoxPreflopBetting
        	// 
        	this.comboBoxPreflopBetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        	this.comboBoxPreflopBetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.comboBoxPreflopBetting.Location = new System.Drawing.Point(320, 328);
        	this.comboBoxPreflopBetting.Name = "comboBoxPreflopBetting";
        	this.comboBoxPreflopBetting.Size = new System.Drawing.Size(72, 21);
        	this.comboBoxPreflopBetting.TabIndex = 6;
        	this.comboBoxPreflopBetting.SelectedIndexChanged += new System.EventHandler(this.comboBoxPreflopBetting_SelectedIndexChanged);
        	// 
        	// labelPreflopBettingMaxOpponents
        	// 
        	this.labelPreflopBettingMaxOpponents.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
        	this.labelPreflopBettingMaxOpponents.Location = new System.Drawing.Point(496, 328);
        	this.labelPreflopBettingMaxOpponents.Name = "labelPreflopBettingMaxOpponents";
        	this.labelPreflopBettingMaxOpponents.Size = new System.Drawing.Size(128, 23);
        	this.labelPreflopBettingMaxOpponents.TabIndex = 7;
        	this.labelPreflopBettingMaxOpponents.Text = "label2";
        	// 
        	// numericUpDownPreflopBetting
        	// 
        	this.numericUpDownPreflopBetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        	this.numericUpDownPreflopBetting.Location = new System.Drawing.Point(624, 328);
        	this.numericUpDownPreflopBetting.Maximum = new decimal(new int[] {
        	        	9,
        	        	0,
        	        	0,
        	        	0});
        	this.numericUpDownPreflopBetting.Name = "numericUpDownPreflopBetting";
        	this.numericUpDownPreflopBetting.Size = new System.Drawing.Size(40, 20);
        	this.numericUpDownPreflopBetting.TabIndex = 8;
        	this.numericUpDownPreflopBetting.ValueChanged += new System.EventHandler(this.numericUpDownPreflopBetting_ValueChanged);
        	// 
        	// numericUpDownFlopBetting
        	// 
        	this.numericUpDownFlopBetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        	this.numericUpDownFlopBetting.Location = new System.Drawing.Point(624, 368);
        	this.numericUpDownFlopBetting.Maximum = new decimal(new int[] {
        	        	9,
        	        	0,
        	        	0,
        	        	0});
        	this.numericUpDownFlopBetting.Name = "numericUpDownFlopBetting";
        	this.numericUpDownFlopBetting.Size = new System.Drawing.Size(40, 20);
        	this.numericUpDownFlopBetting.TabIndex = 12;
        	this.numericUpDownFlopBetting.ValueChanged += new System.EventHandler(this.numericUpDownFlopBetting_ValueChanged);
        	// 
        	// labelFlopBettingMaxOpponents
        	// 
        	this.labelFlopBettingMaxOpponents.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
        	this.labelFlopBettingMaxOpponents.Location = new System.Drawing.Point(496, 368);
        	this.labelFlopBettingMaxOpponents.Name = "labelFlopBettingMaxOpponents";
        	this.labelFlopBettingMaxOpponents.Size = new System.Drawing.Size(128, 23);
        	this.labelFlopBettingMaxOpponents.TabIndex = 11;
        	this.labelFlopBettingMaxOpponents.Text = "label2";
        	// 
        	// comboBoxFlopBetting
        	// 
        	this.comboBoxFlopBetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        	this.comboBoxFlopBetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.comboBoxFlopBetting.Location = new System.Drawing.Point(320, 368);
        	this.comboBoxFlopBetting.Name = "comboBoxFlopBetting";
        	this.comboBoxFlopBetting.Size = new System.Drawing.Size(72, 21);
        	this.comboBoxFlopBetting.TabIndex = 10;
        	this.comboBoxFlopBetting.SelectedIndexChanged += new System.EventHandler(this.comboBoxFlopBetting_SelectedIndexChanged);
        	// 
        	// labelFlopBetting
        	// 
        	this.labelFlopBetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        	this.labelFlopBetting.Location = new System.Drawing.Point(8, 368);
        	this.labelFlopBetting.Name = "labelFlopBetting";
        	this.labelFlopBetting.Size = new System.Drawing.Size(304, 23);
        	this.labelFlopBetting.TabIndex = 9;
        	this.labelFlopBetting.Text = "label2";
        	// 
        	// numericUpDownTurnBetting
        	// 
        	this.numericUpDownTurnBetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        	this.numericUpDownTurnBetting.Location = new System.Drawing.Point(624, 408);
        	this.numericUpDownTurnBetting.Maximum = new decimal(new int[] {
        	        	9,
        	        	0,
        	        	0,
        	        	0});
        	this.numericUpDownTurnBetting.Name = "numericUpDownTurnBetting";
        	this.numericUpDownTurnBetting.Size = new System.Drawing.Size(40, 20);
        	this.numericUpDownTurnBetting.TabIndex = 16;
        	this.numericUpDownTurnBetting.ValueChanged += new System.EventHandler(this.numericUpDownTurnBetting_ValueChanged);
        	// 
        	// labelTurnBettingMaxOpponents
        	// 
        	this.labelTurnBettingMaxOpponents.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
        	this.labelTurnBettingMaxOpponents.Location = new System.Drawing.Point(496, 408);
        	this.labelTurnBettingMaxOpponents.Name = "labelTurnBettingMaxOpponents";
        	this.labelTurnBettingMaxOpponents.Size = new System.Drawing.Size(128, 23);
        	this.labelTurnBettingMaxOpponents.TabIndex = 15;
        	this.labelTurnBettingMaxOpponents.Text = "label2";
        	// 
        	// comboBoxTurnBetting
        	// 
        	this.comboBoxTurnBetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        	this.comboBoxTurnBetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.comboBoxTurnBetting.Location = new System.Drawing.Point(320, 408);
        	this.comboBoxTurnBetting.Name = "comboBoxTurnBetting";
        	this.comboBoxTurnBetting.Size = new System.Drawing.Size(72, 21);
        	this.comboBoxTurnBetting.TabIndex = 14;
        	this.comboBoxTurnBetting.SelectedIndexChanged += new System.EventHandler(this.comboBoxTurnBetting_SelectedIndexChanged);
        	// 
        	// labelTurnBetting
        	// 
        	this.labelTurnBetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        	this.labelTurnBetting.Location = new System.Drawing.Point(8, 408);
        	this.labelTurnBetting.Name = "labelTurnBetting";
        	this.labelTurnBetting.Size = new System.Drawing.Size(304, 23);
        	this.labelTurnBetting.TabIndex = 13;
        	this.labelTurnBetting.Text = "label2";
        	// 
        	// label2
        	// 
        	this.label2.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
        	this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        	this.label2.Location = new System.Drawing.Point(8, 56);
        	this.label2.Name = "label2";
        	this.label2.Size = new System.Drawing.Size(715, 2);
        	this.label2.TabIndex = 17;
        	// 
        	// profileTableTypeSettingsView1
        	// 
        	this.profileTableTypeSettingsView1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        	this.profileTableTypeSettingsView1.Location = new System.Drawing.Point(322, 6);
        	this.profileTableTypeSettingsView1.Name = "profileTableTypeSettingsView1";
        	this.profileTableTypeSettingsView1.Size = new System.Drawing.Size(400, 40);
        	this.profileTableTypeSettingsView1.TabIndex = 18;
        	// 
        	// ProfileBluffingView
        	// 
        	this.Controls.Add(this.profileTableTypeSettingsView1);
        	this.Controls.Add(this.label2);
        	this.Controls.Add(this.numericUpDownTurnBetting);
        	this.Controls.Add(this.labelTurnBettingMaxOpponents);
        	this.Controls.Add(this.comboBoxTurnBetting);
        	this.Controls.Add(this.labelTurnBetting);
        	this.Controls.Add(this.numericUpDownFlopBetting);
        	this.Controls.Add(this.labelFlopBettingMaxOpponents);
        	this.Controls.Add(this.comboBoxFlopBetting);
        	this.Controls.Add(this.labelFlopBetting);
        	this.Controls.Add(this.numericUpDownPreflopBetting);
        	this.Controls.Add(this.labelPreflopBettingMaxOpponents);
        	this.Controls.Add(this.comboBoxPreflopBetting);
        	this.Controls.Add(this.labelPreflopBetting);
        	this.Controls.Add(this.labelFollowCaption);
        	this.Controls.Add(this.label1);
        	this.Controls.Add(this.bluffingConditionGrid);
        	this.Controls.Add(this.numericUpDownMaxPlayers);
        	this.Controls.Add(this.labelMaxPlayers);
        	this.Name = "ProfileBluffingView";
        	this.Size = new System.Drawing.Size(730, 486);
        	((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxPlayers)).EndInit();
        	((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreflopBetting)).EndInit();
        	((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlopBetting)).EndInit();
        	((System.ComponentModel.ISupportInitialize)(this.numericUpDownTurnBetting)).EndInit();
        	this.ResumeLayout(false);
        }




        /// <summary>
        /// A null bluffing leaves every control as it is. Each assignment below fires its control's
        /// handler, which writes the same value back into bluffing.
        /// </summary>
        private void UpdateView()
        {
            if (bluffing != null)
            {
                // NumericUpDown throws ArgumentOutOfRangeException for a value outside 0 to 9.
                numericUpDownMaxPlayers.Value = bluffing.MaxPlayers;

                // The combo boxes are empty when Init was skipped, and setting SelectedIndex on an
                // empty list would throw.
                if (comboBoxPreflopBetting.Items.Count != 0)
                {
                    // Integer division maps a bet to an entry. For example, a Bet of 37 gives 37 /
                    // 5 = 7, which selects the eighth entry.
                    comboBoxPreflopBetting.SelectedIndex = bluffing.BettingItems[BettingAgainTypes.Preflop].Bet / 5;
                }
                
                if (comboBoxFlopBetting.Items.Count != 0)
                {
                    comboBoxFlopBetting.SelectedIndex = bluffing.BettingItems[BettingAgainTypes.Flop].Bet / 5;
                }

                if (comboBoxTurnBetting.Items.Count != 0)
                {
                    comboBoxTurnBetting.SelectedIndex = bluffing.BettingItems[BettingAgainTypes.Turn].Bet / 5;
                }
                
                

                numericUpDownPreflopBetting.Value = bluffing.BettingItems[BettingAgainTypes.Preflop].MaxOpponents;
                numericUpDownFlopBetting.Value = bluffing.BettingItems[BettingAgainTypes.Flop].MaxOpponents;
                numericUpDownTurnBetting.Value = bluffing.BettingItems[BettingAgainTypes.Turn].MaxOpponents;

                // From here on, the grid edits these items and UpdateBluffingItems copies its
                // entries back.
                bluffingConditionGrid.BluffingItems = bluffing.BluffingItems;
            }
        }

        /// <summary>
        /// Walks the enum by incrementing it from Weakness to Turn. It relies on those members
        /// being contiguous; a member outside that range is never copied. Both bluffing and the
        /// grid's BluffingItems must be set.
        /// </summary>
        private void UpdateBluffingItems()
        {
            for (BluffingTypes bluffingType = BluffingTypes.Weakness;
                bluffingType <= BluffingTypes.Turn;
                bluffingType++)
            {
                bluffing.BluffingItems[bluffingType] = bluffingConditionGrid.BluffingItems[bluffingType];
            }
        }

        #endregion


        #region Event handlers

        private void numericUpDownMaxPlayers_ValueChanged(object sender, System.EventArgs e)
        {
            // The value is written even while isInSetData is true; only the notification is
            // suppressed.
            bluffing.MaxPlayers = (int)numericUpDownMaxPlayers.Value;

            if (isInSetData == false)
            {
                OnControlDataModified(new System.EventArgs());
            }
        }

        private void comboBoxPreflopBetting_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The selected PercentageDecorator's Value becomes the stored bet, which is the
            // reverse of the Bet / 5 mapping in UpdateView.
            PercentageDecorator pd = (PercentageDecorator)comboBoxPreflopBetting.SelectedItem;
            bluffing.BettingItems[BettingAgainTypes.Preflop].Bet = pd.Value;

            if (isInSetData == false)
            {
                OnControlDataModified(new System.EventArgs());
            }
        }

        private void comboBoxFlopBetting_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            PercentageDecorator pd = (PercentageDecorator)comboBoxFlopBetting.SelectedItem;
            bluffing.BettingItems[BettingAgainTypes.Flop].Bet = pd.Value;

            if (isInSetData == false)
            {
                OnControlDataModified(new System.EventArgs());
            }
        }

        private void comboBoxTurnBetting_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            PercentageDecorator pd = (PercentageDecorator)comboBoxTurnBetting.SelectedItem;
            bluffing.BettingItems[BettingAgainTypes.Turn].Bet = pd.Value;

            if (isInSetData == false)
            {
                OnControlDataModified(new System.EventArgs());
            }
        }

        private void numericUpDownPreflopBetting_ValueChanged(object sender, System.EventArgs e)
        {
            bluffing.BettingItems[BettingAgainTypes.Preflop].MaxOpponents = (int)numericUpDownPreflopBetting.Value;

            if (isInSetData == false)
            {
                OnControlDataModified(new System.EventArgs());
            }
        }

        private void numericUpDownFlopBetting_ValueChanged(object sender, System.EventArgs e)
        {
            bluffing.BettingItems[BettingAgainTypes.Flop].MaxOpponents = (int)numericUpDownFlopBetting.Value;

            if (isInSetData == false)
            {
                OnControlDataModified(new System.EventArgs());
            }
        }

        private void numericUpDownTurnBetting_ValueChanged(object sender, System.EventArgs e)
        {
            bluffing.BettingItems[BettingAgainTypes.Turn].MaxOpponents = (int)numericUpDownTurnBetting.Value;

            if (isInSetData == false)
            {
                OnControlDataModified(new System.EventArgs());
            }
        }

        /// <summary>
        /// Replaces the grid with a fresh instance rather than updating it in place. The old grid's
        /// edits are saved into bluffing before it is disposed, then reloaded into the new grid.
        /// With no Bluffing assigned, the old grid stays.
        /// </summary>
        private void tableTypeSettings_Changed(object sender, EventArgs e)
        {
            if (bluffing != null)
            {
                // The grid is anchored on all four sides, so its current size can differ from the
                // designer size. The new grid takes over the current one.
                Size size = bluffingConditionGrid.Size;

                // This must run before Dispose, or the user's unsaved grid edits would be lost.
                UpdateBluffingItems();

                Controls.Remove(bluffingConditionGrid);
                bluffingConditionGrid.Dispose();

                bluffingConditionGrid = new ProfileBluffingConditionGrid.ProfileBluffingConditionGrid();
                bluffingConditionGrid.Anchor =
                    ((((System.Windows.Forms.AnchorStyles.Top |
                    System.Windows.Forms.AnchorStyles.Bottom) |
                    System.Windows.Forms.AnchorStyles.Left) |
                    System.Windows.Forms.AnchorStyles.Right));
                bluffingConditionGrid.BluffingItems = null;
                bluffingConditionGrid.Location = new System.Drawing.Point(8, 72);
                bluffingConditionGrid.Name = "bluffingConditionGrid";
                bluffingConditionGrid.Size = size;
                bluffingConditionGrid.TabIndex = 2;
                bluffingConditionGrid.GridDataModified += new System.EventHandler(this.bluffingConditionGrid_GridDataModified);

                Controls.Add(bluffingConditionGrid);

                // Loads the data only after the grid is configured and added to Controls, matching
                // the order used by InitializeComponent and UpdateView.
                bluffingConditionGrid.BluffingItems = bluffing.BluffingItems;
            }
        }

        /// <summary>
        /// This is virtual so a derived control can intercept or add to the notification.
        /// </summary>
        protected virtual void OnControlDataModified(System.EventArgs e)
        {
            if (ControlDataModified != null)
            {
                ControlDataModified(this, e);
            }
        }

        /// <summary>
        /// Forwarded regardless of isInSetData.
        /// </summary>
        private void bluffingConditionGrid_GridDataModified(object sender, EventArgs e)
        {
            OnControlDataModified(new System.EventArgs());
        }
        #endregion


        #region Fields ---------------------------------------------------------

        private Label labelMaxPlayers;
        private NumericUpDown numericUpDownMaxPlayers;
        private Label label1;
        private Label labelFollowCaption;
        private Label labelPreflopBetting;
        private ComboBox comboBoxPreflopBetting;
        private Label labelPreflopBettingMaxOpponents;
        private NumericUpDown numericUpDownPreflopBetting;
        private NumericUpDown numericUpDownFlopBetting;
        private Label labelFlopBettingMaxOpponents;
        private ComboBox comboBoxFlopBetting;
        private Label labelFlopBetting;
        private NumericUpDown numericUpDownTurnBetting;
        private Label labelTurnBettingMaxOpponents;
        private ComboBox comboBoxTurnBetting;
        private Label labelTurnBetting;
        private Label label2;

        /// <summary>
        /// Edited in place by every handler; it is null until the Bluffing setter is used.
        /// </summary>
        private Bluffing bluffing;
        private ProfileBluffingConditionGrid.ProfileBluffingConditionGrid bluffingConditionGrid;
        
        /// <summary>
        /// True only while the Bluffing setter runs UpdateView.
        /// </summary>
        bool isInSetData;


        private ProfileTableTypeSettingsView profileTableTypeSettingsView1;

        private System.ComponentModel.Container components;
        #endregion

    }
}
