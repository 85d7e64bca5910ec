using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using A;
using App.Calibration;
using App.Calibration2;
using Firmware;
using Measurements;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// The main window's Start Tuning button: the one-shot run. It reads the one-shot settings (as
	/// Advanced Setting's Load INI does) and performs each enabled row in row order, logging
	/// "State : …", the step's Status block and its elapsed time to one IResultSink and to the
	/// output log. A step whose Status is not Normal stops the run with its message (and, when the
	/// run backed the flash up before a firmware update, offers to program the backup again);
	/// otherwise the run ends by storing the parameters to flash and resetting the controller.
	/// </summary>
	internal partial class MainForm
	{
		private void InitializeStartTuning()
		{
			buttonStartTuning.Click += OnStartTuningClick;
		}

		/// <summary>
		/// The flash backup that the firmware step writes before it programs the controller.
		/// </summary>
		private static string BackupWifPath
		{
			get { return Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "AutoTuningTool_Backup.wif"); }
		}

		private bool CheckDevice()
		{
			if (connectedDevice == null)
			{
				MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), LocalizedStrings.GetString("msgErrorCaptionDeviceLost"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return connectedDevice != null;
		}

		private void OnStartTuningClick(object sender, EventArgs e)
		{
			if (!CheckDevice())
			{
				return;
			}
			DeviceConnection device = connectedDevice;
			List<KeyValuePair<string, Action<IResultSink>>> steps = ReadOneShotSteps(device);
			steps.Add(new KeyValuePair<string, Action<IResultSink>>("Write To Flash", sink =>
			{
				RunWaiting("msgWriteToFlashWarning", (s, a) => device.WriteParameters(true, false));
				StepDialog.WriteStatus(sink, true, string.Empty);
			}));
			File.Delete(BackupWifPath);

			IResultSink log = new IResultSink();
			Stopwatch watch = new Stopwatch();
			string failure = null;
			foreach (KeyValuePair<string, Action<IResultSink>> step in steps)
			{
				Log(log, "State : " + step.Key);
				watch.Restart();
				log.ResetBuffer();
				try
				{
					step.Value(log);
				}
				catch (Exception ex)
				{
					StepDialog.WriteStatus(log, false, ex.Message);
				}
				string block = log.GetBuffer().ToString();
				AppendOutput(block);
				Log(log, "Elapsed Time : " + watch.ElapsedMilliseconds + "ms");
				if (!block.Contains("Status : Normal") || block.Contains("Status : Abnormal"))
				{
					int messageIndex = block.LastIndexOf("Message :");
					failure = messageIndex < 0 ? "Status : Abnormal" : block.Substring(messageIndex + "Message :".Length).Trim();
					break;
				}
			}
			deviceStatus.OneShotTuning.SetEnabled(failure != null);
			if (failure == null)
			{
				log.Close();
				device.Reset();
				ShowOperationDone();
				return;
			}
			MessageBox.Show(failure, buttonStartTuning.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			if (File.Exists(BackupWifPath) && MessageBox.Show(LocalizedStrings.GetString("msgRollbackFlashWarning"), LocalizedStrings.GetString("msgRollbackFlashWarningTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				// The .wif tool programs the backup; the controller then resets and attaches again.
				Log(log, "State : Rollback Flash");
				log.ResetBuffer();
				bool programmed = false;
				RunWaiting("msgRollbackFlashWarningTitle", (s, a) => FlashDumpReader.RunTool(ref programmed, BackupWifPath));
				StepDialog.WriteStatus(log, programmed, BackupWifPath);
				AppendOutput(log.GetBuffer().ToString());
			}
			log.Close();
		}

		/// <summary>
		/// The enabled rows of the one-shot settings, in row order, each with what performs it.
		/// </summary>
		private List<KeyValuePair<string, Action<IResultSink>>> ReadOneShotSteps(DeviceConnection device)
		{
			string iniFilePath = SettingsFactory.LoadConfigurationFilePath();
			string tmpFilePath = SettingsFactory.LoadTmpFilePath();
			if (File.Exists(iniFilePath))
			{
				SettingsFactory.ExportMpTool(iniFilePath, tmpFilePath, true);
			}
			FirmwareStore firmware = new FirmwareStore(tmpFilePath);
			ParameterSettingsStore parameters = new ParameterSettingsStore(tmpFilePath);
			ChannelTuningStore channelTuning = new ChannelTuningStore(tmpFilePath);
			TpMeasurementStore tpMeasurement = new TpMeasurementStore(tmpFilePath);
			OpenShortCheck openShort = new OpenShortCheck(tmpFilePath);
			TriggerStore trigger = new TriggerStore(tmpFilePath);
			ThresholdAdjustmentStore threshold = new ThresholdAdjustmentStore(tmpFilePath);
			PanelShiftStore panelShift = new PanelShiftStore(tmpFilePath);
			ReportRateStore reportRate = new ReportRateStore(tmpFilePath);
			DrawingStore drawing = new DrawingStore(tmpFilePath);
			foreach (SettingItem store in new SettingItem[] { firmware, parameters, channelTuning, tpMeasurement, openShort, trigger, threshold, panelShift, reportRate, drawing })
			{
				store.Execute();
			}
			if (File.Exists(iniFilePath))
			{
				File.Delete(tmpFilePath);
			}

			List<KeyValuePair<string, Action<IResultSink>>> steps = new List<KeyValuePair<string, Action<IResultSink>>>();
			Action<bool, string, Action<IResultSink>> add = (enabled, state, perform) =>
			{
				if (enabled)
				{
					steps.Add(new KeyValuePair<string, Action<IResultSink>>(state, perform));
				}
			};
			add(firmware.GetEnabled(), "Update Firmware", sink => UpdateFirmware(device, sink, firmware.GetFileName(), firmware.GetKeepParameters()));
			add(parameters.GetEnabled(), "Update Parameters", sink => UpdateParameters(device, sink, parameters.GetFileName()));
			// Each dialog runs in its one-shot mode: it shows its warning, starts at once, closes
			// itself when done and writes its Status block to the sink.
			add(channelTuning.IsTuningChannelEnable(), "Channel Tuning", sink =>
			{
				using (ChannelTuningForm form = new ChannelTuningForm(device, sink, true))
				{
					form.ShowDialog(this);
				}
			});
			add(tpMeasurement.GetEnabled(), "TP Measurement", sink =>
			{
				using (TpMeasurementForm form = new TpMeasurementForm(device, sink, true))
				{
					form.SubscribeEvents();
					form.ShowDialog(this);
					form.UnsubscribeEvents();
				}
			});
			add(openShort.GetEnabled(), "Open Short Check", sink =>
			{
				using (OpenShortForm form = new OpenShortForm(device, sink, true))
				{
					form.SubscribeEvents();
					form.ShowDialog(this);
					form.UnsubscribeEvents();
				}
			});
			add(threshold.GetEnabled(), "Threshold Adjustment", sink =>
			{
				using (Form form = threshold.IsAlongTheBorder()
					? (Form)new AlongBorderThresholdDialog(device, sink, true, threshold.GetSignalPercentage(), trigger.IsProcessedData(), trigger.GetProcessedDataValue())
					: new FixedSpotsThresholdDialog(device, sink, true, threshold.GetSignalPercentage(), trigger.IsProcessedData(), trigger.GetProcessedDataValue()))
				{
					form.ShowDialog(this);
				}
			});
			add(panelShift.GetEnabled() && panelShift.IsWithDisplay(), "Panel Shift", sink =>
			{
				using (PanelShiftDialog form = new PanelShiftDialog(device, sink, true, PanelShiftDialog.PanelShiftMode.WithDisplay))
				{
					form.Subscribe();
					form.ShowDialog(this);
					form.Unsubscribe();
				}
			});
			add(panelShift.GetEnabled() && !panelShift.IsWithDisplay(), "Orientation", sink =>
			{
				using (OrientationForm form = new OrientationForm(device, sink))
				{
					form.Subscribe();
					form.ShowDialog(this);
					form.Unsubscribe();
				}
			});
			add(reportRate.IsReportRateEnable(), "Report Rate", sink =>
			{
				RunWaiting("msgUpdateReportRateWarning", (s, a) => TerminalCorrectionForm.WriteReportRate(device, reportRate.GetReportRate().ToString()));
				StepDialog.WriteStatus(sink, true, "SENSE_SCAN_RATE_HI_HZ = " + reportRate.GetReportRate());
			});
			add(drawing.IsDrawingEnable(), "Draw Test", sink =>
			{
				using (DrawTestForm form = new DrawTestForm(device, sink, true))
				{
					form.SubscribeEvents();
					form.ShowDialog(this);
					form.UnsubscribeEvents();
				}
			});
			return steps;
		}

		private void UpdateFirmware(DeviceConnection device, IResultSink sink, string fileName, bool keepParameters)
		{
			string info = LocalizedStrings.GetString("msgUpdateAndBackupWifFilePathInfo") + " " + BackupWifPath;
			Log(sink, info);
			FirmwareUpdateTask.FirmwareUpdateResult result = null;
			RunWaiting("msgUpdateFirmwareWarning", (s, e) =>
			{
				new FirmwareUpdateTask((BackgroundWorker)s, device, BackupWifPath, true, fileName, keepParameters).DoWork((BackgroundWorker)s, e);
				result = (FirmwareUpdateTask.FirmwareUpdateResult)e.Result;
			}, info);
			StepDialog.WriteStatus(sink, result.Succeeded, result.Message);
		}

		/// <summary>
		/// Shows the merge the .xmls file makes; Cancel skips the step. A file that cannot be read
		/// goes straight to the task, which reports what is wrong with it.
		/// </summary>
		private void UpdateParameters(DeviceConnection device, IResultSink sink, string path)
		{
			ParameterSet merge = null;
			try
			{
				merge = new DeviceParameters(device.Parameters).Update(DeviceParameters.LoadFile(path, true));
			}
			catch (Exception)
			{
			}
			if (merge != null)
			{
				using (ParameterMergeForm form = new ParameterMergeForm())
				{
					form.Parameters = merge;
					if (form.ShowDialog(this) != DialogResult.OK)
					{
						StepDialog.WriteStatus(sink, true, "Skipped");
						return;
					}
				}
			}
			ParameterReadTask.ParameterReadResult result = null;
			RunWaiting("msgUpdateParametersWarning", (s, e) =>
			{
				new ParameterReadTask((BackgroundWorker)s, device, path).DoWork((BackgroundWorker)s, e);
				result = (ParameterReadTask.ParameterReadResult)e.Result;
			});
			StepDialog.WriteStatus(sink, result.Succeeded, result.Message);
		}

		/// <summary>
		/// Runs work on a BackgroundWorker while a wait window shows the step's warning (and more
		/// text) with the progress in its title; the work's exception is thrown on.
		/// </summary>
		private void RunWaiting(string warningKey, DoWorkEventHandler work, string more = null)
		{
			Exception error = null;
			using (WaitForm wait = new WaitForm(LocalizedStrings.GetString(warningKey) + (more == null ? string.Empty : Environment.NewLine + more)))
			using (BackgroundWorker worker = new BackgroundWorker())
			{
				wait.ClientSize = new Size(480, 120);
				worker.WorkerReportsProgress = true;
				worker.DoWork += work;
				worker.ProgressChanged += (s, e) => wait.Text = e.ProgressPercentage + " %";
				worker.RunWorkerCompleted += (s, e) =>
				{
					error = e.Error;
					wait.Close();
				};
				wait.Shown += (s, e) => worker.RunWorkerAsync();
				wait.ShowDialog(this);
			}
			if (error != null)
			{
				throw error;
			}
		}

		private void Log(IResultSink sink, string text)
		{
			sink.WriteLine(text);
			AppendOutput(text + Environment.NewLine);
		}
	}
}
