using System;
using System.Drawing;
using System.Windows.Forms;

using A;
using App.Calibration;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// One group of the frequency hopping table: the inputs (clock code and integration time), the
	/// register fields, the DAQ clock, the phase times and the register words TimingConfig gives for
	/// them. A group keeps its clock, DAQ and CD words and CSA control in the configuration table under
	/// FHopping/Group&lt;n&gt;, with the same names as the scan's own registers (the default set).
	/// </summary>
	internal class FrequencyHoppingInfoControl : UserControl
	{
		public static readonly string[] RegisterNames = new string[] { "AFE_FREQ_10", "TCON_DAQ_CONFIG", "TCON_CD_CONFIG1", "TCON_CSA_CTRL0" };

		private static readonly string[][] DefaultRegisters = new string[][]
		{
			new string[] { "Controller", "AFE" },
			new string[] { "Touch Sensor", "TS" },
			new string[] { "Touch Sensor", "TS" },
			new string[] { "Touch Sensor", "TS" }
		};

		private int index;
		private DeviceConnection device;
		private int edgeMode;
		private uint csaControl;

		public TextBox textBoxClockInput, textBoxIntegrationInput, textBoxClockCode, textBoxTrcsa, textBoxTdinit, textBoxTxoe, textBoxFrequencyIndex, textBoxClockMhz, textBoxTck, textBoxBurst, textBoxResetTime, textBoxInitialTime, textBoxTransferTime, textBoxIntegrationTime, textBoxDaqConfig, textBoxCdConfig1, textBoxCsaCtrl0;
		public ComboBox comboBoxCsa;

		public FrequencyHoppingInfoControl()
		{
			this.textBoxClockInput = this.AddBox("Clock (0.1 MHz)", 0, 0, false);
			this.textBoxIntegrationInput = this.AddBox("Integration Time (us)", 0, 1, false);
			this.textBoxClockCode = this.AddBox("Clock Code", 0, 3, true);
			this.textBoxTrcsa = this.AddBox("TRCSA", 0, 4, true);
			this.textBoxTdinit = this.AddBox("TDINIT", 0, 5, true);
			this.textBoxTxoe = this.AddBox("TXOE", 0, 6, true);
			this.textBoxCsaCtrl0 = this.AddBox("TCON_CSA_CTRL0", 0, 9, true);
			this.textBoxFrequencyIndex = this.AddBox("Frequency Index", 1, 0, true);
			this.textBoxClockMhz = this.AddBox("Clock (MHz)", 1, 1, true);
			this.textBoxTck = this.AddBox("Tck (us)", 1, 2, true);
			this.textBoxBurst = this.AddBox("Burst (us)", 1, 3, true);
			this.textBoxResetTime = this.AddBox("Reset Time (us)", 1, 4, true);
			this.textBoxInitialTime = this.AddBox("Initial Time (us)", 1, 5, true);
			this.textBoxTransferTime = this.AddBox("Transfer Time (us)", 1, 6, true);
			this.textBoxIntegrationTime = this.AddBox("Integration Time (us)", 1, 7, true);
			this.textBoxDaqConfig = this.AddBox("TCON_DAQ_CONFIG", 1, 8, true);
			this.textBoxCdConfig1 = this.AddBox("TCON_CD_CONFIG1", 1, 9, true);
			this.AddLabel("CSA (CTRL0 bits 8-12)", 0, 8);
			this.comboBoxCsa = new ComboBox();
			this.comboBoxCsa.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxCsa.Location = new Point(150, 10 + 8 * 27);
			this.comboBoxCsa.Size = new Size(100, 21);
			for (int value = 0; value < 32; value++)
			{
				this.comboBoxCsa.Items.Add("0x" + value.ToString("X2"));
			}
			this.comboBoxCsa.SelectedIndexChanged += (s, e) => this.textBoxCsaCtrl0.Text = "0x" + ((this.csaControl & ~0x1F00u) | (uint)this.comboBoxCsa.SelectedIndex << 8).ToString("X4");
			this.Controls.Add(this.comboBoxCsa);
		}

		private void AddLabel(string caption, int column, int row)
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Location = new Point(10 + column * 265, 13 + row * 27);
			label.Text = caption;
			this.Controls.Add(label);
		}

		private TextBox AddBox(string caption, int column, int row, bool readOnly)
		{
			this.AddLabel(caption, column, row);
			TextBox box = new TextBox();
			box.Location = new Point(150 + column * 265, 10 + row * 27);
			box.Size = new Size(100, 20);
			box.ReadOnly = readOnly;
			this.Controls.Add(box);
			return box;
		}

		/// <summary>
		/// The group index, 0 to 5.
		/// </summary>
		public void SetIndex(int index)
		{
			this.index = index;
		}

		/// <summary>
		/// The device; the group's registers are read from its configuration table.
		/// </summary>
		public void SetDevice(DeviceConnection device)
		{
			this.device = device;
			if (device != null && device.Parameters != null)
			{
				this.Read("FHopping", "Group" + this.index);
			}
		}

		/// <summary>
		/// The edge mode: 0 = 4 edges, 1 = 5 edges. A group already shown gets the words for it.
		/// </summary>
		public void SetEdgeMode(int edgeMode)
		{
			this.edgeMode = edgeMode;
			if (this.textBoxClockCode.Text.Length > 0)
			{
				this.Recalculate(this.GetRegisterFields());
			}
		}

		/// <summary>
		/// True when TimingConfig can realise the group's clock, integration and transfer times with
		/// that edge mode.
		/// </summary>
		public bool IsValid(int edgeMode)
		{
			TimingResult timing = default(TimingResult);
			try
			{
				TimingConfig config = new TimingConfig((uint)Math.Round(Convert.ToDouble(this.textBoxClockInput.Text)), Convert.ToDouble(this.textBoxIntegrationInput.Text), Convert.ToDouble(this.textBoxTransferTime.Text));
				return config.Calculate(CalculationMode.GAIN, edgeMode, ref timing) == 0;
			}
			catch (FormatException)
			{
				return false;
			}
		}

		/// <summary>
		/// Writes the group's clock code, DAQ and CD words and CSA control to its configuration table
		/// entries; with setDefault, group 0 also becomes the scan's own registers (the default set).
		/// </summary>
		public void WriteRegisters(bool setDefault)
		{
			string[] values = new string[] { this.textBoxClockCode.Text, this.textBoxDaqConfig.Text, this.textBoxCdConfig1.Text, this.textBoxCsaCtrl0.Text };
			bool changed;
			for (int register = 0; register < RegisterNames.Length; register++)
			{
				this.device.Parameters.SetRegister("FHopping", "Group" + this.index, RegisterNames[register], values[register], out changed);
				if (setDefault && this.index == 0)
				{
					this.device.Parameters.SetRegister(DefaultRegisters[register][0], DefaultRegisters[register][1], RegisterNames[register], values[register], out changed);
				}
			}
		}

		/// <summary>
		/// Loads the default set, the scan's own registers, into the group.
		/// </summary>
		public void LoadDefault()
		{
			this.Read(null, null);
		}

		/// <summary>
		/// The group's register fields: clock code, TRCSA, TDINIT and TXOE.
		/// </summary>
		public TimingResult GetRegisterFields()
		{
			TimingResult timing = default(TimingResult);
			timing.Fields.ClockCode = Convert.ToUInt32(this.textBoxClockCode.Text);
			timing.Fields.Trcsa = Convert.ToUInt32(this.textBoxTrcsa.Text);
			timing.Fields.Tdinit = Convert.ToUInt32(this.textBoxTdinit.Text);
			timing.Fields.Txoe = Convert.ToUInt32(this.textBoxTxoe.Text);
			return timing;
		}

		/// <summary>
		/// Recomputes the timing from the register fields and shows it; the clock input follows the
		/// clock code.
		/// </summary>
		public void Recalculate(TimingResult timing)
		{
			new TimingConfig().Calculate(CalculationMode.FREQ, this.edgeMode, ref timing);
			this.textBoxClockInput.Text = timing.Fields.ClockCode.ToString();
			this.ShowTiming(timing);
		}

		/// <summary>
		/// Shows a computed timing: register fields, DAQ clock, times and the DAQ and CD words.
		/// </summary>
		public void ShowTiming(TimingResult timing)
		{
			this.textBoxClockCode.Text = timing.Fields.ClockCode.ToString();
			this.textBoxTrcsa.Text = timing.Fields.Trcsa.ToString();
			this.textBoxTdinit.Text = timing.Fields.Tdinit.ToString();
			this.textBoxTxoe.Text = timing.Fields.Txoe.ToString();
			this.textBoxFrequencyIndex.Text = timing.Daq.FrequencyIndex.ToString();
			this.textBoxClockMhz.Text = timing.Daq.ClockMhz.ToString("F3");
			this.textBoxTck.Text = timing.Daq.TckUs.ToString("F3");
			this.textBoxBurst.Text = timing.Daq.BurstUs.ToString("F3");
			this.textBoxResetTime.Text = timing.internal_time_setting.reset_time.ToString("F3");
			this.textBoxInitialTime.Text = timing.internal_time_setting.initial_time.ToString("F3");
			this.textBoxTransferTime.Text = timing.internal_time_setting.transfer_time.ToString("F3");
			this.textBoxIntegrationTime.Text = timing.internal_time_setting.integration_time.ToString("F3");
			// "X4" pads to at least four upper-case hex digits, so 255 shows as 0x00FF.
			this.textBoxDaqConfig.Text = "0x" + timing.timing_setting.daq_config.ToString("X4");
			this.textBoxCdConfig1.Text = "0x" + timing.timing_setting.cd_config1.ToString("X4");
		}

		/// <summary>
		/// Reads the clock, DAQ and CD words and CSA control of FHopping/group, or of the scan's own
		/// registers when section is null, and shows the timing they give.
		/// </summary>
		private void Read(string section, string group)
		{
			uint[] values = new uint[RegisterNames.Length];
			for (int register = 0; register < values.Length; register++)
			{
				values[register] = (uint)(this.device.Parameters.GetRegister(section ?? DefaultRegisters[register][0], group ?? DefaultRegisters[register][1], RegisterNames[register], false) as global::c.RegisterValue).GetValue();
			}
			TimingResult timing = default(TimingResult);
			timing.Fields.ClockCode = values[0];
			timing.Fields.Trcsa = (values[1] >> 8) & 0x1F;
			timing.Fields.Tdinit = (values[1] >> 4) & 0x07;
			timing.Fields.Txoe = values[2] & 0x0F;
			this.Recalculate(timing);
			this.textBoxIntegrationInput.Text = this.textBoxIntegrationTime.Text;
			this.csaControl = values[3];
			this.comboBoxCsa.SelectedIndex = -1;
			this.comboBoxCsa.SelectedIndex = (int)((values[3] >> 8) & 0x1F);
		}
	}
}
