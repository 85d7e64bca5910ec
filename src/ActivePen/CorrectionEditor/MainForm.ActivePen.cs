using System;
using System.Windows.Forms;

using Measurements;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// The main window's active-pen part: the engineering menu opens the active-pen windows on the
	/// current connection.
	/// </summary>
	internal partial class MainForm
	{
		private ToolStripMenuItem menuItemActivePenWindow;

		private ToolStripMenuItem menuItemActivePenAcquisition;

		private ToolStripMenuItem menuItemThqaImport;

		private void InitializeActivePen()
		{
			menuItemActivePenWindow = new ToolStripMenuItem("Active Pen Window and Acquisition Time", null, (s, e) => new ActivePenWindowForm(device).ShowDialog(this));
			menuItemActivePenWindow.Name = "menuItemActivePenWindow";
			menuItemActivePenAcquisition = new ToolStripMenuItem("Active Pen Acquisition Time", null, (s, e) => new ActivePenAcquisitionForm(device).ShowDialog(this));
			menuItemActivePenAcquisition.Name = "menuItemActivePenAcquisition";
			menuItemThqaImport = new ToolStripMenuItem("Import THQA BLOB", null, (s, e) => new ThqaImportForm(device.Parameters).ShowDialog(this));
			menuItemThqaImport.Name = "menuItemThqaImport";
			menuItemEngineering.DropDownItems.AddRange(new ToolStripItem[] { menuItemActivePenWindow, menuItemActivePenAcquisition, menuItemThqaImport });
			// The windows read the controller's parameters, so they open only while it is connected.
			EventHandler<CalibrationEventArgs> changed = (s, e) => EnableActivePen(e.IsConnected() && e.GetDevice().Parameters != null);
			AppEvents.OnDeviceChanged += changed;
			FormClosed += (s, e) => AppEvents.OnDeviceChanged -= changed;
			EnableActivePen(false);
		}

		private void EnableActivePen(bool enabled)
		{
			menuItemActivePenWindow.Enabled = enabled;
			menuItemActivePenAcquisition.Enabled = enabled;
			menuItemThqaImport.Enabled = enabled;
		}
	}
}
