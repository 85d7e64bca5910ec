using System;
using System.ComponentModel;
using System.Windows.Forms;

using A;
using ActivePneAcquisition;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// A step dialog that runs its step on a BackgroundWorker and shows its progress. A step that
	/// changes the parameters can be canceled (Cancel, closing the dialog or losing the device) and,
	/// when it does not succeed, leaves the parameters as they were before it started; a step that
	/// only captures frames runs to its end.
	/// </summary>
	internal abstract class TuningStepDialog : StepDialog
	{
		private DeviceParameters original;

		protected ProgressBar progressBar = new ProgressBar();

		private BackgroundWorker worker = new BackgroundWorker();

		protected TuningStepDialog(DeviceConnection device, IResultSink sink, bool oneShot, string titleKey, string warningKey, string startKey = "formAdvancedSettingButtonAutoDetect", bool changesParameters = true)
			: base(device, sink, oneShot, titleKey, warningKey, startKey)
		{
			this.progressBar.Name = "progressBar";
			this.progressBar.Maximum = 100;
			this.Controls.Add(this.progressBar);
			this.Arrange(150, this.progressBar, 20);

			this.worker.WorkerReportsProgress = true;
			this.worker.WorkerSupportsCancellation = changesParameters;
			this.worker.DoWork += (sender, e) => this.Run((BackgroundWorker)sender, e);
			this.worker.ProgressChanged += (sender, e) => this.progressBar.Value = Math.Max(0, Math.Min(this.progressBar.Maximum, e.ProgressPercentage));
			this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnRunWorkerCompleted);
		}

		/// <summary>
		/// Runs the step on the worker thread and leaves its result in e.Result.
		/// </summary>
		protected abstract void Run(BackgroundWorker worker, DoWorkEventArgs e);

		/// <summary>
		/// Reads the step's result on the UI thread: true when it succeeded, with the text of the
		/// Status block, or null when a window of the step has reported it (the dialog then closes).
		/// </summary>
		protected abstract bool Judge(object result, out string message);

		protected void SetProgressMaximum(int maximum)
		{
			this.progressBar.Maximum = maximum;
		}

		public void SubscribeEvents()
		{
			AppEvents.OnDeviceChanged += new EventHandler<CalibrationEventArgs>(this.OnDeviceStateChanged);
		}

		public void UnsubscribeEvents()
		{
			AppEvents.OnDeviceChanged -= new EventHandler<CalibrationEventArgs>(this.OnDeviceStateChanged);
		}

		/// <summary>
		/// A lost device cancels a running step.
		/// </summary>
		private void OnDeviceStateChanged(object sender, CalibrationEventArgs e)
		{
			this.device = e.GetDevice();
			if (!e.IsConnected())
			{
				this.CancelStep();
			}
		}

		protected override void Begin()
		{
			this.buttonCancel.Enabled = this.worker.WorkerSupportsCancellation;
			this.original = new DeviceParameters(this.device.Parameters);
			this.worker.RunWorkerAsync();
		}

		protected override bool CancelStep()
		{
			if (this.worker.IsBusy && this.worker.WorkerSupportsCancellation)
			{
				this.buttonCancel.Enabled = false;
				this.worker.CancelAsync();
			}
			return this.worker.IsBusy;
		}

		private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			string message = null;
			// A task that fails sets its result and rethrows: then only the error is read.
			bool succeeded = e.Error == null && this.Judge(e.Result, out message);
			if (e.Error != null)
			{
				message = e.Error.Message;
			}
			if (!succeeded && this.worker.WorkerSupportsCancellation)
			{
				try
				{
					this.device.Parameters.Update(this.original);
					this.device.WriteParameters(false, false);
				}
				catch (Exception ex)
				{
					message += Environment.NewLine + ex.Message;
				}
			}
			if (message == null)
			{
				this.reported = true;
				this.Close();
				return;
			}
			this.Finish(succeeded, message);
		}
	}
}
