/*
 * Drives the main window's one-shot tuning through its Start Tuning button. Each test writes the
 * settings file section by section, clicks, and answers the windows the run opens. It then checks
 * the log box, the controller's flash and applied registers, and the list of change flags filled
 * through Start. The file also covers the xmls and WIF exports and the WIF update in the advanced
 * settings, and calls FirmwareUpdateTask directly for its two failure results. InMainWindow always
 * deletes the settings file, so enabled rows never carry over from one test to the next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using A;
using ActivePen.CorrectionEditor;
using App.Calibration;
using App.Calibration2;
using Firmware;
using Xunit;

using static AutoTuningTool.Tests.Ui;

namespace AutoTuningTool.Tests
{
	public class StartTuningTests
	{
		/// <summary>
		/// Settings gives every section here Enable=False, so a test switches on only the rows it
		/// names.
		/// </summary>
		private static readonly string[] Rows = { "UpdateFirmware", "UpdateParameters", "ChannelTuning", "TPMeasurement", "OpenShortCheck", "ThresholdAdjustment", "PanelShift", "ReportRate", "Drawing" };

		/// <summary>
		/// Writes the one-shot settings file with every row off, then the given "Section/Key=Value" lines.
		/// </summary>
		private static void Settings(params string[] lines)
		{
			string ini = SettingsFactory.LoadConfigurationFilePath();
			// WriteAllLines replaces the whole file, so rows from an earlier call of Settings in
			// the same test are gone.
			File.WriteAllLines(ini, Rows.SelectMany(row => new[] { "[" + row + "]", "Enable=False" }));
			foreach (string line in lines)
			{
				// The first slash splits the section from the key and the first equals sign splits
				// the key from the value. For example, "ReportRate/ReportRate=90" gives slash 10
				// and equals 21, so the section is ReportRate, the key is Substring(11, 10) =
				// ReportRate and the value is 90.
				int slash = line.IndexOf('/'), equals = line.IndexOf('=');
				SettingsFactory.WritePrivateProfileString(line.Substring(0, slash), line.Substring(slash + 1, equals - slash - 1), line.Substring(equals + 1), ini);
			}
		}

		private static string Temp(string extension)
		{
			// The N format gives 32 hex digits without hyphens, so each call makes a fresh file
			// name in the temp folder.
			return Path.Combine(Path.GetTempPath(), "start-tuning-" + Guid.NewGuid().ToString("N") + extension);
		}

		private static string Log(MainForm main)
		{
			return Text(main, "textBoxOutput");
		}

		/// <summary>
		/// Clicks the main window's button while a timer answers the windows it opens: message boxes
		/// with Yes or No (their texts are returned), done messages by closing, file dialogs with
		/// path, other windows (merge preview, draw test) once through answer.
		/// </summary>
		private static List<string> Click(MainForm main, string button, bool yes = false, Action<Form> answer = null, string path = null)
		{
			// answer is called only for merge and draw test windows, so a click that opens one
			// must pass it. Message boxes get Yes or No from the yes flag, and the done message is
			// simply closed.
			return Answer(Find<Button>(main, button).PerformClick, open =>
			{
				if (open is MessageDialog)
				{
					open.Close();
				}
				else if (open.GetType().Name == "DialogForm")
				{
					// The file dialog is matched by its type name and answered with path through
					// its Save button.
					AnswerFileDialog(open, path, "Save");
				}
				else if (open is ParameterMergeForm || open is DrawTestForm)
				{
					answer(open);
				}
			}, yes ? DialogResult.Yes : DialogResult.No);
		}

		private static void Press(Form form, string button)
		{
			Find<Button>(form, button).PerformClick();
		}

		/// <summary>
		/// Starts the main window on the default controller plus lines and runs the body; the
		/// settings file is removed afterwards.
		/// </summary>
		private static void InMainWindow(string lines, Action<MainForm, DeviceConnection, List<bool>> body)
		{
			UseController(lines);
			List<bool> changes = new List<bool>();
			try
			{
				using (MainForm main = Start(changes))
				{
					body(main, DeviceConnection.Current(), changes);
					// Closing inside the using lets the window's closing handlers run, which
					// Dispose alone does not raise.
					main.Close();
				}
			}
			finally
			{
				// This runs in finally, so a failed assertion does not leave enabled rows for the
				// next test.
				File.Delete(SettingsFactory.LoadConfigurationFilePath());
			}
		}

		private static byte[] Flash(DeviceConnection device, int address, int length)
		{
			// Copies length bytes starting at address. A range past the end gives a shorter array,
			// which then fails the equality checks it feeds.
			return device.Chip.Flash.Skip(address).Take(length).ToArray();
		}

		[Fact]
		public void ParametersRunShowsTheMergeOfTheEditedExportAndTakesItUnlessCanceled()
		{
			string xmls = Temp(".xmls");
			InMainWindow(string.Empty, (main, device, changes) =>
			{
				// The export goes through the save dialog with path xmls and must show no message
				// box.
				Assert.Empty(Click(main, "buttonExportXmls", path: xmls));
				// Group 1 keeps everything from Name="N_TOUCHES" up to the opening quote of its
				// Value, and only the old value after it is replaced, so the file now asks for
				// 0x0500.
				File.WriteAllText(xmls, Regex.Replace(File.ReadAllText(xmls), "(Name=\"N_TOUCHES\"[^>]*Value=\")[^\"]*", "${1}0x0500"));
				Settings("UpdateParameters/Enable=True", "UpdateParameters/FileName=\"" + xmls + "\"");
				string[] row = null;
				// Cancel runs first, so the controller still holds 0x0A00 when OK is tried, and
				// the same merge row is expected in both passes.
				foreach (string button in new[] { "buttonCancel", "buttonOK" })
				{
					Assert.Empty(Click(main, "buttonStartTuning", answer: merge =>
					{
						DataGridView grid = Find<DataGridView>(merge, "dataGridViewParamMerge");
						// Each grid row becomes an array of its cell texts, and exactly one row
						// may have N_TOUCHES in its third cell.
						row = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray()).Single(r => r[2] == "N_TOUCHES");
						Press(merge, button);
					}));
					// The device's 0x0A00 stands beside the edited file's 0x0500, which appears in
					// both of the last two cells.
					Assert.Equal(new[] { "SelsaTia System", "System", "N_TOUCHES", "0x0A00", "0x0500", "0x0500" }, row);
					// OK brings one more change flag than Cancel, 3 against 2, and the applied
					// value follows: 0x0500 after OK, 0x0A00 still after Cancel.
					Pump(() => changes.Count == (button == "buttonOK" ? 3 : 2));
					Assert.Equal(button == "buttonOK" ? 0x0500 : 0x0A00, device.Chip.Applied("N_TOUCHES"));
				}
				string log = Log(main);
				// The log must hold an Update Parameters block with Normal status and the message
				// Skipped, and it must also log Write To Flash.
				Assert.Contains("State : Update Parameters" + Environment.NewLine + "Status : Normal" + Environment.NewLine + "Message :" + Environment.NewLine + "Skipped", log);
				Assert.Contains("State : Write To Flash", log);
				// After a run that gets through, the one-shot tuning is no longer enabled.
				Assert.False(main.GetDeviceStatus().OneShotTuning.IsEnabled());
			});
			File.Delete(xmls);
		}

		[Fact]
		public void FirmwareRunBacksTheFlashUpThenWritesAndVerifiesTheFile()
		{
			string bin = Temp(".bin");
			// The bytes follow i * 13 + 5 truncated to a byte, so 5, 18, 31 and so on. The image
			// has no long runs of equal bytes, so a misplaced or partial write shows up.
			byte[] image = Enumerable.Range(0, 3000).Select(i => (byte)(i * 13 + 5)).ToArray();
			File.WriteAllBytes(bin, image);
			InMainWindow(string.Empty, (main, device, changes) =>
			{
				Settings("UpdateFirmware/Enable=True", "UpdateFirmware/FileName=\"" + bin + "\"");
				byte[] before = (byte[])device.Chip.Flash.Clone();
				Assert.Empty(Click(main, "buttonStartTuning"));
				// The image must sit at HalFwInfo.BlockAddr, and the backup file must hold the
				// flash exactly as it was before the click.
				Assert.Equal(image, Flash(device, device.HalFwInfo.BlockAddr, image.Length));
				Assert.Equal(before, File.ReadAllBytes(Path.Combine(Folder, "AutoTuningTool_Backup.wif")));
				Assert.Contains("State : Update Firmware" + Environment.NewLine + "The flash is backed up to a WIF file before the update. " + Path.Combine(Folder, "AutoTuningTool_Backup.wif") + Environment.NewLine + "Status : Normal", Log(main));
				Pump(() => changes.Count == 2);
			});
			File.Delete(bin);
		}

		[Fact]
		public void SeveralStepsRunInRowOrderAndEachIsLogged()
		{
			InMainWindow(string.Empty, (main, device, changes) =>
			{
				// ReportRate=90 is checked at the end against SENSE_SCAN_RATE_HI_HZ on the
				// controller.
				Settings("UpdateFirmware/Enable=True", "TPMeasurement/Enable=True", "ReportRate/Enable=True", "ReportRate/ReportRate=90", "Drawing/Enable=True");
				// Only the draw test window needs an answer, and pressing buttonReserveChanges
				// ends it without discarding.
				Assert.Empty(Click(main, "buttonStartTuning", answer: draw => Press(draw, "buttonReserveChanges")));
				string log = Log(main);
				// Each State line is read up to its line end, with \r optional, and the states
				// must come in this order with Write To Flash last.
				Assert.Equal(new[] { "Update Firmware", "TP Measurement", "Report Rate", "Draw Test", "Write To Flash" }, Regex.Matches(log, "State : (.*)\r?\n").Cast<Match>().Select(m => m.Groups[1].Value));
				// One Normal status and one elapsed time in milliseconds per state, five each.
				Assert.Equal(5, Regex.Matches(log, "Status : Normal").Count);
				Assert.Equal(5, Regex.Matches(log, "Elapsed Time : \\d+ms").Count);
				// No firmware file name is set, so the flash must hold the firmware embedded in
				// the assembly, which is read here for comparison.
				Stream embedded = typeof(FirmwareUpdateTask).Assembly.GetManifestResourceStream("BriteFen.Resources.FW_CI3.0S_S3.1.00rc210_2018_11_30.bin");
				byte[] image = new BinaryReader(embedded).ReadBytes((int)embedded.Length);
				Assert.Equal(image, Flash(device, device.HalFwInfo.BlockAddr, image.Length));
				Pump(() => changes.Count == 2);
				Assert.Equal(90, device.Chip.Applied("SENSE_SCAN_RATE_HI_HZ"));
				Assert.False(main.GetDeviceStatus().OneShotTuning.IsEnabled());
			});
		}

		[Fact]
		public void MissingFilesStopTheRunWithTheTaskMessage()
		{
			InMainWindow(string.Empty, (main, device, changes) =>
			{
				Settings("UpdateParameters/Enable=True", "UpdateParameters/FileName=\"" + Temp(".xmls") + "\"");
				// With only the parameters row on, the missing file shows just the task message
				// and no restore question follows it.
				Assert.Equal(new[] { "Parameters file does not exist" }, Click(main, "buttonStartTuning"));
				Settings("UpdateFirmware/Enable=True", "UpdateFirmware/FileName=\"" + Temp(".bin") + "\"");
				// With the firmware row on, the missing file also brings the restore question,
				// which Click answers No by default.
				Assert.Equal(new[] { "Firmware file does not exist", "Tuning failed. Restore the flash from the backup?" }, Click(main, "buttonStartTuning"));
				Assert.DoesNotContain("State : Write To Flash", Log(main));
				// After a failed run, Write To Flash is not logged and the one-shot tuning stays
				// enabled.
				Assert.True(main.GetDeviceStatus().OneShotTuning.IsEnabled());
			});
		}

		[Fact]
		public void DiscardedDrawingAfterAFirmwareUpdateRollsTheFlashBack()
		{
			InMainWindow(string.Empty, (main, device, changes) =>
			{
				Settings("UpdateFirmware/Enable=True", "Drawing/Enable=True");
				string backup = Path.Combine(Folder, "AutoTuningTool_Backup.wif");
				// First a backup cut short while drawing: the controller refuses it and keeps the update.
				foreach (bool refused in new[] { true, false })
				{
					byte[] before = (byte[])device.Chip.Flash.Clone();
					// yes is true, so the restore question after the discarded drawing is answered
					// Yes.
					Assert.Equal(new[] { "Discard changes", "Tuning failed. Restore the flash from the backup?" }, Click(main, "buttonStartTuning", true, draw =>
					{
						if (refused)
						{
							// The backup file is overwritten with sixteen zero bytes before the
							// draw window is canceled, so the restore works from that file.
							File.WriteAllBytes(backup, new byte[16]);
						}
						Press(draw, "buttonCancelChanges");
					}));
					// The log file must end with the rollback block, which names the backup path
					// and reads Abnormal only when the restore was refused.
					Assert.EndsWith("State : Rollback Flash" + Environment.NewLine + "Status : " + (refused ? "Abnormal" : "Normal") + Environment.NewLine + "Message :" + Environment.NewLine + backup + Environment.NewLine, File.ReadAllText(Path.Combine(Folder, "AutoTuningTool_Log.txt")));
					Pump(() => changes.Count == (refused ? 1 : 2));
					// A refused restore leaves the updated flash and one change flag. An accepted
					// one brings back the old bytes and two flags.
					Assert.Equal(!refused, before.SequenceEqual(device.Chip.Flash));
				}
			});
		}

		[Fact]
		public void ExportWifThenUpdateWifRoundTrips()
		{
			string wif = Temp(".wif");
			InMainWindow(string.Empty, (main, device, changes) =>
			{
				// The WIF export goes through the save dialog, and the file must equal the whole
				// flash byte for byte.
				Assert.Empty(Click(main, "buttonExportWif", path: wif));
				Assert.Equal(device.Chip.Flash, File.ReadAllBytes(wif));
			});
			// The image goes back into a controller of the same description whose stored parameters
			// changed (five fingers; the image holds ten); a missing file or tool starts nothing.
			UseController(string.Empty);
			AdvancedSettingTests.InAdvancedSetting((main, form) =>
			{
				DeviceConnection device = DeviceConnection.Current();
				bool changed;
				device.Parameters.SetRegister("N_TOUCHES", "0x0500", out changed);
				// The five-finger value is written to the controller, so its flash now differs
				// from the exported image.
				device.WriteParameters(true, false);
				Assert.NotEqual(File.ReadAllBytes(wif), device.Chip.Flash);
				TextBox path = Find<TextBox>(form, "textBoxUpdateWifFilePath");
				// The window's error provider is a private field, so it is read by reflection to
				// see the message set on the path box.
				ErrorProvider error = (ErrorProvider)typeof(FormAdvancedSetting).GetField("errorProvider1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
				path.Text = wif + ".missing";
				Ui.Click(form, "buttonUpdateWifProgram");
				Assert.Equal("Invalid file", error.GetError(path));

				path.Text = wif;
				string tool = FlashDumpReader.GetToolPath();
				// The tool is moved back in finally even if the click throws, so the later clicks
				// in this test find it again.
				File.Move(tool, tool + ".away");
				try
				{
					Ui.Click(form, "buttonUpdateWifProgram");
				}
				finally
				{
					File.Move(tool + ".away", tool);
				}
				string log = File.ReadAllText(Path.Combine(Folder, "AutoTuningTool_Log.txt"));
				// The message after the last Status : Main block and the last line of the log are
				// each checked with the wording they carry.
				Assert.Contains("Message :" + Environment.NewLine + "Command tool not exist" + Environment.NewLine, log.Substring(log.LastIndexOf("Status : Main")));
				Assert.EndsWith("Command tool does not exist" + Environment.NewLine, log);

				// An image the controller refuses (not the flash size) brings no reconnect: the wait
				// window closes, the tabs come back and the failure is shown.
				TabControl tabs = Find<TabControl>(form, "tabControlAdvancedSettingMain");
				path.Text = wif + ".short";
				// Sixteen bytes is not the size of the flash.
				File.WriteAllBytes(path.Text, new byte[16]);
				Assert.Equal(new[] { "Failed to update the WIF file." }, Answer(() =>
				{
					Ui.Click(form, "buttonUpdateWifProgram");
					// Pump keeps the loop running until the Device Info tab is enabled again, so
					// the failure message has been shown by then.
					Pump(() => tabs.TabPages["tabPageDeviceInfo"].Enabled);
				}));
				Assert.Empty(Application.OpenForms.OfType<WaitForm>());
				File.Delete(path.Text);

				path.Text = wif;
				Ui.Click(form, "buttonUpdateWifProgram");
				// Just after the click the tabs are disabled while the update runs. Once they come
				// back, the image is in the flash and ten fingers show.
				Assert.False(tabs.TabPages["tabPageDeviceInfo"].Enabled);
				Pump(() => tabs.TabPages["tabPageDeviceInfo"].Enabled);
				Assert.Equal("10", Find<Label>(form, "labelDeviceInfoFingerNumberValue").Text);
				Assert.Equal(File.ReadAllBytes(wif), device.Chip.Flash);
			});
			File.Delete(wif);
		}

		[Fact]
		public void FirmwareUpdateRefusesBlockAddressZeroAndReportsAChecksumMismatch()
		{
			// The first line sets the firmware section to 0 and the second sets a flash fault.
			// Each must fail with its own message.
			foreach (string lines in new[] { "section.firmware = 0", "fault.flash = nokeep" })
			{
				DeviceConnection device = Open(lines);
				BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
				DoWorkEventArgs e = new DoWorkEventArgs(null);
				string wif = Temp(".wif");
				// DoWork runs on this thread with the worker as sender, and the result comes back
				// in e.Result.
				new FirmwareUpdateTask(worker, device, wif, true).DoWork(worker, e);
				File.Delete(wif);
				FirmwareUpdateTask.FirmwareUpdateResult result = (FirmwareUpdateTask.FirmwareUpdateResult)e.Result;
				Assert.False(result.Succeeded);
				Assert.Equal(lines.StartsWith("section") ? "Invalid address" : "Checksum fails!", result.Message);
			}
		}
	}
}
