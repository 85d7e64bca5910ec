/*
 * Exercises the Terminal Correction window and its threshold, panel shift and orientation dialogs
 * against controller descriptions named through the AUTOTUNING_CONTROLLER environment variable.
 * Clicks run while Answer handles every window that opens: it collects message texts, answers Yes
 * or No, starts touch dialogs and closes them when done. The tests then read staged values through
 * FindRegister and applied ones through Chip.Applied. They check the registers derived from the
 * threshold, the mapping of edge sliders through swap and flips, and that values survive saving to
 * flash and reopening the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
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
	/// <summary>
	/// The Terminal Correction window, opened from the main window, with its threshold, panel
	/// shift and orientation dialogs fed by the stand-in's touch scripts (stubs/touch-*.txt).
	/// </summary>
	public class TerminalCorrectionTests
	{
		/// <summary>
		/// Answers a window: a message box with Yes (or No), the done message by closing it, a touch
		/// dialog by starting it and, once done, closing it. Adds their texts.
		/// </summary>
		private static void Answer(Form open, List<string> texts, bool yes)
		{
			// Hidden windows are left alone.
			if (!open.Visible)
			{
				return;
			}
			string text = MessageText(open);
			// A window that yields a message text is a question box, so its DialogResult is set
			// instead of a button being pressed.
			if (text != null)
			{
				texts.Add(text);
				open.DialogResult = yes ? DialogResult.Yes : DialogResult.No;
			}
			else if (open is MessageDialog)
			{
				texts.Add(open.Text);
				open.Close();
			}
			else if (open is TouchTestDialog && Find<Button>(open, "buttonStart").Enabled)
			{
				Button start = Find<Button>(open, "buttonStart");
				start.Enabled = false;
				open.BeginInvoke(new Action(() => { start.Enabled = true; start.PerformClick(); }));
			}
			else if (open is TouchTestDialog && Find<Button>(open, "buttonCancel").Text == "Close")
			{
				texts.Add(Find<Label>(open, "labelMessage").Text);
				Find<Button>(open, "buttonCancel").PerformClick();
			}
		}

		/// <summary>
		/// Runs the action while the windows it opens are answered; returns their texts.
		/// </summary>
		private static List<string> Answering(Action action, bool yes = true)
		{
			List<string> texts = new List<string>();
			WithWindows(open => Answer(open, texts, yes), action);
			return texts;
		}

		/// <summary>
		/// Selects the button's tab and clicks it.
		/// </summary>
		private static List<string> Click(Form form, string button, bool yes = true)
		{
			return Answering(OnTab(form, button).PerformClick, yes);
		}

		/// <summary>
		/// Starts the main window on the description and opens the Terminal Correction window once
		/// per body, which runs on it; returns the texts of the windows answered while it opened.
		/// </summary>
		private static List<string> InTerminalCorrection(string controller, params Action<Form>[] bodies)
		{
			// The description is set before Start, so the main window opens on that controller.
			Environment.SetEnvironmentVariable("AUTOTUNING_CONTROLLER", controller);
			List<string> texts = new List<string>();
			using (MainForm main = Start(new List<bool>()))
			{
				foreach (Action<Form> body in bodies)
				{
					// Each body gets a newly opened window. The last delegate answers every open
					// form with Yes, and the texts it collects are what this method returns.
					OnWindow<TerminalCorrectionForm>(Find<Button>(main, "buttonTerminalCorrection").PerformClick, body, () => Application.OpenForms.Cast<Form>().ToList().ForEach(open => Answer(open, texts, true)));
				}
				main.Close();
			}
			return texts;
		}

		private static long Register(string name)
		{
			// Reads the staged value in the device's parameters, not what the controller has
			// applied.
			return DeviceConnection.Current().Parameters.FindRegister(name, true).GetValue();
		}

		/// <summary>
		/// THRESHOLD and its derived registers hold the value, staged and applied.
		/// </summary>
		private static void AssertThreshold(int value)
		{
			DeviceConnection device = DeviceConnection.Current();
			Assert.Equal(value, Register("THRESHOLD"));
			// With 100, RG_THRESHOLD is 60, Noise threshold 300 and each group threshold 115;
			// integer division truncates.
			Assert.Equal(value * 6 / 10, Register("RG_THRESHOLD"));
			Assert.Equal(value * 3, Register("Noise threshold"));
			// Group0 to Group3 of FHopping each hold value * 115 / 100.
			for (int group = 0; group < 4; group++)
			{
				Assert.Equal(value * 115 / 100, (device.Parameters.GetRegister("FHopping", "Group" + group, "Threshold", false) as c.RegisterValue).GetValue());
			}
			// On the controller only THRESHOLD and Noise threshold are checked.
			Assert.Equal(value, device.Chip.Applied("THRESHOLD"));
			Assert.Equal(value * 3, device.Chip.Applied("Noise threshold"));
		}

		[Fact]
		public void AutoDetectAlongTheBorderWritesThresholdFromTheTouchedFrames()
		{
			InTerminalCorrection(Path.Combine(Folder, "touch-border.txt"), form =>
			{
				Find<RadioButton>(form, "radioButtonThresholdAdjustmentAlongTheBorder").Checked = true;
				List<string> texts = Click(form, "buttonThresholdAdjustmentAutoDetect");
				// panel.touch 1600 at a quarter of full scale: 400 counts under the finger, which stops
				// on channel centres; the threshold is 35 % of the weakest side.
				int signal = int.Parse(texts[0].Split(' ').Last().TrimEnd(')'));
				int threshold = (int)Register("THRESHOLD");
				// The window of 395 to 410 brackets the 400 counts expected.
				Assert.InRange(signal, 395, 410);
				Assert.Equal(new[] { "THRESHOLD = " + threshold + " (35 % of the signal " + signal + ")", "Done" }, texts);
				// A signal of 400 gives 400 * 35 / 100 = 140.
				Assert.Equal(signal * 35 / 100, threshold);
				AssertThreshold(threshold);
				// The value box shows the threshold that was written.
				Assert.Equal(threshold.ToString(), Find<TextBox>(form, "textBoxThresholdAdjustmentValue").Text);
			});
		}

		[Fact]
		public void OneShotFixedSpotsStartsAtOnceAndClosesWhenDone()
		{
			Environment.SetEnvironmentVariable("AUTOTUNING_CONTROLLER", Path.Combine(Folder, "touch-spots.txt"));
			DeviceConnection device = DeviceConnection.Current();
			// The device is opened and the change announced directly, since no main window runs in
			// this test.
			new DeviceOpenWorker(device).DoWork(null, new DoWorkEventArgs(null));
			AppEvents.OnDeviceChanged(null, new CalibrationEventArgs(device, true));
			using (FixedSpotsThresholdDialog dialog = new FixedSpotsThresholdDialog(device, null, true, 30, true, 100))
			{
				// Nothing presses its buttons: the answers find the dialog already running.
				Find<Button>(dialog, "buttonStart").Enabled = false;
				// ShowDialog blocks until the dialog closes, so Answering handles it while it
				// runs, and no text may be collected.
				Assert.Empty(Answering(() => dialog.ShowDialog()));
			}
			// The weakest spot is the centre one, half a column from the nearest cells: 300 counts.
			Assert.InRange(Register("THRESHOLD"), 88, 92);
			AssertThreshold((int)Register("THRESHOLD"));
		}

		[Fact]
		public void OrientationWithoutDisplayWritesTheFlipOfMirroredCorners()
		{
			InTerminalCorrection(Path.Combine(Folder, "touch-corners.txt"), form =>
			{
				Find<RadioButton>(form, "radioButtonPanelWithoutConnectingDisplay").Checked = true;
				// Only Done comes back, and the controller gets flip X alone.
				Assert.Equal(new[] { "Done" }, Click(form, "buttonPanelShiftAutoDetect"));
				Assert.Equal(new long[] { 0, 1, 0 }, new[] { "OUT_SWAP_XY", "OUT_FLIP_X", "OUT_FLIP_Y" }.Select(DeviceConnection.Current().Chip.Applied));
			});
		}

		[Fact]
		public void PanelShiftWithDisplayWritesTheOrientationOfTheTargetStrokes()
		{
			InTerminalCorrection(Path.Combine(Folder, "touch-targets.txt"), form =>
			{
				// The result line reports swap with no flips and a shift of -100, 150. Only the
				// three orientation registers are checked on the controller.
				Assert.Equal(new[] { "OUT_SWAP_XY = True, OUT_FLIP_X = False, OUT_FLIP_Y = False, Shift = -100, 150", "Done" }, Click(form, "buttonPanelShiftAutoDetect"));
				Assert.Equal(new long[] { 1, 0, 0 }, new[] { "OUT_SWAP_XY", "OUT_FLIP_X", "OUT_FLIP_Y" }.Select(DeviceConnection.Current().Chip.Applied));
			});
		}

		[Fact]
		public void EverySetIsReadBackOnReopeningAfterSavingToFlash()
		{
			string[] edges = { "Top", "Left", "Bottom", "Right" };
			// DBG_CFG starts at 0x4000, so the mode write must keep that bit.
			UseController("param DBG_CFG = 0x4000");
			InTerminalCorrection(Environment.GetEnvironmentVariable("AUTOTUNING_CONTROLLER"), form =>
			{
				Find<TextBox>(form, "textBoxThresholdAdjustmentValue").Text = "150";
				for (int i = 0; i < 4; i++)
				{
					// Top gets 1, Left 3, Bottom 5 and Right 7.
					Find<TrackBar>(form, "trackBarEdgeCompensation" + edges[i]).Value = i * 2 + 1;
				}
				// Index 2 is mode 3. Stored as 0x3000 beside the 0x4000 set above, it gives
				// 0x7000.
				Find<ComboBox>(form, "comboBoxModeSelection").SelectedIndex = 2;
				Assert.Equal(new[] { "Done" }, Click(form, "buttonModeSelectionSet"));
				// Mode 3 is stored as 3 beside the other bits, and applied at once.
				Assert.Equal(0x7000, DeviceConnection.Current().Chip.Applied("DBG_CFG"));
				Find<TextBox>(form, "ntb2ReportRateValue").Text = "130";
				Find<RadioButton>(form, "radioButtonStandardAlgorithm").Checked = true;
				Find<TrackBar>(form, "trackBarAlgorithmAdjustment").Value = 4;
				foreach (string set in new[] { "buttonThresholdAdjustmentTouchSensitivitySet", "buttonEdgeCompensationSet", "buttonReportRateSet", "buttonDrawingPerformaceSet" })
				{
					Assert.Equal(new[] { "Done" }, Click(form, set));
				}
				// Left, right, top, bottom at 3, 7, 1, 5.
				Assert.Equal(new long[] { 0x5050, 0x5010, 0x5070, 0x5030 }, new[] { "EDGE_PARAM_X0", "EDGE_PARAM_X1", "EDGE_PARAM_Y0", "EDGE_PARAM_Y1" }.Select(DeviceConnection.Current().Chip.Applied));
				// Storing writes to flash. Pump waits until the threshold tab is enabled again
				// before the body returns and the window closes.
				Assert.Equal(new[] { "Done" }, Click(form, "buttonStoreParameter"));
				Pump(() => form.Controls.Find("tabPageThresholdAdjustment", true)[0].Enabled);
			}, form =>
			{
				// The second body runs on a newly opened window, which must load every value back
				// from the controller.
				Assert.Equal("150", Find<TextBox>(form, "textBoxThresholdAdjustmentValue").Text);
				Assert.Equal(new[] { 1, 3, 5, 7 }, edges.Select(edge => Find<TrackBar>(form, "trackBarEdgeCompensation" + edge).Value));
				Assert.Equal(2, Find<ComboBox>(form, "comboBoxModeSelection").SelectedIndex);
				Assert.Equal("130", Find<TextBox>(form, "ntb2ReportRateValue").Text);
				Assert.True(Find<RadioButton>(form, "radioButtonStandardAlgorithm").Checked);
				Assert.Equal(4, Find<TrackBar>(form, "trackBarAlgorithmAdjustment").Value);
				// The threshold set in the first window must also be applied on the controller.
				Assert.Equal(150, DeviceConnection.Current().Chip.Applied("THRESHOLD"));
			});
		}

		[Fact]
		public void WithoutControllerEveryHandlerShowsTheDeviceLostMessage()
		{
			string lost = "The device is not connected.";
			// Every Set and Store button shows only the lost message. The auto-detect buttons show
			// it and then Done for each radio choice.
			List<string> opening = InTerminalCorrection(Path.Combine(Folder, "no-controller.txt"), form =>
			{
				foreach (string set in new[] { "buttonThresholdAdjustmentTouchSensitivitySet", "buttonEdgeCompensationSet", "buttonModeSelectionSet", "buttonReportRateSet", "buttonDrawingPerformaceSet", "buttonStoreParameter" })
				{
					Assert.Equal(new[] { lost }, Click(form, set));
				}
				foreach (string radio in new[] { "radioButtonThresholdAdjustmentAlongTheBorder", "radioButtonThresholdAdjustmentWithFixedSpots" })
				{
					Find<RadioButton>(form, radio).Checked = true;
					Assert.Equal(new[] { lost, "Done" }, Click(form, "buttonThresholdAdjustmentAutoDetect"));
				}
				foreach (string radio in new[] { "radioButtonPanelWithConnectingDisplay", "radioButtonPanelWithoutConnectingDisplay" })
				{
					Find<RadioButton>(form, radio).Checked = true;
					Assert.Equal(new[] { lost, "Done" }, Click(form, "buttonPanelShiftAutoDetect"));
				}
			});
			// Loading the edge compensation tab.
			Assert.Equal(new[] { lost }, opening);
		}

		private static void SetOrientation(DeviceConnection device, bool swap, bool flipX, bool flipY)
		{
			bool changed;
			// Values go in as the text True or False from bool.ToString.
			device.Parameters.SetRegister("Controller", "Output", "OUT_SWAP_XY", swap.ToString(), out changed);
			device.Parameters.SetRegister("Controller", "Output", "OUT_FLIP_X", flipX.ToString(), out changed);
			device.Parameters.SetRegister("Controller", "Output", "OUT_FLIP_Y", flipY.ToString(), out changed);
		}

		[Fact]
		public void EdgeSlidersGoToTheRegistersOfTheirEdgesThroughSwapAndFlips()
		{
			DeviceConnection device = Open(string.Empty);
			using (TerminalCorrectionForm form = new TerminalCorrectionForm(device))
			{
				form.Show();
				// GetEdgeOrder is private, so it is called by reflection.
				MethodInfo order = typeof(TerminalCorrectionForm).GetMethod("GetEdgeOrder", BindingFlags.Instance | BindingFlags.NonPublic);
				// Edge slots left, right, top, bottom -> register slots X0, X1, Y0, Y1.
				Dictionary<bool[], byte[]> cases = new Dictionary<bool[], byte[]>
				{
					{ new[] { false, false, false }, new byte[] { 0, 1, 2, 3 } },
					{ new[] { false, true, true }, new byte[] { 1, 0, 3, 2 } },
					{ new[] { true, false, false }, new byte[] { 2, 3, 0, 1 } },
					{ new[] { true, true, false }, new byte[] { 3, 2, 0, 1 } },
					{ new[] { true, false, true }, new byte[] { 2, 3, 1, 0 } },
				};
				// With swap alone ({true, false, false} gives 2, 3, 0, 1), Left lands in
				// EDGE_PARAM_Y0 and Top in EDGE_PARAM_X0.
				string[] edges = { "Left", "Right", "Top", "Bottom" };
				string[] registers = { "EDGE_PARAM_X0", "EDGE_PARAM_X1", "EDGE_PARAM_Y0", "EDGE_PARAM_Y1" };
				foreach (KeyValuePair<bool[], byte[]> test in cases)
				{
					SetOrientation(device, test.Key[0], test.Key[1], test.Key[2]);
					// The order must match the table for the orientation just set.
					Assert.Equal(test.Value, (byte[])order.Invoke(form, null));
					for (int edge = 0; edge < 4; edge++)
					{
						// Left to Bottom get 2 to 5.
						Find<TrackBar>(form, "trackBarEdgeCompensation" + edges[edge]).Value = edge + 2;
					}
					Assert.Equal(new[] { "Done" }, Click(form, "buttonEdgeCompensationSet"));
					for (int edge = 0; edge < 4; edge++)
					{
						// With the slider at edge + 2 this is 0x5000 + (8 - slider) * 16, so Left
						// at 2 gives 0x5060 in whichever register the order maps it to.
						Assert.Equal(0x5000 + (7 - edge - 2) * 16 + 16, Register(registers[test.Value[edge]]));
						// Zeroing the slider means the reload below must supply the value.
						Find<TrackBar>(form, "trackBarEdgeCompensation" + edges[edge]).Value = 0;
					}
					// LoadEdgeCompensation reads the registers back through the same order, so the
					// sliders return to 2, 3, 4, 5 in every orientation.
					typeof(TerminalCorrectionForm).GetMethod("LoadEdgeCompensation", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
					Assert.Equal(new[] { 2, 3, 4, 5 }, edges.Select(edge => Find<TrackBar>(form, "trackBarEdgeCompensation" + edge).Value));
				}
			}
		}

		[Fact]
		public void ThresholdSetDerivesItsRegistersAndAsksOutsideTheSuggestedInterval()
		{
			DeviceConnection device = Open(string.Empty);
			using (TerminalCorrectionForm form = new TerminalCorrectionForm(device))
			{
				form.Show();
				TextBox value = Find<TextBox>(form, "textBoxThresholdAdjustmentValue");
				string set = "buttonThresholdAdjustmentTouchSensitivitySet";
				value.Text = "100";
				// 100 lies inside the suggested interval, so only Done is shown.
				Assert.Equal(new[] { "Done" }, Click(form, set));
				AssertThreshold(100);
				value.Text = "7";
				// 7 is outside the suggested interval. Answering No writes nothing, so 100 stays.
				Assert.Equal(new[] { "The value is outside the suggested interval. Write it anyway?" }, Click(form, set, false));
				AssertThreshold(100);
				// Answered Yes, the question and the done message make two texts.
				Assert.Equal(2, Click(form, set).Count);
				// 7 gives region 4, group 8, noise 21 (integer division).
				AssertThreshold(7);
				value.Text = "seven";
				// Text that is no number opens no window, sets an error on the box and leaves 7 in
				// place.
				Assert.Empty(Click(form, set));
				Assert.NotEmpty(((ErrorProvider)typeof(TerminalCorrectionForm).GetField("errorProvider", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).GetError(value));
				AssertThreshold(7);
			}
		}
	}
}
