using System.IO;

namespace Firmware
{
	/// <summary>
	/// A firmware image file (.bin) chosen for the update.
	/// </summary>
	internal static class FirmwareFile
	{
		public static byte[] ReadAllBytes(string path)
		{
			return File.ReadAllBytes(path);
		}
	}

	/// <summary>
	/// Where a firmware update keeps the controller's parameters (.xmls) when asked to.
	/// </summary>
	internal static class ParameterPaths
	{
		public static string DefaultFile
		{
			get { return Path.Combine(Path.GetDirectoryName(typeof(ParameterPaths).Assembly.Location), "AutoTuningTool.xmls"); }
		}
	}
}
