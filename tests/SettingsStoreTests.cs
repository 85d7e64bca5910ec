/*
 * Checks the INI-backed settings stores. A firmware store writes its section and a fresh store
 * reads it back, and absent sections or keys give fixed defaults. The report rate store rewrites
 * only its own keys. The profile reader helpers strip quotes and fall back when the file or the
 * key is absent. Each test deletes its temporary file in finally, so a failing assert leaves
 * nothing behind.
 */
using System.IO;
using System.Text;

using ActivePen.CorrectionEditor;
using Firmware;
using Xunit;

namespace AutoTuningTool.Tests
{
	public class SettingsStoreTests
	{
		[Fact]
		public void FirmwareSettingWrittenByOneStoreIsReadByANewOneAndMissingOnesGiveDefaults()
		{
			string path = SettingsFactory.LoadTmpFilePath();
			// Deleting first makes the first store read a file that does not exist, which is where
			// the three defaults are checked.
			File.Delete(path);
			try
			{
				FirmwareStore fresh = new FirmwareStore(path);
				fresh.Execute();
				Assert.True(fresh.GetEnabled());
				Assert.Equal("EmbeddedFile", fresh.GetFileName());
				Assert.False(fresh.GetKeepParameters());

				// The file name is written with surrounding quotes and must read back without
				// them.
				new FirmwareStore(path).Apply(new FirmwareSettingsData(false, "\"C:\\fw\\image.bin\"", true));
				FirmwareStore reread = new FirmwareStore(path);
				reread.Execute();
				Assert.False(reread.GetEnabled());
				Assert.Equal("C:\\fw\\image.bin", reread.GetFileName());
				Assert.True(reread.GetKeepParameters());

				// The file now exists, but has no [UpdateParameters] keys.
				ParameterSettingsStore parameters = new ParameterSettingsStore(path);
				parameters.Execute();
				Assert.False(parameters.GetEnabled());
				Assert.Equal("No xmls file imported", parameters.GetFileName());
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void ReportRateStoreRoundTripKeepsTheOtherLinesOfTheFile()
		{
			string path = Path.GetTempFileName();
			try
			{
				File.WriteAllLines(path, new[] { "; MP tool", "[reportrate]", "enable = False", "Other=1", "", "[Drawing]", "Enable=False" });
				ReportRateStore store = new ReportRateStore(path);
				store.Execute();
				Assert.False(store.IsReportRateEnable());
				// The section has no ReportRate key yet, so the read gives 120.
				Assert.Equal(120, store.GetReportRate());

				store.Apply(new ReportRateSettings(true, 130));
				ReportRateStore reread = new ReportRateStore(path);
				reread.Execute();
				Assert.True(reread.IsReportRateEnable());
				Assert.Equal(130, reread.GetReportRate());
				// Enable is rewritten in place with its key spelled Enable. Other and the comment
				// stay as they were. ReportRate=130 is added at the end of the [reportrate]
				// section, before the blank line. The Drawing section is untouched.
				Assert.Equal(new[] { "; MP tool", "[reportrate]", "Enable=True", "Other=1", "ReportRate=130", "", "[Drawing]", "Enable=False" }, File.ReadAllLines(path));
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void IniReadsStripQuotesAndFallBackWhereFileOrKeyIsMissing()
		{
			string path = Path.GetTempFileName();
			File.Delete(path);
			StringBuilder value = new StringBuilder();
			// With no file at all, the given default 20 comes back.
			Assert.Equal(20u, SettingsFactory.GetPrivateProfileInt("PalmRejection", "PalmMin", 20, path));
			try
			{
				File.WriteAllLines(path, new[] { "[UpdateFirmware]", "FileName=\"C:\\a b.bin\"", "[PalmRejection]", "PalmMin=30", "PalmMax=wide" });
				SettingsFactory.GetPrivateProfileString("UpdateFirmware", "FileName", "EmbeddedFile", value, 2048, path);
				Assert.Equal("C:\\a b.bin", value.ToString());
				value.Clear();
				// The section exists but has no Enable key, so the default text "True" is copied
				// into the buffer.
				SettingsFactory.GetPrivateProfileString("UpdateFirmware", "Enable", "True", value, 1024, path);
				Assert.Equal("True", value.ToString());

				// TuningParameters falls back per key when a value is no number.
				TuningParameters limits = new TuningParameters(path);
				limits.Execute();
				Assert.Equal(30, limits.GetPalmMin());
				// PalmMax=wide is no number, so 50 comes back, while PalmMin=30 from the same
				// section is still read.
				Assert.Equal(50, limits.GetPalmMax());
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
