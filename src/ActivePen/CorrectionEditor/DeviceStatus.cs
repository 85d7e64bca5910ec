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
	/// Whether the one-shot tuning run (Start Tuning) is still to be done: true until a run has
	/// performed all its steps and stored them to flash, and again after a run stopped on a failure.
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
