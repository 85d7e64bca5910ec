using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ActivePen.CorrectionEditor;
using Measurements;

namespace Calibration.Forms
{
	/// <summary>
	/// The device page's touch window. Reports arrive in raw coordinates 0..0x7FFF and are scaled
	/// to the window; each contact (and the pen, while its tip is down) draws a stroke. Without
	/// paint mode a new touch after all contacts lifted starts a new picture; with it the strokes
	/// stay until ClearPaint(). The grid background shows one cell per channel of the window X1..XN, Y1..YN.
	/// </summary>
	internal class DrawWindow : BufferedPanel
	{
		private const int MaxRaw = 0x7FFF;

		/// <summary>
		/// Key of the pen's stroke; contact ids start at 1.
		/// </summary>
		private const int PenId = 0;

		private DisplayOptions options = new DisplayOptions();

		private bool paintMode;

		private int x1;

		private int xn;

		private int y1;

		private int yn;

		private List<List<Point>> strokes = new List<List<Point>>();

		private Dictionary<int, List<Point>> down = new Dictionary<int, List<Point>>();

		public DrawWindow()
		{
			this.ResizeRedraw = true;
		}

		public bool VSync { get; set; }

		public void OnTouchReport(object sender, TouchFrameEventArgs e)
		{
			foreach (TouchPoint point in e.Trajectory.Points)
			{
				this.Track(point.ContactId, point.Tip != 0, new Point(point.RawXCoordinate, point.RawYCoordinate));
			}
			this.Invalidate();
		}

		public void OnPenReport(object sender, PenEventArgs e)
		{
			PenReport report = e.GetReport();
			this.Track(PenId, report.Tip, new Point(report.X, report.Y));
			this.Invalidate();
		}

		/// <summary>
		/// Paint mode: keep every stroke until ClearPaint().
		/// </summary>
		public void SetPaintMode(bool on)
		{
			this.paintMode = on;
		}

		/// <summary>
		/// Grid background.
		/// </summary>
		public void SetGridBackground(bool on)
		{
			this.options.ShowGrid = on;
			this.Invalidate();
		}

		/// <summary>
		/// Clears the painting.
		/// </summary>
		public void ClearPaint()
		{
			this.strokes.Clear();
			this.down.Clear();
			this.Invalidate();
		}

		public void SetX1(int value)
		{
			this.x1 = value;
			this.Invalidate();
		}

		public void SetXN(int value)
		{
			this.xn = value;
			this.Invalidate();
		}

		public void SetY1(int value)
		{
			this.y1 = value;
			this.Invalidate();
		}

		public void SetYN(int value)
		{
			this.yn = value;
			this.Invalidate();
		}

		private void Track(int id, bool isDown, Point raw)
		{
			if (!isDown)
			{
				this.down.Remove(id);
				return;
			}
			if (!this.down.ContainsKey(id))
			{
				if (!this.paintMode && this.down.Count == 0)
				{
					this.strokes.Clear();
				}
				this.down[id] = new List<Point>();
				this.strokes.Add(this.down[id]);
			}
			this.down[id].Add(raw);
		}

		private Point Scale(Point raw)
		{
			return new Point((int)((long)raw.X * (this.ClientSize.Width - 1) / MaxRaw), (int)((long)raw.Y * (this.ClientSize.Height - 1) / MaxRaw));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			graphics.Clear(this.BackColor);
			int columns = this.xn - this.x1 + 1;
			int rows = this.yn - this.y1 + 1;
			if (this.options.ShowGrid && columns > 0 && rows > 0)
			{
				for (int i = 0; i <= columns; i++)
				{
					int x = i * (this.ClientSize.Width - 1) / columns;
					graphics.DrawLine(Pens.DimGray, x, 0, x, this.ClientSize.Height);
				}
				for (int i = 0; i <= rows; i++)
				{
					int y = i * (this.ClientSize.Height - 1) / rows;
					graphics.DrawLine(Pens.DimGray, 0, y, this.ClientSize.Width, y);
				}
			}
			using (Pen pen = new Pen(Color.Lime, 2f))
			{
				foreach (List<Point> stroke in this.strokes)
				{
					Point[] points = stroke.ConvertAll(this.Scale).ToArray();
					if (points.Length > 1)
					{
						graphics.DrawLines(pen, points);
					}
					graphics.FillEllipse(Brushes.Lime, points[points.Length - 1].X - 3, points[points.Length - 1].Y - 3, 7, 7);
				}
			}
			base.OnPaint(e);
		}
	}
}
