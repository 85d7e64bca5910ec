/*
 * Builds the report-rate editor, then localizes its text and binds a ReportRateStore to the
 * temporary settings file. The interface methods SetChecked and SetEnabled act only on the
 * checkbox.
 */
namespace App.Calibration2
{
    using A;
    using ActivePen.CorrectionEditor;
    using Firmware;
    using Measurements;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Edits the report-rate enable flag and value. LoadSettings fills the controls from
    /// ReportRateStore, and SaveSettings writes them back.
    /// </summary>
    public class ReportRateSetting : UserControl, ISettingControl, IEnableControl
    {
        private ReportRateStore store;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanelMain;
        public CheckBox enableCheckBox;
        private GroupBox groupBoxReportRateManuallySet;
        private Label labelReportRate;
        private Label labelHz;
        private NumericTextBox ntbReportRateValue;
        private Label labelReportRateSuggestedInterval;
        private Label labelReportRateSuggestedIntervalValue;

        /// <summary>
        /// ApplyLocalizedText must follow InitializeComponent, which creates the controls it writes
        /// to.
        /// </summary>
        public ReportRateSetting()
        {
            InitializeComponent();
            ApplyLocalizedText();
            store = new ReportRateStore(SettingsFactory.LoadTmpFilePath());
        }

        public void SaveSettings()
        {
            // GetValue's result is cast to int; InitializeComponent limits the box to 100 to 140.
            ReportRateSettings settings = new ReportRateSettings(enableCheckBox.Checked, (int)ntbReportRateValue.GetValue());
            store.Apply(settings);
        }

        public void LoadSettings()
        {
            // Execute must precede the IsReportRateEnable and GetReportRate reads; the rate is
            // shown as decimal text.
            store.Execute();
            enableCheckBox.Checked = store.IsReportRateEnable();
            ntbReportRateValue.Text = store.GetReportRate().ToString();
        }

        private void ApplyLocalizedText()
        {
            enableCheckBox.Text = LocalizedStrings.GetString("usercontrolReportRateCheckBoxEnable");
            groupBoxReportRateManuallySet.Text = LocalizedStrings.GetString("formAdvancedSettingGroupBoxManuallySet");
            labelReportRate.Text = LocalizedStrings.GetString("formAdvancedSettingLabelReportRate");
            labelReportRateSuggestedInterval.Text = LocalizedStrings.GetString("formAdvancedSettingLabelSuggestedInterval");
        }

        public void SetChecked(bool isChecked)
        {
            enableCheckBox.Checked = isChecked;
        }

        public void SetEnabled(bool enabled)
        {
            enableCheckBox.Enabled = enabled;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The rate box accepts 100 to 140 and starts at 120. labelHz and the suggested-interval
        /// value keep their resource text, because ApplyLocalizedText does not set them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportRateSetting));
            tableLayoutPanelMain = new TableLayoutPanel();
            groupBoxReportRateManuallySet = new GroupBox();
            labelReportRateSuggestedIntervalValue = new Label();
            labelReportRateSuggestedInterval = new Label();
            ntbReportRateValue = new NumericTextBox();
            labelHz = new Label();
            labelReportRate = new Label();
            enableCheckBox = new CheckBox();
            tableLayoutPanelMain.SuspendLayout();
            groupBoxReportRateManuallySet.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            resources.ApplyResources(tableLayoutPanelMain, "tableLayoutPanelMain");
            tableLayoutPanelMain.Controls.Add(groupBoxReportRateManuallySet, 1, 0);
            tableLayoutPanelMain.Controls.Add(enableCheckBox, 0, 0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // groupBoxReportRateManuallySet
            // 
            groupBoxReportRateManuallySet.Controls.Add(labelReportRateSuggestedIntervalValue);
            groupBoxReportRateManuallySet.Controls.Add(labelReportRateSuggestedInterval);
            groupBoxReportRateManuallySet.Controls.Add(ntbReportRateValue);
            groupBoxReportRateManuallySet.Controls.Add(labelHz);
            groupBoxReportRateManuallySet.Controls.Add(labelReportRate);
            resources.ApplyResources(groupBoxReportRateManuallySet, "groupBoxReportRateManuallySet");
            groupBoxReportRateManuallySet.Name = "groupBoxReportRateManuallySet";
            groupBoxReportRateManuallySet.TabStop = false;
            // 
            // labelReportRateSuggestedIntervalValue
            // 
            resources.ApplyResources(labelReportRateSuggestedIntervalValue, "labelReportRateSuggestedIntervalValue");
            labelReportRateSuggestedIntervalValue.Name = "labelReportRateSuggestedIntervalValue";
            // 
            // labelReportRateSuggestedInterval
            // 
            resources.ApplyResources(labelReportRateSuggestedInterval, "labelReportRateSuggestedInterval");
            labelReportRateSuggestedInterval.Name = "labelReportRateSuggestedInterval";
            // 
            // ntbReportRateValue
            // 
            ntbReportRateValue.MaxValue = 140L;
            ntbReportRateValue.MinValue = 100L;
            ntbReportRateValue.c_ = null;
            ntbReportRateValue.a(NumericTextBox.NumericMode.a);
            resources.ApplyResources(ntbReportRateValue, "ntb2ReportRateValue");
            ntbReportRateValue.SetFormat("X4");
            ntbReportRateValue.SetLimited(true);
            ntbReportRateValue.A(NumericTextBox.NumericMode.b);
            ntbReportRateValue.A(true);
            ntbReportRateValue.Name = "ntb2ReportRateValue";
            ntbReportRateValue.SetValue(120L);
            // 
            // labelHz
            // 
            resources.ApplyResources(labelHz, "labelHz");
            labelHz.Name = "labelHz";
            // 
            // labelReportRate
            // 
            resources.ApplyResources(labelReportRate, "labelReportRate");
            labelReportRate.Name = "labelReportRate";
            // 
            // enableCheckBox
            // 
            resources.ApplyResources(enableCheckBox, "checkBoxEnable");
            enableCheckBox.Checked = true;
            enableCheckBox.CheckState = CheckState.Checked;
            enableCheckBox.Name = "checkBoxEnable";
            enableCheckBox.UseVisualStyleBackColor = true;
            // 
            // ReportRateSetting
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Name = "UserControlReportRateSetting";
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelMain.PerformLayout();
            groupBoxReportRateManuallySet.ResumeLayout(false);
            groupBoxReportRateManuallySet.PerformLayout();
            ResumeLayout(false);
        }
    }
}
