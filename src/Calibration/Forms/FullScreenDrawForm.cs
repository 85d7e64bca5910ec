using System.Drawing;
using System.Windows.Forms;
using Measurements;

namespace Calibration.Forms
{
	/// <summary>
	/// Full-screen drawing: borrows the page's touch window while it is open, forwards the reports
	/// to it and gives it back to its cell of the page when it closes. Esc closes it.
	/// </summary>
	internal class FullScreenDrawForm : Form
	{
		private DrawWindow window;

		private TableLayoutPanel owner;

		private TableLayoutPanelCellPosition cell;

		public FullScreenDrawForm()
		{
			Label labelHint = new Label();
			labelHint.Dock = DockStyle.Bottom;
			labelHint.Text = "Press Esc to close.";
			labelHint.ForeColor = Color.Gray;
			labelHint.BackColor = Color.Black;
			this.Controls.Add(labelHint);
			this.KeyPreview = true;
			this.StartPosition = FormStartPosition.Manual;
			this.Bounds = Screen.PrimaryScreen.Bounds;
			this.Name = "FullScreenDrawForm";
			this.Text = "Full Screen";
		}

		public void BorrowWindow(DrawWindow window)
		{
			this.window = window;
			this.owner = (TableLayoutPanel)window.Parent;
			this.cell = this.owner.GetCellPosition(window);
			this.Controls.Add(window);
			this.Controls.SetChildIndex(window, 0);
		}

		public void OnTouchReport(object sender, TouchFrameEventArgs e)
		{
			this.window.OnTouchReport(sender, e);
		}

		public void OnPenReport(object sender, PenEventArgs e)
		{
			this.window.OnPenReport(sender, e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
			base.OnKeyDown(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			this.owner.Controls.Add(this.window, this.cell.Column, this.cell.Row);
			base.OnFormClosed(e);
		}
	}
}
