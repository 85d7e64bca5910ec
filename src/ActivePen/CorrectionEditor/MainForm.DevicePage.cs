using System.Drawing;
using System.Windows.Forms;

using Calibration.Forms;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// The main window's device page: it fills the window between the bars at the top and the
	/// output log at the bottom, follows the device events while the window lives, and stays
	/// disabled until a controller is reported connected.
	/// </summary>
	internal partial class MainForm
	{
		private DevicePage devicePage;

		private void InitializeDevicePage()
		{
			devicePage = new DevicePage();
			devicePage.Dock = DockStyle.Fill;
			devicePage.Enabled = false;
			textBoxOutput.Dock = DockStyle.Bottom;
			textBoxOutput.Height = 150;
			Controls.Add(devicePage);
			Controls.SetChildIndex(devicePage, 0);
			ClientSize = new Size(900, 760);
			devicePage.SubscribeEvents();
			devicePage.Disposed += (s, e) => devicePage.UnsubscribeEvents();
		}
	}
}
