using System.Collections.Generic;

using A;

namespace App.Calibration
{
	/// <summary>
	/// Steps the device through a list of register sets (the Y points) and keeps the point
	/// measured at each. Init remembers the registers the Y points name; SetOriginal puts them back.
	/// </summary>
	internal class ScanSession
	{
		private DeviceConnection device;

		private List<n.RegisterEntry> original = new List<n.RegisterEntry>();

		public ScanSession(DeviceConnection device, bool useMultiProcesser)
		{
			this.device = device;
			this.UseMultiProcesser = useMultiProcesser;
			this.YPoints = new List<List<n.RegisterEntry>>();
			this.Points = new List<ScanPoint>();
		}

		/// <summary>
		/// The chip measures each point itself (multi-point capture) instead of the host from frames.
		/// </summary>
		public bool UseMultiProcesser { get; private set; }

		public List<List<n.RegisterEntry>> YPoints { get; private set; }

		public List<ScanPoint> Points { get; private set; }

		/// <summary>
		/// Remembers the current value of every register the Y points name.
		/// </summary>
		public void Init()
		{
			this.original.Clear();
			foreach (List<n.RegisterEntry> point in this.YPoints)
			{
				foreach (n.RegisterEntry entry in point)
				{
					if (!this.original.Exists(saved => saved.Section == entry.Section && saved.Group == entry.Group && saved.Name == entry.Name))
					{
						this.original.Add(new n.RegisterEntry { Section = entry.Section, Group = entry.Group, Name = entry.Name, Value = this.device.Parameters.GetRegister(entry.Section, entry.Group, entry.Name, false).ToString() });
					}
				}
			}
		}

		public void StartCapture()
		{
		}

		/// <summary>
		/// Writes the registers of Y point index and applies them.
		/// </summary>
		public void ChangeYAxis(int index)
		{
			this.Write(this.YPoints[index]);
		}

		/// <summary>
		/// Point index has been measured; the session keeps no view of its own to redraw.
		/// </summary>
		public void RefreshPoint(int index)
		{
		}

		/// <summary>
		/// Writes back and applies the values Init remembered.
		/// </summary>
		public void SetOriginal()
		{
			this.Write(this.original);
		}

		private void Write(List<n.RegisterEntry> entries)
		{
			bool changed;
			foreach (n.RegisterEntry entry in entries)
			{
				this.device.Parameters.SetRegister(entry.Section, entry.Group, entry.Name, entry.Value, out changed);
			}
			this.device.WriteParameters(false, false);
		}

		public class ScanSettings
		{
		}

		/// <summary>
		/// One measured point: X and Y as the scan task defines them; IsMinimum marks the lowest Y.
		/// </summary>
		public class ScanPoint
		{
			public float X { get; set; }

			public float Y { get; set; }

			public bool IsMinimum { get; set; }
		}
	}
}
