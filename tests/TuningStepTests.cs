using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using A;
using ActivePen.CorrectionEditor;
using App.Calibration;
using App.Calibration2;
using App.DeviceTests;
using Firmware;
using Measurements;
using Xunit;

using static AutoTuningTool.Tests.Ui;

namespace AutoTuningTool.Tests
{
	public class TuningStepTests
	{
		/// <summary>
		/// Shows the dialog, clicks its start button (a one-shot dialog has started by itself) and,
		/// when cancel is set, its cancel button right after; clicks Close when the step has ended.
		/// Returns what the dialog wrote to its sink.
		/// </summary>
		private static string Run(Func<IResultSink, TuningStepDialog> dialog, bool cancel)
		{
			IResultSink sink = new IResultSink();
			using (TuningStepDialog form = dialog(sink))
			using (Timer closer = new Timer())
			{
				Button buttonCancel = (Button)form.Controls["buttonCancel"];
				form.Shown += (s, e) =>
				{
					((Button)form.Controls["buttonStart"]).PerformClick();
					if (cancel)
					{
						buttonCancel.PerformClick();
					}
				};
				closer.Tick += (s, e) =>
				{
					if (buttonCancel.Text == LocalizedStrings.GetString("formAutomaticallyCloseMessageCloseButton"))
					{
						buttonCancel.PerformClick();
					}
				};
				closer.Start();
				form.ShowDialog();
			}
			sink.Close();
			return sink.GetBuffer().ToString();
		}

		/// <summary>
		/// Runs the task on the test thread, a cancel already asked for when cancel is set, and
		/// returns its result.
		/// </summary>
		private static object Work(BackgroundWorkerTask task, bool cancel)
		{
			BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
			if (cancel)
			{
				worker.CancelAsync();
			}
			DoWorkEventArgs e = new DoWorkEventArgs(null);
			task.DoWork(worker, e);
			return e.Result;
		}

		private static string Block(string status, string message)
		{
			return "Status : " + status + Environment.NewLine + "Message :" + Environment.NewLine + message + Environment.NewLine;
		}

		[Fact]
		public void ChannelTuningRefinesTheLitWindowAndAppliesItAsTheChannelRange()
		{
			// The background (300) is above the lit level 100, so the first search takes the whole
			// frame; only the refinement at 2/3 of the window mean finds the lit channels.
			DeviceConnection device = Open("panel.window = 10 53 5 39\npanel.dark = 300\nparam OUT_FLIP_X = True");
			Assert.Equal(Block("Normal", "LOG_X1 = 10, LOG_XN = 53, LOG_Y1 = 5, LOG_YN = 39"), Run(sink => new ChannelTuningForm(device, sink, true), false));
			Assert.Equal(new long[] { 10, 53, 5, 39, 0x5400, 0x5555, 0, 1 }, new[] { "LOG_X1", "LOG_XN", "LOG_Y1", "LOG_YN", "TCON_CD_ENABLE_0", "TCON_CD_ENABLE_4", "TCON_CD_ENABLE_5", "OUT_FLIP_X" }.Select(device.Chip.Applied));
		}

		[Fact]
		public void TpMeasurementWritesTheVoltageAndGainItComputed()
		{
			DeviceConnection device = Open(string.Empty);
			// 14 µs clips at 16 V: TuneVcd steps down to 14 V, then scales the mean to 2048 (10 V).
			// The sweep keeps 14 and 13.5 µs and stops at 13 µs, the first below 95 % of the peak.
			// Calibrating at 13 µs sets 10 V x 3200 / mean = 13 V; the CSA gain search stops two
			// steps below 31 (more than 5 % under the target) and backs off to 30.
			Assert.Equal(Block("Normal", "VCD_VOLT = 13, AFE_FREQ_10 = 20, TCON_DAQ_CONFIG = 0x0327, TCON_CSA_CTRL0 = 0x1E10"), Run(sink => new TpMeasurementForm(device, sink, true), false));
			Assert.Equal(new long[] { 13, 1, 20, 0x0327, 0x1E10 }, new[] { "VCD_VOLT", "ENABLE_BOOSTHV", "AFE_FREQ_10", "TCON_DAQ_CONFIG", "TCON_CSA_CTRL0" }.Select(device.Chip.Applied));
		}

		[Fact]
		public void TpMeasurementSweepThatFailsRestoresTheRegistersItChanged()
		{
			DeviceConnection device = Open("param TCON_CSA_CTRL0 = 0x1E10");
			string[] names = { "TCON_CSA_CTRL0", "VCD_VOLT", "ENABLE_BOOSTHV" };
			long[] before = names.Select(device.Chip.Applied).ToArray();
			SweepRunner runner = new SweepRunner(device, string.Empty);
			// A worker that reports no progress fails the sweep after its first sample.
			BackgroundWorker worker = new BackgroundWorker();
			runner.RunSweep(ref worker);
			Assert.False(runner.Result.Success);
			Assert.Equal(before, names.Select(device.Chip.Applied));
		}

		[Fact]
		public void NoiseDetectionStopsAtTheFirstClockBelowTheNoiseThresholdAndRestoresTheClock()
		{
			DeviceConnection device = Open("param AFE_FREQ_10 = 45\nparam FHopping/FHopping/Noise threshold = 1100");
			string report = Run(sink => new NoiseDetectionForm(device, sink), false);
			// Signal ~ 21 cycles / clock: 3000 at 2 MHz ... 1000 at 6 MHz, the first below 1100.
			Assert.StartsWith(Block("Normal", "AFE_FREQ_10 = 20 : Signal = ").TrimEnd(), report);
			Assert.Matches("AFE_FREQ_10 = 60 : Signal = 99\\d, Noise = \\d\\.\\d \\(minimum\\)\r?\nMinimum signal = 99\\d\r?\n$", report);
			Assert.DoesNotContain("AFE_FREQ_10 = 70", report);
			Assert.Equal(45, device.Chip.Applied("AFE_FREQ_10"));
		}

		[Fact]
		public void CancelLeavesTheRegistersAsTheyWere()
		{
			DeviceConnection device = Open("param OUT_SWAP_XY = True");
			byte[] before = device.Chip.Ram;
			foreach (Func<IResultSink, TuningStepDialog> dialog in new Func<IResultSink, TuningStepDialog>[] { sink => new ChannelTuningForm(device, sink, false), sink => new TpMeasurementForm(device, sink, false), sink => new NoiseDetectionForm(device, sink) })
			{
				Assert.Equal(Block("Abnormal", "User canceled"), Run(dialog, true));
				Assert.Equal(before, device.Chip.Ram);
				Assert.Equal(before, device.Parameters.GetImage());
			}
		}

		[Fact]
		public void ChannelTuningCanceledInItsWaitPutsTheOutputOrientationBack()
		{
			DeviceConnection device = Open("param OUT_SWAP_XY = True");
			Assert.True(((CalibrationWorker.CalibrationResult)Work(new CalibrationWorker(device), true)).GetCanceled());
			Assert.Equal(1, device.Chip.Applied("OUT_SWAP_XY"));
		}

		[Fact]
		public void SampleScanReportsACompletedScanAsSucceededAndACanceledOneAsCanceled()
		{
			DeviceConnection device = Open(string.Empty);
			foreach (bool cancel in new[] { false, true })
			{
				ScanSession session = new ReadoutSessionCN(device);
				session.YPoints.Add(new List<n.RegisterEntry> { new n.RegisterEntry { Section = "Controller", Group = "AFE", Name = "AFE_FREQ_10", Value = "20" } });
				session.YPoints.Add(new List<n.RegisterEntry> { new n.RegisterEntry { Section = "Controller", Group = "AFE", Name = "AFE_FREQ_10", Value = "30" } });
				SampleScanTask.SampleScanResult result = (SampleScanTask.SampleScanResult)Work(new SampleScanTask(device, 16, session, null, string.Empty, string.Empty, string.Empty, 0, 0), cancel);
				Assert.Equal(new[] { !cancel, cancel }, new[] { result.Succeeded, result.Canceled });
				Assert.Equal(cancel ? 1 : 2, session.Points.Count);
			}
		}
	}
}
