using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using A;
using ActivePneAcquisition;
using Firmware;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// A dialog of the Terminal Correction window that asks for touches on the panel. It shows its
	/// warning and starts on its button, or at once when the one-shot run drives it (it then also
	/// closes when done). Without a device it shows the device-lost message and closes. The outcome
	/// goes to the sink as the Status block.
	/// </summary>
	internal abstract class TouchTestDialog : Form
	{
		protected DeviceConnection device;

		private IResultSink sink;

		private bool oneShot;

		private bool finished;

		private string warningKey;

		protected Label labelMessage = new Label();

		protected TouchPanel touchPanel = new TouchPanel();

		private Button buttonStart = new Button();

		private Button buttonCancel = new Button();

		protected TouchTestDialog(DeviceConnection device, IResultSink sink, bool oneShot, string titleKey, string warningKey)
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
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(420, 330);

			this.labelMessage.Name = "labelMessage";
			this.labelMessage.SetBounds(12, 12, 396, 48);
			this.touchPanel.Name = "touchPanel";
			this.touchPanel.SetBounds(12, 66, 396, 216);
			this.touchPanel.BorderStyle = BorderStyle.FixedSingle;
			this.touchPanel.BackColor = Color.White;
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Text = LocalizedStrings.GetString("formAdvancedSettingButtonAutoDetect");
			this.buttonStart.SetBounds(206, 290, 96, 28);
			this.buttonStart.Click += (sender, e) => this.Start();
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Text = LocalizedStrings.GetString("msgTpOrientationCancelButton");
			this.buttonCancel.SetBounds(312, 290, 96, 28);
			this.buttonCancel.Click += new EventHandler(this.OnCancelClick);
			this.Controls.AddRange(new Control[] { this.labelMessage, this.touchPanel, this.buttonStart, this.buttonCancel });

			this.Shown += new EventHandler(this.OnShown);
		}

		/// <summary>
		/// Starts asking for touches; the step ends with Finish.
		/// </summary>
		protected abstract void Run();

		private void OnShown(object sender, EventArgs e)
		{
			if (this.device == null)
			{
				MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), LocalizedStrings.GetString("msgErrorCaptionDeviceLost"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Finish(false, LocalizedStrings.GetString("msgErrorMsgDeviceLost"));
				this.Close();
				return;
			}
			this.labelMessage.Text = LocalizedStrings.GetString(this.warningKey);
			if (this.oneShot)
			{
				this.Start();
			}
		}

		private void Start()
		{
			this.buttonStart.Enabled = false;
			this.Run();
		}

		/// <summary>
		/// Writes the Status block; the dialog then closes (one-shot run) or shows the message and
		/// waits for its Close button.
		/// </summary>
		protected void Finish(bool succeeded, string message)
		{
			this.finished = true;
			if (this.sink != null)
			{
				StringBuilder block = new StringBuilder();
				block.Append("Status : " + (succeeded ? "Normal" : "Abnormal") + Environment.NewLine);
				block.Append("Message :" + Environment.NewLine);
				block.Append(message + Environment.NewLine);
				this.sink.ShowError(block.ToString());
			}
			if (this.oneShot)
			{
				this.Close();
				return;
			}
			this.labelMessage.Text = message;
			this.buttonCancel.Text = LocalizedStrings.GetString("formAutomaticallyCloseMessageCloseButton");
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			if (!this.finished)
			{
				this.Finish(false, "User canceled");
			}
			this.Close();
		}
	}
}
