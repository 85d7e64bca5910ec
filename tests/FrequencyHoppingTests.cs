/*
 * Covers the frequency hopping table window, the integration time window, and the timing
 * calculation behind both. Generate fills groups 0 to 3 and presses Generate Table, and Registers
 * reads a group's FHopping registers back as text. The window tests set values, press Set or
 * Apply, and then check the one ConfigChanged event, the parameters written, and a newly opened
 * window reading them back. The theory tests call TimingConfig directly: they cover its error
 * codes, clock codes in hundredths, snapping of clocks below 1 MHz to odd 1/24 steps, and
 * agreement between scaled and explicit calculation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using A;
using ActivePen.CorrectionEditor;
using App.Calibration;
using Measurements;
using Xunit;

using static AutoTuningTool.Tests.Ui;

namespace AutoTuningTool.Tests
{
	public class FrequencyHoppingTests
	{
		private static void Select(Control parent, string name, int index)
		{
			Find<ComboBox>(parent, name).SelectedIndex = index;
		}

		/// <summary>
		/// Gives groups 0 to 3 the clock codes and integration times, transfer 2.5 us, and presses
		/// Generate Table.
		/// </summary>
		private static void Generate(FrequencyHoppingForm form, double[] codes, double[] times)
		{
			// Each group reads its own clock code and integration time, and all groups share the
			// transfer time.
			for (int group = 0; group < 4; group++)
			{
				form.groups[group].textBoxClockInput.Text = codes[group].ToString();
				form.groups[group].textBoxIntegrationInput.Text = times[group].ToString();
			}
			Find<TextBox>(form, "TextBox_Transfer").Text = "2.5";
			// Answer collecting no message boxes means the inputs were accepted.
			Assert.Empty(Answer(() => Find<Button>(form, "button_GenerateTable").PerformClick()));
		}

		private static string[] Registers(DeviceConnection device, int group)
		{
			// Values are read as text so they compare directly with the group text boxes.
			return FrequencyHoppingInfoControl.RegisterNames.Select(n => device.Parameters.GetRegister("FHopping", "Group" + group, n, false).ToString()).ToArray();
		}

		[Fact]
		public void GenerateTableGivesEachGroupTheTimingWordsAndSetWritesThem()
		{
			// One counted event per Set shows that the table was written in a single change.
			int changes = 0;
			EventHandler<ConfigChangedArgs> changed = (s, e) => changes++;
			AppEvents.ConfigChanged += changed;
			List<string[]> words = new List<string[]>();
			OnMenuWindow<FrequencyHoppingForm>(string.Empty, "Frequency Hopping Table", (main, form) =>
			{
				// A fresh window shows 4 tables, 5 edges and 1 Burst by default.
				Assert.Equal(new[] { "4", "5", "1 Burst" }, new[] { form.tableCountCombo.Text, form.edgeCountCombo.Text, form.burstTypeCombo.Text });
				// An emptied transfer or group clock field stops Generate Table with a message.
				Find<TextBox>(form, "TextBox_Transfer").Text = string.Empty;
				Assert.Equal(new[] { "Please enter a positive number." }, Answer(() => Find<Button>(form, "button_GenerateTable").PerformClick()));
				Find<TextBox>(form, "TextBox_Transfer").Text = "2.5";
				form.groups[1].textBoxClockInput.Text = string.Empty;
				Assert.Equal(new[] { "Please enter a positive number." }, Answer(() => Find<Button>(form, "button_GenerateTable").PerformClick()));
				Generate(form, new double[] { 80, 60, 40, 30 }, new[] { 2.5, 3.5, 5.0, 7.0 });
				for (int group = 0; group < 4; group++)
				{
					TimingResult timing = default(TimingResult);
					// Mode GAIN with reset ratio 3.5 must succeed with code 0 for every group. Its
					// clock code, DAQ config and CD config1 are what the group boxes must show,
					// formatted as in the window.
					Assert.Equal(0, new TimingConfig(new uint[] { 80, 60, 40, 30 }[group], new[] { 2.5, 3.5, 5.0, 7.0 }[group], 2.5).Calculate(CalculationMode.GAIN, 1, ref timing, 3.5));
					FrequencyHoppingInfoControl info = form.groups[group];
					Assert.Equal(new[] { timing.Fields.ClockCode.ToString(), "0x" + timing.timing_setting.daq_config.ToString("X4"), "0x" + timing.timing_setting.cd_config1.ToString("X4") }, new[] { info.textBoxClockCode.Text, info.textBoxDaqConfig.Text, info.textBoxCdConfig1.Text });
					words.Add(new[] { info.textBoxClockCode.Text, info.textBoxDaqConfig.Text, info.textBoxCdConfig1.Text, info.textBoxCsaCtrl0.Text });
				}
				// Index 3 sets three tables, which shows up below as Hopping Set Number 3.
				form.tableCountCombo.SelectedIndex = 3;
				Find<Button>(form, "button_Set_to_Configuration_Table").PerformClick();
			});
			AppEvents.ConfigChanged -= changed;
			DeviceConnection device = DeviceConnection.Current();
			Assert.Equal(1, changes);
			Assert.Equal("3", device.Parameters.Find("Hopping Set Number", false).ToString());
			// Groups 0 to 2 hold exactly the words the window generated.
			Assert.Equal(words.Take(3), Enumerable.Range(0, 3).Select(g => Registers(device, g)));
			// Group 3 lies beyond the three tables and does not take its generated words.
			Assert.Equal(new[] { "60", "0x0827", "0x0060", "0x1F10" }, Registers(device, 3));
			// "Set Default Frequency Hopping Parameter" makes group 0 the scan's own registers too.
			Assert.Equal(words[0].Take(3), new[] { "AFE_FREQ_10", "TCON_DAQ_CONFIG", "TCON_CD_CONFIG1" }.Select(n => device.Parameters.Find(n, false).ToString()));
			// A new window reads the table count and the group words back from the parameters.
			using (FrequencyHoppingForm form = new FrequencyHoppingForm(device))
			{
				Assert.Equal("3", form.tableCountCombo.Text);
				Assert.Equal(words.Take(3).Select(w => w[1]), form.groups.Take(3).Select(g => g.textBoxDaqConfig.Text));
			}
		}

		[Fact]
		public void TableLookupFillsFourGroupsAndLoadDefaultAndShowInformationShowTheTable()
		{
			DeviceConnection device = Open(string.Empty);
			using (FrequencyHoppingForm form = new FrequencyHoppingForm(device))
			{
				form.Show();
				// The row holding the controller's own 6 MHz and 3.5 us is offered first.
				Assert.Empty(Answer(() => Find<Button>(form, "button2").PerformClick(), dialog => Find<Button>(dialog, "buttonOk").PerformClick()));
				// The selected row gives groups 0 to 3 these clocks, and the header values 4
				// tables, 5 edges, 4 Burst and transfer 3.
				Assert.Equal(new[] { "7.100", "6.000", "5.100", "5.100" }, form.groups.Take(4).Select(g => g.textBoxClockMhz.Text));
				Assert.Equal(new[] { "4", "5", "4 Burst", "3" }, new[] { form.tableCountCombo.Text, form.edgeCountCombo.Text, form.burstTypeCombo.Text, Text(form, "TextBox_Transfer") });
				Find<Button>(form, "button1").PerformClick();
				// Button1 brings back group 0 at 6.000 MHz and 0x0827, with transfer 3.500.
				Assert.Equal(new[] { "6.000", "0x0827", "3.500" }, new[] { form.groups[0].textBoxClockMhz.Text, form.groups[0].textBoxDaqConfig.Text, Text(form, "TextBox_Transfer") });
				string information = null;
				// The information dialog's text is captured before it is closed, and the asserts
				// below check that text.
				Answer(() => Find<Button>(form, "button4").PerformClick(), dialog => { information = Text(dialog, "textBoxInformation"); dialog.Close(); });
				Assert.Contains("Hopping Set Number = 4", information);
				Assert.Contains("Group 3 : AFE_FREQ_10 = 60 TCON_DAQ_CONFIG = 0x0827", information);
				Assert.Contains("Number of Tables = 4, Number of Edges = 5, Burst type = 4 Burst", information);
				Assert.Contains("Group 1 : Clock = 6.000 MHz, Integration = 3.500 us, Transfer = 3.000 us", information);
			}
			// On a machine whose culture writes a decimal comma, the rows (dot-decimal lines) and the
			// window's own Reset Time Min read the same, and the table is generated.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// The culture is switched on the current thread only, and the finally block restores
			// it so later tests parse as before.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				using (FrequencyHoppingForm form = new FrequencyHoppingForm(device))
				{
					form.Show();
					double[] row = null;
					Assert.Empty(Answer(() => Find<Button>(form, "button2").PerformClick(), dialog => { Find<Button>(dialog, "buttonOk").PerformClick(); row = ((Data2.TableLookupForm)dialog).selectedValues; }));
					// The selected row must read these exact values under a decimal-comma culture
					// as well.
					Assert.Equal(new[] { 7.083, 3, 6, 3.5, 5.083, 4, 5.083, 4.6, 5, 4 }, row);
				}
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void RawDataAnalysisShowsTheFrameStatisticsOfEachGroupAndStepsItsClock()
		{
			DeviceConnection device = Open(string.Empty);
			using (FrequencyHoppingForm form = new FrequencyHoppingForm(device))
			{
				form.Show();
				// Groups get integration times 2.5, 3.5, 5.0 and 7.0 us at transfer 2.5.
				Generate(form, new double[] { 80, 60, 40, 30 }, new[] { 2.5, 3.5, 5.0, 7.0 });
				List<string> results = null;
				string clock = null;
				// Run measures every group. The "+" on group 0 is then pressed, and its clock
				// label is read before the dialog closes.
				Assert.Empty(Answer(() => Find<Button>(form, "button3").PerformClick(), dialog =>
				{
					Find<Button>(dialog, "buttonRun").PerformClick();
					results = new[] { "label1", "label2", "label3", "label4" }.Select(n => Text(dialog, n)).ToList();
					Find<Button>(dialog, "buttonGroup0IncreaseTransfer").PerformClick();
					clock = Text(dialog, "label7");
					dialog.Close();
				}));
				for (int group = 0; group < 4; group++)
				{
					// The simulated panel gives about 4000 counts at 14 us, in proportion to the integration time.
					double expected = 4000 * new[] { 2.5, 3.5, 5.0, 7.0 }[group] / 14;
					Match statistics = Regex.Match(results[group], @"^ mean = (\d+), min = (\d+), max = (\d+), std = (\d+)$");
					// For group 0, expected is 4000 × 2.5 / 14 ≈ 714.3. The mean must lie within
					// 3% of that, about 693 to 736; the min within 85 to 95%, about 607 to 679;
					// and the max within 105 to 115%, about 750 to 821.
					Assert.InRange(int.Parse(statistics.Groups[1].Value), expected * 0.97, expected * 1.03);
					Assert.InRange(int.Parse(statistics.Groups[2].Value), expected * 0.85, expected * 0.95);
					Assert.InRange(int.Parse(statistics.Groups[3].Value), expected * 1.05, expected * 1.15);
				}
				// "+" takes one step off group 0's clock code, which lengthens its transfer time.
				Assert.Equal("79", form.groups[0].textBoxClockCode.Text);
				// Clock code 79 shows as 7.900, next to the transfer time that group 0's box now
				// holds.
				Assert.Equal("Clock = 7.900 Mhz,Transfer = " + form.groups[0].textBoxTransferTime.Text + " us", clock);
			}
		}

		[Fact]
		public void RawDataAnalysisShowsAFailedCaptureAndRefusesAControllerWithoutFrames()
		{
			// The first frame request of fault.frames = 1 returns nothing, which fails group 0's capture.
			string error = Record.Exception(() => new FrameData(64, 0, 63, 0, 44, null)).Message;
			// The first script fails only the first capture. The second reports a controller with
			// no frame support.
			foreach (string lines in new[] { "fault.frames = 1", "frames = no" })
			{
				using (FrequencyHoppingForm form = new FrequencyHoppingForm(Open(lines)))
				{
					form.Show();
					Generate(form, new double[] { 80, 60, 40, 30 }, new[] { 2.5, 3.5, 5.0, 7.0 });
					string[] results = null;
					List<string> messages = null;
					Answer(() => Find<Button>(form, "button3").PerformClick(), dialog =>
					{
						messages = Answer(() => Find<Button>(dialog, "buttonRun").PerformClick());
						// The first label belongs to group 0, the second to group 1. The Run state
						// shows whether the dialog stays usable.
						results = new[] { Text(dialog, "label1"), Text(dialog, "label2"), Find<Button>(dialog, "buttonRun").Enabled.ToString() };
						dialog.Close();
					});
					if (lines == "frames = no")
					{
						Assert.Equal(new[] { "Capture Image Not Supported." }, messages);
						// A refused run leaves Run enabled for another try.
						Assert.Equal("True", results[2]);
					}
					else
					{
						// Group 0 shows the capture error text, while group 1 still gets its
						// statistics.
						Assert.Equal(error, results[0]);
						Assert.StartsWith(" mean = ", results[1]);
					}
				}
			}
		}

		[Fact]
		public void IntegrationTimeApplyWritesTheTimingAndCsaFieldsThatReopenTheSame()
		{
			int changes = 0;
			EventHandler<ConfigChangedArgs> changed = (s, e) => changes++;
			AppEvents.ConfigChanged += changed;
			OnMenuWindow<IntegrationTimeForm>(string.Empty, "Integration Time", (main, form) =>
			{
				// A fresh window shows the controller's 6 MHz clock, 3.5 us integration and
				// transfer, and 5 edges.
				Assert.Equal(new[] { "6.000 MHz", "3.500 us", "3.500 us", "5 Edge" }, new[] { "comboBox_clock", "comboBox_integration", "comboBox_transfer_time", "comboBox_edge" }.Select(n => Text(form, n)));
				// Preset 5.500 us runs at 4 MHz.
				Assert.Empty(Answer(() => Select(form, "comboBox_fast_integration_setting", 9)));
				// These combo indexes are written on Apply and must be selected again when the
				// window reopens.
				Select(form, "comboBox_shgain", 2);
				Select(form, "comboBox_LPF", 10);
				Select(form, "comboBox_current_bias_0", 3);
				Select(form, "comboBox_current_bias_1", 2);
				Select(form, "comboBox_csa_gain", 20);
				Find<Button>(form, "button1").PerformClick();
			});
			AppEvents.ConfigChanged -= changed;
			DeviceConnection device = DeviceConnection.Current();
			Assert.Equal(1, changes);
			// One Apply writes the clock code, the DAQ and CD timing words, and both CSA control
			// words.
			Assert.Equal(new[] { "40", "0x0727", "0x0060", "0x0A12", "0x1413" }, new[] { "AFE_FREQ_10", "TCON_DAQ_CONFIG", "TCON_CD_CONFIG1", "TCON_CSA_CTRL0", "TCON_CSA_CTRL1" }.Select(n => device.Parameters.Find(n, false).ToString()));
			using (IntegrationTimeForm form = new IntegrationTimeForm(device))
			{
				form.Show();
				// The reopened window derives the 5.500 us preset at 4 MHz from the written
				// registers.
				Assert.Equal(new[] { "4.000 MHz", "5.500 us", "5.500 us", "5 Edge" }, new[] { "comboBox_clock", "comboBox_integration", "comboBox_transfer_time", "comboBox_edge" }.Select(n => Text(form, n)));
				Assert.Equal(new[] { 2, 10, 3, 2, 20 }, new[] { "comboBox_shgain", "comboBox_LPF", "comboBox_current_bias_0", "comboBox_current_bias_1", "comboBox_csa_gain" }.Select(n => Find<ComboBox>(form, n).SelectedIndex));
			}
		}

		[Fact]
		public void IntegrationTimeRefusesATransferAboveTheIntegrationTime()
		{
			DeviceConnection device = Open(string.Empty);
			using (IntegrationTimeForm form = new IntegrationTimeForm(device))
			{
				form.Show();
				ComboBox integration = Find<ComboBox>(form, "comboBox_integration");
				// Picking 3.000 us moves transfer to 3.000 us as well.
				integration.SelectedIndex = integration.Items.IndexOf("3.000 us");
				// A new integration time moves the transfer time with it.
				Assert.Equal("3.000 us", Text(form, "comboBox_transfer_time"));
				ComboBox transfer = Find<ComboBox>(form, "comboBox_transfer_time");
				// Raising transfer to 3.500 us above the 3.000 us integration makes Apply refuse
				// with a message.
				transfer.SelectedIndex = transfer.Items.IndexOf("3.500 us");
				Assert.Equal(new[] { "Transfer time can't be greater than integration time" }, Answer(() => Find<Button>(form, "button1").PerformClick()));
			}
			// The refused Apply leaves the controller's DAQ config at 0x0827.
			Assert.Equal("0x0827", device.Parameters.Find("TCON_DAQ_CONFIG", false).ToString());
		}

		/// <summary>
		/// Each row pairs a clock code, integration and transfer time with the code Calculate
		/// returns. Failing codes are negative, and 0 is success. The optional last value replaces
		/// the reset ratio of 3.5, as in the -5 row, which uses 0.1.
		/// </summary>
		[Theory]
		[InlineData(20u, 20.0, 1.0, -1)]
		[InlineData(80u, 2.875, 1.0, -2)]
		[InlineData(60u, 3.5, 4.0, -3)]
		[InlineData(60u, 1.0, 1.0, -5, 0.1)]
		[InlineData(80u, 1.0, 1.0, -6)]
		[InlineData(20u, 12.5, 1.0, -7)]
		[InlineData(60u, 3.5, 3.5, 0)]
		public void TimingCalculationReportsEachLimitByItsCode(uint clockCode, double integration, double transfer, int code, double resetRatio = 3.5)
		{
			TimingResult result = default(TimingResult);
			Assert.Equal(code, new TimingConfig(clockCode, integration, transfer).Calculate(CalculationMode.GAIN, 1, ref result, resetRatio));
			// A failed calculation leaves daq_config at 0. The accepted 60, 3.5, 3.5 case gives
			// 0x0827.
			Assert.Equal(code == 0 ? 0x0827u : 0u, result.timing_setting.daq_config);
		}

		[Fact]
		public void ClockCodeInHundredthsIsStoredAndDecodedInHundredths()
		{
			// 1.15 x 100 is 114.999... in binary.
			TimingResult result = default(TimingResult);
			Assert.Equal(0, new TimingConfig(115, 14.0, 3.5).Calculate(CalculationMode.GAIN, 1, ref result, 3.5));
			// The code must come back as exactly 115, not 114.
			Assert.Equal(115u, result.Fields.ClockCode);
			TimingResult scaled = default(TimingResult);
			TimingResult explicitly = default(TimingResult);
			// The scaled call takes the clock as 6.4 MHz, and the explicit call takes the code
			// 640. Both must give the frequency index 77.
			new TimingConfig(640, 0, 0).CalculateExplicitScaled(6.4, 7, 2, 0, 0, ref scaled);
			new TimingConfig().CalculateExplicit(640, 7, 2, 0, 0, ref explicitly);
			Assert.Equal(77, scaled.Daq.FrequencyIndex);
			Assert.Equal(explicitly.Daq.FrequencyIndex, scaled.Daq.FrequencyIndex);
		}

		[Theory]
		[InlineData(0.5, 13)]
		[InlineData(0.75, 19)]
		[InlineData(0.73, 17)]
		public void ClockBelowOneMhzSnapsToTheNearestOddIndex(double clock, int index)
		{
			// The clock times 24 moves to the nearest odd index. 0.73 × 24 = 17.52 gives 17. The
			// exact ties 0.5 × 24 = 12 and 0.75 × 24 = 18 go up, to 13 and 19.
			Assert.Equal(index / 24.0, new TimingConfig().SnapToFrequency(clock));
		}

		[Fact]
		public void ScaledTimingTakesTheClockInMhzAndTheExplicitFieldsGiveItBack()
		{
			// Presets from index 2 on are checked, each at its limit clock with transfer 0.5 us
			// below its integration time.
			for (int preset = 2; preset < IntegrationTimeForm.FastIntegrationTimes.Length; preset++)
			{
				double clock = IntegrationTimeForm.FastIntegrationLimits[preset];
				TimingResult scaled = default(TimingResult);
				Assert.Equal(0, new TimingConfig().CalculateFromScaled(clock, IntegrationTimeForm.FastIntegrationTimes[preset], IntegrationTimeForm.FastIntegrationTimes[preset] - 0.5, 0, 3.5, ref scaled));
				// The scaled calculation must report the snapped clock, not the raw one.
				Assert.Equal(new TimingConfig().SnapToFrequency(clock), scaled.Daq.ClockMhz);
				// Integration comes out within 0.1 us of the preset.
				Assert.InRange(scaled.internal_time_setting.integration_time, IntegrationTimeForm.FastIntegrationTimes[preset] - 0.1, IntegrationTimeForm.FastIntegrationTimes[preset] + 0.1);
				TimingResult explicitly = default(TimingResult);
				// Feeding the fields the scaled run chose back into the explicit calculation must
				// give the same DAQ and CD words.
				new TimingConfig().CalculateExplicit(scaled.Fields.ClockCode, scaled.Fields.Trcsa, scaled.Fields.Tdinit, scaled.Fields.Txoe, 0, ref explicitly);
				Assert.Equal(scaled.timing_setting.daq_config, explicitly.timing_setting.daq_config);
				Assert.Equal(scaled.timing_setting.cd_config1, explicitly.timing_setting.cd_config1);
				// The same clock counts, at the clock the code names.
				Assert.Equal(scaled.internal_time_setting.transfer_time * scaled.Daq.ClockMhz, explicitly.internal_time_setting.transfer_time * explicitly.Daq.ClockMhz, 6);
				Assert.Equal(scaled.internal_time_setting.integration_time * scaled.Daq.ClockMhz, explicitly.internal_time_setting.integration_time * explicitly.Daq.ClockMhz, 6);
			}
		}
	}
}
