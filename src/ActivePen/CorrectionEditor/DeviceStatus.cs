namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// The state of the main window that other windows read (MainForm.GetDeviceStatus()).
	/// </summary>
	internal class DeviceStatus
	{
		public readonly OneShotTuningStatus OneShotTuning = new OneShotTuningStatus();
	}

	/// <summary>
	/// Whether the main window offers its one-shot tuning run (Start Tuning).
	/// </summary>
	internal class OneShotTuningStatus
	{
		private bool enabled;

		public bool IsEnabled()
		{
			return this.enabled;
		}

		public void SetEnabled(bool value)
		{
			this.enabled = value;
		}
	}
}
