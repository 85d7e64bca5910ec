using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using A;
using ActivePen.CorrectionEditor;
using App.Calibration;
using Measurements;
using Xunit;

namespace AutoTuningTool.Tests
{
	public class FrequencyHoppingTests
	{
		private static void Select(Control parent, string name, int index)
		{
			ActivePenTests.Find<ComboBox>(parent, name).SelectedIndex = index;
		}

		private static string Text(Control parent, string name)
		{
			return ActivePenTests.Find<Control>(parent, name).Text;
		}

		[Fact]
		public void EngineeringMenuOpensTheTimingWindowsOnTheConnection()
		{
			DeviceTests.UseController(string.Empty);
			using (MainForm main = DeviceTests.Start(new List<bool>()))
			{
				ToolStripMenuItem menu = (ToolStripMenuItem)main.MainMenuStrip.Items["menuItemEngineering"];
				List<Form> opened = new List<Form>();
				foreach (string item in new[] { "menuItemIntegrationTime" })
				{
					Assert.Empty(ActivePenTests.Answer(() => menu.DropDownItems[item].PerformClick(), form => { opened.Add(form); form.Close(); }));
				}
				Assert.Same(DeviceConnection.J(), ((IntegrationTimeForm)opened[0]).eDC);
				main.Close();
			}
		}

		[Fact]
		public void IntegrationTimeApplyWritesTheTimingAndCsaFieldsThatReopenTheSame()
		{
			DeviceConnection device = DeviceTests.Open(string.Empty);
			int changes = 0;
			EventHandler<ConfigChangedArgs> changed = (s, e) => changes++;
			AppEvents.ConfigChanged += changed;
			using (IntegrationTimeForm form = new IntegrationTimeForm(device))
			{
				form.Show();
				Assert.Equal(new[] { "6.000 MHz", "3.500 us", "3.500 us", "5 Edge" }, new[] { "comboBox_clock", "comboBox_integration", "comboBox_transfer_time", "comboBox_edge" }.Select(n => Text(form, n)));
				// Preset 5.500 us runs at 4 MHz.
				Assert.Empty(ActivePenTests.Answer(() => Select(form, "comboBox_fast_integration_setting", 9)));
				Select(form, "comboBox_shgain", 2);
				Select(form, "comboBox_LPF", 10);
				Select(form, "comboBox_current_bias_0", 3);
				Select(form, "comboBox_current_bias_1", 2);
				Select(form, "comboBox_csa_gain", 20);
				ActivePenTests.Find<Button>(form, "button1").PerformClick();
			}
			AppEvents.ConfigChanged -= changed;
			Assert.Equal(1, changes);
			Assert.Equal(new[] { "40", "0x0727", "0x0060", "0x0A12", "0x1413" }, new[] { "AFE_FREQ_10", "TCON_DAQ_CONFIG", "TCON_CD_CONFIG1", "TCON_CSA_CTRL0", "TCON_CSA_CTRL1" }.Select(n => device.Parameters.B(n, false).ToString()));
			using (IntegrationTimeForm form = new IntegrationTimeForm(device))
			{
				form.Show();
				Assert.Equal(new[] { "4.000 MHz", "5.500 us", "5.500 us", "5 Edge" }, new[] { "comboBox_clock", "comboBox_integration", "comboBox_transfer_time", "comboBox_edge" }.Select(n => Text(form, n)));
				Assert.Equal(new[] { 2, 10, 3, 2, 20 }, new[] { "comboBox_shgain", "comboBox_LPF", "comboBox_current_bias_0", "comboBox_current_bias_1", "comboBox_csa_gain" }.Select(n => ActivePenTests.Find<ComboBox>(form, n).SelectedIndex));
			}
		}

		[Fact]
		public void IntegrationTimeRefusesATransferAboveTheIntegrationTime()
		{
			DeviceConnection device = DeviceTests.Open(string.Empty);
			using (IntegrationTimeForm form = new IntegrationTimeForm(device))
			{
				form.Show();
				ComboBox integration = ActivePenTests.Find<ComboBox>(form, "comboBox_integration");
				integration.SelectedIndex = integration.Items.IndexOf("3.000 us");
				// A new integration time moves the transfer time with it.
				Assert.Equal("3.000 us", Text(form, "comboBox_transfer_time"));
				ComboBox transfer = ActivePenTests.Find<ComboBox>(form, "comboBox_transfer_time");
				transfer.SelectedIndex = transfer.Items.IndexOf("3.500 us");
				Assert.Equal(new[] { "Transfer time can't be greater than integration time" }, ActivePenTests.Answer(() => ActivePenTests.Find<Button>(form, "button1").PerformClick()));
			}
			Assert.Equal("0x0827", device.Parameters.B("TCON_DAQ_CONFIG", false).ToString());
		}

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
			Assert.Equal(code == 0 ? 0x0827u : 0u, result.timing_setting.daq_config);
		}

		[Fact]
		public void ScaledTimingTakesTheClockInMhzAndTheExplicitFieldsGiveItBack()
		{
			for (int preset = 2; preset < IntegrationTimeForm.FastIntegrationTimes.Length; preset++)
			{
				double clock = IntegrationTimeForm.FastIntegrationLimits[preset];
				TimingResult scaled = default(TimingResult);
				Assert.Equal(0, new TimingConfig().CalculateFromScaled(clock, IntegrationTimeForm.FastIntegrationTimes[preset], IntegrationTimeForm.FastIntegrationTimes[preset] - 0.5, 0, 3.5, ref scaled));
				Assert.Equal(new TimingConfig().SnapToFrequency(clock), scaled.Daq.ClockMhz);
				Assert.InRange(scaled.internal_time_setting.integration_time, IntegrationTimeForm.FastIntegrationTimes[preset] - 0.1, IntegrationTimeForm.FastIntegrationTimes[preset] + 0.1);
				TimingResult explicitly = default(TimingResult);
				new TimingConfig().CalculateExplicit(scaled.A.A, scaled.A.a, scaled.A.B, scaled.A.b, 0, ref explicitly);
				Assert.Equal(scaled.timing_setting.daq_config, explicitly.timing_setting.daq_config);
				Assert.Equal(scaled.timing_setting.cd_config1, explicitly.timing_setting.cd_config1);
				// The same clock counts, at the clock the code names.
				Assert.Equal(scaled.internal_time_setting.transfer_time * scaled.Daq.ClockMhz, explicitly.internal_time_setting.transfer_time * explicitly.Daq.ClockMhz, 6);
				Assert.Equal(scaled.internal_time_setting.integration_time * scaled.Daq.ClockMhz, explicitly.internal_time_setting.integration_time * explicitly.Daq.ClockMhz, 6);
			}
		}
	}
}
