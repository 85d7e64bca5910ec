using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using A;
using App.Calibration;
using App.Calibration2;
using App.DeviceTests;
using Measurements;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// The main window's device part: opens the controller at start and whenever it attaches again,
	/// reports the result through AppEvents.OnDeviceChanged, and runs the device function tests.
	/// </summary>
	internal partial class MainForm
	{
		private DeviceConnection device = DeviceConnection.Current();

		/// <summary>
		/// The controller while the last open succeeded, else null (the main buttons' windows and runs).
		/// </summary>
		private DeviceConnection connectedDevice;

		private MenuStrip menuStripMain;

		private ToolStripMenuItem menuItemEngineering;

		private ToolStripMenuItem menuItemDeviceTests;

		private ToolStripMenuItem menuItemMassData;

		private List<ToolStripItem> engineeringWindows = new List<ToolStripItem>();

		private void InitializeDevice()
		{
			AsyncInvoker invoker = new AsyncInvoker(global::BriteFen.Program.OutputMessage);
			menuStripMain = new MenuStrip();
			menuItemDeviceTests = new ToolStripMenuItem("Device Tests");
			menuItemDeviceTests.Name = "menuItemDeviceTests";
			menuItemDeviceTests.DropDownItems.Add("Read Memory", null, (s, e) => RunDeviceTest(new ReadMemoryTest(device, invoker)));
			menuItemDeviceTests.DropDownItems.Add("Program Flash - Feature Report", null, (s, e) => RunDeviceTest(new FlashProgramTest(device, invoker, false)));
			menuItemMassData = new ToolStripMenuItem("Program Flash - Mass Data", null, (s, e) => RunDeviceTest(new FlashProgramTest(device, invoker, true)));
			menuItemDeviceTests.DropDownItems.Add(menuItemMassData);
			menuItemDeviceTests.DropDownItems.Add("Access Parameters", null, (s, e) => RunDeviceTest(new ParameterAccessTest(device, invoker)));
			menuItemDeviceTests.DropDownItems.Add("Get Frame Image", null, (s, e) => RunDeviceTest(new FrameImageTest(device, invoker)));
			// One menu holds the engineering windows and, as a submenu, the device function tests.
			menuItemEngineering = new ToolStripMenuItem("Engineering");
			menuItemEngineering.Name = "menuItemEngineering";
			menuItemEngineering.DropDownItems.Add(menuItemDeviceTests);
			menuStripMain.Items.Add(menuItemEngineering);
			Controls.Add(menuStripMain);
			MainMenuStrip = menuStripMain;
			// The controller stays while the window goes: a closed window stops listening.
			DeviceConnection attached = device;
			EventHandler reattached = (s, e) => BeginInvoke(new Action(OpenDevice));
			attached.Reattached += reattached;
			Disposed += (s, e) => attached.Reattached -= reattached;
			Load += (s, e) => OpenDevice();
		}

		/// <summary>
		/// Opens the controller on a worker thread; the result is reported on the UI thread.
		/// </summary>
		private void OpenDevice()
		{
			BackgroundWorker worker = new BackgroundWorker();
			DeviceOpenWorker task = new DeviceOpenWorker(device);
			worker.DoWork += (s, e) => task.DoWork(worker, e);
			worker.RunWorkerCompleted += OnDeviceOpened;
			worker.RunWorkerAsync();
		}

		private void OnDeviceOpened(object sender, RunWorkerCompletedEventArgs e)
		{
			DeviceOpenWorker.DeviceOpenResult result = (DeviceOpenWorker.DeviceOpenResult)e.Result;
			if (!result.GetSucceeded())
			{
				global::BriteFen.Program.OutputMessage("$ " + result.GetMessage() + Environment.NewLine);
			}
			device = result.Session;
			connectedDevice = result.GetSucceeded() ? device : null;
			menuItemMassData.Enabled = device is MassDataDevice;
			// The engineering windows read the controller's parameters, so they open only while it is connected.
			foreach (ToolStripItem item in engineeringWindows)
			{
				item.Enabled = result.GetSucceeded() && device.Parameters != null;
			}
			AppEvents.OnDeviceChanged(this, new CalibrationEventArgs(result.Session, result.GetSucceeded()));
			if (result.GetRebootRequired())
			{
				device.Reset();
			}
		}

		/// <summary>
		/// Adds an engineering window to the menu: it opens modally on the current connection.
		/// </summary>
		private void AddEngineeringWindow(string name, string text, Func<Form> create)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text, null, (s, e) =>
			{
				using (Form form = create())
				{
					form.ShowDialog(this);
				}
			});
			item.Name = name;
			item.Enabled = false;
			menuItemEngineering.DropDownItems.Add(item);
			engineeringWindows.Add(item);
		}

		/// <summary>
		/// Runs one device function test on a worker thread and logs its result.
		/// </summary>
		private void RunDeviceTest(DeviceTest test)
		{
			menuItemDeviceTests.Enabled = false;
			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += (s, e) => test.Run();
			worker.RunWorkerCompleted += (s, e) =>
			{
				global::BriteFen.Program.OutputMessage("$ " + test.Description + " : " + (test.ResultCode() == 0 ? "Pass" : "Fail") + ", ResultCode = " + test.ResultCode() + ", ResultMessage = " + test.ResultMessage() + Environment.NewLine);
				menuItemDeviceTests.Enabled = true;
			};
			worker.RunWorkerAsync();
		}
	}
}
