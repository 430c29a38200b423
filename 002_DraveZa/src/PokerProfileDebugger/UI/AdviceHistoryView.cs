/*
 * Shows advice entries in a details list view: row 0 holds the current entry in blue, and rows 1
 * onward hold the history entries in order. The constructor creates its own AdviceHistory and
 * subscribes to its two events. A full-history change rewrites every row through UpdateView. A
 * current-item change rewrites only row 0. The context menu, keyboard shortcuts and item drag all
 * build their text from the selected rows through SelectedText, and Clear All or Delete empties
 * both the list and the history.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace DraveZa.PokerProfileDebugger.UI
{
    /// <summary>
    /// Advice history control.
    /// </summary>
    public class AdviceHistoryView : UserControl
    {
        #region Sub controls
        
        private System.Windows.Forms.Label labelAdviceHistory;
        private System.Windows.Forms.ListView listViewAdviceHistory;
        private System.Windows.Forms.ColumnHeader columnHeaderRound;
        private System.Windows.Forms.ColumnHeader columnHeaderPlayerCards;
        private System.Windows.Forms.ColumnHeader columnHeaderBoardCards;
        private System.Windows.Forms.ColumnHeader columnHeaderPosition;
        private System.Windows.Forms.ColumnHeader columnHeaderPotState;
        private System.Windows.Forms.ColumnHeader columnHeaderPlayersCount;
        private System.Windows.Forms.ColumnHeader columnHeaderTableType;
        private System.Windows.Forms.ColumnHeader columnHeaderAdvice;
        private System.Windows.Forms.ColumnHeader columnHeaderAdviceType;
        private System.Windows.Forms.ColumnHeader columnHeaderRule;
        private System.Windows.Forms.ColumnHeader columnHeaderProfile;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem menuItemCopy;
        private System.Windows.Forms.MenuItem menuItemClearAll;
        /// <summary>
        /// Separator item, shown as a divider line because its text is "-", between Copy and Clear
        /// All.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.ColumnHeader columnHeaderCallersInPot;
        private System.Windows.Forms.ColumnHeader columnHeaderBigBlind;
        private System.Windows.Forms.ColumnHeader columnHeaderPot;
        private System.Windows.Forms.ColumnHeader columnHeaderBet;
        private System.Windows.Forms.ColumnHeader columnHeaderPlayerStack;
        private System.Windows.Forms.ColumnHeader columnHeaderPackageRule;
        private System.Windows.Forms.ColumnHeader columnHeaderAdvisedBet;
        private System.Windows.Forms.ColumnHeader columnHeaderPotPlayersCount;
        private System.Windows.Forms.ColumnHeader columnHeaderPotOdds;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region AdviceHistory
        // Advice history.        
        private Data.AdviceHistory adviceHistory;    
        /// <summary>
        /// Advice history.
        /// </summary>
        public DraveZa.PokerProfileDebugger.Data.AdviceHistory AdviceHistory
        {
            // Returns the instance created in the constructor; this control repaints the list from
            // that instance's two events.
            get
            {
                return adviceHistory;
            }
        }
        #endregion

        public AdviceHistoryView()
        {
            // The list view must exist before any handler can run, because both handlers write
            // into listViewAdviceHistory.
            InitializeComponent();
            // Create new advice history.
            adviceHistory = new Data.AdviceHistory();
            // Subscribe for advice history changes.
            adviceHistory.AdviceHistoryChanged += new EventHandler(adviceHistory_AdviceHistoryChanged);
            // Current-entry changes take a lighter path that rewrites only row 0 and leaves the
            // history rows untouched.
            adviceHistory.CurrentAdviceItemChanged += new EventHandler(adviceHistory_CurrentAdviceItemChanged);
        }
        
        #region IDisposable
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit Dispose call, not when called
            // from the finalizer.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelAdviceHistory = new System.Windows.Forms.Label();
            this.listViewAdviceHistory = new System.Windows.Forms.ListView();
            this.columnHeaderRound = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPlayerCards = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBoardCards = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPosition = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPotState = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPlayersCount = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPotPlayersCount = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCallersInPot = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBigBlind = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPot = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBet = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPlayerStack = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPotOdds = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTableType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderProfile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderRule = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPackageRule = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAdvice = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAdvisedBet = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAdviceType = new System.Windows.Forms.ColumnHeader();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemCopy = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemClearAll = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // labelAdviceHistory
            // 
            this.labelAdviceHistory.Location = new System.Drawing.Point(8, 0);
            this.labelAdviceHistory.Name = "labelAdviceHistory";
            this.labelAdviceHistory.TabIndex = 0;
            this.labelAdviceHistory.Text = "Advice History:";
            // 
            // listViewAdviceHistory
            // 
            this.listViewAdviceHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.listViewAdviceHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                                     this.columnHeaderRound,
                                                                                                     this.columnHeaderPlayerCards,
                                                                                                     this.columnHeaderBoardCards,
                                                                                                     this.columnHeaderPosition,
                                                                                                     this.columnHeaderPotState,
                                                                                                     this.columnHeaderPlayersCount,
                                                                                                     this.columnHeaderPotPlayersCount,
                                                                                                     this.columnHeaderCallersInPot,
                                                                                                     this.columnHeaderBigBlind,
                                                                                                     this.columnHeaderPot,
                                                                                                     this.columnHeaderBet,
                                                                                                     this.columnHeaderPlayerStack,
                                                                                                     this.columnHeaderPotOdds,
                                                                                                     this.columnHeaderTableType,
                                                                                                     this.columnHeaderProfile,
                                                                                                     this.columnHeaderRule,
                                                                                                     this.columnHeaderPackageRule,
                                                                                                     this.columnHeaderAdvice,
                                                                                                     this.columnHeaderAdvisedBet,
                                                                                                     this.columnHeaderAdviceType});
            this.listViewAdviceHistory.ContextMenu = this.contextMenu;
            this.listViewAdviceHistory.FullRowSelect = true;
            this.listViewAdviceHistory.GridLines = true;
            this.listViewAdviceHistory.Location = new System.Drawing.Point(8, 24);
            this.listViewAdviceHistory.Name = "listViewAdviceHistory";
            this.listViewAdviceHistory.Size = new System.Drawing.Size(1080, 184);
            this.listViewAdviceHistory.TabIndex = 1;
            this.listViewAdviceHistory.View = System.Windows.Forms.View.Details;
            this.listViewAdviceHistory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewAdviceHistory_KeyDown);
            this.listViewAdviceHistory.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listViewAdviceHistory_ItemDrag);
            // 
            // columnHeaderRound
            // 
            this.columnHeaderRound.Text = "Round";
            this.columnHeaderRound.Width = 55;
            // 
            // columnHeaderPlayerCards
            // 
            this.columnHeaderPlayerCards.Text = "Player Cards";
            this.columnHeaderPlayerCards.Width = 79;
            // 
            // columnHeaderBoardCards
            // 
            this.columnHeaderBoardCards.Text = "Board Cards";
            this.columnHeaderBoardCards.Width = 97;
            // 
            // columnHeaderPosition
            // 
            this.columnHeaderPosition.Text = "Position";
            this.columnHeaderPosition.Width = 91;
            // 
            // columnHeaderPotState
            // 
            this.columnHeaderPotState.Text = "Pot State";
            this.columnHeaderPotState.Width = 69;
            // 
            // columnHeaderPlayersCount
            // 
            this.columnHeaderPlayersCount.Text = "Players Count";
            this.columnHeaderPlayersCount.Width = 82;
            // 
            // columnHeaderPotPlayersCount
            // 
            this.columnHeaderPotPlayersCount.Text = "Pot Players Count";
            // 
            // columnHeaderCallersInPot
            // 
            this.columnHeaderCallersInPot.Text = "Callers in pot";
            // 
            // columnHeaderBigBlind
            // 
            this.columnHeaderBigBlind.Text = "Big Blind";
            // 
            // columnHeaderPot
            // 
            this.columnHeaderPot.Text = "Pot";
            // 
            // columnHeaderBet
            // 
            this.columnHeaderBet.Text = "Bet";
            // 
            // columnHeaderPlayerStack
            // 
            this.columnHeaderPlayerStack.Text = "Player stack";
            // 
            // columnHeaderPotOdds
            // 
            this.columnHeaderPotOdds.Text = "Pot Odds";
            // 
            // columnHeaderTableType
            // 
            this.columnHeaderTableType.Text = "Table Type";
            this.columnHeaderTableType.Width = 72;
            // 
            // columnHeaderProfile
            // 
            this.columnHeaderProfile.Text = "Profile";
            this.columnHeaderProfile.Width = 85;
            // 
            // columnHeaderRule
            // 
            this.columnHeaderRule.Text = "Rule";
            this.columnHeaderRule.Width = 277;
            // 
            // columnHeaderPackageRule
            // 
            this.columnHeaderPackageRule.Text = "Package rule";
            this.columnHeaderPackageRule.Width = 122;
            // 
            // columnHeaderAdvice
            // 
            this.columnHeaderAdvice.Text = "Advice";
            this.columnHeaderAdvice.Width = 65;
            // 
            // columnHeaderAdvisedBet
            // 
            this.columnHeaderAdvisedBet.Text = "Advised bet";
            // 
            // columnHeaderAdviceType
            // 
            this.columnHeaderAdviceType.Text = "Advice Type";
            this.columnHeaderAdviceType.Width = 77;
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                        this.menuItemCopy,
                                                                                        this.menuItem3,
                                                                                        this.menuItemClearAll});
            this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);
            // 
            // menuItemCopy
            // 
            this.menuItemCopy.Index = 0;
            this.menuItemCopy.Text = "Copy";
            this.menuItemCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.Text = "-";
            // 
            // menuItemClearAll
            // 
            this.menuItemClearAll.Index = 2;
            this.menuItemClearAll.Text = "Clear All";
            this.menuItemClearAll.Click += new System.EventHandler(this.menuItemClearAll_Click);
            // 
            // AdviceHistoryView
            // 
            this.Controls.Add(this.listViewAdviceHistory);
            this.Controls.Add(this.labelAdviceHistory);
            this.Name = "AdviceHistoryView";
            this.Size = new System.Drawing.Size(1096, 216);
            this.ResumeLayout(false);

        }
        #endregion

        #region Update view
        
        /// <summary>
        /// Update view.
        /// </summary>
        private void UpdateView()
        {
            if (adviceHistory!=null)
            {
                // Suspends repainting while many rows change, so the list redraws once at
                // EndUpdate instead of once per cell.
                listViewAdviceHistory.BeginUpdate();

                // Update current history entry
                if (adviceHistory.CurrentEntry!=null)
                    UpdateLine(0, adviceHistory.CurrentEntry);

                // History entries are shifted down by one because row 0 is reserved for the
                // current entry, so with three entries, entries[0..2] go to rows 1, 2 and 3.
                if (adviceHistory.HistoryEntries!=null)
                {
                    // Get entries.
                    ArrayList entries = adviceHistory.HistoryEntries;
                    // Current history line.
                    int i = 0;
                    for(; i < entries.Count; i++)
                        UpdateLine(i+1, entries[i] as Data.AdviceHistoryEntry);
                }

                listViewAdviceHistory.EndUpdate();
            }
        }

        /// <summary>
        /// Update line.
        /// </summary>
        /// <param name="lineNum">Line number.</param>
        /// <param name="entry">Advice history entry.</param>
        private void UpdateLine(int lineNum, Data.AdviceHistoryEntry entry)
        {
            // A null entry, including one that fails the AdviceHistoryEntry cast, leaves its row
            // as it was.
            if (entry!=null)
            {
                // Add an empty line if needed.
                if (lineNum==listViewAdviceHistory.Items.Count)
                {
                    // Rows are only appended, one at a time, when lineNum equals the current row
                    // count. Row 0 gets blue text, no image (-1) and no font override. Each new
                    // row has 20 empty cells, one per column, so SubItems[0] to SubItems[19] below
                    // always exist.
                    if (lineNum==0)
                        listViewAdviceHistory.Items.Add(new ListViewItem(new string[]
                            {
                                "","","","","","","","","","","","","","","","","","","",""
                            },-1, Color.Blue, Color.Empty, null));
                    else
                        listViewAdviceHistory.Items.Add(new ListViewItem(new string[]
                            {
                                "","","","","","","","","","","","","","","","","","","",""
                            }));
                }

                // Stops a lineNum that is beyond the next free row, because no row was appended
                // for it.
                if (lineNum>=0 && lineNum<listViewAdviceHistory.Items.Count)
                {   
                    ListViewItem line = listViewAdviceHistory.Items[lineNum];

                    // Cell indexes must follow the column order given to Columns.AddRange in
                    // InitializeComponent. Reordering either one without the other puts values
                    // under the wrong headers.
                    line.SubItems[0].Text = entry.Round.ToString();
                    line.SubItems[1].Text = entry.PlayerCards;
                    line.SubItems[2].Text = entry.BoardCards;
                    line.SubItems[3].Text = entry.Position.ToString();
                    line.SubItems[4].Text = entry.PotState.ToString();
                    line.SubItems[5].Text = entry.PlayersCount.ToString();
                    line.SubItems[6].Text = entry.PotPlayersCount.ToString();
                    line.SubItems[7].Text = entry.CallersInPot.ToString();
                    line.SubItems[8].Text = entry.BigBlind.ToString();
                    line.SubItems[9].Text = entry.Pot.ToString();
                    line.SubItems[10].Text = entry.LastBet.ToString();
                    line.SubItems[11].Text = entry.PlayerStack.ToString();
                    // Pot odds show two decimals, so 0.3333 displays as "0.33", using the current
                    // culture's decimal separator.
                    line.SubItems[12].Text = entry.PotOdds.ToString("0.00");
                    line.SubItems[13].Text = entry.TableTypeName;
                    line.SubItems[14].Text = entry.ProfileName;

                    // The rule cell is left empty when RuleID is negative.
                    StringBuilder ruleText = new StringBuilder();

                    // Get rule 
                    if (entry.RuleID>=0)
                    {
                        // RuleID is zero-based but shown one-based, so RuleID 4 displays as "5".
                        ruleText.AppendFormat("{0}",entry.RuleID+1);
                        // The RuleID indexes the hand group list of the entry's round. An
                        // out-of-range ID, or a round type not listed here, leaves only the
                        // number. For example, on the flop RuleID 2 gives "3 - Board: <board>,
                        // Hand: <hand> ".
                        switch (entry.Round.Type)
                        {
                            case PokerProfile.Data.RoundTypes.PreFlop:
                                PokerProfile.Data.HandGroups.PreFlopHandGroup rPreFlop = null;
                                // The bound check guards the index, and the 'as' cast leaves
                                // rPreFlop null for an item of another type, so nothing is
                                // appended in that case.
                                if (entry.RuleID < PokerProfile.Data.HandGroups.HandGroupsProvider.Instance.PreFlopHandGroups.Items.Count)
                                    rPreFlop = PokerProfile.Data.HandGroups.HandGroupsProvider.Instance.PreFlopHandGroups.Items[entry.RuleID] 
                                        as PokerProfile.Data.HandGroups.PreFlopHandGroup;
                                if (rPreFlop!=null)
                                    ruleText.AppendFormat(" - {0} ({1})", rPreFlop.HandText, rPreFlop.GroupText);
                                break;
                            case PokerProfile.Data.RoundTypes.Flop:
                                PokerProfile.Data.HandGroups.HandGroup rFlop = null;
                                if (entry.RuleID < PokerProfile.Data.HandGroups.HandGroupsProvider.Instance.FlopHandGroups.Items.Count)
                                    rFlop = PokerProfile.Data.HandGroups.HandGroupsProvider.Instance.FlopHandGroups.Items[entry.RuleID] 
                                        as PokerProfile.Data.HandGroups.HandGroup;
                                if (rFlop!=null)
                                    ruleText.AppendFormat(" - Board: {0}, Hand: {1} ", rFlop.BoardText, rFlop.HandText);
                                break;
                            case PokerProfile.Data.RoundTypes.Turn:
                                PokerProfile.Data.HandGroups.HandGroup rTurn = null;
                                if (entry.RuleID < PokerProfile.Data.HandGroups.HandGroupsProvider.Instance.TurnHandGroups.Items.Count)
                                    rTurn = PokerProfile.Data.HandGroups.HandGroupsProvider.Instance.TurnHandGroups.Items[entry.RuleID] 
                                        as PokerProfile.Data.HandGroups.HandGroup;
                                if (rTurn!=null)
                                    ruleText.AppendFormat(" - Board: {0}, Hand: {1} ", rTurn.BoardText, rTurn.HandText);
                                break;
                            case PokerProfile.Data.RoundTypes.River:
								PokerProfile.Data.HandGroups.HandGroup rRIver = null;
								if (entry.RuleID < PokerProfile.Data.HandGroups.HandGroupsProvider.Instance.RiverHandGroups.Items.Count) rRIver = PokerProfile.Data.HandGroups.HandGroupsProvider.Instance.RiverHandGroups.Items[entry.RuleID] as PokerProfile.Data.HandGroups.HandGroup;
								if (rRIver!=null) ruleText.AppendFormat(" - Board: {0}, Hand: {1} ", rRIver.BoardText, rRIver.HandText);
								break;                        
						}                        
                    }
                        
                    // Cells 15 to 19 follow the Rule, Package rule, Advice, Advised bet and Advice
                    // Type column order.
                    line.SubItems[15].Text = ruleText.ToString();
                    line.SubItems[16].Text = entry.PackageRuleName;
                    line.SubItems[17].Text = entry.Advice.ToString();
                    line.SubItems[18].Text = entry.BetAdvice.ToString();
                    line.SubItems[19].Text = entry.AdviceType.ToString();
                }
            }
        }
        #endregion

        #region ListView 
        
        private void listViewAdviceHistory_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            // The drag carries the same multi-line text that Copy produces, covering every
            // selected row, not only the dragged one.
            listViewAdviceHistory.DoDragDrop(SelectedText, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void menuItemCopy_Click(object sender, System.EventArgs e)
        {
            CopySelectedToClipboard();
        }

        private void menuItemClearAll_Click(object sender, System.EventArgs e)
        {
            ClearItems();
        }

        private void contextMenu_Popup(object sender, System.EventArgs e)
        {
            // Copy is enabled only when at least one row is selected. Clear All stays enabled at
            // all times.
            menuItemCopy.Enabled = listViewAdviceHistory.SelectedItems.Count!=0;
        }

        private void listViewAdviceHistory_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Ctrl+A selects every row and Ctrl+C copies the selection. Other Ctrl combinations do
            // nothing.
            if (e.Control)
            {
                switch(e.KeyCode)
                {
                    case Keys.A:
                        listViewAdviceHistory.BeginUpdate();
                        foreach(ListViewItem line in listViewAdviceHistory.Items)
                            line.Selected = true;
                        listViewAdviceHistory.EndUpdate();
                        break;//  select all.
                    case Keys.C: 
                        CopySelectedToClipboard();
                        break;// copy to clipboard.
                }
            } 
            else
            {
                // Delete without Ctrl clears all rows and the whole history, not just the selected
                // rows.
                if (e.KeyCode==Keys.Delete)
                    ClearItems();
            }
        }

        #endregion

        #region Clipboard 

        private void CopySelectedToClipboard()
        {
            // Passing true asks the clipboard to keep the text after the application exits.
            Clipboard.SetDataObject(SelectedText, true);
        }

        /// <summary>
        /// Selected text.
        /// </summary>
        protected string SelectedText
        {
            get
            {
                // 1000 is only the starting capacity. The builder grows as needed for large
                // selections.
                StringBuilder text = new StringBuilder(1000);
                // Each column becomes its own "Header: value; " line, and a blank line separates
                // rows. For example, a row with Round "Flop" starts "Round: Flop; " then a
                // newline, and it ends with one extra newline after its last column. An empty
                // selection yields an empty string.
                foreach(ListViewItem line in listViewAdviceHistory.SelectedItems)
                {
                    if (line!=null)
                    {
                        // Fill line.
                        foreach(ColumnHeader column in listViewAdviceHistory.Columns)
                        {
                            text.AppendFormat("{0}: ", column.Text);
                            // Guards against a row with fewer cells than columns. Such a column
                            // still prints its header with no value.
                            if (column.Index < line.SubItems.Count)
                            {
                                ListViewItem.ListViewSubItem subItem = line.SubItems[column.Index];
                                if (subItem!=null)
                                    text.Append(subItem.Text);
                            }
                            text.Append("; ");
                            text.Append(System.Environment.NewLine);
                        }
                        // Append line.
                        text.Append(System.Environment.NewLine);
                    }
                }

                return text.ToString();
            }
        }
        #endregion    

        /// <summary>
        /// Clear items.
        /// </summary>
        private void ClearItems()
        {
            // The list rows are removed here as well as the history entries, because the history
            // is otherwise only ever written into rows and never removes them.
            if (adviceHistory!=null)
            {
                listViewAdviceHistory.Items.Clear();
                adviceHistory.Clear();
            }
        }
        
        #region adviceHistory
        #region adviceHistory_AdviceHistoryChanged
        /// <summary>
        /// Advice history changed handler.
        /// </summary>
        private void adviceHistory_AdviceHistoryChanged(object sender, EventArgs e)
        {
            // A full change rewrites the current row and every history row. Rows already present
            // are overwritten in place, not re-added.
            UpdateView();
        }
        #endregion

        #region adviceHistory_CurrentAdviceItemChanged

        // Last full update.
        private System.DateTime lastFullUpdateTime = System.DateTime.Now;

        // Last time advice current entry was updated.
        private System.DateTime lastCurrentEntryUpdateTime = System.DateTime.Now;

        /// <summary>
        /// Current advice item changed handler.
        /// </summary>
        private void adviceHistory_CurrentAdviceItemChanged(object sender, EventArgs e)
        {
                // This handler does not check adviceHistory for null, because the constructor
                // always assigns it before subscribing. Only row 0 is refreshed, which keeps
                // frequent current-entry updates cheap.
                listViewAdviceHistory.BeginUpdate();

                // Update current history entry
                if (adviceHistory.CurrentEntry!=null)
                    UpdateLine(0, adviceHistory.CurrentEntry);

                listViewAdviceHistory.EndUpdate();
        }
        #endregion
        #endregion
    }
}
