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
			Controls.Add(devicePage);
			Controls.SetChildIndex(devicePage, 0);
			devicePage.SubscribeEvents();
			devicePage.Disposed += (s, e) => devicePage.UnsubscribeEvents();
		}
	}
}
