/*
 * Shows a borderless, maximized canvas with numbered crosshair targets, and records sensor touch
 * reports as strokes while the form is open. Loading the form subscribes to
 * AppEvents.SensorReport, and closing it with Esc or Q unsubscribes, so reports only arrive
 * between those two events. Each report is appended to the current stroke in the list from
 * GetStrokes and is also queued in currentTrajectory. Invalidate then raises the form's Paint,
 * which plots the queued points onto the canvas and empties the queue. The canvas's own Paint
 * draws the targets from the millimetre positions passed to the constructor.
 */
namespace Calibration.Forms
{
	using BriteFen;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using Measurements;

	internal class CoordinateCalibrationForm : Form, DeviceCommandBase
	{
		/// <summary>
		/// Crosshair arm length in systemSpace units, scaled to pixels per axis when the targets
		/// are painted.
		/// </summary>
		private float circleSize = 9f;
		private IContainer components=null;
		/// <summary>
		/// Distance beyond which a report starts a new stroke, in the units
		/// PointMapper.ConvertCoordinates returns.
		/// </summary>
		private float lineOffset = 4.5f;
		private List<TouchSession> listTrajectory;
		private PictureBox pictureBoxCanvas;
		private Label labelExitHint;
		private TargetPoint[] targets;
		private TouchSession currentTrajectory = new TouchSession();
		private SizeF screenSizeInMilimeters;
		private SizeF systemSpace;
		/// <summary>
		/// First frame of the current stroke, null until the first report. Distances are measured
		/// from this anchor, not from the previous frame, so a slow drag starts a new stroke once
		/// it is more than lineOffset from where the stroke began.
		/// </summary>
		private TouchFrame lastMeasurement;

		public CoordinateCalibrationForm(TargetPoint[] targets, SizeF systemSpace, SizeF screenSizeInMilimeters)
		{
			InitializeComponent();
			this.targets = targets;
			this.systemSpace = systemSpace;
			this.screenSizeInMilimeters = screenSizeInMilimeters;

			SetStrokes(new List<TouchSession>());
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
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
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
			// CoordinateCalibrationForm
			// 
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(284, 262);
			this.Controls.Add(this.labelExitHint);
			this.Controls.Add(this.pictureBoxCanvas);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "FormFullScreenCoordinateCalibration";
			this.Text = "FormCoordinateCalibration";
			this.WindowState = FormWindowState.Maximized;
			this.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);
			this.Load += new EventHandler(this.TargetingForm_Load);
			this.Paint += new PaintEventHandler(this.FormTargetingCanvas_Paint);
			this.KeyPress += new KeyPressEventHandler(this.FormTargetingCanvas_KeyPress);
			((ISupportInitialize)(this.pictureBoxCanvas)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void FormTargetingCanvas_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((e.KeyChar == (char)27) || (e.KeyChar == 'q') || (e.KeyChar == 'Q'))
			{
				this.Close();
			}
		}

		private void FormTargetingCanvas_Paint(object sender, PaintEventArgs e)
		{
			if ( this.currentTrajectory.Frames.Count > 0 )
			{
				using Graphics drawer = this.pictureBoxCanvas.CreateGraphics();
				using SolidBrush FIRST_COLOR = new SolidBrush( Color.Blue );
				using SolidBrush SECOND_COLOR = new SolidBrush( Color.Red );
				foreach (TouchFrame measurement in this.currentTrajectory.Frames)
				{
					// Each raw coordinate is divided by its maximum to get a 0 to 1 fraction, then
					// scaled to canvas pixels; e.g. raw 16000 of max 32000 on an 800-pixel-wide
					// canvas gives x = 400. The first point is drawn blue and the remaining points
					// red.
					float dotX = ((float)measurement.Points[0].RawXCoordinate / measurement.Points[0].MaxRawXCoordinate) * this.pictureBoxCanvas.Width;
					float dotY = ((float)measurement.Points[0].RawYCoordinate / measurement.Points[0].MaxRawYCoordinate) * this.pictureBoxCanvas.Height;

					drawer.FillRectangle( FIRST_COLOR, dotX, dotY, 1, 1 );

					for (int i = 1; i < measurement.Count; i++)
					{
						dotX = ((float)measurement.Points[i].RawXCoordinate / measurement.Points[i].MaxRawXCoordinate) * this.pictureBoxCanvas.Width;
						dotY = ((float)measurement.Points[i].RawYCoordinate / measurement.Points[i].MaxRawYCoordinate) * this.pictureBoxCanvas.Height;
						drawer.FillRectangle( SECOND_COLOR, dotX, dotY, 1, 1 );
					}
				}
				// Emptying the queue after drawing means each frame is plotted once; the frames
				// stay recorded in the strokes list.
				this.currentTrajectory.Clear();
			}
		}

		private void pictureBoxCanvas_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			// Arm lengths convert circleSize from system units to pixels, while target positions
			// convert millimetres to pixels; e.g. a target at X = 150 on a 300 mm screen with a
			// 1920-pixel client area lands at 960. Each target is labelled with its 1-based index
			// beside the arm ends.
			float lineWidth = this.circleSize / this.systemSpace.Width * this.ClientSize.Width;
			float lineHeight = this.circleSize / this.systemSpace.Height * this.ClientSize.Height;
			for (int i = 0; i < this.targets.Length; i++)
			{
				float targetX = this.targets[i].X / this.screenSizeInMilimeters.Width * this.ClientSize.Width;
				float targetY = this.targets[i].Y / this.screenSizeInMilimeters.Height * this.ClientSize.Height;
				g.DrawLine(Pens.Black, targetX - lineWidth / 2, targetY, targetX + lineWidth / 2, targetY);
				g.DrawLine(Pens.Black, targetX, targetY - lineHeight / 2, targetX, targetY + lineHeight / 2);
				g.DrawString((i + 1).ToString(), this.Font, Brushes.Black, targetX + lineWidth / 2, targetY - lineHeight / 2);
			}
		}

		private void TargetingForm_Load(object sender, EventArgs e)
		{
			this.Subscribe();
		}

		#region methods
		private void OnSelsaTiaSensorReport(object sender, TouchFrameEventArgs e)
		{
			// The first report opens the first stroke and becomes its anchor, so Last() below
			// always has a stroke to add to.
			if (lastMeasurement==null)
			{
				lastMeasurement = e.Trajectory;
				this.GetStrokes().Add( new TouchSession() );
			}
			TouchFrame currentMeasurement = e.Trajectory;
			PointF currentMeasurementPoint = PointMapper.ConvertCoordinates(this.systemSpace, this.screenSizeInMilimeters,
				new Point( currentMeasurement.Points[0].RawXCoordinate, currentMeasurement.Points[0].RawYCoordinate ));
			PointF lastMeasurementPoint = PointMapper.ConvertCoordinates(this.systemSpace, this.screenSizeInMilimeters,
				new Point( lastMeasurement.Points[0].RawXCoordinate, lastMeasurement.Points[0].RawYCoordinate ));
			
			// Both points go through the same ConvertCoordinates call before they are compared.
			// Only the first point of each frame is used, so every frame needs at least one point.
			if (PointMapper.Distance( currentMeasurementPoint, lastMeasurementPoint ) > this.lineOffset )
			{
				lastMeasurement = currentMeasurement;
				this.GetStrokes().Add( new TouchSession() );
			}

			// A frame that opened a new stroke becomes that stroke's first member.
			this.GetStrokes().Last().Add( currentMeasurement );
			this.currentTrajectory.Add( e.Trajectory );
			if ( this.currentTrajectory.Frames.Count > 0 )
			{
				Invalidate();
			}
		}
		#endregion

		#region properties
		public List<TouchSession> GetStrokes()
		{
			return listTrajectory;
		}

		private void SetStrokes(List<TouchSession> value)
		{
			listTrajectory = value;
		}
		#endregion
	}
}
