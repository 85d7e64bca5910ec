using System.IO;
using System.Reflection;

using ActivePen.CorrectionEditor;

namespace Firmware
{
	/// <summary>
	/// Writes a capture configuration as a new INI file: one section per member of CaptureConfig,
	/// named without its leading "_", and one key per member of the section, likewise.
	/// </summary>
	public class ResultWriter
	{
		private string path;

		public ResultWriter(string path)
		{
			this.path = path;
		}

		public bool Write(CaptureConfig config)
		{
			File.Delete(this.path);
			foreach (FieldInfo section in typeof(CaptureConfig).GetFields())
			{
				object values = section.GetValue(config);
				foreach (FieldInfo key in section.FieldType.GetFields())
				{
					SettingsFactory.WritePrivateProfileString(section.Name.TrimStart('_'), key.Name.TrimStart('_'), key.GetValue(values).ToString(), this.path);
				}
			}
			return true;
		}
	}
}
