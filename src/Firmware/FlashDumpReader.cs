using System;
using System.Diagnostics;
using System.IO;

using A;

namespace Firmware
{
	/// <summary>
	/// The whole-flash image (.wif) of the controller: read through the connection, and
	/// programmed by the external command tool, which resets the controller afterwards.
	/// </summary>
	internal static class FlashDumpReader
	{
		private const string ToolName = "WifTool";

		/// <summary>
		/// The whole flash; the caller holds the chip in register access mode.
		/// </summary>
		public static byte[] ReadAll(DeviceConnection device)
		{
			byte[] image = new byte[DeviceNotice.Current().FlashSize()];
			device.ReadFlash(0, image, 0, image.Length);
			return image;
		}

		/// <summary>
		/// The command tool, beside the program.
		/// </summary>
		public static string GetToolPath()
		{
			return Path.Combine(Path.GetDirectoryName(typeof(FlashDumpReader).Assembly.Location), ToolName);
		}

		/// <summary>
		/// Programs the .wif with the command tool and waits for it; result is true when the tool
		/// succeeded.
		/// </summary>
		public static void RunTool(ref bool result, string wifPath)
		{
			try
			{
				ProcessStartInfo start = new ProcessStartInfo(GetToolPath(), "\"" + wifPath + "\"");
				start.UseShellExecute = false;
				start.CreateNoWindow = true;
				using (Process tool = Process.Start(start))
				{
					tool.WaitForExit();
					result = tool.ExitCode == 0;
				}
			}
			catch (Exception)
			{
				result = false;
			}
		}
	}
}
