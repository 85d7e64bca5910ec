using System.IO;

using F;
using Measurements;
using Xunit;

using static AutoTuningTool.Tests.Ui;

namespace AutoTuningTool.Tests
{
	public class ParameterStoreTests
	{
		private static DeviceParameters Read()
		{
			return Open("param TCON_CSA_CTRL0 = 1E10").Parameters;
		}

		[Fact]
		public void ValueTextFollowsTheRadixOfEachItem()
		{
			DeviceParameters parameters = Read();
			bool changed;
			Assert.Equal(0x1E10, ((RegisterField)parameters.GetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", false)).GetValue());
			Assert.True(parameters.SetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", "c77", out changed));
			Assert.True(changed);
			Assert.Equal("0x0C77", parameters.GetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", false).ToString());
			Assert.True(parameters.SetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", "0x0C77", out changed));
			Assert.False(changed);
			Assert.True(parameters.SetRegister("Boost HV", "Boost HV", "VCD_VOLT", "20", out changed));
			Assert.Equal(20L, parameters.FindRegister("VCD_VOLT", true).GetValue());
			Assert.True(parameters.SetRegister("Controller", "Region", "RG_WATER_THRESHOLD", "-80", out changed));
			Assert.True(parameters.A("OUT_FLIP_X", "True", out changed));
			Assert.True(((t)parameters.B("OUT_FLIP_X", false)).a());
			Assert.True(parameters.A("DBG_CFG", "25", out changed));
			Assert.Equal(0x25L, parameters.FindRegister("DBG_CFG", true).GetValue());
			Assert.False(parameters.SetRegister("Boost HV", "Boost HV", "VCD_VOLT", "1f", out changed));
			Assert.False(parameters.A("LOG_XN", "64", out changed));
			Assert.NotEqual(string.Empty, ((IntSetting)parameters.B("LOG_XN", false)).a("64"));
			Assert.False(parameters.A("NO_SUCH_NAME", "1", out changed));
			Assert.Null(parameters.GetRegister("Controller", "AFE", "AFE_FREQ_100", false));
			Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => parameters.FindRegister("NO_SUCH_NAME", true));
		}

		[Fact]
		public void SavedFileLoadsTheSameValuesAndUpdateMerges()
		{
			DeviceParameters parameters = Read();
			bool changed;
			parameters.SetRegister("Controller", "Region", "RG_WATER_THRESHOLD", "-80", out changed);
			parameters.A("OUT_SWAP_XY", "True", out changed);
			parameters.B("THQA_BLOB", false).A(new byte[128]);
			string path = Path.GetTempFileName();
			parameters.SaveFile(path, false);
			DeviceParameters loaded = DeviceParameters.LoadFile(path, true);
			Assert.Equal(parameters.c(), loaded.c());
			Assert.Equal(parameters.GetParameterId(), loaded.GetParameterId());
			Assert.Equal(-80L, loaded.FindRegister("RG_WATER_THRESHOLD", true).GetValue());

			DeviceParameters copy = new DeviceParameters(Read());
			copy.A("VCD_VOLT", "12", out changed);
			DeviceParameters partial = new DeviceParameters(0);
			partial.Add(loaded.GetRegister("Controller", "Output", "OUT_SWAP_XY", false));
			copy.Update(partial);
			Assert.Equal(1L, copy.FindRegister("OUT_SWAP_XY", true).GetValue());
			Assert.Equal(12L, copy.FindRegister("VCD_VOLT", true).GetValue());

			File.WriteAllText(path, "<Other />");
			Assert.Throws<System.FormatException>(() => DeviceParameters.LoadFile(path, true));
		}
	}
}
