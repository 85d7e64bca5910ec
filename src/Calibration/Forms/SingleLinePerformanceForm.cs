/*
 * Shows a borderless, topmost, maximized canvas with a reference line between two endpoints, and
 * records every sensor report while the form is open. Load subscribes to AppEvents.SensorReport,
 * and FormClosing, reached with Esc or Q, unsubscribes. Each report is appended to the single
 * session from GetStrokes and queued in currentMeasurement. Invalidate raises the form's Paint,
 * which plots the queued points and empties the queue, while the canvas's Paint draws the line set
 * through SetEndpoints.
 */
namespace Calibration.Forms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Measurements;

	internal class SingleLinePerformanceForm : Form, DeviceCommandBase
	{
		private TouchSession currentMeasurement = new TouchSession();
		/// <summary>
		/// Line endpoints; both at PointF.Empty means no line has been set.
		/// </summary>
		private PointF endPoint = PointF.Empty;
		private PointF end2Point = PointF.Empty;
		private IContainer components;
		private PictureBox pictureBoxCanvas;
		private Label labelExitHint;

		private TouchSession trajectory;

		public SingleLinePerformanceForm()
		{
			InitializeComponent();
			this.SetStrokes(new TouchSession());
		}

		public void SetEndpoints(PointF[] point)
		{
			// An array with fewer than two points is ignored and leaves the previous endpoints in
			// place; points after the second are not used.
			if(point.Length >=2)
			{
				endPoint = point[0];
				end2Point = point[1];
			}
		}

		public void Subscribe()
		{
			AppEvents.SensorReport += OnSelsaTiaSensorReport;
		}

		public void Unsubscribe()
		{
			AppEvents.SensorReport -= OnSelsaTiaSensorReport;
		}

		private void Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.Unsubscribe();
		}

		private void SensorPerformance_Paint(object sender, PaintEventArgs e)
		{
			if ( this.currentMeasurement.Frames.Count > 0 )
			{
				using Graphics drawer = this.pictureBoxCanvas.CreateGraphics();
				using SolidBrush FIRST_COLOR = new SolidBrush( Color.Blue );
				using SolidBrush SECOND_COLOR = new SolidBrush( Color.Red );
				foreach (TouchFrame measurement in this.currentMeasurement.Frames)
				{
					// Normalized coordinates are scaled straight to canvas pixels, e.g. 0.25 on a
					// 1000-pixel-wide canvas gives x = 250. The first point is blue, the rest red,
					// and each frame is drawn once because the queue is cleared afterwards.
					float dotX = measurement.Points[0].NormalizedPoint.X * this.pictureBoxCanvas.Width;
					float dotY = measurement.Points[0].NormalizedPoint.Y * this.pictureBoxCanvas.Height;

					drawer.FillRectangle( FIRST_COLOR, dotX, dotY, 1, 1 );

					for (int i = 1; i < measurement.Count; i++)
					{
						dotX = measurement.Points[i].NormalizedPoint.X*this.pictureBoxCanvas.Width;
						dotY = measurement.Points[i].NormalizedPoint.Y*this.pictureBoxCanvas.Height;
						drawer.FillRectangle( SECOND_COLOR, dotX, dotY, 1, 1 );
					}
				}
				this.currentMeasurement.Clear();
			}
		}
		
		private void pictureBoxCanvas_Paint(object sender, PaintEventArgs e)
		{
			// PointF.Empty is (0,0), so a line with both ends at the origin is never drawn; if
			// only one end is at the origin the line still draws.
			if (this.endPoint.IsEmpty && this.end2Point.IsEmpty)
			{
				return;
			}
			
			Graphics g = e.Graphics;

			// Both ends go through the same ConvertCoordinates call with the canvas size and a
			// short.MaxValue square, so they share one mapping.
			PointF point1 = PointMapper.ConvertCoordinates(this.pictureBoxCanvas.Size, new SizeF(short.MaxValue, short.MaxValue), this.endPoint);
			PointF point2 = PointMapper.ConvertCoordinates( this.pictureBoxCanvas.Size, new SizeF( short.MaxValue, short.MaxValue ), this.end2Point );

			g.DrawLine( Pens.Black, point1, point2 );
		}

		private void TargetSelect_Load(object sender, EventArgs e)
		{
			this.Subscribe();
		}

		#region methods
		private void OnSelsaTiaSensorReport(object sender, TouchFrameEventArgs e)
		{
			// Frames are not split into strokes here; every report goes into one session.
			this.GetStrokes().Add(e.Trajectory);
			this.currentMeasurement.Add(e.Trajectory);
			if ( this.currentMeasurement.Frames.Count > 0 )
			{
				this.Invalidate();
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

		protected override void Dispose(bool disposing)
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region private methods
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
			this.pictureBoxCanvas.TabIndex = 3;
			this.pictureBoxCanvas.TabStop = false;
			this.pictureBoxCanvas.Paint += new PaintEventHandler(this.pictureBoxCanvas_Paint);
			// 
			// labelExitHint
			// 
			this.labelExitHint.AutoSize = true;
			this.labelExitHint.Location = new Point(160, 9);
			this.labelExitHint.Name = "labelExitHint";
			this.labelExitHint.Size = new Size(114, 13);
			this.labelExitHint.TabIndex = 4;
			this.labelExitHint.Text = "Press ESC or Q to exit.";
			// 
			// SingleLinePerformanceForm
			// 
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(284, 262);
			this.Controls.Add(this.labelExitHint);
			this.Controls.Add(this.pictureBoxCanvas);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "FormFullScreenSingLinePerformance";
			this.Text = "FormFullScreenSingLinePerformance";
			this.TopMost = true;
			this.WindowState = FormWindowState.Maximized;
			this.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);
			this.Load += new EventHandler(this.TargetSelect_Load);
			this.Paint += new PaintEventHandler(this.SensorPerformance_Paint);
			this.KeyPress += new KeyPressEventHandler(this.SensorPerformance_KeyPress);
			((ISupportInitialize)(this.pictureBoxCanvas)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void SensorPerformance_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((e.KeyChar == (char)27) || (e.KeyChar == 'q') || (e.KeyChar == 'Q'))
			{
				this.Close();
			}
		}
		#endregion
	}
}
