/*
 * Edits the TP measurement step of the one-shot run, which has only the base row's enable box,
 * kept through a TpMeasurementStore on the temporary settings file. Saving wraps the box in a
 * PanelSession payload, and loading runs the store's Execute before reading the flag back.
 */
using ActivePen.CorrectionEditor;
using Firmware;

namespace App.Calibration2
{
	/// <summary>
	/// One-shot row of the TP measurement step: [TPMeasurement] Enable.
	/// </summary>
	public class TpMeasurementSettingControl : TuningStepSettingControl
	{
		private TpMeasurementStore store;

		public TpMeasurementSettingControl()
			: base("usercontrolTPMeasurementCheckBoxEnable")
		{
			this.Name = "UserControlTpMeasurementSetting";
			this.store = new TpMeasurementStore(SettingsFactory.LoadTmpFilePath());
		}

		public override void SaveSettings()
		{
			this.store.Apply(new PanelSession(this.EnableCheckBox.Checked));
		}

		public override void LoadSettings()
		{
			this.store.Execute();
			this.EnableCheckBox.Checked = this.store.GetEnabled();
		}
	}
}
