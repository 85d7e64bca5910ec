// Stand-in for the touch controller and its device-access library (see README, "Stand-ins").
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;

using Measurements;

namespace A
{
	/// <summary>
	/// The simulated controller chip, set up from a description file of "key = value" lines
	/// (stubs/controller.txt tells the keys). It keeps a flash array, a sparse chip memory, the
	/// parameter RAM and the applied parameter image, a mode stack, and computes raw frames from
	/// a panel model fed by the applied parameters.
	/// </summary>
	internal class SimulatedController
	{
		private const int SectorSize = 0x1000;

		private List<KeyValuePair<string, string>> entries = new List<KeyValuePair<string, string>>();

		private Dictionary<uint, byte> memory = new Dictionary<uint, byte>();

		private DeviceParameters map;

		private DeviceParameters applied;

		private byte[] ram;

		private int frameCounter;

		private Stopwatch clock = Stopwatch.StartNew();

		private long acquisitionStart = -1;

		private long busyUntil;

		private double captureSpread;

		private double captureLevel;

		private int frameRequests;

		public SimulatedController(string path)
		{
			foreach (string raw in File.ReadAllLines(path))
			{
				string line = raw.Split('#')[0].Trim();
				int equals = line.IndexOf('=');
				if (equals > 0)
				{
					// The key word is case-insensitive, its argument (an address or a parameter name) is not.
					string[] key = line.Substring(0, equals).Trim().Split(new char[] { ' ' }, 2);
					key[0] = key[0].ToLowerInvariant();
					this.entries.Add(new KeyValuePair<string, string>(string.Join(" ", key), line.Substring(equals + 1).Trim()));
				}
			}
			this.Transport = this.Get("transport", "none");
			this.Columns = (int)this.Number("columns", 64);
			this.Rows = (int)this.Number("rows", 45);
			this.State = this.Get("state", "normal") == "boot" ? DeviceState.Boot : DeviceState.Normal;
			this.Flash = new byte[this.Number("flash_size", 0x80000)];
			for (int i = 0; i < this.Flash.Length; i++)
			{
				this.Flash[i] = 0xFF;
			}
			this.Sections = new uint[7];
			string[] names = { "fastboot", "library", "firmware", "parameter", "ate", "fw", "pmap" };
			for (int i = 0; i < names.Length; i++)
			{
				this.Sections[i] = (uint)this.Number("section." + names[i], 0);
			}
			List<string> lines = ParameterMap.Lines(this.Columns, this.Rows);
			StringBuilder mapText = new StringBuilder();
			foreach (string line in lines)
			{
				mapText.Append(line.Substring(0, line.LastIndexOf('|')) + "\n");
			}
			byte[] mapBytes = Encoding.ASCII.GetBytes(mapText.ToString());
			this.PMapChecksum = (ushort)DeviceConnection.GetChecksum(0, mapBytes, 0, mapBytes.Length);
			this.map = new DeviceParameters(this.PMapChecksum);
			foreach (string line in lines)
			{
				string[] field = line.Split('|');
				ParameterItem item = ParameterItem.Create(field[0], field[1], field[2], field[3]);
				this.Parse(item, field[4]);
				this.map.Add(item);
			}
			foreach (KeyValuePair<string, string> entry in this.entries)
			{
				string[] key = entry.Key.Split(new char[] { ' ' }, 2);
				if (key[0] == "param")
				{
					string[] parts = key[1].Split('/');
					ParameterItem item = parts.Length == 3 ? this.map.GetRegister(parts[0], parts[1], parts[2], false) : this.map.Find(key[1], false);
					this.Parse(item, entry.Value);
				}
				else if (key[0] == "flash" || key[0] == "memory")
				{
					long address;
					ParameterItem.ParseNumber(key[1], true, out address);
					string[] bytes = entry.Value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					for (int i = 0; i < bytes.Length; i++)
					{
						long value;
						ParameterItem.ParseNumber(bytes[i], true, out value);
						if (key[0] == "flash")
						{
							this.Flash[address + i] = (byte)value;
						}
						else
						{
							this.memory[(uint)address + (uint)i] = (byte)value;
						}
					}
				}
			}
			this.ram = this.map.GetImage();
			this.StoreParameters(true);
			this.applied = new DeviceParameters(this.map);
			this.Commands = new CommandTable();
			if (this.Get("mode", "normal") == "test")
			{
				this.Modes.Add(this.Commands.TestMode1());
			}
		}

		public string Transport { get; private set; }

		public bool Attached
		{
			get { return this.Transport != "none"; }
		}

		public int Columns { get; private set; }

		public int Rows { get; private set; }

		public DeviceState State { get; private set; }

		public byte[] Flash { get; private set; }

		/// <summary>
		/// Fastboot, Library, Firmware, Parameter, ATE FW, Fw, PMap.
		/// </summary>
		public uint[] Sections { get; private set; }

		public ushort PMapChecksum { get; private set; }

		public int ConfigSize
		{
			get { return this.ram.Length; }
		}

		public CommandTable Commands { get; private set; }

		public List<DeviceHandle> Modes = new List<DeviceHandle>();

		public bool Open;

		/// <summary>
		/// Throws unless the connection is open.
		/// </summary>
		public void CheckOpen()
		{
			if (!this.Open)
			{
				throw new IOException("Device not open");
			}
		}

		public bool Halted;

		public ScanMode FrameType = ScanMode.CDC;

		/// <summary>
		/// The contacts on the panel now (id, panel position 0..32767), kept by the touch script replay.
		/// </summary>
		public Dictionary<int, PointF> Contacts = new Dictionary<int, PointF>();

		public string Get(string key, string fallback)
		{
			string value = fallback;
			foreach (KeyValuePair<string, string> entry in this.entries)
			{
				if (entry.Key == key)
				{
					value = entry.Value;
				}
			}
			return value;
		}

		public long Number(string key, long fallback)
		{
			long value;
			return ParameterItem.ParseNumber(this.Get(key, fallback.ToString()), false, out value) ? value : fallback;
		}

		public double Real(string key, double fallback)
		{
			return double.Parse(this.Get(key, fallback.ToString(System.Globalization.CultureInfo.InvariantCulture)), System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Lines of a script kind (touch, pen), in file order.
		/// </summary>
		public List<string> Script(string key)
		{
			return this.entries.FindAll(entry => entry.Key == key).ConvertAll(entry => entry.Value);
		}

		private void Parse(ParameterItem item, string text)
		{
			if (item == null || !item.Parse(text))
			{
				throw new FormatException("Bad parameter value in the controller description: " + text);
			}
		}

		/// <summary>
		/// A host copy of the parameter map, values not yet read.
		/// </summary>
		public DeviceParameters NewParameters()
		{
			return new DeviceParameters(this.map);
		}

		public DeviceHandle Mode
		{
			get { return this.Modes.Count > 0 ? this.Modes[this.Modes.Count - 1] : this.Commands.Normal; }
		}

		public byte[] Ram
		{
			get { return (byte[])this.ram.Clone(); }
			set
			{
				if (value.Length != this.ram.Length)
				{
					throw new ArgumentException("Parameter image of " + value.Length + " bytes, expected " + this.ram.Length);
				}
				this.ram = (byte[])value.Clone();
			}
		}

		/// <summary>
		/// Reconfigures the chip from its parameter RAM.
		/// </summary>
		public void Apply()
		{
			this.applied.SetImage(this.ram);
		}

		public long Applied(string name)
		{
			return this.applied.FindRegister(name, true).GetValue();
		}

		/// <summary>
		/// Stores the parameter RAM into the parameter section: length, checksum, image.
		/// </summary>
		public void StoreParameters(bool factory)
		{
			byte[] block = new byte[this.ram.Length + 4];
			BitConverter.GetBytes((ushort)this.ram.Length).CopyTo(block, 0);
			BitConverter.GetBytes((ushort)DeviceConnection.GetChecksum(0, this.ram, 0, this.ram.Length)).CopyTo(block, 2);
			this.ram.CopyTo(block, 4);
			this.Erase(this.Sections[3], block.Length);
			this.Write(this.Sections[3], block, 0, block.Length, factory);
		}

		/// <summary>
		/// Loads the parameter RAM from the parameter section; false when no valid parameters are stored.
		/// </summary>
		public bool LoadParameters()
		{
			int address = (int)this.Sections[3];
			int length = BitConverter.ToUInt16(this.Flash, address);
			if (length != this.ram.Length || BitConverter.ToUInt16(this.Flash, address + 2) != DeviceConnection.GetChecksum(0, this.Flash, address + 4, length))
			{
				return false;
			}
			Array.Copy(this.Flash, address + 4, this.ram, 0, length);
			return true;
		}

		/// <summary>
		/// Reboot: modes cleared, firmware running, parameters from flash (defaults when none).
		/// </summary>
		public void Reboot()
		{
			this.Modes.Clear();
			this.Halted = false;
			this.Open = false;
			if (!this.LoadParameters())
			{
				this.ram = this.map.GetImage();
			}
			this.Apply();
		}

		public void Erase(uint address, int length)
		{
			uint start = address / SectorSize * SectorSize;
			for (uint i = start; i < address + length && i < this.Flash.Length; i++)
			{
				this.Flash[i] = 0xFF;
			}
		}

		/// <summary>
		/// Programs bytes (a write only clears bits). A flash described as "fault.flash = nokeep"
		/// keeps nothing of what the host writes.
		/// </summary>
		public void Write(uint address, byte[] data, int offset, int length, bool factory)
		{
			if (!factory && this.Get("fault.flash", "none") == "nokeep")
			{
				return;
			}
			for (int i = 0; i < length; i++)
			{
				this.Flash[address + i] &= data[offset + i];
			}
		}

		public byte ReadMemory(uint address)
		{
			byte value;
			return this.memory.TryGetValue(address, out value) ? value : (byte)0;
		}

		/// <summary>
		/// One raw frame computed from the applied parameters: base level x integration time x boost
		/// x CSA gain inside the panel window, a low level outside, plus seeded noise, clipped at 4095.
		/// Each contact adds panel.touch (same scale) to the window cells under it, falling linearly
		/// to nothing at 2 cells from its position (panel 0..32767 spans the window).
		/// An open channel (fault.open.cd/cs: rows/columns) reads the low level; a channel shorted to
		/// the next one (fault.short.cd/cs) reads, as that one does, the sum of the two.
		/// </summary>
		public ushort[] Frame()
		{
			double frequency = this.Applied("AFE_FREQ_10");
			frequency = frequency > 100 ? frequency / 100 : frequency / 10;
			long daq = this.Applied("TCON_DAQ_CONFIG");
			double time = Math.Max(0, 32 - (((daq >> 8) & 0x1F) + 1) - ((daq >> 4) & 7)) / frequency;
			double boost = this.Applied("ENABLE_BOOSTHV") != 0 ? this.Applied("VCD_VOLT") / 16.0 : 0.5;
			double gain = (((this.Applied("TCON_CSA_CTRL0") >> 8) & 0x1F) + 1) / 32.0;
			double scale = time / 14 * boost * gain;
			int[] window = Array.ConvertAll(this.Get("panel.window", "0 " + (this.Columns - 1) + " 0 " + (this.Rows - 1)).Split(' '), int.Parse);
			double level = this.Real("panel.level", 4000);
			double dark = this.Real("panel.dark", 40);
			double noise = this.Real("panel.noise", 1.5);
			double touch = this.Real("panel.touch", 0);
			Random random = new Random((int)this.Number("panel.seed", 1) * 7919 + this.frameCounter++);
			int[] openCd = this.Channels("fault.open.cd");
			int[] openCs = this.Channels("fault.open.cs");
			ushort[] frame = new ushort[this.Columns * this.Rows];
			for (int y = 0; y < this.Rows; y++)
			{
				for (int x = 0; x < this.Columns; x++)
				{
					bool lit = x >= window[0] && x <= window[1] && y >= window[2] && y <= window[3] && Array.IndexOf(openCd, y) < 0 && Array.IndexOf(openCs, x) < 0;
					double value = lit ? level * (0.9 + 0.2 * ((x * 7 + y * 13) % 17) / 16) * scale : dark;
					foreach (PointF contact in this.Contacts.Values)
					{
						double column = window[0] + contact.X / 32767 * (window[1] - window[0]);
						double row = window[2] + contact.Y / 32767 * (window[3] - window[2]);
						value += lit ? touch * scale * Math.Max(0, 1 - Math.Sqrt((x - column) * (x - column) + (y - row) * (y - row)) / 2) : 0;
					}
					value += noise * Math.Sqrt(-2 * Math.Log(1 - random.NextDouble())) * Math.Cos(2 * Math.PI * random.NextDouble());
					frame[y * this.Columns + x] = (ushort)Math.Max(0, Math.Min(4095, Math.Round(value)));
				}
			}
			foreach (int y in this.Channels("fault.short.cd"))
			{
				for (int x = 0; x < this.Columns; x++)
				{
					Short(frame, y * this.Columns + x, (y + 1) * this.Columns + x);
				}
			}
			foreach (int x in this.Channels("fault.short.cs"))
			{
				for (int y = 0; y < this.Rows; y++)
				{
					Short(frame, y * this.Columns + x, y * this.Columns + x + 1);
				}
			}
			return frame;
		}

		private static void Short(ushort[] frame, int cell, int other)
		{
			frame[cell] = frame[other] = (ushort)Math.Min(4095, frame[cell] + frame[other]);
		}

		private int[] Channels(string key)
		{
			return Array.ConvertAll(this.Get(key, string.Empty).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
		}

		/// <summary>
		/// A frame request is dropped (fault.frames: the first n requests return nothing).
		/// </summary>
		public bool DropFrame()
		{
			return this.frameRequests++ < this.Number("fault.frames", 0);
		}

		public byte[] FrameBytes()
		{
			ushort[] frame = this.Frame();
			byte[] data = new byte[frame.Length * 2];
			Buffer.BlockCopy(frame, 0, data, 0, data.Length);
			return data;
		}

		public void StartAcquisition()
		{
			this.acquisitionStart = this.clock.ElapsedMilliseconds;
		}

		public bool AcquisitionReady
		{
			get { return this.acquisitionStart >= 0 && this.clock.ElapsedMilliseconds - this.acquisitionStart >= 5; }
		}

		public void StartCapture()
		{
			this.busyUntil = this.clock.ElapsedMilliseconds + 10;
		}

		public bool Busy
		{
			get { return this.clock.ElapsedMilliseconds < this.busyUntil; }
		}

		/// <summary>
		/// Multi-point capture: the mean of the per-cell minimum and the mean per-cell spread of n frames.
		/// </summary>
		public void Capture(int count)
		{
			FrameCollection frames = new FrameCollection(count);
			for (int i = 0; i < Math.Max(1, count); i++)
			{
				frames.Append(new FrameData(this.Columns, 0, this.Columns - 1, 0, this.Rows - 1, this.FrameBytes()));
			}
			this.captureLevel = new FrameStatistics(frames.Minimum()).AvgMin;
			this.captureSpread = new FrameStatistics(frames.Deviation()).AvgMin;
		}

		public void CaptureResult(out double spread, out double level)
		{
			spread = this.captureSpread;
			level = this.captureLevel;
		}
	}
}
