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

		public TextBox ejb, eja, eji, ejh, ejg, ejf, ejt, ejs, ejr, ejq, ekb, eka, ejz, ejy, ejw, ejv, ekd;
		public ComboBox ekc;

		public FrequencyHoppingInfoControl()
		{
			this.ejb = this.AddBox("Clock (0.1 MHz)", 0, 0, false);
			this.eja = this.AddBox("Integration Time (us)", 0, 1, false);
			this.eji = this.AddBox("Clock Code", 0, 3, true);
			this.ejh = this.AddBox("TRCSA", 0, 4, true);
			this.ejg = this.AddBox("TDINIT", 0, 5, true);
			this.ejf = this.AddBox("TXOE", 0, 6, true);
			this.ekd = this.AddBox("TCON_CSA_CTRL0", 0, 9, true);
			this.ejt = this.AddBox("Frequency Index", 1, 0, true);
			this.ejs = this.AddBox("Clock (MHz)", 1, 1, true);
			this.ejr = this.AddBox("Tck (us)", 1, 2, true);
			this.ejq = this.AddBox("Burst (us)", 1, 3, true);
			this.ekb = this.AddBox("Reset Time (us)", 1, 4, true);
			this.eka = this.AddBox("Initial Time (us)", 1, 5, true);
			this.ejz = this.AddBox("Transfer Time (us)", 1, 6, true);
			this.ejy = this.AddBox("Integration Time (us)", 1, 7, true);
			this.ejw = this.AddBox("TCON_DAQ_CONFIG", 1, 8, true);
			this.ejv = this.AddBox("TCON_CD_CONFIG1", 1, 9, true);
			this.AddLabel("CSA (CTRL0 bits 8-12)", 0, 8);
			this.ekc = new ComboBox();
			this.ekc.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ekc.Location = new Point(150, 10 + 8 * 27);
			this.ekc.Size = new Size(100, 21);
			for (int value = 0; value < 32; value++)
			{
				this.ekc.Items.Add("0x" + value.ToString("X2"));
			}
			this.ekc.SelectedIndexChanged += (s, e) => this.ekd.Text = "0x" + ((this.csaControl & ~0x1F00u) | (uint)this.ekc.SelectedIndex << 8).ToString("X4");
			this.Controls.Add(this.ekc);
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
		public void A(int index)
		{
			this.index = index;
		}

		/// <summary>
		/// The device; the group's registers are read from its configuration table.
		/// </summary>
		public void A(DeviceConnection device)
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
		public void a(int edgeMode)
		{
			this.edgeMode = edgeMode;
			if (this.eji.Text.Length > 0)
			{
				this.B(this.c());
			}
		}

		/// <summary>
		/// True when TimingConfig can realise the group's clock, integration and transfer times with
		/// that edge mode.
		/// </summary>
		public bool b(int edgeMode)
		{
			TimingResult timing = default(TimingResult);
			try
			{
				TimingConfig config = new TimingConfig((uint)Math.Round(Convert.ToDouble(this.ejb.Text)), Convert.ToDouble(this.eja.Text), Convert.ToDouble(this.ejz.Text));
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
		public void A(bool setDefault)
		{
			string[] values = new string[] { this.eji.Text, this.ejw.Text, this.ejv.Text, this.ekd.Text };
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
		public void D()
		{
			this.Read(null, null);
		}

		/// <summary>
		/// The group's register fields: clock code, TRCSA, TDINIT and TXOE.
		/// </summary>
		public TimingResult c()
		{
			TimingResult timing = default(TimingResult);
			timing.Fields.ClockCode = Convert.ToUInt32(this.eji.Text);
			timing.Fields.Trcsa = Convert.ToUInt32(this.ejh.Text);
			timing.Fields.Tdinit = Convert.ToUInt32(this.ejg.Text);
			timing.Fields.Txoe = Convert.ToUInt32(this.ejf.Text);
			return timing;
		}

		/// <summary>
		/// Recomputes the timing from the register fields and shows it; the clock input follows the
		/// clock code.
		/// </summary>
		public void B(TimingResult timing)
		{
			new TimingConfig().Calculate(CalculationMode.FREQ, this.edgeMode, ref timing);
			this.ejb.Text = timing.Fields.ClockCode.ToString();
			this.ShowTiming(timing);
		}

		/// <summary>
		/// Shows a computed timing: register fields, DAQ clock, times and the DAQ and CD words.
		/// </summary>
		public void ShowTiming(TimingResult timing)
		{
			this.eji.Text = timing.Fields.ClockCode.ToString();
			this.ejh.Text = timing.Fields.Trcsa.ToString();
			this.ejg.Text = timing.Fields.Tdinit.ToString();
			this.ejf.Text = timing.Fields.Txoe.ToString();
			this.ejt.Text = timing.Daq.FrequencyIndex.ToString();
			this.ejs.Text = timing.Daq.ClockMhz.ToString("F3");
			this.ejr.Text = timing.Daq.TckUs.ToString("F3");
			this.ejq.Text = timing.Daq.BurstUs.ToString("F3");
			this.ekb.Text = timing.internal_time_setting.reset_time.ToString("F3");
			this.eka.Text = timing.internal_time_setting.initial_time.ToString("F3");
			this.ejz.Text = timing.internal_time_setting.transfer_time.ToString("F3");
			this.ejy.Text = timing.internal_time_setting.integration_time.ToString("F3");
			// "X4" pads to at least four upper-case hex digits, so 255 shows as 0x00FF.
			this.ejw.Text = "0x" + timing.timing_setting.daq_config.ToString("X4");
			this.ejv.Text = "0x" + timing.timing_setting.cd_config1.ToString("X4");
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
			this.B(timing);
			this.eja.Text = this.ejy.Text;
			this.csaControl = values[3];
			this.ekc.SelectedIndex = -1;
			this.ekc.SelectedIndex = (int)((values[3] >> 8) & 0x1F);
		}
	}
}
