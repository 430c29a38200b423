/*
 * Shows a label and a drop-down list of the table-type settings adapters held by the shared
 * factory singleton, and keeps the list's selection in step with the factory. Construction fills
 * the list only while the status box controller is not aborted, selects the first entry, and then
 * raises the controller's auto progress barrier by 10. When the user picks an entry, the factory
 * entries with the same name (ignoring case) get IsCurrent set. On each layout pass the control
 * moves the selection back to the factory's current settings if the names differ.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PokerProfile.Data.TableTypes;
using PokerProfileBuilder.Properties;
using PokerProfileBuilder.UI.StatusBox;

namespace PokerProfileBuilder.UI
{
    public class ProfileTableTypeSettingsView : UserControl
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ProfileTableTypeSettingsView()
        {
            InitializeComponent();
            // When the controller reports aborted, Init is skipped: the list stays empty, the
            // label keeps its designer text and the progress barrier is not advanced.
            if ( !StatusBoxController.Instance.IsAborted )
            {
                Init();
            }
        }

        /// <summary>
        /// Инициализация контрола
        /// </summary>
        private void Init()
        {
            //Устанавливаем текст лейбла
            labelTableTypeSettings.Text = Resources.string_profile_tabletypesettingsview_labeltabletypesettings_text;

            //Заполняем первый комбо возможными игровыми рестриктами
            foreach ( object item in TableTypesSettingsFactory.Instance.TableTypesSettings )
            {
                // Only TableTypesSettingsAdapter entries are listed; any other object in the
                // factory collection is passed over silently.
                TableTypesSettingsAdapter settings = item as TableTypesSettingsAdapter;
                if ( settings != null )
                {
                    comboBoxTableTypeSettings.Items.Add( settings );
                }
            }

            //Устанавливаем рестрикт по умолчанию
            //Если игровые рестрикты не найдены, контрол остается пустым.
            if ( comboBoxTableTypeSettings.Items != null && comboBoxTableTypeSettings.Items.Count > 0 )
            {
                // The SelectedIndexChanged handler is attached in InitializeComponent before Init
                // runs. Moving from no selection to index 0 therefore fires it, and the first
                // entry is flagged current during construction.
                comboBoxTableTypeSettings.SelectedIndex = 0;
            }

            //Переходим на следующий шаг
            StatusBoxController.Instance.AutoProgressBarrier += 10;
        }

        #region Overriden methods

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Инициализация контрола
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTableTypeSettings = new Label();
            this.comboBoxTableTypeSettings = new ComboBox();
            this.SuspendLayout();

            // 
            //labelTableTypeSettings
            // 
            this.labelTableTypeSettings.Location = new Point( 8, 12 );
            this.labelTableTypeSettings.Name = "labelTableTypeSettings";
            this.labelTableTypeSettings.Size = new Size( 128, 23 );
            this.labelTableTypeSettings.TabIndex = 0;
            this.labelTableTypeSettings.Text = "label1";
            // 
            //comboBoxTableTypeSettings
            // 
            this.comboBoxTableTypeSettings.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.comboBoxTableTypeSettings.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTableTypeSettings.Location = new Point( 112, 10 );
            this.comboBoxTableTypeSettings.Name = "comboBoxTableTypeSettings";
            this.comboBoxTableTypeSettings.Size = new Size( 232, 21 );
            this.comboBoxTableTypeSettings.TabIndex = 1;
            this.comboBoxTableTypeSettings.SelectedIndexChanged += new EventHandler( this.comboBoxTableTypeSettings_SelectedIndexChanged );
            // 
            //ProfileTableTypeSettingsView
            // 
            this.Controls.Add( this.comboBoxTableTypeSettings );
            this.Controls.Add( this.labelTableTypeSettings );
            this.Name = "ProfileTableTypeSettingsView";
            this.Size = new System.Drawing.Size( 344, 40 );
            this.Layout += new LayoutEventHandler( this.ProfileTableTypeSettingsView_Layout );
            this.ResumeLayout( false );
        }

        #endregion
        #region Private fideds



        /// <summary>
        /// Элемент, указывающий на лейбл
        /// </summary>
        private Label labelTableTypeSettings;

        /// <summary>
        /// Элемент, указывающий на комбо с игровыми ограничениями
        /// </summary>
        private ComboBox comboBoxTableTypeSettings;

        /// <summary>
        /// Контейнер
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion


        #region Event handlers

        /// <summary>
        /// Когда был изменен выбраный игровой рестрикт
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxTableTypeSettings_SelectedIndexChanged( object sender, EventArgs e )
        {
            // With no selection SelectedItem is null, the cast yields null and nothing is flagged.
            TableTypesSettingsAdapter adapter = comboBoxTableTypeSettings.SelectedItem as TableTypesSettingsAdapter;
            if ( adapter != null )
            {
                foreach ( object item in TableTypesSettingsFactory.Instance.TableTypesSettings )
                {
                    TableTypesSettingsAdapter settings = item as TableTypesSettingsAdapter;
                    // Every factory entry whose name matches, ignoring case, is flagged as
                    // current; entries that don't match, or are not adapters, are left unchanged here.
                    if ( settings != null && String.Compare( adapter.Name, settings.Name, true ) == 0 )
                    {
                        settings.IsCurrent = true;
                    }
                }
            }
        }

        private void ProfileTableTypeSettingsView_Layout( object sender, LayoutEventArgs e )
        {
            TableTypesSettingsAdapter adapter = comboBoxTableTypeSettings.SelectedItem as TableTypesSettingsAdapter;
            if ( adapter != null )
            {
                // The names are compared ignoring case, so a selected "Limit" and a current
                // "LIMIT" count as equal and the selection is left alone.
                if ( String.Compare( adapter.Name, TableTypesSettingsFactory.Instance.CurrentTableTypesSettings.Name, true ) != 0 )
                {
                    // When this object is in the list, assigning it changes the selected index and
                    // raises SelectedIndexChanged again, which flags the matching factory entries
                    // current.
                    comboBoxTableTypeSettings.SelectedItem = TableTypesSettingsFactory.Instance.CurrentTableTypesSettings;
                }
            }
        }

        #endregion
    }
}
