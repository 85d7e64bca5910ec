/*
 * Computes timing register values for a touch sensor clock, and reads burst type and panel mode
 * from device registers. ComputeFrequency turns a register index and mode into MHz: an index
 * divided by 12 in mode 0, or an odd index divided by 24 in mode 6. QuantizeFrequency goes the
 * other way, and the static constructor lists the frequencies in adjustable_freq. Calculate
 * dispatches to CalculateFromCode or to CalculateExplicit. CalculateFromCode derives register
 * fields from a clock code and two times. CalculateExplicit derives the times from given fields.
 * Both fill the same TimingResult, so either can take what the other produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using A;
using F;

namespace App.Calibration
{
    /// <summary>
    /// Register calcutor
    /// </summary>
    class TimingConfig
    {
        #region Constant declarations

        /// <summary>
        /// With MinIndex, this bounds the frequency index to 12..96. ComputeFrequency returns 0
        /// outside that range, and QuantizeFrequency halves any index at or above 96.
        /// </summary>
        private const uint GAIN_UPPERBOUND = 12 * 8;
        private const uint FIRST_GAIN_MIN = 4;
        public const uint MinIndex = 12;
        private const uint GAIN_SMOOTHNESS = 1;
        private const double GAIN_GRADIENT = 1.0;

        #endregion Constant declarations

        #region Public variable

        public BurstType Polarity;
        /// <summary>
        /// Set by LoadTouchMode.
        /// </summary>
        public PanelMode TouchMode;

        /// <summary>
        /// attribute
        /// </summary>
        private DeviceConnection _device;
        private uint _gain;
        private double _hopping_freq;
        private double _original_freq;
        private uint _mod_no;
        private uint _mod_cut;

        /// <summary>
        /// special for ctrl_config1
        /// </summary>
        private uint dv_cut_ref_mod;

        #region Blackbox get/set

        public DeviceConnection Device { get { return _device; } set { _device = value; } }
        /// <summary>
        /// Read by the GAIN path of Calculate and by CalculateExplicitScaled. A code above 100 is
        /// taken as hundredths of a MHz and any other code as tenths, so 200 and 20 both mean 2.0
        /// MHz.
        /// </summary>
        public uint ClockCode { get { return _gain; } set { _gain = value; } }
        /// <summary>
        /// IntegrationTime and TransferTime are the hopping and original times that the GAIN path
        /// passes to CalculateCore.
        /// </summary>
        public double IntegrationTime { get { return _hopping_freq; } set { _hopping_freq = value; } }
        public double TransferTime { get { return _original_freq; } set { _original_freq = value; } }
        public uint Divider { get { return _mod_no; } set { _mod_no = value; } }
        public uint Phase { get { return _mod_cut; } set { _mod_cut = value; } }
        public uint Index { get { return dv_cut_ref_mod; } set { dv_cut_ref_mod = value; } }

        #endregion Blackbox get/set

        #endregion Public variable

        #region Private variable

        /// <summary>
        /// for CTRL_CONFIG0
        /// </summary>
        static public readonly double[] adjustable_freq;

        #endregion Private variable

        #region Function declarations

        #region Constructors

        /// <summary>
        /// Walks index from 96 down to 12. For each it adds the odd-step frequency (2*index+1)/24
        /// and the even-step frequency index/12, skipping zeros and exact duplicates. The result
        /// runs from 8.0 down to 1.0 MHz in descending order, in 1/12 steps above 4 MHz and 1/24
        /// steps below.
        /// </summary>
        static TimingConfig()
        {
            List<double> lstAdjust = new List<double>();

            // Gain smoothing
            for (int index = Convert.ToInt32(GAIN_UPPERBOUND); index >= Convert.ToInt32(MinIndex); index--)
            {
                TimingConfig config = new TimingConfig();

                // For index 47 this is ComputeFrequency(95, 6) = 95/24 ≈ 3.958. From index 48 up,
                // 2*index+1 exceeds 96 and the call returns 0.
                double tmp = config.ComputeFrequency(Convert.ToUInt32(index * 2 + 1), 6);

                if (tmp != 0 && !lstAdjust.Contains(tmp))
                {
                    lstAdjust.Add(tmp);
                }

                // For index 47 this is 47/12 ≈ 3.917, just below the odd step added before it.
                tmp = config.ComputeFrequency(Convert.ToUInt32(index), 0);

                if (tmp != 0 && !lstAdjust.Contains(tmp))
                {
                    lstAdjust.Add(tmp);
                }
            }

            TimingConfig.adjustable_freq = new double[lstAdjust.Count];

            for (int i = 0; i < lstAdjust.Count; ++i)
            {
                TimingConfig.adjustable_freq[i] = lstAdjust[i];
            }
        }

        /// <summary>
        /// Initializes a new instance of TimingConfig.
        /// </summary>
        public TimingConfig()
        { }

        public TimingConfig(DeviceConnection device, int panel_config)
        {
        }

        /// <summary>
        /// Initializes a new instance of TimingConfig.
        /// </summary>
        public TimingConfig(uint clock_code, double integration_time, double transfer_time)
        {
            this.ClockCode = clock_code;
            this.IntegrationTime = integration_time;
            this.TransferTime = transfer_time;
        }
        #endregion

        #region
        /// <summary>
        /// Determines which mid_gb does user define
        /// </summary>
        /// <param name="mid_ver">Middle ground ver</param>
        /// <returns></returns>
        private BurstType ToBurstType(int mid_ver)
        {
            // Labels 1 to 3 map to the three burst types; 0, or any other value, gives DONTCARE.
            if (mid_ver == 1)
                return BurstType.GB;
            if (mid_ver == 2)
                return BurstType.GB_MAP;
            if (mid_ver == 3)
                return BurstType.GB2_MAP;
            return BurstType.DONTCARE;
        }
        /// <summary>
        /// Determines which mid_gb does user define
        /// </summary>
        /// <param name="device">Interface object</param>
        /// <returns></returns>
        public BurstType ComputeTouchLevel(DeviceConnection device)
        {
            // LOG_Y1 and LOG_YN give an inclusive channel range. Channels must lie within 0..47,
            // since the six enable words hold eight channels each.
            int start_ch = (device.Parameters.GetRegister("SelsaTia System", "Touch Panel", "LOG_Y1", false) as IntSetting).GetValue();
            int end_ch = (device.Parameters.GetRegister("SelsaTia System", "Touch Panel", "LOG_YN", false) as IntSetting).GetValue();

            ushort[] tcon_cd_ins = new ushort[6];
            tcon_cd_ins[0] = (device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CD_ENABLE_0", false) as RegisterField).GetValue();
            tcon_cd_ins[1] = (device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CD_ENABLE_1", false) as RegisterField).GetValue();
            tcon_cd_ins[2] = (device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CD_ENABLE_2", false) as RegisterField).GetValue();
            tcon_cd_ins[3] = (device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CD_ENABLE_3", false) as RegisterField).GetValue();
            tcon_cd_ins[4] = (device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CD_ENABLE_4", false) as RegisterField).GetValue();
            tcon_cd_ins[5] = (device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CD_ENABLE_5", false) as RegisterField).GetValue();
            BurstType result = BurstType.DONTCARE;
            for (int i = start_ch; i <= end_ch; ++i)
            {
                // Each 16-bit enable word packs eight 2-bit labels. For example, channel 10 reads
                // word 1, bits 4 and 5.
                ushort temp = tcon_cd_ins[i / 8];
                int j = i % 8;
                int label = (temp >> (j * 2)) & 3;
                // The first channel sets the expected type. Any later channel with a different
                // label makes the whole range DONTCARE.
                if (i == start_ch)
                    result = this.ToBurstType(label);
                BurstType check_label = this.ToBurstType(label);
                if (result != check_label)
                    return BurstType.DONTCARE;
            }
            // An empty range, with start after end, also returns DONTCARE.
            return result;
        }
        public void LoadTouchMode(DeviceConnection device)
        {
            ushort TCON_DAQ_CONFIG = (device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_DAQ_CONFIG", false) as RegisterField).GetValue();
            this.TouchMode = PanelMode.SEL;
            // FIX only when the low three bits are all set; otherwise SEL.
            if ((TCON_DAQ_CONFIG & 7) == 7)
                this.TouchMode = PanelMode.FIX;
        }
        /// <summary>
        /// Calculate the register value of M
        /// </summary>
        /// <param name="adjust_type">gain/frequenc/cut</param>
        /// <param name="panel_config">panel mode</param>
        /// <returns></returns>
        public int Calculate(CalculationMode adjust_type, int panel_config, ref TimingResult timing, double mod_no_ratio = 3.5)
        {
            // Only the GAIN path uses mod_no_ratio and this instance's ClockCode, IntegrationTime
            // and TransferTime.
            switch (adjust_type)
            {
                case CalculationMode.GAIN:
                    return this.CalculateFromCode(this.ClockCode, this.IntegrationTime, this.TransferTime, panel_config, mod_no_ratio, ref timing);
                case CalculationMode.FREQ:
                default:
                    // The FREQ path reads its inputs from timing.Fields, which CalculateCore also writes,
                    // so a result can be fed back in.
                    return this.CalculateExplicit(timing.Fields.ClockCode, timing.Fields.Trcsa, timing.Fields.Tdinit, timing.Fields.Txoe, panel_config, ref timing);
            }
        }

        /// <summary>
        /// Returns 0 on success or -1 to -7 naming the check that failed; timing is written only after
        /// every check passes.
        /// </summary>
        private int CalculateCore(double gain, double hopping_frequency, double original_frequency, int panel_config, double mod_no_ratio, ref TimingResult timing, bool enhanced = false)
        {
            // max_ratio is the 128-tick burst and min_ratio one tick, both in microseconds when
            // gain is in MHz. At gain 2.0 they are 64 and 0.5.
            double max_ratio = Convert.ToDouble(128) / gain;
            double min_ratio = Convert.ToDouble(1) / gain;

            // Both times are rounded to whole ticks. At gain 2.0, times 10 and 8 give up_amt 20
            // and dn_amt 16.
            int up_amt = Convert.ToInt32(Math.Floor(hopping_frequency * gain + 0.5));
            int dn_amt = Convert.ToInt32(Math.Floor(original_frequency * gain + 0.5));

            int fst_gain;
            int mod_no_gain;
            // At gain 2.0 with mod_no_ratio 3.5, both fst_gain and mod_no_gain come out as 1.
            this.ComputeAdjustments(gain, mod_no_ratio, out fst_gain, out mod_no_gain);

            // Fails when the hopping time plus four ticks for each fst_gain and mod_no_gain step
            // exceeds the burst. The example gives 40 + 2 + 2 = 44, within 64.
            if (hopping_frequency * 4 + Convert.ToDouble(fst_gain) * 4 * min_ratio + Convert.ToDouble(mod_no_gain) * 4 * min_ratio > max_ratio)
                return -1;

            // Fails when the ticks left after 4 * up_amt cannot hold (fst_gain + 1) * 4 +
            // mod_no_gain * 4. The example has 48 left against 12.
            if (128 - 4 * up_amt < (fst_gain + 1) * 4 + mod_no_gain * 4)
                return -2;

            // The original time may not exceed the hopping time.
            if (dn_amt > up_amt)
                return -3;

            // From here the times are the rounded tick counts converted back, so the values
            // derived below agree with the stored tick counts.
            hopping_frequency = up_amt * min_ratio;
            original_frequency = dn_amt * min_ratio;

            // The tick budget still free: 128 - 80 - 4 - 4 = 40 in the example.
            int factm = 128 - 4 * up_amt - fst_gain * 4 - mod_no_gain * 4;

            // Splits the free budget by mod_no_ratio, adds the mod_no_gain share and masks to a
            // multiple of 4. In the example 4 + 40/4.5 ≈ 12.9 truncates to 12, already a multiple
            // of 4.
            int dv_mod_len = Convert.ToInt32((int)(mod_no_gain * 4 + factm * 1.0 / (mod_no_ratio + 1.0)) & 0xFFFFFFFC);
            // The ticks left of 127: 127 - 12 - 80 = 35 in the example.
            int check_mod_len = 127 - dv_mod_len - 4 * up_amt;

            // The gap between the two times in ticks, rounded: (10 - 8) * 2 + 0.5 floors to 4.
            int dv_freq_adjuster = Convert.ToInt32(Math.Floor((hopping_frequency - original_frequency) * gain + 0.5));

            if (1 + check_mod_len + dv_mod_len + up_amt * 4 != 128)
                return -4;
            // Field values from the lengths: 12 / 4 = 3 and 36 / 4 - 1 = 8 in the example.
            int check_no_adjust = dv_mod_len / 4;
            int check_fst_adjust = (check_mod_len + 1) / 4 - 1;
            // These limits match the field widths packed into timing_setting.daq_config and cd_config1 below.
            if (check_no_adjust > 7)
                return -5;
            if (check_fst_adjust > 14)
                return -6;
            if (dv_freq_adjuster > 15)
                return -7;

            if (enhanced)
            {
                // The gain is stored back in the same scale it was decoded from: hundredths when
                // enhanced, tenths otherwise. Rounded, since a code such as 115 decodes to 1.15,
                // whose product with 100 falls just below 115.
                timing.Fields.ClockCode = (uint)Math.Round(gain * 100);
            }
            else
            {
                // Gives back the tenths code; the example stores 20.
                timing.Fields.ClockCode = (uint)(gain * 10);
            }
            // Times derived back from tick counts. The example gives reset 35/2 = 17.5, initial 6,
            // transfer (20 - 4)/2 = 8 and integration 10.
            timing.internal_time_setting.reset_time = check_mod_len / gain;
            timing.internal_time_setting.initial_time = dv_mod_len / gain;
            timing.internal_time_setting.transfer_time = (up_amt - dv_freq_adjuster) / gain;
            timing.internal_time_setting.integration_time = up_amt / gain;
            // Packs check_fst_adjust from bit 8 and check_no_adjust from bit 4, plus 2 + 5 *
            // panel_config. The example gives (8 << 8) + (3 << 4) + 2 = 0x832 for panel_config 0.
            timing.timing_setting.daq_config = Convert.ToUInt32((check_fst_adjust << 8) + (check_no_adjust << 4) + 2 + 5 * panel_config);
            // 0x40, plus panel_config at bit 5, plus dv_freq_adjuster in the low bits. The example
            // gives 0x44.
            timing.timing_setting.cd_config1 = Convert.ToUInt32(0x40 + (panel_config << 5) + dv_freq_adjuster);
            // The FREQ path of Calculate reads Tdinit, Trcsa and Txoe back as its fst_gain,
            // max_mod_no and down_step arguments.
            timing.Fields.Tdinit = Convert.ToUInt32(check_no_adjust);
            timing.Fields.Trcsa = Convert.ToUInt32(check_fst_adjust);
            timing.Fields.Txoe = Convert.ToUInt32(dv_freq_adjuster);
            if (enhanced)
            {
                timing.Daq.FrequencyIndex = this.ResolveHundredths(timing.Fields.ClockCode); //fq_64;
            }
            else
            {
                timing.Daq.FrequencyIndex = this.ResolveTenths(timing.Fields.ClockCode); //fq_64;
            }
            timing.Daq.ClockMhz = gain;
            timing.Daq.TckUs = min_ratio;
            timing.Daq.BurstUs = max_ratio;

            return 0;
        }

        /// <summary>
        /// Calculate the register value of M
        /// </summary>
        /// <param name="gain">gain</param>
        /// <param name="panel_config">panel mode</param>
        /// <param name="timing">bit wise struct</param>
        /// <param name="hopping_frequency">hopping freq.(MHz)</param>
        /// <param name="original_frequency">original freq.(MHz)</param>
        /// <param name="mod_no_ratio">frame rate ratio</param>
        /// <returns></returns>
        public int CalculateFromCode(uint gain, double hopping_frequency, double original_frequency, int panel_config, double mod_no_ratio, ref TimingResult timing)
        {
            // A code above 100 is read as hundredths (115 gives 1.15 MHz) and any other code as
            // tenths (20 gives 2.0). enhanced carries the scale on to CalculateCore.
            double adjustable_gain = 0;
            bool enhanced = false;
            if (gain > 100)
            {
                adjustable_gain = (double)(gain) / 100.0;
                enhanced = true;
            }
            else
                adjustable_gain = (double)(gain) / 10.0;
            return this.CalculateCore(adjustable_gain, hopping_frequency, original_frequency, panel_config, mod_no_ratio, ref timing, enhanced);
        }

        public int CalculateFromScaled(double gain, double hopping_frequency, double original_frequency, int panel_config, double mod_no_ratio, ref TimingResult timing)
        {
            bool enhanced = false;

            // Values above 100 are taken as hundredths; smaller values are used as MHz directly.
            if (gain > 100)
            {
                gain = gain / 100.0;
                enhanced = true;
            }
            // Unlike CalculateFromCode, the gain is a clock in MHz, not a register code; it is
            // first snapped to the nearest frequency the index table can express.
            gain = this.SnapToFrequency(gain);
            return this.CalculateCore(gain, hopping_frequency, original_frequency, panel_config, mod_no_ratio, ref timing, enhanced);
        }

        public double SnapToFrequency(double gain)
        {
            int fst_gain = 0;
            // Quantizes to an index and a mode, then converts back. For example, 1.6 MHz gives
            // index 19 in mode 0, which is 19/12 ≈ 1.583. Outside 0.5..8 MHz the result is 0.
            uint freq_index = this.QuantizeFrequency(gain, out fst_gain);
            return this.ComputeFrequency(freq_index, fst_gain);
        }

        /// <summary>
        /// Sets or clears, as a pair, the bits CalculateCore adds for panel_config 1 (the 5 in
        /// daq_config and 0x20 in cd_config1).
        /// </summary>
        public void ApplyEnable(int panel_config, ref TimingResult timing)
        {
            if (1 == panel_config)
            {
                // After a calculation with panel_config 0 or 1, the low bits of daq_config end as
                // 7 when set and 2 when cleared.
                timing.timing_setting.daq_config = timing.timing_setting.daq_config | 5;
                timing.timing_setting.cd_config1 = timing.timing_setting.cd_config1 | 0x20;
            }
            else
            {
                timing.timing_setting.daq_config &= ~5u;
                timing.timing_setting.cd_config1 &= ~0x20u;
            }
        }

        /// <summary>
        /// Calculate the register value of M
        /// </summary>
        /// <param name="gain">gain</param>
        /// <param name="max_mod_no">max model</param>
        /// <param name="fst_gain">first gain</param>
        /// <param name="down_step">down step</param>
        /// <param name="panel_config">panel mode</param>
        /// <param name="timing">bit wise struct</param>
        /// <returns></returns>
        public int CalculateExplicit(uint gain, uint max_mod_no, uint fst_gain, uint down_step, int panel_config, ref TimingResult timing)
        {
            double adjustable_gain = 0;

            // Same decoding as CalculateFromCode: hundredths above 100, tenths otherwise.
            if (gain > 100)
                adjustable_gain = (double)(gain) / 100.0;
            else
                adjustable_gain = (double)(gain) / 10.0;

            double max_ratio = Convert.ToDouble(128) / adjustable_gain;
            double min_ratio = Convert.ToDouble(1) / adjustable_gain;

            // Unlike CalculateCore, no field is checked against a limit, and the method returns 0.
            // With code 20, max_mod_no 8, fst_gain 3 and down_step 4, real_up_amt is (8 + 1) * 4 +
            // 12 = 48.
            uint real_up_amt = (max_mod_no + 1) * 4 + fst_gain * 4;
            // The example gives initial 6, reset 35/2 = 17.5, integration (32 - 12)/2 = 10 and
            // transfer (32 - 12 - 4)/2 = 8. These are the times CalculateCore produced for those
            // same fields.
            double real_freq_ub = Convert.ToDouble(fst_gain * 4) / adjustable_gain;
            double real_freq_hopping = Convert.ToDouble((max_mod_no + 1) * 4 - 1) / adjustable_gain;
            double real_freq_original = (32 - Convert.ToDouble(real_up_amt) / 4) / adjustable_gain;
            double customized_freq_original = (32 - Convert.ToDouble(real_up_amt) / 4 - down_step) / adjustable_gain;
            timing.Fields.ClockCode = gain;
            timing.internal_time_setting.reset_time = real_freq_hopping;
            timing.internal_time_setting.initial_time = real_freq_ub;
            timing.internal_time_setting.transfer_time = customized_freq_original;
            timing.internal_time_setting.integration_time = real_freq_original;
            // Same packing as CalculateCore, giving 0x832 and 0x44 in the example. Feeding
            // CalculateCore's fields back through the FREQ path therefore reproduces its
            // registers.
            timing.timing_setting.daq_config = (max_mod_no << 8) + (fst_gain << 4) + 2 + Convert.ToUInt32(5 * panel_config);
            timing.timing_setting.cd_config1 = Convert.ToUInt32(0x40 + (panel_config << 5)) + down_step;
            timing.Fields.Tdinit = fst_gain;
            timing.Fields.Trcsa = max_mod_no;
            timing.Fields.Txoe = down_step;
            if (gain > 100)
            {
                timing.Daq.FrequencyIndex = this.ResolveHundredths(gain); //fq_64;
            }
            else
            {
                timing.Daq.FrequencyIndex = this.ResolveTenths(gain); //fq_64;
            }
            timing.Daq.ClockMhz = adjustable_gain;
            timing.Daq.TckUs = min_ratio;
            timing.Daq.BurstUs = max_ratio;

            return 0;
        }

        public int CalculateExplicitScaled(double gain, uint max_mod_no, uint fst_gain, uint down_step, int panel_config, ref TimingResult timing)
        {
            // Snaps the MHz value without the hundredths decoding of CalculateFromScaled. The rest
            // matches CalculateExplicit, except that the stored ClockCode and FrequencyIndex come
            // from this instance's ClockCode.
            double adjustable_gain = this.SnapToFrequency(gain);
            double max_ratio = Convert.ToDouble(128) / adjustable_gain;
            double min_ratio = Convert.ToDouble(1) / adjustable_gain;

            uint real_up_amt = (max_mod_no + 1) * 4 + fst_gain * 4;
            double real_freq_ub = Convert.ToDouble(fst_gain * 4) / adjustable_gain;
            double real_freq_hopping = Convert.ToDouble((max_mod_no + 1) * 4 - 1) / adjustable_gain;
            double real_freq_original = (32 - Convert.ToDouble(real_up_amt) / 4) / adjustable_gain;
            double customized_freq_original = (32 - Convert.ToDouble(real_up_amt) / 4 - down_step) / adjustable_gain;
            timing.Fields.ClockCode = this.ClockCode;
            timing.internal_time_setting.reset_time = real_freq_hopping;
            timing.internal_time_setting.initial_time = real_freq_ub;
            timing.internal_time_setting.transfer_time = customized_freq_original;
            timing.internal_time_setting.integration_time = real_freq_original;
            timing.timing_setting.daq_config = (max_mod_no << 8) + (fst_gain << 4) + 2 + Convert.ToUInt32(5 * panel_config);
            timing.timing_setting.cd_config1 = Convert.ToUInt32(0x40 + (panel_config << 5)) + down_step;
            timing.Fields.Tdinit = fst_gain;
            timing.Fields.Trcsa = max_mod_no;
            timing.Fields.Txoe = down_step;
            // Decodes ClockCode as CalculateExplicit decodes its gain: hundredths above 100,
            // tenths otherwise.
            if (this.ClockCode > 100)
            {
                timing.Daq.FrequencyIndex = this.ResolveHundredths(this.ClockCode); //fq_64;
            }
            else
            {
                timing.Daq.FrequencyIndex = this.ResolveTenths(this.ClockCode); //fq_64;
            }
            timing.Daq.ClockMhz = adjustable_gain;
            timing.Daq.TckUs = min_ratio;
            timing.Daq.BurstUs = max_ratio;

            return 0;
        }

        public int ResolveTenths(uint gain)
        {
            int fst_gain = 0;
            // Code 20 gives 2.0 MHz, index 48 halved to 24 in mode 0; the mode is discarded.
            double gain_enhanced = gain;
            gain_enhanced /= 10;
            return Convert.ToInt32(this.QuantizeFrequency(gain_enhanced, out fst_gain));
        }

        public int ResolveHundredths(uint gain)
        {
            int fst_gain = 0;
            double gain_enhanced = gain;

            // Code 115 gives 1.15 MHz; 27.6 rounds to 28, which is halved to 14.
            gain_enhanced /= 100;
            return Convert.ToInt32(this.QuantizeFrequency(gain_enhanced, out fst_gain));
        }

        public double ComputeFrequency(uint freq_index, int ctrl_config0)
        {
            uint f = freq_index;
            double freq = f;

            // Any index outside 12..96 gives 0, which the static constructor skips.
            if (f > GAIN_UPPERBOUND || f < MinIndex)
                return 0;

            switch (ctrl_config0)
            {
                case 0:
                case 6:
                    // Mode 6 accepts only odd indices and divides by 24; mode 0 accepts any index
                    // and divides by 12. So 39 in mode 6 gives 1.625, and 18 in mode 0 gives 1.5.
                    if (f % 2 == 0 && ctrl_config0 == 6)
                        return 0;

                    freq /= 2;
                    freq /= ctrl_config0 + 6;
                    return freq;
            }
            // Any other mode gives 0.
            return 0;
        }

        public uint QuantizeFrequency(double reference_gain, out int ctrl_config0)
        {
            ctrl_config0 = 6;
            // Outside 0.5..8 MHz, returns 0 with ctrl_config0 left at 6.
            if (reference_gain > 8 || reference_gain < 0.5)
                return 0;

            // The index in 1/24 MHz steps, rounded. For example, 1.625 gives 39, which stays in
            // mode 6 because it is odd.
            reference_gain *= 24;
            uint freq_index = Convert.ToUInt32(Math.Floor(reference_gain + 0.5));
            // Below 24 the nearest odd index is taken, since an even one would halve below index
            // 12; for example gain 0.5 gives 13.
            if (freq_index < 2 * MinIndex)
                freq_index = Convert.ToUInt32(2 * Math.Floor(reference_gain / 2) + 1);
            // An even index, or one at 96 or above, is halved into mode 0. For example, 2.0 gives
            // 48 then 24, and 5.0 gives 120 then 60, which is 5.0 again in 1/12 steps.
            if (freq_index >= GAIN_UPPERBOUND || freq_index % 2 == 0)
            {
                freq_index >>= 1;
                ctrl_config0 = 0;
            }

            return freq_index;
        }

        private void ComputeAdjustments(double gain, double mod_no_ratio, out int fst_gain, out int mod_no_gain)
        {
            // fst_gain is the smallest value below 32 with (4 * fst_gain + 3) / gain at least
            // mod_no_ratio. mod_no_gain is the smallest below 8 with 4 * mod_no_gain / gain at
            // least 1. A loop that finds none leaves 32 or 8.
            double min_ratio = 1 / gain;
            for (fst_gain = 0; fst_gain < 32; fst_gain++)
            {
                if (Convert.ToDouble((fst_gain + 1) * 4) / gain - min_ratio >= mod_no_ratio)
                    break;
            }

            for (mod_no_gain = 0; mod_no_gain < 8; mod_no_gain++)
            {
                if ((double)mod_no_gain * 4 / gain >= 1)
                    break;
            }
        }
        #endregion
        #endregion
    }
}
