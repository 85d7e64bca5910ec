/*
 * Loads and saves several tuning-tool options as INI-style section/key values. Each SettingItem
 * subclass's Execute reads its keys into private fields and falls back to a fixed default when a
 * read throws. Apply copies values out of a payload object and writes them back. Palm rejection
 * reads integers from the confPath given to its constructor and has an empty Apply. The
 * open/short, firmware-update and parameter-update settings read and write the path from
 * SettingsFactory.LoadTmpFilePath() instead, storing booleans as "True"/"False" and reading them
 * back by a case-insensitive substring test.
 */
using System;
using System.Text;
using ActivePen.CorrectionEditor;
using Measurements;

namespace Firmware
{
	/// <summary>
	/// PalmRejection Setting
	/// </summary>
	public class TuningParameters : SettingItem
	{
		#region Const Variable

		/// <summary>
		/// 排掌之最小面積
		/// </summary>
		private const int DefaultPalmMin = 20;

		/// <summary>
		/// 排掌之最大面積
		/// </summary>
		private const int DefaultPalmMax = 50;
		#endregion

		#region Fields

		/// <summary>
		/// 手掌區域最小值
		/// </summary>
		private int palmMin;

		/// <summary>
		/// 手掌區域最大值
		/// </summary>
		private int palmMax;

		#endregion

		#region Properties

		/// <summary>
		/// 手掌區域最小值
		/// </summary>
		public int GetPalmMin()
		{
			return this.palmMin;
		}

		/// <summary>
		/// Private, so palmMin is set only by Execute.
		/// </summary>
		private void SetPalmMin(int value)
		{
			this.palmMin = value;
		}

		/// <summary>
		/// 手掌區域最大值
		/// </summary>
		public int GetPalmMax()
		{
			return this.palmMax;
		}

		private void SetPalmMax(int value)
		{
			this.palmMax = value;
		}

		#endregion
		#region Constructor
		/// <summary>
		/// 排掌設定建構式
		/// </summary>
		/// <param name="confPath">INI檔路徑</param>
		public TuningParameters(string confPath)
			: base(confPath)
		{
		}
		#endregion

		#region Override Method
		/// <summary>
		/// Palm rejection takes no payload: Apply leaves both fields and the file unchanged, so
		/// only Execute sets them.
		/// </summary>
		public override void Apply(ISettingsPayload value)
		{
		}

		/// <summary>
		/// 讀取 PalmRejection 設定
		/// </summary>
		public override void Execute()
		{
			try
			{
				// Reads PalmRejection/PalmMin from this.confPath, unlike the other settings here,
				// which use the temp file path; DefaultPalmMin (20) is passed as the value for a
				// missing key, and the result is cast to int.
				this.SetPalmMin((int)SettingsFactory.GetPrivateProfileInt("PalmRejection", "PalmMin", DefaultPalmMin, this.confPath));
			}
			catch
			{
				// Any exception from the read still leaves palmMin set, to DefaultPalmMin, so the
				// field has a value on every path.
				this.SetPalmMin(DefaultPalmMin);
			}

			// Min and max are read in separate try blocks, so a failure on PalmMin does not stop
			// PalmMax from being read.
			try
			{
				this.SetPalmMax((int)SettingsFactory.GetPrivateProfileInt("PalmRejection", "PalmMax", DefaultPalmMax, this.confPath));
			}
			catch
			{
				this.SetPalmMax(DefaultPalmMax);
			}
		}
		#endregion
	}

	/// <summary>
	/// PointCloudOpenShortSetting
	/// </summary>
	public class OpenShortCheck : SettingItem
	{
		#region Fields
		/// <summary>
		/// Open/short check flag, filled from the temp settings file by Execute or from a payload
		/// by Apply.
		/// </summary>
		private bool enabled;
		#endregion

		#region Properties

		/// <summary>
		/// 開短路檢查 啟用
		/// </summary>
		public bool GetEnabled()
		{
			return this.enabled;
		}

		private void SetEnabled(bool value)
		{
			this.enabled = value;
		}
		#endregion

		#region Constructor

		/// <summary>
		/// 開短路檢查設定建構式
		/// </summary>
		/// <param name="confPath">INI檔路徑</param>
		public OpenShortCheck(string confPath)
			: base(confPath)
		{
			// 開短路檢查
		}
		#endregion

		#region Override Method
		public override void Apply(ISettingsPayload value)
		{
			PanelSession setValue = value as PanelSession;
			this.SetEnabled(setValue.GetEnabled());

			// Stores the flag as the literal "True" or "False" under OpenShortCheck/Enable in the
			// temp file, not in confPath; Execute reads it back from the same place.
			SettingsFactory.WritePrivateProfileString("OpenShortCheck", "Enable", (true == this.GetEnabled()) ? "True" : "False", SettingsFactory.LoadTmpFilePath());
		}

		/// <summary>
		/// 讀取 開短路檢查 設定
		/// </summary>
		public override void Execute()
		{
			#region Value Get and Set
			StringBuilder returnValue = new StringBuilder();
			try
			{
				// A missing Enable key yields the default "True", so the check is on unless the
				// file turns it off.
				SettingsFactory.GetPrivateProfileString("OpenShortCheck", "Enable", "True", returnValue, 1024, SettingsFactory.LoadTmpFilePath());
				// Any value containing "true" in any case counts as enabled: "True", "true" and
				// "TRUE" give true, while "False", "1" or an empty value give false.
				this.SetEnabled((returnValue.ToString().ToUpper().Contains("TRUE")) ? true : false);
			}
			catch
			{
				// A failed read also enables the check, matching the missing-key default.
				this.SetEnabled(true);
			}
			#endregion
		}
		#endregion
	}

	/// <summary>
	/// Fw update
	/// </summary>
	public class FirmwareSettingsData : ISettingsPayload
	{
		#region Fields

		/// <summary>
		/// fw檔案路徑
		/// </summary>
		private string fileName;

		/// <summary>
		/// 是否要取得kalibration參數
		/// </summary>
		private bool keepParameters;
		#endregion

		#region Properties

		/// <summary>
		/// fw檔案路徑
		/// </summary>
		public string GetFileName()
		{
			return this.fileName;
		}

		private void SetFileName(string value)
		{
			this.fileName = value;
		}

		/// <summary>
		/// 是否要取得kalibration參數
		/// </summary>
		public bool GetKeepParameters()
		{
			return this.keepParameters;
		}

		private void SetKeepParameters(bool value)
		{
			this.keepParameters = value;
		}
		#endregion

		#region ConStructors

		/// <summary>
		/// 初始化fw更新類別
		/// </summary>
		/// <param name="enabled">啟用fw更新功能</param>
		/// <param name="fwFile">fw檔案路徑</param>
		/// <param name="isGetBestDac">是否要取得kalibration參數</param>
		public FirmwareSettingsData(bool enabled, string fwFile, bool isGetBestDac)
		{
			this.SetEnabled(enabled);
			// Only getters are public, so the file name and keep flag are fixed once the payload
			// is constructed; FirmwareStore.Apply reads them through those getters.
			this.SetFileName(fwFile);
			this.SetKeepParameters(isGetBestDac);
		}
		#endregion
	}

	/// <summary>
	/// Fw update Setting
	/// </summary>
	public class FirmwareStore : SettingItem
	{
		#region Fields

		/// <summary>
		/// 啟用fw更新
		/// </summary>
		private bool enabled;

		/// <summary>
		/// fw檔案
		/// </summary>
		private string fileName;

		/// <summary>
		/// 寫入fw後是否要取得kalibration參數
		/// </summary>
		private bool keepParameters;
		#endregion

		#region Properties

		/// <summary>
		/// 啟用fw更新
		/// </summary>
		public bool GetEnabled()
		{
			return this.enabled;
		}

		private void SetEnabled(bool value)
		{
			this.enabled = value;
		}

		/// <summary>
		/// fw檔案
		/// </summary>
		public string GetFileName()
		{
			return this.fileName;
		}

		private void SetFileName(string value)
		{
			this.fileName = value;
		}

		/// <summary>
		/// 寫入fw後是否要取得kalibration參數
		/// </summary>
		public bool GetKeepParameters()
		{
			return this.keepParameters;
		}

		private void SetKeepParameters(bool value)
		{
			this.keepParameters = value;
		}
		#endregion

		#region Constructors
		/// <summary>
		/// 初始化更新fw設定
		/// </summary>
		/// <param name="confPath">INI檔路徑</param>
		public FirmwareStore(string confPath)
			: base(confPath)
		{
		}
		#endregion

		#region Override Method
		public override void Apply(ISettingsPayload value)
		{
			// value must be a FirmwareSettingsData: as yields null for any other type, and the
			// getter call on the next line then throws NullReferenceException.
			FirmwareSettingsData setValue = value as FirmwareSettingsData;
			this.SetEnabled(setValue.GetEnabled());
			this.SetFileName(setValue.GetFileName());
			this.SetKeepParameters(setValue.GetKeepParameters());

			// All three keys go to the UpdateFirmware section of the temp file, with booleans
			// written as "True"/"False" so Execute's substring test reads them back unchanged.
			SettingsFactory.WritePrivateProfileString("UpdateFirmware", "Enable", (true == this.GetEnabled()) ? "True" : "False", SettingsFactory.LoadTmpFilePath());
			// The file name is written verbatim, and Execute stores whatever text it reads back
			// with no trimming.
			SettingsFactory.WritePrivateProfileString("UpdateFirmware", "FileName", this.GetFileName(), SettingsFactory.LoadTmpFilePath());
			SettingsFactory.WritePrivateProfileString("UpdateFirmware", "KeepParameters", (true == this.GetKeepParameters()) ? "True" : "False", SettingsFactory.LoadTmpFilePath());
		}

		/// <summary>
		/// 讀取 config值
		/// </summary>
		public override void Execute()
		{
			// One builder is shared by all three reads below; its capacity is larger than any size
			// argument passed to them (1024 or 2048).
			StringBuilder returnValue = new StringBuilder(65534);
			#region Enable
			try
			{
				// A missing Enable key defaults to "True", so firmware update is on unless the
				// file says otherwise; a thrown read does the same below.
				SettingsFactory.GetPrivateProfileString("UpdateFirmware", "Enable", "True", returnValue, 1024, SettingsFactory.LoadTmpFilePath());
				this.SetEnabled((returnValue.ToString().ToUpper().Contains("TRUE")) ? true : false);
			}
			catch
			{
				this.SetEnabled(true);
			}
			#endregion

			// Empties the shared builder so the Enable text is not left in it when the file name
			// is read.
			returnValue.Clear();
			#region File Name
			try
			{
				// A missing FileName key yields the name "EmbeddedFile", which is also the
				// fallback when the read throws; the name is stored as read, with no check that
				// such a file exists.
				SettingsFactory.GetPrivateProfileString("UpdateFirmware", "FileName", "EmbeddedFile", returnValue, 2048, SettingsFactory.LoadTmpFilePath());
				this.SetFileName(returnValue.ToString());
			}
			catch
			{
				this.SetFileName("EmbeddedFile");
			}
			#endregion

			// Clears the file name text before the same builder is reused for KeepParameters.
			returnValue.Clear();
			#region Is keep parameter
			try
			{
				// KeepParameters defaults to off, both for a missing key and on failure, unlike
				// Enable, which defaults to on.
				SettingsFactory.GetPrivateProfileString("UpdateFirmware", "KeepParameters", "False", returnValue, 1024, SettingsFactory.LoadTmpFilePath());
				this.SetKeepParameters((returnValue.ToString().ToUpper().Contains("TRUE")) ? true : false);
			}
			catch
			{
				this.SetKeepParameters(false);
			}
			#endregion
		}
		#endregion
	}

	/// <summary>
	/// UpdateParameters Setting.
	/// </summary>
	public class ParameterSettingsMessage : ISettingsPayload
	{
		#region Fields

		/// <summary>
		/// xml檔案路徑.
		/// </summary>
		private string fileName;
		#endregion

		#region Properties

		/// <summary>
		/// xml檔案路徑.
		/// </summary>
		public string GetFileName()
		{
			return this.fileName;
		}

		private void SetFileName(string value)
		{
			this.fileName = value;
		}
		#endregion

		#region ConStructors

		/// <summary>
		/// 初始化參數更新類別
		/// </summary>
		/// <param name="enabled">啟用參數更新功能</param>
		/// <param name="xmlFile">設定檔檔案路徑</param>
		public ParameterSettingsMessage(bool enabled, string xmlFile)
		{
			this.SetEnabled(enabled);
			this.SetFileName(xmlFile);
		}
		#endregion
	}

	/// <summary>
	/// UpdateParameters 
	/// </summary>
	public class ParameterSettingsStore : SettingItem
	{
		#region Fields

		/// <summary>
		/// 啟用UpdateParameters
		/// </summary>
		private bool enabled;

		/// <summary>
		/// xml名稱.
		/// </summary>
		private string fileName;
		#endregion

		#region Properties

		/// <summary>
		/// 啟用UpdateParameters
		/// </summary>
		public bool GetEnabled()
		{
			return this.enabled;
		}

		private void SetEnabled(bool value)
		{
			this.enabled = value;
		}

		/// <summary>
		/// xml名稱.
		/// </summary>
		public string GetFileName()
		{
			return this.fileName;
		}

		private void SetFileName(string value)
		{
			this.fileName = value;
		}
		#endregion

		#region Constructors
		/// <summary>
		/// 初始化更新UpdateParameters設定.
		/// </summary>
		/// <param name="confPath">INI檔路徑.</param>
		public ParameterSettingsStore(string confPath)
			: base(confPath)
		{
			// UpdateParameters.
		}
		#endregion

		#region Override Method

		/// <summary>
		/// 取得設定.
		/// </summary>
		/// <param name="value">傳入的參數.</param>
		public override void Apply(ISettingsPayload value)
		{
			// value must be a ParameterSettingsMessage; any other type gives null here, and the
			// next line then throws.
			ParameterSettingsMessage setValue = value as ParameterSettingsMessage;
			this.SetEnabled(setValue.GetEnabled());
			this.SetFileName(setValue.GetFileName());

			// Writes the UpdateParameters section of the temp file in the same "True"/"False" form
			// that Execute parses.
			SettingsFactory.WritePrivateProfileString("UpdateParameters", "Enable", (true == this.GetEnabled()) ? "True" : "False", SettingsFactory.LoadTmpFilePath());
			SettingsFactory.WritePrivateProfileString("UpdateParameters", "FileName", this.GetFileName(), SettingsFactory.LoadTmpFilePath());
		}

		/// <summary>
		/// Reads the UpdateParameters section from the temp file; unlike the firmware section,
		/// Enable defaults to off here.
		/// </summary>
		public override void Execute()
		{
			// Value Get and Set
			StringBuilder returnValue = new StringBuilder(65534);
			#region Enable
			try
			{
				// A missing key gives "False", so updates stay off unless the file enables them;
				// "true" in any case anywhere in the value turns them on.
				SettingsFactory.GetPrivateProfileString("UpdateParameters", "Enable", "False", returnValue, 1024, SettingsFactory.LoadTmpFilePath());
				this.SetEnabled((returnValue.ToString().ToUpper().Contains("TRUE")) ? true : false);
			}
			catch
			{
				// A failed read leaves parameter updates disabled, as a missing key does.
				this.SetEnabled(false);
			}
			#endregion

			// Clears the Enable text before the file name read reuses the builder.
			returnValue.Clear();
			#region File Name
			try
			{
				// The text "No xmls file imported" is returned for a missing FileName key and is
				// also set below when the read throws, so callers get that text rather than an
				// empty or null name.
				SettingsFactory.GetPrivateProfileString("UpdateParameters", "FileName", "No xmls file imported", returnValue, 2048, SettingsFactory.LoadTmpFilePath());
				this.SetFileName(returnValue.ToString());
			}
			catch
			{
				this.SetFileName("No xmls file imported");
			}
			#endregion
		}
		#endregion
	}
}
