using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Measurements
{
	/// <summary>
	/// A recorded list of touch reports (frames) and the performance figures computed from the
	/// first contact of each: jitter, mean, RMS error, distance from a line and speed.
	/// </summary>
	public class TouchSession
	{
		private List<TouchFrame> frames = new List<TouchFrame>();

		public List<TouchFrame> Frames
		{
			get { return this.frames; }
		}

		public void Add(TouchFrame frame)
		{
			this.frames.Add(frame);
		}

		public void Clear()
		{
			this.frames.Clear();
		}

		/// <summary>
		/// The first report of the session.
		/// </summary>
		public TouchFrame GetStartPoint()
		{
			return this.Reports()[0];
		}

		/// <summary>
		/// The last report of the session.
		/// </summary>
		public TouchFrame GetEndPoint()
		{
			return this.Reports()[this.frames.Count - 1];
		}

		/// <summary>
		/// The mean raw position of the first contacts, in panel coordinates.
		/// </summary>
		public PointF Mean()
		{
			List<TouchPoint> points = this.Points();
			return new PointF((float)points.Average(point => point.RawXCoordinate), (float)points.Average(point => point.RawYCoordinate));
		}

		/// <summary>
		/// The largest distance, in mm, of a report from the mean of all reports.
		/// </summary>
		public double Jitter(SizeF mmSize)
		{
			PointF mean = this.Mean();
			return this.Points().Max(point => Math.Sqrt(Square((point.RawXCoordinate - mean.X) * mmSize.Width / point.MaxRawXCoordinate)
				+ Square((point.RawYCoordinate - mean.Y) * mmSize.Height / point.MaxRawYCoordinate)));
		}

		/// <summary>
		/// The root mean square of the difference from the reference, per axis, in panel coordinates.
		/// </summary>
		public PointF RmsError(PointF reference)
		{
			List<TouchPoint> points = this.Points();
			return new PointF((float)Math.Sqrt(points.Average(point => Square(point.RawXCoordinate - reference.X))),
				(float)Math.Sqrt(points.Average(point => Square(point.RawYCoordinate - reference.Y))));
		}

		/// <summary>
		/// Writes one line per report (time, raw position, position in mm and distance in mm from
		/// the line through the two endpoints), then the largest and the mean distance. Raw
		/// positions and endpoints are panel coordinates 0..maxXY.
		/// </summary>
		public void DisplayRawData(SizeF mmSize, PointF[] endpoints, SizeF maxXY, Action<string> output)
		{
			List<TouchPoint> points = this.Points();
			if (endpoints.Length < 2)
			{
				throw new ArgumentException("A line needs two endpoints.");
			}
			PointF start = ToMillimetres(endpoints[0], mmSize, maxXY);
			PointF end = ToMillimetres(endpoints[1], mmSize, maxXY);
			output(string.Format("Line = ({0}, {1}) - ({2}, {3})", endpoints[0].X, endpoints[0].Y, endpoints[1].X, endpoints[1].Y));
			output("Time(mS), X, Y, X(mm), Y(mm), Distance(mm)");
			List<double> distances = new List<double>();
			for (int i = 0; i < points.Count; i++)
			{
				PointF position = ToMillimetres(points[i].Point, mmSize, maxXY);
				double distance = DistanceFromLine(position, start, end);
				distances.Add(distance);
				output(string.Format("{0,8:F1}, {1,5}, {2,5}, {3,8:F3}, {4,8:F3}, {5,8:F3}", (this.frames[i].Timestamp - this.frames[0].Timestamp) / 10.0,
					points[i].RawXCoordinate, points[i].RawYCoordinate, position.X, position.Y, distance));
			}
			output(string.Format("Max distance = {0}mm", Math.Round(distances.Max(), 3)));
			output(string.Format("Mean distance = {0}mm", Math.Round(distances.Average(), 3)));
		}

		/// <summary>
		/// Duration from the first to the last report in seconds, path length over that time and
		/// the fastest step between two reports, both in mm/s.
		/// </summary>
		public SpeedReport AverageSpeed(SizeF mmSize, SizeF maxXY)
		{
			List<TouchPoint> points = this.Points();
			SpeedReport report = new SpeedReport();
			report.Duration = (this.frames[this.frames.Count - 1].Timestamp - this.frames[0].Timestamp) / 10000.0;
			if (report.Duration <= 0)
			{
				throw new InvalidOperationException("The touch reports span no time.");
			}
			double length = 0;
			for (int i = 1; i < points.Count; i++)
			{
				double step = PointMapper.Distance(ToMillimetres(points[i - 1].Point, mmSize, maxXY), ToMillimetres(points[i].Point, mmSize, maxXY));
				double time = (this.frames[i].Timestamp - this.frames[i - 1].Timestamp) / 10000.0;
				length += step;
				if (time > 0)
				{
					report.MaxSpeed = Math.Max(report.MaxSpeed, step / time);
				}
			}
			report.AverageSpeed = length / report.Duration;
			return report;
		}

		/// <summary>
		/// The reports; throws when there are none.
		/// </summary>
		private List<TouchFrame> Reports()
		{
			if (this.frames.Count == 0)
			{
				throw new InvalidOperationException("No touch reports.");
			}
			return this.frames;
		}

		/// <summary>
		/// The first contact of every report.
		/// </summary>
		private List<TouchPoint> Points()
		{
			return this.Reports().ConvertAll(frame => frame.Points[0]);
		}

		private static PointF ToMillimetres(PointF point, SizeF mmSize, SizeF maxXY)
		{
			return PointMapper.ConvertCoordinates(mmSize, maxXY, point);
		}

		private static double DistanceFromLine(PointF point, PointF start, PointF end)
		{
			double length = PointMapper.Distance(start, end);
			if (length == 0)
			{
				return PointMapper.Distance(point, start);
			}
			return Math.Abs((end.X - start.X) * (start.Y - point.Y) - (start.X - point.X) * (end.Y - start.Y)) / length;
		}

		private static double Square(double value)
		{
			return value * value;
		}

		public class SpeedReport
		{
			/// <summary>Seconds.</summary>
			public double Duration;

			/// <summary>mm/s.</summary>
			public double AverageSpeed;

			/// <summary>mm/s.</summary>
			public double MaxSpeed;
		}
	}

	/// <summary>
	/// A calibration target, in millimetres.
	/// </summary>
	public struct TargetPoint
	{
		public float X;

		public float Y;

		public TargetPoint(float x, float y)
		{
			this.X = x;
			this.Y = y;
		}
	}

	public static class PointMapper
	{
		/// <summary>
		/// Maps a point of the source space onto the target space, each axis scaled by target/source.
		/// </summary>
		public static PointF ConvertCoordinates(SizeF target, SizeF source, PointF p)
		{
			return new PointF(p.X * target.Width / source.Width, p.Y * target.Height / source.Height);
		}

		public static float Distance(PointF a, PointF b)
		{
			return (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
		}
	}
}
