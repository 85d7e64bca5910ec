/*
 * Lets the user set the pen and touch acquisition times from the device's DAQ timing. On load, the
 * form reads three device registers and has TimingConfig derive the DAQ timing from them. It shows
 * the clock, burst time and Tck in a label, then binds the touch-mode and pen-mode time controls
 * to the device using that DAQ clock. The timing result filled at load is kept in a field and
 * reused by Reload. Set writes the two controls' registers in turn, and the checkbox turns their
 * timing checks off or on.
 */
using System;
using System.Windows.Forms;

namespace ActivePen.CorrectionEditor
{
    class ActivePenAcquisitionForm : Form
    {
        private A.DeviceConnection device;
        #region "Property Device"
        /// <summary>
        /// Getter  : return the device connection
        /// Setter  : set the device connection
        /// </summary>
        public A.DeviceConnection Device
        {
            get { return device; }
            set { device = value; }
        }
        #endregion

        /// <summary>
        /// Holds the TimingConfig used at load; timing stays unset until Load passes it by ref to
        /// CalculateExplicit.
        /// </summary>
        App.Calibration.TimingConfig timingConfig = new App.Calibration.TimingConfig();
        App.Calibration.TimingResult timing;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private System.Windows.Forms.Button button_set;
        private System.Windows.Forms.Button button1;
        private ActivePneAcquisition.ActivePneAcquisitionTimeControl acquisitionTimeCs;
        private ActivePneAcquisition.ActivePneAcquisitionTimeControl acquisitionTimeCd;
        private CheckBox checkBoxIgnore;

        public ActivePenAcquisitionForm(A.DeviceConnection device)
        {
            InitializeComponent();
            // Device is stored after the designer setup; Load runs later when the form is shown,
            // so the device is already in place when the registers are read.
            Device = device;
        }

        private void FormActivePenAcquisitionTime_Load(object sender, EventArgs e)
        {
            double edgeMode = 0;
            // The as cast yields null if the register is not a RegisterField, and GetValue then
            // throws a NullReferenceException.
            uint afeFreq = (Device.Parameters.GetRegister("Controller", "AFE", "AFE_FREQ_10", false) as F.RegisterField).GetValue();
            uint daqConfig = (Device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_DAQ_CONFIG", false) as F.RegisterField).GetValue();
            uint cdConfig = (Device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_CD_CONFIG1", false) as F.RegisterField).GetValue();

            // The edge mode is 1 only when the low three bits of TCON_DAQ_CONFIG are all set
            // (value 7); any other value leaves it at 0.
            if ((daqConfig & 0x7) == 0x07)
            {
                edgeMode = 1;
            }

            // Register fields passed: TCON_DAQ_CONFIG bits 8..12 (5 bits) and bits 4..6 (3 bits),
            // then TCON_CD_CONFIG1 bits 0..3; e.g. 0x1A37 gives 0x1A, 0x3 and the low nibble of
            // the CD register. The result is written into timing.
            timingConfig.CalculateExplicit(afeFreq, (daqConfig >> 0x8) & 0x1F, (daqConfig >> 0x4) & 0x7, cdConfig & 0xF, (int)edgeMode, ref timing);

            // Tck is multiplied by 1000 to show nanoseconds, e.g. 0.05 becomes "50.00 ns".
            label1.Text = "DAQ Clock = " + timing.Daq.ClockMhz.ToString("0.00") + " Mhz , TBurst = " + timing.Daq.BurstUs.ToString("0.00") + " us , Tck = " + (timing.Daq.TckUs * 1000).ToString("0.00") + " ns";

            // Both controls get the same DAQ clock and differ only in mode: the Cs control uses
            // touch mode and the Cd control uses pen mode.
            acquisitionTimeCs.Bind(this.Device, ActivePneAcquisition.ActivePneAcquisitionTimeControl.TouchMode, timing.Daq.ClockMhz);
            acquisitionTimeCd.Bind(this.Device, ActivePneAcquisition.ActivePneAcquisitionTimeControl.PenMode, timing.Daq.ClockMhz);
        }

        private void button_set_Click(object sender, EventArgs e)
        {
            // A return of 1 means the device is not ready and 2 means the value is not valid; any
            // other value counts as success and shows no message.
            int result = acquisitionTimeCs.WriteRegisters();
            if (result == 1)
            {
                MessageBox.Show("Device is not ready", "Paremeters are not set", MessageBoxButtons.OK);
                return;
            }
            else if (result == 2)
            {
                MessageBox.Show("Value is not valid", "Paremeters are not set", MessageBoxButtons.OK);
                return;
            }

            // The Cd control is written only after the Cs write succeeds, so a Cd failure leaves
            // the Cs registers already written.
            result = acquisitionTimeCd.WriteRegisters();
            if (result == 1)
            {
                MessageBox.Show("Device is not ready", "Paremeters are not set", MessageBoxButtons.OK);
                return;
            }
            else if (result == 2)
            {
                MessageBox.Show("Value is not valid", "Paremeters are not set", MessageBoxButtons.OK);
                return;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Reload rebinds with the frequency from the last Load; the registers are not read
            // again, so timing must already be set by Load.
            acquisitionTimeCs.Bind(this.Device, ActivePneAcquisition.ActivePneAcquisitionTimeControl.TouchMode, timing.Daq.ClockMhz);
            acquisitionTimeCd.Bind(this.Device, ActivePneAcquisition.ActivePneAcquisitionTimeControl.PenMode, timing.Daq.ClockMhz);
        }
       

        private void checkBoxIgnore_CheckedChanged(object sender, EventArgs e)
        {
            // A checked box means the warnings are ignored, so both controls get the inverse as
            // their timing-check flag.
            acquisitionTimeCs.SetCheckTiming(!checkBoxIgnore.Checked);
            acquisitionTimeCd.SetCheckTiming(!checkBoxIgnore.Checked);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and attaches the Load, click and checkbox handlers, so the
        /// constructor must call this before the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.button_set = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.checkBoxIgnore = new System.Windows.Forms.CheckBox();
            this.acquisitionTimeCd = new ActivePneAcquisition.ActivePneAcquisitionTimeControl();
            this.acquisitionTimeCs = new ActivePneAcquisition.ActivePneAcquisitionTimeControl();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label_daq_clock";
            this.label1.Size = new System.Drawing.Size(106, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "DAQ_CLOCK";
            // 
            // button_set
            // 
            this.button_set.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_set.Location = new System.Drawing.Point(12, 461);
            this.button_set.Name = "button_set";
            this.button_set.Size = new System.Drawing.Size(85, 32);
            this.button_set.TabIndex = 4;
            this.button_set.Text = "Set";
            this.button_set.UseVisualStyleBackColor = true;
            this.button_set.Click += new System.EventHandler(this.button_set_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(115, 461);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(85, 32);
            this.button1.TabIndex = 5;
            this.button1.Text = "Reload";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // checkBoxIgnore
            // 
            this.checkBoxIgnore.AutoSize = true;
            this.checkBoxIgnore.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxIgnore.Location = new System.Drawing.Point(218, 465);
            this.checkBoxIgnore.Name = "checkBox_ignore_warning";
            this.checkBoxIgnore.Size = new System.Drawing.Size(137, 24);
            this.checkBoxIgnore.TabIndex = 8;
            this.checkBoxIgnore.Text = "Ignore Warning";
            this.checkBoxIgnore.UseVisualStyleBackColor = true;
            this.checkBoxIgnore.CheckedChanged += new System.EventHandler(this.checkBoxIgnore_CheckedChanged);
            // 
            // acquisitionTimeCd
            // 
            this.acquisitionTimeCd.Location = new System.Drawing.Point(2, 255);
            this.acquisitionTimeCd.Name = "userControlActivePneAcqusitionTime_cd";
            this.acquisitionTimeCd.Size = new System.Drawing.Size(575, 200);
            this.acquisitionTimeCd.TabIndex = 7;
            // 
            // acquisitionTimeCs
            // 
            this.acquisitionTimeCs.Location = new System.Drawing.Point(2, 42);
            this.acquisitionTimeCs.Name = "userControlActivePneAcqusitionTime_cs";
            this.acquisitionTimeCs.Size = new System.Drawing.Size(575, 200);
            this.acquisitionTimeCs.TabIndex = 6;
            // 
            // ActivePenAcquisitionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 498);
            this.Controls.Add(this.checkBoxIgnore);
            this.Controls.Add(this.acquisitionTimeCd);
            this.Controls.Add(this.acquisitionTimeCs);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button_set);
            this.Controls.Add(this.label1);
            this.Name = "FormActivePenAcquisition";
            this.Text = "Active Pen Acquisition Time Adjustment";
            this.Load += new System.EventHandler(this.FormActivePenAcquisitionTime_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
