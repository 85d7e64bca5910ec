using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using A;
using ActivePen.CorrectionEditor;
using App.Calibration;
using Measurements;
using Xunit;

using static AutoTuningTool.Tests.Ui;

namespace AutoTuningTool.Tests
{
	/// <summary>
	/// The TP characteristic, channel scale and single point / single line windows of the
	/// Engineering menu.
	/// </summary>
	public class PerformanceTests
	{
		/// <summary>
		/// Clicks a test button whose full-screen view of type T records the touch script: once the
		/// view is up the script is replayed (the stand-in starts it on "connected"), and the view
		/// is closed when it holds the given number of reports; a message box is closed at once and
		/// its text returned.
		/// </summary>
		private static string RunView<T>(Form window, string button, Func<T, TouchSession> strokes, int reports) where T : Form
		{
			string message = null;
			bool replayed = false;
			WithWindows(open =>
			{
				if (MessageText(open) != null)
				{
					message = MessageText(open);
					open.Close();
				}
				else if (open is T view && view.Visible && !replayed)
				{
					replayed = true;
					AppEvents.OnDeviceChanged(null, new CalibrationEventArgs(DeviceConnection.Current(), reports > 0));
				}
				else if (open is T shown && replayed && strokes(shown).Frames.Count >= reports)
				{
					shown.Close();
				}
			}, Find<Button>(window, button).PerformClick);
			return message;
		}

		[Fact]
		public void PointTestLogsJitterMeanAndErrorOfTheReplayedTouches()
		{
			// Four reports 40 raw left and right, 30 raw above and below the default target 16384.
			OnMenuWindow<ActivePneAcquisition.SinglePointPerformanceForm>("touch = 0 1 16424 16384\ntouch = 10 1 16344 16384\ntouch = 20 1 16384 16414\ntouch = 30 1 16384 16354", "Single Point Performance Test", (form, window) =>
			{
				RunView<Calibration.Forms.SinglePointPerformanceForm>(window, "buttonPredefinedPointTest", view => view.GetStrokes(), 4);
				string log = Text(window, "textBoxMessage");
				// The panel is 293 x 165 mm (LCD_W, LCD_H): 40 raw in X is 0.358 mm.
				Assert.Contains("Physical width = 293mm, height = 165mm", log);
				Assert.Contains("# of touch reports = 4", log);
				Assert.Contains("Jitter = 0.358mm", log);
				Assert.Contains("Mean = (16384, 16384)", log);
				Assert.Contains("RMS error = (28.284, 21.213)", log);
			});
		}

		[Fact]
		public void LineTestLogsTheRawDataAndTheSpeedsOfAStroke()
		{
			// A straight stroke of four steps of 4096 raw (36.626 mm) every 50 ms.
			OnMenuWindow<ActivePneAcquisition.SingleLinePerformanceForm>("touch = 0 1 8192 16384\ntouch = 50 1 12288 16384\ntouch = 100 1 16384 16384\ntouch = 150 1 20480 16384\ntouch = 200 1 24576 16384 up", "Single Line Performance Test", (form, window) =>
			{
				RunView<Calibration.Forms.SingleLinePerformanceForm>(window, "buttonDrawAFreeLine", view => view.GetStrokes(), 5);
				string log = Text(window, "textBoxMessage");
				Assert.Contains("Line = (8192, 16384) - (24576, 16384)", log);
				Assert.Contains("   100.0, 16384, 16384,  146.505,   82.503,    0.000", log);
				Assert.Contains("Max distance = 0mm", log);
				Assert.Contains("Duration = 0.2S", log);
				Assert.Contains("Average speed = 73.252cm/S", log);
				Assert.Contains("Max instantaneous speed = 73.252cm/S", log);
				// No report reaches a view closed at once: too few to analyse, the log stays.
				Assert.Equal("Not enough touch reports.", RunView<Calibration.Forms.SingleLinePerformanceForm>(window, "buttonDrawAFreeLine", view => view.GetStrokes(), 0));
				Assert.Equal(log, Text(window, "textBoxMessage"));
			});
		}

		[Fact]
		public void TpCharacteristicWritesTheLevelsOfTheSimulatedFrames()
		{
			foreach (string old in Directory.GetFiles(Folder, "ZALNOZA875X_TP_Characteristic_Result_*.csv"))
			{
				File.Delete(old);
			}
			OnMenuWindow<TpCharacteristicForm>("panel.noise = 0\npanel.level = 2000", "TP Characteristic", (form, window) =>
			{
				Find<Button>(window, "button_auto").PerformClick();
				using (Form viewer = Application.OpenForms.OfType<TextViewerForm>().Single())
				{
					Assert.Equal(28, Find<DataGridView>(window, "dataGridView_Message").Rows.Count);
					string[] simplified = File.ReadAllLines(Directory.GetFiles(Folder, "*_simplified_*.csv").Single());
					Assert.Equal("IngTime,x=0 y=0,x=63 y=0,x=32 y=22,x=0 y=44,x=63 y=44,Average", simplified[0]);
					// Level 2000 x 0.9 at (0, 0) after 14 µs, half of it after 7 µs.
					Assert.StartsWith("14,1800,", simplified[27]);
					Assert.StartsWith("7,900,", simplified[13]);
					string full = Directory.GetFiles(Folder, "*_full_*.csv").Single();
					Assert.Contains("# CS channels = 0 -> 63 ( 64 channels)", File.ReadAllLines(full));
					Assert.Equal(Path.GetFileName(full), viewer.Text);
				}

				// A parameter file (Browse...) drives the measurement: Vcd 8 V halves the levels.
				DeviceConnection device = DeviceConnection.Current();
				string path = Path.Combine(Path.GetTempPath(), "tp-parameters.xml");
				DeviceParameters parameters = new DeviceParameters(device.Parameters);
				bool changed;
				parameters.SetRegister("Boost HV", "Boost HV", "VCD_VOLT", "8", out changed);
				parameters.SaveFile(path, false);
				TpCharacteristicData dataset = new TpCharacteristicData(device, TpCharacteristicData.ParameterSource.XmlFile, path);
				BackgroundWorker worker = new BackgroundWorker();
				worker.WorkerReportsProgress = true;
				dataset.Measure(ref worker);
				Assert.Equal(8, dataset.VcdVoltage);
				Assert.Equal(900, dataset.FullChargeLevels[0]);
				File.WriteAllText(path, "<Other/>");
				Assert.ThrowsAny<Exception>(() => new TpCharacteristicData(device, TpCharacteristicData.ParameterSource.XmlFile, path));
			});
		}

		[Fact]
		public void TpCharacteristicShowsAFailedMeasurementAndWritesNoReport()
		{
			foreach (string old in Directory.GetFiles(Folder, "ZALNOZA875X_TP_Characteristic_Result_*.csv"))
			{
				File.Delete(old);
			}
			// The first three frame requests, all of the first integration time's, return nothing.
			OnMenuWindow<TpCharacteristicForm>("fault.frames = 3", "TP Characteristic", (form, window) =>
			{
				Assert.Equal(new[] { "No frame from the device." }, Answer(() => Find<Button>(window, "button_auto").PerformClick()));
				Assert.Empty(Directory.GetFiles(Folder, "ZALNOZA875X_TP_Characteristic_Result_*.csv"));
				Assert.True(Find<Button>(window, "button_auto").Enabled);
			});
		}

		[Fact]
		public void ChannelScaleIsValidatedAgainstTheDeviceLimitsSetAndShownAgain()
		{
			UseController(string.Empty);
			using (MainForm form = Start(new System.Collections.Generic.List<bool>()))
			{
				ToolStripItem item = ((ToolStripMenuItem)form.MainMenuStrip.Items["menuItemEngineering"]).DropDownItems["menuItemChannelScale"];
				string[] boxes = { "textBox_Scale_Cs_Min", "textBox_Scale_Cs_Max", "textBox_Scale_Cd_Min", "textBox_Scale_Cd_Max" };
				OnWindow<ScaleSettingForm>(item.PerformClick, window =>
				{
					Func<string, Control> box = name => Find<Control>(window, name);
					((CheckBox)box("checkBox_Set_To_Default")).Checked = true;
					((Button)box("button_Set_Scale")).PerformClick();
					((CheckBox)box("checkBox_Set_To_Default")).Checked = false;
					// Out of 0..63, not a number: back to the last applied value. Min above max: swapped.
					box("textBox_Scale_Cs_Min").Text = "64";
					box("textBox_Scale_Cs_Max").Text = "x";
					box("textBox_Scale_Cd_Min").Text = "40";
					box("textBox_Scale_Cd_Max").Text = "20";
					((Button)box("button_Set_Scale")).PerformClick();
				});
				string log = Text(form, "textBoxOutput");
				Assert.Contains("$ Channel scale : CS = 0 -> 63, CD = 0 -> 44", log);
				Assert.EndsWith("$ Channel scale : CS = 0 -> 63, CD = 20 -> 40" + Environment.NewLine, log);
				// The window opens again on the ranges last set.
				OnWindow<ScaleSettingForm>(item.PerformClick, window => Assert.Equal(new[] { "0", "63", "20", "40" }, boxes.Select(name => Text(window, name))));
				form.Close();
			}
		}
	}
}
