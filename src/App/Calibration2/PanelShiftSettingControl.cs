/*
 * Edits the panel shift step of the one-shot run: the base row's enable box plus two radio
 * options, kept through a PanelShiftStore on the temporary settings file. SaveSettings packs the
 * box and the with-display choice into PanelShiftData for the store. LoadSettings has the store
 * Execute first and then copies its answers back into the controls.
 */
using System.Windows.Forms;

using ActivePen.CorrectionEditor;
using Firmware;

namespace App.Calibration2
{
	/// <summary>
	/// One-shot row of the panel shift: with or without a display unit connected.
	/// </summary>
	public class PanelShiftSettingControl : TuningStepSettingControl
	{
		private PanelShiftStore store;
		private RadioButton radioButtonWithDisplay;
		private RadioButton radioButtonWithoutDisplay;

		public PanelShiftSettingControl()
			: base("usercontrolPanelShiftCheckBoxEnable")
		{
			this.Name = "UserControlPanelShiftSetting";
			this.radioButtonWithDisplay = this.AddOption(new RadioButton(), "radioButtonPanelWithConnectingDisplayUnit", "usercontrolPanelShiftRadioButtonPanelWithConnectingDisplayUnit");
			this.radioButtonWithoutDisplay = this.AddOption(new RadioButton(), "radioButtonPanelWithoutConnectingDisplayUnit", "usercontrolPanelShiftRadioButtonPanelWithoutConnectingDisplayUnit");
			this.radioButtonWithDisplay.Checked = true;
			this.store = new PanelShiftStore(SettingsFactory.LoadTmpFilePath());
		}

		public override void SaveSettings()
		{
			this.store.Apply(new PanelShiftData(this.EnableCheckBox.Checked, this.radioButtonWithDisplay.Checked));
		}

		public override void LoadSettings()
		{
			this.store.Execute();
			this.EnableCheckBox.Checked = this.store.GetEnabled();
			this.radioButtonWithDisplay.Checked = this.store.IsWithDisplay();
			// Both options are set from the one stored flag, so exactly one of them ends up
			// checked.
			this.radioButtonWithoutDisplay.Checked = !this.store.IsWithDisplay();
		}
	}
}
