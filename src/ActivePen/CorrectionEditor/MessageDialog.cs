/*
 * A fixed-size dialog whose timer closes it once after the given time. The Close button, set as
 * AcceptButton with DialogResult.OK, can end it earlier.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ActivePneAcquisition;
using Measurements;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// A message that closes itself after the given time, or earlier by its Close button.
	/// </summary>
	internal class MessageDialog : Form
	{
		private Label labelMessage;
		private Button buttonClose;
		private Timer timerClose;

		public MessageDialog(string message, string caption, int milliseconds)
		{
			InitializeComponent();
			this.Icon = IconProvider.GetIcon();
			this.Text = caption;
			this.labelMessage.Text = message;
			this.buttonClose.Text = LocalizedStrings.GetString("formAutomaticallyCloseMessageCloseButton");
			// Timer.Interval rejects values below 1, so zero or negative times are clamped to 1
			// ms.
			this.timerClose.Interval = Math.Max(1, milliseconds);
			this.timerClose.Start();
		}

		private void OnCloseTimerTick(object sender, EventArgs e)
		{
			// The timer is stopped first so a later tick cannot call Close a second time.
			this.timerClose.Stop();
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer is not held in a components container, so it is disposed here.
				this.timerClose.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelMessage = new Label();
			this.buttonClose = new Button();
			this.timerClose = new Timer();
			this.SuspendLayout();
			this.labelMessage.Location = new Point(12, 12);
			this.labelMessage.Size = new Size(296, 50);
			this.labelMessage.TextAlign = ContentAlignment.MiddleCenter;
			this.labelMessage.Name = "labelMessage";
			this.buttonClose.Location = new Point(122, 70);
			this.buttonClose.Size = new Size(76, 26);
			this.buttonClose.DialogResult = DialogResult.OK;
			this.buttonClose.Name = "buttonClose";
			this.timerClose.Tick += new EventHandler(this.OnCloseTimerTick);
			this.AcceptButton = this.buttonClose;
			this.ClientSize = new Size(320, 108);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.buttonClose);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "MessageDialog";
			this.ResumeLayout(false);
		}
	}
}
