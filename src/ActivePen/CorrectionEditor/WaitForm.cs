using System.Drawing;
using System.Windows.Forms;

using ActivePneAcquisition;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// A modeless "please wait" window, shown while a long operation runs and closed by its owner.
	/// </summary>
	internal class WaitForm : Form
	{
		private Label labelWait;

		public WaitForm()
		{
			this.labelWait = new Label();
			this.SuspendLayout();
			this.labelWait.Dock = DockStyle.Fill;
			this.labelWait.TextAlign = ContentAlignment.MiddleCenter;
			this.labelWait.Text = "Please wait...";
			this.labelWait.Name = "labelWait";
			this.Controls.Add(this.labelWait);
			this.ClientSize = new Size(240, 80);
			this.ControlBox = false;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.Icon = IconProvider.GetIcon();
			this.Text = "Please wait";
			this.Name = "WaitForm";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The window showing the given text in place of "Please wait...".
		/// </summary>
		public WaitForm(string message)
			: this()
		{
			this.labelWait.Text = message;
		}
	}
}
