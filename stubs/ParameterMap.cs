// Stand-in for the touch controller and its device-access library (see README, "Stand-ins").
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// The simulated controller's parameter map: section|group|name|kind|default, in image order.
	/// $X and $Y stand for the last X (column) and Y (row) channel.
	/// </summary>
	internal static class ParameterMap
	{
		private static readonly string[] Fixed = new string[]
		{
			"Identification|USB|MANUFACTURER|text:32|Simulated Controller",
			"Identification|USB|PRODUCT NAME|text:32|Touch Panel Controller",
			"SelsaTia System|System|DBG_CFG|hex|0x0000",
			"SelsaTia System|System|N_TOUCHES|hex|0x0A00",
			"SelsaTia System|Touch Panel|LOG_X1|int:0:$X|0",
			"SelsaTia System|Touch Panel|LOG_XN|int:0:$X|$X",
			"SelsaTia System|Touch Panel|LOG_Y1|int:0:$Y|0",
			"SelsaTia System|Touch Panel|LOG_YN|int:0:$Y|$Y",
			"SelsaTia System|Touch Panel|LCD_W|dec|2930",
			"SelsaTia System|Touch Panel|LCD_H|dec|1650",
			"Controller|AFE|AFE_FREQ_10|fdec|60",
			"Controller|Detection|THRESHOLD|dec|100",
			"Controller|Detection|EDGE_PARAM_X0|hex|0x5040",
			"Controller|Detection|EDGE_PARAM_X1|hex|0x5040",
			"Controller|Detection|EDGE_PARAM_Y0|hex|0x5040",
			"Controller|Detection|EDGE_PARAM_Y1|hex|0x5040",
			"Controller|Detection|EDGE_THRESH_X|hex|0x0000",
			"Controller|Detection|EDGE_THRESH_Y|hex|0x0000",
			"Controller|Region|RG_THRESHOLD|dec|60",
			"Controller|Region|RG_PALM_AREA|dec|200",
			"Controller|Region|RG_PALM_DILATION|dec|2",
			"Controller|Region|RG_WATER_FLAG|hex|0x0000",
			"Controller|Region|RG_WATER_THRESHOLD|sdec|-50",
			"Controller|Region|RG_WATER_AREA|dec|10",
			"Controller|Region|RG_WATER_DILATION|dec|3",
			"Controller|Output|OUT_FLIP_X|bool|False",
			"Controller|Output|OUT_FLIP_Y|bool|False",
			"Controller|Output|OUT_SWAP_XY|bool|False",
			"Controller|Bypass|REGION|bool|False",
			"Controller|Tracking|TRK_FILTER|dec|4",
			"Controller|Tracking|TRK_ARFIR_MUL|dec|2",
			"Controller|THQA|THQA_BLOB|blob:128|",
			"Power Saving|Sensing Mode|RATE_CTRL_ENABLE|bool|True",
			"Power Saving|Sensing Mode|SENSE_SCAN_RATE_HI_HZ|dec|120",
			"Boost HV|Boost HV|ENABLE_BOOSTHV|bool|True",
			"Boost HV|Boost HV|VCD_VOLT|dec|16",
			"FHopping|FHopping|Hopping Set Number|dec|4",
			"FHopping|FHopping|Noise threshold|dec|300",
			"FHopping|FHopping|Switch|field|0x0001",
			"FHopping|FHopping|force hopping index|fdec|0",
			"FHopping|Group0|Threshold|dec|115",
			"FHopping|Group1|Threshold|dec|115",
			"FHopping|Group2|Threshold|dec|115",
			"FHopping|Group3|Threshold|dec|115",
			"Touch Sensor|TS|TCON_DAQ_CONFIG|field|0x0827",
			"Touch Sensor|TS|TCON_CD_CONFIG1|field|0x0060",
			"Touch Sensor|TS|TCON_CSA_CTRL0|field|0x1F10",
			"Touch Sensor|TS|TCON_CSA_CTRL1|field|0x3F08",
			"Touch Sensor|TS|SYSTEM_REF_MNGT|field|0x1A87",
			"Touch Sensor|TS|TCON_DAQ_SWIN|field|0x7E5E",
			"Touch Sensor|TS|TCON_DAQ_CKDRESCP|field|0x00E6",
			"Touch Sensor|TS|TCON_DAQ_MEMMIR|field|0x2101",
			"Touch Sensor|TS|TCON_DAQ_MEMRECT|field|0x2101",
			"Touch Sensor|TS|TCOP_CONFIG|hex|0x1050",
			"Touch Sensor|TS|TCOP_MEM_MNGT0|hex|0x00C0",
			"Pen Sensor|PS|TCON_DAQ_PSISWIN|field|0x7E5E",
			"Pen Sensor|PS|TCON_DAQ_CKDRESCP|field|0x00E6",
			"Pen Sensor|PS|TCON_DAQ_MEMMIR|field|0x2101",
			"Pen Sensor|PS|TCON_DAQ_MEMRECT|field|0x2101",
		};

		/// <summary>
		/// The map lines for a panel of the given channel counts; CD enable label 1 on every row.
		/// </summary>
		public static List<string> Lines(int columns, int rows)
		{
			List<string> lines = new List<string>();
			foreach (string line in Fixed)
			{
				lines.Add(line.Replace("$X", (columns - 1).ToString()).Replace("$Y", (rows - 1).ToString()));
			}
			for (int word = 0; word < 16; word++)
			{
				int enable = 0;
				for (int field = 0; field < 8; field++)
				{
					enable |= word * 8 + field < rows ? 1 << (field * 2) : 0;
				}
				lines.Add("Touch Sensor|TS|TCON_CD_ENABLE_" + word.ToString("X") + "|field|0x" + enable.ToString("X4"));
				lines.Add("Touch Sensor|TS|TCON_PS_ENABLE_" + word.ToString("X") + "|field|0x0000");
			}
			foreach (string sensor in new string[] { "Touch Sensor|TS|", "Pen Sensor|PS|" })
			{
				lines.Add(sensor + "TCON_PPROC_CFG|field|0x0000");
				for (int window = 0; window < 8; window++)
				{
					lines.Add(sensor + "TCON_PPROC_WINDOW" + window + "|field|0x0000");
				}
			}
			// The six frequency hopping groups: clock, DAQ and CD words and CSA control, as the scan's own.
			for (int group = 0; group < 6; group++)
			{
				lines.Add("FHopping|Group" + group + "|AFE_FREQ_10|fdec|60");
				lines.Add("FHopping|Group" + group + "|TCON_DAQ_CONFIG|field|0x0827");
				lines.Add("FHopping|Group" + group + "|TCON_CD_CONFIG1|field|0x0060");
				lines.Add("FHopping|Group" + group + "|TCON_CSA_CTRL0|field|0x1F10");
			}
			return lines;
		}
	}
}
