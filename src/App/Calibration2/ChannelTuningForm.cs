using System.ComponentModel;

using A;
using Firmware;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// Finds the panel's connected channel window and rescans to it:
	/// CalibrationWorker finds the lit window in a full frame and writes and applies it as the
	/// channel range. FormAdvancedSetting does not subscribe this dialog, so it subscribes itself.
	/// </summary>
	internal class ChannelTuningForm : TuningStepDialog
	{
		public ChannelTuningForm(DeviceConnection device, IResultSink sink, bool oneShot) : base(device, sink, oneShot, "formAdvancedSettingTabPageChannelTuningName", "msgChannelTuningWarning")
		{
			this.Load += (sender, e) => this.SubscribeEvents();
			this.FormClosed += (sender, e) => this.UnsubscribeEvents();
		}

		protected override void Run(BackgroundWorker worker, DoWorkEventArgs e)
		{
			new CalibrationWorker(this.device).DoWork(worker, e);
		}

		protected override bool Judge(object result, out string message)
		{
			CalibrationWorker.CalibrationResult calibration = (CalibrationWorker.CalibrationResult)result;
			CalibrationWorker.ScanWindow window = calibration.GetRange();
			message = calibration.GetMessage();
			if (calibration.GetSucceeded())
			{
				message += "LOG_X1 = " + window.GetStartX() + ", LOG_XN = " + window.GetEndX() + ", LOG_Y1 = " + window.GetStartY() + ", LOG_YN = " + window.GetEndY();
			}
			return calibration.GetSucceeded();
		}
	}
}
