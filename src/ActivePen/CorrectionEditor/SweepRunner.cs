/*
 * Runs an integration-time sweep on a connected device. It first tunes VCD through
 * CsaTunedVcdCalibration, saves a set of chip registers and writes fixed sweep values. It then
 * walks the Samples table from its last entry to its first, writing each entry's AFE frequency,
 * DAQ and CD settings and capturing 16 CDC frames per entry. The average frame gives a signal
 * level, and a drop below 95% of the best level so far ends the sweep, while the deviation frame
 * feeds Points. Afterwards the saved registers are written back, integration time is calibrated
 * from the entry where the sweep stopped, and CSA_CTRL0 may be raised; the outcome is reported
 * only through Result.
 */
namespace ActivePen.CorrectionEditor
{
    using A;
    using Measurements;
    using CalibrationModes;
    using F;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;

    /// <summary>
    /// Holds one sweep's state in instance fields: the saved register values, Points and Result.
    /// RunSweep does not clear Points, so a second run appends to the first run's points.
    /// </summary>
    internal class SweepRunner
    {
        private DeviceConnection device;
        /// <summary>
        /// Filled with 27 entries by the constructor. It is public, and RunSweep uses its Count for
        /// both the loop bounds and the progress values, so editing it changes the sweep order and
        /// the progress range.
        /// </summary>
        public List<IntegrationSettings> Samples = new List<IntegrationSettings>();
        /// <summary>
        /// One entry per table sample that passed the 95% test, appended in sweep order (largest
        /// IntegrationTime first); the sample that stopped the sweep is not added.
        /// </summary>
        public List<SweepPoint> Points = new List<SweepPoint>();
        /// <summary>
        /// hoppingSwitch through refMngt hold what SaveRegisters read and what RestoreRegisters
        /// writes back; until SaveRegisters runs they hold 0.
        /// </summary>
        private uint hoppingSwitch;
        private uint csaCtrl0;
        private uint csaCtrl1;
        private uint afeFreq;
        private uint daqConfig;
        private uint cdConfig1;
        private uint hoppingIndex;
        private uint refMngt;
        /// <summary>
        /// Null from construction until RunSweep sets it on its success, cancel or error path.
        /// </summary>
        private SweepResult result;

        /// <summary>
        /// Samples is filled here, so the table is ready before RunSweep is called; Result starts
        /// null.
        /// </summary>
        public SweepRunner(DeviceConnection connection, string name)
        {
            Device = connection;
            InitializeAveragingTable();
            Result = null;
        }

        /// <summary>
        /// Initializes the averaging table.
        /// </summary>
        private void InitializeAveragingTable()
        {
            LoadDefaultSamples();
        }

        /// <summary>
        /// Entries are in ascending IntegrationTime order, and RunSweep reads them from the end. The
        /// sweep therefore starts at IntegrationTime = 14 and moves toward IntegrationTime = 1. The
        /// first entry is the only one with CdConfig1 = 100; all others use 96.
        /// </summary>
        private void LoadDefaultSamples()
        {
            IntegrationSettings sample;
            // sample is a value type reused for every entry: Add stores a copy of its current
            // fields, so the later assignments do not alter entries already added.
            sample = default(IntegrationSettings);
            sample.IntegrationTime = 1d;
            sample.AfeFrequency = 80;
            sample.DaqConfig = 3191;
            sample.CdConfig1 = 100;
            this.Samples.Add(sample);
            sample.IntegrationTime = 1.5;
            sample.AfeFrequency = 80;
            sample.DaqConfig = 3191;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 2d;
            sample.AfeFrequency = 80;
            sample.DaqConfig = 3127;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 2.5;
            sample.AfeFrequency = 80;
            sample.DaqConfig = 2343;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 3d;
            sample.AfeFrequency = 70;
            sample.DaqConfig = 2087;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 3.5;
            sample.AfeFrequency = 60;
            sample.DaqConfig = 2087;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 4d;
            sample.AfeFrequency = 50;
            sample.DaqConfig = 2103;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 4.6;
            sample.AfeFrequency = 50;
            sample.DaqConfig = 1575;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 5d;
            sample.AfeFrequency = 40;
            sample.DaqConfig = 2343;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 5.5;
            sample.AfeFrequency = 40;
            sample.DaqConfig = 1831;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 6d;
            sample.AfeFrequency = 40;
            sample.DaqConfig = 1559;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 6.5;
            sample.AfeFrequency = 40;
            sample.DaqConfig = 1047;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 7d;
            sample.AfeFrequency = 30;
            sample.DaqConfig = 2087;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 7.667;
            sample.AfeFrequency = 30;
            sample.DaqConfig = 1575;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 8d;
            sample.AfeFrequency = 30;
            sample.DaqConfig = 1559;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 8.667;
            sample.AfeFrequency = 30;
            sample.DaqConfig = 1047;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 9d;
            sample.AfeFrequency = 30;
            sample.DaqConfig = 791;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 9.5;
            sample.AfeFrequency = 20;
            sample.DaqConfig = 2359;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 10d;
            sample.AfeFrequency = 20;
            sample.DaqConfig = 2343;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 10.5;
            sample.AfeFrequency = 20;
            sample.DaqConfig = 2087;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 11d;
            sample.AfeFrequency = 20;
            sample.DaqConfig = 1831;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 11.5;
            sample.AfeFrequency = 20;
            sample.DaqConfig = 1575;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 12d;
            sample.AfeFrequency = 20;
            sample.DaqConfig = 1319;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 12.5;
            sample.AfeFrequency = 20;
            sample.DaqConfig = 1303;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 13d;
            sample.AfeFrequency = 20;
            sample.DaqConfig = 807;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 13.5;
            sample.AfeFrequency = 20;
            sample.DaqConfig = 551;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
            sample.IntegrationTime = 14d;
            sample.AfeFrequency = 20;
            sample.DaqConfig = 535;
            sample.CdConfig1 = 96;
            this.Samples.Add(sample);
        }

        /// <summary>
        /// Reports progress as (Count - 1) - index, so with the 27 default entries the first entry
        /// swept reports 0 and the last reports 26. A stop on the 95% test also reports 26.
        /// </summary>
        public void RunSweep(ref BackgroundWorker worker)
        {
            CsaTunedVcdCalibration calibration = null;
            // saved becomes true only once SaveRegisters has finished, and the catch uses it to
            // decide whether to restore. If the calibration constructor throws, calibration stays
            // null and the catch does not touch it.
            bool saved = false;
            try
            {
                calibration = new CsaTunedVcdCalibration(Device);
                // TuneVcd runs before SaveRegisters, so the saved values are read after tuning; if
                // tuning throws, nothing is restored.
                calibration.TuneVcd();

                SaveRegisters();
                saved = true;
                // CSA_CTRL0, CSA_CTRL1, SYSTEM_REF_MNGT and the forced hopping index are written
                // once and stay in place for every entry, because ApplySample only writes the AFE
                // frequency, DAQ and CD registers.
                ApplySweepRegisters();
                int index;
                int peakSignal;
                FrameCollection frames;
                FrameStatistics signalStats;
                FrameStatistics sampleStats;

                // Starting at -1 lets the first entry's AvgMin (when 0 or more) become the peak.
                // The 95% test then cannot end the sweep on the first entry, since x < 0.95x is
                // false for x >= 0.
                peakSignal = -1;
                frames = new FrameCollection(16);
                // CDC frames are selected once for the whole sweep, with a 20 ms pause before
                // anything else runs.
                Device.SelectFrameType((ScanMode)Device.FrameTypes.CDC.Value);
                Thread.Sleep(20);
                // A cancel requested during tuning or setup is handled here, before any table
                // entry is written; registers and VCD are restored, but no calibration runs.
                if (worker.CancellationPending)
                {
                    Result = new SweepResult(false, "User canceled", true);
                    RestoreRegisters();
                    calibration.RestoreVcd();
                }
                else
                {
                    // index is declared outside the loop because its value afterwards chooses the
                    // entry to calibrate: -1 if every entry passed, otherwise the entry that
                    // failed the 95% test. With the default table the loop goes from
                    // IntegrationTime 14 down to 1.
                    for (index = Samples.Count - 1; index >= 0; index--)
                    {
                        ApplySample(Samples[index]);
                        // A 25 ms pause separates writing the new settings from the first capture.
                        Thread.Sleep(25);
                        // The collection is reused, so clearing it keeps each entry's statistics
                        // to its own 16 frames.
                        frames.Clear();
                        for (int frameIndex = 0; frameIndex < 16; frameIndex++)
                        {
                            // For each frame: trigger a capture, wait 20 ms, then request
                            // BytePerFrame * FrameCount * 2 bytes and wrap them with the current
                            // RX/TX range. For example, BytePerFrame 100 and FrameCount 1 request
                            // 200 bytes.
                            Device.SetCaptureTrigger(true);
                            Thread.Sleep(20);
                            FrameData frame = new FrameData(Device.BytePerFrame,
                                            Device.GetRxStart(),
                                            Device.GetRxEnd(),
                                            Device.GetTxStart(),
                                            Device.GetTxEnd(),
                                            Device.RequestImage((int)((Convert.ToUInt32(Device.BytePerFrame) * Convert.ToUInt32(Device.FrameCount)) * 2)));

                            frames.Append(frame);
                        }
                        // The largest value of the deviation statistics is what Points records.
                        // The AvgMin of the average statistics is the signal level compared with
                        // the peak.
                        sampleStats = new FrameStatistics(frames.Deviation());
                        signalStats = new FrameStatistics(frames.Average());
                        if (peakSignal < signalStats.AvgMin)
                        {
                            peakSignal = signalStats.AvgMin;
                        }
                        // Stops once the signal falls below 95% of the best AvgMin seen. Example:
                        // a peak of 2000 gives a limit of 1900, so an AvgMin of 1850 breaks with
                        // index left on that entry. That entry is not added to Points and is the
                        // one calibrated afterwards.
                        if (signalStats.AvgMin < ((95.0 * peakSignal) / 100.0))
                        {
                            // Reports the final progress value before leaving early, so reported
                            // progress reaches Count - 1 even though entries remain.
                            worker.ReportProgress(Samples.Count - 1);
                            break;
                        }
                        SweepPoint item = new SweepPoint(sampleStats.GetMax(),
                                          Samples[index]);
                        Points.Add(item);
                        worker.ReportProgress((Samples.Count - 1) - index);
                        // Cancel is checked after the entry is recorded, so its point stays in
                        // Points. Registers and VCD are restored and no calibration runs.
                        if (worker.CancellationPending)
                        {
                            Result = new SweepResult(false, "User canceled", true);
                            RestoreRegisters();
                            calibration.RestoreVcd();
                            return;
                        }
                    }
                    // The saved values replace the sweep values before CalibrateIntegrationTime
                    // and AdjustCsaControl run.
                    RestoreRegisters();
                    // After a break, index points at the entry that failed the 95% test. After a
                    // full pass index is -1, and the first table entry (IntegrationTime 1 by
                    // default) is used instead.
                    if (index >= 0)
                    {
                        calibration.CalibrateIntegrationTime(Samples[index]);
                    }
                    else
                    {
                        calibration.CalibrateIntegrationTime(Samples[0]);
                    }
                    // If this or the calibration throws, the catch records the message and calls
                    // RestoreRegisters a second time.
                    AdjustCsaControl();
                    Result = new SweepResult(true,
                              string.Empty,
                              false);
                }
            }
            catch (Exception exception)
            {
                // Any exception ends up here as a message, including one from a register write,
                // RestoreRegisters or calibration. The caller must inspect Result. Once the
                // registers were saved, they and the VCD are restored as on a cancel; an exception
                // from that restore propagates.
                Result = new SweepResult(false,
                          exception.Message,
                          false);
                // saved is still false when the calibration constructor, TuneVcd or SaveRegisters
                // threw, so in those cases no restore is attempted.
                if (saved)
                {
                    RestoreRegisters();
                    calibration.RestoreVcd();
                }
            }
        }

        /// <summary>
        /// Captures each register before this class writes to any of them. A lookup that yields no
        /// RegisterField makes the cast null, and the .GetValue() call throws NullReferenceException.
        /// </summary>
        private void SaveRegisters()
        {
            // Switch is written back only by RestoreRegisters; neither ApplySweepRegisters nor
            // ApplySample writes it.
            HoppingSwitch = (Device.Parameters.GetRegister("FHopping",
                                  "FHopping",
                                  "Switch",
                                  false) as RegisterField).GetValue();
            CsaCtrl0 = (Device.Parameters.GetRegister("Touch Sensor",
                                  "TS",
                                  "TCON_CSA_CTRL0",
                                  false) as RegisterField).GetValue();
            CsaCtrl1 = (Device.Parameters.GetRegister("Touch Sensor",
                                  "TS",
                                  "TCON_CSA_CTRL1",
                                  false) as RegisterField).GetValue();
            RefMngt = (Device.Parameters.GetRegister("Touch Sensor",
                                  "TS",
                                  "SYSTEM_REF_MNGT",
                                  false) as RegisterField).GetValue();
            // Only one AFE frequency register is saved. It is chosen by the same
            // Device.Parameters.HasAfeFreq100() test RestoreRegisters uses, so both must pick the
            // same name, since AfeFreq holds only one value.
            if (Device.Parameters.HasAfeFreq100())
            {
                AfeFreq = (Device.Parameters.GetRegister("Controller",
                                      "AFE",
                                      "AFE_FREQ_100",
                                      false) as RegisterField).GetValue();
            }
            else
            {
                AfeFreq = (Device.Parameters.GetRegister("Controller",
                                      "AFE",
                                      "AFE_FREQ_10",
                                      false) as RegisterField).GetValue();
            }
            DaqConfig = (Device.Parameters.GetRegister("Touch Sensor",
                               "TS",
                               "TCON_DAQ_CONFIG",
                               false) as RegisterField).GetValue();
            CdConfig1 = (Device.Parameters.GetRegister("Touch Sensor",
                               "TS",
                               "TCON_CD_CONFIG1",
                               false) as RegisterField).GetValue();
            // The forced hopping index is saved because ApplySweepRegisters sets it to 0.
            HoppingIndex = (Device.Parameters.GetRegister("FHopping",
                                  "FHopping",
                                  "force hopping index",
                                  false) as RegisterField).GetValue();
        }

        /// <summary>
        /// Writes the fixed CSA, reference and hopping values used for every sample. The finally
        /// makes Device.RestoreAndWait(100, 5) follow the Device.ExecuteAndWaitCommand call on every
        /// path, including when a write throws.
        /// </summary>
        private void ApplySweepRegisters()
        {
            try
            {
                // Every writer except AdjustCsaControl uses the same bracket: the ActiveChipRegAdd
                // command, then the edits, then the image write, with RestoreAndWait in the
                // finally.
                Device.ExecuteAndWaitCommand(Device.Commands.ActiveChipRegAdd,
                                   100,
                                   5);


                // Values here are hex text with a 0x prefix; the changed flag returned by each
                // call is not read.
                Device.Parameters.SetRegister("Touch Sensor",
                                           "TS",
                                           "TCON_CSA_CTRL0",
                                           "0x1F10",
                                           out bool changed);
                Device.Parameters.SetRegister("Touch Sensor",
                                           "TS",
                                           "TCON_CSA_CTRL1",
                                           "0x3F08",
                                           out changed);
                Device.Parameters.SetRegister("Touch Sensor",
                                           "TS",
                                           "SYSTEM_REF_MNGT",
                                           "0x1A87",
                                           out changed);
                Device.Parameters.SetRegister("FHopping",
                                           "FHopping",
                                           "force hopping index",
                                           "0",
                                           out changed);



                byte[] image;
                // All edits go into Device.Parameters first. One image is then built from them,
                // written to RAM and applied with Reconfigure, followed by a 5 ms pause.
                image = Device.Parameters.GetImage();
                Device.ChipProperty.WriteParametersToRam(image);
                Device.ChipProperty.Reconfigure();
                Thread.Sleep(5);
            }
            catch
            {
                throw;
            }
            finally
            {
                Device.RestoreAndWait(100,
                                   5);
            }
        }

        /// <summary>
        /// Writes back every value SaveRegisters captured. Hex registers go out as lowercase hex
        /// without a prefix, so 0x1F10 becomes "1f10"; AfeFreq and HoppingIndex go out as decimal
        /// text. Until SaveRegisters has run, the fields hold 0 and those zeros would be written.
        /// </summary>
        private void RestoreRegisters()
        {
            try
            {
                Device.ExecuteAndWaitCommand(Device.Commands.ActiveChipRegAdd,
                                   100,
                                   5);


                Device.Parameters.SetRegister("FHopping",
                                           "FHopping",
                                           "Switch",
                                           Convert.ToString(HoppingSwitch, 16),
                                           out bool changed);
                Device.Parameters.SetRegister("Touch Sensor",
                                           "TS",
                                           "TCON_CSA_CTRL0",
                                           Convert.ToString(CsaCtrl0, 16),
                                           out changed);
                Device.Parameters.SetRegister("Touch Sensor",
                                           "TS",
                                           "TCON_CSA_CTRL1",
                                           Convert.ToString(CsaCtrl1,
                                                            16),
                                           out changed);
                Device.Parameters.SetRegister("Touch Sensor",
                                           "TS",
                                           "SYSTEM_REF_MNGT",
                                           Convert.ToString(RefMngt,
                                                            16),
                                           out changed);
                // Uses the same test as SaveRegisters. Only that one AFE register is restored,
                // although ApplySample may have written both AFE_FREQ_100 and AFE_FREQ_10.
                if (Device.Parameters.HasAfeFreq100())
                {
                    Device.Parameters.SetRegister("Controller",
                                               "AFE",
                                               "AFE_FREQ_100",
                                               AfeFreq.ToString(),
                                               out changed);
                }
                else
                {
                    Device.Parameters.SetRegister("Controller",
                                               "AFE",
                                               "AFE_FREQ_10",
                                               AfeFreq.ToString(),
                                               out changed);
                }
                Device.Parameters.SetRegister("Touch Sensor",
                                           "TS",
                                           "TCON_DAQ_CONFIG",
                                           Convert.ToString(DaqConfig, 16),
                                           out changed);
                Device.Parameters.SetRegister("Touch Sensor",
                                           "TS",
                                           "TCON_CD_CONFIG1",
                                           Convert.ToString(CdConfig1, 16),
                                           out changed);
                Device.Parameters.SetRegister("FHopping",
                                           "FHopping",
                                           "force hopping index",
                                           HoppingIndex.ToString(),
                                           out changed);


                byte[] image;
                image = Device.Parameters.GetImage();
                Device.ChipProperty.WriteParametersToRam(image);
                Device.ChipProperty.Reconfigure();
                Thread.Sleep(5);
            }
            catch
            {
                throw;
            }
            finally
            {
                Device.RestoreAndWait(100,
                                   5);
            }
        }

        /// <summary>
        /// Writes one table entry. For the first entry (AfeFrequency 80, DaqConfig 3191, CdConfig1
        /// 100) it writes "800" to AFE_FREQ_100 when HasAfeFreq100() is true, "80" to AFE_FREQ_10,
        /// "c77" to TCON_DAQ_CONFIG and "64" to TCON_CD_CONFIG1.
        /// </summary>
        private void ApplySample(IntegrationSettings sample)
        {
            try
            {
                Device.ExecuteAndWaitCommand(Device.Commands.ActiveChipRegAdd,
                                   100,
                                   5);
                bool changed;


                // When AFE_FREQ_100 exists, both registers are written: ten times the frequency to
                // AFE_FREQ_100 and the plain value to AFE_FREQ_10. Example: AfeFrequency 20 writes
                // "200" and "20".
                if (Device.Parameters.HasAfeFreq100())
                {
                    Device.Parameters.SetRegister("Controller",
                                               "AFE",
                                               "AFE_FREQ_100",
                                               (sample.AfeFrequency * 10).ToString(),
                                               out changed);
                    Device.Parameters.SetRegister("Controller",
                                               "AFE",
                                               "AFE_FREQ_10",
                                               sample.AfeFrequency.ToString(),
                                               out changed);
                }
                else
                {
                    Device.Parameters.SetRegister("Controller",
                                               "AFE",
                                               "AFE_FREQ_10",
                                               sample.AfeFrequency.ToString(),
                                               out changed);
                }
                // These go out as lowercase hex without a prefix: for the last table entry, 535
                // becomes "217" and 96 becomes "60".
                Device.Parameters.SetRegister("Touch Sensor",
                                           "TS",
                                           "TCON_DAQ_CONFIG",
                                           Convert.ToString(sample.DaqConfig, 16),
                                           out changed);
                Device.Parameters.SetRegister("Touch Sensor",
                                           "TS",
                                           "TCON_CD_CONFIG1",
                                           Convert.ToString(sample.CdConfig1, 16),
                                           out changed);


                byte[] image;
                image = Device.Parameters.GetImage();
                Device.ChipProperty.WriteParametersToRam(image);
                Device.ChipProperty.Reconfigure();
                Thread.Sleep(5);
            }
            catch
            {
                throw;
            }
            finally
            {
                Device.RestoreAndWait(100,
                                   5);
            }
        }

        /// <summary>
        /// Runs after calibration, on the restored registers. It captures one CDC frame and, if its
        /// AvgMin is under 1000, sets the two low bits of TCON_CSA_CTRL0. Unlike the other writers,
        /// it commits with Device.WriteParameters(false, false) and has no
        /// ActiveChipRegAdd/RestoreAndWait bracket.
        /// </summary>
        private void AdjustCsaControl()
        {
            try
            {
                Device.SelectFrameType((ScanMode)Device.FrameTypes.CDC.Value);
                Thread.Sleep(20);
                // Only a single frame is captured here, not the 16 used per entry in the sweep.
                Device.SetCaptureTrigger(true);
                Thread.Sleep(20);
                FrameData frame = new FrameData(Device.BytePerFrame,
                                   Device.GetRxStart(),
                                   Device.GetRxEnd(),
                                   Device.GetTxStart(),
                                   Device.GetTxEnd(),
                                   Device.RequestImage((int)((Convert.ToUInt32(Device.BytePerFrame) * Convert.ToUInt32(Device.FrameCount)) * 2)));

                if (new FrameStatistics(frame).AvgMin < 1000)
                {
                    uint csaControl;
                    csaControl = (Device.Parameters.GetRegister("Touch Sensor",
                                        "TS",
                                        "TCON_CSA_CTRL0",
                                        false) as RegisterField).GetValue();
                    // Forces bits 0 and 1 to 1 and keeps the rest. Example: 0x1F10 becomes 0x1F13
                    // and is written as "0x1F13"; "X4" gives at least four uppercase hex digits.
                    csaControl &= 0xfffffffcu;
                    csaControl |= 3u;
                    Device.Parameters.SetRegister("Touch Sensor",
                                               "TS",
                                               "TCON_CSA_CTRL0",
                                               "0x" + csaControl.ToString("X4"),
                                               out bool changed);
                    Device.WriteParameters(false,
                                       false);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Read-only from outside. Each point pairs the largest value of an entry's 16-frame
        /// deviation statistics with the table entry that produced it.
        /// </summary>
        public class SweepPoint
        {
            private int maxDeviation;
            private IntegrationSettings sample;

            public int MaxDeviation
            {
                get { return maxDeviation; }
                private set { maxDeviation = value; }
            }

            public IntegrationSettings Sample
            {
                get { return sample; }
                private set { sample = value; }
            }

            public SweepPoint(int maxDeviation, IntegrationSettings sample)
            {
                MaxDeviation = maxDeviation;
                Sample = sample;
            }
        }

        /// <summary>
        /// RunSweep creates three shapes: success (true, empty message, false), cancel (false,
        /// "User canceled", true) and error (false, exception message, false).
        /// </summary>
        public class SweepResult
        {
            private bool success;
            private string message;
            private bool cancelled;

            public bool Success
            {
                get { return success; }
                private set { success = value; }
            }

            public string Message
            {
                get { return message; }
                private set { message = value; }
            }

            public bool Cancelled
            {
                get { return cancelled; }
                private set { cancelled = value; }
            }

            public SweepResult(bool success, string message, bool cancelled)
            {
                Success = success;
                Message = message;
                Cancelled = cancelled;
            }
        }

        // Properties

        public DeviceConnection Device
        {
            get { return device; }
            set { device = value; }
        }

        /// <summary>
        /// These setters are public, so outside code can change what RestoreRegisters writes back.
        /// </summary>
        public uint HoppingSwitch
        {
            get { return hoppingSwitch; }
            set { hoppingSwitch = value; }
        }

        public uint CsaCtrl0
        {
            get { return csaCtrl0; }
            set { csaCtrl0 = value; }
        }

        public uint CsaCtrl1
        {
            get { return csaCtrl1; }
            set { csaCtrl1 = value; }
        }

        public uint AfeFreq
        {
            get { return afeFreq; }
            set { afeFreq = value; }
        }

        public uint DaqConfig
        {
            get { return daqConfig; }
            set { daqConfig = value; }
        }

        public uint CdConfig1
        {
            get { return cdConfig1; }
            set { cdConfig1 = value; }
        }

        public uint HoppingIndex
        {
            get { return hoppingIndex; }
            set { hoppingIndex = value; }
        }

        public uint RefMngt
        {
            get { return refMngt; }
            set { refMngt = value; }
        }

        public SweepResult Result
        {
            get { return result; }
            private set { result = value; }
        }
    }
}
