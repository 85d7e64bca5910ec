using System.ComponentModel;

using A;
using Firmware;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// Exports the MP-tool configuration file: AverageFrameTask derives the
	/// configuration from 16 averaged frames and writes it to the info's output path (with
	/// CaptureOptions.WriteChip it first saves the parameters to the register data file).
	/// </summary>
	internal class OutputConfigForm : TuningStepDialog
	{
		private ConfigFileInfo info;

		private CaptureOptions options;

		public OutputConfigForm(DeviceConnection device, IResultSink sink, ConfigFileInfo info, CaptureOptions options, bool oneShot) : base(device, sink, oneShot, "formAdvancedSettingTabPageOutputConfigurationFilesName", "msgOutputConfigurationFilesWarning", "formAdvancedSettingButtonExportConfigurationFiles", false)
		{
			this.Arrange(60, this.progressBar, 20);
			this.info = info;
			this.options = options;
		}

		protected override void Run(BackgroundWorker worker, DoWorkEventArgs e)
		{
			new AverageFrameTask(this.device, this.info, this.options).DoWork(worker, e);
		}

		protected override bool Judge(object result, out string message)
		{
			AverageFrameTask.AverageFrameResult export = (AverageFrameTask.AverageFrameResult)result;
			message = export.Succeeded ? this.info.ApplicationOutputPath() : export.Message;
			return export.Succeeded;
		}
	}
}
