using System;
using System.Drawing;
using System.Windows.Forms;

using A;
using ActivePneAcquisition;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// A dialog that performs one step of the tuning (a tab of FormAdvancedSetting or of the
	/// Terminal Correction window, and a row of the one-shot run). It shows the step's warning and
	/// starts on its button, or at once when the one-shot run drives it (it then also closes when
	/// the step ends). Without a connected device it shows the device-lost message and closes. The
	/// outcome goes to the sink as the Status block; closing before that reports the cancel.
	/// </summary>
	internal abstract class StepDialog : Form
	{
		protected DeviceConnection device;

		protected IResultSink sink;

		private bool oneShot;

		private string warningKey;

		private bool closeWhenDone;

		protected bool reported;

		protected Label labelMessage = new Label();

		private Button buttonStart = new Button();

		protected Button buttonCancel = new Button();

		protected StepDialog(DeviceConnection device, IResultSink sink, bool oneShot, string titleKey, string warningKey, string startKey)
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

			this.labelMessage.Name = "labelMessage";
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Text = LocalizedStrings.GetString(startKey);
			this.buttonStart.Click += (sender, e) => this.Start();
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Text = LocalizedStrings.GetString("msgTpOrientationCancelButton");
			this.buttonCancel.Click += new EventHandler(this.OnCancelClick);
			this.Controls.AddRange(new Control[] { this.labelMessage, this.buttonStart, this.buttonCancel });

			this.Shown += new EventHandler(this.OnShown);
			this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
		}

		/// <summary>
		/// Lays the dialog out: the message of the given height, the step's own control under it,
		/// the buttons at the bottom.
		/// </summary>
		protected void Arrange(int messageHeight, Control middle, int middleHeight)
		{
			this.labelMessage.SetBounds(12, 12, 396, messageHeight);
			middle.SetBounds(12, messageHeight + 18, 396, middleHeight);
			int top = messageHeight + middleHeight + 30;
			this.buttonStart.SetBounds(206, top, 96, 28);
			this.buttonCancel.SetBounds(312, top, 96, 28);
			this.ClientSize = new Size(420, top + 40);
		}

		/// <summary>
		/// Starts the step (the device is connected); it ends with Finish.
		/// </summary>
		protected abstract void Begin();

		/// <summary>
		/// Asks a running step to stop; returns whether a step is still running.
		/// </summary>
		protected virtual bool CancelStep()
		{
			return false;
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
			this.Begin();
		}

		/// <summary>
		/// Writes the Status block and shows the message; the dialog then closes (one-shot run, or
		/// closed during the step) or waits for its Close button.
		/// </summary>
		protected void Finish(bool succeeded, string message)
		{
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
				WriteStatus(this.sink, succeeded, message);
			}
		}

		/// <summary>
		/// Writes the Status block ("Status : Normal" or "Abnormal", "Message :" and the text) to
		/// the sink; the one-shot run reads a step's outcome from it.
		/// </summary>
		internal static void WriteStatus(IResultSink sink, bool succeeded, string message)
		{
			sink.ShowError("Status : " + (succeeded ? "Normal" : "Abnormal") + Environment.NewLine + "Message :" + Environment.NewLine + message + Environment.NewLine);
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			if (!this.CancelStep())
			{
				this.Close();
			}
		}

		/// <summary>
		/// Closing during a step cancels it; the dialog closes when the step has ended. Closing
		/// before the step reported reports the cancel.
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.CancelStep())
			{
				e.Cancel = true;
				this.closeWhenDone = true;
			}
			else if (!this.reported)
			{
				this.Report(false, "User canceled");
			}
		}
	}
}
