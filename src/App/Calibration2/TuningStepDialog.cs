using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using A;
using ActivePneAcquisition;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// A tab dialog of FormAdvancedSetting that runs one tuning step on a BackgroundWorker. It shows
	/// the step's warning and starts on its button, or at once when the one-shot run drives it (it
	/// then also closes when the step ends). Cancel stops the step; a step that does not succeed
	/// leaves the parameters as they were before it started. The outcome goes to the sink as the
	/// Status block.
	/// </summary>
	internal abstract class TuningStepDialog : Form
	{
		protected DeviceConnection device;

		private IResultSink sink;

		private bool oneShot;

		private string warningKey;

		private bool closeWhenDone;

		private bool reported;

		private DeviceParameters original;

		private Label labelMessage = new Label();

		private ProgressBar progressBar = new ProgressBar();

		private Button buttonStart = new Button();

		private Button buttonCancel = new Button();

		private BackgroundWorker worker = new BackgroundWorker();

		protected TuningStepDialog(DeviceConnection device, IResultSink sink, bool oneShot, string titleKey, string warningKey)
		{
			this.device = device;
			this.sink = sink;
			this.oneShot = oneShot;
			this.warningKey = warningKey;

			this.Text = LocalizedStrings.GetString(titleKey);
			this.Icon = IconProvider.GetIcon();
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new System.Drawing.Size(420, 240);

			this.labelMessage.Name = "labelMessage";
			this.labelMessage.SetBounds(12, 12, 396, 150);
			this.progressBar.Name = "progressBar";
			this.progressBar.SetBounds(12, 168, 396, 20);
			this.progressBar.Maximum = 100;
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Text = LocalizedStrings.GetString("formAdvancedSettingButtonAutoDetect");
			this.buttonStart.SetBounds(206, 200, 96, 28);
			this.buttonStart.Click += (sender, e) => this.Start();
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Text = LocalizedStrings.GetString("msgTpOrientationCancelButton");
			this.buttonCancel.SetBounds(312, 200, 96, 28);
			this.buttonCancel.Click += new EventHandler(this.OnCancelClick);
			this.Controls.AddRange(new Control[] { this.labelMessage, this.progressBar, this.buttonStart, this.buttonCancel });

			this.worker.WorkerReportsProgress = true;
			this.worker.WorkerSupportsCancellation = true;
			this.worker.DoWork += (sender, e) => this.Run((BackgroundWorker)sender, e);
			this.worker.ProgressChanged += (sender, e) => this.progressBar.Value = Math.Max(0, Math.Min(this.progressBar.Maximum, e.ProgressPercentage));
			this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnRunWorkerCompleted);

			this.Shown += new EventHandler(this.OnShown);
			this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
		}

		/// <summary>
		/// Runs the step on the worker thread and leaves its result in e.Result.
		/// </summary>
		protected abstract void Run(BackgroundWorker worker, DoWorkEventArgs e);

		/// <summary>
		/// Reads the step's result: true when it succeeded, with the text of the Status block.
		/// </summary>
		protected abstract bool Judge(object result, out string message, out bool canceled);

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
			if (!e.IsConnected() && this.worker.IsBusy)
			{
				this.worker.CancelAsync();
			}
		}

		private void OnShown(object sender, EventArgs e)
		{
			this.labelMessage.Text = LocalizedStrings.GetString(this.warningKey);
			if (this.oneShot || this.IsDeviceLost())
			{
				this.Start();
			}
		}

		private bool IsDeviceLost()
		{
			return this.device == null || !this.device.IsConnected() || this.device.Parameters == null;
		}

		private void Start()
		{
			if (this.IsDeviceLost())
			{
				MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), LocalizedStrings.GetString("msgErrorCaptionDeviceLost"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Report(false, LocalizedStrings.GetString("msgErrorMsgDeviceLost"));
				this.Close();
				return;
			}
			this.buttonStart.Enabled = false;
			this.original = new DeviceParameters(this.device.Parameters);
			this.worker.RunWorkerAsync();
		}

		private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			string message = null;
			bool canceled = false;
			// A task that fails sets its result and rethrows: then only the error is read.
			bool succeeded = e.Error == null && this.Judge(e.Result, out message, out canceled);
			if (e.Error != null)
			{
				message = e.Error.Message;
			}
			if (!succeeded)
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
			this.Report(succeeded, message);
			this.labelMessage.Text = message;
			this.buttonCancel.Enabled = true;
			this.buttonCancel.Text = LocalizedStrings.GetString("formAutomaticallyCloseMessageCloseButton");
			if (this.oneShot || this.closeWhenDone)
			{
				this.Close();
			}
		}

		private void Report(bool succeeded, string message)
		{
			this.reported = true;
			if (this.sink != null)
			{
				StringBuilder block = new StringBuilder();
				block.Append("Status : " + (succeeded ? "Normal" : "Abnormal") + Environment.NewLine);
				block.Append("Message :" + Environment.NewLine);
				block.Append(message + Environment.NewLine);
				this.sink.ShowError(block.ToString());
			}
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			if (this.worker.IsBusy)
			{
				this.buttonCancel.Enabled = false;
				this.worker.CancelAsync();
				return;
			}
			this.Close();
		}

		/// <summary>
		/// Closing during a step cancels it; the dialog closes when the step has ended. Closing
		/// before the step started reports the cancel.
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.worker.IsBusy)
			{
				e.Cancel = true;
				this.closeWhenDone = true;
				this.worker.CancelAsync();
			}
			else if (!this.reported)
			{
				this.Report(false, "User canceled");
			}
		}
	}
}
