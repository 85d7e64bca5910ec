/*
 * Sweeps a ScanSession over its Y points, measures the device at each one and adds an X/Y point,
 * stopping early once a measured value falls below the expected minimum. At each point it either
 * captures a batch of frames itself or, when UseMultiProcesser is set, has ChipProperty capture
 * and reads both values back. The smallest Y seen becomes the best value, and points equal to it
 * are flagged. SetOriginal runs after a finished or canceled sweep, and RestoreAndWait runs on
 * every exit.
 */
using System;
using System.ComponentModel;
using System.Threading;
using A;
using ActivePen.CorrectionEditor;
using App.Calibration;

namespace Firmware
{
    internal class SampleScanTask : BackgroundWorkerTask
    {
        #region Property

        private DeviceConnection _hal = null;

        /// <summary>
        /// Number of frames captured per Y point in the frame-batch path, and the count passed to
        /// ChipProperty.Capture in the other path.
        /// </summary>
        private int _NumberOfCaptureImages = default(int);

        private ScanSession _Session;

        private ScanSession.ScanSettings _Settings;

        private string _ImagePath = default(string);

        private string _ImagePrefix = default(string);

        private string _ReportPath = default(string);

        private int _CapturePointInterval = default(int);

        private int _Progress = default(int);

        /// <summary>
        /// Stop threshold: a point whose value is below it ends the sweep after that point. It is
        /// converted from the int constructor argument.
        /// </summary>
        private double _ExpectMinValue = default(double);
        #endregion

        #region Constructor
        public SampleScanTask(DeviceConnection hal, int captureImages, ScanSession session, ScanSession.ScanSettings settings,
            string imagePath, string imageName, string reportPath, int capturePointInterval, int minValueExpect)
        {
            _hal = hal;
            _NumberOfCaptureImages = captureImages;
            _Session = session;
            _Settings = settings;
            _ImagePath = imagePath;
            _ImagePrefix = imageName;
            _ReportPath = reportPath;
            _CapturePointInterval = capturePointInterval;
            _ExpectMinValue = minValueExpect;
        }
        #endregion

        #region Method

        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs e)
        {
            try
            {
                // Init runs before the capability check, so it is called even when capture turns
                // out to be unsupported.
                _Session.Init();

                if (_hal.IsDataProcessing())
                {
                    float finalCdc = float.MaxValue;
                    bool stopCapture = false;
                    _hal.SelectFrameType((ScanMode)_hal.FrameTypes.CDC.Value);
                    Thread.Sleep(20);

                    // The page command is chosen once for the whole sweep from the same flag that
                    // picks the measurement branch at every point.
                    if (_Session.UseMultiProcesser)
                        _hal.ExecuteAndWaitCommand(_hal.Commands.MpPageAdd, 100, 5);
                    else
                        _hal.ExecuteAndWaitCommand(_hal.Commands.MpPageDefault, 100, 5);

                    //Start capture image
                    _Session.StartCapture();
                    FrameCollection frames = new FrameCollection(_NumberOfCaptureImages);
                    FrameStatistics avgStats, minStats;
                    // The loop ends after the last Y point, or right after the point that set
                    // stopCapture.
                    for (int i = 0; i < _Session.YPoints.Count && !stopCapture; i++)
                    {
                        _Session.ChangeYAxis(i);
                        Thread.Sleep(25);

                        if (!_Session.UseMultiProcesser)
                        {
                            //single point
                            frames.Clear();
                            // The collection created before the loop is cleared and refilled for
                            // each point, so each point's statistics cover only its own batch.
                            for (int x = 0; x < _NumberOfCaptureImages; x++)
                            {
                                _hal.SetCaptureTrigger(true);
                                Thread.Sleep(20);

                                byte[] imageData = _hal.RequestImage(_hal.BytePerFrame * _hal.FrameCount * 2);
                                FrameData image = new FrameData(_hal.BytePerFrame, _hal.GetRxStart(), _hal.GetRxEnd(), _hal.GetTxStart(), _hal.GetTxEnd(), imageData);
                                frames.Append(image);
                            }
                            // Both statistics sets come from one batch: Y uses AvgMin of the
                            // Minimum() frame, and X uses StdMin of the averaged frame.
                            minStats = new FrameStatistics(frames.Minimum());
                            avgStats = new FrameStatistics(frames.Average());
                            _hal.SetCaptureTrigger(false);

                            ScanSession.ScanPoint point = new ScanSession.ScanPoint() { Y = minStats.AvgMin, X = avgStats.StdMin };
                            _Session.Points.Add(point);
                            // Example: with an expected minimum of 500 and AvgMin values of 700,
                            // 620 and 480 over the first three of five points, finalCdc becomes
                            // 480 and the sweep stops after the third point.
                            if (minStats.AvgMin < finalCdc)
                                finalCdc = minStats.AvgMin;
                            if (minStats.AvgMin < _ExpectMinValue)
                                stopCapture = true;
                        }
                        else
                        {
                            //multi point
                            _hal.ChipProperty.StartCapture();
                            // Polls the status in 5 ms steps for up to 200 ms before Capture is
                            // issued.
                            WaitIdle(200, 5);
                            _hal.ChipProperty.Capture(_NumberOfCaptureImages);

                            double mpRxOff, cdc;
                            _hal.ChipProperty.ReadRxMp(out mpRxOff, out cdc);
                            ScanSession.ScanPoint point = new ScanSession.ScanPoint() { Y = (float)cdc, X = (float)mpRxOff };
                            _Session.Points.Add(point);
                            // cdc is compared as a double and stored as a float, matching the
                            // float Y saved in the point, so the equality test after the loop
                            // still matches it.
                            if (finalCdc > cdc)
                                finalCdc = (float)cdc;
                            if (cdc < _ExpectMinValue)
                                stopCapture = true;
                        }

                        _Session.RefreshPoint(i);
                        // Example: 4 Y points give progress 25, 50, 75 and 100, while integer
                        // division makes 3 points give 33, 66 and 100. An early stop jumps
                        // straight to 100.
                        if (!stopCapture)
                            _Progress = ((i + 1) * 100) / _Session.YPoints.Count;
                        else
                            _Progress = 100;
                        worker.ReportProgress(_Progress);
                        // Cancellation is checked only between points, after progress is reported.
                        // The point just measured stays in Points, and the result carries
                        // BestValue 0.
                        if (worker.CancellationPending)
                        {
                            _Session.SetOriginal();//Set original params
                            e.Result = new SampleScanResult(_hal, false, "User canceled", 0f, true);
                            return;
                        }
                    }
                    _Session.SetOriginal();//Set original params

                    //Refresh points & Set result
                    foreach (ScanSession.ScanPoint point in _Session.Points)
                    {
                        // Exact float equality holds because finalCdc was copied from one of these
                        // Y values; every point tied at that value is flagged.
                        point.IsMinimum = (point.Y == finalCdc);
                    }
                    e.Result = new SampleScanResult(_hal, true, string.Empty, finalCdc, false);
                }
                else
                    throw new Exception("Capture image not supported.");

            }
            catch (Exception ex)
            {
                // The failure result is stored and the exception is then rethrown, so the caller
                // receives both; SetOriginal is not called on this path.
                e.Result = new SampleScanResult(_hal, false, ex.Message, 0f, false);
                throw;
            }
            finally
            {
                _hal.RestoreAndWait(100, 5);
            }
        }

        /// <summary>
        /// Polls bits 4 to 7 of the chip status until they read zero. Status 0x2F gives 2 and keeps
        /// polling, while 0x0F gives 0 and returns true. With the defaults it checks at most 40
        /// times (remaining time 200, 195, …, 5) before returning false.
        /// </summary>
        private bool WaitIdle(int timeout = 200, int interval = 5)
        {
            do
            {
                if ((_hal.ChipProperty.ReadStatus() & 0xF0u) >> 4 == 0u)
                    return true;
                Thread.Sleep(interval);
                timeout -= interval;
            } while (timeout > 0);
            return false;
        }

        /// <summary>
        /// BestValue is finalCdc on success and 0 on failure or cancel; Canceled is true only for a
        /// user cancel.
        /// </summary>
        public class SampleScanResult : TaskEventArgs
        {
            #region Constructor
            public SampleScanResult(DeviceConnection hal, bool succeeded, string message, float bestValue, bool canceled)
            {
                _hal = hal;
                Canceled = canceled;
                Message = message;
                BestValue = bestValue;
                Succeeded = succeeded;
            }
            #endregion

            #region Property
            private DeviceConnection _hal;

            public float BestValue
            {
                get { return _BestValue; }
                private set { _BestValue = value; }
            }
            private float _BestValue;

            public bool Succeeded
            {
                get { return _Succeeded; }
                private set { _Succeeded = value; }
            }
            private bool _Succeeded = default(bool);

            public bool Canceled
            {
                get { return _Canceled; }
                private set { _Canceled = value; }
            }
            private bool _Canceled = default(bool);

            public string Message
            {
                get { return _Message; }
                private set { _Message = value; }
            }
            private string _Message;
            #endregion
        }
        #endregion

    }
}
