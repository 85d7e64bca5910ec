/*
 * Runs the same Y-point sweep as SampleScanTask, with a shorter constructor that takes no scan
 * settings, image prefix, report path or capture interval. At each point it measures through a
 * frame batch or through ChipProperty, depending on UseMultiProcesser, and stops once a value
 * drops below the expected minimum. Progress and cancellation are handled once per point. The
 * lowest recorded Y becomes BestValue in a ScanProgressResult, matching points are flagged as the
 * minimum, and RestoreAndWait is called on every exit.
 */
using System;
using System.ComponentModel;
using System.Threading;
using A;
using ActivePen.CorrectionEditor;
using App.Calibration;

namespace Firmware
{
    internal class ScanProgressTask : BackgroundWorkerTask
    {
        private DeviceConnection _hal;
        private int _NumberOfCaptureImages;
        private ScanSession _Session;
        private string _ImagePath;
        private int _Progress;
        /// <summary>
        /// Stop threshold, converted from the int constructor argument.
        /// </summary>
        private double _ExpectMinValue;

        public ScanProgressTask(DeviceConnection hal, int captureImages, ScanSession session, string imagePath, int minValueExpect)
        {
            _hal = hal;
            _NumberOfCaptureImages = captureImages;
            _Session = session;
            _ImagePath = imagePath;
            _ExpectMinValue = minValueExpect;
        }
        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs e)
        {
            try
            {
                _Session.Init();

                if (_hal.IsDataProcessing())
                {
                    float finalCdc = float.MaxValue;
                    bool stopCapture = false;
                    _hal.SelectFrameType((ScanMode)_hal.FrameTypes.CDC.Value);
                    Thread.Sleep(20);

                    // Chosen once before the sweep; the same flag selects the measurement branch
                    // inside the loop.
                    if (_Session.UseMultiProcesser)
                        _hal.ExecuteAndWaitCommand(_hal.Commands.MpPageAdd, 100, 5);
                    else
                        _hal.ExecuteAndWaitCommand(_hal.Commands.MpPageDefault, 100, 5);

                    _Session.StartCapture();
                    FrameCollection frames = new FrameCollection(_NumberOfCaptureImages);
                    FrameStatistics avgStats, minStats;
                    // Stops after the final Y point, or immediately after a point that sets
                    // stopCapture.
                    for (int i = 0; i < _Session.YPoints.Count && !stopCapture; i++)
                    {
                        _Session.ChangeYAxis(i);
                        Thread.Sleep(25);

                        if (!_Session.UseMultiProcesser)
                        {
                            //single point
                            frames.Clear();
                            // Frames are captured fresh for each point into the cleared
                            // collection, each with its own trigger and a 20 ms wait.
                            for (int x = 0; x < _NumberOfCaptureImages; x++)
                            {
                                _hal.SetCaptureTrigger(true);
                                Thread.Sleep(20);

                                byte[] imageData = _hal.RequestImage(_hal.BytePerFrame * _hal.FrameCount * 2);
                                FrameData image = new FrameData(_hal.BytePerFrame, _hal.GetRxStart(), _hal.GetRxEnd(), _hal.GetTxStart(), _hal.GetTxEnd(), imageData);
                                frames.Append(image);
                            }
                            // Y comes from AvgMin of the Minimum() frame and X from StdMin of the
                            // averaged frame; only Y drives finalCdc and the stop test.
                            minStats = new FrameStatistics(frames.Minimum());
                            avgStats = new FrameStatistics(frames.Average());
                            _hal.SetCaptureTrigger(false);

                            ScanSession.ScanPoint point = new ScanSession.ScanPoint() { Y = minStats.AvgMin, X = avgStats.StdMin };
                            _Session.Points.Add(point);
                            if (minStats.AvgMin < finalCdc)
                                finalCdc = minStats.AvgMin;
                            if (minStats.AvgMin < _ExpectMinValue)
                                stopCapture = true;
                        }
                        else
                        {
                            //multi point
                            _hal.ChipProperty.StartCapture();
                            // Polls for idle in 5 ms steps for up to 200 ms before Capture is
                            // issued.
                            WaitIdle(200, 5);
                            _hal.ChipProperty.Capture(_NumberOfCaptureImages);

                            double mpRxOff, cdc;
                            // ReadRxMp returns the two point values as doubles; they are narrowed
                            // to float for the point.
                            _hal.ChipProperty.ReadRxMp(out mpRxOff, out cdc);
                            ScanSession.ScanPoint point = new ScanSession.ScanPoint() { Y = (float)cdc, X = (float)mpRxOff };
                            _Session.Points.Add(point);
                            if (finalCdc > cdc)
                                finalCdc = (float)cdc;
                            if (cdc < _ExpectMinValue)
                                stopCapture = true;
                        }

                        _Session.RefreshPoint(i);
                        // Example with 6 Y points: progress 16, 33, 50, 66, 83 and 100. An early
                        // stop reports 100 at once.
                        if (!stopCapture)
                            _Progress = ((i + 1) * 100) / _Session.YPoints.Count;
                        else
                            _Progress = 100;
                        worker.ReportProgress(_Progress);
                        // Checked once per point after reporting. On cancel, the session is
                        // restored and the result carries Canceled true and BestValue 0.
                        if (worker.CancellationPending)
                        {
                            _Session.SetOriginal();//Set original params
                            e.Result = new ScanProgressResult(_hal, false, "User canceled", 0f, true);
                            return;
                        }
                    }
                    _Session.SetOriginal();//Set original params

                    //Refresh points & Set result
                    foreach (ScanSession.ScanPoint point in _Session.Points)
                    {
                        // Every point whose Y equals the minimum exactly is flagged, so a tie
                        // produces several flagged points.
                        point.IsMinimum = (point.Y == finalCdc);
                    }

                    e.Result = new ScanProgressResult(_hal, true, string.Empty, finalCdc, false);
                }
                else
                    throw new Exception("Capture image not supported.");
            }
            catch (Exception ex)
            {
                // Sets a failed result and rethrows; the finally block still runs RestoreAndWait.
                e.Result = new ScanProgressResult(_hal, false, ex.Message, 0f, false);
                throw;
            }
            finally
            {
                _hal.RestoreAndWait(100, 5);
            }
        }

        /// <summary>
        /// Idle means bits 4 to 7 of ReadStatus are zero: 0x10 keeps waiting and 0x0A passes. The
        /// method returns false once the time budget is used up, after 40 checks with the defaults.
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
        /// Returned through e.Result, with BestValue set from finalCdc only on success.
        /// </summary>
        public class ScanProgressResult : TaskEventArgs
        {
            #region Constructor
            public ScanProgressResult(DeviceConnection hal, bool succeeded, string message, float bestValue, bool canceled)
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
            private bool _Succeeded;

            public bool Canceled
            {
                get { return _Canceled; }
                private set { _Canceled = value; }
            }
            private bool _Canceled;

            public string Message
            {
                get { return _Message; }
                private set { _Message = value; }
            }
            private string _Message;
            #endregion
        }
    }
}
