/*
 * A modal dialog for editing one rule. Before showing it, the caller sets StatisticsVariables and
 * may set a current variable, condition and two values through the properties. On Load those
 * fields fill the controls. OK copies the selections back into the same fields and closes with
 * DialogResult.OK, so the caller reads the properties afterwards. Cancel closes without touching
 * them. The second value box is enabled only while the Between condition is selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using PokerAdviser;

namespace DraveZa
{
    public class RuleEditForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ComboBox parametersComboBox;
        private System.Windows.Forms.ComboBox conditionsComboBox;
        private System.Windows.Forms.NumericUpDown firstValueNumericUpDown;
        private System.Windows.Forms.NumericUpDown secondValueNumericUpDown;
        private System.Windows.Forms.Label parameterLabel;
        private System.Windows.Forms.Label valueVabel;
        private System.Windows.Forms.Label conditionLabel;
        private System.Windows.Forms.Label valueLabel2;

        private Rule[] rules;
        private StatisticsVariable[] statisticsVariables;

        /// <summary>
        /// These fields carry the caller's starting values into RuleEditForm_Load and, after OK,
        /// carry the user's choices back out.
        /// </summary>
        private ConditionType condition;
        private double value1;
        private double value2;
        private StatisticsVariable statisticsVariable;

        private System.ComponentModel.Container components = null;

        public RuleEditForm()
        {
            InitializeComponent();

            // Both members are set before DataSource, so the bound list shows each item's Name and
            // SelectedValue yields its Condition, which the handlers below cast to ConditionType.
            conditionsComboBox.DisplayMember = "Name";
            conditionsComboBox.ValueMember = "Condition";
            conditionsComboBox.DataSource = ConditionItem.ConditionItems;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        
        private void InitializeComponent()
        {
            this.parametersComboBox = new System.Windows.Forms.ComboBox();
            this.conditionsComboBox = new System.Windows.Forms.ComboBox();
            this.firstValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.secondValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.parameterLabel = new System.Windows.Forms.Label();
            this.conditionLabel = new System.Windows.Forms.Label();
            this.valueVabel = new System.Windows.Forms.Label();
            this.valueLabel2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.firstValueNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondValueNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // parametersComboBox
            // 
            this.parametersComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.parametersComboBox.Location = new System.Drawing.Point(8, 32);
            this.parametersComboBox.Name = "parametersComboBox";
            this.parametersComboBox.Size = new System.Drawing.Size(328, 21);
            this.parametersComboBox.TabIndex = 0;
            // 
            // conditionsComboBox
            // 
            this.conditionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.conditionsComboBox.Location = new System.Drawing.Point(344, 32);
            this.conditionsComboBox.Name = "conditionsComboBox";
            this.conditionsComboBox.Size = new System.Drawing.Size(128, 21);
            this.conditionsComboBox.TabIndex = 1;
            this.conditionsComboBox.SelectedIndexChanged += new System.EventHandler(this.conditionsComboBox_SelectedIndexChanged);
            // 
            // firstValueNumericUpDown
            // 
            this.firstValueNumericUpDown.DecimalPlaces = 2;
            this.firstValueNumericUpDown.Location = new System.Drawing.Point(480, 32);
            this.firstValueNumericUpDown.Name = "firstValueNumericUpDown";
            this.firstValueNumericUpDown.Size = new System.Drawing.Size(64, 20);
            this.firstValueNumericUpDown.TabIndex = 2;
            // 
            // secondValueNumericUpDown
            // 
            this.secondValueNumericUpDown.DecimalPlaces = 2;
            this.secondValueNumericUpDown.Location = new System.Drawing.Point(552, 32);
            this.secondValueNumericUpDown.Name = "secondValueNumericUpDown";
            this.secondValueNumericUpDown.Size = new System.Drawing.Size(64, 20);
            this.secondValueNumericUpDown.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(464, 67);
            this.okButton.Name = "okButton";
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(544, 67);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // parameterLabel
            // 
            this.parameterLabel.Location = new System.Drawing.Point(8, 8);
            this.parameterLabel.Name = "parameterLabel";
            this.parameterLabel.Size = new System.Drawing.Size(100, 16);
            this.parameterLabel.TabIndex = 6;
            this.parameterLabel.Text = "Parameter:";
            this.parameterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // conditionLabel
            // 
            this.conditionLabel.Location = new System.Drawing.Point(344, 8);
            this.conditionLabel.Name = "conditionLabel";
            this.conditionLabel.Size = new System.Drawing.Size(72, 16);
            this.conditionLabel.TabIndex = 7;
            this.conditionLabel.Text = "Condition:";
            this.conditionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // valueVabel
            // 
            this.valueVabel.Location = new System.Drawing.Point(480, 8);
            this.valueVabel.Name = "valueVabel";
            this.valueVabel.Size = new System.Drawing.Size(48, 16);
            this.valueVabel.TabIndex = 8;
            this.valueVabel.Text = "Value:";
            this.valueVabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // valueLabel2
            // 
            this.valueLabel2.Location = new System.Drawing.Point(552, 8);
            this.valueLabel2.Name = "valueLabel2";
            this.valueLabel2.Size = new System.Drawing.Size(40, 16);
            this.valueLabel2.TabIndex = 9;
            this.valueLabel2.Text = "Value:";
            this.valueLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RuleEditForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(624, 104);
            this.Controls.Add(this.valueLabel2);
            this.Controls.Add(this.valueVabel);
            this.Controls.Add(this.conditionLabel);
            this.Controls.Add(this.parameterLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.secondValueNumericUpDown);
            this.Controls.Add(this.firstValueNumericUpDown);
            this.Controls.Add(this.conditionsComboBox);
            this.Controls.Add(this.parametersComboBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RuleEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rule";
            this.Load += new System.EventHandler(this.RuleEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.firstValueNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondValueNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private void okButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            // The parameter items were added as StatisticsVariable objects in Load, so
            // SelectedItem is the variable itself and can be cast directly.
            this.statisticsVariable = (StatisticsVariable)this.parametersComboBox.SelectedItem;
            this.condition = (ConditionType)this.conditionsComboBox.SelectedValue;            
            // NumericUpDown works in decimal; the values are stored as double and converted back
            // to decimal in Load.
            this.value1 = Convert.ToDouble(this.firstValueNumericUpDown.Value);
            this.value2 = Convert.ToDouble(this.secondValueNumericUpDown.Value);
            this.Close();
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            // Only DialogResult is set here, so the rule fields keep whatever the caller passed
            // in.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void RuleEditForm_Load(object sender, System.EventArgs e)
        {
            // StatisticsVariables must be set before the form loads, and it must hold at least one
            // entry, because SelectedIndex = 0 needs an item.
            foreach (StatisticsVariable statisticsVariable in this.statisticsVariables)
                this.parametersComboBox.Items.Add(statisticsVariable);

            if (this.statisticsVariable != null)
                this.parametersComboBox.SelectedItem = this.statisticsVariable;
            else
                this.parametersComboBox.SelectedIndex = 0;

            // Null means the caller is creating a new rule, so the first condition is
            // preselected.
            if (this.condition != ConditionType.Null)
              this.conditionsComboBox.SelectedValue = this.condition;
            else
            this.conditionsComboBox.SelectedIndex = 0;
            
            // The caller's values must lie within each control's Minimum and Maximum. No range is
            // set in the designer, so the defaults of 0 to 100 apply, and an assignment outside
            // that range throws.
            this.firstValueNumericUpDown.Value = Convert.ToDecimal(this.value1);
            this.secondValueNumericUpDown.Value = Convert.ToDecimal(this.value2);
        }

        private void conditionsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // For any condition other than Between the second box is disabled, but okButton_Click
            // still reads its value into Value2.
            if ((ConditionType)this.conditionsComboBox.SelectedValue == ConditionType.Between)
                this.secondValueNumericUpDown.Enabled = true;
            else
                this.secondValueNumericUpDown.Enabled = false;
        }

        [Browsable(false)]
        public Rule[] Rules
        {
            get { return this.rules; }
            set { this.rules = value; }
        }

        [Browsable(false)]
        public StatisticsVariable[] StatisticsVariables
        {
            get { return this.statisticsVariables; }
            set { this.statisticsVariables = value; }
        }

        [Browsable(false)]
        public ConditionType Condition
        {
            get { return this.condition; }
            set { this.condition = value; }
        }

        [Browsable(false)]
        public double Value1
        {
            get { return this.value1; }
            set { this.value1 = value; }
        }

        [Browsable(false)]
        public double Value2
        {
            get { return this.value2; }
            set { this.value2 = value; }
        }

        [Browsable(false)]
        public StatisticsVariable StatisticsVariable
        {
            get { return this.statisticsVariable; }
            set { this.statisticsVariable = value; }
        }
    }
}
