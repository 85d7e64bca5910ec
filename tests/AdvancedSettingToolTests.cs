/*
 * Drives the Advanced Setting window's open/short check, configuration export and draw test
 * against the controller that UseController describes, and checks the open/short result form and
 * the averaged frame capture directly. Run presses a window button, lets a polling timer start and
 * then close the step dialog that button opens, and cuts the shared log file down to that run's
 * own section. The result form tests build channel arrays by hand, pass them through Judge, and
 * compare the sink's text and the form's pass flag. The export test reads the written file back
 * and recomputes the expected values from a fresh capture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using A;
using ActivePen.CorrectionEditor;
using App.Calibration2;
using Firmware;
using Measurements;
using Xunit;

using static AutoTuningTool.Tests.Ui;

namespace AutoTuningTool.Tests
{
	public class AdvancedSettingToolTests
	{
		private static readonly string NL = Environment.NewLine;

		/// <summary>
		/// Clicks the button of the Advanced Setting window, starts the dialog it opens, closes it
		/// when done and returns what the run wrote to the log from its "State : " line on.
		/// </summary>
		private static string Run(FormAdvancedSetting form, string button, string state)
		{
			// Every 50 ms the tick looks for visible step dialogs. It presses Start while Start is
			// enabled. Once only Cancel is enabled, the run has ended and the dialog gets closed,
			// so Click can return.
			using (Timer starter = new Timer())
			{
				starter.Interval = 50;
				starter.Tick += (s, e) =>
				{
					foreach (TuningStepDialog dialog in Application.OpenForms.OfType<TuningStepDialog>().Where(f => f.Visible))
					{
						Button start = Find<Button>(dialog, "buttonStart");
						Button close = Find<Button>(dialog, "buttonCancel");
						if (start.Enabled)
						{
							start.PerformClick();
						}
						else if (close.Enabled)
						{
							// Clicked from the dialog's own queue: clicked from the tick, Mono leaves the
							// Advanced Setting window disabled.
							starter.Stop();
							dialog.BeginInvoke(new Action(close.PerformClick));
						}
					}
				};
				starter.Start();
				// A completed run reports exactly one message box, "Done". Anything else means the
				// run did not finish cleanly.
				Assert.Equal(new[] { "Done" }, Click(form, button));
			}
			string log = File.ReadAllText(Path.Combine(Folder, "AutoTuningTool_Log.txt"));
			// The log keeps every earlier run, so the section starts at the last "State : " line
			// for this state. If that line is missing, LastIndexOf gives -1 and Substring throws.
			return log.Substring(log.LastIndexOf("State : " + state));
		}

		/// <summary>
		/// Loads the fault script, runs the check from a freshly opened Advanced Setting window,
		/// and hands back only the check's log section.
		/// </summary>
		private static string OpenShortCheck(string faults)
		{
			UseController(faults);
			string log = null;
			AdvancedSettingTests.InAdvancedSetting((main, form) => log = Run(form, "buttonOpenShortCheckDetect", "Open Short Check"));
			return log;
		}

		[Fact]
		public void OpenShortCheckPassesAGoodPanelAndNamesTheOpenAndShortedChannels()
		{
			string good = OpenShortCheck(string.Empty);
			Assert.StartsWith("State : Open Short Check" + NL + "Status : Normal" + NL, good);
			// Splitting on an "OK" line and subtracting one counts those lines. A clean panel
			// gives one OK for each of the six tests.
			Assert.Equal(6, good.Split(new[] { NL + "OK" + NL }, StringSplitOptions.None).Length - 1);

			// An open on CD channel 12 shows only in the CD open test. A short on CS channel 7 is
			// reported with its neighbour, as "Ch7, Ch8", by both CS short tests.
			string faulty = OpenShortCheck("fault.open.cd = 12\nfault.short.cs = 7");
			Assert.Contains("Status : Abnormal", faulty);
			Assert.Contains("CD open test :" + NL + "NG" + NL + "Ch12" + NL + "CS open test :" + NL + "OK", faulty);
			Assert.Contains("HW CS short test :" + NL + "NG" + NL + "Ch7, Ch8", faulty);
			Assert.Contains("SW CS short test :" + NL + "NG" + NL + "Ch7, Ch8", faulty);
			// With no channel list after its OK, the HW CD short test is followed directly by the
			// HW CS heading.
			Assert.Contains("HW CD short test :" + NL + "OK" + NL + "HW CS", faulty);
		}

		/// <summary>
		/// Builds count tested short channels. The given values fill the first slots and the rest
		/// read 0. For example, Shorts(4, 5) gives 5, 0, 0, 0.
		/// </summary>
		private static ShortChannel[] Shorts(int count, params int[] values)
		{
			ShortChannel[] channels = new ShortChannel[count];
			for (int i = 0; i < count; i++)
			{
				channels[i] = new ShortChannel { Tested = true, Value = (ushort)(i < values.Length ? values[i] : 0) };
			}
			return channels;
		}

		/// <summary>
		/// Every channel is tested and passes, except index failing, which fails, and index
		/// untested, which is neither tested nor passed. Passing -1 for both leaves all channels
		/// passing.
		/// </summary>
		private static OpenChannel[] Opens(int count, int failing, int untested)
		{
			OpenChannel[] channels = new OpenChannel[count];
			for (int i = 0; i < count; i++)
			{
				channels[i] = new OpenChannel { Tested = i != untested, Passed = i != failing && i != untested };
			}
			return channels;
		}

		/// <summary>
		/// Shows the result form modally over the items, takes IsDrawn as the overall pass flag,
		/// and closes the sink before reading its buffered text.
		/// </summary>
		private static string Judge(out bool passed, params ITestItem[] items)
		{
			IResultSink sink = new IResultSink();
			using (OpenShortCheckResultForm form = new OpenShortCheckResultForm(items.ToList(), sink))
			{
				form.ShowDialog();
				passed = form.IsDrawn();
			}
			sink.Close();
			return sink.GetBuffer().ToString();
		}

		[Fact]
		public void ResultFormJudgesOpenAndShortBarsByTheirOwnRules()
		{
			DeviceConnection device = Open(string.Empty);
			// Channel counts are one past the last TX and RX indexes, so each array covers every
			// CD and CS channel.
			int cd = device.GetTxEnd() + 1, cs = device.GetRxEnd() + 1;
			bool passed;
			// Open: a tested channel that failed is listed, an untested one is not. Short bars: 0 and
			// 65535 are neutral, 1..149 pass, 150 fails; SW CD short alone takes any other value than
			// 0 or 65535 as a failure, so 5 fails there and passes SW CS short.
			string text = Judge(out passed, new CdOpenTestItem { Device = device, Channels = Opens(cd, 3, 4) }, new CsOpenTestItem { Device = device, Channels = Opens(cs, -1, -1) },
				new HwCdShortTestItem { Device = device, Channels = Shorts(cd, 0, 65535, 149, 150) }, new HwCsShortTestItem { Device = device, Channels = Shorts(cs, 1) },
				new SwCdShortTestItem { Device = device, Channels = Shorts(cd, 0, 65535, 5) }, new SwCsShortTestItem { Device = device, Channels = Shorts(cs, 0, 65535, 5) });
			Assert.False(passed);
			Assert.Equal("Status : Abnormal" + NL + "Message :" + NL + "CD open test :" + NL + "NG" + NL + "Ch3" + NL + "CS open test :" + NL + "OK" + NL
				+ "HW CD short test :" + NL + "NG" + NL + "Ch3" + NL + "HW CS short test :" + NL + "OK" + NL
				+ "SW CD short test :" + NL + "NG" + NL + "Ch2" + NL + "SW CS short test :" + NL + "OK" + NL, text);

			// A failing HW short test alone leaves the overall result Normal.
			text = Judge(out passed, new HwCsShortTestItem { Device = device, Channels = Shorts(cs, 200) });
			Assert.True(passed);
			Assert.Equal("Status : Normal" + NL + "Message :" + NL + "HW CS short test :" + NL + "NG" + NL + "Ch0" + NL, text);
		}

		[Fact]
		public void ExportWritesTheConfigurationComputedFromTheCapturedFrames()
		{
			// The export writes to a file under the test folder that is removed before and after
			// the test, so stale contents can't satisfy the asserts.
			UseController("panel.noise = 0");
			string output = Path.Combine(Folder, "export-test.inis");
			File.Delete(output);
			AdvancedSettingTests.InAdvancedSetting((main, form) =>
			{
				// The output path lives in a private field, so reflection points the export at the
				// test file instead of its default location.
				typeof(FormAdvancedSetting).GetField("iniFilePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, output);
				string log = Run(form, "buttonExportConfigurationFiles", "Output Configuration Files");
				Assert.Contains("Status : Normal" + NL + "Message :" + NL + output + NL, log);
			});
			DeviceConnection device = DeviceConnection.Current();
			// A new capture of FrameCount frames gives the statistics the exported values must
			// match. That comparison depends on panel.noise = 0 making this capture read like the
			// one the export made.
			FrameStatistics frame = new FrameStatistics(new FrameData(device.BytePerFrame, 0, device.BytePerFrame - 1, 0, device.FrameCount - 1, device.RequestImage(device.BytePerFrame * device.FrameCount * 2)));
			// Keys repeat across sections, so lines are grouped by key and the first occurrence's
			// value is kept.
			Dictionary<string, string> values = File.ReadAllLines(output).Where(line => line.Contains("=")).GroupBy(line => line.Split('=')[0]).ToDictionary(g => g.Key, g => g.First().Split('=')[1]);
			// Convert.ToInt32 rounds to the nearest integer, with halves going to even. For
			// example, a Min of 1001 gives 800.8, which is expected as 801.
			Assert.Equal(Convert.ToInt32(frame.Min * 0.8), int.Parse(values["AdcCapVal"]));
			Assert.Equal(Convert.ToInt32(frame.AvgMin * 1.2), int.Parse(values["AdcAgcCtrl"]));
			Assert.Equal(Convert.ToInt32(frame.StdMin * 1.2), int.Parse(values["RXMPThreshMax"]));
			// Section headers must appear in exactly this order, with no extra sections.
			Assert.Equal(new[] { "[CG]", "[CC]", "[FH]", "[MP]", "[PI]", "[JC]", "[Fx]" }, File.ReadAllLines(output).Where(line => line.StartsWith("[")));
			File.Delete(output);
		}

		[Fact]
		public void AverageFrameCaptureAllowsTwoDroppedFramesButNotThree()
		{
			// Two dropped frames still yield an averaged image. A third makes HalAvgFrameImage
			// throw a plain Exception with this message.
			DeviceConnection device = Open("fault.frames = 2");
			Assert.NotNull(new AverageFrameTask(device, null, CaptureOptions.Export).HalAvgFrameImage());
			device = Open("fault.frames = 3");
			Assert.Equal("Capture image fail", Assert.Throws<Exception>(() => new AverageFrameTask(device, null, CaptureOptions.Export).HalAvgFrameImage()).Message);
		}

		[Fact]
		public void DrawTestDrawsTheReplayedStrokeAndItsReportRate()
		{
			// Four touches 20 apart move contact 1 from 4000,4000 to 28000,28000 and lift it
			// there. The script then replays with period 200.
			UseController("touch = 0 1 4000 4000\ntouch = 20 1 16000 16000\ntouch = 40 1 28000 28000\ntouch = 60 1 28000 28000 up\nreplay.period = 200");
			AdvancedSettingTests.InAdvancedSetting((main, form) =>
			{
				using (Timer check = new Timer())
				{
					// The check fires once, 600 ms after the window opens. It stops its timer
					// before asserting, so a failed assert doesn't tick again. Single also fails
					// if more than one draw window is open.
					check.Interval = 600;
					check.Tick += (s, e) =>
					{
						DrawTestForm draw = Application.OpenForms.OfType<DrawTestForm>().Single();
						check.Stop();
						// Reports 20 apart in the script show as 50 Hz.
						Assert.Equal("Report rate: 50 Hz", Find<Label>(draw, "labelReportRate").Text);
						Control canvas = Find<Control>(draw, "canvas");
						using (Bitmap bitmap = new Bitmap(canvas.Width, canvas.Height))
						{
							canvas.DrawToBitmap(bitmap, new Rectangle(Point.Empty, canvas.Size));
							// The stroke runs along the diagonal of the canvas.
							Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(canvas.Width / 2, canvas.Height / 2).ToArgb());
						}
						// Cancel closes the draw window, which lets the Click below return.
						Find<Button>(draw, "buttonCancel").PerformClick();
					};
					check.Start();
					// The draw test shows no message box, so Click collects none.
					Assert.Empty(Click(form, "buttonDrawingDraw"));
				}
			});
		}
	}
}
