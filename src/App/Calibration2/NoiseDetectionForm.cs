using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

using A;
using App.Calibration;
using App.DeviceTests;
using Firmware;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// Measures the panel at each AFE clock: ScanProgressTask steps a
	/// ReadoutSessionCN through the clocks, the chip measures the signal (Y) and its noise (X) at
	/// each, and the scan stops at the first clock whose signal falls below the noise threshold.
	/// The clocks are put back afterwards; the points and the lowest signal are reported.
	/// </summary>
	internal class NoiseDetectionForm : TuningStepDialog
	{
		private ScanSession session;

		public NoiseDetectionForm(DeviceConnection device, IResultSink sink) : base(device, sink, false, "formAdvancedSettingTabPageNoiseDetectionName", "msgNoiseDetectionWarning")
		{
		}

		protected override void Run(BackgroundWorker worker, DoWorkEventArgs e)
		{
			this.session = new ReadoutSessionCN(this.device);
			for (int clock = 20; clock <= 80; clock += 10)
			{
				this.session.YPoints.Add(new List<n.RegisterEntry> { new n.RegisterEntry { Section = "Controller", Group = "AFE", Name = "AFE_FREQ_10", Value = clock.ToString() } });
			}
			int threshold = (int)((c.RegisterValue)this.device.Parameters.GetRegister("FHopping", "FHopping", "Noise threshold", false)).GetValue();
			new ScanProgressTask(this.device, 16, this.session, string.Empty, threshold).DoWork(worker, e);
		}

		protected override bool Judge(object result, out string message)
		{
			ScanProgressTask.ScanProgressResult scan = (ScanProgressTask.ScanProgressResult)result;
			message = scan.Message;
			if (scan.Succeeded)
			{
				StringBuilder text = new StringBuilder();
				for (int i = 0; i < this.session.Points.Count; i++)
				{
					ScanSession.ScanPoint point = this.session.Points[i];
					text.AppendLine("AFE_FREQ_10 = " + this.session.YPoints[i][0].Value + " : Signal = " + point.Y + ", Noise = " + point.X.ToString("0.0") + (point.IsMinimum ? " (minimum)" : string.Empty));
				}
				text.Append("Minimum signal = " + scan.BestValue);
				message = text.ToString();
			}
			return scan.Succeeded;
		}
	}
}
