/*
 * A single Default instance backs every path property, and each property reads and writes the
 * settings indexer under its own name.
 */
using System.Configuration;

namespace BriteFen.Properties
{
	/// <summary>
	/// User settings: the last paths chosen in the file dialogs.
	/// </summary>
	internal sealed partial class Settings : ApplicationSettingsBase
	{
		/// <summary>
		/// Synchronized returns a wrapper that locks around property access, so every caller shares
		/// one synchronized instance.
		/// </summary>
		private static Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		/// <summary>
		/// User-scoped, so each Windows user keeps their own value; until one is stored, the value
		/// from the default attribute is returned.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DataXmlPathName
		{
			get { return (string)this["DataXmlPathName"]; }
			set { this["DataXmlPathName"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string TouchReportDumpPathName
		{
			get { return (string)this["TouchReportDumpPathName"]; }
			set { this["TouchReportDumpPathName"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string PenReportDumpPathName
		{
			get { return (string)this["PenReportDumpPathName"]; }
			set { this["PenReportDumpPathName"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string ThqaBlobPathName
		{
			get { return (string)this["ThqaBlobPathName"]; }
			set { this["ThqaBlobPathName"] = value; }
		}
	}
}
