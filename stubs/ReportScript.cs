// Stand-in for the touch controller and its device-access library (see README, "Stand-ins").
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using App.Calibration;
using Measurements;

namespace A
{
	/// <summary>
	/// Replays the description's touch, pen and region lines as reports, on the UI thread, from the
	/// moment the connection is reported connected, once or every replay.period ms. Script
	/// coordinates are panel coordinates 0..32767; reports carry them after the applied
	/// OUT_SWAP_XY, then OUT_FLIP_X / OUT_FLIP_Y.
	///   touch = ms id x y [up]       (lines of the same ms form one frame)
	///   pen = ms x y pressure [tip] [range] [barrel] [invert] [eraser]
	///   replay.period = ms           (replay the script again every ms milliseconds; 0 = once)
	///   replay.sync = yes            (start the script again whenever a window starts listening to
	///                                 touch reports, as a user touches when asked)
	///   region = ms id count [id count ...]
	/// The contacts down are kept in the chip, whose frames show them (panel.touch).
	/// </summary>
	internal class ReportScript
	{
		private const int MaxRaw = 32767;

		private DeviceConnection device;

		private Timer timer;

		private Stopwatch clock = new Stopwatch();

		private List<string[]> lines;

		private int next;

		private int period;

		private long offset;

		private bool sync;

		private int listeners;

		public ReportScript(DeviceConnection device)
		{
			this.device = device;
		}

		public void Start()
		{
			this.Stop();
			this.lines = new List<string[]>();
			foreach (string kind in new string[] { "touch", "pen", "region" })
			{
				foreach (string line in this.device.Chip.Script(kind))
				{
					this.lines.Add((kind + " " + line).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
				}
			}
			this.lines = this.lines.OrderBy(line => int.Parse(line[1])).ToList();
			if (this.lines.Count == 0)
			{
				return;
			}
			this.next = 0;
			this.period = (int)this.device.Chip.Number("replay.period", 0);
			this.offset = 0;
			this.sync = this.device.Chip.Get("replay.sync", "no") == "yes";
			this.listeners = AppEvents.SensorReport.GetInvocationList().Length;
			this.clock.Restart();
			this.timer = new Timer();
			this.timer.Interval = 10;
			this.timer.Tick += this.OnTick;
			this.timer.Start();
		}

		public void Stop()
		{
			if (this.timer != null)
			{
				this.timer.Dispose();
				this.timer = null;
			}
			lock (this.device.Chip)
			{
				this.device.Chip.Contacts.Clear();
			}
		}

		private void OnTick(object sender, EventArgs e)
		{
			int listeners = AppEvents.SensorReport.GetInvocationList().Length;
			if (this.sync && listeners > this.listeners)
			{
				this.next = 0;
				this.offset = 0;
				this.clock.Restart();
				lock (this.device.Chip)
				{
					this.device.Chip.Contacts.Clear();
				}
			}
			this.listeners = listeners;
			if (this.period > 0 && this.next >= this.lines.Count && this.clock.ElapsedMilliseconds >= this.offset + this.period)
			{
				this.next = 0;
				this.offset += this.period;
			}
			while (this.timer != null && this.next < this.lines.Count && this.offset + int.Parse(this.lines[this.next][1]) <= this.clock.ElapsedMilliseconds)
			{
				string[] line = this.lines[this.next];
				if (line[0] == "pen")
				{
					this.next++;
					PenReport report = new PenReport();
					this.Map(int.Parse(line[2]), int.Parse(line[3]), out report.X, out report.Y);
					report.Pressure = int.Parse(line[4]);
					report.Tip = Array.IndexOf(line, "tip") > 4;
					report.InRange = Array.IndexOf(line, "range") > 4;
					report.Barrel = Array.IndexOf(line, "barrel") > 4;
					report.Invert = Array.IndexOf(line, "invert") > 4;
					report.Eraser = Array.IndexOf(line, "eraser") > 4;
					AppEvents.PenSensorReport(this.device, new PenEventArgs(report));
					continue;
				}
				if (line[0] == "region")
				{
					this.next++;
					List<RegionEntry> regions = new List<RegionEntry>();
					for (int i = 2; i + 1 < line.Length; i += 2)
					{
						regions.Add(new RegionEntry(int.Parse(line[i]), int.Parse(line[i + 1])));
					}
					AppEvents.RegionSensorReport(this.device, new RegionEventArgs(regions));
					continue;
				}
				List<TouchPoint> points = new List<TouchPoint>();
				while (this.next < this.lines.Count && this.lines[this.next][0] == "touch" && this.lines[this.next][1] == line[1])
				{
					string[] contact = this.lines[this.next++];
					int x, y;
					this.Map(int.Parse(contact[3]), int.Parse(contact[4]), out x, out y);
					points.Add(new TouchPoint(int.Parse(contact[2]), x, y, Array.IndexOf(contact, "up") > 4 ? 0 : 1, MaxRaw, MaxRaw));
					lock (this.device.Chip)
					{
						if (Array.IndexOf(contact, "up") > 4)
						{
							this.device.Chip.Contacts.Remove(int.Parse(contact[2]));
						}
						else
						{
							this.device.Chip.Contacts[int.Parse(contact[2])] = new PointF(int.Parse(contact[3]), int.Parse(contact[4]));
						}
					}
				}
				AppEvents.SensorReport(this.device, new TouchFrameEventArgs(new TouchFrame((int)(this.offset + int.Parse(line[1])) * 10, points.ToArray())));
			}
			if (this.next >= this.lines.Count && this.period <= 0 && !this.sync)
			{
				this.Stop();
			}
		}

		private void Map(int panelX, int panelY, out int x, out int y)
		{
			SimulatedController chip = this.device.Chip;
			bool swap = chip.Applied("OUT_SWAP_XY") != 0;
			x = swap ? panelY : panelX;
			y = swap ? panelX : panelY;
			x = chip.Applied("OUT_FLIP_X") != 0 ? MaxRaw - x : x;
			y = chip.Applied("OUT_FLIP_Y") != 0 ? MaxRaw - y : y;
		}
	}
}
