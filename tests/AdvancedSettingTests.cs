/*
 * xUnit tests that drive the Advanced Setting window through the Ui helpers. The window is either
 * opened from a started main window against the controller description that AUTOTUNING_CONTROLLER
 * names, or built with no connection and shown alone. The tests cover the device info labels, the
 * Set and Store buttons writing and applying registers, the Device Lost dialogs when no controller
 * is present, the palm and water bar labels, the firmware row locking the tuning rows, and the ini
 * save and load round trip. Each test compares what Click returns with the dialogs it expects, in
 * order, and files written under Folder or the configuration path are deleted in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using A;
using ActivePen.CorrectionEditor;
using Xunit;

using static AutoTuningTool.Tests.Ui;

namespace AutoTuningTool.Tests
{
	public class AdvancedSettingTests
	{
		/// <summary>
		/// Starts the main window on the description AUTOTUNING_CONTROLLER names, clicks its Advanced
		/// Setting button and runs the body on the window that opens; the window is closed afterwards.
		/// </summary>
		internal static void InAdvancedSetting(Action<MainForm, FormAdvancedSetting> body)
		{
			using (MainForm main = Start(new List<bool>()))
			{
				// The click is passed as an action rather than made here, so OnWindow can run it
				// and then hand the window it opens to the body.
				OnWindow<FormAdvancedSetting>(Find<Button>(main, "buttonAdvancedSetting").PerformClick, form => body(main, form));
				main.Close();
			}
		}

		private static FormAdvancedSetting ShowWithoutController()
		{
			// A null connection gives a window with no controller behind it, shown modeless, so
			// tests can work its controls directly.
			FormAdvancedSetting form = new FormAdvancedSetting(null);
			form.Show();
			return form;
		}

		[Fact]
		public void SetButtonsWriteAndApplyTheirRegistersAndSaveToFlashReenablesTheTabsAfterTheReset()
		{
			UseController(string.Empty);
			InAdvancedSetting((main, form) =>
			{
				DeviceConnection device = DeviceConnection.Current();
				Assert.Equal("0xF055", Find<Label>(form, "labelDeviceInfoVidValue").Text);
				Assert.Equal("0x0C71", Find<Label>(form, "labelDeviceInfoPidValue").Text);
				Assert.Equal("Simulated Controller", Find<Label>(form, "labelDeviceInfoManufacturerValue").Text);
				Assert.Equal("Touch Panel Controller", Find<Label>(form, "labelDeviceInfoProductNameValue").Text);
				Assert.Equal("0x010300DA", Find<Label>(form, "labelDeviceInfoFirmwareIdValue").Text);
				Assert.Equal("0x" + device.Parameters.GetParameterId().ToString("X4"), Find<Label>(form, "labelDeviceInfoParameterIdValue").Text);
				Assert.Equal("Rx : 64 / Tx : 45", Find<Label>(form, "labelDeviceInfoChannelSizeValue").Text);
				// Choosing 5 fingers below is expected to write N_TOUCHES 0x0500, and once the
				// controller is back this label must read 5.
				Assert.Equal("10", Find<Label>(form, "labelDeviceInfoFingerNumberValue").Text);
				// Firmware 0x...DA and the main window's one-shot run: the hint replaces the tip.
				Assert.True(main.GetDeviceStatus().OneShotTuning.IsEnabled());
				// The Noise Detection tab is selected first because a label's Visible reads false
				// while its tab is not shown.
				Find<TabControl>(form, "tabControlAdvancedSettingMain").SelectedTab = Find<TabPage>(form, "tabPageNoiseDetection");
				Assert.True(Find<Label>(form, "label_OneShotFirst").Visible);
				Assert.False(Find<Label>(form, "labelNoiseDetectionOperationTip").Visible);

				Find<ComboBox>(form, "comboBoxGeneralSettingNumberOfFingers").SelectedItem = "5";
				Find<CheckBox>(form, "checkBoxPalmRejectionEnable").Checked = true;
				Find<CheckBox>(form, "checkBoxWaterRejectionEnable").Checked = true;
				// Each Set button must show exactly one Done dialog; a second dialog or a Device
				// Lost fails the test.
				foreach (string set in new[] { "buttonGeneralSettingSupportFingersSet", "buttonNoiseThresholdSet", "buttonPalmRejectionSet", "buttonWaterRejectionSet" })
				{
					Assert.Equal(new[] { "Done" }, Click(form, set));
				}
				// The palm area is taken from its label because that value follows the bar rather
				// than being fixed here.
				string palm = Find<Label>(form, "labelPalmRejectionPalmValue").Text;
				Dictionary<string, long> written = new Dictionary<string, long>
				{
					{ "N_TOUCHES", 0x0500 }, { "Noise threshold", 200 }, { "RG_PALM_AREA", long.Parse(palm) }, { "RG_PALM_DILATION", 0 },
					{ "TCOP_CONFIG", 0x1050 }, { "REGION", 0 }, { "TCOP_MEM_MNGT0", 0x00D0 }, { "RG_WATER_FLAG", 4 },
					{ "RG_WATER_THRESHOLD", -55 }, { "RG_WATER_AREA", 3 }, { "RG_WATER_DILATION", 0 },
				};
				foreach (KeyValuePair<string, long> register in written)
				{
					// Each register is checked twice, in the connection's parameter map and as
					// applied on the chip, so a write that is not applied fails.
					Assert.Equal(register.Value, device.Parameters.FindRegister(register.Key, true).GetValue());
					Assert.Equal(register.Value, device.Chip.Applied(register.Key));
				}

				Assert.Equal(new[] { "Done" }, Click(form, "buttonStoreParameter"));
				TabControl tabs = Find<TabControl>(form, "tabControlAdvancedSettingMain");
				// Right after storing, the controller resets: Device Info is disabled while the
				// one-shot tab stays enabled, and Pump waits until Device Info is enabled again.
				Assert.False(tabs.TabPages["tabPageDeviceInfo"].Enabled);
				Assert.True(tabs.TabPages["tabPageOneShotTuningSetting"].Enabled);
				Pump(() => tabs.TabPages["tabPageDeviceInfo"].Enabled);
				// The controller came back with the stored parameters.
				Assert.Equal("5", Find<Label>(form, "labelDeviceInfoFingerNumberValue").Text);
				// The same values must still be applied after the reset, so the store must have
				// kept them on the controller.
				foreach (KeyValuePair<string, long> register in written)
				{
					Assert.Equal(register.Value, device.Chip.Applied(register.Key));
				}
			});
		}

		[Fact]
		public void WithoutControllerEveryDeviceHandlerShowsTheDeviceLostMessage()
		{
			// The description file named here is not created by the test, so the main window
			// starts with no controller and every handler takes the lost-device path.
			Environment.SetEnvironmentVariable("AUTOTUNING_CONTROLLER", Path.Combine(Folder, "no-controller.txt"));
			InAdvancedSetting((main, form) =>
			{
				Assert.Equal("N/A", Find<Label>(form, "labelDeviceInfoVidValue").Text);
				foreach (string set in new[] { "buttonGeneralSettingSupportFingersSet", "buttonNoiseThresholdSet", "buttonPalmRejectionSet", "buttonWaterRejectionSet", "buttonStoreParameter" })
				{
					// Each Set and Store button shows a single Device Lost and nothing else.
					Assert.Equal(new[] { "Device Lost" }, Click(form, set));
				}
				// The tab dialogs show it and close; the tab then shows its done dialog. Detect runs
				// TP measurement first (its link box is checked).
				Assert.Equal(new[] { "Device Lost", "Done" }, Click(form, "buttonChannelTuningAutoDetect"));
				Assert.Equal(new[] { "Device Lost", "Done" }, Click(form, "buttonTpMeasurementAutoDetect"));
				Assert.Equal(new[] { "Device Lost", "Done", "Device Lost", "Done" }, Click(form, "buttonNoiseDetectionDetect"));
			});
		}

		[Fact]
		public void PalmAreaAndWaterThresholdLabelsFollowTheirBars()
		{
			string limits = Path.Combine(Folder, "AutoTuningTool.ini");
			// PalmMin and PalmMax limit the palm bar; the file is deleted in finally so it does
			// not reach other tests.
			File.WriteAllLines(limits, new[] { "[PalmRejection]", "PalmMin=20", "PalmMax=61" });
			// Setting TrackBar.Value raises no Scroll event, so the protected OnScroll is invoked
			// through reflection to run the form's handler.
			MethodInfo scroll = typeof(TrackBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic);
			try
			{
				using (FormAdvancedSetting form = ShowWithoutController())
				{
					TrackBar palm = Find<TrackBar>(form, "trackBarPalm");
					Label palmValue = Find<Label>(form, "labelPalmRejectionPalmValue");
					Assert.Equal(new[] { 20, 41, 30 }, new[] { palm.Minimum, palm.Maximum, palm.Value });
					Assert.Equal("40", palmValue.Text);
					// The label reads 20 + 2 × (value − 20), capped at PalmMax. So 30 gives 40, 31
					// gives 42, 41 would give 62 but shows 61, and 20 gives 20.
					foreach (int[] step in new[] { new[] { 31, 42 }, new[] { 41, 61 }, new[] { 20, 20 } })
					{
						palm.Value = step[0];
						scroll.Invoke(palm, new object[] { EventArgs.Empty });
						Assert.Equal(step[1].ToString(), palmValue.Text);
					}

					TrackBar water = Find<TrackBar>(form, "trackBarWaterRejectionThreshold");
					Label waterValue = Find<Label>(form, "labelWaterRejectionWaterThresholdValue");
					Assert.Equal("-55", waterValue.Text);
					// The water label reads −30 − 5 × value: 10 gives −80, 0 gives −30, and the
					// starting −55 fits a value of 5.
					foreach (int[] step in new[] { new[] { 10, -80 }, new[] { 0, -30 } })
					{
						water.Value = step[0];
						scroll.Invoke(water, new object[] { EventArgs.Empty });
						Assert.Equal(step[1].ToString(), waterValue.Text);
					}
				}
			}
			finally
			{
				File.Delete(limits);
			}
		}

		/// <summary>
		/// The seven one-shot tuning rows that the firmware row locks and that the ini round trip
		/// clears.
		/// </summary>
		private static readonly string[] TuningRows =
		{
			"userControlChannelTuningSetting", "userControlTpMeasurementSetting", "userControlOpenShortCheckSetting",
			"userControlThresholdAdjustmentSetting", "userControlPanelShiftSetting", "userControlReportRateSetting", "userControlDrawingSetting",
		};

		[Fact]
		public void TickingUpdateFirmwareChecksAndLocksTheTuningRows()
		{
			// Removing the configuration file keeps a previously saved ini from setting the rows'
			// starting state.
			File.Delete(SettingsFactory.LoadConfigurationFilePath());
			using (FormAdvancedSetting form = ShowWithoutController())
			{
				CheckBox firmware = Find<CheckBox>(form, "userControlUpdateFirmwareSetting", "checkBoxEnable");
				// Every row is unchecked and confirmed enabled first, so the later checks can only
				// pass through the firmware box.
				firmware.Checked = false;
				foreach (string row in TuningRows)
				{
					Find<CheckBox>(form, row, "checkBoxEnable").Checked = false;
					Assert.True(Find<CheckBox>(form, row, "checkBoxEnable").Enabled);
				}
				// Ticking the firmware box alone must check and disable all seven rows.
				firmware.Checked = true;
				foreach (string row in TuningRows)
				{
					Assert.True(Find<CheckBox>(form, row, "checkBoxEnable").Checked, row);
					Assert.False(Find<CheckBox>(form, row, "checkBoxEnable").Enabled, row);
				}
				// The trigger threshold row's control of this name is looked up as a Label, and it
				// must be disabled too.
				Assert.False(Find<Label>(form, "userControlTriggerThresholdSetting", "checkBoxEnable").Enabled);
			}
		}

		[Fact]
		public void SaveIniThenLoadIniRestoresEveryRow()
		{
			string ini = SettingsFactory.LoadConfigurationFilePath();
			string firmwareFile = Path.Combine(Folder, "firmware-test.bin");
			string parameterFile = Path.Combine(Folder, "parameters-test.xmls");
			File.Delete(ini);
			// Both files exist with small content, so the rows hold paths to real files when the
			// ini is saved.
			File.WriteAllText(firmwareFile, "fw");
			File.WriteAllText(parameterFile, "<Parameters />");
			try
			{
				using (FormAdvancedSetting form = ShowWithoutController())
				{
					// Every value set in this block differs from what the second block sets, so
					// each assertion after the load can only pass if the file restored it.
					Find<CheckBox>(form, "userControlUpdateFirmwareSetting", "checkBoxEnable").Checked = false;
					Find<TextBox>(form, "userControlUpdateFirmwareSetting", "textBoxFileName").Text = firmwareFile;
					Find<TextBox>(form, "userControlUpdateParameterSetting", "textBoxXmlsFile").Text = parameterFile;
					Find<CheckBox>(form, "userControlUpdateParameterSetting", "checkBoxEnable").Checked = true;
					foreach (string row in TuningRows)
					{
						Find<CheckBox>(form, row, "checkBoxEnable").Checked = false;
					}
					Find<RadioButton>(form, "userControlTriggerThresholdSetting", "radioButtonProcessedDataGreaterThan").Checked = true;
					Find<NumericUpDown>(form, "userControlTriggerThresholdSetting", "numericUpDownProcessedData").Value = 80;
					Find<RadioButton>(form, "userControlThresholdAdjustmentSetting", "radioButtonAlongTheBorder").Checked = true;
					Find<NumericUpDown>(form, "userControlThresholdAdjustmentSetting", "numericUpDownSignalPercentage").Value = 22;
					Find<RadioButton>(form, "userControlPanelShiftSetting", "radioButtonPanelWithoutConnectingDisplayUnit").Checked = true;
					Find<TextBox>(form, "userControlReportRateSetting", "ntb2ReportRateValue").Text = "130";
					Assert.Equal(new[] { "Done" }, Click(form, "buttonSaveIni"));

					// Change every row, then load the file back.
					Find<TextBox>(form, "userControlUpdateFirmwareSetting", "textBoxFileName").Text = string.Empty;
					Find<TextBox>(form, "userControlUpdateParameterSetting", "textBoxXmlsFile").Text = string.Empty;
					Find<CheckBox>(form, "userControlUpdateFirmwareSetting", "checkBoxEnable").Checked = true;
					Find<RadioButton>(form, "userControlTriggerThresholdSetting", "radioButtonThreePercentOfRawData").Checked = true;
					Find<NumericUpDown>(form, "userControlTriggerThresholdSetting", "numericUpDownProcessedData").Value = 100;
					Find<RadioButton>(form, "userControlThresholdAdjustmentSetting", "radioButtonFixedSpots").Checked = true;
					Find<NumericUpDown>(form, "userControlThresholdAdjustmentSetting", "numericUpDownSignalPercentage").Value = 35;
					Find<RadioButton>(form, "userControlPanelShiftSetting", "radioButtonPanelWithConnectingDisplayUnit").Checked = true;
					Find<TextBox>(form, "userControlReportRateSetting", "ntb2ReportRateValue").Text = "120";
					// A successful load shows no dialog at all.
					Assert.Empty(Click(form, "buttonLoadIni"));

					Assert.False(Find<CheckBox>(form, "userControlUpdateFirmwareSetting", "checkBoxEnable").Checked);
					Assert.Equal(firmwareFile, Find<TextBox>(form, "userControlUpdateFirmwareSetting", "textBoxFileName").Text);
					Assert.Equal(parameterFile, Find<TextBox>(form, "userControlUpdateParameterSetting", "textBoxXmlsFile").Text);
					Assert.True(Find<CheckBox>(form, "userControlUpdateParameterSetting", "checkBoxEnable").Checked);
					foreach (string row in TuningRows)
					{
						Assert.False(Find<CheckBox>(form, row, "checkBoxEnable").Checked, row);
					}
					Assert.True(Find<RadioButton>(form, "userControlTriggerThresholdSetting", "radioButtonProcessedDataGreaterThan").Checked);
					Assert.Equal(80, Find<NumericUpDown>(form, "userControlTriggerThresholdSetting", "numericUpDownProcessedData").Value);
					Assert.True(Find<RadioButton>(form, "userControlThresholdAdjustmentSetting", "radioButtonAlongTheBorder").Checked);
					Assert.Equal(22, Find<NumericUpDown>(form, "userControlThresholdAdjustmentSetting", "numericUpDownSignalPercentage").Value);
					Assert.True(Find<RadioButton>(form, "userControlPanelShiftSetting", "radioButtonPanelWithoutConnectingDisplayUnit").Checked);
					Assert.Equal("130", Find<TextBox>(form, "userControlReportRateSetting", "ntb2ReportRateValue").Text);
				}
			}
			finally
			{
				File.Delete(ini);
				File.Delete(firmwareFile);
				File.Delete(parameterFile);
			}
		}

		[Fact]
		public void ReportRateRowSavesItsRateWithinTheSuggestedInterval()
		{
			string ini = SettingsFactory.LoadConfigurationFilePath();
			File.Delete(ini);
			try
			{
				using (FormAdvancedSetting form = ShowWithoutController())
				{
					TextBox rate = Find<TextBox>(form, "userControlReportRateSetting", "ntb2ReportRateValue");
					// Each pair is the text typed and the ReportRate value saved: 999 is brought
					// down to 140, empty text saves 100, and 110, inside the interval, is kept.
					foreach (string[] typedAndSaved in new[] { new[] { "999", "140" }, new[] { string.Empty, "100" }, new[] { "110", "110" } })
					{
						rate.Text = typedAndSaved[0];
						Assert.Equal(new[] { "Done" }, Click(form, "buttonSaveIni"));
						// The whole ini text is searched, so the section the key sits in is not
						// checked.
						Assert.Contains("ReportRate=" + typedAndSaved[1], File.ReadAllText(ini));
					}
				}
			}
			finally
			{
				File.Delete(ini);
			}
		}
	}
}
