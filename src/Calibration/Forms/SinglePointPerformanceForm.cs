/*
 * Shows a borderless, topmost, maximized canvas with one crosshair target, and records each sensor
 * report while the form is open. Load subscribes to AppEvents.SensorReport, and FormClosing,
 * reached with Esc or Q, unsubscribes. Reports are appended to the session from GetStrokes and
 * queued in currentMeasurement. Invalidate raises the form's Paint, which plots the queued points
 * and clears the queue. The canvas's Paint draws the crosshair at the millimetre position given to
 * SetPointer, with an arm length scaled from system units.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Measurements;

namespace Calibration.Forms
{
	internal class SinglePointPerformanceForm : Form, DeviceCommandBase
	{
		private TouchSession currentMeasurement = new TouchSession();
		private PointF endPoint = PointF.Empty;
		private IContainer components;
		private PictureBox pictureBoxCanvas;
		private Label labelExitHint;
		/// <summary>
		/// Crosshair arm length in systemSpace units.
		/// </summary>
		private float offset = 9f;
		private TouchSession trajectory;
		private SizeF systemSpace;
		private SizeF screenSizeInMilimeters;

		public SinglePointPerformanceForm(SizeF systemSpace, SizeF screenSizeInMilimeters)
		{
			InitializeComponent();
			this.SetStrokes(new TouchSession());
			this.systemSpace = systemSpace;
			this.screenSizeInMilimeters = screenSizeInMilimeters;
		}

		public void Subscribe()
		{
			AppEvents.SensorReport += OnSelsaTiaSensorReport;
		}

		public void Unsubscribe()
		{
			AppEvents.SensorReport -= OnSelsaTiaSensorReport;
		}

		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public void SetPointer(PointF point)
		{
			// Only stores the position; the crosshair appears the next time the canvas paints.
			this.endPoint = point;
		}

		private void Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.Unsubscribe();
		}

		private void InitializeComponent()
		{
			this.pictureBoxCanvas = new PictureBox();
			this.labelExitHint = new Label();
			((ISupportInitialize)(this.pictureBoxCanvas)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBoxCanvas
			// 
			this.pictureBoxCanvas.Dock = DockStyle.Fill;
			this.pictureBoxCanvas.Location = new Point(0, 0);
			this.pictureBoxCanvas.Name = "pictureBoxCanvas";
			this.pictureBoxCanvas.Size = new Size(284, 262);
			this.pictureBoxCanvas.TabIndex = 0;
			this.pictureBoxCanvas.TabStop = false;
			this.pictureBoxCanvas.Paint += new PaintEventHandler(this.pictureBoxCanvas_Paint);
			// 
			// labelExitHint
			// 
			this.labelExitHint.AutoSize = true;
			this.labelExitHint.Location = new Point(160, 9);
			this.labelExitHint.Name = "labelExitHint";
			this.labelExitHint.Size = new Size(114, 13);
			this.labelExitHint.TabIndex = 1;
			this.labelExitHint.Text = "Press ESC or Q to exit.";
			// 
			// SinglePointPerformanceForm
			// 
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(284, 262);
			this.Controls.Add(this.labelExitHint);
			this.Controls.Add(this.pictureBoxCanvas);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "FormFullScreenSinglePointPerformance";
			this.Text = "FormFullScreenSinglePointPerformance";
			this.TopMost = true;
			this.WindowState = FormWindowState.Maximized;
			this.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);
			this.Load += new EventHandler(this.TargetSelect_Load);
			this.Paint += new PaintEventHandler(this.FormFullScreenPerformance_Paint);
			this.KeyPress += new KeyPressEventHandler(this.FormFullScreenPerformance_KeyPress);
			((ISupportInitialize)(this.pictureBoxCanvas)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void FormFullScreenPerformance_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((e.KeyChar == (char)27) || (e.KeyChar == 'q') || (e.KeyChar == 'Q'))
			{
				this.Close();
			}
		}

		private void FormFullScreenPerformance_Paint(object sender, PaintEventArgs e)
		{
			if ( this.currentMeasurement.Frames.Count > 0 )
			{
				using Graphics g = this.pictureBoxCanvas.CreateGraphics();
				using SolidBrush firstPointBrush = new SolidBrush(Color.Blue);
				using SolidBrush otherPointBrush = new SolidBrush(Color.Red);
				foreach (TouchFrame measurement in this.currentMeasurement.Frames)
				{
					// Normalized coordinates are scaled to canvas pixels, e.g. 0.5 on a
					// 600-pixel-high canvas gives y = 300. The first point is blue and the others
					// red, and each frame is drawn once because the queue is cleared afterwards.
					float dotX = measurement.Points[0].NormalizedPoint.X * this.pictureBoxCanvas.Width;
					float dotY = measurement.Points[0].NormalizedPoint.Y * this.pictureBoxCanvas.Height;

					g.FillRectangle( firstPointBrush, dotX, dotY, 1, 1 );

					for (int i = 1; i < measurement.Count; i++)
					{
						dotX = measurement.Points[i].NormalizedPoint.X * this.pictureBoxCanvas.Width;
						dotY = measurement.Points[i].NormalizedPoint.Y * this.pictureBoxCanvas.Height;
						g.FillRectangle( otherPointBrush, dotX, dotY, 1, 1 );
					}
				}
				this.currentMeasurement.Clear();
			}
		}

		private void pictureBoxCanvas_Paint(object sender, PaintEventArgs e)
		{
			// PointF.Empty is (0,0), so a pointer exactly at the origin is never drawn.
			if (this.endPoint.IsEmpty) return;

			Graphics g = e.Graphics;
			
			// The arm length converts offset from system units to pixels per axis, and the
			// position converts millimetres to pixels; e.g. X = 100 on a 400 mm screen with a
			// 1600-pixel client area gives endX = 400.
			float lineWidth=this.offset /this.systemSpace.Width *this.ClientSize.Width;
			float lineHeight=this.offset /this.systemSpace.Height *this.ClientSize.Height;
			float endX = (this.endPoint.X / this.screenSizeInMilimeters.Width) * this.ClientSize.Width;
			float endY = (this.endPoint.Y / this.screenSizeInMilimeters.Height) * this.ClientSize.Height;
			g.DrawLine( Pens.Black, endX - lineWidth / 2, endY, endX + lineWidth / 2, endY );
			g.DrawLine( Pens.Black, endX, endY - lineHeight/2, endX, endY + lineHeight/2 );
			
		}

		private void TargetSelect_Load(object sender, EventArgs e)
		{
			this.Subscribe();
		}

		#region methods
		private void OnSelsaTiaSensorReport(object sender, TouchFrameEventArgs e)
		{
			// Frames are kept as one session, not split into strokes.
			this.GetStrokes().Add(e.Trajectory);
			this.currentMeasurement.Add(e.Trajectory);
			if ( this.currentMeasurement.Frames.Count > 0 )
			{
				Invalidate();
			}
		}
		#endregion

		#region properties
		public TouchSession GetStrokes()
		{
			return trajectory;
		}

		private void SetStrokes(TouchSession value)
		{
			trajectory = value;
		}
		#endregion
	}
}
