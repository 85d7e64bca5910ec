/*
 * Checks the device for an active-pen flash signature, then compares the pen window and burst
 * layout now in the device parameters with one computed from the user's options, shown side by
 * side in a register table. On load, FormLoad reads the logical X/Y ranges and then calls
 * LoadCurrent, ComputeSuggested and BuildRegisterTable in that order, because the table reads
 * arrays that the first two fill. It then derives DAQ timing and binds the two acquisition-time
 * controls. Paired arrays keep device values at index 0 and suggested values at index 1. Once
 * loading has finished, each option control reruns the compute and table build, and the windows
 * Set button writes the suggested column back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using A;
using ActivePneAcquisition;
using App.Calibration;
using c;
using F;
using Measurements;

namespace ActivePen.CorrectionEditor
{
	internal class ActivePenWindowForm : Form
	{
		public DeviceConnection GetSession()
		{
			return this.session;
		}

		public void SetSession(DeviceConnection connection)
		{
			this.session = connection;
		}

		/// <summary>
		/// FormLoad and LoadCurrent read registers through the parameter set cached here.
		/// ApplySuggested and the timing code go through GetSession().Parameters, so a later
		/// SetSession call changes only the latter.
		/// </summary>
		public ActivePenWindowForm(DeviceConnection connection)
		{
			this.InitializeComponent();
			this.SetSession(connection);
			this.parameters = connection.Parameters;
		}

		private void FormLoad(object sender, EventArgs e)
		{
			this.supported = this.IsActivePenSupported();
			if (!this.supported)
			{
				MessageBox.Show("Active Pen Not Support", "Function not support", MessageBoxButtons.OK);
				this.Close();
				return;
			}
			else
			{
				// Setting these defaults raises the change handlers. They return early because
				// loaded is still false. Index 8 selects 64 bursts, and index 1 selects an overlap
				// of 4 and Diff 8 endpoints.
				this.comboBoxWindowOverlap.SelectedIndex = 1;
				this.comboBoxEndpointBurstType.SelectedIndex = 1;
				this.comboBoxPenBurstNumber.SelectedIndex = 8;
				this.checkBoxAllowOutRange.Checked = true;
				this.logX1 = (this.parameters.GetRegister("SelsaTia System", "Touch Panel", "LOG_X1", false) as IntSetting).GetValue();
				this.logXN = (this.parameters.GetRegister("SelsaTia System", "Touch Panel", "LOG_XN", false) as IntSetting).GetValue();
				this.logY1 = (this.parameters.GetRegister("SelsaTia System", "Touch Panel", "LOG_Y1", false) as IntSetting).GetValue();
				this.logYN = (this.parameters.GetRegister("SelsaTia System", "Touch Panel", "LOG_YN", false) as IntSetting).GetValue();
				// LoadCurrent fills index 0 and currentScan, ComputeSuggested fills index 1 and
				// suggestedScan, and BuildRegisterTable reads both. loaded is set last so the
				// handlers recompute only after all three have run.
				this.LoadCurrent();
				this.ComputeSuggested();
				this.BuildRegisterTable();
				this.loaded = true;
			}
			
			// This runs only when the device is supported, because the other branch closes the
			// form and returns. edgeMode becomes 1 when the low three bits of TCON_DAQ_CONFIG are
			// all set. The other inputs are bits 8–12 and 4–6 of that register and the low four
			// bits of TCON_CD_CONFIG1.
			double edgeMode = 0.0;
			uint afeFreq = (this.GetSession().Parameters.GetRegister("Controller", "AFE", "AFE_FREQ_10", false) as RegisterField).GetValue();
			uint daqConfig = (this.GetSession().Parameters.GetRegister("Touch Sensor", "TS", "TCON_DAQ_CONFIG", false) as RegisterField).GetValue();
			uint cdConfig = (this.GetSession().Parameters.GetRegister("Touch Sensor", "TS", "TCON_CD_CONFIG1", false) as RegisterField).GetValue();
			if ((daqConfig & 7u) == 7u)
			{
				edgeMode = 1.0;
			}
			this.timingConfig.CalculateExplicit(afeFreq, daqConfig >> 8 & 31u, daqConfig >> 4 & 7u, cdConfig & 15u, (int)edgeMode, ref this.timing);
			// Tck is held in microseconds, so it is multiplied by 1000 for display in ns.
			this.labelDaqClock.Text = string.Concat(new string[]
			{
				"DAQ Clock = ",
				this.timing.Daq.ClockMhz.ToString("0.00"),
				" Mhz , TBurst = ",
				this.timing.Daq.BurstUs.ToString("0.00"),
				" us , Tck = ",
				(this.timing.Daq.TckUs * 1000.0).ToString("0.00"),
				" ns"
			});
			this.acquisitionTimeCs.Bind(this.GetSession(), ActivePneAcquisitionTimeControl.TouchMode, this.timing.Daq.ClockMhz);
			this.acquisitionTimeCd.Bind(this.GetSession(), ActivePneAcquisitionTimeControl.PenMode, this.timing.Daq.ClockMhz);
		}

		/// <summary>
		/// Reads up to 64 bytes of flash at offset 256, fewer if the flash ends sooner. Support is
		/// reported only if the first eight bytes match the signature table. A disconnected session
		/// returns false before any device command is sent.
		/// </summary>
		private bool IsActivePenSupported()
		{
			byte[] signature = new byte[]
			{
				97,
				67,
				84,
				105,
				86,
				112,
				69,
				78
			};
			int offset = 256;
			if (!this.GetSession().IsConnected())
			{
				return false;
			}
			byte[] buffer = new byte[64];
			int count = buffer.Length;
			if (offset + count > DeviceNotice.Current().FlashSize())
			{
				count = DeviceNotice.Current().FlashSize() - offset;
			}
			// RestoreAndWait sits in finally, so the device is restored whether or not the read
			// throws. A failed read only shows a message, and the comparison below still runs on
			// the buffer.
			try
			{
				this.GetSession().ExecuteAndWaitCommand(this.GetSession().Commands.ActiveChipRegAdd, 100, 5);
				this.GetSession().ReadFlash((uint)offset, buffer, 0, count);
			}
			catch
			{
				MessageBox.Show("Unable to read flash.");
			}
			finally
			{
				this.GetSession().RestoreAndWait(100, 5);
			}
			for (int i = 0; i < 8; i++)
			{
				if (signature[i] != buffer[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Splits the side's burst total evenly over its windows and gives one leftover burst to
		/// each of the first windows. Example: 64 bursts over 7 windows gives 9 each with remainder
		/// 1, so window 0 gets 10 and the sum stays 64.
		/// </summary>
		private void DistributeBursts(int side, int index, ref int[,] accumulation)
		{
			int depth = this.windowDepth[index, side];
			int bursts = this.burstNumber[index];
			int perWindow = bursts / depth;
			int remainder = bursts - perWindow * depth;
			for (int i = 0; i < depth; i++)
			{
				accumulation[index, i] = perWindow;
			}
			for (int j = 0; j < remainder; j++)
			{
				accumulation[index, j] = accumulation[index, j] + 1;
			}
		}

		/// <summary>
		/// Builds the suggested windows for one side: depth-3 evenly stepped regular windows from
		/// the first line, one last regular window, then two endpoint windows. Each register packs
		/// the type from bit 8 up and the low eight bits of the start.
		/// </summary>
		private void ArrangeWindows(int side, ref ushort[] cfg, ref int[,] windowStart, ref ushort[,] windowReg, ref int[,] accumulation)
		{
			// Replaces bits 12–15 of the current config with depth minus one and keeps the other
			// bits. For example, depth 7 stores 6, which LoadCurrent reads back as bits 12–14 plus
			// one.
			cfg[IndexSuggested] = (ushort)(cfg[IndexCurrent] & -61441 | (this.windowDepth[IndexSuggested, side] - 1 << 12));
			int window = 0;
			ushort endpointType = 2;
			ushort windowType = 0;
			int first = (side == MeasureCs) ? this.logX1 : this.logY1;
			int last = (side == MeasureCs) ? this.logXN : this.logYN;
			// Windows start 16 minus overlap apart, so each 16-line window shares overlap lines
			// with the next one.
			int step = 16 - this.windowOverlap[IndexSuggested];
			if (this.comboBoxEndpointBurstType.SelectedIndex == 0)
			{
				endpointType = 3;
			}
			else if (this.comboBoxEndpointBurstType.SelectedIndex == 1)
			{
				endpointType = 2;
			}
			// Example with first 0, last 63, overlap 1 and depth 7: the step is 15 and the regular
			// windows start at 0, 15, 30 and 45. The fifth window starts at 60 when out of range
			// is allowed, otherwise at 48.
			for (int i = 0; i < this.windowDepth[IndexSuggested, side] - 3; i++)
			{
				windowStart[IndexSuggested, window] = first + step * i;
				windowReg[IndexSuggested, window] = (ushort)(windowType << 8 | (windowStart[IndexSuggested, window] & 255));
				window++;
			}
			// When out of range is allowed, the fifth window keeps the step and may pass the last
			// line. Otherwise it is pinned to end on last.
			if (this.checkBoxAllowOutRange.Checked)
			{
				windowStart[IndexSuggested, window] = first + step * window;
			}
			else
			{
				windowStart[IndexSuggested, window] = last - 15;
			}
			windowReg[IndexSuggested, window] = (ushort)(windowType << 8 | (windowStart[IndexSuggested, window] & 255));
			window++;
			// The endpoint pair starts at the first line and near the last one. Both are tagged
			// with endpointType instead of the regular type 0.
			windowStart[IndexSuggested, window] = first;
			windowReg[IndexSuggested, window] = (ushort)(endpointType << 8 | (windowStart[IndexSuggested, window] & 255));
			window++;
			// In Single mode the final endpoint starts 7 lines before last, and in Diff 8 it
			// starts 15 before. With last 63 that gives 56 or 48.
			if (this.comboBoxEndpointBurstType.SelectedIndex == 0)
			{
				windowStart[IndexSuggested, window] = last - 7;
			}
			else if (this.comboBoxEndpointBurstType.SelectedIndex == 1)
			{
				windowStart[IndexSuggested, window] = last - 15;
			}
			windowReg[IndexSuggested, window] = (ushort)(endpointType << 8 | (windowStart[IndexSuggested, window] & 255));
			this.DistributeBursts(side, IndexSuggested, ref accumulation);
		}

		private void ComputeSuggested()
		{
			int lineCount = Convert.ToInt32(this.comboBoxPenBurstNumber.Text) / 4;
			this.windowOverlap[IndexSuggested] = Convert.ToInt32(this.comboBoxWindowOverlap.Text);
			this.burstNumber[IndexSuggested] = Convert.ToInt32(this.comboBoxPenBurstNumber.Text);
			this.windowDepth[IndexSuggested, MeasureCs] = this.CountWindows(this.logX1, this.logXN, this.windowOverlap[IndexSuggested]);
			this.windowDepth[IndexSuggested, MeasureCd] = this.CountWindows(this.logY1, this.logYN, this.windowOverlap[IndexSuggested]);
			ImageScan penScan = new ImageScan(this.GetSession(), PanelSide.Both, this.logX1, this.logXN, 0, lineCount - 1);
			penScan.Scan();
			this.suggestedScan = new ImageScan(this.GetSession(), PanelSide.Both, this.logX1, this.logXN, this.logY1, this.logYN);
			this.suggestedScan.Scan();
			// Counts the leading nonzero CdEnable entries of the full scan, stopping at the first
			// zero.
			this.cdEnableCount = 0;
			int index = 0;
			while (index < 16 && this.suggestedScan.CdEnable[index] != 0)
			{
				this.cdEnableCount++;
				index++;
			}
			// Places the pen scan's CdEnable entries into PsEnable right after the first
			// cdEnableCount slots. The loop ends where the full scan's CdEnable reaches zero.
			for (int i = 0; i < 16; i++)
			{
				if (this.suggestedScan.CdEnable[i] == 0)
				{
					break;
				}
				this.suggestedScan.PsEnable[i + this.cdEnableCount] = penScan.CdEnable[i];
			}
			this.ArrangeWindows(MeasureCs, ref this.tsPprocCfg, ref this.csWindowStart, ref this.tsPprocWindow, ref this.csAccumulation);
			this.ArrangeWindows(MeasureCd, ref this.psPprocCfg, ref this.cdWindowStart, ref this.psPprocWindow, ref this.cdAccumulation);
		}

		/// <summary>
		/// Fills index 0 of each paired array from the cached parameters, deriving the current
		/// burst total, window starts and depths.
		/// </summary>
		private void LoadCurrent()
		{
			this.burstNumber[IndexCurrent] = 0;
			this.windowOverlap[IndexCurrent] = 1;
			this.currentScan = new ImageScan(this.GetSession(), PanelSide.Both, this.logX1, this.logXN, this.logY1, this.logYN);
			for (int i = 0; i < 16; i++)
			{
				string name = "TCON_CD_ENABLE_" + i.ToString("X");
				this.currentScan.CdEnable[i] = (this.parameters.GetRegister("Touch Sensor", "TS", name, false) as RegisterField).GetValue();
			}
			for (int j = 0; j < 16; j++)
			{
				string name = "TCON_PS_ENABLE_" + j.ToString("X");
				this.currentScan.PsEnable[j] = (this.parameters.GetRegister("Touch Sensor", "TS", name, false) as RegisterField).GetValue();
				// Each PS_ENABLE value holds eight 2-bit fields, and field values 1, 2 and 3 add
				// 1, 2 and 4 bursts. Example: 0x001B has fields 3, 2, 1 and 0 from the low end,
				// which adds 7.
				for (int k = 0; k < 8; k++)
				{
					int field = this.currentScan.PsEnable[j] >> k * 2 & 3;
					if (field == 1)
					{
						this.burstNumber[IndexCurrent]++;
					}
					else if (field == 2)
					{
						this.burstNumber[IndexCurrent] += 2;
					}
					else if (field == 3)
					{
						this.burstNumber[IndexCurrent] += 4;
					}
				}
			}
			this.tsPprocCfg[IndexCurrent] = (this.parameters.GetRegister("Touch Sensor", "TS", "TCON_PPROC_CFG", false) as RegisterField).GetValue();
			this.psPprocCfg[IndexCurrent] = (this.parameters.GetRegister("Pen Sensor", "PS", "TCON_PPROC_CFG", false) as RegisterField).GetValue();
			for (int l = 0; l < 8; l++)
			{
				this.tsPprocWindow[IndexCurrent, l] = (this.parameters.GetRegister("Touch Sensor", "TS", "TCON_PPROC_WINDOW" + l.ToString(), false) as RegisterField).GetValue();
				// Only the low seven bits of each current window register are kept as its start.
				this.csWindowStart[IndexCurrent, l] = this.tsPprocWindow[IndexCurrent, l] & 127;
				this.psPprocWindow[IndexCurrent, l] = (this.parameters.GetRegister("Pen Sensor", "PS", "TCON_PPROC_WINDOW" + l.ToString(), false) as RegisterField).GetValue();
				this.cdWindowStart[IndexCurrent, l] = this.psPprocWindow[IndexCurrent, l] & 127;
			}
			// Depth is bits 12–14 plus one, so it ranges from 1 to 8. For example, 0x6xxx gives 7.
			this.windowDepth[IndexCurrent, MeasureCs] = ((this.tsPprocCfg[IndexCurrent] & 28672) >> 12) + 1;
			this.windowDepth[IndexCurrent, MeasureCd] = ((this.psPprocCfg[IndexCurrent] & 28672) >> 12) + 1;
			this.DistributeBursts(MeasureCs, IndexCurrent, ref this.csAccumulation);
			this.DistributeBursts(MeasureCd, IndexCurrent, ref this.cdAccumulation);
		}

		/// <summary>
		/// Builds a one-column text summary of the suggested layout: the ranges, the burst total,
		/// then each side's depth and each window's type, accumulation and span from start to
		/// start+15.
		/// </summary>
		private void BuildInfoTable()
		{
			DataTable dataTable = new DataTable();
			string[] row = new string[1];
			dataTable.Columns.Add("Info", typeof(string));
			row[0] = "CS = " + this.logX1.ToString() + " --> " + this.logXN.ToString();
			dataTable.Rows.Add(row);
			row[0] = "CD = " + this.logY1.ToString() + " --> " + this.logYN.ToString();
			dataTable.Rows.Add(row);
			row[0] = "Pen Burst Number = " + this.burstNumber[IndexSuggested].ToString();
			dataTable.Rows.Add(row);
			for (int i = 0; i < 2; i++)
			{
				string side = (i == MeasureCs) ? "CS" : "CD";
				ushort[,] windows = (i == MeasureCs) ? this.tsPprocWindow : this.psPprocWindow;
				int[,] windowStart = (i == MeasureCs) ? this.csWindowStart : this.cdWindowStart;
				int[,] accumulation = (i == MeasureCs) ? this.csAccumulation : this.cdAccumulation;
				row[0] = "[" + side + "] Pen Window Depth = " + this.windowDepth[IndexSuggested, i].ToString();
				dataTable.Rows.Add(row);
				for (int j = 0; j < this.windowDepth[IndexSuggested, i]; j++)
				{
					string typeName = "Diff1";
					// Bits 8–9 give the window type and match the endpointType values
					// ArrangeWindows writes. A value of 1 keeps the Diff1 default.
					int type = (windows[IndexSuggested, j] & 768) >> 8;
					if (type == 0)
					{
						typeName = "Diff1";
					}
					else if (3 == type)
					{
						typeName = "Single";
					}
					else if (2 == type)
					{
						typeName = "Diff8";
					}
					row[0] = string.Concat(new string[]
					{
						"[",
						side,
						"] W",
						j.ToString(),
						" = (",
						typeName,
						", Acc. ",
						accumulation[IndexSuggested, j].ToString(),
						")  ",
						windowStart[IndexSuggested, j].ToString(),
						" --> ",
						(windowStart[IndexSuggested, j] + 15).ToString()
					});
					dataTable.Rows.Add(row);
				}
			}
		}

		/// <summary>
		/// Rebuilds registerTable with hex current and suggested values. ApplySuggested writes back
		/// exactly the rows listed here. The row array can be reused because each Rows.Add copies
		/// its values into a new row.
		/// </summary>
		private void BuildRegisterTable()
		{
			this.registerTable = new DataTable();
			string[] row = new string[5];
			this.registerTable.Columns.Add("Group", typeof(string));
			this.registerTable.Columns.Add("SubGroup", typeof(string));
			this.registerTable.Columns.Add("Name", typeof(string));
			this.registerTable.Columns.Add("Current Value", typeof(string));
			this.registerTable.Columns.Add("Suggested Value", typeof(string));
			for (int i = 0; i < 16; i++)
			{
				// An enable register is listed when either scan has it nonzero. A register that
				// the suggestion clears still appears, with 0x0000.
				if (this.currentScan.CdEnable[i] != 0 || this.suggestedScan.CdEnable[i] != 0)
				{
					row[0] = "Touch Sensor";
					row[1] = "TS";
					row[2] = "TCON_CD_ENABLE_" + i.ToString("X");
					row[3] = "0x" + this.currentScan.CdEnable[i].ToString("X4");
					row[4] = "0x" + this.suggestedScan.CdEnable[i].ToString("X4");
					this.registerTable.Rows.Add(row);
				}
			}
			for (int j = 0; j < 16; j++)
			{
				if (this.currentScan.PsEnable[j] != 0 || this.suggestedScan.PsEnable[j] != 0)
				{
					row[0] = "Touch Sensor";
					row[1] = "TS";
					row[2] = "TCON_PS_ENABLE_" + j.ToString("X");
					row[3] = "0x" + this.currentScan.PsEnable[j].ToString("X4");
					row[4] = "0x" + this.suggestedScan.PsEnable[j].ToString("X4");
					this.registerTable.Rows.Add(row);
				}
			}
			row[0] = "Touch Sensor";
			row[1] = "TS";
			row[2] = "TCON_PPROC_CFG";
			row[3] = "0x" + this.tsPprocCfg[IndexCurrent].ToString("X4");
			row[4] = "0x" + this.tsPprocCfg[IndexSuggested].ToString("X4");
			this.registerTable.Rows.Add(row);
			// Window rows run to the larger of the two depths, so the extra registers of a deeper
			// current layout are listed too.
			for (int k = 0; k < Math.Max(this.windowDepth[IndexCurrent, MeasureCs], this.windowDepth[IndexSuggested, MeasureCs]); k++)
			{
				row[0] = "Touch Sensor";
				row[1] = "TS";
				row[2] = "TCON_PPROC_WINDOW" + k.ToString();
				row[3] = "0x" + this.tsPprocWindow[IndexCurrent, k].ToString("X4");
				row[4] = "0x" + this.tsPprocWindow[IndexSuggested, k].ToString("X4");
				this.registerTable.Rows.Add(row);
			}
			row[0] = "Pen Sensor";
			row[1] = "PS";
			row[2] = "TCON_PPROC_CFG";
			row[3] = "0x" + this.psPprocCfg[IndexCurrent].ToString("X4");
			row[4] = "0x" + this.psPprocCfg[IndexSuggested].ToString("X4");
			this.registerTable.Rows.Add(row);
			for (int l = 0; l < Math.Max(this.windowDepth[IndexCurrent, MeasureCd], this.windowDepth[IndexSuggested, MeasureCd]); l++)
			{
				row[0] = "Pen Sensor";
				row[1] = "PS";
				row[2] = "TCON_PPROC_WINDOW" + l.ToString();
				row[3] = "0x" + this.psPprocWindow[IndexCurrent, l].ToString("X4");
				row[4] = "0x" + this.psPprocWindow[IndexSuggested, l].ToString("X4");
				this.registerTable.Rows.Add(row);
			}
			this.BuildInfoTable();
		}

		/// <summary>
		/// Counts regular 16-line windows from start to end, stepping by 16 minus overlap, then
		/// adds two for the endpoints. Example: start 0, end 63, overlap 1 gives window ends at 15,
		/// 30, 45, 60 and 75, which is five windows, so 7 is returned.
		/// </summary>
		private int CountWindows(int start, int end, int overlap)
		{
			int count = 1;
			start += 15;
			while (start < end)
			{
				count++;
				start += 16 - overlap;
			}
			return count + 2;
		}

		/// <summary>
		/// Writes the suggested column of each table row as that register's hex string, then raises
		/// ConfigChanged once. Nothing happens when there is no session.
		/// </summary>
		private void ApplySuggested()
		{
			if (this.GetSession() != null)
			{
				for (int i = 0; i < this.registerTable.Rows.Count; i++)
				{
					bool changed = false;
					string group = this.registerTable.Rows[i][0].ToString();
					string subGroup = this.registerTable.Rows[i][1].ToString();
					string name = this.registerTable.Rows[i][2].ToString();
					string hex_s = this.registerTable.Rows[i][4].ToString();
					this.GetSession().Parameters.SetRegister(group, subGroup, name, hex_s, out changed);
				}
				AppEvents.ConfigChanged.Invoke(this, new ConfigChangedArgs(this.GetSession()));
			}
		}

		/// <summary>
		/// Ignores changes raised while FormLoad sets defaults, before the arrays and scans are
		/// filled.
		/// </summary>
		private void WindowOverlapChanged(object sender, EventArgs e)
		{
			if (!this.loaded)
			{
				return;
			}
			this.ComputeSuggested();
			this.BuildRegisterTable();
		}

		private void SetWindowsClick(object sender, EventArgs e)
		{
			this.ApplySuggested();
		}

		private void AllowOutRangeChanged(object sender, EventArgs e)
		{
			if (!this.loaded)
			{
				return;
			}
			this.ComputeSuggested();
			this.BuildRegisterTable();
		}

		private void PenBurstNumberChanged(object sender, EventArgs e)
		{
			if (!this.loaded)
			{
				return;
			}
			this.ComputeSuggested();
			this.BuildRegisterTable();
		}

		private void EndpointBurstTypeChanged(object sender, EventArgs e)
		{
			if (!this.loaded)
			{
				return;
			}
			this.ComputeSuggested();
			this.BuildRegisterTable();
		}

		/// <summary>
		/// The CS control is written first. If it returns 1 or 2, a message is shown and the CD
		/// control is not written.
		/// </summary>
		private void SetTimingClick(object sender, EventArgs e)
		{
			int result = this.acquisitionTimeCs.WriteRegisters();
			if (result == 1)
			{
				MessageBox.Show("Device is not ready", "Paremeters are not set", MessageBoxButtons.OK);
				return;
			}
			if (result == 2)
			{
				MessageBox.Show("Value is not valid", "Paremeters are not set", MessageBoxButtons.OK);
				return;
			}
			result = this.acquisitionTimeCd.WriteRegisters();
			if (result == 1)
			{
				MessageBox.Show("Device is not ready", "Paremeters are not set", MessageBoxButtons.OK);
				return;
			}
			if (result == 2)
			{
				MessageBox.Show("Value is not valid", "Paremeters are not set", MessageBoxButtons.OK);
				return;
			}
		}

		/// <summary>
		/// Rebinds with the DAQ clock computed in FormLoad. The timing itself is not recalculated.
		/// </summary>
		private void ReloadClick(object sender, EventArgs e)
		{
			this.acquisitionTimeCs.Bind(this.GetSession(), ActivePneAcquisitionTimeControl.TouchMode, this.timing.Daq.ClockMhz);
			this.acquisitionTimeCd.Bind(this.GetSession(), ActivePneAcquisitionTimeControl.PenMode, this.timing.Daq.ClockMhz);
		}

		/// <summary>
		/// Checking Ignore Warning turns timing checks off on both controls.
		/// </summary>
		private void IgnoreWarningChanged(object sender, EventArgs e)
		{
			this.acquisitionTimeCs.SetCheckTiming(!this.checkBoxIgnoreWarning.Checked);
			this.acquisitionTimeCd.SetCheckTiming(!this.checkBoxIgnoreWarning.Checked);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonSetWindows = new Button();
			this.checkBoxIgnoreWarning = new CheckBox();
			this.buttonReload = new Button();
			this.buttonSetTiming = new Button();
			this.labelDaqClock = new Label();
			this.labelEndpointMode = new Label();
			this.comboBoxEndpointBurstType = new ComboBox();
			this.labelPenBurstNumber = new Label();
			this.comboBoxPenBurstNumber = new ComboBox();
			this.checkBoxAllowOutRange = new CheckBox();
			this.labelWindowOverlap = new Label();
			this.comboBoxWindowOverlap = new ComboBox();
			this.groupBoxWindows = new GroupBox();
			this.groupBoxAcquisition = new GroupBox();
			this.acquisitionTimeCd = new ActivePneAcquisitionTimeControl();
			this.acquisitionTimeCs = new ActivePneAcquisitionTimeControl();
			this.groupBoxWindows.SuspendLayout();
			this.groupBoxAcquisition.SuspendLayout();
			base.SuspendLayout();
			this.buttonSetWindows.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.buttonSetWindows.Location = new System.Drawing.Point(290, 20);
			this.buttonSetWindows.Name = "button1";
			this.buttonSetWindows.Size = new System.Drawing.Size(85, 32);
			this.buttonSetWindows.TabIndex = 19;
			this.buttonSetWindows.Text = "Set";
			this.buttonSetWindows.UseVisualStyleBackColor = true;
			this.buttonSetWindows.Click += this.SetWindowsClick;
			this.checkBoxIgnoreWarning.AutoSize = true;
			this.checkBoxIgnoreWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.checkBoxIgnoreWarning.Location = new System.Drawing.Point(255, 473);
			this.checkBoxIgnoreWarning.Name = "checkBox_ignore_warning";
			this.checkBoxIgnoreWarning.Size = new System.Drawing.Size(137, 24);
			this.checkBoxIgnoreWarning.TabIndex = 12;
			this.checkBoxIgnoreWarning.Text = "Ignore Warning";
			this.checkBoxIgnoreWarning.UseVisualStyleBackColor = true;
			this.checkBoxIgnoreWarning.CheckedChanged += this.IgnoreWarningChanged;
			this.buttonReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.buttonReload.Location = new System.Drawing.Point(118, 468);
			this.buttonReload.Name = "button2";
			this.buttonReload.Size = new System.Drawing.Size(85, 32);
			this.buttonReload.TabIndex = 11;
			this.buttonReload.Text = "Reload";
			this.buttonReload.UseVisualStyleBackColor = true;
			this.buttonReload.Click += this.ReloadClick;
			this.buttonSetTiming.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.buttonSetTiming.Location = new System.Drawing.Point(16, 468);
			this.buttonSetTiming.Name = "button_set";
			this.buttonSetTiming.Size = new System.Drawing.Size(85, 32);
			this.buttonSetTiming.TabIndex = 10;
			this.buttonSetTiming.Text = "Set";
			this.buttonSetTiming.UseVisualStyleBackColor = true;
			this.buttonSetTiming.Click += this.SetTimingClick;
			this.labelDaqClock.AutoSize = true;
			this.labelDaqClock.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelDaqClock.Location = new System.Drawing.Point(12, 33);
			this.labelDaqClock.Name = "label_daq_clock";
			this.labelDaqClock.Size = new System.Drawing.Size(106, 20);
			this.labelDaqClock.TabIndex = 9;
			this.labelDaqClock.Text = "DAQ_CLOCK";
			this.labelEndpointMode.AutoSize = true;
			this.labelEndpointMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelEndpointMode.Location = new System.Drawing.Point(287, 48);
			this.labelEndpointMode.Name = "label3";
			this.labelEndpointMode.Size = new System.Drawing.Size(147, 16);
			this.labelEndpointMode.TabIndex = 18;
			this.labelEndpointMode.Text = "first / final window mode";
			this.labelEndpointMode.Visible = false;
			this.comboBoxEndpointBurstType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.comboBoxEndpointBurstType.FormattingEnabled = true;
			this.comboBoxEndpointBurstType.Items.AddRange(new object[]
			{
				"Single Mode",
				"Diff 8"
			});
			this.comboBoxEndpointBurstType.Location = new System.Drawing.Point(457, 46);
			this.comboBoxEndpointBurstType.Name = "comboBox_endpoint_burst_type";
			this.comboBoxEndpointBurstType.Size = new System.Drawing.Size(84, 24);
			this.comboBoxEndpointBurstType.TabIndex = 20;
			this.comboBoxEndpointBurstType.Visible = false;
			this.comboBoxEndpointBurstType.SelectedIndexChanged += this.EndpointBurstTypeChanged;
			this.labelPenBurstNumber.AutoSize = true;
			this.labelPenBurstNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelPenBurstNumber.Location = new System.Drawing.Point(13, 28);
			this.labelPenBurstNumber.Name = "label1";
			this.labelPenBurstNumber.Size = new System.Drawing.Size(111, 16);
			this.labelPenBurstNumber.TabIndex = 17;
			this.labelPenBurstNumber.Text = "pen burst number";
			this.comboBoxPenBurstNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.comboBoxPenBurstNumber.FormattingEnabled = true;
			this.comboBoxPenBurstNumber.Items.AddRange(new object[]
			{
				"32",
				"36",
				"40",
				"44",
				"48",
				"52",
				"56",
				"60",
				"64",
				"68",
				"72",
				"76",
				"80",
				"84",
				"88",
				"92",
				"96"
			});
			this.comboBoxPenBurstNumber.Location = new System.Drawing.Point(183, 26);
			this.comboBoxPenBurstNumber.Name = "comboBox_pen_burst_number";
			this.comboBoxPenBurstNumber.Size = new System.Drawing.Size(84, 24);
			this.comboBoxPenBurstNumber.TabIndex = 21;
			this.comboBoxPenBurstNumber.SelectedIndexChanged += this.PenBurstNumberChanged;
			this.checkBoxAllowOutRange.AutoSize = true;
			this.checkBoxAllowOutRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.checkBoxAllowOutRange.Location = new System.Drawing.Point(290, 76);
			this.checkBoxAllowOutRange.Name = "checkBox_allow_out_range";
			this.checkBoxAllowOutRange.Size = new System.Drawing.Size(179, 20);
			this.checkBoxAllowOutRange.TabIndex = 22;
			this.checkBoxAllowOutRange.Text = "Allow window out of range";
			this.checkBoxAllowOutRange.UseVisualStyleBackColor = true;
			this.checkBoxAllowOutRange.Visible = false;
			this.checkBoxAllowOutRange.CheckedChanged += this.AllowOutRangeChanged;
			this.labelWindowOverlap.AutoSize = true;
			this.labelWindowOverlap.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelWindowOverlap.Location = new System.Drawing.Point(13, 70);
			this.labelWindowOverlap.Name = "label2";
			this.labelWindowOverlap.Size = new System.Drawing.Size(140, 16);
			this.labelWindowOverlap.TabIndex = 24;
			this.labelWindowOverlap.Text = "window overlap length";
			this.comboBoxWindowOverlap.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.comboBoxWindowOverlap.FormattingEnabled = true;
			this.comboBoxWindowOverlap.Items.AddRange(new object[]
			{
				"1",
				"4"
			});
			this.comboBoxWindowOverlap.Location = new System.Drawing.Point(183, 66);
			this.comboBoxWindowOverlap.Name = "comboBox_n_window_overlap";
			this.comboBoxWindowOverlap.Size = new System.Drawing.Size(84, 24);
			this.comboBoxWindowOverlap.TabIndex = 25;
			this.comboBoxWindowOverlap.SelectedIndexChanged += this.WindowOverlapChanged;
			this.groupBoxWindows.Controls.Add(this.buttonSetWindows);
			this.groupBoxWindows.Controls.Add(this.comboBoxPenBurstNumber);
			this.groupBoxWindows.Controls.Add(this.labelPenBurstNumber);
			this.groupBoxWindows.Controls.Add(this.checkBoxAllowOutRange);
			this.groupBoxWindows.Controls.Add(this.comboBoxEndpointBurstType);
			this.groupBoxWindows.Controls.Add(this.comboBoxWindowOverlap);
			this.groupBoxWindows.Controls.Add(this.labelWindowOverlap);
			this.groupBoxWindows.Controls.Add(this.labelEndpointMode);
			this.groupBoxWindows.Location = new System.Drawing.Point(5, 12);
			this.groupBoxWindows.Name = "groupBox1";
			this.groupBoxWindows.Size = new System.Drawing.Size(581, 101);
			this.groupBoxWindows.TabIndex = 26;
			this.groupBoxWindows.TabStop = false;
			this.groupBoxWindows.Text = "Windows Adjustment";
			this.groupBoxAcquisition.Controls.Add(this.buttonReload);
			this.groupBoxAcquisition.Controls.Add(this.labelDaqClock);
			this.groupBoxAcquisition.Controls.Add(this.buttonSetTiming);
			this.groupBoxAcquisition.Controls.Add(this.checkBoxIgnoreWarning);
			this.groupBoxAcquisition.Controls.Add(this.acquisitionTimeCd);
			this.groupBoxAcquisition.Controls.Add(this.acquisitionTimeCs);
			this.groupBoxAcquisition.Location = new System.Drawing.Point(5, 123);
			this.groupBoxAcquisition.Name = "groupBox2";
			this.groupBoxAcquisition.Size = new System.Drawing.Size(582, 507);
			this.groupBoxAcquisition.TabIndex = 27;
			this.groupBoxAcquisition.TabStop = false;
			this.groupBoxAcquisition.Text = "Acquisition Time Adjustment";
			this.acquisitionTimeCd.Location = new System.Drawing.Point(6, 262);
			this.acquisitionTimeCd.Name = "userControlActivePneAcqusitionTime_cd";
			this.acquisitionTimeCd.Size = new System.Drawing.Size(575, 200);
			this.acquisitionTimeCd.TabIndex = 14;
			this.acquisitionTimeCs.Location = new System.Drawing.Point(6, 56);
			this.acquisitionTimeCs.Name = "userControlActivePneAcqusitionTime_cs";
			this.acquisitionTimeCs.Size = new System.Drawing.Size(575, 200);
			this.acquisitionTimeCs.TabIndex = 13;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(591, 634);
			base.Controls.Add(this.groupBoxAcquisition);
			base.Controls.Add(this.groupBoxWindows);
			base.Name = "FormActivePenWindowArrange";
			this.Text = "Active Pen Window and Acquisition Time Adjustment";
			base.Load += this.FormLoad;
			this.groupBoxWindows.ResumeLayout(false);
			this.groupBoxWindows.PerformLayout();
			this.groupBoxAcquisition.ResumeLayout(false);
			this.groupBoxAcquisition.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// First index of the paired arrays: 0 holds device values and 1 holds suggested values.
		/// </summary>
		private const int IndexCurrent = 0;

		private const int IndexSuggested = 1;

		/// <summary>
		/// Side index: CS pairs with the logical X range and the TS registers, and CD pairs with Y
		/// and the PS registers.
		/// </summary>
		private const int MeasureCs = 0;

		private const int MeasureCd = 1;

		private DeviceParameters parameters;

		private int[] windowOverlap = new int[2];

		private int[,] windowDepth = new int[2, 2];

		private int[] burstNumber = new int[2];

		private int logX1;

		private int logXN;

		private int logY1;

		private int logYN;

		/// <summary>
		/// Offset into suggestedScan.PsEnable where the pen scan's entries begin.
		/// </summary>
		private int cdEnableCount;

		/// <summary>
		/// Eight window slots per index, shared by ArrangeWindows, LoadCurrent and both table
		/// builders.
		/// </summary>
		private int[,] csWindowStart = new int[2, 8];

		private int[,] cdWindowStart = new int[2, 8];

		private int[,] csAccumulation = new int[2, 8];

		private int[,] cdAccumulation = new int[2, 8];

		/// <summary>
		/// Set once FormLoad has filled both indexes, and checked by every option handler.
		/// </summary>
		private bool loaded;

		private bool supported;

		private ImageScan currentScan;

		private ImageScan suggestedScan;

		/// <summary>
		/// Touch-sensor and pen-sensor TCON_PPROC_CFG values, current then suggested.
		/// </summary>
		private ushort[] tsPprocCfg = new ushort[2];

		private ushort[,] tsPprocWindow = new ushort[2, 8];

		private ushort[] psPprocCfg = new ushort[2];

		private ushort[,] psPprocWindow = new ushort[2, 8];

		private DataTable registerTable = new DataTable();

		private DeviceConnection session;

		private TimingConfig timingConfig = new TimingConfig();

		private TimingResult timing;

		private IContainer components;

		private Button buttonSetWindows;

		private Label labelDaqClock;

		private CheckBox checkBoxIgnoreWarning;

		private Button buttonReload;

		private Button buttonSetTiming;

		private ActivePneAcquisitionTimeControl acquisitionTimeCd;

		private ActivePneAcquisitionTimeControl acquisitionTimeCs;

		private ComboBox comboBoxWindowOverlap;

		private Label labelWindowOverlap;

		private CheckBox checkBoxAllowOutRange;

		private ComboBox comboBoxPenBurstNumber;

		private Label labelPenBurstNumber;

		private ComboBox comboBoxEndpointBurstType;

		private Label labelEndpointMode;

		private GroupBox groupBoxWindows;

		private GroupBox groupBoxAcquisition;
	}
}
