using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using A;
using ActivePen.CorrectionEditor;
using Measurements;
using Xunit;

using static AutoTuningTool.Tests.Ui;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoTuningTool.Tests
{
	public class StartTests
	{
		/// <summary>
		/// The start shows the main window, opens the controller and logs its identity; a line
		/// given to Program.OutputMessage appears in the log; after a reset the controller is
		/// opened again.
		/// </summary>
		[Fact]
		public void OutputMessageAppearsInTheMainWindowLog()
		{
			UseController(string.Empty);
			List<bool> changes = new List<bool>();
			using (MainForm form = Start(changes))
			{
				Assert.Equal(new[] { true }, changes);
				BriteFen.Program.OutputMessage("$ hello from a test" + Environment.NewLine);
				Application.DoEvents();
				string log = Text(form, "textBoxOutput");
				Assert.Contains("$ hello from a test", log);
				Assert.Contains("$ USB VID = 0xF055, PID = 0x0C71", log);
				Assert.Contains("$ Firmware version = 0x010300DA", log);
				Assert.Contains("$ Firmware revision = 3", log);
				Assert.Matches(@"\$ Config size = \d+", log);
				Assert.Matches(@"\$ PMap checksum = 0x[0-9A-F]{4}", log);
				Assert.Contains("$\tParameter\t= 0x00050000", log);
				DeviceConnection.Current().Reset();
				Pump(() => changes.Count > 1);
				Assert.Equal(new[] { true, true }, changes);
				form.Close();
			}
			// The closed window no longer follows the controller.
			DeviceConnection.Current().Reset();
		}

		[Fact]
		public void ResultSinkWritesStartTimeAndLinesAndCloses()
		{
			string path = Path.Combine(Ui.Folder, "AutoTuningTool_Log.txt");
			File.Delete(path);
			IResultSink sink = new IResultSink();
			sink.WriteLine("State : Test");
			sink.Close();
			string[] lines = File.ReadAllLines(path);
			Assert.StartsWith("Start Time : ", lines[0]);
			Assert.Equal("State : Test", lines[1]);
			// Closed: the file can be opened for writing again.
			using (new FileStream(path, FileMode.Append, FileAccess.Write)) { }
		}
	}
}
