/*
 * A WinForms control that shows four acquisition-timing registers of a touch or pen sensor as
 * times, lets the user pick new times from combo boxes, and writes the encoded registers back to
 * the device. Bind must run first: it reads the four registers, derives each time, fills the
 * candidate lists and validates the timing. Each combo handler re-encodes its register from the
 * chosen time and refreshes its hex label. The SWIN and acquisition handlers also re-run
 * ValidateTiming, whose timingValid result gates WriteRegisters.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Measurements;
using A;
using F;

#endregion

namespace ActivePneAcquisition
{
    internal class ActivePneAcquisitionTimeControl : UserControl
    {
        /// <summary>
        /// SensorMode values: TouchMode selects the "Touch Sensor"/"TS" registers, and any other
        /// value selects the "Pen Sensor"/"PS" ones, in both Bind and WriteRegisters.
        /// </summary>
        public const int TouchMode = 0;
        public const int PenMode = 1;
        public DeviceConnection Device = null;
        public int SensorMode = TouchMode;
        /// <summary>
        /// Counts per displayed time unit; every count-to-time conversion divides by it, and every
        /// time-to-count conversion multiplies by it and rounds.
        /// </summary>
        public double ScaleFactor;
        /// <summary>
        /// Cached raw register values; they are only sent to the device by WriteRegisters.
        /// </summary>
        private ushort swinRegister = 0;
        private ushort ckdrescpRegister = 0;
        private ushort memmirRegister = 0;
        private ushort memrectRegister = 0;
        private double acquisitionTime = 0.0;
        private double swinTime = 0.0;
        private double mirrorTime = 0.0;
        private double rectifierTime = 0.0;
        /// <summary>
        /// Set only by ValidateTiming; WriteRegisters refuses with code 2 while it is false and
        /// checkTiming is on.
        /// </summary>
        private bool timingValid = false;
        private bool checkTiming = true;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox;
        private Label labelWarningMessage;
        private ComboBox comboBoxSwin;
        private ComboBox comboBoxRectTime;
        private ComboBox comboBoxMirrorTime;
        private ComboBox comboBoxIntegrationTime;
        private Label labelRectifierTime;
        private Label labelMemrect;
        private Label labelMemmir;
        private Label labelIntegrationTime;
        private Label labelCkdrescp;
        private Label labelSwin;
        private Label labelSeparator;
        private Label labelSwinTime;
        private Label labelMirrorTime;

        public ActivePneAcquisitionTimeControl()
        {
            InitializeComponent();
            checkTiming = true;
        }

        /// <summary>
        /// Turning checking off does not hide an existing warning; that happens at the next
        /// ValidateTiming call.
        /// </summary>
        public void SetCheckTiming(bool check)
        {
            checkTiming = check;
        }

        /// <summary>
        /// The order matters: registers must be cached before times are derived, and times before
        /// the lists and validation use them. FillComboBoxItems(0) rebuilds all four lists because
        /// 0 matches no skip value.
        /// </summary>
        public void Bind(DeviceConnection device, int sensorMode, double scaleFactor)
        {
            Device = device;
            SensorMode = sensorMode;
            ScaleFactor = scaleFactor;
            if (SensorMode == TouchMode)
            {
                groupBox.Text = "CS";
                swinRegister = (Device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_DAQ_SWIN", false) as RegisterField).GetValue();
                ckdrescpRegister = (Device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_DAQ_CKDRESCP", false) as RegisterField).GetValue();
                memmirRegister = (Device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_DAQ_MEMMIR", false) as RegisterField).GetValue();
                memrectRegister = (Device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_DAQ_MEMRECT", false) as RegisterField).GetValue();
            }
            else
            {
                groupBox.Text = "CD";
                swinRegister = (Device.Parameters.GetRegister("Pen Sensor", "PS", "TCON_DAQ_PSISWIN", false) as RegisterField).GetValue();
                ckdrescpRegister = (Device.Parameters.GetRegister("Pen Sensor", "PS", "TCON_DAQ_CKDRESCP", false) as RegisterField).GetValue();
                memmirRegister = (Device.Parameters.GetRegister("Pen Sensor", "PS", "TCON_DAQ_MEMMIR", false) as RegisterField).GetValue();
                memrectRegister = (Device.Parameters.GetRegister("Pen Sensor", "PS", "TCON_DAQ_MEMRECT", false) as RegisterField).GetValue();
            }

            labelSwin.Text = (SensorMode == TouchMode ? "TCON_DAQ_SWIN" : "TCON_DAQ_PSISWIN") + " = 0x" + swinRegister.ToString("X4");
            labelCkdrescp.Text = "TCON_DAQ_CKDRESCP = 0x" + ckdrescpRegister.ToString("X4");
            labelMemmir.Text = "TCON_DAQ_MEMMIR = 0x" + memmirRegister.ToString("X4");
            labelMemrect.Text = "TCON_DAQ_MEMRECT = 0x" + memrectRegister.ToString("X4");
            UpdateTimesFromRegisters();
            FillComboBoxItems(0);
            ValidateTiming();
        }

        private void UpdateTimesFromRegisters()
        {
            // The low 7 bits hold a count, and time is (126 - count) / ScaleFactor; e.g. register
            // 0x00E4 with ScaleFactor 10 gives count 100 and 2.60.
            acquisitionTime = (126 - (ckdrescpRegister & 127)) / ScaleFactor;
            swinTime = (126 - (swinRegister & 127)) / ScaleFactor;
            // Mask 0x7F00 takes bits 8–14, and the stored value is one more than the time in
            // counts; e.g. 0x0B01 at ScaleFactor 10 gives (11 - 1) / 10 = 1.00.
            mirrorTime = (((memmirRegister & 32512) >> 8) - 1) / ScaleFactor;
            rectifierTime = (((memrectRegister & 32512) >> 8) - 1) / ScaleFactor;
            comboBoxIntegrationTime.Text = acquisitionTime.ToString("0.00");
            comboBoxSwin.Text = swinTime.ToString("0.00");
            comboBoxMirrorTime.Text = mirrorTime.ToString("0.00");
            comboBoxRectTime.Text = rectifierTime.ToString("0.00");
        }

        /// <summary>
        /// skip names one list to leave untouched (1 acquisition, 2 SWIN, 3 mirror, 4 rectifier);
        /// any other value rebuilds all four.
        /// </summary>
        private void FillComboBoxItems(int skip)
        {
            // The longest offered acquisition keeps a 4-count margin over SWIN, the same rule
            // ValidateTiming enforces; e.g. SWIN count 100 at ScaleFactor 10 caps it at (126 -
            // 104) / 10 = 2.2.
            int minCount = swinRegister & 127;
            minCount += 4;
            double maxAcquisition = (126.0 - minCount) / ScaleFactor;
            if (skip != 1)
            {
                comboBoxIntegrationTime.Items.Clear();
                // Candidates run from 1.0 to 21.0 in 0.5 steps and are snapped to whole counts
                // before display. For example, at ScaleFactor 3, 1.5 gives Math.Round(4.5) = 4
                // (rounding to even), so the count is 122 and the entry is 1.33.
                for (int step = 0; step <= 40; step++)
                {
                    double time = 1.0 + step * 0.5;
                    int count = 126 - (int)Math.Round(time * ScaleFactor);
                    time = (126 - count) / ScaleFactor;
                    // Candidate times never decrease, so the first one over the limit ends the
                    // list.
                    if (time > maxAcquisition)
                    {
                        break;
                    }

                    comboBoxIntegrationTime.Items.Add(time.ToString("0.00"));
                }
            }

            if (skip != 2)
            {
                comboBoxSwin.Items.Clear();
                // SWIN candidates run from 2.0 to 20.0 in 0.5 steps and are snapped to whole
                // counts the same way.
                for (int step = 4; step <= 40; step++)
                {
                    double time = step * 0.5;
                    int count = 126 - (int)Math.Round(time * ScaleFactor);
                    if (count < 0)
                    {
                        // The SWIN field holds at most 126 counts; longer candidates only follow,
                        // so the list ends here.
                        break;
                    }

                    time = (126 - count) / ScaleFactor;
                    comboBoxSwin.Items.Add(time.ToString("0.00"));
                }
            }

            if (skip != 3)
            {
                comboBoxMirrorTime.Items.Clear();
                // Entries are (round(ScaleFactor * t) - 1) / ScaleFactor for t from 1.0 to 7.5.
                // The handler adds the 1 back, so choosing an entry restores the same count; e.g.
                // at ScaleFactor 10, t 1.0 lists 0.90, which encodes as 10.
                for (int step = 2; step < 16; step++)
                {
                    double time = step / 2.0;
                    time = ((int)Math.Round(ScaleFactor * time) - 1) / ScaleFactor;
                    comboBoxMirrorTime.Items.Add(time.ToString("0.00"));
                }
            }

            if (skip != 4)
            {
                comboBoxRectTime.Items.Clear();
                for (int step = 2; step < 16; step++)
                {
                    double time = step / 2.0;
                    time = ((int)Math.Round(ScaleFactor * time) - 1) / ScaleFactor;
                    comboBoxRectTime.Items.Add(time.ToString("0.00"));
                }
            }
        }

        private void ComboBoxMirrorTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            int count = (int)Math.Round(ScaleFactor * Convert.ToDouble(comboBoxMirrorTime.Text)) + 1;
            // The count goes in bits 8 and up, and bit 0 is set; e.g. count 10 gives 0x0A01.
            memmirRegister = (ushort)((ushort)count << 8 | 1);
            mirrorTime = (((memmirRegister & 32512) >> 8) - 1) / ScaleFactor;
            labelMemmir.Text = "TCON_DAQ_MEMMIR = 0x" + memmirRegister.ToString("X4");
            // This rewrites the text of all four combo boxes from the cached registers, not only
            // the mirror one.
            UpdateTimesFromRegisters();
        }

        /// <summary>
        /// The SWIN count plus 4 must not exceed the acquisition count recomputed from
        /// acquisitionTime. For example, at ScaleFactor 10, SWIN count 100 and acquisition 2.6
        /// (count 100) gives 104 &gt; 100, so the timing is invalid. With checkTiming off, the
        /// result is always valid.
        /// </summary>
        private bool ValidateTiming()
        {
            int swinCount = swinRegister & 127;
            int acquisitionCount = 126 - (int)Math.Round(acquisitionTime * ScaleFactor);
            labelWarningMessage.Visible = false;
            timingValid = true;
            if (checkTiming && swinCount + 4 > acquisitionCount)
            {
                labelWarningMessage.Visible = true;
                labelWarningMessage.Text = "Acquisition Time too long or SWIN time too short";
                timingValid = false;
                return false;
            }

            return true;
        }

        private void ComboBoxRectTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            int count = (int)Math.Round(ScaleFactor * Convert.ToDouble(comboBoxRectTime.Text)) + 1;
            memrectRegister = (ushort)((ushort)count << 8 | 1);
            rectifierTime = (((memrectRegister & 32512) >> 8) - 1) / ScaleFactor;
            labelMemrect.Text = "TCON_DAQ_MEMRECT = 0x" + memrectRegister.ToString("X4");
            UpdateTimesFromRegisters();
        }

        private void ComboBoxIntegrationTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Bit 7 is set above the count; e.g. 2.2 at ScaleFactor 10 gives count 104 and
            // register 0x00E8.
            int count = 126 - (int)Math.Round(Convert.ToDouble(comboBoxIntegrationTime.Text) * ScaleFactor);
            acquisitionTime = (126 - count) / ScaleFactor;
            ckdrescpRegister = (ushort)(128 | (ushort)count);
            labelCkdrescp.Text = "TCON_DAQ_CKDRESCP = 0x" + ckdrescpRegister.ToString("X4");
            ValidateTiming();
        }

        private void ComboBoxSwin_SelectedIndexChanged(object sender, EventArgs e)
        {
            int count = 126 - (int)Math.Round(Convert.ToDouble(comboBoxSwin.Text) * ScaleFactor);
            swinTime = (126 - count) / ScaleFactor;
            // The count goes in the low bits under a fixed 0x7E00 high part; e.g. count 100 gives
            // 0x7E64.
            swinRegister = (ushort)(32256 | count);
            labelSwin.Text = (SensorMode == TouchMode ? "TCON_DAQ_SWIN" : "TCON_DAQ_PSISWIN") + " = 0x" + swinRegister.ToString("X4");
            ValidateTiming();
            // A new SWIN count moves the acquisition limit, so the other lists are rebuilt. Skip 2
            // keeps the SWIN list from being cleared while its own selection event is running.
            FillComboBoxItems(2);
        }

        /// <summary>
        /// Returns 1 when there is no device or any write fails, 2 when checked timing is invalid,
        /// and 0 otherwise. Registers are sent as four-digit hex strings.
        /// </summary>
        public int WriteRegisters()
        {
            if (Device == null)
            {
                return 1;
            }

            if (checkTiming && !timingValid)
            {
                return 2;
            }

            bool changed = false;
            bool success;
            if (SensorMode == TouchMode)
            {
                // Each call overwrites changed. A failed write leaves success false, and all four
                // writes are attempted regardless.
                success = Device.Parameters.SetRegister("Touch Sensor", "TS", "TCON_DAQ_SWIN", swinRegister.ToString("X4"), out changed);
                success &= Device.Parameters.SetRegister("Touch Sensor", "TS", "TCON_DAQ_CKDRESCP", ckdrescpRegister.ToString("X4"), out changed);
                success &= Device.Parameters.SetRegister("Touch Sensor", "TS", "TCON_DAQ_MEMMIR", memmirRegister.ToString("X4"), out changed);
                success &= Device.Parameters.SetRegister("Touch Sensor", "TS", "TCON_DAQ_MEMRECT", memrectRegister.ToString("X4"), out changed);
            }
            else
            {
                success = Device.Parameters.SetRegister("Pen Sensor", "PS", "TCON_DAQ_PSISWIN", swinRegister.ToString("X4"), out changed);
                success &= Device.Parameters.SetRegister("Pen Sensor", "PS", "TCON_DAQ_CKDRESCP", ckdrescpRegister.ToString("X4"), out changed);
                success &= Device.Parameters.SetRegister("Pen Sensor", "PS", "TCON_DAQ_MEMMIR", memmirRegister.ToString("X4"), out changed);
                success &= Device.Parameters.SetRegister("Pen Sensor", "PS", "TCON_DAQ_MEMRECT", memrectRegister.ToString("X4"), out changed);
            }

            // The event is raised once the writes have been attempted, even if some of them
            // failed.
            AppEvents.ConfigChanged.Invoke(this, new ConfigChangedArgs(Device));
            if (!success)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Wired to the SWIN time label's Click event in InitializeComponent; it has no effect.
        /// </summary>
        private void LabelSwinTime_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the four SelectedIndexChanged handlers. The labels and lists
        /// stay placeholders until Bind fills them.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            groupBox = new GroupBox();
            labelMirrorTime = new Label();
            labelSwinTime = new Label();
            labelSeparator = new Label();
            labelWarningMessage = new Label();
            comboBoxSwin = new ComboBox();
            comboBoxRectTime = new ComboBox();
            comboBoxMirrorTime = new ComboBox();
            comboBoxIntegrationTime = new ComboBox();
            labelRectifierTime = new Label();
            labelMemrect = new Label();
            labelMemmir = new Label();
            labelIntegrationTime = new Label();
            labelCkdrescp = new Label();
            labelSwin = new Label();
            tableLayoutPanel1.SuspendLayout();
            groupBox.SuspendLayout();
            SuspendLayout();
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.Controls.Add(groupBox, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.Size = new Size(578, 203);
            tableLayoutPanel1.TabIndex = 0;
            groupBox.AutoSize = true;
            groupBox.BackColor = SystemColors.ControlLight;
            groupBox.Controls.Add(labelMirrorTime);
            groupBox.Controls.Add(labelSwinTime);
            groupBox.Controls.Add(labelSeparator);
            groupBox.Controls.Add(labelWarningMessage);
            groupBox.Controls.Add(comboBoxSwin);
            groupBox.Controls.Add(comboBoxRectTime);
            groupBox.Controls.Add(comboBoxMirrorTime);
            groupBox.Controls.Add(comboBoxIntegrationTime);
            groupBox.Controls.Add(labelRectifierTime);
            groupBox.Controls.Add(labelMemrect);
            groupBox.Controls.Add(labelMemmir);
            groupBox.Controls.Add(labelIntegrationTime);
            groupBox.Controls.Add(labelCkdrescp);
            groupBox.Controls.Add(labelSwin);
            groupBox.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox.Location = new Point(3, 3);
            groupBox.Name = "groupBox";
            groupBox.Size = new Size(564, 197);
            groupBox.TabIndex = 1;
            groupBox.TabStop = false;
            labelMirrorTime.AutoSize = true;
            labelMirrorTime.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelMirrorTime.Location = new Point(17, 104);
            labelMirrorTime.Name = "label3";
            labelMirrorTime.Size = new Size(101, 16);
            labelMirrorTime.TabIndex = 20;
            labelMirrorTime.Text = "Mirror Time (us)";
            labelSwinTime.AutoSize = true;
            labelSwinTime.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelSwinTime.Location = new Point(17, 24);
            labelSwinTime.Name = "label2";
            labelSwinTime.Size = new Size(95, 16);
            labelSwinTime.TabIndex = 19;
            labelSwinTime.Text = "Swin Time (us)";
            labelSwinTime.Click += LabelSwinTime_Click;
            labelSeparator.BorderStyle = BorderStyle.Fixed3D;
            labelSeparator.Location = new Point(18, 88);
            labelSeparator.Name = "label1";
            labelSeparator.Size = new Size(540, 2);
            labelSeparator.TabIndex = 18;
            labelSeparator.Text = "label1";
            labelWarningMessage.AutoSize = true;
            labelWarningMessage.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelWarningMessage.ForeColor = Color.Red;
            labelWarningMessage.Location = new Point(17, 167);
            labelWarningMessage.Name = "label_warning_message";
            labelWarningMessage.Size = new Size(70, 25);
            labelWarningMessage.TabIndex = 3;
            labelWarningMessage.Text = "label1";
            comboBoxSwin.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboBoxSwin.ForeColor = Color.Black;
            comboBoxSwin.FormattingEnabled = true;
            comboBoxSwin.Location = new Point(161, 21);
            comboBoxSwin.Name = "comboBox_swin";
            comboBoxSwin.Size = new Size(73, 24);
            comboBoxSwin.TabIndex = 17;
            comboBoxSwin.SelectedIndexChanged += ComboBoxSwin_SelectedIndexChanged;
            comboBoxRectTime.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboBoxRectTime.FormattingEnabled = true;
            comboBoxRectTime.Location = new Point(161, 133);
            comboBoxRectTime.Name = "comboBox_rect_time";
            comboBoxRectTime.Size = new Size(73, 24);
            comboBoxRectTime.TabIndex = 15;
            comboBoxRectTime.SelectedIndexChanged += ComboBoxRectTime_SelectedIndexChanged;
            comboBoxMirrorTime.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboBoxMirrorTime.FormattingEnabled = true;
            comboBoxMirrorTime.Location = new Point(161, 99);
            comboBoxMirrorTime.Name = "comboBox_mirror_time";
            comboBoxMirrorTime.Size = new Size(73, 24);
            comboBoxMirrorTime.TabIndex = 14;
            comboBoxMirrorTime.SelectedIndexChanged += ComboBoxMirrorTime_SelectedIndexChanged;
            comboBoxIntegrationTime.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboBoxIntegrationTime.FormattingEnabled = true;
            comboBoxIntegrationTime.Location = new Point(161, 57);
            comboBoxIntegrationTime.Name = "comboBox_intergration_time";
            comboBoxIntegrationTime.Size = new Size(73, 24);
            comboBoxIntegrationTime.TabIndex = 16;
            comboBoxIntegrationTime.SelectedIndexChanged += ComboBoxIntegrationTime_SelectedIndexChanged;
            labelRectifierTime.AutoSize = true;
            labelRectifierTime.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelRectifierTime.Location = new Point(17, 138);
            labelRectifierTime.Name = "label1_rectifier_time";
            labelRectifierTime.Size = new Size(116, 16);
            labelRectifierTime.TabIndex = 12;
            labelRectifierTime.Text = "Rectifier Time (us)";
            labelMemrect.AutoSize = true;
            labelMemrect.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelMemrect.Location = new Point(263, 138);
            labelMemrect.Name = "label_TCON_DAQ_MEMRECT";
            labelMemrect.Size = new Size(57, 20);
            labelMemrect.TabIndex = 10;
            labelMemrect.Text = "label1";
            labelMemmir.AutoSize = true;
            labelMemmir.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelMemmir.Location = new Point(263, 104);
            labelMemmir.Name = "label_TCON_DAQ_MEMMIR";
            labelMemmir.Size = new Size(57, 20);
            labelMemmir.TabIndex = 9;
            labelMemmir.Text = "label1";
            labelIntegrationTime.AutoSize = true;
            labelIntegrationTime.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelIntegrationTime.Location = new Point(17, 57);
            labelIntegrationTime.Name = "label_integration_time";
            labelIntegrationTime.Size = new Size(125, 16);
            labelIntegrationTime.TabIndex = 8;
            labelIntegrationTime.Text = "Pen Acquisition (us)";
            labelCkdrescp.AutoSize = true;
            labelCkdrescp.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelCkdrescp.Location = new Point(263, 57);
            labelCkdrescp.Name = "label_TCON_DAQ_CKDRESCP";
            labelCkdrescp.Size = new Size(57, 20);
            labelCkdrescp.TabIndex = 7;
            labelCkdrescp.Text = "label1";
            labelSwin.AutoSize = true;
            labelSwin.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelSwin.Location = new Point(263, 24);
            labelSwin.Name = "label_TCON_DAQ_SWIN";
            labelSwin.Size = new Size(57, 20);
            labelSwin.TabIndex = 6;
            labelSwin.Text = "label1";
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "UserControlActivePneAcqusitionTime";
            Size = new Size(578, 203);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            groupBox.ResumeLayout(false);
            groupBox.PerformLayout();
            ResumeLayout(false);
        }
    }
}
