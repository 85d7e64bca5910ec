using System.ComponentModel;

using A;
using ActivePen.CorrectionEditor;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// Tunes the panel drive and the integration time: SweepRunner tunes the
	/// boost voltage, sweeps the integration times and calibrates the CSA gain, writing and
	/// applying what it finds.
	/// </summary>
	internal class TpMeasurementForm : TuningStepDialog
	{
		private SweepRunner runner;

		public TpMeasurementForm(DeviceConnection device, IResultSink sink, bool oneShot) : base(device, sink, oneShot, "formAdvancedSettingTabPageTPMeasurementName", "msgTPMeasurementWarning")
		{
			this.runner = new SweepRunner(device, this.Text);
			this.SetProgressMaximum(this.runner.Samples.Count - 1);
		}

		protected override void Run(BackgroundWorker worker, DoWorkEventArgs e)
		{
			this.runner.Device = this.device;
			this.runner.RunSweep(ref worker);
			e.Result = this.runner.Result;
		}

		protected override bool Judge(object result, out string message)
		{
			SweepRunner.SweepResult sweep = (SweepRunner.SweepResult)result;
			message = sweep.Success ? "VCD_VOLT = " + this.Register("Boost HV", "Boost HV", "VCD_VOLT") + ", AFE_FREQ_10 = " + this.Register("Controller", "AFE", "AFE_FREQ_10") + ", TCON_DAQ_CONFIG = " + this.Register("Touch Sensor", "TS", "TCON_DAQ_CONFIG") + ", TCON_CSA_CTRL0 = " + this.Register("Touch Sensor", "TS", "TCON_CSA_CTRL0") : sweep.Message;
			return sweep.Success;
		}

		private string Register(string section, string group, string name)
		{
			return this.device.Parameters.GetRegister(section, group, name, false).ToString();
		}
	}
}
