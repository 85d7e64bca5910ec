using System;
using System.IO;
using System.Windows.Forms;

using A;
using Firmware;
using Measurements;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// The main window's Export Wif and Export Xmls buttons: the controller's whole flash to a .wif
	/// (which Advanced Setting's Update WIF programs back), and its parameters to an .xmls file
	/// (which the one-shot run's parameters step and its setting row read back).
	/// </summary>
	internal partial class MainForm
	{
		private void InitializeExport()
		{
			buttonExportWif.Click += OnExportWifClick;
			buttonExportXmls.Click += OnExportXmlsClick;
		}

		/// <summary>
		/// The file chosen in a save dialog, or null.
		/// </summary>
		private string AskExportPath(string titleKey, string filter)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Title = LocalizedStrings.GetString(titleKey);
				dialog.Filter = filter;
				dialog.InitialDirectory = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
				return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
			}
		}

		private void ShowOperationDone()
		{
			using (MessageDialog done = new MessageDialog(LocalizedStrings.GetString("msgOperationDoneTips"), LocalizedStrings.GetString("msgOperationDone"), 1000))
			{
				done.ShowDialog(this);
			}
		}

		private void OnExportWifClick(object sender, EventArgs e)
		{
			string path = CheckDevice() ? AskExportPath("sdlgExportWifFileTile", "Wif files (*.wif)|*.wif") : null;
			if (path == null)
			{
				return;
			}
			DeviceConnection device = connectedDevice;
			try
			{
				// The flash is read in register access mode, as the firmware update's backup does.
				device.ExecuteAndWaitCommand(device.Commands.ActiveChipRegAdd, 100, 5);
				try
				{
					File.WriteAllBytes(path, FlashDumpReader.ReadAll(device));
				}
				finally
				{
					device.RestoreAndWait(100, 5);
				}
			}
			catch (Exception)
			{
				MessageBox.Show(LocalizedStrings.GetString("msgExportWifErrorMsg"), buttonExportWif.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			ShowOperationDone();
		}

		private void OnExportXmlsClick(object sender, EventArgs e)
		{
			string path = CheckDevice() ? AskExportPath("sdlgExportXmlsFileTile", "Parameter data files (*.xmls)|*.xmls") : null;
			if (path == null)
			{
				return;
			}
			try
			{
				connectedDevice.Parameters.SaveFile(path, false);
			}
			catch (Exception)
			{
				MessageBox.Show(LocalizedStrings.GetString("msgExportXmlsErrorMsg"), LocalizedStrings.GetString("msgExportXmlsErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			ShowOperationDone();
		}
	}
}
