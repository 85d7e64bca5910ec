using System;

using Firmware;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// The main window's Terminal Correction button: opens TerminalCorrectionForm on the connected
	/// controller (none when the last open failed).
	/// </summary>
	internal partial class MainForm
	{
		private void InitializeTerminalCorrection()
		{
			buttonTerminalCorrection.Click += OnTerminalCorrectionClick;
		}

		private void OnTerminalCorrectionClick(object sender, EventArgs e)
		{
			using (TerminalCorrectionForm form = new TerminalCorrectionForm(connectedDevice))
			{
				form.Subscribe();
				form.ShowDialog(this);
				form.Unsubscribe();
			}
		}
	}
}
