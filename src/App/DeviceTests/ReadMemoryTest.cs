/*
 * Reads eight bytes from the chip at 0x9F000100 and passes when they equal either of two stored
 * byte patterns. Run presets resultCode to 999 and sets 0 only on a successful read that matches.
 * A failed read or a mismatch leaves 999 with no message; an exception sets the generic exception
 * message.
 */
using System;
using System.Linq;
using A;
using ActivePen.CorrectionEditor;

namespace App.DeviceTests
{
    internal class ReadMemoryTest : global::App.Calibration.DeviceTest
    {
        #region Public variable

        AsyncInvoker invoker;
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
        #region Expected flash values
        /// <summary>
        /// The two accepted values of the eight bytes read; a match with either one passes.
        /// </summary>
        static byte[] expectedFlashA = new byte[] { 0xf0, 0xe8, 0x35, 0x41, 0xcd, 0xe2, 0x4e, 0x93 };
        static byte[] expectedFlashB = new byte[] { 0x83, 0x4a, 0xc2, 0x0a, 0x79, 0xe9, 0x24, 0x2d };
        #endregion

        #region Implements abstract methods

        int resultCode;
        string resultMessage;
        #endregion Implements abstract methods

        #region Customized private variables
        string description;
        #endregion Customized private variables

        #endregion Private variable

        #region Function declarations

        #region Constructors

        public ReadMemoryTest(DeviceConnection device, AsyncInvoker invoker)
        {
            this.device = device;
            this.invoker = invoker;
            this.Description = "Read Memory";
        }

        #endregion Constructors

        #region Implements abstract methods
        public override void Run()
        {
            try
            {
                this.invoker.Invoke("$ Function Test : Read Memory" + Environment.NewLine);
                this.resultMessage = null;
                byte[] data = new byte[8];
                // Preset to failure, so every path that does not reach a match leaves 999.
                this.resultCode = 999;
                if (this.ReadMemory(0x9F000100u, data, 0, data.Length))
                {
                    if (data.SequenceEqual(expectedFlashA))
                        this.resultCode = 0;
                    else if (data.SequenceEqual(expectedFlashB))
                        this.resultCode = 0;
                }
                // Also logged after a failed read or a mismatch.
                this.invoker.Invoke("$ Test done" + Environment.NewLine);
            }
            catch
            {
                this.resultCode = 999;
                this.resultMessage = @"Occurs exception";
                this.invoker.Invoke("$ Occurs exception" + Environment.NewLine);
            }
        }
        #endregion Implements abstract methods
        private bool ReadMemory(uint address, byte[] buffer, int offset, int length)
        {
            // Returns the device's success flag; false fails the test without an exception.
            return this.device.ChipProperty.ReadMemory(address, buffer, offset, length);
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
        #endregion Function declarations
    }
}
