using A;

namespace Measurements
{
	/// <summary>
	/// One measured item of the open/short check, judged by OpenShortCheckResultForm.
	/// </summary>
	public interface ITestItem
	{
	}

	/// <summary>
	/// The open result of one channel: whether it was tested and whether it passed.
	/// </summary>
	public struct OpenChannel
	{
		public bool Tested;

		public bool Passed;
	}

	/// <summary>
	/// The short result of one channel: whether it was tested, and the measured value
	/// (0 not measured, 65535 out of range).
	/// </summary>
	public struct ShortChannel
	{
		public bool Tested;

		public ushort Value;
	}

	/// <summary>
	/// The results of one item, indexed by channel number, and the connection they were measured on.
	/// </summary>
	public abstract class TestItem<T> : ITestItem
	{
		internal DeviceConnection Device;

		internal T[] Channels;

		public DeviceConnection GetDevice()
		{
			return this.Device;
		}

		public T[] GetChannels()
		{
			return this.Channels;
		}
	}

	public class CdOpenTestItem : TestItem<OpenChannel>
	{
	}

	public class CsOpenTestItem : TestItem<OpenChannel>
	{
	}

	public class HwCdShortTestItem : TestItem<ShortChannel>
	{
	}

	public class HwCsShortTestItem : TestItem<ShortChannel>
	{
	}

	public class SwCdShortTestItem : TestItem<ShortChannel>
	{
	}

	public class SwCsShortTestItem : TestItem<ShortChannel>
	{
	}
}
