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
		private ToolStripMenuItem menuItemIntegrationTime;

		private void InitializeFrequencyHopping()
		{
			menuItemIntegrationTime = new ToolStripMenuItem("Integration Time", null, (s, e) => new IntegrationTimeForm(device).ShowDialog(this));
			menuItemIntegrationTime.Name = "menuItemIntegrationTime";
			menuItemEngineering.DropDownItems.AddRange(new ToolStripItem[] { menuItemIntegrationTime });
			// The windows read the controller's parameters, so they open only while it is connected.
			EventHandler<CalibrationEventArgs> changed = (s, e) => menuItemIntegrationTime.Enabled = e.IsConnected() && e.GetDevice().Parameters != null;
			AppEvents.OnDeviceChanged += changed;
			FormClosed += (s, e) => AppEvents.OnDeviceChanged -= changed;
			menuItemIntegrationTime.Enabled = false;
		}
	}
}
