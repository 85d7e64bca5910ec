// Stand-in for the touch controller and its device-access library (see README, "Stand-ins").
using System;
using System.IO;

namespace A
{
	/// <summary>
	/// Chip state: normal (firmware running) or boot (no parameters).
	/// </summary>
	public enum DeviceState
	{
		Normal,
		Boot,
	}

	/// <summary>
	/// Touch mode (SEL, FIX) and the frame-type value of CDC frames.
	/// </summary>
	public enum PanelMode
	{
		SEL,
		FIX,
		CDC,
	}

	public enum ScanMode
	{
		CDC = PanelMode.CDC,
	}

	/// <summary>
	/// The flip of DeviceConnection.Flip: horizontal or vertical.
	/// </summary>
	public enum ReadCommand
	{
		Horizontal,
		Vertical,
	}

	/// <summary>
	/// The rotation of DeviceConnection.Rotate: right or left.
	/// </summary>
	public enum WriteCommand
	{
		Right,
		Left,
	}

	/// <summary>
	/// A device mode; compared by identity.
	/// </summary>
	public class DeviceHandle
	{
		private string name;

		internal DeviceHandle(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return this.name;
		}
	}

	/// <summary>
	/// The device modes the host can push.
	/// </summary>
	public class CommandTable
	{
		private DeviceHandle test1 = new DeviceHandle("Test 1");

		private DeviceHandle test2 = new DeviceHandle("Test 2");

		private DeviceHandle test3 = new DeviceHandle("Test 3");

		internal CommandTable()
		{
			this.Normal = new DeviceHandle("Normal");
			this.ActiveChipRegAdd = new DeviceHandle("Register access");
			this.MpPageAdd = new DeviceHandle("Multi-point capture");
			this.MpPageDefault = new DeviceHandle("Single-point capture");
		}

		internal DeviceHandle Normal { get; private set; }

		public DeviceHandle ActiveChipRegAdd { get; private set; }

		public DeviceHandle MpPageAdd { get; private set; }

		public DeviceHandle MpPageDefault { get; private set; }

		/// <summary>
		/// Test modes: a chip left in one must be rebooted.
		/// </summary>
		public DeviceHandle TestMode1()
		{
			return this.test1;
		}

		public DeviceHandle TestMode2()
		{
			return this.test2;
		}

		public DeviceHandle TestMode3()
		{
			return this.test3;
		}
	}

	/// <summary>
	/// Flash section addresses, read by DeviceConnection.ReadSections().
	/// </summary>
	public class FlashLayout
	{
		/// <summary>Fastboot</summary>
		public uint FastbootAddr;

		/// <summary>Library</summary>
		public uint LibraryAddr;

		/// <summary>Firmware</summary>
		public uint FirmwareAddr;

		/// <summary>Parameter</summary>
		public uint ParameterAddr;

		/// <summary>ATE firmware</summary>
		public uint AteFwAddr;

		/// <summary>Fw (firmware section)</summary>
		public uint FwAddr;

		/// <summary>PMap (firmware section)</summary>
		public uint PMapAddr;

		/// <summary>
		/// Where new firmware is written.
		/// </summary>
		public int BlockAddr
		{
			get { return (int)this.FirmwareAddr; }
		}

		/// <summary>
		/// Start of the EEPROM block (the stored parameters).
		/// </summary>
		public int EepromAddr
		{
			get { return (int)this.ParameterAddr; }
		}
	}

	public class FrameTypeEntry
	{
		internal FrameTypeEntry(PanelMode value)
		{
			this.Value = value;
		}

		public PanelMode Value { get; private set; }
	}

	public class FrameTypeTable
	{
		private FrameTypeEntry cdc = new FrameTypeEntry(PanelMode.CDC);

		public FrameTypeEntry CDC
		{
			get { return this.cdc; }
		}
	}

	/// <summary>
	/// What the library tells of the attached device.
	/// </summary>
	public class DeviceNotice
	{
		private int flashSize;

		private DeviceNotice(int flashSize)
		{
			this.flashSize = flashSize;
		}

		public static DeviceNotice Current()
		{
			return new DeviceNotice(DeviceConnection.Current().Chip.Flash.Length);
		}

		public int FlashSize()
		{
			return this.flashSize;
		}
	}

	/// <summary>
	/// Chip-level operations of the connection (parameter RAM, memory, acquisition).
	/// </summary>
	public class ChipInterface
	{
		private SimulatedController chip;

		internal ChipInterface(SimulatedController chip)
		{
			this.chip = chip;
		}

		/// <summary>
		/// A chip is attached (asked before and after the connection is opened).
		/// </summary>
		public bool IsAttached()
		{
			return this.chip.Attached;
		}

		public DeviceState GetState()
		{
			return this.chip.State;
		}

		/// <summary>
		/// Live: open and the firmware running with its parameters.
		/// </summary>
		public bool IsLive()
		{
			return this.chip.Open && this.chip.State == DeviceState.Normal;
		}

		/// <summary>
		/// Writes a parameter image to the chip's parameter RAM.
		/// </summary>
		public void WriteParametersToRam(byte[] image)
		{
			lock (this.chip)
			{
				this.chip.CheckOpen();
				this.chip.Ram = image;
			}
		}

		/// <summary>
		/// Reconfigures the chip from its parameter RAM.
		/// </summary>
		public void Reconfigure()
		{
			lock (this.chip)
			{
				this.chip.CheckOpen();
				this.chip.Apply();
			}
		}

		/// <summary>
		/// Saves the parameter RAM to flash.
		/// </summary>
		public void SaveParametersToFlash()
		{
			lock (this.chip)
			{
				this.chip.CheckOpen();
				this.chip.StoreParameters(false);
			}
		}

		/// <summary>
		/// Loads the parameter RAM from flash.
		/// </summary>
		public void LoadParametersFromFlash()
		{
			lock (this.chip)
			{
				this.chip.CheckOpen();
				if (!this.chip.LoadParameters())
				{
					throw new InvalidDataException("No valid parameters in flash");
				}
			}
		}

		/// <summary>
		/// Reads chip memory.
		/// </summary>
		public bool ReadMemory(uint address, byte[] buffer, int offset, int length)
		{
			if (!this.chip.Open)
			{
				return false;
			}
			for (int i = 0; i < length; i++)
			{
				buffer[offset + i] = this.chip.ReadMemory(address + (uint)i);
			}
			return true;
		}

		/// <summary>
		/// Starts one acquisition.
		/// </summary>
		public void StartAcquisition()
		{
			this.chip.StartAcquisition();
		}

		public void GetAcquisitionReady(out bool ready)
		{
			ready = this.chip.Open && this.chip.AcquisitionReady;
		}

		/// <summary>
		/// Re-baselines: the chip reloads its applied configuration.
		/// </summary>
		public void Rebaseline()
		{
			this.Reconfigure();
		}

		public void StartCapture()
		{
			this.chip.CheckOpen();
			this.chip.StartCapture();
		}

		/// <summary>
		/// Bits 4-7 are set while a capture is running.
		/// </summary>
		public uint ReadStatus()
		{
			return this.chip.Busy ? 0x10u : 0u;
		}

		public void Capture(int frames)
		{
			lock (this.chip)
			{
				this.chip.CheckOpen();
				this.chip.Capture(frames);
			}
		}

		public void ReadRxMp(out double mpRxOff, out double cdc)
		{
			this.chip.CaptureResult(out mpRxOff, out cdc);
		}
	}
}
