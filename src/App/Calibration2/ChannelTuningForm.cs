using System.Windows.Forms;

using A;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// Finds the panel's connected channel window and rescans to it (dialogs.md §1.1).
	/// Skeleton so that FormAdvancedSetting's tab runs: it closes as soon as it is shown.
	/// </summary>
	internal class ChannelTuningForm : Form
	{
		public ChannelTuningForm(DeviceConnection device, IResultSink sink, bool oneShot)
		{
			this.Shown += (sender, e) => this.Close();
		}
	}
}
