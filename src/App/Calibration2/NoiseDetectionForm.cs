using System.Windows.Forms;

using A;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// Measures the noise and sets the noise threshold (dialogs.md §1.1).
	/// Skeleton so that FormAdvancedSetting's tab runs: it closes as soon as it is shown.
	/// </summary>
	internal class NoiseDetectionForm : Form
	{
		public NoiseDetectionForm(DeviceConnection device, IResultSink sink)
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
