/*
 * A tuning-step row whose checkbox mirrors the enabled state of an OpenShortCheck built from
 * SettingsFactory.LoadTmpFilePath(). LoadSettings calls Execute before reading GetEnabled.
 * SaveSettings passes the checkbox state to Apply, wrapped in a PanelSession.
 */
using ActivePen.CorrectionEditor;
using Firmware;

namespace App.Calibration2
{
	/// <summary>
	/// One-shot row of the open/short check: [OpenShortCheck] Enable through OpenShortCheck.
	/// </summary>
	public class OpenShortCheckSettingControl : TuningStepSettingControl
	{
		private OpenShortCheck store;

		public OpenShortCheckSettingControl()
			: base("usercontrolOpenShortCheckCheckBoxEnable")
		{
			this.Name = "UserControlOpenShortCheckSetting";
			this.store = new OpenShortCheck(SettingsFactory.LoadTmpFilePath());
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
