using System.Text;

using ActivePen.CorrectionEditor;

namespace Firmware
{
	/// <summary>
	/// A group of settings kept in an INI file: Apply writes a payload, Execute reads the file.
	/// </summary>
	public abstract class SettingItem
	{
		/// <summary>
		/// The INI file given to the constructor.
		/// </summary>
		protected string confPath;

		protected SettingItem(string confPath)
		{
			this.confPath = confPath;
		}

		public abstract void Apply(ISettingsPayload value);

		public abstract void Execute();

		/// <summary>
		/// Reads a "True"/"False" key as the stores of Configure.cs do: any text containing "true"
		/// in any case is true; a missing key gives defaultValue.
		/// </summary>
		protected bool ReadFlag(string section, string key, bool defaultValue)
		{
			StringBuilder value = new StringBuilder();
			SettingsFactory.GetPrivateProfileString(section, key, defaultValue ? "True" : "False", value, 1024, this.confPath);
			return value.ToString().ToUpper().Contains("TRUE");
		}

		/// <summary>
		/// Reads a whole number; a missing key or a value that is no number gives defaultValue.
		/// </summary>
		protected int ReadNumber(string section, string key, int defaultValue)
		{
			try
			{
				return (int)SettingsFactory.GetPrivateProfileInt(section, key, defaultValue, this.confPath);
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Writes a value; true and false are written "True" and "False".
		/// </summary>
		protected void Write(string section, string key, object value)
		{
			SettingsFactory.WritePrivateProfileString(section, key, value.ToString(), this.confPath);
		}
	}
}
