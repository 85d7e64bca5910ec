namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// The main window's active-pen part: the engineering menu opens the active-pen windows on the
	/// current connection.
	/// </summary>
	internal partial class MainForm
	{
		private void InitializeActivePen()
		{
			AddEngineeringWindow("menuItemActivePenWindow", "Active Pen Window and Acquisition Time", () => new ActivePenWindowForm(device));
			AddEngineeringWindow("menuItemActivePenAcquisition", "Active Pen Acquisition Time", () => new ActivePenAcquisitionForm(device));
			AddEngineeringWindow("menuItemThqaImport", "Import THQA BLOB", () => new ThqaImportForm(device.Parameters));
		}
	}
}
