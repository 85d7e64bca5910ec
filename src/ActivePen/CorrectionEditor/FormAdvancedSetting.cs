/*
 * Provides a tabbed settings window for one touch controller connection. It shows device identity
 * and register values, writes register values chosen with track bars, check boxes and a combo box,
 * opens modal measurement and test windows, loads, saves and exports configuration files, and runs
 * a firmware file update on a worker thread. Every Set handler follows the same path:
 * device.Parameters.SetRegister, then device.WriteParameters, then a MessageDialog confirmation;
 * with no device, a device-lost error box is shown instead. Track bar positions go through small
 * linear formulas into value labels, and the Set handlers read those labels rather than the bars.
 * Enabled tabs are shared state: a disconnect, a store or an update disables tabs, and a connected
 * device-changed event, received once SubscribeEvents has run, enables them again.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using A;
using Measurements;
using App.Calibration2;
using Firmware;
using Data2;
using c;
using ActivePneAcquisition;

namespace ActivePen.CorrectionEditor
{
    /// <summary>
    /// Holds one DeviceConnection at a time in device, and each device-changed event replaces it.
    /// The register handlers check it for null before use. The measurement and export windows
    /// opened from here receive the same reference as it stands.
    /// </summary>
    internal class FormAdvancedSetting : Form
    {
        /// <summary>
        /// Initialize
        /// </summary>
        public FormAdvancedSetting(DeviceConnection connection)
        {
            // The localized texts set below are written into controls, so the designer setup must
            // run first or those fields would still be null.
            InitializeComponent();

            Icon = IconProvider.GetIcon();

            // Set UI Text.
            SetUITextByDynamicLanguage();

            // Only stored here. The device-dependent labels and track bar ranges are filled by the
            // Load handler, not by the constructor.
            device = connection;
            // One stopwatch is shared by all operation handlers. Each handler restarts it, so a
            // timing never carries over from an earlier run.
            Performance = new Stopwatch();
        }

        /// <summary>
        /// Runs once, when the form is first shown. It prepares the export path, selects the start
        /// tab, loads the one-shot settings and resets every tab's controls to their defaults.
        /// </summary>
        private void FormAdvancedSetting_Load(object sender, EventArgs e)
        {
            // The same default name the browse dialog offers. btnOutputFiles reads this field, not
            // the text box, so the two must be changed together.
            iniFilePath = Application.StartupPath + @"\WDT_MP_Tool_CI3.0.inis";
            textBoxExportMpToolConfigurationFilePath.Text = iniFilePath;

            // Looks the one-shot tab up by reference, so the selection holds even if the
            // designer's page order changes.
            int index = tabControlAdvancedSettingMain.TabPages.IndexOf(tabPageOneShotTuningSetting);
            tabControlAdvancedSettingMain.SelectedIndex = index;

            // Reuses the Load INI click handler so the one-shot control starts with the saved
            // settings. The handler reads neither sender nor e, so passing null for e is harmless.
            btnLoadINI(this, null);

            // device_settings must be loaded before UpdatePalmRejection, which reads its range.
            device_settings = new TuningParameters(SettingsFactory.LoadParameterFilePath());
            device_settings.Execute();

            // The following Update methods put each bar at its default position and refresh its
            // label. They do not read the current palm, water, finger-count or noise settings back
            // from the device; only the device info tab shows live register data.
            UpdatePalmRejection();
            UpdateWaterRejection();
            UpdateDeviceInfo();
            UpdateNumberOfFinger();
            UpdateNoiseThresholdValue();
        }

        /// <summary>
        /// Events that fires when the device has been changed.
        /// </summary>
        public void OnDeviceStateChanged(object sender, CalibrationEventArgs e)
        {
            // The event's device replaces the stored one even when the event reports a disconnect,
            // so later handlers work with whatever the event carries.
            device = e.GetDevice();
            
            if (e.IsConnected())
            {
                // Re-enables every tab. This undoes the disabling done by a disconnect, by
                // btnStoreParameter or by a WIF update.
                foreach (TabPage tab in tabControlAdvancedSettingMain.TabPages)
                {
                    tab.Enabled = true;
                }

                /*******************************************************************/
                /* Update the device information                                   */
                /*******************************************************************/
                UpdateDeviceInfo();

                // Close the Wif file updater.    
                if (waitForm != null)
                {
                    // A new connection means the firmware update has finished, so its wait window
                    // is closed here. Dispose removes it also where Close leaves a modeless window
                    // open while a modal one (this window) is active, as under Mono.
                    waitForm.Close();
                    waitForm.Dispose();
                    // Clearing the field lets BtnLoadWifFile create a fresh wait window next time
                    // instead of touching a disposed one.
                    waitForm = null;
                }
            }
            else
            {
                // On disconnect only the one-shot tuning tab stays enabled, which keeps its INI
                // load and save buttons reachable without a device.
                foreach (TabPage tab in tabControlAdvancedSettingMain.TabPages)
                {
                    if (tab.Name != tabPageOneShotTuningSetting.Name)
                    {
                        tab.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Must be paired with UnsubscribeEvents. Calling it twice attaches the handler twice, and
        /// each device change would then run OnDeviceStateChanged twice.
        /// </summary>
        public void SubscribeEvents()
        {
            // Handler : The device should be updated every time
            //           the device list has changed.
            AppEvents.OnDeviceChanged += new EventHandler<CalibrationEventArgs>(this.OnDeviceStateChanged);
            return;
        }

        /// <summary>
        /// Removal works with a new delegate instance because delegates compare equal by target and
        /// method. One call removes one attachment.
        /// </summary>
        public void UnsubscribeEvents()
        {
            // Handler : The device should be updated every time
            //           the device list has changed.
            AppEvents.OnDeviceChanged -= new EventHandler<CalibrationEventArgs>(this.OnDeviceStateChanged);
            return;
        }

        /// <summary>
        /// Load Configuration File
        /// </summary>
        private void btnLoadINI(object sender, EventArgs e)
        {
            // This local hides the iniFilePath field, so loading always uses the SettingsFactory
            // path and never the export path chosen on the export tab.
            string iniFilePath = SettingsFactory.LoadConfigurationFilePath();
            string tmpFilePath = SettingsFactory.LoadTmpFilePath();

            if (File.Exists(iniFilePath))
            {
                // Fills the temporary file from the configuration file before LoadSettings runs.
                // The temporary file exists only between this call and the delete below.
                SettingsFactory.ExportMpTool(iniFilePath, tmpFilePath, true);

                ((ISettingControl)userControlOneShotTuningSetting).LoadSettings();

                File.Delete(tmpFilePath);
            }
            else
            {
                ((ISettingControl)userControlOneShotTuningSetting).LoadSettings();
            }
            return;
        }

        /// <summary>
        /// Save Configuration File
        /// </summary>
        private void btnSaveINI(object sender, EventArgs e)
        {
            // Uses the same SettingsFactory paths as btnLoadINI and, like it, ignores the
            // export-tab field.
            string iniFilePath = SettingsFactory.LoadConfigurationFilePath();
            string tmpFilePath = SettingsFactory.LoadTmpFilePath();

            // When no configuration file exists yet, this copy is skipped. SaveSettings and the
            // export below then work from the temporary file alone.
            if (File.Exists(iniFilePath))
            {
                //
                // MP Tools INI File -----> tmp file.
                //
                SettingsFactory.ExportMpTool(iniFilePath, tmpFilePath, true);
            }

            ((ISettingControl)userControlOneShotTuningSetting).SaveSettings();

            //
            // tmp file -----> MP Tools INI File
            //
            SettingsFactory.ExportMpTool(tmpFilePath, iniFilePath);

            //
            // delete the useless tmp file.
            //
            File.Delete(tmpFilePath);

            string message = LocalizedStrings.GetString("msgOperationDoneTips");
            String caption = LocalizedStrings.GetString("msgOperationDone");
            // The using block disposes the dialog once ShowDialog returns. The same confirmation
            // pattern ends most handlers in this form.
            using (MessageDialog TipsForm = new MessageDialog(message, caption, 1000)) TipsForm.ShowDialog();
            return;
        }


        #region Tab_ChannelTuning

        /// <summary>
        /// Each operation handler follows one pattern. It opens a result sink, writes a state line,
        /// restarts the shared stopwatch and shows a modal window. In finally it logs the elapsed
        /// time, closes the sink and shows the done dialog, even when the window threw.
        /// </summary>
        private void btnChannelTuning(object sender, EventArgs e)
        {
            // The sink is handed to the tuning window, which may write to it. It is closed only in
            // finally, after the window has been disposed.
            IResultSink Tips = new IResultSink();
            Tips.WriteLine("State : Channel Tuning");

            Performance.Restart();

            try
            {
                // No null check guards device here. The window receives the stored reference as it
                // is, and the last argument false is passed through unchanged.
                using (ChannelTuningForm ChannelTuning = new ChannelTuningForm(device, Tips, false))
                {
                    ChannelTuning.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Any exception from creating or showing the window is reported by its message
                // alone. The finally block still runs afterwards.
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (Tips != null)
                {
                    // Stopping before reading ElapsedMilliseconds fixes the logged time. It covers
                    // window creation and the whole modal session; for example, 12500 ms for a
                    // window left open 12.5 seconds.
                    Performance.Stop();
                    Int64 elapsed_time = Performance.ElapsedMilliseconds;

                    Tips.WriteLine("Elapsed Time : " + elapsed_time.ToString() + "ms");
                    Tips.Close();
                    Tips = null;
                }

                // The done dialog also appears after a failure, right after the error box has been
                // closed.
                string message = LocalizedStrings.GetString("msgOperationDoneTips");
                String caption = LocalizedStrings.GetString("msgOperationDone");
                using (MessageDialog TipsForm = new MessageDialog(message, caption, 1000)) TipsForm.ShowDialog();
            }
        }

        #endregion

        #region Tab_TpMeasurement

        /// <summary>
        /// Also called directly by btnNoiseDetection when linking is checked, so it must not depend
        /// on sender or e.
        /// </summary>
        private void btnTpMeasurement(object sender, EventArgs e)
        {
            IResultSink Tips = new IResultSink();
            Tips.WriteLine("State : TP Measurement");

            Performance.Restart();

            try
            {
                using (TpMeasurementForm TouchMeasurementForm = new TpMeasurementForm(device, Tips, false))
                {
                    // Subscribing before ShowDialog and unsubscribing after it limits the window's
                    // device event handling to the time it is on screen.
                    TouchMeasurementForm.SubscribeEvents();
                    TouchMeasurementForm.ShowDialog();
                    TouchMeasurementForm.UnsubscribeEvents();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (Tips != null)
                {
                    Performance.Stop();
                    Int64 elapsed_time = Performance.ElapsedMilliseconds;

                    Tips.WriteLine("Elapsed Time : " + elapsed_time.ToString() + "ms");
                    Tips.Close();
                    Tips = null;
                }

                string message = LocalizedStrings.GetString("msgOperationDoneTips");
                String caption = LocalizedStrings.GetString("msgOperationDone");
                using (MessageDialog TipsForm = new MessageDialog(message, caption, 1000)) TipsForm.ShowDialog();
            }
        }

        #endregion

        #region Tab_NoiseDetection

        private void btnNoiseDetection(object sender, EventArgs e)
        {
            //
            // Before doing noise threshod detection, firstly doing Tp measurement
            // 
            if (checkBoxLinkTPMeas.Checked == true)
            {
                // Runs the complete TP measurement first, with its own log, timing and done
                // dialog, before the noise log starts. That run stops the shared stopwatch, and
                // the restart below times the noise run on its own.
                btnTpMeasurement(null, new EventArgs());
            }

            IResultSink Tips = new IResultSink();
            Tips.WriteLine("State : Noise Detection");

            Performance.Restart();
            try
            {
                using (NoiseDetectionForm NoiseDetection = new NoiseDetectionForm(device, Tips))
                {
                    NoiseDetection.SubscribeEvents();
                    NoiseDetection.ShowDialog();
                    NoiseDetection.UnsubscribeEvents();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (Tips != null)
                {
                    Performance.Stop();
                    Int64 elapsed_time = Performance.ElapsedMilliseconds;

                    Tips.WriteLine("Elapsed Time : " + elapsed_time.ToString() + "ms");
                    Tips.Close();
                    Tips = null;
                }

                string message = LocalizedStrings.GetString("msgOperationDoneTips");
                String caption = LocalizedStrings.GetString("msgOperationDone");
                using (MessageDialog TipsForm = new MessageDialog(message, caption, 1000)) TipsForm.ShowDialog();
            }
        }

        /// <summary>
        /// Writes the threshold shown in the value label, not the bar position. The label must
        /// therefore have been set by the scroll handler or by UpdateNoiseThresholdValue.
        /// </summary>
        private void btnSetNoiseThreshold(object sender, EventArgs e)
        {
            if (device != null)
            {
                bool ret;

                // The label text is passed as a decimal string, for example "200" for the default
                // position 1.
                device.Parameters.SetRegister("FHopping", "FHopping", "Noise threshold", labelNoiseDetectionNoiseThresholdValue.Text, out ret);

                // Every Set handler in this form passes false, false. Only btnStoreParameter
                // passes true as the first argument.
                device.WriteParameters(false, false);

                string message = LocalizedStrings.GetString("msgOperationDoneTips");
                String caption = LocalizedStrings.GetString("msgOperationDone");
                using (MessageDialog TipsForm = new MessageDialog(message, caption, 1000)) TipsForm.ShowDialog();
            }
            else
            {
                String caption = LocalizedStrings.GetString("msgErrorCaptionDeviceLost");
                MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each step adds 50 to a base of 150. Position 0 gives 150, position 1 gives 200 and
        /// position 18 gives 1050.
        /// </summary>
        private void TrackBarNoiseDetectionNoiseThreshold_Scroll(object sender, EventArgs e)
        {
            labelNoiseDetectionNoiseThresholdValue.Text = (150 + trackBarNoiseDetectionNoiseThreshold.Value * 50).ToString();
        }

        /// <summary>
        /// After a successful write the device is reset. Tabs other than one-shot are disabled
        /// first, so nothing uses the device until a connected device-changed event enables them
        /// again.
        /// </summary>
        private void btnStoreParameter(object sender, EventArgs e)
        {
            if (device != null)
            {
                try
                {
                    // An exception from the write or from the reset lands in the catch below,
                    // which shows a fixed store-failed message without the exception's details. If
                    // only Reset fails, the tabs stay disabled.
                    device.WriteParameters(true, false);

                    string message = LocalizedStrings.GetString("msgOperationDoneTips");
                    String caption = LocalizedStrings.GetString("msgOperationDone");
                    using (MessageDialog TipsForm = new MessageDialog(message, caption, 1000)) TipsForm.ShowDialog();

                    foreach (TabPage tab in tabControlAdvancedSettingMain.TabPages)
                    {
                        if (tab.Name != tabPageOneShotTuningSetting.Name)
                        {
                            tab.Enabled = false;
                        }
                    }

                    device.Reset();
                }
                catch 
                {
                    String caption1 = LocalizedStrings.GetString("msgErrorCaptionStoreParameters");
                    MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgStoreParametersFail"), caption1, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                String caption = LocalizedStrings.GetString("msgErrorCaptionDeviceLost");
                MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Tab_Drawing

        /// <summary>
        /// Unlike the other tools, the drawing window gets null instead of the sink. Tips only
        /// records the state line and the elapsed time, and no done dialog follows.
        /// </summary>
        private void btnDrawing(object sender, EventArgs e)
        {
            IResultSink Tips = new IResultSink();
            Tips.WriteLine("State : Draw Test");

            Performance.Restart();
            try
            {
                using (DrawTestForm DrawingForm = new DrawTestForm(device, null, false))
                {
                    DrawingForm.SubscribeEvents();
                    DrawingForm.ShowDialog();
                    DrawingForm.UnsubscribeEvents();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (Tips != null)
                {
                    Performance.Stop();
                    Int64 elapsed_time = Performance.ElapsedMilliseconds;

                    Tips.WriteLine("Elapsed Time : " + elapsed_time.ToString() + "ms");
                    Tips.Close();
                    Tips = null;
                }
            }
        }
        #endregion

        #region Tab_DeviceInfo
        /// <summary>
        /// Reads identity straight from the device and its parameter tables on each call. It runs
        /// on load and on every connected event.
        /// </summary>
        private void UpdateDeviceInfo()
        {
            if (device != null)
            {
                // The model label is a fixed string and is not read from the device.
                labelDeviceInfoDeviceModelValue.Text = "ZALNOZA875X";
                // X4 pads to four hex digits, so a vendor id of 0x4B1 shows as 0x04B1. The
                // firmware id below uses X8 for eight digits.
                labelDeviceInfoVidValue.Text = "0x" + device.GetVendorId().ToString("X4");
                labelDeviceInfoPidValue.Text = "0x" + device.GetProductId().ToString("X4");
                labelDeviceInfoManufacturerValue.Text = device.Parameters.GetRegister("Identification", "USB", "MANUFACTURER", false).ToString();
                labelDeviceInfoProductNameValue.Text = device.Parameters.GetRegister("Identification", "USB", "PRODUCT NAME", false).ToString();
                labelDeviceInfoFirmwareIdValue.Text = "0x" + device.GetFirmwareId().ToString("X8");
                labelDeviceInfoParameterIdValue.Text = "0x" + device.Parameters.GetParameterId().ToString("X4");

                StringBuilder channel = new StringBuilder();
                channel.Clear();
                // Channel counts come from inclusive ranges: an Rx start of 0 and an end of 39
                // give 40 channels.
                int channel_x = device.GetRxEnd() - device.GetRxStart() + 1;
                int channel_y = device.GetTxEnd() - device.GetTxStart() + 1;

                // The result reads, for example, "Rx : 40 / Tx : 24".
                channel.Append("Rx : " + channel_x.ToString() + " / " + "Tx : " + channel_y.ToString());

                labelDeviceInfoChannelSizeValue.Text = channel.ToString();

                // The finger count is held in bits 8 to 15 of N_TOUCHES. Shift binds tighter than
                // &, so this is (value >> 8) & 0xFF, and a value of 0x0A05 gives 10.
                Int32 finger = Convert.ToInt32((device.Parameters.GetRegister("SelsaTia System", "System", "N_TOUCHES", false) as RegisterValue).GetValue() >> 8 & 0xFF);

                labelDeviceInfoFingerNumberValue.Text = finger.ToString();
            }
            else
            {
                // Without a device, every value label falls back to N/A rather than keeping the
                // previous device's data.
                labelDeviceInfoDeviceModelValue.Text = "N/A";
                labelDeviceInfoVidValue.Text = "N/A";
                labelDeviceInfoPidValue.Text = "N/A";
                labelDeviceInfoManufacturerValue.Text = "N/A";
                labelDeviceInfoProductNameValue.Text = "N/A";
                labelDeviceInfoFirmwareIdValue.Text = "N/A";
                labelDeviceInfoParameterIdValue.Text = "N/A";
                labelDeviceInfoChannelSizeValue.Text = "N/A";
                labelDeviceInfoFingerNumberValue.Text = "N/A";
            }
        }
        #endregion

        #region Tab_PalmRejection

        /// <summary>
        /// Set the manully comparson threshold and adjustable range.
        /// </summary>
        private void UpdatePalmRejection()
        {
            // The bar has one step per two palm units. Minimum is the palm minimum, and Maximum is
            // the midpoint of the palm range rounded up.
            trackBarPalm.Minimum = device_settings.GetPalmMin();
            // With a palm minimum of 20 and a maximum of 31, Maximum = (31 + 20 + 1) / 2 = 26, so
            // the positions run from 20 to 26.
            trackBarPalm.Maximum = (device_settings.GetPalmMax() + device_settings.GetPalmMin() + 1) / 2;
            trackBarPalm.TickFrequency = 1;
            // Starts in the middle: (20 + 26) / 2 = 23 in that example, shown as 20 + (23 - 20) *
            // 2 = 26.
            trackBarPalm.Value = (trackBarPalm.Minimum + trackBarPalm.Maximum) / 2;
            labelPalmRejectionPalmValue.Text = (trackBarPalm.Minimum + (trackBarPalm.Value - trackBarPalm.Minimum) * 2).ToString();

            // The dilation bar covers 0 to 5 and its label shows twice the position, 0 to 10,
            // starting at 0.
            trackBarPalmDilation.Minimum = 0;
            trackBarPalmDilation.Maximum = 5;
            trackBarPalmDilation.TickFrequency = 1;
            trackBarPalmDilation.Value = 0;
            labelPalmRejectionPalmDilationValue.Text = (trackBarPalmDilation.Value * 2).ToString();
        }

        private void UpdateWaterRejection()
        {
            trackBarWaterRejectionThreshold.Minimum = 0;
            trackBarWaterRejectionThreshold.Maximum = 10;
            trackBarWaterRejectionThreshold.TickFrequency = 1;
            // The default position is (0 + 10) / 2 = 5.
            trackBarWaterRejectionThreshold.Value = (trackBarWaterRejectionThreshold.Minimum + trackBarWaterRejectionThreshold.Maximum) / 2;
            // The threshold falls by 5 per step from -30: position 0 gives -30, position 5 gives
            // -55 and position 10 gives -80. Minimum is added and subtracted again, which cancels
            // while it is 0.
            labelWaterRejectionWaterThresholdValue.Text = (-30 + trackBarWaterRejectionThreshold.Minimum + (trackBarWaterRejectionThreshold.Value - trackBarWaterRejectionThreshold.Minimum) * (-5)).ToString();

            // The area label shows the position itself, 1 to 30, starting at 3.
            trackBarWaterRejectionArea.Minimum = 1;
            trackBarWaterRejectionArea.Maximum = 30;
            trackBarWaterRejectionArea.TickFrequency = 1;
            trackBarWaterRejectionArea.Value = 3;
            labelWaterRejectionWaterAreaValue.Text = trackBarWaterRejectionArea.Value.ToString();

            // The dilation label shows the position itself, 0 to 15, starting at 0.
            trackBarWaterRejectionDilation.Minimum = 0;
            trackBarWaterRejectionDilation.Maximum = 15;
            trackBarWaterRejectionDilation.TickFrequency = 1;
            trackBarWaterRejectionDilation.Value = 0;
            labelWaterRejectionWaterDilationValue.Text = trackBarWaterRejectionDilation.Value.ToString();
        }

        private void UpdateNoiseThresholdValue()
        {
            trackBarNoiseDetectionNoiseThreshold.Minimum = 0;
            // The runtime range 0 to 18 replaces the designer's maximum of 29, so the largest
            // threshold shown is 150 + 18 * 50 = 1050.
            trackBarNoiseDetectionNoiseThreshold.Maximum = 18;
            trackBarNoiseDetectionNoiseThreshold.TickFrequency = 1;
            trackBarNoiseDetectionNoiseThreshold.Value = 1;
            labelNoiseDetectionNoiseThresholdValue.Text = (150 + trackBarNoiseDetectionNoiseThreshold.Value * 50).ToString();

            if (device != null)
            {
                // Precondition: the first entry in Application.OpenForms must be a MainForm, or
                // the cast throws InvalidCastException.
                MainForm main = (MainForm)Application.OpenForms[0];
                DeviceStatus model = main.GetDeviceStatus();

                // The operation tip is swapped for the one-shot-first label only when one-shot
                // tuning is enabled and the low 12 bits of the firmware id are at least 0xD8. An
                // id ending in 0x0E0 qualifies; one ending in 0x0C0 does not. Otherwise both
                // labels keep their designer visibility.
                if (model != null && model.OneShotTuning.IsEnabled() &&
                    (device.GetFirmwareId() & 0xFFF) >= 0xD8)
                {
                    labelNoiseDetectionOperationTip.Visible = false;
                    label_OneShotFirst.Visible = true;
                }
            }
        }

        /// <summary>
        /// The two ends are handled apart from the doubling. At Minimum the label is the position
        /// itself. At Maximum it shows the real palm maximum, because doubling can pass it: with
        /// min 20 and max 31, position 26 would give 32, so 31 is shown.
        /// </summary>
        private void TrackBarPalm_Scroll(object sender, EventArgs e)
        {
            if (trackBarPalm.Value == trackBarPalm.Minimum)
            {
                labelPalmRejectionPalmValue.Text = trackBarPalm.Value.ToString();
            }
            else if(trackBarPalm.Value == trackBarPalm.Maximum)
            {
                labelPalmRejectionPalmValue.Text = device_settings.GetPalmMax().ToString();
            }
            else
            {
                // Between the ends, the doubling applies: position 23 gives 20 + 3 * 2 = 26.
                int value = trackBarPalm.Minimum + (trackBarPalm.Value - trackBarPalm.Minimum) * 2;
                labelPalmRejectionPalmValue.Text = value.ToString();
            }
        }

        /// <summary>
        /// Checks that the palm label parses as an integer before any register is touched. On
        /// failure it returns with only the error provider mark and no dialog.
        /// </summary>
        private void attach_palm_rejection()
        {
            if (device != null)
            {
                if (!ValidatePalmArea())
                {
                    return;
                }

                bool ret;

                // TCOP_CONFIG and the REGION bypass are set before the palm values.
                // false.ToString() passes the text "False".
                device.Parameters.SetRegister("Touch Sensor", "TS", "TCOP_CONFIG", "0x" + 4176.ToString("X4"), out ret);
                device.Parameters.SetRegister("Controller", "Bypass", "REGION", false.ToString(), out ret);

                /*********************************************************/
                /* Palm Area                                             */
                /*********************************************************/
                device.Parameters.SetRegister("Controller", "Region", "RG_PALM_AREA", labelPalmRejectionPalmValue.Text.ToString(), out ret);

                /*********************************************************/
                /* Palm Dilation (D2)                                    */
                /*********************************************************/
                device.Parameters.SetRegister("Controller", "Region", "RG_PALM_DILATION", labelPalmRejectionPalmDilationValue.Text.ToString(), out ret);

                device.WriteParameters(false, false);

                string message = LocalizedStrings.GetString("msgOperationDoneTips");
                String caption = LocalizedStrings.GetString("msgOperationDone");
                using (MessageDialog TipsForm = new MessageDialog(message, caption, 1000)) TipsForm.ShowDialog();
            }
            else
            {
                String caption = LocalizedStrings.GetString("msgErrorCaptionDeviceLost");
                MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Turns palm rejection off by writing 0xFFFF, the decimal text "65535", to RG_PALM_AREA.
        /// TCOP_CONFIG, the REGION bypass and the dilation set by attach keep their values.
        /// </summary>
        private void dettach_palm_rejection()
        {
            if (device != null)
            {
                bool ret;

                /*********************************************************/
                /* Disable Palm Area                                     */
                /*********************************************************/
                device.Parameters.SetRegister("Controller", "Region", "RG_PALM_AREA", 0xFFFF.ToString(), out ret);

                device.WriteParameters(false, false);

                string message = LocalizedStrings.GetString("msgOperationDoneTips");
                String caption = LocalizedStrings.GetString("msgOperationDone");
                using (MessageDialog TipsForm = new MessageDialog(message, caption, 1000)) TipsForm.ShowDialog();
            }
            else
            {
                String caption = LocalizedStrings.GetString("msgErrorCaptionDeviceLost");
                MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The check box decides which of the two runs on Set. When it is cleared, the track bar
        /// values are ignored.
        /// </summary>
        private void btnPalmRejection(object sender, EventArgs e)
        {
            if (checkBoxPalmRejectionEnable.Checked)
            {
                attach_palm_rejection();
            }
            else
            {
                dettach_palm_rejection();
            }
        }

        /// <summary>
        /// Convert.ToInt32 throws FormatException for text such as an empty label and
        /// OverflowException beyond the Int32 range; either one marks the label. A successful parse
        /// clears any earlier mark by setting an empty error string.
        /// </summary>
        private bool ValidatePalmArea()
        {
            try
            {
                Convert.ToInt32(labelPalmRejectionPalmValue.Text);
                errorProvider1.SetError(labelPalmRejectionPalmValue, String.Empty);
            }
            catch
            {
                errorProvider1.SetError(labelPalmRejectionPalmValue, "Not a valid value");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows twice the position: position 3 gives 6.
        /// </summary>
        private void TrackBarPalmDilation_Scroll(object sender, EventArgs e)
        {
            labelPalmRejectionPalmDilationValue.Text = (trackBarPalmDilation.Value * 2).ToString();
        }
        #endregion

        #region Tab_GeneralSetting
        /// <summary>
        /// Selects the first combo entry on each load. It does not reflect the finger count read
        /// from N_TOUCHES on the device info tab.
        /// </summary>
        private void UpdateNumberOfFinger()
        {
            comboBoxGeneralSettingNumberOfFingers.SelectedIndex = 0;
        }

        /// <summary>
        /// Does a read-modify-write of N_TOUCHES: the low byte is kept and the selected count
        /// replaces the high byte.
        /// </summary>
        private void btnSetNumberOfFingers(object sender, EventArgs e)
        {
            if (device != null)
            {
                bool ret;

                UInt32 value = Convert.ToUInt32((device.Parameters.GetRegister("SelsaTia System", "System", "N_TOUCHES", false) as RegisterValue).GetValue());
                // Keeps only bits 0 to 7, dropping the old count and any bits above 15.
                value &= 0xFF;
                // Convert.ToUInt32 parses the selected item's text. Choosing "5" with an old value
                // of 0x0A05 gives 0x05 | 0x0500 = 0x0505.
                value |= Convert.ToUInt32(comboBoxGeneralSettingNumberOfFingers.SelectedItem) << 8;

                // Written as hex text with at least four digits, "0x0505" in that example.
                device.Parameters.SetRegister("SelsaTia System", "System", "N_TOUCHES", "0x" + value.ToString("X4"), out ret);

                device.WriteParameters(false, false);

                string message = LocalizedStrings.GetString("msgOperationDoneTips");
                String caption = LocalizedStrings.GetString("msgOperationDone");
                using (MessageDialog TipsForm = new MessageDialog(message, caption, 1000)) TipsForm.ShowDialog();
            }
            else
            {
                String caption = LocalizedStrings.GetString("msgErrorCaptionDeviceLost");
                MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Maps a 16-bit value onto a bar from 0 to 7. With a high byte of 0x50 the position is 7 -
        /// (low / 16 - 1); any other high byte gives 3. For 0x5030, low 48 gives 7 - 2 = 5. With
        /// integer division, only low bytes 16 to 143 land in 0 to 7.
        /// </summary>
        private void UpdateTrackBarPrameter(TrackBar trackBar, UInt32 value)
        {
            trackBar.Minimum = 0;
            trackBar.Maximum = 7;
            trackBar.TickFrequency = 1;
            Int32 high_byte = Convert.ToInt32((value & 0xFF00) >> 8);
            Int32 low_byte = Convert.ToInt32(value & 0xFF);

            if (high_byte == 0x0050)
            {
                trackBar.Value = trackBar.Maximum - (low_byte / 16 - 1);
            }
            else
            {
                trackBar.Value = 3;
            }
        }

        /// <summary>
        /// Builds a four-entry order from OUT_SWAP_XY, OUT_FLIP_X and OUT_FLIP_Y, each treated as
        /// set when nonzero. Returns null without a device.
        /// </summary>
        private byte[] GetOutputOrder()
        {
            if (device != null)
            {
                byte[] order = new byte[] { 0, 1, 2, 3 };
                bool flip_x = device.Parameters.FindRegister("OUT_FLIP_X", true).GetValue() != 0;
                bool flip_y = device.Parameters.FindRegister("OUT_FLIP_Y", true).GetValue() != 0;

                // Swap exchanges the first pair with the second, and the flips then act on the new
                // positions. Swap plus flip X turns 0,1,2,3 into 2,3,0,1 and then into 3,2,0,1.
                if (device.Parameters.FindRegister("OUT_SWAP_XY", true).GetValue() != 0)
                {
                    byte temp = order[0];
                    order[0] = order[2];
                    order[2] = temp;
                    temp = order[1];
                    order[1] = order[3];
                    order[3] = temp;

                    if (flip_x)
                    {
                        temp = order[0];
                        order[0] = order[1];
                        order[1] = temp;
                    }

                    if (flip_y)
                    {
                        temp = order[2];
                        order[2] = order[3];
                        order[3] = temp;
                    }
                }
                else
                {
                    // Without swap, each flip only exchanges its own pair: flip Y alone gives
                    // 0,1,3,2, and both flips give 1,0,3,2.
                    if (flip_x)
                    {
                        byte temp = order[0];
                        order[0] = order[1];
                        order[1] = temp;
                    }

                    if (flip_y)
                    {
                        byte temp = order[2];
                        order[2] = order[3];
                        order[3] = temp;
                    }
                }

                return order;
            }

            return null;
        }
        #endregion

        #region UI Text

        /// <summary>
        /// Called once from the constructor, after InitializeComponent. Showing a changed language
        /// needs another call or a new form.
        /// </summary>
        private void SetUITextByDynamicLanguage()
        {
            tabPageChannelTuning.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageChannelTuningName");
            tabPageTpMeasurement.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageTPMeasurementName");
            tabPageNoiseDetection.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageNoiseDetectionName");
            tabPageDrawing.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageDrawingName");
            tabPagePalmRejection.Text = LocalizedStrings.GetString("formAdvancedSettingTabPagePalmRejectionName");
            tabPageOneShotTuningSetting.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageOneShotTuningSettingName");
            tabPageOutputConfigurationFiles.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageOutputConfigurationFilesName");
            tabPageOpenShortCheck.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageOpenShortCheckName");
            tabPageDeviceInfo.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageDeviceInfoName");
            tabPageGeneralSetting.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageGeneralSettingName");
            tabPageWaterRejection.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageWaterRejectionName");
            tabPageUpdateWif.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageUpdateWif");

            groupBoxPalmRejectionManuallySet.Text = LocalizedStrings.GetString("formAdvancedSettingGroupBoxManuallySet");
            groupBoxExportFiles.Text = LocalizedStrings.GetString("formAdvancedSettingGroupBoxExportFiles");
            groupBoxDeviceInfo.Text = LocalizedStrings.GetString("formAdvancedSettingGroupBoxDeviceInformation");
            groupBoxGeneralSettingSupportFingers.Text = LocalizedStrings.GetString("formAdvancedSettingGroupBoxSupportFingers");
            groupBoxWaterRejectionManuallySet.Text = LocalizedStrings.GetString("formAdvancedSettingGroupBoxManuallySet");
            groupBoxNoiseDetectionAutomaticallyDetect.Text = LocalizedStrings.GetString("formAdvancedSettingGroupBoxAutomaticallyDetect");
            groupBoxNoiseDetectionManuallySet.Text = LocalizedStrings.GetString("formAdvancedSettingGroupBoxManuallySet");

            buttonChannelTuningAutoDetect.Text = LocalizedStrings.GetString("formAdvancedSettingButtonAutoDetect");
            buttonNoiseDetectionDetect.Text = LocalizedStrings.GetString("formAdvancedSettingButtonAutoDetect");
            buttonTpMeasurementAutoDetect.Text = LocalizedStrings.GetString("formAdvancedSettingButtonAutoDetect");
            buttonNoiseDetectionDetect.Text = LocalizedStrings.GetString("formAdvancedSettingButtonDetect");
            buttonDrawingDraw.Text = LocalizedStrings.GetString("formAdvancedSettingButtonDraw");
            buttonPalmRejectionSet.Text = LocalizedStrings.GetString("formAdvancedSettingButtonSet");
            buttonSaveIni.Text = LocalizedStrings.GetString("formAdvancedSettingButtonSaveIni");
            buttonLoadIni.Text = LocalizedStrings.GetString("formAdvancedSettingButtonLoadIni");
            buttonStoreParameter.Text = LocalizedStrings.GetString("formAdvancedSettingButtonSaveParametersToFlash");
            buttonExportConfigurationFiles.Text = LocalizedStrings.GetString("formAdvancedSettingButtonExportConfigurationFiles");
            buttonOpenShortCheckDetect.Text = LocalizedStrings.GetString("formAdvancedSettingButtonDetect");
            buttonBrowseMpToolConfigurationFilePath.Text = LocalizedStrings.GetString("formAdvancedSettingButtonBrowse");
            buttonGeneralSettingSupportFingersSet.Text = LocalizedStrings.GetString("formAdvancedSettingButtonSet");
            buttonNoiseThresholdSet.Text = LocalizedStrings.GetString("formAdvancedSettingButtonSet");
            buttonWaterRejectionSet.Text = LocalizedStrings.GetString("formAdvancedSettingButtonSet");
            buttonBrowseWifFilePath.Text = LocalizedStrings.GetString("formAdvancedSettingButtonBrowse");
            buttonUpdateWifProgram.Text = LocalizedStrings.GetString("formAdvancedSettingButtonProgram");

            labelPalmRejectionPalm.Text = LocalizedStrings.GetString("formAdvancedSettingLabelPalmArea");
            labelPalmRejectionPalmMax.Text = LocalizedStrings.GetString("formAdvancedSettingLabelPalmAreaValueMax");
            labelPalmRejectionPalmMin.Text = LocalizedStrings.GetString("formAdvancedSettingLabelPalmAreaValueMin");
            labelNoiseDetectionOperationTip.Text = LocalizedStrings.GetString("formAdvancedSettingLabelNoiseDetectionOperationTip");
            label_OneShotFirst.Text = LocalizedStrings.GetString("formAdvancedSettingLabelOneShotFirst");
            labelPalmRejectionPalmDilation.Text = LocalizedStrings.GetString("formAdvancedSettingLabelPalmDilation");
            labelPalmRejectionPalmDilationMax.Text = LocalizedStrings.GetString("formAdvancedSettingLabelPalmDilationValueMax");
            labelPalmRejectionPalmDilationMin.Text = LocalizedStrings.GetString("formAdvancedSettingLabelPalmDilationValueMin");
            labelExportMpToolConfigurationFilePath.Text = LocalizedStrings.GetString("formAdvancedSettingLabelExportMpToolConfigurationFilePath");
            labelGeneralSettingNumberOfFingers.Text = LocalizedStrings.GetString("formAdvancedSettingLabelGeneralSettingNumberOfFingers");
            labelWaterRejectionWaterArea.Text = LocalizedStrings.GetString("formAdvancedSettingLabelWaterArea");
            labelWaterRejectionWaterAreaMax.Text = LocalizedStrings.GetString("formAdvancedSettingLabelWaterAreaValueMax");
            labelWaterRejectionWaterAreaMin.Text = LocalizedStrings.GetString("formAdvancedSettingLabelWaterAreaValueMin");
            labelWaterRejectionWaterDilation.Text = LocalizedStrings.GetString("formAdvancedSettingLabelWaterDilation");
            labelWaterRejectionWaterDilationMax.Text = LocalizedStrings.GetString("formAdvancedSettingLabelWaterDilationValueMax");
            labelWaterRejectionWaterDilationMin.Text = LocalizedStrings.GetString("formAdvancedSettingLabelWaterDilationValueMin");
            labelWaterRejectionWaterThreshold.Text = LocalizedStrings.GetString("formAdvancedSettingLabelWaterThreshold");
            labelWaterRejectionWaterThresholdMax.Text = LocalizedStrings.GetString("formAdvancedSettingLabelWaterThresholdValueMax");
            labelWaterRejectionWaterThresholdMin.Text = LocalizedStrings.GetString("formAdvancedSettingLabelWaterThresholdValueMin");
            labelNoiseDetectionNoiseThreshold.Text = LocalizedStrings.GetString("formAdvancedSettingLabelNoiseThreshold");
            labelNoiseDetectionNoiseThresholdMax.Text = LocalizedStrings.GetString("formAdvancedSettingLabelNoiseThresholdValueMax");
            labelNoiseDetectionNoiseThresholdMin.Text = LocalizedStrings.GetString("formAdvancedSettingLabelNoiseThresholdValueMin");
            labelUpdateWifFilePath.Text = LocalizedStrings.GetString("formAdvancedSettingLabelUpdateWifFilePath");

            checkBoxPalmRejectionEnable.Text = LocalizedStrings.GetString("formAdvancedSettingCheckBoxEnable");
            checkBoxWaterRejectionEnable.Text = LocalizedStrings.GetString("formAdvancedSettingCheckBoxEnable");
            checkBoxLinkTPMeas.Text = LocalizedStrings.GetString("formAdvancedSettingCheckBoxLinkMeas");
            checkBoxLinkTPMeas.Text = LocalizedStrings.GetString("formAdvancedSettingCheckBoxLinkMeas");
        }
        #endregion

        #region Tab_Option

        // Export MP Tools configuration files.
        private void btnOutputFiles(object sender, EventArgs e)
        {
            IResultSink Tips = new IResultSink();
            Tips.WriteLine("State : Output Configuration Files");

            Performance.Restart();
            try
            {
                // Uses the iniFilePath field, which holds the default path or the one chosen with
                // the browse button, with an empty first path.
                ConfigFileInfo MpSettingProcessor = new ConfigFileInfo(string.Empty, iniFilePath);
                CaptureOptions MpOperation = CaptureOptions.Export;

                using (OutputConfigForm ExportFilesForm = new OutputConfigForm(device, Tips, MpSettingProcessor, MpOperation, false))
                {
                    ExportFilesForm.SubscribeEvents();
                    ExportFilesForm.ShowDialog();
                    ExportFilesForm.UnsubscribeEvents();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (Tips != null)
                {
                    Performance.Stop();
                    Int64 elapsed_time = Performance.ElapsedMilliseconds;

                    Tips.WriteLine("Elapsed Time : " + elapsed_time.ToString() + "ms");
                    Tips.Close();
                    Tips = null;
                }

                string message = LocalizedStrings.GetString("msgOperationDoneTips");
                String caption = LocalizedStrings.GetString("msgOperationDone");
                using (MessageDialog TipsForm = new MessageDialog(message, caption, 1000)) TipsForm.ShowDialog();
            }
        }
        #endregion

        #region Tab_OpenShortCheck
        /// <summary>
        /// Same pattern as the other operation handlers: sink, state line, timed modal window, then
        /// log, close and done dialog in finally.
        /// </summary>
        private void btnOpenShortCheckDetect(object sender, EventArgs e)
        {
            IResultSink Tips = new IResultSink();
            Tips.WriteLine("State : Open Short Check");

            Performance.Restart();

            try
            {
                using (OpenShortForm OpenShortCheckForm = new OpenShortForm(device, Tips, false))
                {
                    OpenShortCheckForm.SubscribeEvents();
                    OpenShortCheckForm.ShowDialog();
                    OpenShortCheckForm.UnsubscribeEvents();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (Tips != null)
                {
                    Performance.Stop();
                    Int64 elapsed_time = Performance.ElapsedMilliseconds;

                    Tips.WriteLine("Elapsed Time : " + elapsed_time.ToString() + "ms");
                    Tips.Close();
                    Tips = null;
                }

                string message = LocalizedStrings.GetString("msgOperationDoneTips");
                String caption = LocalizedStrings.GetString("msgOperationDone");
                using (MessageDialog TipsForm = new MessageDialog(message, caption, 1000)) TipsForm.ShowDialog();
            }
        }
        #endregion

        #region Tab_WaterRejection

        #region Export File

        //---------------------------------------------------------------
        // Export File
        //---------------------------------------------------------------
        private void btnBrowserMpToolConfigurationFilePath(object sender, EventArgs e)
        {
            // Only a confirmed dialog updates the field and the read-only text box. Cancel keeps
            // the previous path.
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Title = "Export File";
                // FileName is preset to the default full path each time, not to the path currently
                // chosen.
                saveFileDialog.FileName = Application.StartupPath + @"\WDT_MP_Tool_CI3.0.inis";
                saveFileDialog.Filter = "MP tool configuration files (*.inis)|*.inis| All Files (*.*)|*.*";
                saveFileDialog.InitialDirectory = Application.StartupPath;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    iniFilePath = saveFileDialog.FileName;
                    textBoxExportMpToolConfigurationFilePath.Text = saveFileDialog.FileName;
                }
            }
        }
        #endregion

        #region Store Format File

        /// <summary>
        /// Sets the region registers, then makes one WriteParameters call. The three value
        /// registers come from the labels kept by the scroll handlers, for example "-55", "3" and
        /// "0" at the defaults.
        /// </summary>
        private void StoreWaterRejectionParameter()
        {
            if (device != null)
            {
                bool ret;

                /*********************************************************/
                /* Stand 0 setting --> Receive Two AUX                   */
                /*********************************************************/
                device.Parameters.SetRegister("Touch Sensor", "TS", "TCOP_CONFIG", "0x" + 4176.ToString("X4"), out ret);

                /*********************************************************/
                /* Stand 0 setting --> Receive Two AUX                   */
                /*********************************************************/
                device.Parameters.SetRegister("Touch Sensor", "TS", "TCOP_MEM_MNGT0", "0x" + 208.ToString("X4"), out ret);

                /*********************************************************/
                /* Water Flag on                                         */
                /*********************************************************/
                device.Parameters.SetRegister("Controller", "Region", "RG_WATER_FLAG", "0x0004", out ret);

                /*********************************************************/
                /* Water region config                                   */
                /*********************************************************/
                device.Parameters.SetRegister("Controller", "Region", "RG_WATER_THRESHOLD", labelWaterRejectionWaterThresholdValue.Text, out ret);

                device.Parameters.SetRegister("Controller", "Region", "RG_WATER_AREA", labelWaterRejectionWaterAreaValue.Text, out ret);

                device.Parameters.SetRegister("Controller", "Region", "RG_WATER_DILATION", labelWaterRejectionWaterDilationValue.Text, out ret);

                device.WriteParameters(false, false);

                string message = LocalizedStrings.GetString("msgOperationDoneTips");
                String caption = LocalizedStrings.GetString("msgOperationDone");
                using (MessageDialog TipsForm = new MessageDialog(message, caption, 1000)) TipsForm.ShowDialog();
            }
            else
            {
                String caption = LocalizedStrings.GetString("msgErrorCaptionDeviceLost");
                MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Turns water rejection off by restoring TCOP_MEM_MNGT0 and clearing RG_WATER_FLAG. The
        /// threshold, area, dilation and TCOP_CONFIG keep whatever was last written.
        /// </summary>
        private void DettachWaterRejectionParameter()
        {
            if (device != null)
            {
                bool ret;

                /*********************************************************/
                /* Stand 0 setting --> Default value                     */
                /*********************************************************/
                device.Parameters.SetRegister("Touch Sensor", "TS", "TCOP_MEM_MNGT0", "0x" + 192.ToString("X4"), out ret);

                /*********************************************************/
                /* Water Flag off                                        */
                /*********************************************************/
                device.Parameters.SetRegister("Controller", "Region", "RG_WATER_FLAG", "0x0000", out ret);

                device.WriteParameters(false, false);

                string message = LocalizedStrings.GetString("msgOperationDoneTips");
                String caption = LocalizedStrings.GetString("msgOperationDone");
                using (MessageDialog TipsForm = new MessageDialog(message, caption, 1000)) TipsForm.ShowDialog();
            }
            else
            {
                String caption = LocalizedStrings.GetString("msgErrorCaptionDeviceLost");
                MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The check box decides whether Set stores the water values or turns water rejection off.
        /// </summary>
        private void btnWaterRejection(object sender, EventArgs e)
        {
            if (checkBoxWaterRejectionEnable.Checked)
            {
                StoreWaterRejectionParameter();
            }
            else
            {
                DettachWaterRejectionParameter();
            }
        }
        #endregion

        #region GrayLevel track bar control.

        private void TrackBarAdvancedSettingChannelWaterRejectionGrayLevelThreshold_Scroll(object sender, EventArgs e)
        {
            // Same formula as in UpdateWaterRejection: position 7 gives -30 + 7 * (-5) = -65.
            labelWaterRejectionWaterThresholdValue.Text = (-30 + trackBarWaterRejectionThreshold.Minimum + (trackBarWaterRejectionThreshold.Value - trackBarWaterRejectionThreshold.Minimum) * (-5)).ToString();
        }

        private void TrackBarAdvancedSettingChannelWaterRejectionArea_Scroll(object sender, EventArgs e)
        {
            labelWaterRejectionWaterAreaValue.Text = trackBarWaterRejectionArea.Value.ToString();
        }

        private void TrackBarAdvancedSettingChannelWaterRejectionDilation_Scroll(object sender, EventArgs e)
        {
            labelWaterRejectionWaterDilationValue.Text = trackBarWaterRejectionDilation.Value.ToString();
        }
        #endregion

        #region CheckBoxWaterRejectionEnabled

        /// <summary>
        /// Enables the manual group only while the box is checked. The Set button sits outside the
        /// group and stays usable either way.
        /// </summary>
        private void CheckBoxWaterRejectionEnabled(Object sender, EventArgs e)
        {
            if (checkBoxWaterRejectionEnable.Checked)
            {
                groupBoxWaterRejectionManuallySet.Enabled = true;
            }
            else
            {
                groupBoxWaterRejectionManuallySet.Enabled = false;
            }
        }

        #endregion

        #endregion


        #region Palm Rejection

        /// <summary>
        /// Same rule as for water: the palm group follows the check box, and the Set button outside
        /// it stays enabled.
        /// </summary>
        private void CheckBoxPalmRejectionEnabled(Object sender, EventArgs e)
        {
            if (checkBoxPalmRejectionEnable.Checked)
            {
                groupBoxPalmRejectionManuallySet.Enabled = true;
            }
            else
            {
                groupBoxPalmRejectionManuallySet.Enabled = false;
            }
        }
        #endregion

        #region Wif File.

        /// <summary>
        /// Starts in the user's temp folder and accepts only .wif files. The chosen path goes into
        /// the read-only text box that BtnLoadWifFile checks.
        /// </summary>
        private void BtnBrowserWifFilePath(Object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Wif File";
                openFileDialog.Filter = "Wif files (*.wif)|*.wif";
                openFileDialog.InitialDirectory = Path.GetTempPath();

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxUpdateWifFilePath.Text = openFileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// 執行工具更新
        /// </summary>
        /// <param name="objPath">Wif File Path.</param>
        private void RunTool(Object objPath)
        {
            // Runs on the worker thread. A failed update brings no reconnect, so the window is
            // released here as a reconnect would release it (wait window closed, tabs enabled), and
            // the failure is shown.
            Boolean boResult = false;
            // The cast holds because BtnLoadWifFile starts the thread with the text box string.
            string path = (string)objPath;

            // FlashDumpReader.RunTool reports success through the ref flag. It runs on this worker
            // thread, so the UI thread is free while it works.
            FlashDumpReader.RunTool(ref boResult, path);
            // IsHandleCreated guards BeginInvoke, which needs a window handle. If the form has no
            // handle, a failure is not shown.
            if (!boResult && IsHandleCreated)
            {
                // BeginInvoke queues the lambda on the UI thread, where OnDeviceStateChanged may
                // safely touch controls.
                BeginInvoke(new Action(() =>
                {
                    OnDeviceStateChanged(this, new CalibrationEventArgs(device, true));
                    MessageBox.Show("Failed to update the WIF file.", tabPageUpdateWif.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
        }

        /// <summary>
        /// Returns whether the update tool file exists at FlashDumpReader.GetToolPath(). When it
        /// does not, a status and message block is shown through a short-lived sink before false is
        /// returned.
        /// </summary>
        private Boolean CheckTool()
        {
            Boolean bReturn;

            if (System.IO.File.Exists(FlashDumpReader.GetToolPath()))
            {
                bReturn = true;
            }
            else
            {
                bReturn = false;
                IResultSink Tips = new IResultSink();
                if (Tips != null)
                {
                    StringBuilder MessageWording = new StringBuilder();
                    MessageWording.Append("Status : Main" + Environment.NewLine);
                    MessageWording.Append("Message :" + Environment.NewLine);
                    MessageWording.Append("Command tool not exist" + Environment.NewLine);
                    Tips.ShowError(MessageWording.ToString());
                    Tips.Close();
                }
            }



            return bReturn;
        }

        private void BtnLoadWifFile(Object sender, EventArgs e)
        {
            // The WIF file must exist; otherwise only the error provider mark appears and no
            // update starts.
            if (System.IO.File.Exists(textBoxUpdateWifFilePath.Text))
            {
                errorProvider1.SetError(textBoxUpdateWifFilePath, String.Empty);
                if (CheckTool())
                {
                    // A wait window left from an earlier run is closed and replaced, so only one
                    // is open at a time.
                    if (waitForm == null)
                    {
                        waitForm = new WaitForm();
                        // Show is modeless, so this handler goes on to disable the tabs and start
                        // the worker.
                        waitForm.Show();
                    }
                    else
                    {
                        waitForm.Close();
                        waitForm = new WaitForm();
                        waitForm.Show();
                    }

                    // All tabs stay disabled during the update. They are enabled again by the
                    // device-changed event that reports the controller as connected, which also
                    // closes the wait window, or by RunTool when the update fails.
                    foreach (TabPage tab in tabControlAdvancedSettingMain.TabPages)
                    {
                        tab.Enabled = false;
                    }

                    // The tabs, including this button's, are disabled above, so a second update
                    // cannot be started until they are enabled again.
                    oThread = new Thread(new ParameterizedThreadStart(RunTool));
                    // The path is passed as the thread argument, read now, so later changes to the
                    // text box do not affect the running update.
                    oThread.Start(textBoxUpdateWifFilePath.Text);
                }
                else
                {
                    // CheckTool has already shown its own error. This writes one more line to a
                    // new sink and closes it.
                    IResultSink Tips = new IResultSink();
                    Tips.WriteLine("Command tool does not exist");
                    Tips.Close();
                }
            }
            else
            {
                errorProvider1.SetError(textBoxUpdateWifFilePath, "Invalid file");
            }

            return;
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The current connection, set by the constructor and replaced by each device-changed
        /// event.
        /// </summary>
        private DeviceConnection device;
        /// <summary>
        /// The timer shared by the operation handlers, restarted by each.
        /// </summary>
        private Stopwatch Performance;
        /// <summary>
        /// Created in the Load handler. The palm range methods read it, so it is null until Load
        /// has run.
        /// </summary>
        private TuningParameters device_settings;
        /// <summary>
        /// The export path for btnOutputFiles. btnLoadINI and btnSaveINI use their own local of the
        /// same name.
        /// </summary>
        private string iniFilePath;
        /// <summary>
        /// Open while a WIF update runs and null otherwise.
        /// </summary>
        private WaitForm waitForm;
        /// <summary>
        /// The most recent update worker thread.
        /// </summary>
        private Thread oThread;

        /// <summary>
        /// The designer container that owns errorProvider1. It is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControlAdvancedSettingMain;
        private System.Windows.Forms.TabPage tabPageChannelTuning;
        private System.Windows.Forms.TabPage tabPageTpMeasurement;
        private System.Windows.Forms.TabPage tabPageNoiseDetection;
        private System.Windows.Forms.TabPage tabPageDrawing;
        private System.Windows.Forms.TabPage tabPageOneShotTuningSetting;
        private System.Windows.Forms.GroupBox groupBoxChannelTuningManuallySet;
        private System.Windows.Forms.TextBox textBoxYN;
        private System.Windows.Forms.TextBox textBoxXN;
        private System.Windows.Forms.Label labelYN;
        private System.Windows.Forms.Label labelXN;
        private System.Windows.Forms.TextBox textBoxY1;
        private System.Windows.Forms.TextBox textBoxX1;
        private System.Windows.Forms.Label labelY1;
        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.Button buttonChannelTuningSet;
        private System.Windows.Forms.Button buttonChannelTuningAutoDetect;
        private System.Windows.Forms.Button buttonTpMeasurementAutoDetect;
        private System.Windows.Forms.Button buttonDrawingDraw;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOneShotTuningSettingMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAdvancedSettingMain;
        private System.Windows.Forms.Panel panelStoreParameter;
        private System.Windows.Forms.Button buttonStoreParameter;
        private System.Windows.Forms.Panel panelIniFileOption;
        private System.Windows.Forms.Button buttonLoadIni;
        private System.Windows.Forms.Button buttonSaveIni;
        private System.Windows.Forms.Panel panelOption;
        private System.Windows.Forms.Panel panelTuningItem;
        private OneShotTuningSettingControl userControlOneShotTuningSetting;
        private System.Windows.Forms.TabPage tabPagePalmRejection;
        private System.Windows.Forms.GroupBox groupBoxPalmRejectionManuallySet;
        private System.Windows.Forms.Label labelPalmRejectionPalmValue;
        private System.Windows.Forms.Label labelPalmRejectionPalmMax;
        private System.Windows.Forms.Label labelPalmRejectionPalmMin;
        private System.Windows.Forms.Label labelPalmRejectionPalm;
        private System.Windows.Forms.Button buttonPalmRejectionSet;
        private System.Windows.Forms.TrackBar trackBarPalm;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TabPage tabPageOutputConfigurationFiles;
        private System.Windows.Forms.Button buttonExportConfigurationFiles;
        private System.Windows.Forms.Label labelNoiseDetectionOperationTip;
        private System.Windows.Forms.Button buttonNoiseDetectionDetect;
        private System.Windows.Forms.GroupBox groupBoxExportFiles;
        private System.Windows.Forms.TabPage tabPageOpenShortCheck;
        private System.Windows.Forms.Button buttonOpenShortCheckDetect;
        private System.Windows.Forms.Button buttonBrowseMpToolConfigurationFilePath;
        private System.Windows.Forms.TextBox textBoxExportMpToolConfigurationFilePath;
        private System.Windows.Forms.Label labelExportMpToolConfigurationFilePath;
        private System.Windows.Forms.Label labelPalmRejectionPalmDilationValue;
        private System.Windows.Forms.Label labelPalmRejectionPalmDilationMax;
        private System.Windows.Forms.Label labelPalmRejectionPalmDilationMin;
        private System.Windows.Forms.Label labelPalmRejectionPalmDilation;
        private System.Windows.Forms.TrackBar trackBarPalmDilation;
        private System.Windows.Forms.TabPage tabPageWaterRejection;
        private System.Windows.Forms.CheckBox checkBoxWaterRejectionEnable;
        private System.Windows.Forms.GroupBox groupBoxWaterRejectionManuallySet;
        private System.Windows.Forms.Button buttonWaterRejectionSet;
        private System.Windows.Forms.Label labelWaterRejectionWaterAreaValue;
        private System.Windows.Forms.Label labelWaterRejectionWaterThresholdValue;
        private System.Windows.Forms.Label labelWaterRejectionWaterAreaMax;
        private System.Windows.Forms.Label labelWaterRejectionWaterAreaMin;
        private System.Windows.Forms.Label labelWaterRejectionWaterThresholdMax;
        private System.Windows.Forms.Label labelWaterRejectionWaterThresholdMin;
        private System.Windows.Forms.TrackBar trackBarWaterRejectionArea;
        private System.Windows.Forms.TrackBar trackBarWaterRejectionThreshold;
        private System.Windows.Forms.Label labelWaterRejectionWaterArea;
        private System.Windows.Forms.Label labelWaterRejectionWaterThreshold;
        private System.Windows.Forms.CheckBox checkBoxPalmRejectionEnable;
        private System.Windows.Forms.TabPage tabPageDeviceInfo;
        private System.Windows.Forms.GroupBox groupBoxDeviceInfo;
        private System.Windows.Forms.Label labelDeviceInfoVid;
        private System.Windows.Forms.Label labelDeviceInfoPid;
        private System.Windows.Forms.Label labelDeviceInfoProductName;
        private System.Windows.Forms.Label labelDeviceInfoManufacturer;
        private System.Windows.Forms.Label labelDeviceInfoParameterId;
        private System.Windows.Forms.Label labelDeviceInfoFingerNumber;
        private System.Windows.Forms.Label labelDeviceInfoChannelSize;
        private System.Windows.Forms.Label labelDeviceInfoDeviceModel;
        private System.Windows.Forms.Label labelDeviceInfoFirmwareId;
        private System.Windows.Forms.Label labelDeviceInfoFingerNumberValue;
        private System.Windows.Forms.Label labelDeviceInfoChannelSizeValue;
        private System.Windows.Forms.Label labelDeviceInfoParameterIdValue;
        private System.Windows.Forms.Label labelDeviceInfoFirmwareIdValue;
        private System.Windows.Forms.Label labelDeviceInfoProductNameValue;
        private System.Windows.Forms.Label labelDeviceInfoManufacturerValue;
        private System.Windows.Forms.Label labelDeviceInfoPidValue;
        private System.Windows.Forms.Label labelDeviceInfoVidValue;
        private System.Windows.Forms.Label labelDeviceInfoDeviceModelValue;
        private System.Windows.Forms.TabPage tabPageGeneralSetting;
        private System.Windows.Forms.GroupBox groupBoxGeneralSettingSupportFingers;
        private System.Windows.Forms.Button buttonGeneralSettingSupportFingersSet;
        private System.Windows.Forms.ComboBox comboBoxGeneralSettingNumberOfFingers;
        private System.Windows.Forms.Label labelGeneralSettingNumberOfFingers;
        private System.Windows.Forms.Label labelWaterRejectionWaterDilationValue;
        private System.Windows.Forms.Label labelWaterRejectionWaterDilationMax;
        private System.Windows.Forms.Label labelWaterRejectionWaterDilationMin;
        private System.Windows.Forms.TrackBar trackBarWaterRejectionDilation;
        private System.Windows.Forms.Label labelWaterRejectionWaterDilation;
        private System.Windows.Forms.GroupBox groupBoxNoiseDetectionAutomaticallyDetect;
        private System.Windows.Forms.GroupBox groupBoxNoiseDetectionManuallySet;
        private System.Windows.Forms.Button buttonNoiseThresholdSet;
        private System.Windows.Forms.Label labelNoiseDetectionNoiseThresholdMax;
        private System.Windows.Forms.Label labelNoiseDetectionNoiseThresholdMin;
        private System.Windows.Forms.TrackBar trackBarNoiseDetectionNoiseThreshold;
        private System.Windows.Forms.Label labelNoiseDetectionNoiseThreshold;
        private System.Windows.Forms.Label labelNoiseDetectionNoiseThresholdValue;
        private System.Windows.Forms.TabPage tabPageUpdateWif;
        private System.Windows.Forms.Button buttonUpdateWifProgram;
        private System.Windows.Forms.Button buttonBrowseWifFilePath;
        private System.Windows.Forms.TextBox textBoxUpdateWifFilePath;
        private System.Windows.Forms.Label labelUpdateWifFilePath;
        private System.Windows.Forms.CheckBox checkBoxLinkTPMeas;
        private System.Windows.Forms.Label label_OneShotFirst;

        /// <summary>
        /// Disposes the designer container, which holds errorProvider1. Child controls are disposed
        /// by the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Pages are added to the tab control in the order that sets their
        /// TabPages index, texts and positions come from the resource file, and the Click, Scroll
        /// and CheckedChanged handlers above are wired here. The track bar ranges set here are
        /// replaced at load by the Update methods.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvancedSetting));
            this.tabControlAdvancedSettingMain = new System.Windows.Forms.TabControl();
            this.tabPageDeviceInfo = new System.Windows.Forms.TabPage();
            this.groupBoxDeviceInfo = new System.Windows.Forms.GroupBox();
            this.labelDeviceInfoFingerNumberValue = new System.Windows.Forms.Label();
            this.labelDeviceInfoChannelSizeValue = new System.Windows.Forms.Label();
            this.labelDeviceInfoParameterIdValue = new System.Windows.Forms.Label();
            this.labelDeviceInfoFirmwareIdValue = new System.Windows.Forms.Label();
            this.labelDeviceInfoProductNameValue = new System.Windows.Forms.Label();
            this.labelDeviceInfoManufacturerValue = new System.Windows.Forms.Label();
            this.labelDeviceInfoPidValue = new System.Windows.Forms.Label();
            this.labelDeviceInfoVidValue = new System.Windows.Forms.Label();
            this.labelDeviceInfoDeviceModelValue = new System.Windows.Forms.Label();
            this.labelDeviceInfoVid = new System.Windows.Forms.Label();
            this.labelDeviceInfoPid = new System.Windows.Forms.Label();
            this.labelDeviceInfoProductName = new System.Windows.Forms.Label();
            this.labelDeviceInfoManufacturer = new System.Windows.Forms.Label();
            this.labelDeviceInfoParameterId = new System.Windows.Forms.Label();
            this.labelDeviceInfoFingerNumber = new System.Windows.Forms.Label();
            this.labelDeviceInfoChannelSize = new System.Windows.Forms.Label();
            this.labelDeviceInfoDeviceModel = new System.Windows.Forms.Label();
            this.labelDeviceInfoFirmwareId = new System.Windows.Forms.Label();
            this.tabPageGeneralSetting = new System.Windows.Forms.TabPage();
            this.groupBoxGeneralSettingSupportFingers = new System.Windows.Forms.GroupBox();
            this.buttonGeneralSettingSupportFingersSet = new System.Windows.Forms.Button();
            this.comboBoxGeneralSettingNumberOfFingers = new System.Windows.Forms.ComboBox();
            this.labelGeneralSettingNumberOfFingers = new System.Windows.Forms.Label();
            this.tabPageChannelTuning = new System.Windows.Forms.TabPage();
            this.buttonChannelTuningAutoDetect = new System.Windows.Forms.Button();
            this.groupBoxChannelTuningManuallySet = new System.Windows.Forms.GroupBox();
            this.buttonChannelTuningSet = new System.Windows.Forms.Button();
            this.textBoxYN = new System.Windows.Forms.TextBox();
            this.textBoxXN = new System.Windows.Forms.TextBox();
            this.labelYN = new System.Windows.Forms.Label();
            this.labelXN = new System.Windows.Forms.Label();
            this.textBoxY1 = new System.Windows.Forms.TextBox();
            this.textBoxX1 = new System.Windows.Forms.TextBox();
            this.labelY1 = new System.Windows.Forms.Label();
            this.labelX1 = new System.Windows.Forms.Label();
            this.tabPageTpMeasurement = new System.Windows.Forms.TabPage();
            this.buttonTpMeasurementAutoDetect = new System.Windows.Forms.Button();
            this.tabPageNoiseDetection = new System.Windows.Forms.TabPage();
            this.groupBoxNoiseDetectionManuallySet = new System.Windows.Forms.GroupBox();
            this.labelNoiseDetectionNoiseThresholdValue = new System.Windows.Forms.Label();
            this.buttonNoiseThresholdSet = new System.Windows.Forms.Button();
            this.labelNoiseDetectionNoiseThresholdMax = new System.Windows.Forms.Label();
            this.labelNoiseDetectionNoiseThresholdMin = new System.Windows.Forms.Label();
            this.trackBarNoiseDetectionNoiseThreshold = new System.Windows.Forms.TrackBar();
            this.labelNoiseDetectionNoiseThreshold = new System.Windows.Forms.Label();
            this.groupBoxNoiseDetectionAutomaticallyDetect = new System.Windows.Forms.GroupBox();
            this.label_OneShotFirst = new System.Windows.Forms.Label();
            this.checkBoxLinkTPMeas = new System.Windows.Forms.CheckBox();
            this.labelNoiseDetectionOperationTip = new System.Windows.Forms.Label();
            this.buttonNoiseDetectionDetect = new System.Windows.Forms.Button();
            this.tabPageOpenShortCheck = new System.Windows.Forms.TabPage();
            this.buttonOpenShortCheckDetect = new System.Windows.Forms.Button();
            this.tabPageDrawing = new System.Windows.Forms.TabPage();
            this.buttonDrawingDraw = new System.Windows.Forms.Button();
            this.tabPagePalmRejection = new System.Windows.Forms.TabPage();
            this.checkBoxPalmRejectionEnable = new System.Windows.Forms.CheckBox();
            this.groupBoxPalmRejectionManuallySet = new System.Windows.Forms.GroupBox();
            this.labelPalmRejectionPalmDilationValue = new System.Windows.Forms.Label();
            this.labelPalmRejectionPalmDilationMax = new System.Windows.Forms.Label();
            this.labelPalmRejectionPalmDilationMin = new System.Windows.Forms.Label();
            this.labelPalmRejectionPalmDilation = new System.Windows.Forms.Label();
            this.trackBarPalmDilation = new System.Windows.Forms.TrackBar();
            this.labelPalmRejectionPalmValue = new System.Windows.Forms.Label();
            this.labelPalmRejectionPalmMax = new System.Windows.Forms.Label();
            this.labelPalmRejectionPalmMin = new System.Windows.Forms.Label();
            this.labelPalmRejectionPalm = new System.Windows.Forms.Label();
            this.trackBarPalm = new System.Windows.Forms.TrackBar();
            this.buttonPalmRejectionSet = new System.Windows.Forms.Button();
            this.tabPageWaterRejection = new System.Windows.Forms.TabPage();
            this.buttonWaterRejectionSet = new System.Windows.Forms.Button();
            this.checkBoxWaterRejectionEnable = new System.Windows.Forms.CheckBox();
            this.groupBoxWaterRejectionManuallySet = new System.Windows.Forms.GroupBox();
            this.labelWaterRejectionWaterDilationValue = new System.Windows.Forms.Label();
            this.labelWaterRejectionWaterDilationMax = new System.Windows.Forms.Label();
            this.labelWaterRejectionWaterDilationMin = new System.Windows.Forms.Label();
            this.trackBarWaterRejectionDilation = new System.Windows.Forms.TrackBar();
            this.labelWaterRejectionWaterDilation = new System.Windows.Forms.Label();
            this.labelWaterRejectionWaterAreaValue = new System.Windows.Forms.Label();
            this.labelWaterRejectionWaterThresholdValue = new System.Windows.Forms.Label();
            this.labelWaterRejectionWaterAreaMax = new System.Windows.Forms.Label();
            this.labelWaterRejectionWaterAreaMin = new System.Windows.Forms.Label();
            this.labelWaterRejectionWaterThresholdMax = new System.Windows.Forms.Label();
            this.labelWaterRejectionWaterThresholdMin = new System.Windows.Forms.Label();
            this.trackBarWaterRejectionArea = new System.Windows.Forms.TrackBar();
            this.trackBarWaterRejectionThreshold = new System.Windows.Forms.TrackBar();
            this.labelWaterRejectionWaterArea = new System.Windows.Forms.Label();
            this.labelWaterRejectionWaterThreshold = new System.Windows.Forms.Label();
            this.tabPageOutputConfigurationFiles = new System.Windows.Forms.TabPage();
            this.groupBoxExportFiles = new System.Windows.Forms.GroupBox();
            this.buttonBrowseMpToolConfigurationFilePath = new System.Windows.Forms.Button();
            this.textBoxExportMpToolConfigurationFilePath = new System.Windows.Forms.TextBox();
            this.labelExportMpToolConfigurationFilePath = new System.Windows.Forms.Label();
            this.buttonExportConfigurationFiles = new System.Windows.Forms.Button();
            this.tabPageOneShotTuningSetting = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelOneShotTuningSettingMain = new System.Windows.Forms.TableLayoutPanel();
            this.panelIniFileOption = new System.Windows.Forms.Panel();
            this.buttonLoadIni = new System.Windows.Forms.Button();
            this.buttonSaveIni = new System.Windows.Forms.Button();
            this.panelOption = new System.Windows.Forms.Panel();
            this.panelTuningItem = new System.Windows.Forms.Panel();
            this.userControlOneShotTuningSetting = new OneShotTuningSettingControl();
            this.tabPageUpdateWif = new System.Windows.Forms.TabPage();
            this.buttonUpdateWifProgram = new System.Windows.Forms.Button();
            this.buttonBrowseWifFilePath = new System.Windows.Forms.Button();
            this.textBoxUpdateWifFilePath = new System.Windows.Forms.TextBox();
            this.labelUpdateWifFilePath = new System.Windows.Forms.Label();
            this.tableLayoutPanelAdvancedSettingMain = new System.Windows.Forms.TableLayoutPanel();
            this.panelStoreParameter = new System.Windows.Forms.Panel();
            this.buttonStoreParameter = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControlAdvancedSettingMain.SuspendLayout();
            this.tabPageDeviceInfo.SuspendLayout();
            this.groupBoxDeviceInfo.SuspendLayout();
            this.tabPageGeneralSetting.SuspendLayout();
            this.groupBoxGeneralSettingSupportFingers.SuspendLayout();
            this.tabPageChannelTuning.SuspendLayout();
            this.groupBoxChannelTuningManuallySet.SuspendLayout();
            this.tabPageTpMeasurement.SuspendLayout();
            this.tabPageNoiseDetection.SuspendLayout();
            this.groupBoxNoiseDetectionManuallySet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarNoiseDetectionNoiseThreshold)).BeginInit();
            this.groupBoxNoiseDetectionAutomaticallyDetect.SuspendLayout();
            this.tabPageOpenShortCheck.SuspendLayout();
            this.tabPageDrawing.SuspendLayout();
            this.tabPagePalmRejection.SuspendLayout();
            this.groupBoxPalmRejectionManuallySet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPalmDilation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPalm)).BeginInit();
            this.tabPageWaterRejection.SuspendLayout();
            this.groupBoxWaterRejectionManuallySet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarWaterRejectionDilation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarWaterRejectionArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarWaterRejectionThreshold)).BeginInit();
            this.tabPageOutputConfigurationFiles.SuspendLayout();
            this.groupBoxExportFiles.SuspendLayout();
            this.tabPageOneShotTuningSetting.SuspendLayout();
            this.tableLayoutPanelOneShotTuningSettingMain.SuspendLayout();
            this.panelIniFileOption.SuspendLayout();
            this.panelOption.SuspendLayout();
            this.panelTuningItem.SuspendLayout();
            this.tabPageUpdateWif.SuspendLayout();
            this.tableLayoutPanelAdvancedSettingMain.SuspendLayout();
            this.panelStoreParameter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlAdvancedSettingMain
            // 
            this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageDeviceInfo);
            this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageGeneralSetting);
            this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageChannelTuning);
            this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageTpMeasurement);
            this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageNoiseDetection);
            this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageOpenShortCheck);
            this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageDrawing);
            this.tabControlAdvancedSettingMain.Controls.Add(this.tabPagePalmRejection);
            this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageWaterRejection);
            this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageOutputConfigurationFiles);
            this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageOneShotTuningSetting);
            this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageUpdateWif);
            resources.ApplyResources(this.tabControlAdvancedSettingMain, "tabControlAdvancedSettingMain");
            this.tabControlAdvancedSettingMain.Multiline = true;
            this.tabControlAdvancedSettingMain.Name = "tabControlAdvancedSettingMain";
            this.tabControlAdvancedSettingMain.SelectedIndex = 0;
            this.tabControlAdvancedSettingMain.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            // 
            // tabPageDeviceInfo
            // 
            this.tabPageDeviceInfo.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDeviceInfo.Controls.Add(this.groupBoxDeviceInfo);
            resources.ApplyResources(this.tabPageDeviceInfo, "tabPageDeviceInfo");
            this.tabPageDeviceInfo.Name = "tabPageDeviceInfo";
            // 
            // groupBoxDeviceInfo
            // 
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoFingerNumberValue);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoChannelSizeValue);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoParameterIdValue);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoFirmwareIdValue);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoProductNameValue);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoManufacturerValue);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoPidValue);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoVidValue);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoDeviceModelValue);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoVid);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoPid);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoProductName);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoManufacturer);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoParameterId);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoFingerNumber);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoChannelSize);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoDeviceModel);
            this.groupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoFirmwareId);
            resources.ApplyResources(this.groupBoxDeviceInfo, "groupBoxDeviceInfo");
            this.groupBoxDeviceInfo.Name = "groupBoxDeviceInfo";
            this.groupBoxDeviceInfo.TabStop = false;
            // 
            // labelDeviceInfoFingerNumberValue
            // 
            resources.ApplyResources(this.labelDeviceInfoFingerNumberValue, "labelDeviceInfoFingerNumberValue");
            this.labelDeviceInfoFingerNumberValue.Name = "labelDeviceInfoFingerNumberValue";
            // 
            // labelDeviceInfoChannelSizeValue
            // 
            resources.ApplyResources(this.labelDeviceInfoChannelSizeValue, "labelDeviceInfoChannelSizeValue");
            this.labelDeviceInfoChannelSizeValue.Name = "labelDeviceInfoChannelSizeValue";
            // 
            // labelDeviceInfoParameterIdValue
            // 
            resources.ApplyResources(this.labelDeviceInfoParameterIdValue, "labelDeviceInfoParameterIdValue");
            this.labelDeviceInfoParameterIdValue.Name = "labelDeviceInfoParameterIdValue";
            // 
            // labelDeviceInfoFirmwareIdValue
            // 
            resources.ApplyResources(this.labelDeviceInfoFirmwareIdValue, "labelDeviceInfoFirmwareIdValue");
            this.labelDeviceInfoFirmwareIdValue.Name = "labelDeviceInfoFirmwareIdValue";
            // 
            // labelDeviceInfoProductNameValue
            // 
            resources.ApplyResources(this.labelDeviceInfoProductNameValue, "labelDeviceInfoProductNameValue");
            this.labelDeviceInfoProductNameValue.Name = "labelDeviceInfoProductNameValue";
            // 
            // labelDeviceInfoManufacturerValue
            // 
            resources.ApplyResources(this.labelDeviceInfoManufacturerValue, "labelDeviceInfoManufacturerValue");
            this.labelDeviceInfoManufacturerValue.Name = "labelDeviceInfoManufacturerValue";
            // 
            // labelDeviceInfoPidValue
            // 
            resources.ApplyResources(this.labelDeviceInfoPidValue, "labelDeviceInfoPidValue");
            this.labelDeviceInfoPidValue.Name = "labelDeviceInfoPidValue";
            // 
            // labelDeviceInfoVidValue
            // 
            resources.ApplyResources(this.labelDeviceInfoVidValue, "labelDeviceInfoVidValue");
            this.labelDeviceInfoVidValue.Name = "labelDeviceInfoVidValue";
            // 
            // labelDeviceInfoDeviceModelValue
            // 
            resources.ApplyResources(this.labelDeviceInfoDeviceModelValue, "labelDeviceInfoDeviceModelValue");
            this.labelDeviceInfoDeviceModelValue.Name = "labelDeviceInfoDeviceModelValue";
            // 
            // labelDeviceInfoVid
            // 
            resources.ApplyResources(this.labelDeviceInfoVid, "labelDeviceInfoVid");
            this.labelDeviceInfoVid.Name = "labelDeviceInfoVid";
            // 
            // labelDeviceInfoPid
            // 
            resources.ApplyResources(this.labelDeviceInfoPid, "labelDeviceInfoPid");
            this.labelDeviceInfoPid.Name = "labelDeviceInfoPid";
            // 
            // labelDeviceInfoProductName
            // 
            resources.ApplyResources(this.labelDeviceInfoProductName, "labelDeviceInfoProductName");
            this.labelDeviceInfoProductName.Name = "labelDeviceInfoProductName";
            // 
            // labelDeviceInfoManufacturer
            // 
            resources.ApplyResources(this.labelDeviceInfoManufacturer, "labelDeviceInfoManufacturer");
            this.labelDeviceInfoManufacturer.Name = "labelDeviceInfoManufacturer";
            // 
            // labelDeviceInfoParameterId
            // 
            resources.ApplyResources(this.labelDeviceInfoParameterId, "labelDeviceInfoParameterId");
            this.labelDeviceInfoParameterId.Name = "labelDeviceInfoParameterId";
            // 
            // labelDeviceInfoFingerNumber
            // 
            resources.ApplyResources(this.labelDeviceInfoFingerNumber, "labelDeviceInfoFingerNumber");
            this.labelDeviceInfoFingerNumber.Name = "labelDeviceInfoFingerNumber";
            // 
            // labelDeviceInfoChannelSize
            // 
            resources.ApplyResources(this.labelDeviceInfoChannelSize, "labelDeviceInfoChannelSize");
            this.labelDeviceInfoChannelSize.Name = "labelDeviceInfoChannelSize";
            // 
            // labelDeviceInfoDeviceModel
            // 
            resources.ApplyResources(this.labelDeviceInfoDeviceModel, "labelDeviceInfoDeviceModel");
            this.labelDeviceInfoDeviceModel.Name = "labelDeviceInfoDeviceModel";
            // 
            // labelDeviceInfoFirmwareId
            // 
            resources.ApplyResources(this.labelDeviceInfoFirmwareId, "labelDeviceInfoFirmwareId");
            this.labelDeviceInfoFirmwareId.Name = "labelDeviceInfoFirmwareId";
            // 
            // tabPageGeneralSetting
            // 
            this.tabPageGeneralSetting.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageGeneralSetting.Controls.Add(this.groupBoxGeneralSettingSupportFingers);
            resources.ApplyResources(this.tabPageGeneralSetting, "tabPageGeneralSetting");
            this.tabPageGeneralSetting.Name = "tabPageGeneralSetting";
            // 
            // groupBoxGeneralSettingSupportFingers
            // 
            this.groupBoxGeneralSettingSupportFingers.Controls.Add(this.buttonGeneralSettingSupportFingersSet);
            this.groupBoxGeneralSettingSupportFingers.Controls.Add(this.comboBoxGeneralSettingNumberOfFingers);
            this.groupBoxGeneralSettingSupportFingers.Controls.Add(this.labelGeneralSettingNumberOfFingers);
            resources.ApplyResources(this.groupBoxGeneralSettingSupportFingers, "groupBoxGeneralSettingSupportFingers");
            this.groupBoxGeneralSettingSupportFingers.Name = "groupBoxGeneralSettingSupportFingers";
            this.groupBoxGeneralSettingSupportFingers.TabStop = false;
            // 
            // buttonGeneralSettingSupportFingersSet
            // 
            resources.ApplyResources(this.buttonGeneralSettingSupportFingersSet, "buttonGeneralSettingSupportFingersSet");
            this.buttonGeneralSettingSupportFingersSet.Name = "buttonGeneralSettingSupportFingersSet";
            this.buttonGeneralSettingSupportFingersSet.UseVisualStyleBackColor = true;
            this.buttonGeneralSettingSupportFingersSet.Click += new System.EventHandler(this.btnSetNumberOfFingers);
            // 
            // comboBoxGeneralSettingNumberOfFingers
            // 
            this.comboBoxGeneralSettingNumberOfFingers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGeneralSettingNumberOfFingers.FormattingEnabled = true;
            this.comboBoxGeneralSettingNumberOfFingers.Items.AddRange(new object[] {
            resources.GetString("comboBoxGeneralSettingNumberOfFingers.Items"),
            resources.GetString("comboBoxGeneralSettingNumberOfFingers.Items1"),
            resources.GetString("comboBoxGeneralSettingNumberOfFingers.Items2"),
            resources.GetString("comboBoxGeneralSettingNumberOfFingers.Items3"),
            resources.GetString("comboBoxGeneralSettingNumberOfFingers.Items4"),
            resources.GetString("comboBoxGeneralSettingNumberOfFingers.Items5"),
            resources.GetString("comboBoxGeneralSettingNumberOfFingers.Items6"),
            resources.GetString("comboBoxGeneralSettingNumberOfFingers.Items7"),
            resources.GetString("comboBoxGeneralSettingNumberOfFingers.Items8"),
            resources.GetString("comboBoxGeneralSettingNumberOfFingers.Items9")});
            resources.ApplyResources(this.comboBoxGeneralSettingNumberOfFingers, "comboBoxGeneralSettingNumberOfFingers");
            this.comboBoxGeneralSettingNumberOfFingers.Name = "comboBoxGeneralSettingNumberOfFingers";
            // 
            // labelGeneralSettingNumberOfFingers
            // 
            resources.ApplyResources(this.labelGeneralSettingNumberOfFingers, "labelGeneralSettingNumberOfFingers");
            this.labelGeneralSettingNumberOfFingers.Name = "labelGeneralSettingNumberOfFingers";
            // 
            // tabPageChannelTuning
            // 
            this.tabPageChannelTuning.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageChannelTuning.Controls.Add(this.buttonChannelTuningAutoDetect);
            this.tabPageChannelTuning.Controls.Add(this.groupBoxChannelTuningManuallySet);
            resources.ApplyResources(this.tabPageChannelTuning, "tabPageChannelTuning");
            this.tabPageChannelTuning.Name = "tabPageChannelTuning";
            // 
            // buttonChannelTuningAutoDetect
            // 
            resources.ApplyResources(this.buttonChannelTuningAutoDetect, "buttonChannelTuningAutoDetect");
            this.buttonChannelTuningAutoDetect.Name = "buttonChannelTuningAutoDetect";
            this.buttonChannelTuningAutoDetect.UseVisualStyleBackColor = true;
            this.buttonChannelTuningAutoDetect.Click += new System.EventHandler(this.btnChannelTuning);
            // 
            // groupBoxChannelTuningManuallySet
            // 
            this.groupBoxChannelTuningManuallySet.Controls.Add(this.buttonChannelTuningSet);
            this.groupBoxChannelTuningManuallySet.Controls.Add(this.textBoxYN);
            this.groupBoxChannelTuningManuallySet.Controls.Add(this.textBoxXN);
            this.groupBoxChannelTuningManuallySet.Controls.Add(this.labelYN);
            this.groupBoxChannelTuningManuallySet.Controls.Add(this.labelXN);
            this.groupBoxChannelTuningManuallySet.Controls.Add(this.textBoxY1);
            this.groupBoxChannelTuningManuallySet.Controls.Add(this.textBoxX1);
            this.groupBoxChannelTuningManuallySet.Controls.Add(this.labelY1);
            this.groupBoxChannelTuningManuallySet.Controls.Add(this.labelX1);
            resources.ApplyResources(this.groupBoxChannelTuningManuallySet, "groupBoxChannelTuningManuallySet");
            this.groupBoxChannelTuningManuallySet.Name = "groupBoxChannelTuningManuallySet";
            this.groupBoxChannelTuningManuallySet.TabStop = false;
            // 
            // buttonChannelTuningSet
            // 
            resources.ApplyResources(this.buttonChannelTuningSet, "buttonChannelTuningSet");
            this.buttonChannelTuningSet.Name = "buttonChannelTuningSet";
            this.buttonChannelTuningSet.UseVisualStyleBackColor = true;
            // 
            // textBoxYN
            // 
            resources.ApplyResources(this.textBoxYN, "textBoxYN");
            this.textBoxYN.Name = "textBoxYN";
            // 
            // textBoxXN
            // 
            resources.ApplyResources(this.textBoxXN, "textBoxXN");
            this.textBoxXN.Name = "textBoxXN";
            // 
            // labelYN
            // 
            resources.ApplyResources(this.labelYN, "labelYN");
            this.labelYN.Name = "labelYN";
            // 
            // labelXN
            // 
            resources.ApplyResources(this.labelXN, "labelXN");
            this.labelXN.Name = "labelXN";
            // 
            // textBoxY1
            // 
            resources.ApplyResources(this.textBoxY1, "textBoxY1");
            this.textBoxY1.Name = "textBoxY1";
            // 
            // textBoxX1
            // 
            resources.ApplyResources(this.textBoxX1, "textBoxX1");
            this.textBoxX1.Name = "textBoxX1";
            // 
            // labelY1
            // 
            resources.ApplyResources(this.labelY1, "labelY1");
            this.labelY1.Name = "labelY1";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // tabPageTpMeasurement
            // 
            this.tabPageTpMeasurement.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTpMeasurement.Controls.Add(this.buttonTpMeasurementAutoDetect);
            resources.ApplyResources(this.tabPageTpMeasurement, "tabPageTpMeasurement");
            this.tabPageTpMeasurement.Name = "tabPageTpMeasurement";
            // 
            // buttonTpMeasurementAutoDetect
            // 
            resources.ApplyResources(this.buttonTpMeasurementAutoDetect, "buttonTpMeasurementAutoDetect");
            this.buttonTpMeasurementAutoDetect.Name = "buttonTpMeasurementAutoDetect";
            this.buttonTpMeasurementAutoDetect.UseVisualStyleBackColor = true;
            this.buttonTpMeasurementAutoDetect.Click += new System.EventHandler(this.btnTpMeasurement);
            // 
            // tabPageNoiseDetection
            // 
            this.tabPageNoiseDetection.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageNoiseDetection.Controls.Add(this.groupBoxNoiseDetectionManuallySet);
            this.tabPageNoiseDetection.Controls.Add(this.groupBoxNoiseDetectionAutomaticallyDetect);
            resources.ApplyResources(this.tabPageNoiseDetection, "tabPageNoiseDetection");
            this.tabPageNoiseDetection.Name = "tabPageNoiseDetection";
            // 
            // groupBoxNoiseDetectionManuallySet
            // 
            this.groupBoxNoiseDetectionManuallySet.Controls.Add(this.labelNoiseDetectionNoiseThresholdValue);
            this.groupBoxNoiseDetectionManuallySet.Controls.Add(this.buttonNoiseThresholdSet);
            this.groupBoxNoiseDetectionManuallySet.Controls.Add(this.labelNoiseDetectionNoiseThresholdMax);
            this.groupBoxNoiseDetectionManuallySet.Controls.Add(this.labelNoiseDetectionNoiseThresholdMin);
            this.groupBoxNoiseDetectionManuallySet.Controls.Add(this.trackBarNoiseDetectionNoiseThreshold);
            this.groupBoxNoiseDetectionManuallySet.Controls.Add(this.labelNoiseDetectionNoiseThreshold);
            resources.ApplyResources(this.groupBoxNoiseDetectionManuallySet, "groupBoxNoiseDetectionManuallySet");
            this.groupBoxNoiseDetectionManuallySet.Name = "groupBoxNoiseDetectionManuallySet";
            this.groupBoxNoiseDetectionManuallySet.TabStop = false;
            // 
            // labelNoiseDetectionNoiseThresholdValue
            // 
            resources.ApplyResources(this.labelNoiseDetectionNoiseThresholdValue, "labelNoiseDetectionNoiseThresholdValue");
            this.labelNoiseDetectionNoiseThresholdValue.Name = "labelNoiseDetectionNoiseThresholdValue";
            // 
            // buttonNoiseThresholdSet
            // 
            resources.ApplyResources(this.buttonNoiseThresholdSet, "buttonNoiseThresholdSet");
            this.buttonNoiseThresholdSet.Name = "buttonNoiseThresholdSet";
            this.buttonNoiseThresholdSet.UseVisualStyleBackColor = true;
            this.buttonNoiseThresholdSet.Click += new System.EventHandler(this.btnSetNoiseThreshold);
            // 
            // labelNoiseDetectionNoiseThresholdMax
            // 
            resources.ApplyResources(this.labelNoiseDetectionNoiseThresholdMax, "labelNoiseDetectionNoiseThresholdMax");
            this.labelNoiseDetectionNoiseThresholdMax.Name = "labelNoiseDetectionNoiseThresholdMax";
            // 
            // labelNoiseDetectionNoiseThresholdMin
            // 
            resources.ApplyResources(this.labelNoiseDetectionNoiseThresholdMin, "labelNoiseDetectionNoiseThresholdMin");
            this.labelNoiseDetectionNoiseThresholdMin.Name = "labelNoiseDetectionNoiseThresholdMin";
            // 
            // trackBarNoiseDetectionNoiseThreshold
            // 
            resources.ApplyResources(this.trackBarNoiseDetectionNoiseThreshold, "trackBarNoiseDetectionNoiseThreshold");
            this.trackBarNoiseDetectionNoiseThreshold.Maximum = 29;
            this.trackBarNoiseDetectionNoiseThreshold.Name = "trackBarNoiseDetectionNoiseThreshold";
            this.trackBarNoiseDetectionNoiseThreshold.Scroll += new System.EventHandler(this.TrackBarNoiseDetectionNoiseThreshold_Scroll);
            // 
            // labelNoiseDetectionNoiseThreshold
            // 
            resources.ApplyResources(this.labelNoiseDetectionNoiseThreshold, "labelNoiseDetectionNoiseThreshold");
            this.labelNoiseDetectionNoiseThreshold.Name = "labelNoiseDetectionNoiseThreshold";
            // 
            // groupBoxNoiseDetectionAutomaticallyDetect
            // 
            this.groupBoxNoiseDetectionAutomaticallyDetect.Controls.Add(this.label_OneShotFirst);
            this.groupBoxNoiseDetectionAutomaticallyDetect.Controls.Add(this.checkBoxLinkTPMeas);
            this.groupBoxNoiseDetectionAutomaticallyDetect.Controls.Add(this.labelNoiseDetectionOperationTip);
            this.groupBoxNoiseDetectionAutomaticallyDetect.Controls.Add(this.buttonNoiseDetectionDetect);
            resources.ApplyResources(this.groupBoxNoiseDetectionAutomaticallyDetect, "groupBoxNoiseDetectionAutomaticallyDetect");
            this.groupBoxNoiseDetectionAutomaticallyDetect.Name = "groupBoxNoiseDetectionAutomaticallyDetect";
            this.groupBoxNoiseDetectionAutomaticallyDetect.TabStop = false;
            // 
            // label_OneShotFirst
            // 
            resources.ApplyResources(this.label_OneShotFirst, "label_OneShotFirst");
            this.label_OneShotFirst.ForeColor = System.Drawing.Color.Red;
            this.label_OneShotFirst.Name = "label_OneShotFirst";
            // 
            // checkBoxLinkTPMeas
            // 
            resources.ApplyResources(this.checkBoxLinkTPMeas, "checkBoxLinkTPMeas");
            this.checkBoxLinkTPMeas.Checked = true;
            this.checkBoxLinkTPMeas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLinkTPMeas.Name = "checkBoxLinkTPMeas";
            this.checkBoxLinkTPMeas.UseVisualStyleBackColor = true;
            // 
            // labelNoiseDetectionOperationTip
            // 
            resources.ApplyResources(this.labelNoiseDetectionOperationTip, "labelNoiseDetectionOperationTip");
            this.labelNoiseDetectionOperationTip.ForeColor = System.Drawing.Color.Red;
            this.labelNoiseDetectionOperationTip.Name = "labelNoiseDetectionOperationTip";
            // 
            // buttonNoiseDetectionDetect
            // 
            resources.ApplyResources(this.buttonNoiseDetectionDetect, "buttonNoiseDetectionDetect");
            this.buttonNoiseDetectionDetect.Name = "buttonNoiseDetectionDetect";
            this.buttonNoiseDetectionDetect.UseVisualStyleBackColor = true;
            this.buttonNoiseDetectionDetect.Click += new System.EventHandler(this.btnNoiseDetection);
            // 
            // tabPageOpenShortCheck
            // 
            this.tabPageOpenShortCheck.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageOpenShortCheck.Controls.Add(this.buttonOpenShortCheckDetect);
            resources.ApplyResources(this.tabPageOpenShortCheck, "tabPageOpenShortCheck");
            this.tabPageOpenShortCheck.Name = "tabPageOpenShortCheck";
            // 
            // buttonOpenShortCheckDetect
            // 
            resources.ApplyResources(this.buttonOpenShortCheckDetect, "buttonOpenShortCheckDetect");
            this.buttonOpenShortCheckDetect.Name = "buttonOpenShortCheckDetect";
            this.buttonOpenShortCheckDetect.UseVisualStyleBackColor = true;
            this.buttonOpenShortCheckDetect.Click += new System.EventHandler(this.btnOpenShortCheckDetect);
            // 
            // tabPageDrawing
            // 
            this.tabPageDrawing.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDrawing.Controls.Add(this.buttonDrawingDraw);
            resources.ApplyResources(this.tabPageDrawing, "tabPageDrawing");
            this.tabPageDrawing.Name = "tabPageDrawing";
            // 
            // buttonDrawingDraw
            // 
            resources.ApplyResources(this.buttonDrawingDraw, "buttonDrawingDraw");
            this.buttonDrawingDraw.Name = "buttonDrawingDraw";
            this.buttonDrawingDraw.UseVisualStyleBackColor = true;
            this.buttonDrawingDraw.Click += new System.EventHandler(this.btnDrawing);
            // 
            // tabPagePalmRejection
            // 
            this.tabPagePalmRejection.BackColor = System.Drawing.SystemColors.Control;
            this.tabPagePalmRejection.Controls.Add(this.checkBoxPalmRejectionEnable);
            this.tabPagePalmRejection.Controls.Add(this.groupBoxPalmRejectionManuallySet);
            this.tabPagePalmRejection.Controls.Add(this.buttonPalmRejectionSet);
            resources.ApplyResources(this.tabPagePalmRejection, "tabPagePalmRejection");
            this.tabPagePalmRejection.Name = "tabPagePalmRejection";
            // 
            // checkBoxPalmRejectionEnable
            // 
            resources.ApplyResources(this.checkBoxPalmRejectionEnable, "checkBoxPalmRejectionEnable");
            this.checkBoxPalmRejectionEnable.Name = "checkBoxPalmRejectionEnable";
            this.checkBoxPalmRejectionEnable.UseVisualStyleBackColor = true;
            this.checkBoxPalmRejectionEnable.CheckedChanged += new System.EventHandler(this.CheckBoxPalmRejectionEnabled);
            // 
            // groupBoxPalmRejectionManuallySet
            // 
            this.groupBoxPalmRejectionManuallySet.Controls.Add(this.labelPalmRejectionPalmDilationValue);
            this.groupBoxPalmRejectionManuallySet.Controls.Add(this.labelPalmRejectionPalmDilationMax);
            this.groupBoxPalmRejectionManuallySet.Controls.Add(this.labelPalmRejectionPalmDilationMin);
            this.groupBoxPalmRejectionManuallySet.Controls.Add(this.labelPalmRejectionPalmDilation);
            this.groupBoxPalmRejectionManuallySet.Controls.Add(this.trackBarPalmDilation);
            this.groupBoxPalmRejectionManuallySet.Controls.Add(this.labelPalmRejectionPalmValue);
            this.groupBoxPalmRejectionManuallySet.Controls.Add(this.labelPalmRejectionPalmMax);
            this.groupBoxPalmRejectionManuallySet.Controls.Add(this.labelPalmRejectionPalmMin);
            this.groupBoxPalmRejectionManuallySet.Controls.Add(this.labelPalmRejectionPalm);
            this.groupBoxPalmRejectionManuallySet.Controls.Add(this.trackBarPalm);
            resources.ApplyResources(this.groupBoxPalmRejectionManuallySet, "groupBoxPalmRejectionManuallySet");
            this.groupBoxPalmRejectionManuallySet.Name = "groupBoxPalmRejectionManuallySet";
            this.groupBoxPalmRejectionManuallySet.TabStop = false;
            // 
            // labelPalmRejectionPalmDilationValue
            // 
            resources.ApplyResources(this.labelPalmRejectionPalmDilationValue, "labelPalmRejectionPalmDilationValue");
            this.labelPalmRejectionPalmDilationValue.Name = "labelPalmRejectionPalmDilationValue";
            // 
            // labelPalmRejectionPalmDilationMax
            // 
            resources.ApplyResources(this.labelPalmRejectionPalmDilationMax, "labelPalmRejectionPalmDilationMax");
            this.labelPalmRejectionPalmDilationMax.Name = "labelPalmRejectionPalmDilationMax";
            // 
            // labelPalmRejectionPalmDilationMin
            // 
            resources.ApplyResources(this.labelPalmRejectionPalmDilationMin, "labelPalmRejectionPalmDilationMin");
            this.labelPalmRejectionPalmDilationMin.Name = "labelPalmRejectionPalmDilationMin";
            // 
            // labelPalmRejectionPalmDilation
            // 
            resources.ApplyResources(this.labelPalmRejectionPalmDilation, "labelPalmRejectionPalmDilation");
            this.labelPalmRejectionPalmDilation.Name = "labelPalmRejectionPalmDilation";
            // 
            // trackBarPalmDilation
            // 
            resources.ApplyResources(this.trackBarPalmDilation, "trackBarPalmDilation");
            this.trackBarPalmDilation.Maximum = 30;
            this.trackBarPalmDilation.Minimum = 20;
            this.trackBarPalmDilation.Name = "trackBarPalmDilation";
            this.trackBarPalmDilation.Value = 20;
            this.trackBarPalmDilation.Scroll += new System.EventHandler(this.TrackBarPalmDilation_Scroll);
            // 
            // labelPalmRejectionPalmValue
            // 
            resources.ApplyResources(this.labelPalmRejectionPalmValue, "labelPalmRejectionPalmValue");
            this.labelPalmRejectionPalmValue.Name = "labelPalmRejectionPalmValue";
            // 
            // labelPalmRejectionPalmMax
            // 
            resources.ApplyResources(this.labelPalmRejectionPalmMax, "labelPalmRejectionPalmMax");
            this.labelPalmRejectionPalmMax.Name = "labelPalmRejectionPalmMax";
            // 
            // labelPalmRejectionPalmMin
            // 
            resources.ApplyResources(this.labelPalmRejectionPalmMin, "labelPalmRejectionPalmMin");
            this.labelPalmRejectionPalmMin.Name = "labelPalmRejectionPalmMin";
            // 
            // labelPalmRejectionPalm
            // 
            resources.ApplyResources(this.labelPalmRejectionPalm, "labelPalmRejectionPalm");
            this.labelPalmRejectionPalm.Name = "labelPalmRejectionPalm";
            // 
            // trackBarPalm
            // 
            resources.ApplyResources(this.trackBarPalm, "trackBarPalm");
            this.trackBarPalm.Maximum = 30;
            this.trackBarPalm.Minimum = 20;
            this.trackBarPalm.Name = "trackBarPalm";
            this.trackBarPalm.Value = 20;
            this.trackBarPalm.Scroll += new System.EventHandler(this.TrackBarPalm_Scroll);
            // 
            // buttonPalmRejectionSet
            // 
            resources.ApplyResources(this.buttonPalmRejectionSet, "buttonPalmRejectionSet");
            this.buttonPalmRejectionSet.Name = "buttonPalmRejectionSet";
            this.buttonPalmRejectionSet.UseVisualStyleBackColor = true;
            this.buttonPalmRejectionSet.Click += new System.EventHandler(this.btnPalmRejection);
            // 
            // tabPageWaterRejection
            // 
            this.tabPageWaterRejection.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageWaterRejection.Controls.Add(this.buttonWaterRejectionSet);
            this.tabPageWaterRejection.Controls.Add(this.checkBoxWaterRejectionEnable);
            this.tabPageWaterRejection.Controls.Add(this.groupBoxWaterRejectionManuallySet);
            resources.ApplyResources(this.tabPageWaterRejection, "tabPageWaterRejection");
            this.tabPageWaterRejection.Name = "tabPageWaterRejection";
            // 
            // buttonWaterRejectionSet
            // 
            resources.ApplyResources(this.buttonWaterRejectionSet, "buttonWaterRejectionSet");
            this.buttonWaterRejectionSet.Name = "buttonWaterRejectionSet";
            this.buttonWaterRejectionSet.UseVisualStyleBackColor = true;
            this.buttonWaterRejectionSet.Click += new System.EventHandler(this.btnWaterRejection);
            // 
            // checkBoxWaterRejectionEnable
            // 
            resources.ApplyResources(this.checkBoxWaterRejectionEnable, "checkBoxWaterRejectionEnable");
            this.checkBoxWaterRejectionEnable.Name = "checkBoxWaterRejectionEnable";
            this.checkBoxWaterRejectionEnable.UseVisualStyleBackColor = true;
            this.checkBoxWaterRejectionEnable.CheckedChanged += new System.EventHandler(this.CheckBoxWaterRejectionEnabled);
            // 
            // groupBoxWaterRejectionManuallySet
            // 
            this.groupBoxWaterRejectionManuallySet.Controls.Add(this.labelWaterRejectionWaterDilationValue);
            this.groupBoxWaterRejectionManuallySet.Controls.Add(this.labelWaterRejectionWaterDilationMax);
            this.groupBoxWaterRejectionManuallySet.Controls.Add(this.labelWaterRejectionWaterDilationMin);
            this.groupBoxWaterRejectionManuallySet.Controls.Add(this.trackBarWaterRejectionDilation);
            this.groupBoxWaterRejectionManuallySet.Controls.Add(this.labelWaterRejectionWaterDilation);
            this.groupBoxWaterRejectionManuallySet.Controls.Add(this.labelWaterRejectionWaterAreaValue);
            this.groupBoxWaterRejectionManuallySet.Controls.Add(this.labelWaterRejectionWaterThresholdValue);
            this.groupBoxWaterRejectionManuallySet.Controls.Add(this.labelWaterRejectionWaterAreaMax);
            this.groupBoxWaterRejectionManuallySet.Controls.Add(this.labelWaterRejectionWaterAreaMin);
            this.groupBoxWaterRejectionManuallySet.Controls.Add(this.labelWaterRejectionWaterThresholdMax);
            this.groupBoxWaterRejectionManuallySet.Controls.Add(this.labelWaterRejectionWaterThresholdMin);
            this.groupBoxWaterRejectionManuallySet.Controls.Add(this.trackBarWaterRejectionArea);
            this.groupBoxWaterRejectionManuallySet.Controls.Add(this.trackBarWaterRejectionThreshold);
            this.groupBoxWaterRejectionManuallySet.Controls.Add(this.labelWaterRejectionWaterArea);
            this.groupBoxWaterRejectionManuallySet.Controls.Add(this.labelWaterRejectionWaterThreshold);
            resources.ApplyResources(this.groupBoxWaterRejectionManuallySet, "groupBoxWaterRejectionManuallySet");
            this.groupBoxWaterRejectionManuallySet.Name = "groupBoxWaterRejectionManuallySet";
            this.groupBoxWaterRejectionManuallySet.TabStop = false;
            // 
            // labelWaterRejectionWaterDilationValue
            // 
            resources.ApplyResources(this.labelWaterRejectionWaterDilationValue, "labelWaterRejectionWaterDilationValue");
            this.labelWaterRejectionWaterDilationValue.Name = "labelWaterRejectionWaterDilationValue";
            // 
            // labelWaterRejectionWaterDilationMax
            // 
            resources.ApplyResources(this.labelWaterRejectionWaterDilationMax, "labelWaterRejectionWaterDilationMax");
            this.labelWaterRejectionWaterDilationMax.Name = "labelWaterRejectionWaterDilationMax";
            // 
            // labelWaterRejectionWaterDilationMin
            // 
            resources.ApplyResources(this.labelWaterRejectionWaterDilationMin, "labelWaterRejectionWaterDilationMin");
            this.labelWaterRejectionWaterDilationMin.Name = "labelWaterRejectionWaterDilationMin";
            // 
            // trackBarWaterRejectionDilation
            // 
            resources.ApplyResources(this.trackBarWaterRejectionDilation, "trackBarWaterRejectionDilation");
            this.trackBarWaterRejectionDilation.Name = "trackBarWaterRejectionDilation";
            this.trackBarWaterRejectionDilation.Scroll += new System.EventHandler(this.TrackBarAdvancedSettingChannelWaterRejectionDilation_Scroll);
            // 
            // labelWaterRejectionWaterDilation
            // 
            resources.ApplyResources(this.labelWaterRejectionWaterDilation, "labelWaterRejectionWaterDilation");
            this.labelWaterRejectionWaterDilation.Name = "labelWaterRejectionWaterDilation";
            // 
            // labelWaterRejectionWaterAreaValue
            // 
            resources.ApplyResources(this.labelWaterRejectionWaterAreaValue, "labelWaterRejectionWaterAreaValue");
            this.labelWaterRejectionWaterAreaValue.Name = "labelWaterRejectionWaterAreaValue";
            // 
            // labelWaterRejectionWaterThresholdValue
            // 
            resources.ApplyResources(this.labelWaterRejectionWaterThresholdValue, "labelWaterRejectionWaterThresholdValue");
            this.labelWaterRejectionWaterThresholdValue.Name = "labelWaterRejectionWaterThresholdValue";
            // 
            // labelWaterRejectionWaterAreaMax
            // 
            resources.ApplyResources(this.labelWaterRejectionWaterAreaMax, "labelWaterRejectionWaterAreaMax");
            this.labelWaterRejectionWaterAreaMax.Name = "labelWaterRejectionWaterAreaMax";
            // 
            // labelWaterRejectionWaterAreaMin
            // 
            resources.ApplyResources(this.labelWaterRejectionWaterAreaMin, "labelWaterRejectionWaterAreaMin");
            this.labelWaterRejectionWaterAreaMin.Name = "labelWaterRejectionWaterAreaMin";
            // 
            // labelWaterRejectionWaterThresholdMax
            // 
            resources.ApplyResources(this.labelWaterRejectionWaterThresholdMax, "labelWaterRejectionWaterThresholdMax");
            this.labelWaterRejectionWaterThresholdMax.Name = "labelWaterRejectionWaterThresholdMax";
            // 
            // labelWaterRejectionWaterThresholdMin
            // 
            resources.ApplyResources(this.labelWaterRejectionWaterThresholdMin, "labelWaterRejectionWaterThresholdMin");
            this.labelWaterRejectionWaterThresholdMin.Name = "labelWaterRejectionWaterThresholdMin";
            // 
            // trackBarWaterRejectionArea
            // 
            resources.ApplyResources(this.trackBarWaterRejectionArea, "trackBarWaterRejectionArea");
            this.trackBarWaterRejectionArea.Name = "trackBarWaterRejectionArea";
            this.trackBarWaterRejectionArea.Scroll += new System.EventHandler(this.TrackBarAdvancedSettingChannelWaterRejectionArea_Scroll);
            // 
            // trackBarWaterRejectionThreshold
            // 
            resources.ApplyResources(this.trackBarWaterRejectionThreshold, "trackBarWaterRejectionThreshold");
            this.trackBarWaterRejectionThreshold.Name = "trackBarWaterRejectionThreshold";
            this.trackBarWaterRejectionThreshold.Scroll += new System.EventHandler(this.TrackBarAdvancedSettingChannelWaterRejectionGrayLevelThreshold_Scroll);
            // 
            // labelWaterRejectionWaterArea
            // 
            resources.ApplyResources(this.labelWaterRejectionWaterArea, "labelWaterRejectionWaterArea");
            this.labelWaterRejectionWaterArea.Name = "labelWaterRejectionWaterArea";
            // 
            // labelWaterRejectionWaterThreshold
            // 
            resources.ApplyResources(this.labelWaterRejectionWaterThreshold, "labelWaterRejectionWaterThreshold");
            this.labelWaterRejectionWaterThreshold.Name = "labelWaterRejectionWaterThreshold";
            // 
            // tabPageOutputConfigurationFiles
            // 
            this.tabPageOutputConfigurationFiles.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageOutputConfigurationFiles.Controls.Add(this.groupBoxExportFiles);
            resources.ApplyResources(this.tabPageOutputConfigurationFiles, "tabPageOutputConfigurationFiles");
            this.tabPageOutputConfigurationFiles.Name = "tabPageOutputConfigurationFiles";
            // 
            // groupBoxExportFiles
            // 
            this.groupBoxExportFiles.Controls.Add(this.buttonBrowseMpToolConfigurationFilePath);
            this.groupBoxExportFiles.Controls.Add(this.textBoxExportMpToolConfigurationFilePath);
            this.groupBoxExportFiles.Controls.Add(this.labelExportMpToolConfigurationFilePath);
            this.groupBoxExportFiles.Controls.Add(this.buttonExportConfigurationFiles);
            resources.ApplyResources(this.groupBoxExportFiles, "groupBoxExportFiles");
            this.groupBoxExportFiles.Name = "groupBoxExportFiles";
            this.groupBoxExportFiles.TabStop = false;
            // 
            // buttonBrowseMpToolConfigurationFilePath
            // 
            resources.ApplyResources(this.buttonBrowseMpToolConfigurationFilePath, "buttonBrowseMpToolConfigurationFilePath");
            this.buttonBrowseMpToolConfigurationFilePath.Name = "buttonBrowseMpToolConfigurationFilePath";
            this.buttonBrowseMpToolConfigurationFilePath.UseVisualStyleBackColor = true;
            this.buttonBrowseMpToolConfigurationFilePath.Click += new System.EventHandler(this.btnBrowserMpToolConfigurationFilePath);
            // 
            // textBoxExportMpToolConfigurationFilePath
            // 
            this.textBoxExportMpToolConfigurationFilePath.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBoxExportMpToolConfigurationFilePath, "textBoxExportMpToolConfigurationFilePath");
            this.textBoxExportMpToolConfigurationFilePath.Name = "textBoxExportMpToolConfigurationFilePath";
            this.textBoxExportMpToolConfigurationFilePath.ReadOnly = true;
            // 
            // labelExportMpToolConfigurationFilePath
            // 
            resources.ApplyResources(this.labelExportMpToolConfigurationFilePath, "labelExportMpToolConfigurationFilePath");
            this.labelExportMpToolConfigurationFilePath.Name = "labelExportMpToolConfigurationFilePath";
            // 
            // buttonExportConfigurationFiles
            // 
            resources.ApplyResources(this.buttonExportConfigurationFiles, "buttonExportConfigurationFiles");
            this.buttonExportConfigurationFiles.Name = "buttonExportConfigurationFiles";
            this.buttonExportConfigurationFiles.UseVisualStyleBackColor = true;
            this.buttonExportConfigurationFiles.Click += new System.EventHandler(this.btnOutputFiles);
            // 
            // tabPageOneShotTuningSetting
            // 
            this.tabPageOneShotTuningSetting.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageOneShotTuningSetting.Controls.Add(this.tableLayoutPanelOneShotTuningSettingMain);
            resources.ApplyResources(this.tabPageOneShotTuningSetting, "tabPageOneShotTuningSetting");
            this.tabPageOneShotTuningSetting.Name = "tabPageOneShotTuningSetting";
            // 
            // tableLayoutPanelOneShotTuningSettingMain
            // 
            resources.ApplyResources(this.tableLayoutPanelOneShotTuningSettingMain, "tableLayoutPanelOneShotTuningSettingMain");
            this.tableLayoutPanelOneShotTuningSettingMain.Controls.Add(this.panelIniFileOption, 1, 2);
            this.tableLayoutPanelOneShotTuningSettingMain.Controls.Add(this.panelOption, 1, 1);
            this.tableLayoutPanelOneShotTuningSettingMain.Name = "tableLayoutPanelOneShotTuningSettingMain";
            // 
            // panelIniFileOption
            // 
            this.panelIniFileOption.Controls.Add(this.buttonLoadIni);
            this.panelIniFileOption.Controls.Add(this.buttonSaveIni);
            resources.ApplyResources(this.panelIniFileOption, "panelIniFileOption");
            this.panelIniFileOption.Name = "panelIniFileOption";
            // 
            // buttonLoadIni
            // 
            resources.ApplyResources(this.buttonLoadIni, "buttonLoadIni");
            this.buttonLoadIni.Name = "buttonLoadIni";
            this.buttonLoadIni.UseVisualStyleBackColor = true;
            this.buttonLoadIni.Click += new System.EventHandler(this.btnLoadINI);
            // 
            // buttonSaveIni
            // 
            resources.ApplyResources(this.buttonSaveIni, "buttonSaveIni");
            this.buttonSaveIni.Name = "buttonSaveIni";
            this.buttonSaveIni.UseVisualStyleBackColor = true;
            this.buttonSaveIni.Click += new System.EventHandler(this.btnSaveINI);
            // 
            // panelOption
            // 
            resources.ApplyResources(this.panelOption, "panelOption");
            this.panelOption.Controls.Add(this.panelTuningItem);
            this.panelOption.Name = "panelOption";
            // 
            // panelTuningItem
            // 
            resources.ApplyResources(this.panelTuningItem, "panelTuningItem");
            this.panelTuningItem.Controls.Add(this.userControlOneShotTuningSetting);
            this.panelTuningItem.Name = "panelTuningItem";
            // 
            // userControlOneShotTuningSetting
            // 
            resources.ApplyResources(this.userControlOneShotTuningSetting, "userControlOneShotTuningSetting");
            this.userControlOneShotTuningSetting.Name = "userControlOneShotTuningSetting";
            // 
            // tabPageUpdateWif
            // 
            this.tabPageUpdateWif.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageUpdateWif.Controls.Add(this.buttonUpdateWifProgram);
            this.tabPageUpdateWif.Controls.Add(this.buttonBrowseWifFilePath);
            this.tabPageUpdateWif.Controls.Add(this.textBoxUpdateWifFilePath);
            this.tabPageUpdateWif.Controls.Add(this.labelUpdateWifFilePath);
            resources.ApplyResources(this.tabPageUpdateWif, "tabPageUpdateWif");
            this.tabPageUpdateWif.Name = "tabPageUpdateWif";
            // 
            // buttonUpdateWifProgram
            // 
            resources.ApplyResources(this.buttonUpdateWifProgram, "buttonUpdateWifProgram");
            this.buttonUpdateWifProgram.Name = "buttonUpdateWifProgram";
            this.buttonUpdateWifProgram.UseVisualStyleBackColor = true;
            this.buttonUpdateWifProgram.Click += new System.EventHandler(this.BtnLoadWifFile);
            // 
            // buttonBrowseWifFilePath
            // 
            resources.ApplyResources(this.buttonBrowseWifFilePath, "buttonBrowseWifFilePath");
            this.buttonBrowseWifFilePath.Name = "buttonBrowseWifFilePath";
            this.buttonBrowseWifFilePath.UseVisualStyleBackColor = true;
            this.buttonBrowseWifFilePath.Click += new System.EventHandler(this.BtnBrowserWifFilePath);
            // 
            // textBoxUpdateWifFilePath
            // 
            this.textBoxUpdateWifFilePath.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBoxUpdateWifFilePath, "textBoxUpdateWifFilePath");
            this.textBoxUpdateWifFilePath.Name = "textBoxUpdateWifFilePath";
            this.textBoxUpdateWifFilePath.ReadOnly = true;
            // 
            // labelUpdateWifFilePath
            // 
            resources.ApplyResources(this.labelUpdateWifFilePath, "labelUpdateWifFilePath");
            this.labelUpdateWifFilePath.Name = "labelUpdateWifFilePath";
            // 
            // tableLayoutPanelAdvancedSettingMain
            // 
            resources.ApplyResources(this.tableLayoutPanelAdvancedSettingMain, "tableLayoutPanelAdvancedSettingMain");
            this.tableLayoutPanelAdvancedSettingMain.Controls.Add(this.tabControlAdvancedSettingMain, 0, 0);
            this.tableLayoutPanelAdvancedSettingMain.Controls.Add(this.panelStoreParameter, 0, 1);
            this.tableLayoutPanelAdvancedSettingMain.Name = "tableLayoutPanelAdvancedSettingMain";
            // 
            // panelStoreParameter
            // 
            this.panelStoreParameter.Controls.Add(this.buttonStoreParameter);
            resources.ApplyResources(this.panelStoreParameter, "panelStoreParameter");
            this.panelStoreParameter.Name = "panelStoreParameter";
            // 
            // buttonStoreParameter
            // 
            resources.ApplyResources(this.buttonStoreParameter, "buttonStoreParameter");
            this.buttonStoreParameter.Name = "buttonStoreParameter";
            this.buttonStoreParameter.UseVisualStyleBackColor = true;
            this.buttonStoreParameter.Click += new System.EventHandler(this.btnStoreParameter);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FormAdvancedSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelAdvancedSettingMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAdvancedSetting";
            this.Load += new System.EventHandler(this.FormAdvancedSetting_Load);
            this.tabControlAdvancedSettingMain.ResumeLayout(false);
            this.tabPageDeviceInfo.ResumeLayout(false);
            this.groupBoxDeviceInfo.ResumeLayout(false);
            this.groupBoxDeviceInfo.PerformLayout();
            this.tabPageGeneralSetting.ResumeLayout(false);
            this.groupBoxGeneralSettingSupportFingers.ResumeLayout(false);
            this.groupBoxGeneralSettingSupportFingers.PerformLayout();
            this.tabPageChannelTuning.ResumeLayout(false);
            this.groupBoxChannelTuningManuallySet.ResumeLayout(false);
            this.groupBoxChannelTuningManuallySet.PerformLayout();
            this.tabPageTpMeasurement.ResumeLayout(false);
            this.tabPageNoiseDetection.ResumeLayout(false);
            this.groupBoxNoiseDetectionManuallySet.ResumeLayout(false);
            this.groupBoxNoiseDetectionManuallySet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarNoiseDetectionNoiseThreshold)).EndInit();
            this.groupBoxNoiseDetectionAutomaticallyDetect.ResumeLayout(false);
            this.groupBoxNoiseDetectionAutomaticallyDetect.PerformLayout();
            this.tabPageOpenShortCheck.ResumeLayout(false);
            this.tabPageDrawing.ResumeLayout(false);
            this.tabPagePalmRejection.ResumeLayout(false);
            this.tabPagePalmRejection.PerformLayout();
            this.groupBoxPalmRejectionManuallySet.ResumeLayout(false);
            this.groupBoxPalmRejectionManuallySet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPalmDilation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPalm)).EndInit();
            this.tabPageWaterRejection.ResumeLayout(false);
            this.tabPageWaterRejection.PerformLayout();
            this.groupBoxWaterRejectionManuallySet.ResumeLayout(false);
            this.groupBoxWaterRejectionManuallySet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarWaterRejectionDilation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarWaterRejectionArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarWaterRejectionThreshold)).EndInit();
            this.tabPageOutputConfigurationFiles.ResumeLayout(false);
            this.groupBoxExportFiles.ResumeLayout(false);
            this.groupBoxExportFiles.PerformLayout();
            this.tabPageOneShotTuningSetting.ResumeLayout(false);
            this.tableLayoutPanelOneShotTuningSettingMain.ResumeLayout(false);
            this.panelIniFileOption.ResumeLayout(false);
            this.panelOption.ResumeLayout(false);
            this.panelTuningItem.ResumeLayout(false);
            this.tabPageUpdateWif.ResumeLayout(false);
            this.tabPageUpdateWif.PerformLayout();
            this.tableLayoutPanelAdvancedSettingMain.ResumeLayout(false);
            this.panelStoreParameter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
