/*
 * Captures two frames from the device and fails when the maximum of their deviation exceeds 10.
 * The constructor records the CDC frame type and loads the crop window and flip/swap settings; Run
 * reloads these before capturing. Around the captures, ApplyAlgorithmState sets the capture
 * trigger and frame type on and then off, but only when the device can capture frames and is
 * processing data. Each frame is cropped and oriented, then added to a two-frame collection whose
 * deviation is checked. resultCode is 0 on pass and 999 on any failure.
 */
using System;
using System.Linq;
using A;
using ActivePen.CorrectionEditor;

namespace App.DeviceTests
{
    /// <summary>
    /// This class will sample frames from the device and check their standard deviation
    /// </summary>
    internal class FrameImageTest : global::App.Calibration.DeviceTest
    {
        #region Public variable
        private AsyncInvoker invoker;
        private PanelMode imageMode;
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
        int xStart;
        int xEnd;
        #region Implements abstract methods

        int yStart;
        int yEnd;
        int frameHeight;
        int frameWidth;
        #endregion Implements abstract methods

        #region Customized private variables

        bool flipX;
        bool flipY;
        bool swapXY;
        int resultCode;
        string resultMessage;
        string description;
        #endregion

        #endregion Private variable

        #region Function declarations

        #region Constructors

        /// <summary> Constructor </summary>
        public FrameImageTest(DeviceConnection device, AsyncInvoker invoker)
        {
            this.device = device;
            // ApplyAlgorithmState selects this frame type on every call.
            this.imageMode = this.device.FrameTypes.CDC.Value;
            this.invoker = invoker;
            this.Description = "Get Frame Image";
            this.LoadOutputSettings();
        }

        #endregion Constructors

        #region Implements abstract methods

        /// <summary> Get Frame Image </summary>
        public override void Run()
        {
            this.invoker.Invoke("$ Function Test : Get Frame Image" + Environment.NewLine);
            // Reloaded so register changes made since construction apply to this run.
            this.LoadOutputSettings();
            this.resultMessage = null;
            FrameCollection images_mgr = new FrameCollection(2);
            try {
                this.ApplyAlgorithmState(true);
                // When the device cannot capture frames, no image is taken and the test passes.
                if (this.device.CanCaptureFrames() == true)
                {
                    for (int img = 0; img < 2; img++)
                    {
                        byte[] data;
                        try
                        {
                            this.invoker.Invoke("$ Get " + (img + 1) + "th image." + Environment.NewLine);
                            // One frame holds two bytes for each of FrameCount times BytePerFrame cells.
                            data = this.device.RequestImage(this.device.FrameCount * this.device.BytePerFrame * 2);
                            this.device.SetCaptureTrigger(true);
                        }
                        catch
                        {
                            // A failed capture restores the state and fails the test.
                            this.ApplyAlgorithmState(false);
                            // This path sets no resultMessage and logs no Test done.
                            this.resultCode = 999;
                            return;
                        }
                        // Each frame is cropped to the loaded window, then flipped in X, then in
                        // Y, then transposed, in that order.
                        FrameData image = new FrameData(this.frameWidth, xStart, xEnd, yStart, yEnd, data);
                        if (flipX) image.FlipX();
                        if (flipY) image.FlipY();
                        if (swapXY) image.SwapXY();
                        images_mgr.Append(image);
                        System.Threading.Thread.Sleep(80);
                    }
                    
                    FrameStatistics std = new FrameStatistics(images_mgr.Deviation());
                    // Fails when the spread across the two frames is above 10; the algorithm state
                    // is reset on this path too.
                    if (std.GetMax() > 10)
                    {
                        resultCode = 999;
                        this.resultMessage = @"Std is over limit";
                        this.invoker.Invoke("$ Std is over limit." + Environment.NewLine);
                        this.ApplyAlgorithmState(false);
                        return;
                    }

                }
                // Restoring the state here covers both the capture path and the no-capture path.
                ApplyAlgorithmState(false);
                this.resultCode = 0;
                this.invoker.Invoke("$ Test done" + Environment.NewLine);
            }
            catch
            {
                this.resultCode = 999;
                this.resultMessage = @"Occurs exception";
                this.invoker.Invoke("$ Occurs exception" + Environment.NewLine);
                this.ApplyAlgorithmState(false);
            }
        }
        #endregion

        private void ApplyAlgorithmState(bool enabled)
        {
            // Does nothing unless the device can capture frames and is processing data. true and
            // false differ only in the capture trigger; the same frame type is selected each time.
            if (this.device.CanCaptureFrames() && this.device.IsDataProcessing())
            {
                this.device.SetCaptureTrigger(enabled);
                this.device.SelectFrameType((ScanMode)this.imageMode);
            }
        }

        private void LoadOutputSettings()
        {
            // frameHeight comes from FrameCount and frameWidth from BytePerFrame; only the width
            // is passed to FrameData.
            frameHeight = device.FrameCount;
            frameWidth = device.BytePerFrame;

            try
            {
                xStart = this.device.GetRxStart();
                xEnd = this.device.GetRxEnd();
                yStart = this.device.GetTxStart();
                yEnd = this.device.GetTxEnd();
                // The device's window is clamped to 0..width-1 for Rx and to 0..FrameCount-1 for
                // Tx.
                xStart = Math.Max(xStart, 0);
                yStart = Math.Max(yStart, 0);
                xEnd = Math.Min(xEnd, this.frameWidth - 1);
                yEnd = Math.Min(yEnd, this.device.FrameCount - 1);
            }
            catch
            {
                // If any read fails, the window falls back to the full frame.
                xStart = 0;
                xEnd = this.frameWidth - 1;
                yStart = 0;
                yEnd = frameHeight - 1;
            }

            try
            {
                // A nonzero register turns its option on; any failure turns all three off.
                flipX = this.device.Parameters.FindRegister("OUT_FLIP_X", true).GetValue() != 0L;
                flipY = this.device.Parameters.FindRegister("OUT_FLIP_Y", true).GetValue() != 0L;
                swapXY = this.device.Parameters.FindRegister("OUT_SWAP_XY", true).GetValue() != 0L;
            }
            catch
            {
                flipX = flipY = swapXY = false;
            }
        }

        #region Implements abstract methods
        public override int ResultCode()
        {
            return resultCode;
        }

        public override string ResultMessage()
        {
            return this.resultMessage;
        }

        #endregion
        #endregion Function declarations
    }
}
