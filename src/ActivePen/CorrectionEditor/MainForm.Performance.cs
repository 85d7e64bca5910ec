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
		/// The channel scale starts at the device limits; the ranges set are logged.
		/// </summary>
		private Form CreateScaleSetting()
		{
			ScaleSettingForm form = new ScaleSettingForm(device);
			form.SetCsRange(device.CsMin, device.CsMax);
			form.SetCdRange(device.CdMin, device.CdMax);
			form.ValuesChanged += (s, e) => global::BriteFen.Program.OutputMessage("$ Channel scale : CS = " + e.CsMin + " -> " + e.CsMax + ", CD = " + e.CdMin + " -> " + e.CdMax + Environment.NewLine);
			return form;
		}
	}
}
