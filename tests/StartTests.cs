using System.IO;
using System.Linq;
using System.Windows.Forms;

using ActivePen.CorrectionEditor;
using Measurements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoTuningTool.Tests
{
	public class StartTests
	{
		[Fact]
		public void OutputMessageAppearsInTheMainWindowLog()
		{
			using (MainForm form = new MainForm())
			{
				form.Show();
				BriteFen.Program.OutputMessage("$ hello from a test" + System.Environment.NewLine);
				Application.DoEvents();
				TextBox log = (TextBox)form.Controls.Find("textBoxOutput", true).Single();
				Assert.Contains("$ hello from a test", log.Text);
			}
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
