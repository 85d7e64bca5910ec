/*
 * Checks how the main window starts against a controller left in test mode and against no
 * controller at all, runs every device test in the Engineering menu, and makes single device tests
 * fail on faulty scripts. Start records the values the changes list receives. The log text box
 * shows what each step wrote, with each line prefixed by "$ ". Fails runs one test directly and
 * requires result code 999, so each faulty case reports its own message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using A;
using ActivePen.CorrectionEditor;
using App.Calibration;
using App.DeviceTests;
using Xunit;

using static AutoTuningTool.Tests.Ui;

namespace AutoTuningTool.Tests
{
	public class DeviceTests
	{
		[Fact]
		public void StartOnAChipLeftInTestModeRebootsItAndOpensItAgain()
		{
			UseController("mode = test");
			List<bool> changes = new List<bool>();
			using (MainForm form = Start(changes))
			{
				// Two changes, false then true, show that the reboot closed the device and the
				// reopen opened it again.
				Pump(() => changes.Count > 1);
				Assert.Equal(new[] { false, true }, changes);
				// The log keeps the order of its lines, also where Mono runs the posted appends out of order.
				Pump(() => Text(form, "textBoxOutput").Contains("$\tPMap"));
				Assert.StartsWith("$ Reboot from test mode" + Environment.NewLine + "$ USB VID = 0xF055, PID = 0x0C71" + Environment.NewLine, Text(form, "textBoxOutput"));
				form.Close();
			}
		}

		[Fact]
		public void StartWithoutControllerLogsOpenDeviceFailAndDisablesTheDevicePage()
		{
			// The variable points the tool at a controller file in the test folder that it can't
			// open from, so opening fails.
			Environment.SetEnvironmentVariable("AUTOTUNING_CONTROLLER", Path.Combine(Folder, "no-controller.txt"));
			List<bool> changes = new List<bool>();
			using (MainForm form = Start(changes))
			{
				// Only a single false arrives, because no later open succeeds.
				Assert.Equal(new[] { false }, changes);
				Assert.Contains("$ Open Device Fail", Text(form, "textBoxOutput"));
				Assert.False(Find<Control>(form, "UserControlDevice").Enabled);
				form.Close();
			}
		}

		[Fact]
		public void EveryDeviceTestOfTheMenuPasses()
		{
			// The mass-data transport lets the Mass Data flash test run along with the
			// feature-report one.
			UseController("transport = mass-data");
			List<bool> changes = new List<bool>();
			using (MainForm form = Start(changes))
			{
				ToolStripMenuItem menu = (ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items["menuItemEngineering"]).DropDownItems["menuItemDeviceTests"];
				foreach (ToolStripItem item in menu.DropDownItems)
				{
					item.PerformClick();
					// Each test disables the menu while it runs, so waiting for it to be enabled
					// again keeps the tests from overlapping.
					Pump(() => menu.Enabled);
				}
				string log = Text(form, "textBoxOutput");
				foreach (string name in new[] { "Read Memory", "Program Flash - Feature Report", "Program Flash - Mass Data", "Access Parameters", "Get Frame Image" })
				{
					Assert.Contains("$ " + name + " : Pass, ResultCode = 0", log);
				}
				Assert.Contains("$ *** Checksum OK.", log);
				form.Close();
			}
		}

		/// <summary>
		/// Every failure path here ends with result code 999. The message tells the failures apart.
		/// </summary>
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
			// With fault.flash = nokeep, the test without the flag fails with an exception and the
			// test with the flag fails on the write.
			DeviceConnection device = Open("transport = mass-data\nfault.flash = nokeep");
			Assert.Equal("Occurs exception", Fails(new FlashProgramTest(device, log, false)));
			// The failed check still pops the device mode the test pushed.
			Assert.Equal(device.Commands.Normal, device.GetMode());
			Assert.Equal("Write Flash Error", Fails(new FlashProgramTest(device, log, true)));
			Assert.Equal("Read Parameters Error", Fails(new ParameterAccessTest(device, log)));
			// Setting memory at this address makes the read test fail. Only the code is checked.
			device = Open("memory 0x9F000104 = 00");
			Fails(new ReadMemoryTest(device, log));
			// A noise level of 40 pushes the frame's standard deviation over the test's limit.
			device = Open("panel.noise = 40");
			Assert.Equal("Std is over limit", Fails(new FrameImageTest(device, log)));
		}
	}
}
