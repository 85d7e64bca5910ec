using Measurements;

namespace Firmware
{
	public class FirmwareFileReader : IFirmwareFileReader
	{
		/// <summary>
		/// The box shows the file's full path.
		/// </summary>
		public string UpdataPath(string path)
		{
			return path;
		}
	}
}
