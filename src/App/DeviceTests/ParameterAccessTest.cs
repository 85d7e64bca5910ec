/*
 * Tests a parameter round trip through the chip. The host parameter image is written to RAM, the
 * chip reconfigured and the parameters saved to flash; then they are loaded back from flash and
 * read from RAM. Write and read each run between their own push and pop of device mode, and each
 * turns an exception into false, so each failure gets its own message. The read runs only after a
 * successful write. resultCode is 0 only when both succeed and 999 otherwise.
 */
using System;
using System.Threading;
using A;
using ActivePen.CorrectionEditor;

namespace App.DeviceTests
{
    internal class ParameterAccessTest : global::App.Calibration.DeviceTest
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

        public ParameterAccessTest(DeviceConnection device, AsyncInvoker invoker)
        {
            this.device = device;
            this.invoker = invoker;
            this.Description = "Access Parameters";
        }

        #endregion Constructors

        #region Implements abstract methods

        public override void Run()
        {
            try
            {
                this.invoker.Invoke("$ Function Test : Access Parameters" + Environment.NewLine);
                this.resultMessage = null;
                // The read runs only when the write succeeded, so a write failure is never
                // reported as a read error.
                if (this.WriteParameters())
                {
                    if (this.ReadParameters())
                        this.resultCode = 0;
                    else
                    {
                        this.resultCode = 999;
                        this.resultMessage = @"Read Parameters Error";
                        this.invoker.Invoke("$ Read Parameters Error" + Environment.NewLine);
                    }
                }
                else
                {
                    this.resultCode = 999;
                    this.resultMessage = @"Write Parameters Error";
                    this.invoker.Invoke("$ Write Parameters Error" + Environment.NewLine);
                }
                return;
            }
            catch
            {
                this.resultCode = 999;
                this.resultMessage = @"Occurs exception";
                this.invoker.Invoke("$ Occurs exception" + Environment.NewLine);
                return;
            }
            finally
            {
                // Logged on every path, including after an exception.
                this.invoker.Invoke("$ Test done" + Environment.NewLine);
            }
        }

        #endregion

        private bool WriteParameters()
        {
            this.invoker.Invoke("$ Write Parameters" + Environment.NewLine);
            bool result = false;
            try
            {
                this.invoker.Invoke("$ Push Device Mode" + Environment.NewLine);
                // Device mode is pushed before any parameter access and popped in finally, whether
                // or not a step throws.
                this.device.ExecuteAndWaitCommand(this.device.Commands.ActiveChipRegAdd, 100, 5);
                // The image is the host's copy of the parameters, so the chip receives the host's
                // current values.
                byte[] parameter_i = this.device.Parameters.GetImage();
                this.invoker.Invoke("$ Write Parameters to RAM" + Environment.NewLine);
                this.device.ChipProperty.WriteParametersToRam(parameter_i);
                this.invoker.Invoke("$ Reconfig" + Environment.NewLine);
                this.device.ChipProperty.Reconfigure();
                Thread.Sleep(5);
                this.invoker.Invoke("$ Save Parameters to Flash" + Environment.NewLine);
                this.device.ChipProperty.SaveParametersToFlash();
                result = true;
            }
            catch
            {
                // Exceptions end here; Run sees only false.
                result = false;
            }
            finally
            {
                this.invoker.Invoke("$ Pop Device Mode" + Environment.NewLine);
                this.device.RestoreAndWait(100, 5);
            }
            return result;
        }

        private bool ReadParameters()
        {
            this.invoker.Invoke("$ Read Parameters" + Environment.NewLine);

            bool result = false;
            try
            {
                this.invoker.Invoke("$ Push Device Mode" + Environment.NewLine);
                this.device.ExecuteAndWaitCommand(this.device.Commands.ActiveChipRegAdd, 100, 5);
                this.invoker.Invoke("$ Load Parameters From Flash" + Environment.NewLine);
                // Flash contents are first loaded into chip RAM, and ReadParameters then reads
                // them from RAM.
                this.device.ChipProperty.LoadParametersFromFlash();
                this.invoker.Invoke("$ Read Parameters From RAM" + Environment.NewLine);
                this.device.ReadParameters();
                result = true;
            }
            catch
            {
                result = false;
            }
            finally
            {
                this.invoker.Invoke("$ Pop Device Mode" + Environment.NewLine);
                this.device.RestoreAndWait(100, 5);
            }
            return result;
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
