/*
 * Captures a burst of frames from the device, averages them, and turns statistics of that average
 * into a capture configuration, all as a background task that reports progress. DoWork can first
 * save the device parameters to the register data file. It then calls WriteXmlFile, which gets the
 * averaged frame from HalAvgFrameImage, wraps it in FrameStatistics, and passes one CaptureConfig
 * through seven analysis steps before writing it and calling ExportMpTool. A failure in either
 * stage is caught and reported through an AverageFrameResult in e.Result.
 */
using System;
using System.ComponentModel;
using System.Threading;
using A;
using ActivePen.CorrectionEditor;
using Measurements;

namespace Firmware
{
    internal class AverageFrameTask : BackgroundWorkerTask
    {
        #region Property
        /// <summary>
        /// Device link used both for saving parameters and for frame capture; it is set once by the
        /// constructor.
        /// </summary>
        private DeviceConnection _hal = default(DeviceConnection);

        /// <summary>
        /// Number of frames that must arrive non-null before HalAvgFrameImage averages them.
        /// </summary>
        private const int FrameNum = 16;
        /// <summary>
        /// Limit on null captures over the whole burst. The counter is never reset by a later good
        /// capture, so three nulls anywhere in the burst abort averaging.
        /// </summary>
        private const int MaxCaptureFails = 3;
        private const string OutputFileName = "CI3.0_AutoToolOutputXmls.xmls";

        /// <summary>
        /// Supplies the register data file path used by WriteReg and the application output path
        /// passed to the export.
        /// </summary>
        private ConfigFileInfo _OutputConfig = default(ConfigFileInfo);

        /// <summary>
        /// Flags read by DoWork; only CaptureOptions.WriteChip is tested in this class.
        /// </summary>
        public CaptureOptions Options
        {
            get { return _Options; }
            private set { _Options = value; }
        }
        private CaptureOptions _Options = default(CaptureOptions);
        #endregion

        #region Constructor
        public AverageFrameTask(DeviceConnection hal, ConfigFileInfo outputConfig, CaptureOptions options)
        {
            _hal = hal;
            _OutputConfig = outputConfig;
            Options = options;
        }
        #endregion

        #region Method
        /// <summary>
        /// Runs an optional register save, then capture, analysis and export, in that order. Any
        /// failure returns early with a result whose completed and succeeded flags are both false
        /// and whose message is the exception text. Only reaching the end gives a result with both
        /// flags true.
        /// </summary>
        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // When WriteChip is not set, no parameter file is written and the run goes straight to
            // capture.
            if (Options.HasFlag(CaptureOptions.WriteChip))
            {
                try
                {
                    WriteReg();
                }
                catch (Exception ex)
                {
                    e.Result = new AverageFrameResult(_hal, false, ex.Message, false);
                    return;
                }
            }


            // Progress then rises through 20, 40, 50, 60, 70, 75, 80, 90, 95 and 100, with a short
            // sleep after most reports.
            worker.ReportProgress(20);
            Thread.Sleep(100);

            #region OutputXml
            try
            {
                WriteXmlFile(worker);
            }
            catch (Exception ex)
            {
                e.Result = new AverageFrameResult(_hal, false, ex.Message, false);
                return;
            }
            #endregion

            worker.ReportProgress(100);
            Thread.Sleep(1000);
            // The constructor order is (hal, completed, message, succeeded), so both flags are
            // true here and the message is empty.
            e.Result = new AverageFrameResult(_hal, true, string.Empty, true);
        }
        /// <summary>
        /// Writes the device's current parameter object to the register data file; any exception
        /// from SaveFile propagates to DoWork.
        /// </summary>
        private void WriteReg()
        {
            DeviceParameters paramObject = _hal.Parameters;
            string filePath = _OutputConfig.RegisterDataFilePath;
            try
            {
                paramObject.SaveFile(filePath, false);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Each Analysis step fills one section of config in turn. The file is written only after
        /// every section is set.
        /// </summary>
        private void WriteXmlFile(BackgroundWorker worker)
        {
            CaptureConfig config = new CaptureConfig();
            FrameStatistics imgObject = null;

            try
            {
                // HalAvgFrameImage throws when capture is unsupported or too many captures fail,
                // so that error reaches DoWork as the failure message.
                imgObject = new FrameStatistics(HalAvgFrameImage());
            }
            catch
            {
                throw;
            }

            worker.ReportProgress(40);
            Thread.Sleep(100);

            if (imgObject != null)
            {
                try
                {

                    // Only GainAnalysis and MpConfigAnalysis read the frame statistics. The other
                    // steps write constants or values taken from CaptureLevels.
                    GainAnalysis(config, imgObject);
                    worker.ReportProgress(50);
                    Thread.Sleep(100);

                    ChargeConfigAnalysis(config);
                    worker.ReportProgress(60);
                    Thread.Sleep(100);

                    FreqHoppingAnalysis(config);
                    worker.ReportProgress(70);
                    Thread.Sleep(100);

                    MpConfigAnalysis(config, imgObject);
                    worker.ReportProgress(75);
                    Thread.Sleep(100);

                    ParseImageAnalysis(config);
                    worker.ReportProgress(80);
                    Thread.Sleep(100);

                    JitterAnalysis(config);
                    worker.ReportProgress(90);
                    Thread.Sleep(100);

                    FrameAnalysis(config);
                    worker.ReportProgress(95);
                    Thread.Sleep(100);

                    // The config is written under the application path, then ExportMpTool is
                    // called with that path and the configured output path.
                    ResultWriter writer = new ResultWriter(SettingsFactory.ApplicationPath);
                    writer.Write(config);

                    SettingsFactory.ExportMpTool(SettingsFactory.ApplicationPath, _OutputConfig.ApplicationOutputPath());
                }
                catch
                {
                    throw;
                }
            }
            else
                throw new Exception("Average frame image is null");
        }
        /// <summary>
        /// Captures FrameNum frames after selecting the frame type given by FrameTypes.CDC and
        /// returns FrameCollection.Average of them. It throws if the device does not report data
        /// processing, or if MaxCaptureFails null images arrive before FrameNum good ones.
        /// </summary>
        internal FrameData HalAvgFrameImage()
        {
            if (_hal.IsDataProcessing())
            {
                FrameCollection frames = new FrameCollection(FrameNum);
                // The frame type is switched once before the loop and followed by a 20 ms pause;
                // the capture trigger is then set for every frame.
                _hal.SelectFrameType((ScanMode)_hal.FrameTypes.CDC.Value);
                Thread.Sleep(20);
                int failedCaptures = 0;

                // Example: FrameNum 16 and MaxCaptureFails 3. A null image at i = 5 decrements i,
                // so the same slot is tried again. With up to two nulls the loop still ends
                // holding 16 frames, while a third null ends it early and the check below throws.
                for (int i = 0; i < FrameNum && failedCaptures < MaxCaptureFails; i++)
                {
                    _hal.SetCaptureTrigger(true);
                    Thread.Sleep(80);
                    // The requested length is FrameCount × BytePerFrame × 2 bytes; for example, 1
                    // frame of 600 bytes asks for 1200.
                    byte[] imageData = _hal.RequestImage(_hal.FrameCount * _hal.BytePerFrame * 2);

                    if (imageData != null)
                    {
                        FrameData image = new FrameData(_hal.BytePerFrame, _hal.GetRxStart(), _hal.GetRxEnd(), _hal.GetTxStart(), _hal.GetTxEnd(), imageData);
                        frames.Append(image);
                    }
                    else
                    {
                        i--;
                        failedCaptures++;
                    }
                }
                // The trigger is cleared whether the loop ended by filling every slot or by
                // reaching the failure limit.
                _hal.SetCaptureTrigger(false);

                // With fewer than MaxCaptureFails failures, the loop can only have ended with all
                // FrameNum frames appended.
                if (failedCaptures >= MaxCaptureFails)
                    throw new Exception("Capture image fail");
                else
                    return frames.Average();
            }
            else
                throw new Exception("Not support capture image");
        }

        /// <summary>
        /// Derives two values from the averaged frame: 80% of Min and 120% of AvgMin. For example,
        /// Min 1000 gives 800 and AvgMin 900 gives 1080. Convert.ToInt32 on a double rounds to
        /// nearest with halves to even, so 802.5 becomes 802.
        /// </summary>
        void GainAnalysis(CaptureConfig blkData, FrameStatistics imageAvg)
        {
            blkData._CG._Selected = true;
            blkData._CG._OptimalCgf = true;
            blkData._CG._AdcCapVal = Convert.ToInt32(Convert.ToDouble(imageAvg.Min) * 0.8);
            blkData._CG._AdcAgcCtrl = Convert.ToInt32(Convert.ToDouble(imageAvg.AvgMin) * 1.2);
        }
        /// <summary>
        /// Sets fixed values only; nothing from the captured frame is used.
        /// </summary>
        void ChargeConfigAnalysis(CaptureConfig blkData)
        {
            blkData._CC._Selected = true;
            blkData._CC._AutoWorkCycle = 1;
            blkData._CC._DynamicTxPwr = true;
            blkData._CC._CCF = false;
            blkData._CC._AutoReload = false;
        }
        /// <summary>
        /// Sets fixed values only, including the numeric limits 20 and 150.
        /// </summary>
        void FreqHoppingAnalysis(CaptureConfig blkData)
        {
            blkData._FH._Selected = true;
            blkData._FH._Enabled = true;
            blkData._FH._Rx63SNR = true;
            blkData._FH._PeakValue = 20;
            blkData._FH._Use2Slot = true;
            blkData._FH._Use3Slot = true;
            blkData._FH._AdcSnr = 150;
            blkData._FH._UseSnrCheck = true;
        }
        /// <summary>
        /// Sets both threshold pairs from StdMin alone, with each minimum at 80% and each maximum
        /// at 120% of it. For example, StdMin 50 gives 40 and 60 for both pairs.
        /// </summary>
        void MpConfigAnalysis(CaptureConfig blkData, FrameStatistics imageAvg)
        {
            blkData._MP._Selected = true;
            blkData._MP._MPSwitch = true;
            blkData._MP._RXMPThreshMin = Convert.ToInt32(Convert.ToDouble(imageAvg.StdMin) * 0.8);
            blkData._MP._RXMPThreshMax = Convert.ToInt32(Convert.ToDouble(imageAvg.StdMin) * 1.2);
            blkData._MP._RXMPVoltThreshMin = Convert.ToInt32(Convert.ToDouble(imageAvg.StdMin) * 0.8);
            blkData._MP._RXMPVoltThreshMax = Convert.ToInt32(Convert.ToDouble(imageAvg.StdMin) * 1.2);
        }
        /// <summary>
        /// Marks this section as not selected while still filling in its fields.
        /// </summary>
        void ParseImageAnalysis(CaptureConfig blkData)
        {
            blkData._PI._Selected = false;
            blkData._PI._OptimalRxMP = true;
            blkData._PI._AutoOffset = false;
            blkData._PI._Filter = false;
        }
        /// <summary>
        /// Takes NormalDelta.Min, EdgeDelta.Max and TxHighCount.Min from CaptureLevels; the
        /// remaining fields are constants, and the section is marked as not selected.
        /// </summary>
        void JitterAnalysis(CaptureConfig blkData)
        {
            blkData._JC._Selected = false;
            blkData._JC._NorMaxDelta = Convert.ToInt32(CaptureLevels.NormalDelta.Min);
            blkData._JC._EdgMaxDelta = Convert.ToInt32(CaptureLevels.EdgeDelta.Max);
            blkData._JC._CNT_HI_TX1 = Convert.ToInt32(CaptureLevels.TxHighCount.Min);
            blkData._JC._WakeUpInt = true;
            blkData._JC._SysIntDec = 30;
            blkData._JC._ADCAquSamp = 30;
            blkData._JC._ADCDelay = 60;
            blkData._JC._SamplingMode = 3;
        }
        void FrameAnalysis(CaptureConfig blkData)
        {
            blkData._Fx._Selected = false;
            blkData._Fx._PredictFrame = false;
        }
        #endregion

        /// <summary>
        /// Outcome handed back through e.Result. It keeps the device link privately, and its
        /// properties are set only by the constructor.
        /// </summary>
        public class AverageFrameResult : TaskEventArgs
        {
            #region Property
            private DeviceConnection _hal;

            public bool Succeeded
            {
                get { return _Succeeded; }
                private set { _Succeeded = value; }
            }
            private bool _Succeeded;

            public bool Completed
            {
                get { return _Completed; }
                private set { _Completed = value; }
            }
            private bool _Completed;

            public string Message
            {
                get { return _Message; }
                private set { _Message = value; }
            }
            private string _Message;
            #endregion

            #region Constructor
            public AverageFrameResult(DeviceConnection hal, bool completed, string message, bool succeeded)
            {
                _hal = hal;
                Completed = completed;
                Message = message;
                Succeeded = succeeded;
            }
            #endregion
        }
    }
}
