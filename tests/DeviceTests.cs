using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using A;
using ActivePen.CorrectionEditor;
using App.Calibration;
using App.Calibration2;
using App.DeviceTests;
using Measurements;
using Xunit;

namespace AutoTuningTool.Tests
{
	public class DeviceTests
	{
		private static readonly string Folder = Path.GetDirectoryName(typeof(DeviceTests).Assembly.Location);

		/// <summary>
		/// Points AUTOTUNING_CONTROLLER at the default description plus the given lines.
		/// </summary>
		internal static void UseController(string lines)
		{
			string path = Path.Combine(Path.GetTempPath(), "controller-" + Guid.NewGuid().ToString("N") + ".txt");
			// The default description without its demonstration script, plus the given lines.
			File.WriteAllLines(path, File.ReadAllLines(Path.Combine(Folder, "controller.txt")).Where(line => !System.Text.RegularExpressions.Regex.IsMatch(line, "^(touch|pen|region|replay)")).Concat(new[] { lines }));
			Environment.SetEnvironmentVariable("AUTOTUNING_CONTROLLER", path);
		}

		internal static void Pump(Func<bool> done)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.ElapsedMilliseconds < 20000)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
			Assert.True(done());
		}

		private static string Log(Form form)
		{
			return ((TextBox)form.Controls.Find("textBoxOutput", true).Single()).Text;
		}

		/// <summary>
		/// Shows the main window and returns the connected flags of every OnDeviceChanged it raises.
		/// </summary>
		internal static MainForm Start(System.Collections.Generic.List<bool> changes)
		{
			MainForm form = new MainForm();
			EventHandler<CalibrationEventArgs> handler = (s, e) => changes.Add(e.IsConnected());
			AppEvents.OnDeviceChanged += handler;
			form.FormClosed += (s, e) => AppEvents.OnDeviceChanged -= handler;
			form.Show();
			Pump(() => changes.Count > 0);
			return form;
		}

		[Fact]
		public void StartOpensTheControllerLogsItsIdentityAndReopensAfterReset()
		{
			UseController(string.Empty);
			System.Collections.Generic.List<bool> changes = new System.Collections.Generic.List<bool>();
			using (MainForm form = Start(changes))
			{
				Assert.Equal(new[] { true }, changes);
				string log = Log(form);
				Assert.Contains("$ USB VID = 0xF055, PID = 0x0C71", log);
				Assert.Contains("$ Firmware version = 0x010300DA", log);
				Assert.Contains("$ Firmware revision = 3", log);
				Assert.Matches(@"\$ Config size = \d+", log);
				Assert.Matches(@"\$ PMap checksum = 0x[0-9A-F]{4}", log);
				Assert.Contains("$\tParameter\t= 0x00050000", log);
				DeviceConnection.J().Reset();
				Pump(() => changes.Count > 1);
				Assert.Equal(new[] { true, true }, changes);
				form.Close();
			}
			// The closed window no longer follows the controller.
			DeviceConnection.J().Reset();
		}

		[Fact]
		public void StartWithoutControllerLogsOpenDeviceFail()
		{
			Environment.SetEnvironmentVariable("AUTOTUNING_CONTROLLER", Path.Combine(Folder, "no-controller.txt"));
			System.Collections.Generic.List<bool> changes = new System.Collections.Generic.List<bool>();
			using (MainForm form = Start(changes))
			{
				Assert.Equal(new[] { false }, changes);
				Assert.Contains("$ Open Device Fail", Log(form));
				form.Close();
			}
		}

		[Fact]
		public void EveryDeviceTestOfTheMenuPasses()
		{
			UseController("transport = mass-data");
			System.Collections.Generic.List<bool> changes = new System.Collections.Generic.List<bool>();
			using (MainForm form = Start(changes))
			{
				ToolStripMenuItem menu = (ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items["menuItemEngineering"]).DropDownItems["menuItemDeviceTests"];
				foreach (ToolStripItem item in menu.DropDownItems)
				{
					item.PerformClick();
					Pump(() => menu.Enabled);
				}
				string log = Log(form);
				foreach (string name in new[] { "Read Memory", "Program Flash - Feature Report", "Program Flash - Mass Data", "Access Parameters", "Get Frame Image" })
				{
					Assert.Contains("$ " + name + " : Pass, ResultCode = 0", log);
				}
				Assert.Contains("$ *** Checksum OK.", log);
				form.Close();
			}
		}

		internal static DeviceConnection Open(string lines)
		{
			UseController(lines);
			DoWorkEventArgs e = new DoWorkEventArgs(null);
			new DeviceOpenWorker(DeviceConnection.J()).DoWork(null, e);
			Assert.True(((DeviceOpenWorker.DeviceOpenResult)e.Result).GetSucceeded());
			return DeviceConnection.J();
		}

		private static string Fails(DeviceTest test)
		{
			test.Run();
			Assert.Equal(999, test.ResultCode());
			return test.ResultMessage();
		}

		[Fact]
		public void DeviceTestsFailOnAFaultyController()
		{
			AsyncInvoker log = message => { };
			DeviceConnection device = Open("transport = mass-data\nfault.flash = nokeep");
			Assert.Equal("Occurs exception", Fails(new FlashProgramTest(device, log, false)));
			Assert.Equal("Write Flash Error", Fails(new FlashProgramTest(device, log, true)));
			Assert.Equal("Read Parameters Error", Fails(new ParameterAccessTest(device, log)));
			device = Open("memory 0x9F000104 = 00");
			Fails(new ReadMemoryTest(device, log));
			device = Open("panel.noise = 40");
			Assert.Equal("Std is over limit", Fails(new FrameImageTest(device, log)));
		}
	}
}
