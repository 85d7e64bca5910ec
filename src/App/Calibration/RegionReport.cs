using System;
using System.Collections.Generic;

namespace App.Calibration
{
	/// <summary>
	/// One region of a region report: its id (1 to 32) and its count.
	/// </summary>
	public class o
	{
		public int A;

		public int a;

		public o(int id, int count)
		{
			this.A = id;
			this.a = count;
		}
	}

	/// <summary>
	/// A region report from the controller, the third report kind (AppEvents.avs).
	/// </summary>
	public class RegionEventArgs : EventArgs
	{
		private List<o> regions;

		public RegionEventArgs(List<o> regions)
		{
			this.regions = regions;
		}

		public List<o> Regions
		{
			get { return this.regions; }
		}
	}
}
