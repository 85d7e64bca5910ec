using System.Windows.Forms;

using A;
using Firmware;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// Exports the MP-tool configuration file (dialogs.md §1.1).
	/// Skeleton so that FormAdvancedSetting's tab runs: it closes as soon as it is shown.
	/// </summary>
	internal class OutputConfigForm : Form
	{
		public OutputConfigForm(DeviceConnection device, IResultSink sink, ConfigFileInfo info, CaptureOptions options, bool oneShot)
		{
			this.Shown += (sender, e) => this.Close();
		}

		public void SubscribeEvents()
		{
		}

		public void UnsubscribeEvents()
		{
		}
	}
}
