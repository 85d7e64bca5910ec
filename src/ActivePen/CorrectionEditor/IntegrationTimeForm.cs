/*
 * Lets the user view and change a touch sensor's AFE timing and analog settings, which are kept in
 * device register fields. On load, the registers are decoded into a timing result and analog
 * fields. The clock, integration and transfer lists are filled from TimingConfig calculations, and
 * the editable combo boxes are shown. Selection handlers keep a working timing result in step with
 * the user's choices, and a setup flag holds most of them off while lists are refilled. Apply
 * recomputes the timing, writes the clock, timing and analog fields back with read-modify-write on
 * shared registers, then raises a configuration-changed event, while Restore reloads everything
 * from the registers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using A;
using ActivePneAcquisition;
using F;
using App.Calibration;
using Measurements;

namespace ActivePen.CorrectionEditor
{
    class IntegrationTimeForm : Form
    {
        /// <summary>
        /// Index-aligned with the 24 entries of comboBox_fast_integration_setting: entry i of the
        /// first array is passed as the clock argument and entry i of the second as the integration
        /// time. For example, index 5 computes with 6.000 and 3.5.
        /// </summary>
        public static readonly double[] FastIntegrationLimits = new double[] {8, 8, 8, 8, 7.083, 6.000, 5.083, 5.083, 4.00, 4.00, 4.00, 4.00, 3, 3, 3, 3, 3, 2.000, 2.000, 2.000, 2.000, 2.000, 2.000, 2.000 };
        public static readonly double[] FastIntegrationTimes = new double[] { 1.000, 1.500, 2.000, 2.500, 3.000, 3.500, 4.000, 4.600, 5.000, 5.500, 6.000, 6.500, 7.000, 7.667, 8.000, 8.667, 9.000, 9.500, 10.000, 10.500, 11.000, 11.500, 12.000, 12.500 };

        private DeviceConnection _device;
        /// <summary>
        /// Timing decoded from the device registers by Read_data; the form only reads it.
        /// </summary>
        private TimingResult _timing_obtained;
        /// <summary>
        /// Working timing that every handler edits and that Apply writes back; it starts as a copy
        /// of the device reading in LoadSettings.
        /// </summary>
        private TimingResult _timing_obtained2;
        /// <summary>
        /// 0 or 1, used both as the edge combo box index and as the edge argument to every
        /// TimingConfig call.
        /// </summary>
        private int _Edge;

        /// <summary>
        /// False while LoadSettings refills the lists, so the clock, integration and fast-setting
        /// handlers return early instead of recomputing from half-built lists.
        /// </summary>
        private bool _IsSetupOK;

        /// <summary>
        /// Fields decoded from the CSA control registers; they are only used inside
        /// LoadFromRegisters to select the analog combo boxes.
        /// </summary>
        private uint csa_gain;
        private uint shgain;
        private uint current_bias;
        private uint lpf;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox_afe_timing;
        private System.Windows.Forms.ComboBox comboBox_clock;
        private System.Windows.Forms.ComboBox comboBox_integration;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox_analog;
        private System.Windows.Forms.ComboBox comboBox_fast_integration_setting;
        private System.Windows.Forms.ComboBox comboBox_transfer_time;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox comboBox_edge;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBox_LPF;
        private System.Windows.Forms.ComboBox comboBox_shgain;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBox_csa_gain;
        private System.Windows.Forms.ComboBox comboBox_current_bias_0;
        private System.Windows.Forms.ComboBox comboBox_current_bias_1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label_init;
        private System.Windows.Forms.Label label_reset;
        private System.Windows.Forms.Label label_clock;
        private System.Windows.Forms.GroupBox groupBox_integration_time;
        private System.Windows.Forms.Label label_integration;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label_transfer;
        private System.Windows.Forms.Label label_csa_gain;
        private System.Windows.Forms.Label label_current_bias_1;
        private System.Windows.Forms.Label label_current_bias_0;
        private System.Windows.Forms.Label label_lpf;
        private System.Windows.Forms.Label label_shgain;

        public DeviceConnection Device
        {
            get { return _device; }
            set { _device = value; }
        }

        public IntegrationTimeForm(DeviceConnection device)
        {
            Device = device;
            InitializeComponent();

            this.Icon = IconProvider.GetIcon();
        }

        /// <summary>
        /// Order matters: the registers are read first so _Edge and _timing_obtained exist before
        /// the lists are built. The flag is raised only after the timing lists are selected, and
        /// the analog lists are filled before LoadFromRegisters indexes into them.
        /// </summary>
        private void LoadSettings()
        {
            _IsSetupOK = false;
            Read_data();
            comboBox_clock.Items.Clear();

            // Steps from 8.0 down to 1.0 in 0.05 steps (141 candidates) and snaps each one.
            // Several steps can snap to the same frequency, so text duplicates are skipped,
            // leaving a list in descending order.
            for (int i = 160; i >= 20; i--)
            {
                TimingConfig TestTiming1 = new TimingConfig();
                double clk = TestTiming1.SnapToFrequency(i / 20.0);
                if (!comboBox_clock.Items.Contains(clk.ToString("F3") + " MHz"))
                {
                    comboBox_clock.Items.Add(clk.ToString("F3") + " MHz");
                }
            }

            _timing_obtained2 = _timing_obtained;
            Show_Timing(ref _timing_obtained);
            ReloadComboBox(_timing_obtained2.Daq.ClockMhz, _timing_obtained2.internal_time_setting.integration_time, ref comboBox_integration, ref label_integration);
            ReloadComboBox(_timing_obtained2.Daq.ClockMhz, _timing_obtained2.internal_time_setting.transfer_time, ref comboBox_transfer_time, ref label_transfer);

            _IsSetupOK = true;

            comboBox_csa_gain.Items.Clear();
            // One entry per 6-bit code, so a list index equals the field value; for example index
            // 5 reads "0x0005, Cfb = 7x Cel".
            for (int i = 0; i < 64; i++)
            {
                string index_code = "0x" + i.ToString("X4");
                comboBox_csa_gain.Items.Add(index_code + ", Cfb = " + (2 + i).ToString() + "x Cel");
            }

            LoadFromRegisters();
        }

        private void FormAdjustDefaultDfeTiming_Load(object sender, EventArgs e)
        {
            LoadSettings();
            ls_Timing(1);
        }

        /// <summary>
        /// CTRL0 holds SH gain in bits 0-1 and LPF in bits 8-12. CTRL1 holds the current bias in
        /// bits 0-4 and the CSA gain in bits 8-13. Each field value is used directly as a combo box
        /// index, and the matching label copies the selected text.
        /// </summary>
        public void LoadFromRegisters()
        {
            UInt32 setting1 = (Device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", false) as RegisterField).GetValue();
            UInt32 setting2 = (Device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL1", false) as RegisterField).GetValue();

            shgain = setting1 & 0x3;                //0~3
            lpf = (setting1 >> 8) & 0x1F;    //0~31
            current_bias = setting2 & 0x1F;               //0~31
            csa_gain = (setting2 >> 8) & 0x3F;        //0~63

            comboBox_shgain.SelectedIndex = (int)shgain;
            comboBox_LPF.SelectedIndex = (int)lpf;
            // The 5-bit bias is split over two lists: bits 0-2 and bits 3-4. For example, CTRL1 =
            // 0x0A1D gives bias 0x1D, so list 0 gets 5, list 1 gets 3, and the CSA gain is 10.
            comboBox_current_bias_0.SelectedIndex = (int)current_bias & 0x07;
            comboBox_current_bias_1.SelectedIndex = (int)((current_bias >> 3) & 0x03);
            comboBox_csa_gain.SelectedIndex = (int)csa_gain;
            label_shgain.Text = comboBox_shgain.Items[comboBox_shgain.SelectedIndex].ToString();
            label_lpf.Text = comboBox_LPF.Items[comboBox_LPF.SelectedIndex].ToString();
            label_current_bias_0.Text = comboBox_current_bias_0.Items[comboBox_current_bias_0.SelectedIndex].ToString();
            label_current_bias_1.Text = comboBox_current_bias_1.Items[comboBox_current_bias_1.SelectedIndex].ToString();
            label_csa_gain.Text = comboBox_csa_gain.Items[comboBox_csa_gain.SelectedIndex].ToString();
        }

        /// <summary>
        /// Fills _timing_obtained by ref from the clock register and three fields of the DAQ config
        /// (bits 8-12, bits 4-6, and the edge flag) plus the low 4 bits of CD config 1.
        /// </summary>
        private void Read_data()
        {
            TimingConfig Trim_data = new TimingConfig();
            UInt32 afe_freq = (Device.Parameters.GetRegister("Controller", "AFE", "AFE_FREQ_10", false) as RegisterField).GetValue();
            uint daq_config = (Device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_DAQ_CONFIG", false) as RegisterField).GetValue();
            uint cd_config = (Device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CD_CONFIG1", false) as RegisterField).GetValue();

            Trim_data.ComputeTouchLevel(Device);
            _Edge = 0;
            // The edge mode is 1 only when all three low bits are set; any other pattern gives 0.
            if ((daq_config & 0x0007) == 0x0007)
            {
                _Edge = 1;
            }
            Trim_data.CalculateExplicit(afe_freq,
                    ((daq_config >> 8) & 0x1F),
                    ((daq_config >> 4) & 0x07),
                    (cd_config & 0x0F), _Edge, ref _timing_obtained);
        }

        /// <summary>
        /// Lists every integration time TimingConfig accepts at this clock and selects either the
        /// entry nearest test_time or, when test_time is negative, the last entry. Selecting raises
        /// the box's SelectedIndexChanged handler. The returned time is test_time or, in the
        /// negative case, the number read back from the chosen text.
        /// </summary>
        private double ReloadComboBox(double clk, double test_time, ref ComboBox combobox, ref Label label)
        {
            TimingConfig TestTiming = new TimingConfig();
            TimingResult result = default(TimingResult);

            combobox.Items.Clear();
            // Upper bound on listed times. For example, at 8 MHz: (16 - 4.5) / 4 = 2.875, floored
            // to 2; at 4 MHz: (32 - 4.5) / 4 floors to 6.
            int max_time_slot_of_transfer = Convert.ToInt32(Math.Floor(((128.0 / clk) - 4.5) / 4.0));

            for (int i = 1; i < 320; i++)
            {
                // Tries scaled inputs 0.05 to 15.95 in 0.05 steps, with the same value for
                // integration and transfer. Only calls returning 0 are kept, and repeats of the
                // same formatted time are dropped.
                if (TestTiming.CalculateFromScaled(clk, i * (1.0 / 20.0), i * (1.0 / 20.0), _Edge, 3.50, ref result) == 0)
                    if (result.internal_time_setting.integration_time <= max_time_slot_of_transfer)
                    {
                        string setting = result.internal_time_setting.integration_time.ToString("F3") + " us";
                        if (!combobox.Items.Contains(setting))
                        {
                            combobox.Items.Add(setting);
                        }
                    }

            }

            if (test_time < 0)
            {
                int index = combobox.Items.Count - 1;
                combobox.SelectedIndex = index;
                label.Text = combobox.Items[index].ToString();
                test_time = Convert.ToDouble(combobox.Text.Replace(" us", ""));
            }
            else
            {
                combobox.SelectedIndex = GetComboBoxIndex(test_time, ref combobox);
                label.Text = combobox.Text;
            }

            return test_time;
        }

        /// <summary>
        /// Returns the first entry within 0.1 of value, or 0 when none is that close. For example,
        /// 3.55 matches "3.500 us".
        /// </summary>
        private int GetComboBoxIndex(double value, ref ComboBox combobox)
        {
            for (int i = 0; i < combobox.Items.Count; i++)
            {
                if (Math.Abs(Convert.ToDouble(combobox.Items[i].ToString().Replace(" us", "")) - value) < 0.1)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Nearest-match search over the clock list; the strict comparison keeps the earlier entry
        /// on a tie, and the 1000 start makes the first entry win on the first pass.
        /// </summary>
        private int GetComboBoxIndex(double value)
        {
            double diff = 1000.0;
            int index = 0;
            for (int i = 0; i < comboBox_clock.Items.Count; i++)
            {
                double tmp = Math.Abs(Convert.ToDouble(comboBox_clock.Items[i].ToString().Replace(" MHz", "")) - value);
                if (diff > tmp)
                {
                    diff = tmp;
                    index = i;
                }
            }
            return index;
        }

        private void Show_Timing(ref TimingResult timing)
        {
            // Selecting the clock raises comboBox_clock_SelectedIndexChanged when the index
            // changes, and setting the edge can raise the edge handler, which applies the edge to
            // _timing_obtained2.
            comboBox_clock.SelectedIndex = GetComboBoxIndex(timing.Daq.ClockMhz);
            label_clock.Text = comboBox_clock.Items[comboBox_clock.SelectedIndex].ToString();
            label_reset.Text = timing.internal_time_setting.reset_time.ToString("F3") + " us";
            label_init.Text = timing.internal_time_setting.initial_time.ToString("F3") + " us";
            comboBox_edge.SelectedIndex = _Edge;
        }

        /// <summary>
        /// Index 0 shows read-only labels and hides the clock, time and analog combo boxes; any
        /// other index does the reverse. Reset and initial times stay labels in both modes.
        /// </summary>
        private void ls_Timing(int index)
        {
            if (index == 0)
            {
                label_clock.Visible = label_integration.Visible = label_transfer.Visible = true;
                comboBox_clock.Visible = comboBox_integration.Visible = comboBox_transfer_time.Visible = false;

                label_shgain.Visible = label_lpf.Visible = label_current_bias_0.Visible = true;
                label_current_bias_1.Visible = label_csa_gain.Visible = true;

                comboBox_shgain.Visible = comboBox_LPF.Visible = comboBox_current_bias_0.Visible = false;
                comboBox_current_bias_1.Visible = comboBox_csa_gain.Visible = false;
            }
            else
            {
                label_clock.Visible = label_integration.Visible = label_transfer.Visible = false;
                comboBox_clock.Visible = comboBox_integration.Visible = comboBox_transfer_time.Visible = true;

                label_shgain.Visible = label_lpf.Visible = label_current_bias_0.Visible = false;
                label_current_bias_1.Visible = label_csa_gain.Visible = false;

                comboBox_shgain.Visible = comboBox_LPF.Visible = comboBox_current_bias_0.Visible = true;
                comboBox_current_bias_1.Visible = comboBox_csa_gain.Visible = true;
            }
        }

        /// <summary>
        /// A new clock resets both time lists to their last entries. Because the flag is set, the
        /// selection made for the integration list also runs its handler. The timing is then
        /// recomputed from the chosen integration time and shown.
        /// </summary>
        private void comboBox_clock_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_IsSetupOK) return;
            string temp = comboBox_clock.Text.Replace(" MHz", "");
            _timing_obtained2.Daq.ClockMhz = Convert.ToDouble(temp);
            _timing_obtained2.internal_time_setting.integration_time = ReloadComboBox(_timing_obtained2.Daq.ClockMhz, -1.0, ref comboBox_integration, ref label_integration);
            _timing_obtained2.internal_time_setting.transfer_time = ReloadComboBox(_timing_obtained2.Daq.ClockMhz, -1.0, ref comboBox_transfer_time, ref label_transfer);

            TimingConfig Test_timing = new TimingConfig();
            TimingResult timing = default(TimingResult);
            Test_timing.CalculateFromScaled(_timing_obtained2.Daq.ClockMhz, _timing_obtained2.internal_time_setting.integration_time,
                                                 _timing_obtained2.internal_time_setting.integration_time, _Edge, 3.50, ref timing);
            _timing_obtained2 = timing;
            Show_Timing(ref _timing_obtained2);
        }

        private void comboBox_integration_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_IsSetupOK) return;
            TimingConfig Test_timing = new TimingConfig();
            TimingResult timing = default(TimingResult);
            double clk = Convert.ToDouble(comboBox_clock.Text.Replace(" MHz", ""));
            double integration_time = Convert.ToDouble(comboBox_integration.Text.Replace(" us", ""));
            // A nonzero result only shows a message. The labels and _timing_obtained2 are still
            // updated from whatever the call filled in.
            if (Test_timing.CalculateFromScaled(clk, integration_time, integration_time, _Edge, 3.50, ref timing) != 0)
            {
                MessageBox.Show("error timing", "error timing", MessageBoxButtons.OK);
            }
            label_reset.Text = timing.internal_time_setting.reset_time.ToString("F3") + " us";
            label_init.Text = timing.internal_time_setting.initial_time.ToString("F3") + " us";
            _timing_obtained2 = timing;
            // Refilling the transfer list keeps the nearest previous transfer time. Its selection
            // runs the transfer handler, which stores the chosen value.
            ReloadComboBox(_timing_obtained2.Daq.ClockMhz, _timing_obtained2.internal_time_setting.transfer_time, ref comboBox_transfer_time, ref label_transfer);
        }

        private void comboBox_fast_integration_setting_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_IsSetupOK) return;
            TimingConfig Test_timing = new TimingConfig();
            TimingResult timing = default(TimingResult);
            double clk = FastIntegrationLimits[comboBox_fast_integration_setting.SelectedIndex];
            double integration_time = FastIntegrationTimes[comboBox_fast_integration_setting.SelectedIndex];
            if (Test_timing.CalculateFromScaled(clk, integration_time, integration_time, _Edge, 3.50, ref timing) != 0)
            {
                MessageBox.Show("error timing", "error timing", MessageBoxButtons.OK);
            }
            // Because the setup flag is set here, selection changes made by Show_Timing and the
            // two reloads raise the clock, integration and transfer handlers when their indexes
            // change, and each of them updates _timing_obtained2 in turn.
            Show_Timing(ref timing);
            _timing_obtained2 = timing;
            ReloadComboBox(_timing_obtained2.Daq.ClockMhz, _timing_obtained2.internal_time_setting.integration_time, ref comboBox_integration, ref label_integration);
            ReloadComboBox(_timing_obtained2.Daq.ClockMhz, _timing_obtained2.internal_time_setting.transfer_time, ref comboBox_transfer_time, ref label_transfer);
        }

        private void comboBox_transfer_time_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Not gated by the setup flag, so every selection change, including one made by
            // ReloadComboBox, overwrites the working transfer time.
            string temp = comboBox_transfer_time.Text.Replace(" us", "");
            _timing_obtained2.internal_time_setting.transfer_time = Convert.ToDouble(temp);
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recomputes with the separate integration and transfer times. Only a 0 result writes
        /// registers, and -3 is reported as a transfer longer than integration. Earlier register
        /// writes are not undone if a later step throws.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            TimingConfig Test_timing = new TimingConfig();
            TimingResult timing = default(TimingResult);
            int result = Test_timing.CalculateFromScaled(_timing_obtained2.Daq.ClockMhz, _timing_obtained2.internal_time_setting.integration_time,
                                                 _timing_obtained2.internal_time_setting.transfer_time, _Edge, 3.50, ref timing);
            {
                if (result == 0)
                {
                    bool changed = false;
                    // The clock register holds tenths of a MHz, rounded; for example, 7.083 MHz
                    // becomes 70.83 and is written as "71".
                    string temp = ((uint)Math.Round(_timing_obtained2.Daq.ClockMhz * 10)).ToString();
                    Device.Parameters.SetRegister("Controller", "AFE", "AFE_FREQ_10", temp, out changed);

                    temp = "0x" + timing.timing_setting.daq_config.ToString("X4");
                    Device.Parameters.SetRegister("Touch Sensor", "TS", "TCON_DAQ_CONFIG", temp, out changed);

                    temp = "0x" + timing.timing_setting.cd_config1.ToString("X4");
                    Device.Parameters.SetRegister("Touch Sensor", "TS", "TCON_CD_CONFIG1", temp, out changed);

                    // CSA registers are read again so that the read-modify-write below keeps every
                    // bit outside the edited fields.
                    uint setting1 = (Device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", false) as RegisterField).GetValue();//old setting
                    uint setting2 = (Device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL1", false) as RegisterField).GetValue();

                    // Each mask clears exactly the bits LoadFromRegisters decodes before the list
                    // index is ORed in: CTRL0 bits 0-1 and 8-12; CTRL1 bits 0-2, 3-4 and 8-13.
                    setting1 &= 0xFFFFFFFC;
                    setting1 |= (uint)comboBox_shgain.SelectedIndex;        //0~3

                    setting1 &= 0xFFFFE0FF;
                    setting1 |= (uint)(comboBox_LPF.SelectedIndex << 8);          //0~31

                    setting2 &= 0xFFFFFFF8;
                    setting2 |= (uint)comboBox_current_bias_0.SelectedIndex;          //0~7

                    setting2 &= 0xFFFFFFE7;
                    setting2 |= (uint)(comboBox_current_bias_1.SelectedIndex << 3);             //0~3

                    setting2 &= 0xFFFFC0FF;
                    setting2 |= (uint)(comboBox_csa_gain.SelectedIndex << 8);           //0~63

                    // "X4" sets a minimum of four hex digits, so higher set bits still appear in
                    // the written string.
                    temp = "0x" + setting1.ToString("X4");
                    Device.Parameters.SetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL0", temp, out changed);

                    temp = "0x" + setting2.ToString("X4");
                    Device.Parameters.SetRegister("Touch Sensor", "TS", "TCON_CSA_CTRL1", temp, out changed);

                    // Raised only after all five register writes, so listeners see the full new
                    // configuration.
                    AppEvents.ConfigChanged.Invoke(this, new ConfigChangedArgs(Device));
                }
                else if (result == -3)
                {
                    MessageBox.Show("Transfer time can't be greater than integration time", "Error", MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show("Unknown reason", "Error", MessageBoxButtons.OK);
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Rebuilds every list and selection from the registers, dropping unapplied edits in
            // _timing_obtained2.
            LoadSettings();
        }

        /// <summary>
        /// Not gated by the setup flag, so a programmatic edge selection in Show_Timing also
        /// applies the edge to the working timing.
        /// </summary>
        private void comboBox_edge_SelectedIndexChanged(object sender, EventArgs e)
        {
            TimingConfig Test_timing = new TimingConfig();
            _Edge = comboBox_edge.SelectedIndex;
            Test_timing.ApplyEnable(_Edge, ref _timing_obtained2);
        }

        private void label_shgain_Click(object sender, EventArgs e)
        {

        }

        private void label_lpf_Click(object sender, EventArgs e)
        {

        }

        private void comboBox_shgain_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void label_csa_gain_Click(object sender, EventArgs e)
        {

        }

        private void label_current_bias_1_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The clock, integration and transfer combo boxes and their labels all start hidden;
        /// ls_Timing(1) on load makes the combo boxes visible. The fast-setting items follow the
        /// order of the two static arrays.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_afe_timing = new System.Windows.Forms.GroupBox();
            this.label_transfer = new System.Windows.Forms.Label();
            this.label_integration = new System.Windows.Forms.Label();
            this.label_clock = new System.Windows.Forms.Label();
            this.label_init = new System.Windows.Forms.Label();
            this.label_reset = new System.Windows.Forms.Label();
            this.comboBox_edge = new System.Windows.Forms.ComboBox();
            this.comboBox_transfer_time = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_integration = new System.Windows.Forms.ComboBox();
            this.comboBox_clock = new System.Windows.Forms.ComboBox();
            this.comboBox_fast_integration_setting = new System.Windows.Forms.ComboBox();
            this.groupBox_analog = new System.Windows.Forms.GroupBox();
            this.comboBox_current_bias_1 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBox_csa_gain = new System.Windows.Forms.ComboBox();
            this.comboBox_current_bias_0 = new System.Windows.Forms.ComboBox();
            this.comboBox_shgain = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBox_LPF = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox_integration_time = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label_shgain = new System.Windows.Forms.Label();
            this.label_lpf = new System.Windows.Forms.Label();
            this.label_current_bias_0 = new System.Windows.Forms.Label();
            this.label_current_bias_1 = new System.Windows.Forms.Label();
            this.label_csa_gain = new System.Windows.Forms.Label();
            this.groupBox_afe_timing.SuspendLayout();
            this.groupBox_analog.SuspendLayout();
            this.groupBox_integration_time.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_afe_timing
            // 
            this.groupBox_afe_timing.Controls.Add(this.label_transfer);
            this.groupBox_afe_timing.Controls.Add(this.label_integration);
            this.groupBox_afe_timing.Controls.Add(this.label_clock);
            this.groupBox_afe_timing.Controls.Add(this.label_init);
            this.groupBox_afe_timing.Controls.Add(this.label_reset);
            this.groupBox_afe_timing.Controls.Add(this.comboBox_edge);
            this.groupBox_afe_timing.Controls.Add(this.comboBox_transfer_time);
            this.groupBox_afe_timing.Controls.Add(this.label5);
            this.groupBox_afe_timing.Controls.Add(this.label4);
            this.groupBox_afe_timing.Controls.Add(this.label3);
            this.groupBox_afe_timing.Controls.Add(this.label2);
            this.groupBox_afe_timing.Controls.Add(this.label1);
            this.groupBox_afe_timing.Controls.Add(this.comboBox_integration);
            this.groupBox_afe_timing.Controls.Add(this.comboBox_clock);
            this.groupBox_afe_timing.Location = new System.Drawing.Point(6, 66);
            this.groupBox_afe_timing.Name = "groupBox_afe_timing";
            this.groupBox_afe_timing.Size = new System.Drawing.Size(406, 197);
            this.groupBox_afe_timing.TabIndex = 0;
            this.groupBox_afe_timing.TabStop = false;
            this.groupBox_afe_timing.Text = "Actual AFE Timing";
            // 
            // label_transfer
            // 
            this.label_transfer.AutoSize = true;
            this.label_transfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_transfer.Location = new System.Drawing.Point(163, 165);
            this.label_transfer.Name = "label_transfer";
            this.label_transfer.Size = new System.Drawing.Size(52, 16);
            this.label_transfer.TabIndex = 17;
            this.label_transfer.Text = "label12";
            this.label_transfer.Visible = false;
            // 
            // label_integration
            // 
            this.label_integration.AutoSize = true;
            this.label_integration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_integration.Location = new System.Drawing.Point(163, 131);
            this.label_integration.Name = "label_integration";
            this.label_integration.Size = new System.Drawing.Size(52, 16);
            this.label_integration.TabIndex = 16;
            this.label_integration.Text = "label12";
            this.label_integration.Visible = false;
            // 
            // label_clock
            // 
            this.label_clock.AutoSize = true;
            this.label_clock.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_clock.Location = new System.Drawing.Point(163, 29);
            this.label_clock.Name = "label_clock";
            this.label_clock.Size = new System.Drawing.Size(52, 16);
            this.label_clock.TabIndex = 15;
            this.label_clock.Text = "label12";
            this.label_clock.Visible = false;
            // 
            // label_init
            // 
            this.label_init.AutoSize = true;
            this.label_init.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_init.Location = new System.Drawing.Point(163, 97);
            this.label_init.Name = "label_init";
            this.label_init.Size = new System.Drawing.Size(52, 16);
            this.label_init.TabIndex = 14;
            this.label_init.Text = "label12";
            // 
            // label_reset
            // 
            this.label_reset.AutoSize = true;
            this.label_reset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_reset.Location = new System.Drawing.Point(163, 63);
            this.label_reset.Name = "label_reset";
            this.label_reset.Size = new System.Drawing.Size(52, 16);
            this.label_reset.TabIndex = 13;
            this.label_reset.Text = "label12";
            // 
            // comboBox_edge
            // 
            this.comboBox_edge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_edge.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_edge.FormattingEnabled = true;
            this.comboBox_edge.Items.AddRange(new object[] {
            "4 Edge",
            "5 Edge"});
            this.comboBox_edge.Location = new System.Drawing.Point(292, 24);
            this.comboBox_edge.Name = "comboBox_edge";
            this.comboBox_edge.Size = new System.Drawing.Size(86, 24);
            this.comboBox_edge.TabIndex = 12;
            this.comboBox_edge.SelectedIndexChanged += new System.EventHandler(this.comboBox_edge_SelectedIndexChanged);
            // 
            // comboBox_transfer_time
            // 
            this.comboBox_transfer_time.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_transfer_time.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_transfer_time.FormattingEnabled = true;
            this.comboBox_transfer_time.Location = new System.Drawing.Point(163, 162);
            this.comboBox_transfer_time.Name = "comboBox_transfer_time";
            this.comboBox_transfer_time.Size = new System.Drawing.Size(86, 24);
            this.comboBox_transfer_time.TabIndex = 10;
            this.comboBox_transfer_time.Visible = false;
            this.comboBox_transfer_time.SelectedIndexChanged += new System.EventHandler(this.comboBox_transfer_time_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(10, 165);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 16);
            this.label5.TabIndex = 9;
            this.label5.Text = "Transfer Time";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(10, 131);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "Integration Time";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(10, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Initial Time";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(10, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Reset Time";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Clock";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // comboBox_integration
            // 
            this.comboBox_integration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_integration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_integration.FormattingEnabled = true;
            this.comboBox_integration.Location = new System.Drawing.Point(163, 127);
            this.comboBox_integration.Name = "comboBox_integration";
            this.comboBox_integration.Size = new System.Drawing.Size(86, 24);
            this.comboBox_integration.TabIndex = 3;
            this.comboBox_integration.Visible = false;
            this.comboBox_integration.SelectedIndexChanged += new System.EventHandler(this.comboBox_integration_SelectedIndexChanged);
            // 
            // comboBox_clock
            // 
            this.comboBox_clock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_clock.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_clock.FormattingEnabled = true;
            this.comboBox_clock.Location = new System.Drawing.Point(163, 25);
            this.comboBox_clock.Name = "comboBox_clock";
            this.comboBox_clock.Size = new System.Drawing.Size(86, 24);
            this.comboBox_clock.TabIndex = 0;
            this.comboBox_clock.Visible = false;
            this.comboBox_clock.SelectedIndexChanged += new System.EventHandler(this.comboBox_clock_SelectedIndexChanged);
            // 
            // comboBox_fast_integration_setting
            // 
            this.comboBox_fast_integration_setting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_fast_integration_setting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_fast_integration_setting.FormattingEnabled = true;
            this.comboBox_fast_integration_setting.Items.AddRange(new object[] {
            "1.000 us",
            "1.500 us",
            "2.000 us",
            "2.500 us",
            "3.000 us",
            "3.500 us",
            "4.000 us",
            "4.600 us",
            "5.000 us",
            "5.500 us",
            "6.000 us",
            "6.500 us",
            "7.000 us",
            "7.667 us",
            "8.000 us",
            "8.667 us",
            "9.000 us",
            "9.500 us",
            "10.00 us",
            "10.50 us",
            "11.00 us",
            "11.50 us",
            "12.00 us",
            "12.50 us"});
            this.comboBox_fast_integration_setting.Location = new System.Drawing.Point(163, 19);
            this.comboBox_fast_integration_setting.Name = "comboBox_fast_integration_setting";
            this.comboBox_fast_integration_setting.Size = new System.Drawing.Size(86, 24);
            this.comboBox_fast_integration_setting.TabIndex = 8;
            this.comboBox_fast_integration_setting.SelectedIndexChanged += new System.EventHandler(this.comboBox_fast_integration_setting_SelectedIndexChanged);
            // 
            // groupBox_analog
            // 
            this.groupBox_analog.Controls.Add(this.label_csa_gain);
            this.groupBox_analog.Controls.Add(this.label_current_bias_1);
            this.groupBox_analog.Controls.Add(this.label_current_bias_0);
            this.groupBox_analog.Controls.Add(this.label_lpf);
            this.groupBox_analog.Controls.Add(this.label_shgain);
            this.groupBox_analog.Controls.Add(this.comboBox_current_bias_1);
            this.groupBox_analog.Controls.Add(this.label11);
            this.groupBox_analog.Controls.Add(this.comboBox_csa_gain);
            this.groupBox_analog.Controls.Add(this.comboBox_current_bias_0);
            this.groupBox_analog.Controls.Add(this.comboBox_shgain);
            this.groupBox_analog.Controls.Add(this.label10);
            this.groupBox_analog.Controls.Add(this.label9);
            this.groupBox_analog.Controls.Add(this.label8);
            this.groupBox_analog.Controls.Add(this.comboBox_LPF);
            this.groupBox_analog.Controls.Add(this.label7);
            this.groupBox_analog.Location = new System.Drawing.Point(6, 278);
            this.groupBox_analog.Name = "groupBox_analog";
            this.groupBox_analog.Size = new System.Drawing.Size(406, 236);
            this.groupBox_analog.TabIndex = 1;
            this.groupBox_analog.TabStop = false;
            this.groupBox_analog.Text = "Analog Configuration";
            // 
            // comboBox_current_bias_1
            // 
            this.comboBox_current_bias_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_current_bias_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_current_bias_1.FormattingEnabled = true;
            this.comboBox_current_bias_1.Items.AddRange(new object[] {
            "25 uA",
            "50 uA",
            "75 uA (CoolPen) ,25 uA (Selsatia)",
            "100 uA (CoolPen) ,50 uA (Selsatia)"});
            this.comboBox_current_bias_1.Location = new System.Drawing.Point(215, 151);
            this.comboBox_current_bias_1.Name = "comboBox_current_bias_1";
            this.comboBox_current_bias_1.Size = new System.Drawing.Size(183, 24);
            this.comboBox_current_bias_1.TabIndex = 26;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(11, 156);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(194, 16);
            this.label11.TabIndex = 25;
            this.label11.Text = "CSA Current Bias (output stage)";
            // 
            // comboBox_csa_gain
            // 
            this.comboBox_csa_gain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_csa_gain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_csa_gain.FormattingEnabled = true;
            this.comboBox_csa_gain.Location = new System.Drawing.Point(216, 193);
            this.comboBox_csa_gain.Name = "comboBox_csa_gain";
            this.comboBox_csa_gain.Size = new System.Drawing.Size(183, 24);
            this.comboBox_csa_gain.TabIndex = 24;
            // 
            // comboBox_current_bias_0
            // 
            this.comboBox_current_bias_0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_current_bias_0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_current_bias_0.FormattingEnabled = true;
            this.comboBox_current_bias_0.Items.AddRange(new object[] {
            "0.00 uA  (000b)",
            "12.5 uA  (001b)",
            "25.0 uA  (010b)",
            "37.5 uA  (011b)",
            "50.0 uA  (100b)",
            "62.5 uA  (101b)",
            "75.0 uA  (110b)",
            "87.5 uA  (111b)"});
            this.comboBox_current_bias_0.Location = new System.Drawing.Point(215, 109);
            this.comboBox_current_bias_0.Name = "comboBox_current_bias_0";
            this.comboBox_current_bias_0.Size = new System.Drawing.Size(183, 24);
            this.comboBox_current_bias_0.TabIndex = 23;
            // 
            // comboBox_shgain
            // 
            this.comboBox_shgain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_shgain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_shgain.FormattingEnabled = true;
            this.comboBox_shgain.Items.AddRange(new object[] {
            "1.0x          (0.3125/0.3125)",
            "1.2x          (0.3750/0.3125)",
            "1.3x          (0.4055/0.3125)",
            "1.5x          (0.4680/0.3125)"});
            this.comboBox_shgain.Location = new System.Drawing.Point(215, 25);
            this.comboBox_shgain.Name = "comboBox_shgain";
            this.comboBox_shgain.Size = new System.Drawing.Size(183, 24);
            this.comboBox_shgain.TabIndex = 22;
            this.comboBox_shgain.SelectedIndexChanged += new System.EventHandler(this.comboBox_shgain_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(12, 198);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(194, 16);
            this.label10.TabIndex = 21;
            this.label10.Text = "CSA feedback Capacitor Value";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(11, 114);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(184, 16);
            this.label9.TabIndex = 20;
            this.label9.Text = "CSA Current Bias (gain stage)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(10, 30);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 16);
            this.label8.TabIndex = 19;
            this.label8.Text = "SHGain";
            // 
            // comboBox_LPF
            // 
            this.comboBox_LPF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LPF.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_LPF.FormattingEnabled = true;
            this.comboBox_LPF.Items.AddRange(new object[] {
            "0x00 (17Khz)",
            "0x01 (18Khz)",
            "0x02 (18Khz)",
            "0x03 (19Khz)",
            "0x04 (20Khz)",
            "0x05 (20Khz)",
            "0x06 (21Khz)",
            "0x07 (22Khz)",
            "0x08 (23Khz)",
            "0x09 (24Khz)",
            "0x0A (25Khz)",
            "0x0B (26Khz)",
            "0x0C (28Khz)",
            "0x0D (29Khz)",
            "0x0E (31Khz)",
            "0x0F (33Khz)",
            "0x10 (33Khz)",
            "0x11 (36Khz)",
            "0x12 (39Khz)",
            "0x13 (42Khz)",
            "0x14 (46Khz)",
            "0x15 (50Khz)",
            "0x16 (56Khz)",
            "0x17 (63Khz)",
            "0x18 (69Khz)",
            "0x19 (81Khz)",
            "0x1A (97Khz)",
            "0x1B (121Khz)",
            "0x1C (155Khz)",
            "0x1D (230Khz)",
            "0x1E (450Khz)",
            "0x1F (4000Khz)"});
            this.comboBox_LPF.Location = new System.Drawing.Point(215, 67);
            this.comboBox_LPF.Name = "comboBox_LPF";
            this.comboBox_LPF.Size = new System.Drawing.Size(183, 24);
            this.comboBox_LPF.TabIndex = 18;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(11, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 16);
            this.label7.TabIndex = 17;
            this.label7.Text = "LPF Value";
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(3, 520);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(117, 29);
            this.button1.TabIndex = 12;
            this.button1.Text = "Apply";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new System.Drawing.Point(138, 520);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(117, 29);
            this.button2.TabIndex = 13;
            this.button2.Text = "Restore";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox_integration_time
            // 
            this.groupBox_integration_time.Controls.Add(this.label6);
            this.groupBox_integration_time.Controls.Add(this.comboBox_fast_integration_setting);
            this.groupBox_integration_time.Location = new System.Drawing.Point(6, 2);
            this.groupBox_integration_time.Name = "groupBox_integration_time";
            this.groupBox_integration_time.Size = new System.Drawing.Size(406, 54);
            this.groupBox_integration_time.TabIndex = 14;
            this.groupBox_integration_time.TabStop = false;
            this.groupBox_integration_time.Text = "Integration Time Selection";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(11, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(145, 16);
            this.label6.TabIndex = 9;
            this.label6.Text = "Select Integration Time";
            // 
            // label_shgain
            // 
            this.label_shgain.AutoSize = true;
            this.label_shgain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_shgain.Location = new System.Drawing.Point(215, 30);
            this.label_shgain.Name = "label_shgain";
            this.label_shgain.Size = new System.Drawing.Size(52, 16);
            this.label_shgain.TabIndex = 27;
            this.label_shgain.Text = "label12";
            this.label_shgain.Visible = false;
            this.label_shgain.Click += new System.EventHandler(this.label_shgain_Click);
            // 
            // label_lpf
            // 
            this.label_lpf.AutoSize = true;
            this.label_lpf.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_lpf.Location = new System.Drawing.Point(215, 70);
            this.label_lpf.Name = "label_lpf";
            this.label_lpf.Size = new System.Drawing.Size(52, 16);
            this.label_lpf.TabIndex = 28;
            this.label_lpf.Text = "label12";
            this.label_lpf.Visible = false;
            this.label_lpf.Click += new System.EventHandler(this.label_lpf_Click);
            // 
            // label_current_bias_0
            // 
            this.label_current_bias_0.AutoSize = true;
            this.label_current_bias_0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_current_bias_0.Location = new System.Drawing.Point(215, 114);
            this.label_current_bias_0.Name = "label_current_bias_0";
            this.label_current_bias_0.Size = new System.Drawing.Size(52, 16);
            this.label_current_bias_0.TabIndex = 29;
            this.label_current_bias_0.Text = "label12";
            this.label_current_bias_0.Visible = false;
            // 
            // label_current_bias_1
            // 
            this.label_current_bias_1.AutoSize = true;
            this.label_current_bias_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_current_bias_1.Location = new System.Drawing.Point(215, 156);
            this.label_current_bias_1.Name = "label_current_bias_1";
            this.label_current_bias_1.Size = new System.Drawing.Size(52, 16);
            this.label_current_bias_1.TabIndex = 30;
            this.label_current_bias_1.Text = "label12";
            this.label_current_bias_1.Visible = false;
            this.label_current_bias_1.Click += new System.EventHandler(this.label_current_bias_1_Click);
            // 
            // label_csa_gain
            // 
            this.label_csa_gain.AutoSize = true;
            this.label_csa_gain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_csa_gain.Location = new System.Drawing.Point(215, 196);
            this.label_csa_gain.Name = "label_csa_gain";
            this.label_csa_gain.Size = new System.Drawing.Size(52, 16);
            this.label_csa_gain.TabIndex = 31;
            this.label_csa_gain.Text = "label12";
            this.label_csa_gain.Visible = false;
            this.label_csa_gain.Click += new System.EventHandler(this.label_csa_gain_Click);
            // 
            // IntegrationTimeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 554);
            this.Controls.Add(this.groupBox_integration_time);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox_analog);
            this.Controls.Add(this.groupBox_afe_timing);
            this.Name = "FormAdjustDefaultDfeTiming";
            this.Text = "Touch Integration Time Adjustment";
            this.Load += new System.EventHandler(this.FormAdjustDefaultDfeTiming_Load);
            this.groupBox_afe_timing.ResumeLayout(false);
            this.groupBox_afe_timing.PerformLayout();
            this.groupBox_analog.ResumeLayout(false);
            this.groupBox_analog.PerformLayout();
            this.groupBox_integration_time.ResumeLayout(false);
            this.groupBox_integration_time.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
