namespace Firmware
{
	/// <summary>
	/// The files of a configuration export: the register data file (written only with
	/// CaptureOptions.WriteChip) and the MP-tool configuration file to produce.
	/// </summary>
	public class ConfigFileInfo
	{
		private string applicationOutputPath;

		public ConfigFileInfo(string registerDataFilePath, string applicationOutputPath)
		{
			this.RegisterDataFilePath = registerDataFilePath;
			this.applicationOutputPath = applicationOutputPath;
		}

		public string RegisterDataFilePath { get; private set; }

		public string ApplicationOutputPath()
		{
			return this.applicationOutputPath;
		}
	}
}
