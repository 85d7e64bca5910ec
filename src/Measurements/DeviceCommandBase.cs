namespace Measurements
{
	/// <summary>
	/// Marks a window or page that works on the controller and follows its events; nothing is
	/// called through it.
	/// </summary>
	public interface DeviceCommandBase
	{
	}
}
