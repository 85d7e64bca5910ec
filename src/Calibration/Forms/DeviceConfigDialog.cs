/*
 * A small dialog that shows the three output orientation registers and lets the user reset them by
 * touching corners. ButtonTouchCorners_Click opens PanelOrientationForm seeded with the current
 * flags. On OK it copies the form's three answers into the parameter map, writes the map to the
 * controller, raises ConfigChanged and refreshes the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using A;
using App.DeviceTests;
using Measurements;

namespace Calibration.Forms
{
	/// <summary>
	/// Panel Shift: shows the output orientation and sets it from three corner touches
	/// (PanelOrientationForm); the flags it returns are written to the controller and applied.
	/// </summary>
	internal class DeviceConfigDialog : Form
	{
		private DeviceConnection connection;

		private Label labelOrientation;

		private Label labelResult;

		public DeviceConfigDialog(ref DeviceConnection connection)
		{
			this.connection = connection;
			this.InitializeComponent();
			this.ShowOrientation();
		}

		private bool Flag(string name)
		{
			return this.connection.Parameters.FindRegister(name, true).GetValue() != 0L;
		}

		private void ShowOrientation()
		{
			this.labelOrientation.Text = "Swap X/Y: " + this.Flag("OUT_SWAP_XY") + "    Flip X: " + this.Flag("OUT_FLIP_X") + "    Flip Y: " + this.Flag("OUT_FLIP_Y");
		}

		private void ButtonTouchCorners_Click(object sender, EventArgs e)
		{
			using (PanelOrientationForm form = new PanelOrientationForm(this.Flag("OUT_SWAP_XY"), this.Flag("OUT_FLIP_X"), this.Flag("OUT_FLIP_Y")))
			{
				form.Subscribe();
				DialogResult result = form.ShowDialog();
				// Subscribe and Unsubscribe bracket the modal ShowDialog, so they pair up whether
				// the corner form ends in OK or cancel.
				form.Unsubscribe();
				this.labelResult.Text = form.ResultMessage;
				// The result message is shown even on cancel, but in that case nothing is written
				// or announced.
				if (result != DialogResult.OK)
				{
					return;
				}
				bool changed;
				this.connection.Parameters.SetRegister("OUT_SWAP_XY", form.SwapDiagonal().ToString(), out changed);
				this.connection.Parameters.SetRegister("OUT_FLIP_X", form.FlipHorizontal().ToString(), out changed);
				this.connection.Parameters.SetRegister("OUT_FLIP_Y", form.FlipVertical().ToString(), out changed);
			}
			// This is reached only after OK. The map is changed first and then written, so
			// ConfigChanged listeners see the new flags.
			this.connection.WriteParameters(false, false);
			AppEvents.ConfigChanged(this, new ConfigChangedArgs(this.connection));
			this.ShowOrientation();
		}

		private void InitializeComponent()
		{
			this.labelOrientation = new Label();
			this.labelResult = new Label();
			Button buttonTouchCorners = new Button();
			Button buttonClose = new Button();
			this.SuspendLayout();
			this.labelOrientation.Location = new Point(12, 12);
			this.labelOrientation.Size = new Size(360, 20);
			this.labelOrientation.Name = "labelOrientation";
			buttonTouchCorners.Location = new Point(12, 40);
			buttonTouchCorners.Size = new Size(140, 26);
			buttonTouchCorners.Name = "buttonTouchCorners";
			buttonTouchCorners.Text = "Touch Corners...";
			buttonTouchCorners.Click += this.ButtonTouchCorners_Click;
			this.labelResult.Location = new Point(160, 45);
			this.labelResult.Size = new Size(212, 20);
			this.labelResult.Name = "labelResult";
			buttonClose.DialogResult = DialogResult.OK;
			buttonClose.Location = new Point(292, 76);
			buttonClose.Size = new Size(80, 26);
			buttonClose.Name = "buttonClose";
			buttonClose.Text = "Close";
			this.ClientSize = new Size(384, 112);
			this.Controls.Add(this.labelOrientation);
			this.Controls.Add(buttonTouchCorners);
			this.Controls.Add(this.labelResult);
			this.Controls.Add(buttonClose);
			this.AcceptButton = buttonClose;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeviceConfigDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Panel Shift";
			this.ResumeLayout(false);
		}
	}
}
