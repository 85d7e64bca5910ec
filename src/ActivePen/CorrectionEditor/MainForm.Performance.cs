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
			menuItemEngineering.DropDownItems.Add("TP Characteristic", null, (s, e) => ShowEngineeringWindow(() => new TpCharacteristicForm(device)));
			menuItemEngineering.DropDownItems.Add("Channel Scale Setting", null, (s, e) => ShowEngineeringWindow(CreateScaleSetting));
			menuItemEngineering.DropDownItems.Add("Single Point Performance Test", null, (s, e) => ShowEngineeringWindow(() => new global::ActivePneAcquisition.SinglePointPerformanceForm(device)));
			menuItemEngineering.DropDownItems.Add("Single Line Performance Test", null, (s, e) => ShowEngineeringWindow(() => new global::ActivePneAcquisition.SingleLinePerformanceForm(device)));
		}

		/// <summary>
		/// Shows the window; one that cannot be created (no parameters without a controller) is logged.
		/// </summary>
		private void ShowEngineeringWindow(Func<Form> create)
		{
			try
			{
				create().Show();
			}
			catch (Exception ex)
			{
				global::BriteFen.Program.OutputMessage("$ " + ex.Message + Environment.NewLine);
			}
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
