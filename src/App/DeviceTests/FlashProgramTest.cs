/*
 * Runs a flash programming test that writes a 4 KB pattern at 0x60000. When the device is a
 * mass-data device and useMassData is set, the pattern goes as a mass-data file. Otherwise
 * firmware is halted, the region erased and written, and the checksums compared. The constructor
 * picks Description by the same condition Run uses to pick the path. Run stores 0 or 999 in
 * resultCode and a message on failure, which ResultCode and ResultMessage return. After a direct
 * write passes verification, the region is erased again.
 */
using System;
using A;
using ActivePen.CorrectionEditor;
using Calibration.Forms;

namespace App.DeviceTests
{
    /// <summary>
    /// This class will do data write back to flash
    /// </summary>
    internal class FlashProgramTest : global::App.Calibration.DeviceTest
    {
        #region Public variable

        private AsyncInvoker invoker;
        /// <summary>
        /// Replaced by the constructor argument.
        /// </summary>
        DeviceConnection device = DeviceConnection.Current();

        #region Implements abstract methods

        public override string Description
        {
            get { return description; }
            protected set { description = value; }
        }
        #endregion Implements abstract methods

        #endregion Public variable
        #region Private variable

        byte[] buffer;
        int flashAddress;

        #region Implements abstract methods

        int resultCode;
        string resultMessage;
        #endregion Implements abstract methods

        #region Customized private variables
        bool useMassData;
        string description;
        #endregion Customized private variables

        #endregion Private variable

        #region Function declarations

        #region Constructors

        public FlashProgramTest(DeviceConnection device, AsyncInvoker invoker, bool useMassData)
        {
            this.device = device;
            // Aligned to the 4 KB erase region that the single 4096-byte buffer fills.
            this.flashAddress = 0x60000; //384KB
            this.invoker = invoker;
            this.useMassData = useMassData;
            if (this.device is MassDataDevice && this.useMassData)
            {
                this.Description = "Program Flash - Mass Data";
            }
            else
            {
                this.Description = "Program Flash - Feature Report";
            }
        }

        #endregion Constructors

        #region Implements abstract methods

        /// <summary>
        /// Writes a test pattern to flash and verifies it.
        /// </summary>
        public override void Run()
        {
            this.invoker.Invoke("$ Function Test : Program Flash" + Environment.NewLine);
            this.resultMessage = null;

            // Byte i holds i & 0xFF, so the 4096 bytes repeat 0 to 255 sixteen times.
            this.buffer = new byte[4096];
            for (int i = 0; i < this.buffer.Length; i++)
                this.buffer[i] = Convert.ToByte(i & 0xff);
            try
            {
                if (this.device is MassDataDevice && this.useMassData)
                {
                    MassDataDevice massDevice = this.device as MassDataDevice;
                    // The address is formatted as five hex digits, giving FLH_60000.
                    string file_name = "FLH_" + this.flashAddress.ToString("X5");
                    this.invoker.Invoke("$ Write Flash use Mass Data" + Environment.NewLine);
                    // A false return fails the test without throwing; the code and message are set
                    // here, not in the catch.
                    if (massDevice.WriteMassData(file_name, this.buffer, this.buffer.Length))
                        this.resultCode = 0;
                    else
                    {
                        this.resultCode = 999;
                        this.resultMessage = @"Write Flash Error";
                        this.invoker.Invoke("$ Write Flash Error" + Environment.NewLine);
                    }
                    this.invoker.Invoke("$ Test done" + Environment.NewLine);
                }
                else
                {
                    this.invoker.Invoke("$ Push Device Mode" + Environment.NewLine);
                    // Every push of device mode is paired with the pop below, which also runs when
                    // WriteAndVerify throws.
                    this.device.ExecuteAndWaitCommand(this.device.Commands.ActiveChipRegAdd, 100, 5);
                    this.invoker.Invoke("$ Write Flash ..." + Environment.NewLine);
                    try
                    {
                        this.WriteAndVerify(this.buffer, this.flashAddress);
                    }
                    finally
                    {
                        this.invoker.Invoke("$ Pop Device Mode" + Environment.NewLine);
                        this.device.RestoreAndWait(100, 5);
                    }
                    // Reached only when WriteAndVerify returns, that is when the checksums
                    // matched.
                    this.resultCode = 0;
                    this.invoker.Invoke("$ Test done" + Environment.NewLine);
                }
            }
            catch
            {
                // Any exception lands here, including the checksum mismatch thrown by
                // WriteAndVerify. resultMessage therefore stays generic, and the checksum values
                // go only to the log.
                this.resultCode = 999;
                this.resultMessage = @"Occurs exception";
                this.invoker.Invoke("$ Occurs exception" + Environment.NewLine);
            }
        }

        // erase region is 4KB, so input should be 0x?000
        protected void WriteAndVerify(byte[] buffer, int flash_addr)
        {
            try
            {
                this.invoker.Invoke("$ Disable Flash" + Environment.NewLine);
                // HaltFw(false) is logged as disabling flash. Every way out of this method ends
                // with HaltFw(true) in finally.
                this.device.HaltFw(false);
                this.invoker.Invoke("$ Erase Flash : 0x" + flash_addr.ToString("X8") + Environment.NewLine);
                this.device.EraseFlash((uint)flash_addr, buffer.Length);
                this.invoker.Invoke("$ Write Flash" + Environment.NewLine);
                this.device.WriteFlash((uint)flash_addr, buffer, 0, buffer.Length);
                this.invoker.Invoke("$ Enable Flash" + Environment.NewLine);
                // Firmware is resumed before the checksum is read back from the device.
                this.device.HaltFw(true);
                // Checksum of the host buffer, compared with the device's checksum over the same
                // address range and length.
                uint ori_checksum = DeviceConnection.GetChecksum((ushort)0, buffer, 0, buffer.Length);
                uint real_checksum = this.device.GetFlashChecksum((uint)flash_addr, buffer.Length);
                if (ori_checksum != real_checksum)
                {
                    this.invoker.Invoke("$ *** Checksum mismatch!!! : Original=" + ori_checksum.ToString("X4") + ", Flash checksum=" + real_checksum.ToString("X4") + " ***" + Environment.NewLine);
                    throw new Exception("Checksum fails!");
                }
                this.invoker.Invoke("$ *** Checksum OK. (0x" + real_checksum.ToString("X4") + ") ***\r\n");
                // After a successful verify the test region is erased again, with its own halt and
                // resume.
                this.EraseFlash(flash_addr, buffer.Length);
            }
            catch
            {
                throw;
            }
            finally
            {
                this.invoker.Invoke("$ Enable Flash" + Environment.NewLine);
                this.device.HaltFw(true);
            }
        }

        private void EraseFlash(int flash_addr, int length)
        {
            try
            {
                this.invoker.Invoke("$ Disable Flash" + Environment.NewLine);
                this.device.HaltFw(false);
                this.invoker.Invoke("$ Erase Flash : 0x" + flash_addr.ToString("X8") + Environment.NewLine);
                this.device.EraseFlash((uint)flash_addr, length);
            }
            catch
            {
                throw;
            }
            finally
            {
                this.invoker.Invoke("$ Enable Flash" + Environment.NewLine);
                this.device.HaltFw(true);
            }
        }

        #region Implements abstract methods
        public override int ResultCode()
        {
            return this.resultCode;
        }

        public override string ResultMessage()
        {
            return this.resultMessage;
        }

        #endregion
        #endregion
        #endregion Function declarations
    }
}
