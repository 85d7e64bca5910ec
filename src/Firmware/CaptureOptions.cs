using System;

namespace Firmware
{
	/// <summary>
	/// What a configuration export does: export the MP-tool file, and also save the parameters
	/// to the register data file first.
	/// </summary>
	[Flags]
	public enum CaptureOptions
	{
		Export = 1,
		WriteChip = 2,
	}
}
