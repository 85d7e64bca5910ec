/*
 * Loads a parameter file from disk and merges it into a copy of the device's current parameters.
 * It then installs the merged set on the device connection and calls WriteParameters, as a
 * background task with progress reports. A missing file, a load or merge failure, or a write
 * failure each gives a ParameterReadResult with both flags false, after progress 100 and a
 * one-second pause. Only a completed write gives the success result.
 */
using System;
using System.ComponentModel;
using A;
using ActivePen.CorrectionEditor;
using Measurements;

namespace Firmware
{
    internal class ParameterReadTask : BackgroundWorkerTask
    {
        #region Property
        private DeviceConnection _hal = default(DeviceConnection);

        /// <summary>
        /// Progress goes to this worker, supplied by the constructor, rather than to DoWork's
        /// worker argument.
        /// </summary>
        private BackgroundWorker _worker = default(BackgroundWorker);

        public string ParametersPath
        {
            get { return _ParametersPath; }
            private set { _ParametersPath = value; }
        }
        private string _ParametersPath = default(string);
        #endregion

        public ParameterReadTask(System.ComponentModel.BackgroundWorker worker, DeviceConnection hal, string parametersPath)
        {
            _hal = hal;
            _worker = worker;
            ParametersPath = parametersPath;
        }

        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (System.IO.File.Exists(ParametersPath) == false)
            {
                _worker.ReportProgress(100);
                System.Threading.Thread.Sleep(1000);
                e.Result = new ParameterReadResult(false, false, "Parameters file does not exist");
                return;
            }

            _worker.ReportProgress(30);
            // The merge works on a copy built from the current parameters, so _hal.Parameters is
            // replaced only after loading and Update both succeed.
            DeviceParameters param = new DeviceParameters(_hal.Parameters);
            try
            {
                // Any exception from LoadFile or Update is caught below before the assignment, so
                // the connection keeps its previous parameters.
                DeviceParameters tempParams = DeviceParameters.LoadFile(ParametersPath, true);
                param.Update(tempParams);
            }
            catch (Exception ex)
            {
                _worker.ReportProgress(100);
                System.Threading.Thread.Sleep(1000);
                e.Result = new ParameterReadResult(false, false, ex.Message);
                return;
            }
            // From here on, the merged parameters stay installed even if the write below fails.
            _hal.Parameters = param;


            _worker.ReportProgress(60);
            try
            {
                // An exception from the write is not inspected; the failure result carries a fixed
                // message instead of the exception text.
                _hal.WriteParameters(true, false);
                _worker.ReportProgress(100);
                e.Result = new ParameterReadResult(true, true, string.Empty);
            }
            catch
            {
                _worker.ReportProgress(100);
                System.Threading.Thread.Sleep(1000);
                e.Result = new ParameterReadResult(false, false, "Write parameters exception");
            }
        }

        /// <summary>
        /// Uses the same constructor order as FirmwareUpdateResult: (succeeded, completed,
        /// message).
        /// </summary>
        public class ParameterReadResult : TaskEventArgs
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
            public ParameterReadResult(bool succeeded, bool completed, string message)
            {
                Succeeded = succeeded;
                Completed = completed;
                Message = message;
            }
            #endregion
        }

    }
}
