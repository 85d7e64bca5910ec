/*
 * Binds one checkbox to the channel-tuning on/off flag held by a ChannelTuningStore opened on the
 * temporary settings path. LoadSettings has the store Execute and then copies its flag into the
 * box. SaveSettings packs the box state into a ChannelTuningData and passes it to Apply. A parent
 * can force the state with SetChecked and lock or unlock the box with SetEnabled.
 */
namespace App.Calibration2
{
    using Measurements;
    using ActivePen.CorrectionEditor;
    using Firmware;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ChannelTuningSettingControl : UserControl, ISettingControl, IEnableControl
    {
        private ChannelTuningStore _correspondingSetting;
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanelMain;
        public CheckBox EnableCheckBox;

        public ChannelTuningSettingControl()
        {
            this.InitializeComponent();
            this.LangChange();
            // Until LoadSettings is called, the box keeps the designer default of checked rather
            // than the stored value.
            this._correspondingSetting = new ChannelTuningStore(SettingsFactory.LoadTmpFilePath());
        }

        public void SaveSettings()
        {
            ChannelTuningData setting = new ChannelTuningData(this.EnableCheckBox.Checked);
            this._correspondingSetting.Apply(setting);
        }

        private void LangChange()
        {
            this.EnableCheckBox.Text = LocalizedStrings.GetString("usercontrolChannelTuningCheckBoxEnable");
        }

        public void SetChecked(bool status)
        {
            this.EnableCheckBox.Checked = status;
        }

        public void LoadSettings()
        {
            this._correspondingSetting.Execute();
            this.EnableCheckBox.Checked = this._correspondingSetting.IsTuningChannelEnable();
        }

        public void SetEnabled(bool status)
        {
            // Only whether the user can click the box changes; its Checked value and the store are
            // untouched.
            this.EnableCheckBox.Enabled = status;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ChannelTuningSettingControl));
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.EnableCheckBox = new CheckBox();
            this.tableLayoutPanelMain.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
            this.tableLayoutPanelMain.Controls.Add(this.EnableCheckBox, 0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            manager.ApplyResources(this.EnableCheckBox, "checkBoxEnable");
            this.EnableCheckBox.Checked = true;
            this.EnableCheckBox.CheckState = CheckState.Checked;
            this.EnableCheckBox.Name = "checkBoxEnable";
            this.EnableCheckBox.UseVisualStyleBackColor = true;
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "UserControlChannelTuningSetting";
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
