/*
 * Round-trips device parameters through a file and merges a partial set. Values changed in memory
 * must survive SaveFile and LoadFile, Update must copy only the registers the partial set holds,
 * and a file with a foreign root element must fail to load.
 */
using System.IO;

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
		public void SavedFileLoadsTheSameValuesAndUpdateMerges()
		{
			DeviceParameters parameters = Read();
			bool changed;
			parameters.SetRegister("Controller", "Region", "RG_WATER_THRESHOLD", "-80", out changed);
			parameters.SetRegister("OUT_SWAP_XY", "True", out changed);
			parameters.Find("THQA_BLOB", false).SetBytes(new byte[128]);
			string path = Path.GetTempFileName();
			parameters.SaveFile(path, false);
			DeviceParameters loaded = DeviceParameters.LoadFile(path, true);
			// The image and the parameter id are compared as a whole, so a field lost on saving
			// shows up here, not only the three values set above.
			Assert.Equal(parameters.GetImage(), loaded.GetImage());
			Assert.Equal(parameters.GetParameterId(), loaded.GetParameterId());
			Assert.Equal(-80L, loaded.FindRegister("RG_WATER_THRESHOLD", true).GetValue());

			DeviceParameters copy = new DeviceParameters(Read());
			copy.SetRegister("VCD_VOLT", "12", out changed);
			DeviceParameters partial = new DeviceParameters(0);
			partial.Add(loaded.GetRegister("Controller", "Output", "OUT_SWAP_XY", false));
			// copy has VCD_VOLT set to 12 and partial holds only OUT_SWAP_XY. After Update the
			// swap reads 1 from the loaded file, while VCD_VOLT keeps 12 because partial has no
			// entry for it.
			copy.Update(partial);
			Assert.Equal(1L, copy.FindRegister("OUT_SWAP_XY", true).GetValue());
			Assert.Equal(12L, copy.FindRegister("VCD_VOLT", true).GetValue());

			File.WriteAllText(path, "<Other />");
			// Only the root element differs from a valid file, and that is enough to raise
			// FormatException.
			Assert.Throws<System.FormatException>(() => DeviceParameters.LoadFile(path, true));
		}
	}
}
