using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using A;
using Firmware;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// Runs the open/short check on the average of 16 frames and shows OpenShortCheckResultForm,
	/// which judges the six items and writes the outcome to the sink. Per channel line (CD: frame
	/// rows, CS: columns) with mean level L in a panel of mean level M:
	/// open when L &lt; M / 2; HW short value = L - M (at least 1); the SW short value is the same
	/// when the line reads exactly as a neighbouring line, else 0 (no short found).
	/// </summary>
	internal class OpenShortForm : TuningStepDialog
	{
		public OpenShortForm(DeviceConnection device, IResultSink sink, bool oneShot) : base(device, sink, oneShot, "formAdvancedSettingTabPageOpenShortCheckName", "msgOpenShortCheckWarning", "formAdvancedSettingButtonDetect", false)
		{
			this.Arrange(60, this.progressBar, 20);
		}

		protected override void Run(BackgroundWorker worker, DoWorkEventArgs e)
		{
			worker.ReportProgress(10);
			FrameData average = new AverageFrameTask(this.device, null, CaptureOptions.Export).HalAvgFrameImage();
			worker.ReportProgress(100);
			e.Result = Measure(this.device, average);
		}

		protected override bool Judge(object result, out string message)
		{
			using (OpenShortCheckResultForm form = new OpenShortCheckResultForm((List<ITestItem>)result, this.sink))
			{
				form.ShowDialog(this);
			}
			message = null;
			return true;
		}

		/// <summary>
		/// The six items from the average frame of the panel window.
		/// </summary>
		internal static List<ITestItem> Measure(DeviceConnection device, FrameData average)
		{
			double mean = average.Cells.Cast<int>().Average();
			OpenChannel[] cdOpen, csOpen;
			ShortChannel[] hwCd, hwCs, swCd, swCs;
			Measure((line, i) => average.Cells[line, i], average.GetRowCount(), average.GetColumnCount(), device.GetTxStart(), mean, out cdOpen, out hwCd, out swCd);
			Measure((line, i) => average.Cells[i, line], average.GetColumnCount(), average.GetRowCount(), device.GetRxStart(), mean, out csOpen, out hwCs, out swCs);
			return new List<ITestItem>
			{
				new CdOpenTestItem { Device = device, Channels = cdOpen }, new CsOpenTestItem { Device = device, Channels = csOpen },
				new HwCdShortTestItem { Device = device, Channels = hwCd }, new HwCsShortTestItem { Device = device, Channels = hwCs },
				new SwCdShortTestItem { Device = device, Channels = swCd }, new SwCsShortTestItem { Device = device, Channels = swCs },
			};
		}

		private static void Measure(Func<int, int, int> cell, int lines, int length, int start, double mean, out OpenChannel[] open, out ShortChannel[] hw, out ShortChannel[] sw)
		{
			open = new OpenChannel[start + lines];
			hw = new ShortChannel[start + lines];
			sw = new ShortChannel[start + lines];
			for (int line = 0; line < lines; line++)
			{
				double level = Enumerable.Range(0, length).Average(i => cell(line, i));
				bool same = new[] { line - 1, line + 1 }.Any(other => other >= 0 && other < lines && Enumerable.Range(0, length).All(i => cell(line, i) == cell(other, i)));
				ushort excess = (ushort)Math.Max(1, Math.Min(65534, Math.Round(level - mean)));
				open[start + line] = new OpenChannel { Tested = true, Passed = level >= mean / 2 };
				hw[start + line] = new ShortChannel { Tested = true, Value = excess };
				sw[start + line] = new ShortChannel { Tested = true, Value = same ? excess : (ushort)0 };
			}
		}
	}
}
