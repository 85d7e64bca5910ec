/*
 * Runs a firmware maintenance sequence as a background task. It first dumps the flash contents to
 * OutputPath, can then save the current parameters to the default parameter file, can write a
 * firmware image and verify it by checksum, and finally erases a fixed 0x4000-byte region at the
 * EEPROM address. The flash dump, firmware write and erase stages each call ExecuteAndWaitCommand
 * with ActiveChipRegAdd before their work and RestoreAndWait in a finally block. A failing stage
 * stores a FirmwareUpdateResult with both flags false in e.Result.
 */
using System;
using System.IO;
using System.ComponentModel;
using A;
using ActivePen.CorrectionEditor;
using Measurements;

namespace Firmware
{
    internal class FirmwareUpdateTask : BackgroundWorkerTask
    {

        #region Property

        private DeviceConnection _hal = default(DeviceConnection);

        public string OutputPath
        {
            get { return _OutputPath; }
            private set { _OutputPath = value; }
        }
        private string _OutputPath = default(string);

        public bool FlashFirmware
        {
            get { return _FlashFirmware; }
            private set { _FlashFirmware = value; }
        }
        private bool _FlashFirmware = false;

        public bool SaveParameters
        {
            get { return _SaveParameters; }
            private set { _SaveParameters = value; }
        }
        private bool _SaveParameters = default(bool);

        /// <summary>
        /// Receives every progress report; DoWork's own worker argument is not used for progress.
        /// </summary>
        private BackgroundWorker MyWorker = default(BackgroundWorker);

        /// <summary>
        /// Either the literal "EmbeddedFile", which selects the image embedded in the assembly, or
        /// a path to a firmware file.
        /// </summary>
        public string FirmwareSource
        {
            get { return _FirmwareSource; }
            private set { _FirmwareSource = value; }
        }
        private string _FirmwareSource = default(string);
        #endregion

        #region Constructor
        public FirmwareUpdateTask(System.ComponentModel.BackgroundWorker worker, DeviceConnection hal, string outputPath,
            bool flashFirmware = false, string firmwareSource = "EmbeddedFile", bool saveParameters = false)
        {
            _hal = hal;
            OutputPath = outputPath;
            FlashFirmware = flashFirmware;
            MyWorker = worker;
            FirmwareSource = firmwareSource;
            SaveParameters = saveParameters;
        }

        #endregion

        #region Method

        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs e)
        {
            try
            {
                // A previous dump at OutputPath is removed before the new one is written.
                DeleteIfExists(OutputPath);

                _hal.ExecuteAndWaitCommand(_hal.Commands.ActiveChipRegAdd, 100, 5);

                // The flash is read through FlashDumpReader.ReadAll and written to OutputPath. A
                // failure here, including in the delete, is reported as a failed wif save, and
                // RestoreAndWait runs in either case.
                byte[] FileBytes = FlashDumpReader.ReadAll(_hal);
                System.IO.File.WriteAllBytes(OutputPath, FileBytes);
                MyWorker.ReportProgress(20);
            }
            catch
            {
                MyWorker.ReportProgress(100);
                e.Result = new FirmwareUpdateResult(false, false, "Fail to save wif");
                return;
            }
            finally
            {
                _hal.RestoreAndWait(100, 5);
            }

            // Saved parameters replace any existing default parameter file.
            if (SaveParameters)
            {
                try
                {
                    DeleteIfExists(ParameterPaths.DefaultFile);
                    _hal.Parameters.SaveFile(ParameterPaths.DefaultFile, false);
                    MyWorker.ReportProgress(30);
                }
                catch
                {
                    MyWorker.ReportProgress(100);
                    e.Result = new FirmwareUpdateResult(false, false, "Fail to save parameters");
                    return;
                }
            }

            if (FlashFirmware)
            {
                //Get .bin
                byte[] fwByte;
                // This is an exact, case-sensitive match against the sentinel, so any other value,
                // including "embeddedfile", is treated as a file path.
                if (string.Compare(this.FirmwareSource, "EmbeddedFile") == 0)
                {
                    fwByte = getDefaultBin();
                }
                else
                {
                    if (System.IO.File.Exists(this.FirmwareSource) == false)
                    {
                        MyWorker.ReportProgress(100);
                        e.Result = new FirmwareUpdateResult(false, false, "Firmware file does not exist");
                        return;
                    }
                    fwByte = File.ReadAllBytes(this.FirmwareSource);

                }

                try
                {
                    // A block address of 0 is rejected before the chip is activated; the finally
                    // block still calls RestoreAndWait.
                    int FwAddr = _hal.HalFwInfo.BlockAddr;
                    if (FwAddr == 0)
                    {
                        e.Result = new FirmwareUpdateResult(false, false, "Invalid address");
                        return;
                    }

                    _hal.ExecuteAndWaitCommand(_hal.Commands.ActiveChipRegAdd, 100, 5);

                    // WriteAndVerify stores its own result in e.Result. On success, that result is
                    // later replaced by the erase stage's result. On a checksum mismatch, the
                    // thrown exception reaches the catch below, which replaces the result with the
                    // message "Checksum fails!".
                    WriteAndVerify(fwByte, FwAddr, e);
                    MyWorker.ReportProgress(60);
                }
                catch (Exception ex)
                {
                    MyWorker.ReportProgress(100);
                    e.Result = new FirmwareUpdateResult(false, false, ex.Message);
                    return;
                }
                finally
                {
                    _hal.RestoreAndWait(100, 5);
                }
            }

            // Runs whether or not firmware was flashed or parameters saved. It erases 0x4000
            // (16384) bytes starting at EepromAddr, and only success here produces the overall
            // success result.
            try
            {
                int eepromSize = 0x4000;
                Erase((uint)_hal.HalFwInfo.EepromAddr, eepromSize);
                MyWorker.ReportProgress(100);
                e.Result = new FirmwareUpdateResult(true, true, string.Empty);
            }
            catch (Exception ex)
            {
                e.Result = new FirmwareUpdateResult(false, false, ex.Message);
            }

        }

        /// <summary>
        /// Calls HaltFw(false), erases exactly fwBytes.Length bytes at addr, writes the image, and
        /// calls HaltFw(true). It then compares a checksum computed locally over the image with one
        /// read back from the same flash range.
        /// </summary>
        protected void WriteAndVerify(byte[] fwBytes, int addr, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                _hal.HaltFw(false);
                MyWorker.ReportProgress(30);

                _hal.EraseFlash((uint)addr, fwBytes.Length);
                MyWorker.ReportProgress(40);

                _hal.WriteFlash((uint)addr, fwBytes, 0, fwBytes.Length);
                MyWorker.ReportProgress(70);

                _hal.HaltFw(true);
                MyWorker.ReportProgress(80);
                uint originalChecksum = DeviceConnection.GetChecksum(0, fwBytes, 0, fwBytes.Length);
                uint flashChecksum = _hal.GetFlashChecksum((uint)addr, fwBytes.Length);
                MyWorker.ReportProgress(90);
                if (originalChecksum != flashChecksum)
                {
                    // The X4 format gives upper-case hex padded to at least four digits, so
                    // checksums 0x1A2B and 0xFF print as 1A2B and 00FF.
                    e.Result = new FirmwareUpdateResult(false, false, "Checksum mismatch : Original=" + originalChecksum.ToString("X4") + ", Flash checksum=" + flashChecksum.ToString("X4"));
                    throw new Exception("Checksum fails!");
                }
                else
                {
                    e.Result = new FirmwareUpdateResult(true, true, "Checksum OK. (0x" + flashChecksum.ToString("X4") + ")");
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // HaltFw(true) is called again here so that it also runs when the erase, write or
                // checksum step throws; progress ends at 100 either way.
                _hal.HaltFw(true);
                MyWorker.ReportProgress(100);
            }
        }

        /// <summary>
        /// Loads the firmware image that is embedded as a manifest resource, reading as many bytes
        /// as its stream holds.
        /// </summary>
        byte[] getDefaultBin()
        {
            byte[] bytesFw = null;

            var assembly = System.Reflection.Assembly.GetExecutingAssembly();

            // GetManifestResourceStream returns null for an unknown resource name, and the
            // BinaryReader constructor then throws ArgumentNullException.
            using (var reader = new BinaryReader(assembly.GetManifestResourceStream("BriteFen.Resources.FW_CI3.0S_S3.1.00rc210_2018_11_30.bin")))
            {
                // Convert.ToInt32 throws OverflowException for a stream longer than int.MaxValue
                // bytes.
                int dataLength = Convert.ToInt32(reader.BaseStream.Length);
                bytesFw = reader.ReadBytes(dataLength);
            }
            return bytesFw;
        }

        void DeleteIfExists(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Activates the chip, calls HaltFw(false) and erases len bytes at addr. A false return
        /// from EraseFlash becomes an exception, so the method either returns true or throws.
        /// </summary>
        bool Erase(uint addr, int len)
        {
            try
            {
                _hal.ExecuteAndWaitCommand(_hal.Commands.ActiveChipRegAdd, 100, 5);
                _hal.HaltFw(false);
                if (!_hal.EraseFlash(addr, len))
                    throw new Exception("Erase section fail");
                return true;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Cleanup matches the firmware write stage: HaltFw(true) and then RestoreAndWait,
                // which also run when the erase throws.
                _hal.HaltFw(true);
                _hal.RestoreAndWait(100, 5);
            }
        }
        #endregion

        /// <summary>
        /// The argument order is (succeeded, completed, message), unlike AverageFrameResult; every
        /// call in this class passes equal values for the two flags.
        /// </summary>
        public class FirmwareUpdateResult : TaskEventArgs
        {
            #region Property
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
            public FirmwareUpdateResult(bool succeeded, bool completed, string message)
            {
                Succeeded = succeeded;
                Completed = completed;
                Message = message;
            }
            #endregion
        }

    }
}
