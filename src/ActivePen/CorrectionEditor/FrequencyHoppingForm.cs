/*
 * Builds and writes the frequency hopping table for one connected device. The constructor reads
 * the hopping set count, the edge mode and the burst type from the device parameters, then fills
 * the six per-group controls and sets the three combos from those values. Generate Table runs a
 * TimingConfig calculation for each group in use and shows the result in that group's control, and
 * Table Lookup fills four groups from a dialog and then regenerates. Set to Configuration Table
 * writes the count and the enabled groups back, rebuilds the image scan if the burst type changed,
 * and then raises ConfigChanged. GroupCount, the groups list and the two burst type fields are the
 * state these handlers share, and the constructor must fill groups before it sets the edge combo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using A;
using ActivePneAcquisition;
using App.Calibration;
using Data2;
using F;
using Measurements;

namespace ActivePen.CorrectionEditor
{
    /// <summary>
    /// Six tabs and six FrequencyHoppingInfoControl instances always exist. GroupCount decides how
    /// many of them are computed, enabled and written.
    /// </summary>
    class FrequencyHoppingForm : System.Windows.Forms.Form
    {
        #region member variable
        /// <summary>
        /// Every register read and write on this form goes through this connection. It is also
        /// handed to each group control and to the dialogs opened from the utility buttons.
        /// </summary>
        private DeviceConnection document;
        /// <summary>
        /// This list is null until partway through the constructor, which is why the edge handler
        /// checks for null. After construction it holds exactly six controls, in tab order.
        /// </summary>
        public List<FrequencyHoppingInfoControl> groups;
        /// <summary>
        /// This holds the number of groups in use, from 0 to 6, and mirrors the index of
        /// tableCountCombo. It bounds the loops in GenerateTable, SetToConfigurationTable and
        /// UpdateGroupTabs.
        /// </summary>
        private uint groupCount;
        /// <summary>
        /// burstTypeCombo_SelectedIndexChanged keeps this in step with the combo.
        /// SetToConfigurationTable compares it with originalBurstType.
        /// </summary>
        private BurstType burstType;
        /// <summary>
        /// This field is assigned only in the constructor. A write therefore always compares
        /// against the burst type read when the form was built, even after an earlier write.
        /// </summary>
        private BurstType originalBurstType;
        #endregion

        #region Auto Generate Code
        /// <summary>
        /// Dispose releases this container, and with it the errorProvider that was created on it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// ValidateRange sets or clears marks here for the transfer and reset time fields.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl_fh;
        private System.Windows.Forms.TabPage tab_group_0;
        private FrequencyHoppingInfoControl userControlFrequencyHoppingInfo1;
        private System.Windows.Forms.TabPage tab_group_1;
        private FrequencyHoppingInfoControl userControlFrequencyHoppingInfo2;
        private System.Windows.Forms.TabPage tab_group_2;
        private FrequencyHoppingInfoControl userControlFrequencyHoppingInfo3;
        private System.Windows.Forms.TabPage tab_group_3;
        private FrequencyHoppingInfoControl userControlFrequencyHoppingInfo4;
        private System.Windows.Forms.TabPage tab_group_4;
        private FrequencyHoppingInfoControl userControlFrequencyHoppingInfo5;
        private System.Windows.Forms.TabPage tab_group_5;
        private FrequencyHoppingInfoControl userControlFrequencyHoppingInfo6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label_ResetTimeMin;
        private System.Windows.Forms.Label label_Transfer;
        private System.Windows.Forms.TextBox textBox_Transfer;
        private System.Windows.Forms.Label label_unit_us_1;
        private System.Windows.Forms.TextBox textBox_ResetTimeMin;
        public System.Windows.Forms.ComboBox tableCountCombo;
        private System.Windows.Forms.Label label_NbOfTables;
        public System.Windows.Forms.ComboBox edgeCountCombo;
        private System.Windows.Forms.Label label_NbOfEdges;
        public System.Windows.Forms.ComboBox burstTypeCombo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_unit_us_2;
        private System.Windows.Forms.Button button_GenerateTable;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button_Set_to_Configuration_Table;
        private System.Windows.Forms.CheckBox checkBox_Set_Default_Frequency_Hopping_Parameer;
        private System.Windows.Forms.Button button4;
        #endregion
        #region interface
        /// <summary>
        /// This is a plain wrapper around document. Assigning a new device after construction does
        /// not reach the six group controls, because SetDevice is called only in the constructor.
        /// </summary>
        public DeviceConnection Document
        {
            get
            {
                return document;
            }
            set
            {
                document = value;
            }
        }

        /// <summary>
        /// Setting this directly neither moves tableCountCombo nor refreshes the tabs. Only the
        /// count handler keeps the two in step.
        /// </summary>
        public uint GroupCount
        {
            get
            {
                return groupCount;
            }
            set
            {
                groupCount = value;
            }
        }
        #endregion

        /// <summary>
        /// The steps run in a fixed order. First the controls are built, then the count combo is
        /// set while groups is still null. Next groups is filled, then the edge combo is set, the
        /// burst type is read, and finally every control is configured. The tab states are worked
        /// out later, in Form_Load.
        /// </summary>
        public FrequencyHoppingForm(DeviceConnection device)
        {
            Document = device;
            // This must run before any control is touched. It calls SetDevice(null), SetIndex(0)
            // and SetEdgeMode(1) on every group control, and the loop at the end of the
            // constructor overwrites all three.
            InitializeComponent();
            Icon = IconProvider.GetIcon();
            // The table count is read from the configuration, and that same number is used as the
            // combo index, because the items run "0" to "6".
            GroupCount = Convert.ToUInt32((Document.Parameters.Find("Hopping Set Number", false) as global::c.RegisterValue).GetValue());        // Read how many tables are needed in this project from configuration table
            // This fires tableCountCombo_SelectedIndexChanged before the groups list exists. The
            // edge combo is still at -1 here, so the handler skips UpdateGroupTabs, which would
            // need groups.
            tableCountCombo.SelectedIndex = Convert.ToInt32(GroupCount);

            // The list order must match the tab order. UpdateGroupTabs uses the same index for
            // groups[index] and TabPages[index].
            groups = new List<FrequencyHoppingInfoControl>();
            groups.Add(userControlFrequencyHoppingInfo1);                           // handle to used control should be there  
            groups.Add(userControlFrequencyHoppingInfo2);
            groups.Add(userControlFrequencyHoppingInfo3);
            groups.Add(userControlFrequencyHoppingInfo4);
            groups.Add(userControlFrequencyHoppingInfo5);
            groups.Add(userControlFrequencyHoppingInfo6);

            // Only the low nibble of TCON_DAQ_CONFIG is looked at. A value of 0x07 there means
            // five edges and anything else means four. For example, 0x0127 gives five edges and
            // 0x0125 gives four.
            uint daqConfig = Convert.ToUInt16((Document.Parameters.GetRegister("Touch Sensor", "TS", "TCON_DAQ_CONFIG", false) as global::c.RegisterValue).GetValue());
            // This fires edgeCountCombo_SelectedIndexChanged. It pushes the mode to all six
            // controls, and it only can because groups is already filled.
            edgeCountCombo.SelectedIndex = ((daqConfig & 0xF) == 0x07) ? Convert.ToInt32(EdgeMode.FiveEdges) : Convert.ToInt32(EdgeMode.FourEdges);


            // This instance is used only to compute the current burst type from the device.
            // GenerateTable builds its own instance for each group.
            TimingConfig timingConfig = new TimingConfig();
            // The value read at load is kept in originalBurstType, so SetToConfigurationTable
            // rebuilds the image scan only when the user picks a different burst type.
            burstType = originalBurstType = timingConfig.ComputeTouchLevel(Document);
            // If the computed type is none of the three, the combo keeps no selection.
            if (burstType == BurstType.GB)
            {
                burstTypeCombo.SelectedIndex = 0;
            }
            else if (burstType == BurstType.GB_MAP)
            {
                burstTypeCombo.SelectedIndex = 1;
            }
            else if (burstType == BurstType.GB2_MAP)
            {
                burstTypeCombo.SelectedIndex = 2;
            }

            // All six controls get their index, the device and the edge mode, however many groups
            // are in use. This lets a later rise in the table count show them already set up.
            for (int index = 0; index < 6; index++)
            {
                // This replaces the SetIndex(0) that the designer gave all six controls, so each
                // control's index matches its list position and its tab.
                groups[index].SetIndex(index);
                groups[index].SetDevice(Document);
                // The edge handler already pushed this value when the edge combo was set above.
                // This call repeats it together with the device.
                groups[index].SetEdgeMode(edgeCountCombo.SelectedIndex);
            }
        }
        #region button click
        // Update when what formation is selected
        private void tableCountCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is the count itself, from 0 to 6.
            GroupCount = (uint)tableCountCombo.SelectedIndex;
            // In the shown code, the index is -1 only during the constructor's first count
            // assignment. After that, the constructor always leaves the edge combo selected.
            if (-1 != edgeCountCombo.SelectedIndex)
            {
                UpdateGroupTabs(edgeCountCombo.SelectedIndex);
            }
        }

        // Update when format is selected
        private void edgeCountCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler does not call UpdateGroupTabs. A tab's "Invalid" label is therefore
            // refreshed only on the next count change or on load.
            if (groups != null)
            {
                for (int index = 0; index < groups.Count; index++)
                {
                    groups[index].SetEdgeMode(edgeCountCombo.SelectedIndex);
                }
            }
        }

        // Generate frequency hopping table
        private int GenerateTable()
        {
            int group;
            int status = 0;
            // This is only the out target for the TryParse checks. The values actually used are
            // converted again below.
            double number;
            // Only the first GroupCount groups are computed. A count of 0 leaves every control
            // unchanged and returns 0.
            for (group = 0; group < GroupCount; group++)
            {
                // A field this pass reads that holds no number stops the table with a message; the
                // conversions below would throw.
                if (!double.TryParse(textBox_Transfer.Text, out number) || !double.TryParse(textBox_ResetTimeMin.Text, out number)
                    || !double.TryParse(groups[group].textBoxClockInput.Text, out number) || !double.TryParse(groups[group].textBoxIntegrationInput.Text, out number))
                {
                    MessageBox.Show("Please enter a positive number.");
                    return -1;
                }
                double transfer = Convert.ToDouble(textBox_Transfer.Text.ToString());
                // Math.Round uses round-half-to-even by default. For example, 1234.5 becomes 1234
                // and 1235.5 becomes 1236.
                uint frequency = (uint)Math.Round(Convert.ToDouble(groups[group].textBoxClockInput.Text.ToString()), 0);
                double integration = Convert.ToDouble(groups[group].textBoxIntegrationInput.Text.ToString());
                // Each group gets its own calculator, built from its own clock and integration
                // values and the shared transfer time.
                TimingConfig timing = new TimingConfig(frequency, integration, transfer);
                TimingResult result;
                // The result starts zeroed before it is passed by ref. ShowTiming receives it only
                // when Calculate returns 0.
                result = default(TimingResult);
                // A return of 0 means success. Negative codes -1 to -7 map to the messages below,
                // and any other nonzero code shows the generic message.
                int error = timing.Calculate(CalculationMode.GAIN, edgeCountCombo.SelectedIndex, ref result, Convert.ToDouble(textBox_ResetTimeMin.Text));
                if (error == 0)
                {
                    // Only successful groups update their output fields.
                    groups[group].ShowTiming(result);
                }
                else
                {
                    string caption = "Configuration Error";
                    // The group number in the header is zero-based, the same as the tab text
                    // "Group n".
                    string header = "Group [" + group.ToString() + "]" + "\r\n";
                    switch (error)
                    {
                        case -1:
                            MessageBox.Show(header + "Integration time is too long.", caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -2:
                            MessageBox.Show(header + "Line time is not enough.", caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -3:
                            MessageBox.Show(header + "Transfer time is larger than integration time.", caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -4:
                            MessageBox.Show(header + "Total clock is not 128.", caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -5:
                            MessageBox.Show(header + "TDINIT larger than 7.", caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -6:
                            MessageBox.Show(header + "TRCSA larger than 31.", caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -7:
                            MessageBox.Show(header + "TXOE larger than 15.", caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        // This catches positive codes and any negative code below -7.
                        default:
                            MessageBox.Show(header + "Something wrong when get frequency hopping table.",
                                caption);
                            break;
                    }
                    // A failing group keeps its previous output fields. The loop goes on to the
                    // remaining groups, and the method returns -1 if any group failed.
                    status = -1;
                }

                // Every later group copies group 0's comboBoxCsa selection, and this runs whether
                // or not that group's calculation succeeded.
                if (group != 0)
                {
                    groups[group].comboBoxCsa.SelectedIndex = groups[0].comboBoxCsa.SelectedIndex;
                }

            }
            // The method returns 0 when every group succeeded or when the count is 0. It returns
            // -1 after a parse failure, which stops the loop early, or when any calculation
            // failed.
            return status;
        }

        /// <summary>
        /// The status is ignored here, because each failure has already shown its own message.
        /// </summary>
        private void button_GenerateTable_Click(object sender, EventArgs e)
        {
            GenerateTable();
        }

        // Write configuration to configuration table and re-initialize
        private void SetToConfigurationTable()
        {
            // With no device, nothing is written and ConfigChanged is not raised.
            if (Document != null)
            {
                // This receives SetRegister's out flag. The method never reads it afterwards.
                bool written;

                // The group count is written as the combo index string, which equals the count.
                Document.Parameters.SetRegister("FHopping", "FHopping", "Hopping Set Number", tableCountCombo.SelectedIndex.ToString(), out written);
                // Only enabled groups among the first GroupCount are written. The checkbox value
                // is passed on to each one.
                for (int group = 0; group < GroupCount; group++)
                {
                    if (groups[group].Enabled)
                    {
                        groups[group].WriteRegisters(checkBox_Set_Default_Frequency_Hopping_Parameer.Checked);
                    }
                }

                // The panel image scan is rebuilt only when the burst type differs from the one
                // read at load. The burst combo index is cast straight to PanelSide.
                if (burstType != originalBurstType)
                {
                    // The four logical panel bounds are read only when a rescan is needed, and
                    // they are passed to ImageScan together with the panel side.
                    int logX1 = (Document.Parameters.GetRegister("SelsaTia System", "Touch Panel", "LOG_X1", false) as IntSetting).GetValue();
                    int logXN = (Document.Parameters.GetRegister("SelsaTia System", "Touch Panel", "LOG_XN", false) as IntSetting).GetValue();

                    int logY1 = (Document.Parameters.GetRegister("SelsaTia System", "Touch Panel", "LOG_Y1", false) as IntSetting).GetValue();
                    int logYN = (Document.Parameters.GetRegister("SelsaTia System", "Touch Panel", "LOG_YN", false) as IntSetting).GetValue();

                    ImageScan scan = new ImageScan(Document, (PanelSide)burstTypeCombo.SelectedIndex, logX1, logXN, logY1, logYN);
                    // The scan must run before SetRegisters, which writes what the scan produced.
                    scan.Scan();
                    scan.SetRegisters();
                }

                // Listeners are told of the change only after all writes above are done.
                AppEvents.ConfigChanged.Invoke(this, new ConfigChangedArgs(Document));
            }
        }
        private void button_Set_to_Configuration_Table_Click(object sender, EventArgs e)
        {
            SetToConfigurationTable();
        }
        #endregion
        #region text changed
        /// <summary>
        /// The ValidateRange result is discarded and e.Cancel is never set. Focus still leaves a
        /// bad field, which is only marked by the error icon.
        /// </summary>
        private void textBox_Transfer_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateRange(textBox_Transfer, 0.5, 20, false);
        }
        /// <summary>
        /// The bounds are inclusive. With showMessage set, problems go to a message box and any
        /// existing ErrorProvider mark is left alone. Otherwise the ErrorProvider is set on failure
        /// and cleared on success. Returns false for text that is out of range or not a number.
        /// </summary>
        private bool ValidateRange(TextBox textBox, double min, double max, bool showMessage)
        {
            try
            {
                // Non-numeric text throws here and lands in the catch below. For the 0.5 to 20
                // range, "25" fails the range test, "abc" takes the catch, and "20" passes because
                // the bounds are inclusive.
                double value = Convert.ToDouble(textBox.Text);
                if (value > max || value < min)
                {
                    if (showMessage)
                    {
                        MessageBox.Show("Please enter a number between " + 
                            min.ToString() + " and " + max.ToString() + ".");
                    }
                    else
                    {
                        errorProvider.SetError(textBox, "Please enter a number between " + 
                            min.ToString() + " and " + max.ToString() + ".");
                    }
                    return false;
                }
            }
            catch
            {
                if (showMessage)
                {
                    MessageBox.Show("Please enter a positive number.");
                }
                else
                {
                    errorProvider.SetError(textBox, "Please enter a positive number.");
                }
                return false;
            }

            // Clearing the mark only on success means a field that has been fixed loses its
            // earlier error icon.
            if (showMessage == false)
            {
                errorProvider.SetError(textBox, string.Empty);
            }

            return true;
        }
        #endregion
        /// <summary>
        /// Every tab is first reset to disabled "not in use". Then only the first GroupCount tabs
        /// are enabled, or marked "Invalid" when their control rejects the edge mode.
        /// </summary>
        public void UpdateGroupTabs(int edgeMode)                                        // it also controls enabled or dis of frequency hopping table
        {
            int index;
            // The loop runs over all pages, not only the first GroupCount, so tabs left over from
            // a larger previous count go back to "not in use".
            for (index = 0; index < tabControl_fh.TabPages.Count; index++)
            {
                tabControl_fh.TabPages[index].Enabled = false;
                tabControl_fh.TabPages[index].Text = "not in use";
            }

            for (index = 0; index < GroupCount; index++)
            {
                // Each group control decides for itself whether its values suit the current edge
                // mode.
                if (groups[index].IsValid(edgeMode) == false)
                {
                    tabControl_fh.TabPages[index].Text = "Invalid";
                    tabControl_fh.TabPages[index].Enabled = false;
                }
                else
                {
                    tabControl_fh.TabPages[index].Enabled = true;
                    tabControl_fh.TabPages[index].Text = "Group " + index.ToString();
                }
            }

            // After changing XN, some value does not change
            if (GroupCount > 0)
            {
                // The shared transfer field is refilled from group 0's textBoxTransferTime and
                // checked against the 0.5 to 20 range.
                textBox_Transfer.Text = userControlFrequencyHoppingInfo1.textBoxTransferTime.Text;
                ValidateRange(textBox_Transfer, 0.5, 20, false);
            }
        }

        #region button click
        /// <summary>
        /// This is the first call to UpdateGroupTabs, because the constructor's count assignment
        /// skipped it. By now groups and the edge combo are both set.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            UpdateGroupTabs(edgeCountCombo.SelectedIndex);
        }

        /// <summary>
        /// This uses the same non-blocking check as the transfer field, with an inclusive range of
        /// 0 to 10.
        /// </summary>
        private void textBox_ResetTimeMin_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateRange(textBox_ResetTimeMin, 0, 10, false);
        }

        /// <summary>
        /// Defaults are loaded into group 0 only, and the shared transfer field then follows its
        /// textBoxTransferTime.
        /// </summary>
        private void button_LoadDefault_Click(object sender, EventArgs e)
        {
            // This overwrites only group 0. Groups 1 to 5 keep their current inputs.
            groups[0].LoadDefault();
            textBox_Transfer.Text = groups[0].textBoxTransferTime.Text;
        }

        private void button_TableLookup_Click(object sender, EventArgs e)
        {
            // The dialog's results are read inside the using block, before it is disposed. Nothing
            // changes if the user does not accept.
            using (TableLookupForm lookup = new TableLookupForm(Document))
            {
                lookup.ShowDialog();

                if (lookup.accepted == true)
                {
                    // This is the start value for the minimum. If every looked-up integration time
                    // is 100 or more, the transfer field ends up as 100.
                    double minIntegration = 100;

                    // This sets the count to 4, which fires the count handler and refreshes the
                    // tabs. Only groups 0 to 3 are filled from the lookup.
                    tableCountCombo.SelectedIndex = 4;                              // set the HT's ratio to 1:1:1:1:1
                    // Groups 4 and 5 keep their previous inputs, and GenerateTable skips them
                    // because the count is now 4.
                    for (int group = 0; group < 4; group++)
                    {
                        // selectedValues holds a frequency and integration pair for each of the
                        // four groups at indexes 0 to 7. The frequency is stored scaled by ten, so a
                        // stored 25 shows as 250.
                        groups[group].textBoxClockInput.Text = (lookup.selectedValues[group * 2] * 10).ToString();
                        groups[group].textBoxIntegrationInput.Text = (lookup.selectedValues[group * 2 + 1]).ToString();
                        // For example, looked-up integration times of 40, 30, 55 and 60 leave
                        // minIntegration at 30, and the transfer field is then set to 30.
                        if (lookup.selectedValues[group * 2 + 1] < minIntegration)
                        {
                            minIntegration = lookup.selectedValues[group * 2 + 1];
                        }
                    }

                    // selectedValues[8] equal to 5 selects index 1 (five edges), and any other
                    // value selects four edges.
                    edgeCountCombo.SelectedIndex = Convert.ToInt32(lookup.selectedValues[8] == 5);
                    // This write does not fire the Validating handler, so the new transfer value
                    // is not range-checked here.
                    textBox_Transfer.Text = minIntegration.ToString();

                    // selectedValues[9] equal to 2 picks "2 Burst" and 4 picks "4 Burst". Any other
                    // value leaves the burst combo as it was.
                    if (lookup.selectedValues[9] == 2)
                    {
                        // Setting the index fires the burst handler, so burstType follows it. The
                        // next write then compares that against the load-time value.
                        burstTypeCombo.SelectedIndex = 1;
                    }
                    else if (lookup.selectedValues[9] == 4)
                    {
                        burstTypeCombo.SelectedIndex = 2;
                    }

                    // The table is regenerated straight away from the looked-up values.
                    GenerateTable();
                }
            }

        }

        /// <summary>
        /// The combo index maps to the burst type in the same order as in the constructor. An index
        /// of -1 leaves burstType unchanged.
        /// </summary>
        private void burstTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The order GB, GB_MAP, GB2_MAP matches the items "1 Burst", "2 Burst" and "4 Burst".
            if (burstTypeCombo.SelectedIndex == 0)
            {
                burstType = BurstType.GB;
            }
            else if (burstTypeCombo.SelectedIndex == 1)
            {
                burstType = BurstType.GB_MAP;
            }
            else if (burstTypeCombo.SelectedIndex == 2)
            {
                burstType = BurstType.GB2_MAP;
            }
        }
        /// <summary>
        /// The form passes itself to the dialog and waits for it to close, and using disposes the
        /// dialog afterwards.
        /// </summary>
        private void button_ShowInformation_Click(object sender, EventArgs e)
        {
            using (ShowInformationForm information = new ShowInformationForm(Document, this))
            {
                information.ShowDialog();
            }
        }

        /// <summary>
        /// This opens the analysis dialog modally, with the device and this form, and disposes it
        /// on close.
        /// </summary>
        private void button_RawDataAnalysis_Click(object sender, EventArgs e)
        {
            using (RawDataAnalysisForm analysis = new RawDataAnalysisForm(Document, this))
            {
                analysis.ShowDialog();
            }
        }

        /// <summary>
        /// These values equal the edge combo indexes for "4" and "5", so the two convert to each
        /// other directly.
        /// </summary>
        private enum EdgeMode : int
        {
            /// <summary>
            /// This value is also cast to an int and used as the edge combo index in the
            /// constructor.
            /// </summary>
            FourEdges = 0,
            FiveEdges = 1
        }
        #endregion
        /// <summary>
        /// components is null only if InitializeComponent never ran. The base class disposes the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combos start with no selection, and the constructor selects them. The transfer field
        /// starts at "0", which is below its 0.5 minimum, until UpdateGroupTabs copies group 0's
        /// transfer time into it when at least one group is in use. The reset time default of 3.5
        /// is written with the current culture's decimal separator.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl_fh = new System.Windows.Forms.TabControl();
            this.tab_group_0 = new System.Windows.Forms.TabPage();
            this.userControlFrequencyHoppingInfo1 = new FrequencyHoppingInfoControl();
            this.tab_group_1 = new System.Windows.Forms.TabPage();
            this.userControlFrequencyHoppingInfo2 = new FrequencyHoppingInfoControl();
            this.tab_group_2 = new System.Windows.Forms.TabPage();
            this.userControlFrequencyHoppingInfo3 = new FrequencyHoppingInfoControl();
            this.tab_group_3 = new System.Windows.Forms.TabPage();
            this.userControlFrequencyHoppingInfo4 = new FrequencyHoppingInfoControl();
            this.tab_group_4 = new System.Windows.Forms.TabPage();
            this.userControlFrequencyHoppingInfo5 = new FrequencyHoppingInfoControl();
            this.tab_group_5 = new System.Windows.Forms.TabPage();
            this.userControlFrequencyHoppingInfo6 = new FrequencyHoppingInfoControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label_ResetTimeMin = new System.Windows.Forms.Label();
            this.label_Transfer = new System.Windows.Forms.Label();
            this.textBox_Transfer = new System.Windows.Forms.TextBox();
            this.label_unit_us_1 = new System.Windows.Forms.Label();
            this.textBox_ResetTimeMin = new System.Windows.Forms.TextBox();
            this.tableCountCombo = new System.Windows.Forms.ComboBox();
            this.label_NbOfTables = new System.Windows.Forms.Label();
            this.edgeCountCombo = new System.Windows.Forms.ComboBox();
            this.label_NbOfEdges = new System.Windows.Forms.Label();
            this.burstTypeCombo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label_unit_us_2 = new System.Windows.Forms.Label();
            this.button_GenerateTable = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_Set_to_Configuration_Table = new System.Windows.Forms.Button();
            this.checkBox_Set_Default_Frequency_Hopping_Parameer = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl_fh.SuspendLayout();
            this.tab_group_0.SuspendLayout();
            this.tab_group_1.SuspendLayout();
            this.tab_group_2.SuspendLayout();
            this.tab_group_3.SuspendLayout();
            this.tab_group_4.SuspendLayout();
            this.tab_group_5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(563, 671);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl_fh);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(557, 665);
            this.panel1.TabIndex = 0;
            // 
            // tabControl_fh
            // 
            this.tabControl_fh.Controls.Add(this.tab_group_0);
            this.tabControl_fh.Controls.Add(this.tab_group_1);
            this.tabControl_fh.Controls.Add(this.tab_group_2);
            this.tabControl_fh.Controls.Add(this.tab_group_3);
            this.tabControl_fh.Controls.Add(this.tab_group_4);
            this.tabControl_fh.Controls.Add(this.tab_group_5);
            this.tabControl_fh.Location = new System.Drawing.Point(7, 282);
            this.tabControl_fh.Name = "tabControl_fh";
            this.tabControl_fh.SelectedIndex = 0;
            this.tabControl_fh.Size = new System.Drawing.Size(545, 380);
            this.tabControl_fh.TabIndex = 50;
            // 
            // tab_group_0
            // 
            this.tab_group_0.Controls.Add(this.userControlFrequencyHoppingInfo1);
            this.tab_group_0.Location = new System.Drawing.Point(4, 22);
            this.tab_group_0.Name = "tab_group_0";
            this.tab_group_0.Padding = new System.Windows.Forms.Padding(3);
            this.tab_group_0.Size = new System.Drawing.Size(537, 354);
            this.tab_group_0.TabIndex = 0;
            this.tab_group_0.Text = "Group 0";
            this.tab_group_0.UseVisualStyleBackColor = true;
            // 
            // userControlFrequencyHoppingInfo1
            // 
            this.userControlFrequencyHoppingInfo1.BackColor = System.Drawing.Color.Silver;
            this.userControlFrequencyHoppingInfo1.SetDevice(null);
            this.userControlFrequencyHoppingInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlFrequencyHoppingInfo1.SetIndex(0);
            this.userControlFrequencyHoppingInfo1.Location = new System.Drawing.Point(3, 3);
            this.userControlFrequencyHoppingInfo1.Name = "userControlFrequencyHoppingInfo1";
            this.userControlFrequencyHoppingInfo1.Size = new System.Drawing.Size(531, 348);
            this.userControlFrequencyHoppingInfo1.TabIndex = 0;
            this.userControlFrequencyHoppingInfo1.SetEdgeMode(1);
            // 
            // tab_group_1
            // 
            this.tab_group_1.Controls.Add(this.userControlFrequencyHoppingInfo2);
            this.tab_group_1.Location = new System.Drawing.Point(4, 22);
            this.tab_group_1.Name = "tab_group_1";
            this.tab_group_1.Padding = new System.Windows.Forms.Padding(3);
            this.tab_group_1.Size = new System.Drawing.Size(537, 354);
            this.tab_group_1.TabIndex = 1;
            this.tab_group_1.Text = "Group 1";
            this.tab_group_1.UseVisualStyleBackColor = true;
            // 
            // userControlFrequencyHoppingInfo2
            // 
            this.userControlFrequencyHoppingInfo2.BackColor = System.Drawing.Color.Silver;
            this.userControlFrequencyHoppingInfo2.SetDevice(null);
            this.userControlFrequencyHoppingInfo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlFrequencyHoppingInfo2.SetIndex(0);
            this.userControlFrequencyHoppingInfo2.Location = new System.Drawing.Point(3, 3);
            this.userControlFrequencyHoppingInfo2.Name = "userControlFrequencyHoppingInfo2";
            this.userControlFrequencyHoppingInfo2.Size = new System.Drawing.Size(531, 348);
            this.userControlFrequencyHoppingInfo2.TabIndex = 0;
            this.userControlFrequencyHoppingInfo2.SetEdgeMode(1);
            // 
            // tab_group_2
            // 
            this.tab_group_2.Controls.Add(this.userControlFrequencyHoppingInfo3);
            this.tab_group_2.Location = new System.Drawing.Point(4, 22);
            this.tab_group_2.Name = "tab_group_2";
            this.tab_group_2.Padding = new System.Windows.Forms.Padding(3);
            this.tab_group_2.Size = new System.Drawing.Size(537, 354);
            this.tab_group_2.TabIndex = 2;
            this.tab_group_2.Text = "Group 2";
            this.tab_group_2.UseVisualStyleBackColor = true;
            // 
            // userControlFrequencyHoppingInfo3
            // 
            this.userControlFrequencyHoppingInfo3.BackColor = System.Drawing.Color.Silver;
            this.userControlFrequencyHoppingInfo3.SetDevice(null);
            this.userControlFrequencyHoppingInfo3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlFrequencyHoppingInfo3.SetIndex(0);
            this.userControlFrequencyHoppingInfo3.Location = new System.Drawing.Point(3, 3);
            this.userControlFrequencyHoppingInfo3.Name = "userControlFrequencyHoppingInfo3";
            this.userControlFrequencyHoppingInfo3.Size = new System.Drawing.Size(531, 348);
            this.userControlFrequencyHoppingInfo3.TabIndex = 0;
            this.userControlFrequencyHoppingInfo3.SetEdgeMode(1);
            // 
            // tab_group_3
            // 
            this.tab_group_3.Controls.Add(this.userControlFrequencyHoppingInfo4);
            this.tab_group_3.Location = new System.Drawing.Point(4, 22);
            this.tab_group_3.Name = "tab_group_3";
            this.tab_group_3.Padding = new System.Windows.Forms.Padding(3);
            this.tab_group_3.Size = new System.Drawing.Size(537, 354);
            this.tab_group_3.TabIndex = 3;
            this.tab_group_3.Text = "Group 3";
            this.tab_group_3.UseVisualStyleBackColor = true;
            // 
            // userControlFrequencyHoppingInfo4
            // 
            this.userControlFrequencyHoppingInfo4.BackColor = System.Drawing.Color.Silver;
            this.userControlFrequencyHoppingInfo4.SetDevice(null);
            this.userControlFrequencyHoppingInfo4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlFrequencyHoppingInfo4.SetIndex(0);
            this.userControlFrequencyHoppingInfo4.Location = new System.Drawing.Point(3, 3);
            this.userControlFrequencyHoppingInfo4.Name = "userControlFrequencyHoppingInfo4";
            this.userControlFrequencyHoppingInfo4.Size = new System.Drawing.Size(531, 348);
            this.userControlFrequencyHoppingInfo4.TabIndex = 0;
            this.userControlFrequencyHoppingInfo4.SetEdgeMode(1);
            // 
            // tab_group_4
            // 
            this.tab_group_4.Controls.Add(this.userControlFrequencyHoppingInfo5);
            this.tab_group_4.Location = new System.Drawing.Point(4, 22);
            this.tab_group_4.Name = "tab_group_4";
            this.tab_group_4.Padding = new System.Windows.Forms.Padding(3);
            this.tab_group_4.Size = new System.Drawing.Size(537, 354);
            this.tab_group_4.TabIndex = 4;
            this.tab_group_4.Text = "Group 4";
            this.tab_group_4.UseVisualStyleBackColor = true;
            // 
            // userControlFrequencyHoppingInfo5
            // 
            this.userControlFrequencyHoppingInfo5.BackColor = System.Drawing.Color.Silver;
            this.userControlFrequencyHoppingInfo5.SetDevice(null);
            this.userControlFrequencyHoppingInfo5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlFrequencyHoppingInfo5.SetIndex(0);
            this.userControlFrequencyHoppingInfo5.Location = new System.Drawing.Point(3, 3);
            this.userControlFrequencyHoppingInfo5.Name = "userControlFrequencyHoppingInfo5";
            this.userControlFrequencyHoppingInfo5.Size = new System.Drawing.Size(531, 348);
            this.userControlFrequencyHoppingInfo5.TabIndex = 1;
            this.userControlFrequencyHoppingInfo5.SetEdgeMode(1);
            // 
            // tab_group_5
            // 
            this.tab_group_5.Controls.Add(this.userControlFrequencyHoppingInfo6);
            this.tab_group_5.Location = new System.Drawing.Point(4, 22);
            this.tab_group_5.Name = "tab_group_5";
            this.tab_group_5.Padding = new System.Windows.Forms.Padding(3);
            this.tab_group_5.Size = new System.Drawing.Size(537, 354);
            this.tab_group_5.TabIndex = 5;
            this.tab_group_5.Text = "Group 5";
            this.tab_group_5.UseVisualStyleBackColor = true;
            // 
            // userControlFrequencyHoppingInfo6
            // 
            this.userControlFrequencyHoppingInfo6.BackColor = System.Drawing.Color.Silver;
            this.userControlFrequencyHoppingInfo6.SetDevice(null);
            this.userControlFrequencyHoppingInfo6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlFrequencyHoppingInfo6.SetIndex(0);
            this.userControlFrequencyHoppingInfo6.Location = new System.Drawing.Point(3, 3);
            this.userControlFrequencyHoppingInfo6.Name = "userControlFrequencyHoppingInfo6";
            this.userControlFrequencyHoppingInfo6.Size = new System.Drawing.Size(531, 348);
            this.userControlFrequencyHoppingInfo6.TabIndex = 2;
            this.userControlFrequencyHoppingInfo6.SetEdgeMode(1);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button4);
            this.groupBox3.Controls.Add(this.button2);
            this.groupBox3.Controls.Add(this.button3);
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Location = new System.Drawing.Point(7, 209);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(538, 51);
            this.groupBox3.TabIndex = 49;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Utility";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(403, 19);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(129, 23);
            this.button4.TabIndex = 29;
            this.button4.Text = "Show Information";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button_ShowInformation_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(141, 19);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(129, 23);
            this.button2.TabIndex = 27;
            this.button2.Text = "Table Lookup";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button_TableLookup_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(272, 19);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(129, 23);
            this.button3.TabIndex = 28;
            this.button3.Text = "Raw Data Analysis";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button_RawDataAnalysis_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(10, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(129, 23);
            this.button1.TabIndex = 9;
            this.button1.Text = "Load Default to Set 0";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button_LoadDefault_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label_ResetTimeMin);
            this.groupBox2.Controls.Add(this.label_Transfer);
            this.groupBox2.Controls.Add(this.textBox_Transfer);
            this.groupBox2.Controls.Add(this.label_unit_us_1);
            this.groupBox2.Controls.Add(this.textBox_ResetTimeMin);
            this.groupBox2.Controls.Add(this.tableCountCombo);
            this.groupBox2.Controls.Add(this.label_NbOfTables);
            this.groupBox2.Controls.Add(this.edgeCountCombo);
            this.groupBox2.Controls.Add(this.label_NbOfEdges);
            this.groupBox2.Controls.Add(this.burstTypeCombo);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label_unit_us_2);
            this.groupBox2.Controls.Add(this.button_GenerateTable);
            this.groupBox2.Location = new System.Drawing.Point(3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(542, 132);
            this.groupBox2.TabIndex = 48;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Hopping Group Auto Generation";
            // 
            // label_ResetTimeMin
            // 
            this.label_ResetTimeMin.AutoSize = true;
            this.label_ResetTimeMin.Location = new System.Drawing.Point(9, 106);
            this.label_ResetTimeMin.Name = "label_ResetTimeMin";
            this.label_ResetTimeMin.Size = new System.Drawing.Size(81, 13);
            this.label_ResetTimeMin.TabIndex = 24;
            this.label_ResetTimeMin.Text = "Reset Time Min";
            // 
            // label_Transfer
            // 
            this.label_Transfer.AutoSize = true;
            this.label_Transfer.Location = new System.Drawing.Point(9, 77);
            this.label_Transfer.Name = "label_Transfer";
            this.label_Transfer.Size = new System.Drawing.Size(46, 13);
            this.label_Transfer.TabIndex = 16;
            this.label_Transfer.Text = "Transfer";
            // 
            // textBox_Transfer
            // 
            this.textBox_Transfer.Location = new System.Drawing.Point(194, 77);
            this.textBox_Transfer.Name = "TextBox_Transfer";
            this.textBox_Transfer.Size = new System.Drawing.Size(48, 20);
            this.textBox_Transfer.TabIndex = 18;
            this.textBox_Transfer.Text = "0";
            this.textBox_Transfer.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Transfer_Validating);
            // 
            // label_unit_us_1
            // 
            this.label_unit_us_1.AutoSize = true;
            this.label_unit_us_1.Location = new System.Drawing.Point(250, 79);
            this.label_unit_us_1.Name = "label_unit_us_1";
            this.label_unit_us_1.Size = new System.Drawing.Size(18, 13);
            this.label_unit_us_1.TabIndex = 21;
            this.label_unit_us_1.Text = "us";
            // 
            // textBox_ResetTimeMin
            // 
            this.textBox_ResetTimeMin.Location = new System.Drawing.Point(194, 106);
            this.textBox_ResetTimeMin.Name = "textBox_ResetTimeMin";
            this.textBox_ResetTimeMin.Size = new System.Drawing.Size(48, 20);
            this.textBox_ResetTimeMin.TabIndex = 25;
            this.textBox_ResetTimeMin.Text = 3.5.ToString();
            this.textBox_ResetTimeMin.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_ResetTimeMin_Validating);
            // 
            // comboBox_NbOfTables
            // 
            this.tableCountCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tableCountCombo.FormattingEnabled = true;
            this.tableCountCombo.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.tableCountCombo.Location = new System.Drawing.Point(194, 19);
            this.tableCountCombo.Name = "comboBox_NbOfTables";
            this.tableCountCombo.Size = new System.Drawing.Size(75, 21);
            this.tableCountCombo.TabIndex = 17;
            this.tableCountCombo.SelectedIndexChanged += new System.EventHandler(this.tableCountCombo_SelectedIndexChanged);
            // 
            // label_NbOfTables
            // 
            this.label_NbOfTables.AutoSize = true;
            this.label_NbOfTables.Location = new System.Drawing.Point(9, 19);
            this.label_NbOfTables.Name = "label_NbOfTables";
            this.label_NbOfTables.Size = new System.Drawing.Size(91, 13);
            this.label_NbOfTables.TabIndex = 15;
            this.label_NbOfTables.Text = "Number of Tables";
            // 
            // comboBox_NbOfEdges
            // 
            this.edgeCountCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.edgeCountCombo.FormattingEnabled = true;
            this.edgeCountCombo.Items.AddRange(new object[] {
            "4",
            "5"});
            this.edgeCountCombo.Location = new System.Drawing.Point(437, 48);
            this.edgeCountCombo.Name = "comboBox_NbOfEdges";
            this.edgeCountCombo.Size = new System.Drawing.Size(75, 21);
            this.edgeCountCombo.TabIndex = 23;
            this.edgeCountCombo.SelectedIndexChanged += new System.EventHandler(this.edgeCountCombo_SelectedIndexChanged);
            // 
            // label_NbOfEdges
            // 
            this.label_NbOfEdges.AutoSize = true;
            this.label_NbOfEdges.Location = new System.Drawing.Point(332, 48);
            this.label_NbOfEdges.Name = "label_NbOfEdges";
            this.label_NbOfEdges.Size = new System.Drawing.Size(89, 13);
            this.label_NbOfEdges.TabIndex = 22;
            this.label_NbOfEdges.Text = "Number of Edges";
            // 
            // comboBox_burst
            // 
            this.burstTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.burstTypeCombo.FormattingEnabled = true;
            this.burstTypeCombo.Items.AddRange(new object[] {
            "1 Burst",
            "2 Burst",
            "4 Burst"});
            this.burstTypeCombo.Location = new System.Drawing.Point(194, 48);
            this.burstTypeCombo.Name = "comboBox_burst";
            this.burstTypeCombo.Size = new System.Drawing.Size(75, 21);
            this.burstTypeCombo.TabIndex = 28;
            this.burstTypeCombo.SelectedIndexChanged += new System.EventHandler(this.burstTypeCombo_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "Burst type";
            // 
            // label_unit_us_2
            // 
            this.label_unit_us_2.AutoSize = true;
            this.label_unit_us_2.Location = new System.Drawing.Point(250, 108);
            this.label_unit_us_2.Name = "label_unit_us_2";
            this.label_unit_us_2.Size = new System.Drawing.Size(18, 13);
            this.label_unit_us_2.TabIndex = 26;
            this.label_unit_us_2.Text = "us";
            // 
            // button_GenerateTable
            // 
            this.button_GenerateTable.Location = new System.Drawing.Point(383, 96);
            this.button_GenerateTable.Name = "button_GenerateTable";
            this.button_GenerateTable.Size = new System.Drawing.Size(129, 23);
            this.button_GenerateTable.TabIndex = 19;
            this.button_GenerateTable.Text = "Generate Table";
            this.button_GenerateTable.UseVisualStyleBackColor = true;
            this.button_GenerateTable.Click += new System.EventHandler(this.button_GenerateTable_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button_Set_to_Configuration_Table);
            this.groupBox1.Controls.Add(this.checkBox_Set_Default_Frequency_Hopping_Parameer);
            this.groupBox1.Location = new System.Drawing.Point(5, 147);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(540, 51);
            this.groupBox1.TabIndex = 47;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Set";
            // 
            // button_Set_to_Configuration_Table
            // 
            this.button_Set_to_Configuration_Table.Location = new System.Drawing.Point(12, 19);
            this.button_Set_to_Configuration_Table.Name = "button_Set_to_Configuration_Table";
            this.button_Set_to_Configuration_Table.Size = new System.Drawing.Size(129, 23);
            this.button_Set_to_Configuration_Table.TabIndex = 7;
            this.button_Set_to_Configuration_Table.Text = "Set to Configuration Table";
            this.button_Set_to_Configuration_Table.UseVisualStyleBackColor = true;
            this.button_Set_to_Configuration_Table.Click += new System.EventHandler(this.button_Set_to_Configuration_Table_Click);
            // 
            // checkBox_Set_Default_Frequency_Hopping_Parameer
            // 
            this.checkBox_Set_Default_Frequency_Hopping_Parameer.AutoSize = true;
            this.checkBox_Set_Default_Frequency_Hopping_Parameer.Checked = true;
            this.checkBox_Set_Default_Frequency_Hopping_Parameer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Set_Default_Frequency_Hopping_Parameer.Location = new System.Drawing.Point(192, 25);
            this.checkBox_Set_Default_Frequency_Hopping_Parameer.Name = "checkBox_Set_Default_Frequency_Hopping_Parameer";
            this.checkBox_Set_Default_Frequency_Hopping_Parameer.Size = new System.Drawing.Size(226, 17);
            this.checkBox_Set_Default_Frequency_Hopping_Parameer.TabIndex = 8;
            this.checkBox_Set_Default_Frequency_Hopping_Parameer.Text = "Set Default Frequency Hopping Parameter";
            this.checkBox_Set_Default_Frequency_Hopping_Parameer.UseVisualStyleBackColor = true;
            // 
            // FormGenerateFrequencyHoppingTableWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 671);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimizeBox = false;
            this.Name = "FormGenerateFrequencyHoppingTableWindow";
            this.Text = "Generate Frequency Hopping Table Window";
            this.Load += new System.EventHandler(this.Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabControl_fh.ResumeLayout(false);
            this.tab_group_0.ResumeLayout(false);
            this.tab_group_1.ResumeLayout(false);
            this.tab_group_2.ResumeLayout(false);
            this.tab_group_3.ResumeLayout(false);
            this.tab_group_4.ResumeLayout(false);
            this.tab_group_5.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
