/*
 * Edits the trigger threshold through a TriggerStore bound to the temporary settings file. One
 * radio button selects a processed-data threshold taken from a numeric box, and the other selects
 * the raw-data option. LoadSettings runs the store and sets the controls from it, while
 * SaveSettings always saves the threshold as enabled, along with the chosen mode and value. The
 * enable state is shown by a Label, so SetChecked has nothing to set.
 */
namespace App.Calibration2
{
    using ActivePen.CorrectionEditor;
    using Firmware;
    using Measurements;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class TriggerThresholdSetting : UserControl, ISettingControl, IEnableControl
    {
        private TriggerStore store;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanelMain;
        public Label enableLabel;
        private TableLayoutPanel tableLayoutPanelOption;
        private RadioButton radioButtonProcessedDataGreaterThan;
        private RadioButton radioButtonThreePercentOfRawData;
        private NumericUpDown numericUpDownProcessedData;

        public TriggerThresholdSetting()
        {
            InitializeComponent();
            ApplyLocalizedText();
            store = new TriggerStore(SettingsFactory.LoadTmpFilePath());
        }

        public void SaveSettings()
        {
            // The first argument is always true, and the numeric value is saved even when the
            // raw-data option is selected.
            TriggerSettings settings = new TriggerSettings(true, radioButtonProcessedDataGreaterThan.Checked, (int)numericUpDownProcessedData.Value);
            store.Apply(settings);
        }

        public void LoadSettings()
        {
            store.Execute();
            // Only the label's Enabled state reflects the store's flag; no control here lets the
            // user change that flag.
            enableLabel.Enabled = store.IsTriggerThresholdEnable();
            // The numeric box is enabled only on this branch, and the other branch leaves its
            // Enabled state as it was. Checking one radio button clears the other, since both
            // share tableLayoutPanelOption.
            if (store.IsProcessedData())
            {
                numericUpDownProcessedData.Enabled = true;
                radioButtonProcessedDataGreaterThan.Checked = true;
            }
            else
            {
                radioButtonThreePercentOfRawData.Checked = true;
            }
            // NumericUpDown throws ArgumentOutOfRangeException if the stored value is outside 30
            // to 120.
            numericUpDownProcessedData.Value = store.GetProcessedDataValue();
        }

        private void ApplyLocalizedText()
        {
            enableLabel.Text = LocalizedStrings.GetString("usercontrolTriggerThresholdCheckBoxEnable");
            radioButtonProcessedDataGreaterThan.Text = LocalizedStrings.GetString("usercontrolTriggerThresholdRadioButtonProcessedDataGreaterThan");
            radioButtonThreePercentOfRawData.Text = LocalizedStrings.GetString("usercontrolTriggerThresholdThreePercentOfRawData");
            numericUpDownProcessedData.Text = LocalizedStrings.GetString("usercontrolProcessedData");
        }

        public void SetChecked(bool isChecked)
        {
        }

        public void SetEnabled(bool enabled)
        {
            enableLabel.Enabled = enabled;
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
        /// The numeric box is read-only, limited to 30 to 120 and starts at 100; the raw-data
        /// option starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TriggerThresholdSetting));
            tableLayoutPanelMain = new TableLayoutPanel();
            enableLabel = new Label();
            numericUpDownProcessedData = new NumericUpDown();
            radioButtonProcessedDataGreaterThan = new RadioButton();
            tableLayoutPanelOption = new TableLayoutPanel();
            radioButtonThreePercentOfRawData = new RadioButton();
            tableLayoutPanelMain.SuspendLayout();
            ((ISupportInitialize)numericUpDownProcessedData).BeginInit();
            tableLayoutPanelOption.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            resources.ApplyResources(tableLayoutPanelMain, "tableLayoutPanelMain");
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelOption, 1, 0);
            tableLayoutPanelMain.Controls.Add(enableLabel, 0, 0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // enableLabel
            // 
            resources.ApplyResources(enableLabel, "checkBoxEnable");
            enableLabel.Name = "checkBoxEnable";
            // 
            // numericUpDownProcessedData
            // 
            numericUpDownProcessedData.BackColor = Color.White;
            resources.ApplyResources(numericUpDownProcessedData, "numericUpDownProcessedData");
            numericUpDownProcessedData.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
            numericUpDownProcessedData.Minimum = new decimal(new int[] { 30, 0, 0, 0 });
            numericUpDownProcessedData.Name = "numericUpDownProcessedData";
            numericUpDownProcessedData.ReadOnly = true;
            numericUpDownProcessedData.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // radioButtonProcessedDataGreaterThan
            // 
            resources.ApplyResources(radioButtonProcessedDataGreaterThan, "radioButtonProcessedDataGreaterThan");
            radioButtonProcessedDataGreaterThan.Name = "radioButtonProcessedDataGreaterThan";
            radioButtonProcessedDataGreaterThan.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelOption
            // 
            resources.ApplyResources(tableLayoutPanelOption, "tableLayoutPanelOption");
            tableLayoutPanelOption.Controls.Add(radioButtonProcessedDataGreaterThan, 0, 0);
            tableLayoutPanelOption.Controls.Add(radioButtonThreePercentOfRawData, 0, 1);
            tableLayoutPanelOption.Controls.Add(numericUpDownProcessedData, 1, 0);
            tableLayoutPanelOption.Name = "tableLayoutPanelOption";
            // 
            // radioButtonThreePercentOfRawData
            // 
            radioButtonThreePercentOfRawData.Checked = true;
            tableLayoutPanelOption.SetColumnSpan(radioButtonThreePercentOfRawData, 2);
            resources.ApplyResources(radioButtonThreePercentOfRawData, "radioButtonThreePercentOfRawData");
            radioButtonThreePercentOfRawData.Name = "radioButtonThreePercentOfRawData";
            radioButtonThreePercentOfRawData.TabStop = true;
            radioButtonThreePercentOfRawData.UseVisualStyleBackColor = true;
            // 
            // TriggerThresholdSetting
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Name = "UserControlTriggerThresholdSetting";
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelMain.PerformLayout();
            ((ISupportInitialize)numericUpDownProcessedData).EndInit();
            tableLayoutPanelOption.ResumeLayout(false);
            tableLayoutPanelOption.PerformLayout();
            ResumeLayout(false);
        }
    }
}
