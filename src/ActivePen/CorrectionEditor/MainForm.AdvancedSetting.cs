using System;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// The main window's Advanced Setting button: opens FormAdvancedSetting on the connected
	/// controller (none when the last open failed) and keeps the state that window reads.
	/// </summary>
	internal partial class MainForm
	{
		private DeviceStatus deviceStatus;

		private void InitializeAdvancedSetting()
		{
			// No one-shot run has completed yet; the Start Tuning run updates this.
			deviceStatus = new DeviceStatus();
			deviceStatus.OneShotTuning.SetEnabled(true);
			buttonAdvancedSetting.Click += OnAdvancedSettingClick;
		}

		public DeviceStatus GetDeviceStatus()
		{
			return deviceStatus;
		}

		private void OnAdvancedSettingClick(object sender, EventArgs e)
		{
			using (FormAdvancedSetting form = new FormAdvancedSetting(connectedDevice))
			{
				form.SubscribeEvents();
				form.ShowDialog(this);
				form.UnsubscribeEvents();
			}
		}
	}
}
