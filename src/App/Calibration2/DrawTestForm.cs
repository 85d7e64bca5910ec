using System.Windows.Forms;

using A;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// The drawing test on live touch and pen reports (dialogs.md §1.1).
	/// Skeleton so that FormAdvancedSetting's tab runs: it closes as soon as it is shown.
	/// </summary>
	internal class DrawTestForm : Form
	{
		public DrawTestForm(DeviceConnection device, IResultSink sink, bool oneShot)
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
