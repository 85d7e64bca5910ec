using System;
using System.Windows.Forms;

using App.Calibration;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// The main window's measurement part: the TP characteristic, channel scale and single point /
	/// single line performance windows in the Engineering menu, each opened with the current connection.
	/// </summary>
	internal partial class MainForm
	{
		private void InitializePerformance()
		{
			AddEngineeringWindow("menuItemTpCharacteristic", "TP Characteristic", () => new TpCharacteristicForm(device));
			AddEngineeringWindow("menuItemChannelScale", "Channel Scale Setting", CreateScaleSetting);
			AddEngineeringWindow("menuItemSinglePoint", "Single Point Performance Test", () => new global::ActivePneAcquisition.SinglePointPerformanceForm(device));
			AddEngineeringWindow("menuItemSingleLine", "Single Line Performance Test", () => new global::ActivePneAcquisition.SingleLinePerformanceForm(device));
		}

		/// <summary>
		/// The channel ranges last set; null until the first Set (the device limits).
		/// </summary>
		private ScaleValues channelScale;

		/// <summary>
		/// The channel scale opens on the ranges last set (at first the device limits); the ranges
		/// set are kept and logged.
		/// </summary>
		private Form CreateScaleSetting()
		{
			ScaleSettingForm form = new ScaleSettingForm(device);
			ScaleValues ranges = channelScale ?? new ScaleValues { CsMin = device.CsMin, CsMax = device.CsMax, CdMin = device.CdMin, CdMax = device.CdMax };
			form.SetCsRange(ranges.CsMin, ranges.CsMax);
			form.SetCdRange(ranges.CdMin, ranges.CdMax);
			form.ValuesChanged += (s, e) =>
			{
				channelScale = e;
				global::BriteFen.Program.OutputMessage("$ Channel scale : CS = " + e.CsMin + " -> " + e.CsMax + ", CD = " + e.CdMin + " -> " + e.CdMax + Environment.NewLine);
			};
			return form;
		}
	}
}
