/*
 * Opens a device connection on a background worker, retrying up to ten times, and reports the
 * outcome through e.Result as a DeviceOpenResult. Each attempt first opens the device and logs its
 * identity. It then switches an attached chip into the ActiveChipRegAdd mode, reads its section
 * table and, for a live chip in Normal state, reads its parameters. Exceptions from both phases
 * are gathered into one text buffer and printed once. A chip found in one of three test modes ends
 * the work at once with a result that asks for a reboot.
 */
namespace App.Calibration2
{
	internal class DeviceOpenWorker : global::ActivePen.CorrectionEditor.BackgroundWorkerTask
	{
		/// <summary>
		/// The connection every step acts on; it is set once, by the constructor.
		/// </summary>
		private global::A.DeviceConnection device;

		public DeviceOpenWorker(global::A.DeviceConnection device)
		{
			this.device = device;
		}

		/// <summary>
		/// Results come back only through e.Result: success, reboot required, or failure after ten
		/// attempts. Exceptions raised inside either try block are caught and logged instead of
		/// being passed on.
		/// </summary>
		public override void DoWork(global::System.ComponentModel.BackgroundWorker worker, global::System.ComponentModel.DoWorkEventArgs e)
		{
			// Holds the exception messages from every attempt, so they are printed together when
			// an attempt succeeds or after the loop ends.
			global::System.Text.StringBuilder errors = new global::System.Text.StringBuilder();
			for (int i = 0; i < 10; i++)
			{
				try
				{
					// The test-mode check runs before Open, and only for an attached chip. A match
					// returns at once without retrying, because the result tells the caller to
					// reboot.
					if (this.device.ChipProperty.IsAttached())
					{
						global::A.DeviceHandle handle = this.device.GetMode();
						if (handle == this.device.Commands.TestMode1() || handle == this.device.Commands.TestMode2() || handle == this.device.Commands.TestMode3())
						{
							e.Result = new DeviceOpenResult(this.device, false, "Reboot from test mode", true);
							return;
						}
					}
					this.device.Open();
					// Identity is read and printed only when the chip reports Normal or Boot
					// state; in other states the attempt goes straight to the second phase.
					if (this.device.ChipProperty.GetState() == global::A.DeviceState.Normal || this.device.ChipProperty.GetState() == global::A.DeviceState.Boot)
					{
						this.device.ReadIdentity();
						// Only USB and I2C connections print a bus identifier, and other
						// connection types go straight to the firmware lines. Vendor and product
						// IDs print as four hex digits, the I2C address as two.
						if (this.device is global::c.UsbDevice)
						{
							global::c.UsbDevice usbDevice = this.device as global::c.UsbDevice;
							global::BriteFen.Program.OutputMessage("$ USB VID = 0x" + usbDevice.GetVendorId().ToString("X4") + ", PID = 0x" + usbDevice.GetProductId().ToString("X4") + global::System.Environment.NewLine);
						}
						else if (this.device is global::c.I2cDevice)
						{
							global::c.I2cDevice i2cDevice = this.device as global::c.I2cDevice;
							global::BriteFen.Program.OutputMessage("$ I2C address = 0x" + i2cDevice.GetI2cAddress().ToString("X2") + global::System.Environment.NewLine);
						}
						global::BriteFen.Program.OutputMessage("$ Firmware version = 0x" + this.device.GetFirmwareId().ToString("X8") + global::System.Environment.NewLine);
						global::BriteFen.Program.OutputMessage("$ Firmware revision = " + this.device.GetFirmwareRevision().ToString() + global::System.Environment.NewLine);
						global::BriteFen.Program.OutputMessage("$ Config size = " + this.device.GetConfigSize().ToString() + global::System.Environment.NewLine);
						global::BriteFen.Program.OutputMessage("$ PMap checksum = 0x" + this.device.GetPMapChecksum().ToString("X4") + global::System.Environment.NewLine);
					}
				}
				catch (global::System.Exception ex)
				{
					// Iteration numbers are one-based, so the third pass (i = 2) logs "Iteration
					// 3". The continue skips the second phase, so a failed open never reaches the
					// finally block below.
					errors.AppendLine("$ Open Device Iteration " + (i + 1).ToString() + " Exception:");
					errors.AppendLine("$ " + ex.Message);
					continue;
				}
				try
				{
					// For an attached chip, the second phase needs the chip in ActiveChipRegAdd
					// mode. The command is sent with 100 and 5. If the mode read back differs or
					// no handle came back, the attempt pauses 100 ms and moves to the next
					// iteration.
					if (this.device.ChipProperty.IsAttached())
					{
						global::A.DeviceHandle bootHandle = this.device.ExecuteAndWaitCommand(this.device.Commands.ActiveChipRegAdd, 100, 5);
						if (this.device.GetMode() != this.device.Commands.ActiveChipRegAdd || bootHandle == null)
						{
							if (bootHandle != null)
							{
								// Restores only when the command produced a handle. The finally
								// block then runs RestoreAndWait again as the continue leaves the
								// try.
								this.device.RestoreAndWait(100, 5);
							}
							global::System.Threading.Thread.Sleep(100);
							continue;
						}
					}
					// ReadSections fills HalFwInfo, which the following lines print, each address
					// as eight hex digits.
					this.device.ReadSections();
					global::BriteFen.Program.OutputMessageInternal("$ Top-level sections:" + global::System.Environment.NewLine);
					global::BriteFen.Program.OutputMessageInternal("$\tFastboot\t= 0x" + this.device.HalFwInfo.FastbootAddr.ToString("X8") + global::System.Environment.NewLine);
					global::BriteFen.Program.OutputMessageInternal("$\tLibrary \t= 0x" + this.device.HalFwInfo.LibraryAddr.ToString("X8") + global::System.Environment.NewLine);
					global::BriteFen.Program.OutputMessageInternal("$\tFirmware\t= 0x" + this.device.HalFwInfo.FirmwareAddr.ToString("X8") + global::System.Environment.NewLine);
					global::BriteFen.Program.OutputMessageInternal("$\tParameter\t= 0x" + this.device.HalFwInfo.ParameterAddr.ToString("X8") + global::System.Environment.NewLine);
					global::BriteFen.Program.OutputMessageInternal("$\tATE FW\t\t= 0x" + this.device.HalFwInfo.AteFwAddr.ToString("X8") + global::System.Environment.NewLine);
					global::BriteFen.Program.OutputMessageInternal("$ Firmware sections:" + global::System.Environment.NewLine);
					global::BriteFen.Program.OutputMessageInternal("$\tFw\t= 0x" + this.device.HalFwInfo.FwAddr.ToString("X8") + global::System.Environment.NewLine);
					global::BriteFen.Program.OutputMessageInternal("$\tPMap\t= 0x" + this.device.HalFwInfo.PMapAddr.ToString("X8") + global::System.Environment.NewLine);
					global::BriteFen.Program.OutputMessageInternal(global::System.Environment.NewLine);
					// The parameter map and parameter values are read only for a chip that is both
					// in Normal state and live. A Boot-state chip still counts as opened.
					if (this.device.ChipProperty.GetState() == global::A.DeviceState.Normal && this.device.ChipProperty.IsLive())
					{
						this.device.ReadParameterMap();
						this.device.ReadParameters();
					}
					// Errors from earlier failed attempts are still printed when a later attempt
					// succeeds.
					if (string.Compare(errors.ToString(), string.Empty) != 0)
					{
						global::BriteFen.Program.OutputMessageInternal(errors.ToString());
					}
					e.Result = new DeviceOpenResult(this.device, true, string.Empty, false);
					return;
				}
				catch (global::System.Exception ex)
				{
					errors.AppendLine("$ Open Device Iteration " + (i + 1).ToString() + " Exception:");
					errors.AppendLine("$ " + ex.Message);
					continue;
				}
				finally
				{
					// Runs on every exit from the second phase, including the success return and
					// each continue, so the chip is restored after every attempt that got past
					// Open.
					this.device.RestoreAndWait(100, 5);
				}
			}
			// Reached only after ten attempts that neither succeeded nor hit a test mode.
			if (string.Compare(errors.ToString(), string.Empty) != 0)
			{
				global::BriteFen.Program.OutputMessageInternal(errors.ToString());
			}
			// All ten attempts failed. The result carries the connection from DeviceConnection.Current()
			// instead of the one that was passed in.
			e.Result = new DeviceOpenResult(global::A.DeviceConnection.Current(), false, "Open Device Fail", false);
		}

		/// <summary>
		/// The outcome handed back through e.Result. Its flags are set only by the constructor
		/// because the setters are private, while Session stays a public, writable field.
		/// </summary>
		public class DeviceOpenResult : global::ActivePen.CorrectionEditor.TaskEventArgs
		{
			public global::A.DeviceConnection Session;

			private bool succeeded;

			private string message;

			private bool rebootRequired;

			public bool GetSucceeded()
			{
				return this.succeeded;
			}

			private void SetSucceeded(bool value)
			{
				this.succeeded = value;
			}

			public string GetMessage()
			{
				return this.message;
			}

			private void SetMessage(string value)
			{
				this.message = value;
			}

			public bool GetRebootRequired()
			{
				return this.rebootRequired;
			}

			private void SetRebootRequired(bool value)
			{
				this.rebootRequired = value;
			}

			/// <summary>
			/// rebootRequired defaults to false; within DoWork, only the test-mode exit passes
			/// true.
			/// </summary>
			public DeviceOpenResult(global::A.DeviceConnection session, bool succeeded, string message, bool rebootRequired = false)
			{
				this.Session = session;
				this.SetSucceeded(succeeded);
				this.SetMessage(message);
				this.SetRebootRequired(rebootRequired);
			}
		}
	}
}
