namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// A row of the one-shot tuning settings that saves and loads itself through its store.
	/// </summary>
	public interface ISettingControl
	{
		void SaveSettings();

		void LoadSettings();
	}

	/// <summary>
	/// A tuning-step row that the firmware and parameter rows can check and lock.
	/// </summary>
	public interface IEnableControl
	{
		void SetChecked(bool status);

		void SetEnabled(bool status);
	}
}
