using System;
using System.Collections.Generic;
using System.Drawing;

namespace Measurements
{
	/// <summary>
	/// One contact of a touch report, in raw panel coordinates 0..MaxRaw.
	/// </summary>
	public struct TouchPoint
	{
		/// <summary>
		/// Contact id, 1-based.
		/// </summary>
		public int ContactId;

		public int RawXCoordinate;

		public int RawYCoordinate;

		/// <summary>
		/// Tip state: 0 when the contact is lifted.
		/// </summary>
		public int Tip;

		public int MaxRawXCoordinate;

		public int MaxRawYCoordinate;

		public TouchPoint(int id, int x, int y, int tip, int maxX, int maxY)
		{
			this.ContactId = id;
			this.RawXCoordinate = x;
			this.RawYCoordinate = y;
			this.Tip = tip;
			this.MaxRawXCoordinate = maxX;
			this.MaxRawYCoordinate = maxY;
		}

		public Point Point
		{
			get { return new Point(this.RawXCoordinate, this.RawYCoordinate); }
		}

		/// <summary>
		/// The raw position scaled to 0..1.
		/// </summary>
		public PointF NormalizedPoint
		{
			get { return new PointF((float)this.RawXCoordinate / this.MaxRawXCoordinate, (float)this.RawYCoordinate / this.MaxRawYCoordinate); }
		}
	}

	/// <summary>
	/// One touch report: a timestamp and its contacts.
	/// </summary>
	public class TouchFrame
	{
		/// <summary>
		/// Timestamp of the report, in units of 100 µs.
		/// </summary>
		public int Timestamp;

		private List<TouchPoint> points;

		public TouchFrame(int timestamp, TouchPoint[] points)
		{
			this.Timestamp = timestamp;
			this.points = new List<TouchPoint>(points);
		}

		public IList<TouchPoint> Points
		{
			get { return this.points; }
		}

		public int Count
		{
			get { return this.points.Count; }
		}

		/// <summary>
		/// The contact with the given id, or null.
		/// </summary>
		public TouchPoint? FindContact(int contactId)
		{
			foreach (TouchPoint point in this.points)
			{
				if (point.ContactId == contactId)
				{
					return point;
				}
			}
			return null;
		}
	}

	public class TouchFrameEventArgs : EventArgs
	{
		private TouchFrame frame;

		public TouchFrameEventArgs(TouchFrame frame)
		{
			this.frame = frame;
		}

		public TouchFrame Trajectory
		{
			get { return this.frame; }
		}
	}

	/// <summary>
	/// One pen report.
	/// </summary>
	public class PenReport
	{
		/// <summary>X</summary>
		public int X;

		/// <summary>Y</summary>
		public int Y;

		/// <summary>Tip</summary>
		public bool Tip;

		/// <summary>InRange</summary>
		public bool InRange;

		/// <summary>Pressure</summary>
		public int Pressure;

		/// <summary>Barrel</summary>
		public bool Barrel;

		/// <summary>Invert</summary>
		public bool Invert;

		/// <summary>Eraser</summary>
		public bool Eraser;
	}

	public class PenEventArgs : EventArgs
	{
		private PenReport report;

		public PenEventArgs(PenReport report)
		{
			this.report = report;
		}

		public PenReport GetReport()
		{
			return this.report;
		}
	}
}
