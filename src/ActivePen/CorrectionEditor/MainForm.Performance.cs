using System;
using System.Windows.Forms;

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
	}
}
