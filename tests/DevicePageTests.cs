/*
 * Exercises the device page of the main window against a scripted controller: replaying touches
 * into the draw and report windows, dumping touch and pen reports to CSV, flipping and rotating
 * the output, range boxes and the Tip-on toggle. Each test sets a script, starts the main window,
 * and waits until the page has become enabled. Dump works as a small state machine over the
 * windows that appear, driving the dump dialog, the save dialog and a controller reset in turn.
 * Applied reads back what the chip was last given for a register name, so assertions check the
 * device side as well as the UI.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using A;
using ActivePen.CorrectionEditor;
using App.Calibration;
using Calibration.Forms;
using Measurements;
using Xunit;

using static AutoTuningTool.Tests.Ui;

namespace AutoTuningTool.Tests
{
	public class DevicePageTests
	{
		/// <summary>
		/// Joins the script lines with the platform newline into one controller script.
		/// </summary>
		private static void UseScript(params string[] lines)
		{
			UseController(string.Join(Environment.NewLine, lines));
		}

		/// <summary>
		/// Shows the main window and waits until the page has followed the controller's open.
		/// </summary>
		private static MainForm Start(out Control page)
		{
			MainForm form = new MainForm();
			Control devicePage = page = Find<Control>(form, "UserControlDevice");
			form.Show();
			// The page is enabled only after the controller is open, so the tests don't touch the
			// page until then.
			Pump(() => devicePage.Enabled);
			return form;
		}

		/// <summary>
		/// Presses Enter in a range box and returns the text of the message box it shows, if any.
		/// </summary>
		private static string Enter(Control box, string text)
		{
			// The message stays null when Enter shows no message box.
			string message = null;
			box.Text = text;
			WithWindows(open =>
			{
				if (MessageText(open) != null)
				{
					message = MessageText(open);
					open.Close();
				}
			}, () => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) }));
			return message;
		}

		private static long Applied(string name)
		{
			return DeviceConnection.Current().Chip.Applied(name);
		}

		[Fact]
		public void ReplayedStrokeDrawsInTheTouchWindowAndAppearsInTheReportsWindow()
		{
			// Contact 1 moves from 4000,4000 to 28000,20000 and lifts. A region report then gives
			// region 3 the value 7.
			UseScript("touch = 100 1 4000 4000", "touch = 130 1 16000 12000", "touch = 160 1 28000 20000", "touch = 190 1 28000 20000 up", "region = 220 3 7");
			Control page;
			using (MainForm form = Start(out page))
			{
				Find<Button>(page, "buttonShowReportWindow").PerformClick();
				ReportForm reports = Application.OpenForms.OfType<ReportForm>().Last();
				// The region window appears only after the replay reaches the region line, so all
				// touch reports are in by then.
				Pump(() => Application.OpenForms.OfType<RegionMessageForm>().Any(f => f.Visible));
				ListViewItem first = Find<ListView>(reports, "listViewReports").Items[0];
				// The first row holds contact 1 at its last position, 28000, 20000, with 0 in the
				// fourth column.
				Assert.Equal(new[] { "1", "28000", "20000", "0" }, first.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(cell => cell.Text));
				Assert.Contains("3 = 7;", Find<RichTextBox>(Application.OpenForms.OfType<RegionMessageForm>().Last(), "richTextBox_Message").Text);
				// Row index 2 of the count grid holds the 7 from the region line.
				Assert.Equal("7", Find<DataGridView>(Application.OpenForms.OfType<RegionCountForm>().Last(), "dataGridView_First").Rows[2].Cells[1].Value);
				Control window = Find<Control>(page, "glDrawWindow");
				using (Bitmap bitmap = new Bitmap(window.Right, window.Bottom))
				{
					window.DrawToBitmap(bitmap, window.Bounds);
					int lime = 0;
					for (int x = 0; x < bitmap.Width; x++)
					{
						for (int y = 0; y < bitmap.Height; y++)
						{
							lime += bitmap.GetPixel(x, y).ToArgb() == Color.Lime.ToArgb() ? 1 : 0;
						}
					}
					// More than 300 lime pixels in the touch window show that the stroke was
					// drawn.
					Assert.True(lime > 300, lime + " stroke pixels");
				}
				// Closing only hides these windows; later tests need the main window first among the open forms.
				AppEvents.SensorReport -= reports.OnTouchReport;
				AppEvents.PenSensorReport -= reports.OnPenReport;
				AppEvents.RegionSensorReport -= reports.OnRegionReport;
				Application.OpenForms.Cast<Form>().Where(open => open != form).ToList().ForEach(open => open.Dispose());
			}
		}

		/// <summary>
		/// Dumps one replay of the script through the page's "Dump to File..." and returns the CSV lines.
		/// </summary>
		private static string[] Dump(string signal, int rows, params string[] script)
		{
			UseScript(script);
			// A fresh folder per dump keeps earlier dumps out, so exactly one CSV is expected in
			// it.
			string folder = Path.Combine(Path.GetTempPath(), "dump-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			// Both dump paths point into the folder, so a touch or pen dump lands in the same
			// place.
			BriteFen.Properties.Settings.Default.TouchReportDumpPathName = Path.Combine(folder, "x.csv");
			BriteFen.Properties.Settings.Default.PenReportDumpPathName = Path.Combine(folder, "x.csv");
			// Counts the reports of the replay that follows the open, before the dump window
			// exists.
			int reports = 0;
			EventHandler<TouchFrameEventArgs> touch = (s, e) => reports++;
			EventHandler<PenEventArgs> pen = (s, e) => reports++;
			AppEvents.SensorReport += touch;
			AppEvents.PenSensorReport += pen;
			Control page;
			using (MainForm form = Start(out page))
			{
				// The replay that follows the open ends before the dump starts.
				Pump(() => reports == rows);
				// The step goes 0 to 4 in this order: choose the signal and press Dump to File;
				// accept the save dialog; reset the controller once recording has started; and
				// stop and close when the sample count reaches rows.
				int step = 0;
				WithWindows(open =>
				{
					// The save dialog is not a DumpSignalForm, so it is handled before the type
					// filter below returns.
					if (step == 1 && open.GetType().Name == "DialogForm")
					{
						step = 2;
						WaitForFolderListing(open);
						open.AcceptButton.PerformClick();
					}
					if (!(open is DumpSignalForm))
					{
						return;
					}
					if (step == 0)
					{
						step = 1;
						Find<ComboBox>(open, "comboBoxSignalType").SelectedItem = signal;
						// Clicked after this tick: the save dialog's loop must see the timer again.
						open.BeginInvoke(new Action(Find<Button>(open, "buttonDumpToFile").PerformClick));
					}
					else if (step == 2 && Find<Button>(open, "buttonStop").Enabled)
					{
						// The controller reboots and, attached again, replays its script into the dump.
						step = 3;
						// Only this reset replays the script again, so the dump holds exactly one
						// replay.
						DeviceConnection.Current().Reset();
					}
					else if (step == 3 && Find<TextBox>(open, "textBoxDumpedSamples").Text == rows.ToString())
					{
						step = 4;
						Find<Button>(open, "buttonStop").PerformClick();
						open.Close();
					}
				}, () => Find<Button>(page, "buttonDumpReportToFile").PerformClick());
			}
			AppEvents.SensorReport -= touch;
			AppEvents.PenSensorReport -= pen;
			// Single throws unless exactly one CSV was written.
			return File.ReadAllLines(Directory.GetFiles(folder, "*.csv").Single());
		}

		[Fact]
		public void TouchDumpOfAReplayHoldsTheReplayedPointsByContactId()
		{
			// Both touches at time 100 form one report and the lift at 130 another, so two rows
			// are expected. Time 100 appears as timestamp 1000.
			string[] lines = Dump("Touch", 2, "touch = 100 1 8000 9000", "touch = 100 3 100 200", "touch = 130 1 8100 9100 up");
			Assert.Equal("sample, time(sec), timestamp, " + string.Concat(Enumerable.Range(0, 10).Select(i => "x" + i + ", y" + i + ", t" + i + ", ")), lines[0]);
			string none = string.Concat(Enumerable.Repeat("-1, -1, -1, ", 7));
			// Slots follow contact id: id 1 fills slot 0 and id 3 fills slot 2. Slot 1 and the
			// seven slots after slot 2 read -1.
			Assert.Matches(@"^0, \d+\.\d{6}, 1000, 8000, 9000, 1, -1, -1, -1, 100, 200, 1, " + none + "$", lines[1]);
			// On the lift, contact 1 keeps its position with t = 0, and contact 3 is no longer
			// reported.
			Assert.Matches(@"^1, \d+\.\d{6}, 1300, 8100, 9100, 0, -1, -1, -1, -1, -1, -1, " + none + "$", lines[2]);
			Assert.Equal(3, lines.Length);
		}

		[Fact]
		public void PenDumpWritesOneRowPerPenReport()
		{
			// Each word after the coordinates and pressure sets one flag. Flags that aren't named
			// are written as False.
			string[] lines = Dump("Pen", 2, "pen = 100 5000 6000 300 tip range", "pen = 130 5100 6100 0 range barrel invert eraser");
			Assert.Equal("sample, time(sec), x, y, Tip, InRange, Pressure, Barrel, Invert, Eraser", lines[0]);
			Assert.Matches(@"^0, \d+\.\d{6}, 5000, 6000, True, True, 300, False, False, False$", lines[1]);
			Assert.Matches(@"^1, \d+\.\d{6}, 5100, 6100, False, True, 0, True, True, True$", lines[2]);
		}

		[Fact]
		public void DumpWindowShownModelesslyStopsListeningWhenItCloses()
		{
			// A form shown without ShowDialog is disposed on Close. The check below then finds no
			// report handler still bound to it.
			DumpSignalForm form = new DumpSignalForm();
			form.Show();
			form.Close();
			Assert.True(form.IsDisposed);
			Assert.DoesNotContain(AppEvents.SensorReport.GetInvocationList().Concat(AppEvents.PenSensorReport.GetInvocationList()), handler => handler.Target == form);
		}

		[Fact]
		public void FlipsAndRotationsChangeTheOutputRegistersAndRefreshTheRangeBoxes()
		{
			UseScript();
			Control page;
			using (MainForm form = Start(out page))
			{
				// Typing 7 into each box before the click shows that the click rewrites all four
				// boxes with the full range 0, 63, 0, 44.
				string[] boxes = { "numericTextBoxX1", "numericTextBoxXN", "numericTextBoxY1", "numericTextBoxYN" };
				Func<string, string> click = button =>
				{
					boxes.ToList().ForEach(box => Find<Control>(page, box).Text = "7");
					Find<Button>(page, button).PerformClick();
					Assert.Equal(new[] { "0", "63", "0", "44" }, boxes.Select(box => Find<Control>(page, box).Text));
					// Returns the swap, flip X and flip Y registers as three digits. Flip
					// horizontal gives 010, flip vertical then adds Y for 011, rotate right gives
					// 101, and rotate left returns to 011.
					return "" + Applied("OUT_SWAP_XY") + Applied("OUT_FLIP_X") + Applied("OUT_FLIP_Y");
				};
				Assert.Equal("010", click("buttonFlipHorizontal"));
				Assert.Equal("011", click("buttonFlipVertical"));
				Assert.Equal("101", click("buttonRotateRight"));
				Assert.Equal("011", click("buttonRotateLeft"));
			}
		}

		[Fact]
		public void RangeInsideTheLimitsIsWrittenOnEnterAndOneOutsideThemOrEmptyIsRefused()
		{
			UseScript();
			Control page;
			using (MainForm form = Start(out page))
			{
				// Y1 = 5 is within range, so no message box appears and the chip gets LOG_Y1 = 5.
				Assert.Null(Enter(Find<Control>(page, "numericTextBoxY1"), "5"));
				Assert.Equal(5, Applied("LOG_Y1"));
				Control box = Find<Control>(page, "numericTextBoxXN");
				// 64 is one above the limit. The box then shows 0, and the chip keeps XN = 63.
				Assert.Equal("Please enter an integer between 0 and 63.", Enter(box, "64"));
				Assert.Equal("0", box.Text);
				Assert.Equal(63, Applied("LOG_XN"));
				// An empty box is refused with the same message, and X1 stays 0.
				Assert.Equal("Please enter an integer between 0 and 63.", Enter(Find<Control>(page, "numericTextBoxX1"), ""));
				Assert.Equal(0, Applied("LOG_X1"));
			}
		}

		[Fact]
		public void TipOnTogglesItsBitAndTheButtonText()
		{
			UseScript("param DBG_CFG = 0x1005");
			Control page;
			using (MainForm form = Start(out page))
			{
				Button button = Find<Button>(page, "buttonSetTipOn");
				Assert.Equal("Enable Tip-on", button.Text);
				// The first click sets bit 0x20: 0x1005 | 0x20 = 0x1025. The second click clears
				// it again, leaving the other bits unchanged.
				button.PerformClick();
				Assert.Equal(0x1025, Applied("DBG_CFG"));
				Assert.Equal("Disable Tip-on", button.Text);
				button.PerformClick();
				Assert.Equal(0x1005, Applied("DBG_CFG"));
				Assert.Equal("Enable Tip-on", button.Text);
			}
		}
	}
}
