using System.IO;

namespace Firmware
{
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
