using System.Drawing;
using System.Windows.Forms;

using A;
using Firmware;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// A step dialog of the Terminal Correction window that asks for touches on the panel and
	/// shows them on its touch panel. Its step runs on the UI thread and ends with Finish.
	/// </summary>
	internal abstract class TouchTestDialog : StepDialog
	{
		protected TouchPanel touchPanel = new TouchPanel();

		protected TouchTestDialog(DeviceConnection device, IResultSink sink, bool oneShot, string titleKey, string warningKey)
			: base(device, sink, oneShot, titleKey, warningKey, "formAdvancedSettingButtonAutoDetect")
		{
			this.StartPosition = FormStartPosition.CenterScreen;
			this.touchPanel.Name = "touchPanel";
			this.touchPanel.BorderStyle = BorderStyle.FixedSingle;
			this.touchPanel.BackColor = Color.White;
			this.Controls.Add(this.touchPanel);
			this.Arrange(48, this.touchPanel, 212);
		}
	}
}
