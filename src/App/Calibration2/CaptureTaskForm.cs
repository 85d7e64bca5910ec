using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using A;
using ActivePneAcquisition;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// A tab dialog that captures frames on a BackgroundWorker. It shows its warning and starts on
	/// its button, or at once when the one-shot run drives it, and then closes when done.
	/// </summary>
	internal abstract class CaptureTaskForm : Form
	{
		protected DeviceConnection device;

		protected IResultSink sink;

		protected bool oneShot;

		private Label labelMessage = new Label();

		private ProgressBar progressBar = new ProgressBar();

		private Button buttonStart = new Button();

		private Button buttonClose = new Button();

		private BackgroundWorker worker = new BackgroundWorker();

		protected CaptureTaskForm(DeviceConnection device, IResultSink sink, bool oneShot, string titleKey, string warningKey, string startKey)
		{
			this.device = device;
			this.sink = sink;
			this.oneShot = oneShot;

			this.Text = LocalizedStrings.GetString(titleKey);
			this.Icon = IconProvider.GetIcon();
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(420, 150);
			this.labelMessage.SetBounds(12, 12, 396, 60);
			this.labelMessage.Text = LocalizedStrings.GetString(warningKey);
			this.progressBar.SetBounds(12, 78, 396, 20);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Text = LocalizedStrings.GetString(startKey);
			this.buttonStart.SetBounds(206, 110, 96, 28);
			this.buttonStart.Click += (sender, e) => this.Start();
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Text = LocalizedStrings.GetString("msgTpOrientationCancelButton");
			this.buttonClose.SetBounds(312, 110, 96, 28);
			this.buttonClose.Click += (sender, e) => this.Close();
			this.Controls.AddRange(new Control[] { this.labelMessage, this.progressBar, this.buttonStart, this.buttonClose });

			this.worker.WorkerReportsProgress = true;
			this.worker.DoWork += (sender, e) => this.Run(this.worker, e);
			this.worker.ProgressChanged += (sender, e) => this.progressBar.Value = e.ProgressPercentage;
			this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnRunWorkerCompleted);
			this.Shown += (sender, e) =>
			{
				if (this.oneShot)
				{
					this.Start();
				}
			};
			this.FormClosing += (sender, e) => e.Cancel = this.worker.IsBusy;
		}

		/// <summary>
		/// Runs on the worker thread and leaves the result in e.Result.
		/// </summary>
		protected abstract void Run(BackgroundWorker worker, DoWorkEventArgs e);

		/// <summary>
		/// Takes the result on the UI thread and returns the text to show, or null when the dialog
		/// is done.
		/// </summary>
		protected abstract string Complete(object result);

		public void SubscribeEvents()
		{
			AppEvents.OnDeviceChanged += new EventHandler<CalibrationEventArgs>(this.OnDeviceStateChanged);
		}

		public void UnsubscribeEvents()
		{
			AppEvents.OnDeviceChanged -= new EventHandler<CalibrationEventArgs>(this.OnDeviceStateChanged);
		}

		private void OnDeviceStateChanged(object sender, CalibrationEventArgs e)
		{
			this.device = e.GetDevice();
		}

		private void Start()
		{
			if (this.device == null || !this.device.IsConnected() || this.device.Parameters == null)
			{
				MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), LocalizedStrings.GetString("msgErrorCaptionDeviceLost"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Report(false, LocalizedStrings.GetString("msgErrorMsgDeviceLost") + Environment.NewLine);
				this.Close();
				return;
			}
			this.buttonStart.Enabled = false;
			this.buttonClose.Enabled = false;
			this.worker.RunWorkerAsync();
		}

		private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			string message = e.Error != null ? e.Error.Message : this.Complete(e.Result);
			if (e.Error != null)
			{
				this.Report(false, message + Environment.NewLine);
			}
			this.labelMessage.Text = message;
			this.buttonClose.Enabled = true;
			this.buttonClose.Text = LocalizedStrings.GetString("formAutomaticallyCloseMessageCloseButton");
			if (this.oneShot || message == null)
			{
				this.Close();
			}
		}

		/// <summary>
		/// Writes the Status block to the sink, if there is one.
		/// </summary>
		protected void Report(bool normal, string message)
		{
			if (this.sink != null)
			{
				StringBuilder block = new StringBuilder();
				block.Append("Status : " + (normal ? "Normal" : "Abnormal") + Environment.NewLine);
				block.Append("Message :" + Environment.NewLine);
				block.Append(message);
				this.sink.ShowError(block.ToString());
			}
		}
	}
}
