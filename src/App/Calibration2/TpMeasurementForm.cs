using System.Windows.Forms;

using A;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// Tunes the panel drive and the integration time (dialogs.md §1.1).
	/// Skeleton so that FormAdvancedSetting's tab runs: it closes as soon as it is shown.
	/// </summary>
	internal class TpMeasurementForm : Form
	{
		public TpMeasurementForm(DeviceConnection device, IResultSink sink, bool oneShot)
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
