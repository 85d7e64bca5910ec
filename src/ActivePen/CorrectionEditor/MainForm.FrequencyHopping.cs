using System;
using System.Windows.Forms;

using Measurements;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// The main window's timing part: the engineering menu opens the frequency hopping table and the
	/// integration time windows on the current connection.
	/// </summary>
	internal partial class MainForm
	{
		private ToolStripMenuItem menuItemFrequencyHopping;

		private ToolStripMenuItem menuItemIntegrationTime;

		private void InitializeFrequencyHopping()
		{
			menuItemFrequencyHopping = new ToolStripMenuItem("Frequency Hopping Table", null, (s, e) => new FrequencyHoppingForm(device).ShowDialog(this));
			menuItemFrequencyHopping.Name = "menuItemFrequencyHopping";
			menuItemIntegrationTime = new ToolStripMenuItem("Integration Time", null, (s, e) => new IntegrationTimeForm(device).ShowDialog(this));
			menuItemIntegrationTime.Name = "menuItemIntegrationTime";
			menuItemEngineering.DropDownItems.AddRange(new ToolStripItem[] { menuItemFrequencyHopping, menuItemIntegrationTime });
			// The windows read the controller's parameters, so they open only while it is connected.
			EventHandler<CalibrationEventArgs> changed = (s, e) => menuItemFrequencyHopping.Enabled = menuItemIntegrationTime.Enabled = e.IsConnected() && e.GetDevice().Parameters != null;
			AppEvents.OnDeviceChanged += changed;
			FormClosed += (s, e) => AppEvents.OnDeviceChanged -= changed;
			menuItemFrequencyHopping.Enabled = menuItemIntegrationTime.Enabled = false;
		}
	}
}
