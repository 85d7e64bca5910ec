using System.Resources;

using BriteFen.Resources;

namespace Measurements
{
	/// <summary>
	/// The texts of the windows, in the language chosen in the main window (English at start).
	/// </summary>
	internal static class LocalizedStrings
	{
		private static ResourceManager strings = AutoTuningToolMsgEn.ResourceManager;

		/// <summary>
		/// Chooses the language: "ZhHans" for Simplified Chinese, anything else for English.
		/// Windows opened afterwards read the new texts.
		/// </summary>
		public static void SetLanguage(string name)
		{
			strings = (name == "ZhHans") ? AutoTuningToolMsgZhHans.ResourceManager : AutoTuningToolMsgEn.ResourceManager;
		}

		/// <summary>
		/// The text of key in the current language; null for a key the language lacks.
		/// </summary>
		public static string GetString(string key)
		{
			return strings.GetString(key);
		}
	}
}
