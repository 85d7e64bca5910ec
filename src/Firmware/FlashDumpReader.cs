namespace Firmware
{
	/// <summary>
	/// Runs the external .wif command tool (device.md §11). Skeleton so that FormAdvancedSetting
	/// builds: no tool path is known yet, so the Update WIF tab reports that the tool is missing.
	/// </summary>
	internal static class FlashDumpReader
	{
		public static string GetToolPath()
		{
			return string.Empty;
		}

		public static void RunTool(ref bool result, string wifPath)
		{
			result = false;
		}
	}
}
