/*
 * Uses the same pattern as the channel-tuning control, but for the drawing flag: one checkbox
 * mirrors a DrawingStore created on the temporary settings path. LoadSettings calls Execute on the
 * store and then sets the box from IsDrawingEnable. SaveSettings wraps the box state in
 * DrawingData for Apply. SetChecked and SetEnabled let the parent panel drive the box.
 */
namespace App.Calibration2
{
    using Measurements;
    using ActivePen.CorrectionEditor;
    using Firmware;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class DrawingSettingControl : UserControl, ISettingControl, IEnableControl
    {
        private DrawingStore _correspondingSetting;
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanelMain;
        public CheckBox EnableCheckBox;

        public DrawingSettingControl()
        {
            this.InitializeComponent();
            this.LangChange();
            this._correspondingSetting = new DrawingStore(SettingsFactory.LoadTmpFilePath());
        }

        public void SaveSettings()
        {
            // The store learns of the new state only here; nothing in this control reacts to the
            // box being ticked.
            DrawingData setting = new DrawingData(this.EnableCheckBox.Checked);
            this._correspondingSetting.Apply(setting);
        }

        private void LangChange()
        {
            this.EnableCheckBox.Text = LocalizedStrings.GetString("usercontrolDrawingCheckBoxEnable");
        }

        public void SetChecked(bool status)
        {
            // Forcing Checked from code changes only the screen; the value reaches the store on
            // the next SaveSettings.
            this.EnableCheckBox.Checked = status;
        }

        public void LoadSettings()
        {
            this._correspondingSetting.Execute();
            this.EnableCheckBox.Checked = this._correspondingSetting.IsDrawingEnable();
        }

        public void SetEnabled(bool status)
        {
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
            ComponentResourceManager manager = new ComponentResourceManager(typeof(DrawingSettingControl));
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
            this.Name = "UserControlDrawingSetting";
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
