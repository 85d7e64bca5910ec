namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// The main window's timing part: the engineering menu opens the frequency hopping table and the
	/// integration time windows on the current connection.
	/// </summary>
	internal partial class MainForm
	{
		private void InitializeFrequencyHopping()
		{
			AddEngineeringWindow("menuItemFrequencyHopping", "Frequency Hopping Table", () => new FrequencyHoppingForm(device));
			AddEngineeringWindow("menuItemIntegrationTime", "Integration Time", () => new IntegrationTimeForm(device));
		}
	}
}
