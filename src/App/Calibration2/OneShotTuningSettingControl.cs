/*
 * Stacks ten setting panels in one table and acts as a single ISettingControl for them.
 * LoadSettings and SaveSettings pass through to every child in list order, which matches the table
 * rows from firmware update down to drawing. The firmware-update and parameter-update children
 * raise events, and this control handles them by checking, enabling or disabling each child that
 * implements IEnableControl. Children that do not implement it, including the firmware-update
 * control itself, are left alone. Which handler acts depends on the current state of the other
 * control's checkbox.
 */
namespace App.Calibration2
{
    using ActivePen.CorrectionEditor;
    using global::Calibration.Forms;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class OneShotTuningSettingControl : UserControl, ISettingControl
    {
        private List<ISettingControl> _userControlSettingList;
        private IContainer components = null;
        private ChannelTuningSettingControl channelTuningSetting;
        private DrawingSettingControl drawingSetting;
        private OpenShortCheckSettingControl openShortCheckSetting;
        private PanelShiftSettingControl panelShiftSetting;
        private ReportRateSetting reportRateSetting;
        private TableLayoutPanel tableLayoutPanelOneShotTuningSetting;
        private ThresholdAdjustmentSettingControl thresholdAdjustmentSetting;
        private TpMeasurementSettingControl TPMeasurementSetting;
        private TriggerThresholdSetting triggerThresholdSetting;
        private UpdateFirmwareSettingControl updateFirmwareSetting;
        private ParameterUpdateControl updateParameterSetting;

        public OneShotTuningSettingControl()
        {
            this.InitializeComponent();
            this.EventDispatch();
        }

        private void EventDispatch()
        {
            // The list is built after InitializeComponent because the child fields it holds are
            // created there; a null entry would make every later loop throw.
            this._userControlSettingList = new List<ISettingControl>();
            // Both firmware events are subscribed here, which the firmware control's
            // NotifyEnableState needs: its checked branch raises nothing while either event is
            // missing.
            this.updateFirmwareSetting.AddActivated(new UpdateFirmwareSettingControl.ActivatedHandler(this.OnFirmwareActivated));
            this.updateFirmwareSetting.AddEnabledChanged(new UpdateFirmwareSettingControl.EnabledChangedHandler(this.OnFirmwareEnabledChanged));
            this.updateParameterSetting.AddParametersDisabled(new ParameterUpdateControl.ParametersDisabledHandler(this.OnParametersDisabled));
            this.updateParameterSetting.AddParametersEnabledChanged(new ParameterUpdateControl.ParametersEnabledHandler(this.PropagateEnabled));
            this._userControlSettingList.Add(this.updateFirmwareSetting);
            this._userControlSettingList.Add(this.updateParameterSetting);
            this._userControlSettingList.Add(this.channelTuningSetting);
            this._userControlSettingList.Add(this.TPMeasurementSetting);
            this._userControlSettingList.Add(this.openShortCheckSetting);
            this._userControlSettingList.Add(this.triggerThresholdSetting);
            this._userControlSettingList.Add(this.thresholdAdjustmentSetting);
            this._userControlSettingList.Add(this.panelShiftSetting);
            this._userControlSettingList.Add(this.reportRateSetting);
            this._userControlSettingList.Add(this.drawingSetting);
        }

        public void SaveSettings()
        {
            for (int i = 0; i < this._userControlSettingList.Count; i++)
            {
                this._userControlSettingList[i].SaveSettings();
            }
        }

        public void LoadSettings()
        {
            for (int i = 0; i < this._userControlSettingList.Count; i++)
            {
                this._userControlSettingList[i].LoadSettings();
            }
            // This is re-raised after all children have loaded. The firmware child loads first, so
            // any forcing it triggered during its own LoadSettings is overwritten by the later
            // children. CheckedChanged also does not fire when the loaded value equals the current
            // one. This call reapplies the forced checks and the enabled state over the loaded
            // values.
            this.updateFirmwareSetting.NotifyEnableState();
        }

        /// <summary>
        /// Worked case with the parameter-update box unchecked: checking firmware update calls this
        /// first, which checks Channel Tuning, Drawing and any other IEnableControl children.
        /// OnFirmwareEnabledChanged(false) then greys them out. Unchecking firmware calls only
        /// OnFirmwareEnabledChanged(true), which unlocks the children but leaves them checked. With
        /// the parameter-update box checked, both handlers do nothing.
        /// </summary>
        public void OnFirmwareActivated()
        {
            if (this.IsUpdateParameterUnchecked())
            {
                for (int i = 0; i < this._userControlSettingList.Count; i++)
                {
                    if (this._userControlSettingList[i] is IEnableControl)
                    {
                        (this._userControlSettingList[i] as IEnableControl).SetChecked(true);
                    }
                }
            }
        }

        public void OnFirmwareEnabledChanged(bool status)
        {
            if (this.IsUpdateParameterUnchecked())
            {
                for (int i = 0; i < this._userControlSettingList.Count; i++)
                {
                    if (this._userControlSettingList[i] is IEnableControl)
                    {
                        (this._userControlSettingList[i] as IEnableControl).SetEnabled(status);
                    }
                }
            }
        }

        /// <summary>
        /// Has the same effect and the same guard as OnFirmwareActivated, so it acts only while the
        /// parameter-update box is unchecked.
        /// </summary>
        public void OnParametersDisabled()
        {
            if (this.IsUpdateParameterUnchecked())
            {
                for (int i = 0; i < this._userControlSettingList.Count; i++)
                {
                    if (this._userControlSettingList[i] is IEnableControl)
                    {
                        (this._userControlSettingList[i] as IEnableControl).SetChecked(true);
                    }
                }
            }
        }

        /// <summary>
        /// This one is guarded by the firmware box instead: the parameter control's enabled state
        /// reaches the children only while firmware update is checked.
        /// </summary>
        public void PropagateEnabled(bool status)
        {
            if (this.IsUpdateFirmwareChecked())
            {
                for (int i = 0; i < this._userControlSettingList.Count; i++)
                {
                    if (this._userControlSettingList[i] is IEnableControl)
                    {
                        (this._userControlSettingList[i] as IEnableControl).SetEnabled(status);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the parameter control's public checkbox directly at call time rather than tracking
        /// its events.
        /// </summary>
        private bool IsUpdateParameterUnchecked()
        {
            if (this.updateParameterSetting.UpdateParameterCheckBox.Checked)
            {
                return false;
            }
            return true;
        }

        private bool IsUpdateFirmwareChecked()
        {
            if (!this.updateFirmwareSetting.EnableCheckBox.Checked)
            {
                return false;
            }
            return true;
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
            ComponentResourceManager manager = new ComponentResourceManager(typeof(OneShotTuningSettingControl));
            this.tableLayoutPanelOneShotTuningSetting = new TableLayoutPanel();
            this.updateFirmwareSetting = new UpdateFirmwareSettingControl();
            this.channelTuningSetting = new ChannelTuningSettingControl();
            this.TPMeasurementSetting = new TpMeasurementSettingControl();
            this.openShortCheckSetting = new OpenShortCheckSettingControl();
            this.triggerThresholdSetting = new TriggerThresholdSetting();
            this.thresholdAdjustmentSetting = new ThresholdAdjustmentSettingControl();
            this.panelShiftSetting = new PanelShiftSettingControl();
            this.reportRateSetting = new ReportRateSetting();
            this.drawingSetting = new DrawingSettingControl();
            this.updateParameterSetting = new ParameterUpdateControl();
            this.tableLayoutPanelOneShotTuningSetting.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.tableLayoutPanelOneShotTuningSetting, "tableLayoutPanelOneShotTuningSetting");
            this.tableLayoutPanelOneShotTuningSetting.Controls.Add(this.updateFirmwareSetting, 0, 0);
            this.tableLayoutPanelOneShotTuningSetting.Controls.Add(this.channelTuningSetting, 0, 2);
            this.tableLayoutPanelOneShotTuningSetting.Controls.Add(this.TPMeasurementSetting, 0, 3);
            this.tableLayoutPanelOneShotTuningSetting.Controls.Add(this.openShortCheckSetting, 0, 4);
            this.tableLayoutPanelOneShotTuningSetting.Controls.Add(this.triggerThresholdSetting, 0, 5);
            this.tableLayoutPanelOneShotTuningSetting.Controls.Add(this.thresholdAdjustmentSetting, 0, 6);
            this.tableLayoutPanelOneShotTuningSetting.Controls.Add(this.panelShiftSetting, 0, 7);
            this.tableLayoutPanelOneShotTuningSetting.Controls.Add(this.reportRateSetting, 0, 8);
            this.tableLayoutPanelOneShotTuningSetting.Controls.Add(this.drawingSetting, 0, 9);
            this.tableLayoutPanelOneShotTuningSetting.Controls.Add(this.updateParameterSetting, 0, 1);
            this.tableLayoutPanelOneShotTuningSetting.Name = "tableLayoutPanelOneShotTuningSetting";
            manager.ApplyResources(this.updateFirmwareSetting, "userControlUpdateFirmwareSetting");
            this.updateFirmwareSetting.Name = "userControlUpdateFirmwareSetting";
            manager.ApplyResources(this.channelTuningSetting, "userControlChannelTuningSetting");
            this.channelTuningSetting.Name = "userControlChannelTuningSetting";
            manager.ApplyResources(this.TPMeasurementSetting, "userControlTpMeasurementSetting");
            this.TPMeasurementSetting.Name = "userControlTpMeasurementSetting";
            manager.ApplyResources(this.openShortCheckSetting, "userControlOpenShortCheckSetting");
            this.openShortCheckSetting.Name = "userControlOpenShortCheckSetting";
            manager.ApplyResources(this.triggerThresholdSetting, "userControlTriggerThresholdSetting");
            this.triggerThresholdSetting.Name = "userControlTriggerThresholdSetting";
            manager.ApplyResources(this.thresholdAdjustmentSetting, "userControlThresholdAdjustmentSetting");
            this.thresholdAdjustmentSetting.Name = "userControlThresholdAdjustmentSetting";
            manager.ApplyResources(this.panelShiftSetting, "userControlPanelShiftSetting");
            this.panelShiftSetting.Name = "userControlPanelShiftSetting";
            manager.ApplyResources(this.reportRateSetting, "userControlReportRateSetting");
            this.reportRateSetting.Name = "userControlReportRateSetting";
            manager.ApplyResources(this.drawingSetting, "userControlDrawingSetting");
            this.drawingSetting.Name = "userControlDrawingSetting";
            manager.ApplyResources(this.updateParameterSetting, "userControlUpdateParameterSetting");
            this.updateParameterSetting.Name = "userControlUpdateParameterSetting";
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelOneShotTuningSetting);
            this.Name = "UserControlOneShotTuningSetting";
            this.tableLayoutPanelOneShotTuningSetting.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
