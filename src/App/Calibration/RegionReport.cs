using System;
using System.Collections.Generic;

namespace App.Calibration
{
	/// <summary>
	/// One region of a region report: its id (1 to 32) and its count.
	/// </summary>
	public class RegionEntry
	{
		public int Id;

		public int Count;

		public RegionEntry(int id, int count)
		{
			this.Id = id;
			this.Count = count;
		}
	}

	/// <summary>
	/// A region report from the controller, the third report kind (AppEvents.RegionSensorReport).
	/// </summary>
	public class RegionEventArgs : EventArgs
	{
		private List<RegionEntry> regions;

		public RegionEventArgs(List<RegionEntry> regions)
		{
			this.regions = regions;
		}

		public List<RegionEntry> Regions
		{
			get { return this.regions; }
		}
	}
}
