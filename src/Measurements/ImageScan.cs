using A;

namespace Measurements
{
	/// <summary>
	/// Which burst label the drive lines of a scan get: the 2-bit CD enable field is the value plus one.
	/// </summary>
	public enum PanelSide
	{
		Both = 0,
		LeftRight = 1,
		UpDown = 2
	}

	/// <summary>
	/// The drive (CD) and pen (PS) enable words of a scan window. Word i holds lines 8i..8i+7, two
	/// bits per line from the low bits up.
	/// </summary>
	public class ImageScan
	{
		public ushort[] CdEnable = new ushort[16];

		public ushort[] PsEnable = new ushort[16];

		private DeviceConnection device;

		private PanelSide side;

		private int x1;

		private int xN;

		private int y1;

		private int yN;

		public ImageScan(DeviceConnection device, PanelSide side, int x1, int xN, int y1, int yN)
		{
			this.device = device;
			this.side = side;
			this.x1 = x1;
			this.xN = xN;
			this.y1 = y1;
			this.yN = yN;
		}

		/// <summary>
		/// Enables the drive lines y1..yN with the label of the panel side; all other lines are off.
		/// </summary>
		public void Scan()
		{
			this.CdEnable = new ushort[16];
			for (int line = this.y1; line <= this.yN; line++)
			{
				this.CdEnable[line / 8] |= (ushort)(((int)this.side + 1) << (line % 8 * 2));
			}
		}

		/// <summary>
		/// Stages the enable words and the logical channel window in the device's parameters.
		/// </summary>
		public void SetRegisters()
		{
			bool changed;
			DeviceParameters parameters = this.device.Parameters;
			for (int i = 0; i < 16; i++)
			{
				parameters.SetRegister("Touch Sensor", "TS", "TCON_CD_ENABLE_" + i.ToString("X"), "0x" + this.CdEnable[i].ToString("X4"), out changed);
				parameters.SetRegister("Touch Sensor", "TS", "TCON_PS_ENABLE_" + i.ToString("X"), "0x" + this.PsEnable[i].ToString("X4"), out changed);
			}
			parameters.SetRegister("SelsaTia System", "Touch Panel", "LOG_X1", this.x1.ToString(), out changed);
			parameters.SetRegister("SelsaTia System", "Touch Panel", "LOG_XN", this.xN.ToString(), out changed);
			parameters.SetRegister("SelsaTia System", "Touch Panel", "LOG_Y1", this.y1.ToString(), out changed);
			parameters.SetRegister("SelsaTia System", "Touch Panel", "LOG_YN", this.yN.ToString(), out changed);
		}
	}
}
