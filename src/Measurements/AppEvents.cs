using System;

using A;

namespace Measurements
{
	/// <summary>
	/// Application-wide events. They are delegate fields, not C# events, because other classes
	/// invoke them; each starts with an empty handler so an event nobody listens to does not throw.
	/// </summary>
	public static class AppEvents
	{
		/// <summary>
		/// The controller was opened, lost or reopened.
		/// </summary>
		public static EventHandler<CalibrationEventArgs> OnDeviceChanged = delegate { };

		/// <summary>
		/// Locks or unlocks the device page.
		/// </summary>
		public static EventHandler<EnabledChangedEventArgs> EnabledChanged = delegate { };

		/// <summary>
		/// Parameters were written to the controller.
		/// </summary>
		public static EventHandler<ConfigChangedArgs> ConfigChanged = delegate { };

		/// <summary>
		/// A touch report arrived from the controller.
		/// </summary>
		public static EventHandler<TouchFrameEventArgs> SensorReport = delegate { };

		/// <summary>
		/// A pen report arrived from the controller.
		/// </summary>
		public static EventHandler<PenEventArgs> PenSensorReport = delegate { };

		/// <summary>
		/// A region report (the third report kind) arrived from the controller.
		/// </summary>
		public static EventHandler<global::App.Calibration.RegionEventArgs> RegionSensorReport = delegate { };
	}

	public class CalibrationEventArgs : EventArgs
	{
		private DeviceConnection device;

		private bool connected;

		public CalibrationEventArgs(DeviceConnection device, bool connected)
		{
			this.device = device;
			this.connected = connected;
		}

		public DeviceConnection GetDevice()
		{
			return this.device;
		}

		public bool IsConnected()
		{
			return this.connected;
		}
	}

	public class ConfigChangedArgs : EventArgs
	{
		private DeviceConnection device;

		public ConfigChangedArgs(DeviceConnection device)
		{
			this.device = device;
		}
	}

	public class EnabledChangedEventArgs : EventArgs
	{
		private bool locked;

		public EnabledChangedEventArgs(bool locked)
		{
			this.locked = locked;
		}

		/// <summary>
		/// True while the device page must be locked.
		/// </summary>
		public bool IsLocked()
		{
			return this.locked;
		}
	}
}
