using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using A;
using ActivePen.CorrectionEditor;
using ActivePneAcquisition;
using App.DeviceTests;

namespace App.Calibration
{
    /// <summary>
    /// Raw data statistics for each enabled hopping group. Slot arrays are sized for six groups,
    /// matching the six designer panels.
    /// </summary>
    internal class RawDataAnalysisForm : Form
    {
        private DeviceConnection device;
        private FrequencyHoppingForm cFormParameter;
        private List<ProgressBar> hProgressBar;
        private List<Label> hLabelResult;
        private List<GroupBox> hGroupBox;
        private List<Button> hButtonIncrease;
        private List<Button> hButtonDecrease;
        private List<Label> hLabelClock;

        private int mGroupNumber;
        /// <summary>
        /// Net count of +/- clicks per group since the last reset. It limits how far the transfer
        /// can be stepped.
        /// </summary>
        private int[] nTransfer = new int[6];
        private FrameData[] RawData = new FrameData[6];
        private int mGroup;
        private string mstrResult;

        public DeviceConnection Device
        {
            get { return device; }
            set { device = value; }
        }

        public RawDataAnalysisForm(DeviceConnection device, FrequencyHoppingForm formParameter)
        {
            InitializeComponent();

            this.Icon = IconProvider.GetIcon();
            this.Device = device;
            cFormParameter = formParameter;
        }

        /// <summary>
        /// Binds the six designer controls to lists indexed by group. It disables all six groups,
        /// then enables the first mGroupNumber. The group count comes from the parameter form's
        /// table count and must be a number from 0 to 6. A larger count runs past the six-entry
        /// lists and arrays.
        /// </summary>
        private void InitializeGroups()
        {
            ProgressBar mProgress;
            Label mLabel;
            GroupBox mGroupbox;
            Button mButton;

            mGroupNumber = Convert.ToInt32(cFormParameter.tableCountCombo.Text);

            hProgressBar = new List<ProgressBar>();
            hProgressBar.Add(progressBarGroup0);
            hProgressBar.Add(progressBarGroup1);
            hProgressBar.Add(progressBarGroup2);
            hProgressBar.Add(progressBarGroup3);
            hProgressBar.Add(progressBarGroup4);
            hProgressBar.Add(progressBarGroup5);

            hLabelResult = new List<Label>();
            hLabelResult.Add(label1);
            hLabelResult.Add(label2);
            hLabelResult.Add(label3);
            hLabelResult.Add(label4);
            hLabelResult.Add(label5);
            hLabelResult.Add(label6);

            hGroupBox = new List<GroupBox>();
            hGroupBox.Add(groupBoxGroup0);
            hGroupBox.Add(groupBoxGroup1);
            hGroupBox.Add(groupBoxGroup2);
            hGroupBox.Add(groupBoxGroup3);
            hGroupBox.Add(groupBoxGroup4);
            hGroupBox.Add(groupBoxGroup5);

            hButtonIncrease = new List<Button>();
            hButtonIncrease.Add(buttonGroup0IncreaseTransfer);
            hButtonIncrease.Add(buttonGroup1IncreaseTransfer);
            hButtonIncrease.Add(buttonGroup2IncreaseTransfer);
            hButtonIncrease.Add(buttonGroup3IncreaseTransfer);
            hButtonIncrease.Add(buttonGroup4IncreaseTransfer);
            hButtonIncrease.Add(buttonGroup5IncreaseTransfer);

            hButtonDecrease = new List<Button>();
            hButtonDecrease.Add(buttonGroup0DecreaseTransfer);
            hButtonDecrease.Add(buttonGroup1DecreaseTransfer);
            hButtonDecrease.Add(buttonGroup2DecreaseTransfer);
            hButtonDecrease.Add(buttonGroup3DecreaseTransfer);
            hButtonDecrease.Add(buttonGroup4DecreaseTransfer);
            hButtonDecrease.Add(buttonGroup5DecreaseTransfer);

            hLabelClock = new List<Label>();
            hLabelClock.Add(label7);
            hLabelClock.Add(label8);
            hLabelClock.Add(label9);
            hLabelClock.Add(label10);
            hLabelClock.Add(label11);
            hLabelClock.Add(label12);

            // The first pass hides and disables every group, so groups beyond the count stay
            // disabled.
            for (int i = 0; i < 6; i++)
            {
                mProgress = hProgressBar[i];
                mProgress.Enabled = false;

                mLabel = hLabelResult[i];
                mLabel.Visible = false;

                mGroupbox = hGroupBox[i];
                mGroupbox.Enabled = false;
                mGroupbox.Text = "Hopping Group " + i.ToString() + " ( " + "Disabled" + " )";

                mButton = hButtonIncrease[i];
                mButton.Enabled = false;
                mButton.Visible = false;

                mButton = hButtonDecrease[i];
                mButton.Enabled = false;
                mButton.Visible = false;

                mLabel = hLabelClock[i];
                mLabel.Enabled = false;
                mLabel.Visible = false;

                // Every progress bar is reset to 0 here, including bars of enabled groups.
                mProgress.Minimum = 0;
                mProgress.Maximum = 31;
                mProgress.Value = 0;
                mProgress.Step = 1;
            }

            for (int iGroup = 0; iGroup < mGroupNumber; iGroup++)
            {
                mProgress = hProgressBar[iGroup];
                mProgress.Enabled = true;

                mLabel = hLabelResult[iGroup];
                // The result label is enabled here but stays hidden until the capture completes
                // for that group.
                mLabel.Enabled = true;

                mGroupbox = hGroupBox[iGroup];
                mGroupbox.Enabled = true;
                mGroupbox.Text = "Hopping Group " + iGroup.ToString() + " ( " + "Enabled" + " )";

                mButton = hButtonIncrease[iGroup];
                mButton.Enabled = true;
                mButton.Visible = true;

                mButton = hButtonDecrease[iGroup];
                mButton.Enabled = true;
                mButton.Visible = true;

                mLabel = hLabelClock[iGroup];
                mLabel.Enabled = true;
                mLabel.Visible = true;

                doChangeClockDisplay(iGroup);
                // The transfer counter restarts at 0 each time, so the +/-5 limit is measured from
                // the settings in effect when the form loads or Run is pressed.
                nTransfer[iGroup] = 0;
            }
        }

        private void FormRawDataAnalysis_Load(object sender, EventArgs e)
        {
            InitializeGroups();
        }

        private void buttonRun_Click(object sender, EventArgs e)
        {
            buttonRun.Enabled = false;
            // Resets every group's panel and transfer counter before capturing, so earlier results
            // and +/- offsets do not carry over.
            InitializeGroups();

            if (device.IsDataProcessing() != true)
            {
                MessageBox.Show("Capture Image Not Supported.");
                buttonRun.Enabled = true;
                return;
            }

            for (int iGroup = 0; iGroup < mGroupNumber; iGroup++)
            {
                ReadoutSession ClassRegAccess;
                try
                {
                    ClassRegAccess = new ReadoutSession(device);
                }
                catch (Exception ErrorAssign)
                {
                    MessageBox.Show(ErrorAssign.Message.ToString());
                    buttonRun.Enabled = true;
                    return;
                }
                // Both queues start empty, so each group writes only its own register list.
                ClassRegAccess.Points.Clear();
                ClassRegAccess.YPoints.Clear();

                // Pushes the group's current settings into its own fields, so the register values
                // read below are up to date.
                cFormParameter.groups[iGroup].Recalculate(cFormParameter.groups[iGroup].GetRegisterFields());

                List<n.RegisterEntry> RegisterSetting = new List<n.RegisterEntry>();
                n.RegisterEntry entry;

                //AFE_FREQ_10
                entry = new n.RegisterEntry();
                entry.Section = "Controller";
                entry.Group = "AFE";
                entry.Name = "AFE_FREQ_10";
                entry.Value = cFormParameter.groups[iGroup].textBoxClockInput.Text;
                RegisterSetting.Add(entry);

                //TCON_DAQ_CONFIG
                entry = new n.RegisterEntry();
                entry.Section = "Touch Sensor";
                entry.Group = "TS";
                entry.Name = "TCON_DAQ_CONFIG";
                entry.Value = cFormParameter.groups[iGroup].textBoxDaqConfig.Text;
                RegisterSetting.Add(entry);

                //TCON_CD_CONFIG1
                entry = new n.RegisterEntry();
                entry.Section = "Touch Sensor";
                entry.Group = "TS";
                entry.Name = "TCON_CD_CONFIG1";
                entry.Value = cFormParameter.groups[iGroup].textBoxCdConfig1.Text;
                RegisterSetting.Add(entry);

                //TCON_CSA_CTRL0
                if (cFormParameter.groups[iGroup].comboBoxCsa.Enabled == true)
                {
                    entry = new n.RegisterEntry();
                    entry.Section = "Touch Sensor";
                    entry.Group = "TS";
                    entry.Name = "TCON_CSA_CTRL0";
                    entry.Value = cFormParameter.groups[iGroup].textBoxCsaCtrl0.Text;
                    RegisterSetting.Add(entry);
                }

                ClassRegAccess.YPoints.Add(RegisterSetting);

                // The register settings queued above are applied before ChangeYAxis(0) and the capture
                // start. RefreshPoint(0) follows only once the worker has finished.
                ClassRegAccess.Init();
                ClassRegAccess.ChangeYAxis(0);
                backgroundWorker1.RunWorkerAsync(iGroup);

                // Waits for the capture of this group before moving on. DoEvents keeps pumping
                // messages so ProgressChanged and RunWorkerCompleted can run on the UI thread.
                // Without this, the next RunWorkerAsync would hit a busy worker and the RefreshPoint(0) call
                // would run mid-capture.
                while (backgroundWorker1.IsBusy)
                {
                    Application.DoEvents();
                }
                ClassRegAccess.RefreshPoint(0);
            }

            buttonRun.Enabled = true;
        }

        /// <summary>
        /// Runs on the background worker thread for one group. It captures 64 frames, stores the
        /// combined result in RawData[nGroup] and leaves the statistics text in mstrResult for the
        /// completion handler to show.
        /// </summary>
        private void CaptureRawData(int nGroup)
        {
            device.SelectFrameType((ScanMode)device.FrameTypes.CDC.Value);

            FrameCollection frames = new FrameCollection(32);

            // Header.SetCaptureTrigger(true) and SetCaptureTrigger(false) bracket the 64 reads, also when a
            // read fails, and the collection is prepared before capture starts.
            frames.Clear();
            device.SetCaptureTrigger(true);

            try
            {
                for (int k = 0; k < 64; k++)
                {
                    FrameData MyMatrix;
                    // The read length is BytePerFrame * FrameCount * 2 bytes, two bytes per value. For example, 40 by
                    // 30 gives 2400 bytes.
                    byte[] buffer = device.RequestImage(device.BytePerFrame * device.FrameCount * 2);
                    MyMatrix = new FrameData(device.BytePerFrame, device.GetRxStart(), device.GetRxEnd(), device.GetTxStart(), device.GetTxEnd(), buffer);

                    frames.Append(MyMatrix);
                    // Each frame reports the group index as the progress value, so the UI handler can
                    // tell which group's bar to advance.
                    backgroundWorker1.ReportProgress(nGroup);
                }
            }
            finally
            {
                device.SetCaptureTrigger(false);
            }

            RawData[nGroup] = frames.Average();
            FrameStatistics statistics = new FrameStatistics(RawData[nGroup]);
            mstrResult = " mean = " + statistics.AvgMin.ToString() + ", min = " + statistics.Min.ToString() + ", max = " + statistics.GetMax().ToString() + ", std = " + statistics.StdMin.ToString();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // mGroup is saved here and read later in RunWorkerCompleted. Only one worker run is
            // active at a time, so each completion shows the group that started it.
            mGroup = (int)e.Argument;
            CaptureRawData((int)e.Argument);
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage holds a group index here, not a percentage. Each step adds 1 and
            // PerformStep stops at Maximum, so the bar fills up partway through the 64 frames.
            hProgressBar[e.ProgressPercentage].PerformStep();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A capture that failed shows its error, not the statistics left by an earlier one.
            if (e.Error != null)
            {
                hLabelResult[mGroup].Text = e.Error.Message;
            }
            else
            {
                hLabelResult[mGroup].Text = mstrResult;
            }
            hLabelResult[mGroup].Visible = true;
        }

        private void doChangeClockDisplay(int nGroup)
        {
            hLabelClock[nGroup].Text = "Clock = " + cFormParameter.groups[nGroup].textBoxClockMhz.Text + " Mhz,Transfer = " + cFormParameter.groups[nGroup].textBoxTransferTime.Text + " us";
        }

        /// <summary>
        /// nIncreaseDecrease is 1 for the "+" button and 0 for "-". The switch index moves opposite
        /// to the transfer counter, so "+" lowers eji by one and raises nTransfer by one. Any other
        /// value changes neither and only refreshes the button states and the display.
        /// </summary>
        private void StepTransfer(int nGroup, int nIncreaseDecrease)
        {
            // Convert.ToInt32 throws if the text is not a whole number.
            int nClockCode = Convert.ToInt32(cFormParameter.groups[nGroup].textBoxClockCode.Text);

            if (nIncreaseDecrease == 0)
            {
                nClockCode++;
                nTransfer[nGroup]--;
            }
            else if (nIncreaseDecrease == 1)
            {
                nClockCode--;
                nTransfer[nGroup]++;
            }

            // A button is disabled only after the counter passes the limit, so the counter can
            // reach +5 or -5. Starting from 0, five "+" clicks give 5 and disable "+". One "-"
            // click gives 4 and enables it again.
            if (nTransfer[nGroup] > 4)
            {
                hButtonIncrease[nGroup].Enabled = false;
            }
            else
            {
                hButtonIncrease[nGroup].Enabled = true;
            }

            if (nTransfer[nGroup] < -4)
            {
                hButtonDecrease[nGroup].Enabled = false;
            }
            else
            {
                hButtonDecrease[nGroup].Enabled = true;
            }

            // The new index is written back to the parameter form and applied there before the
            // display is refreshed. The label then shows the clock and transfer that result from
            // it.
            cFormParameter.groups[nGroup].textBoxClockCode.Text = nClockCode.ToString();
            cFormParameter.groups[nGroup].Recalculate(cFormParameter.groups[nGroup].GetRegisterFields());
            doChangeClockDisplay(nGroup);
        }

        private void buttonGroup0IncreaseTransfer_Click(object sender, EventArgs e)
        {
            StepTransfer(0, 1);
        }

        private void buttonGroup0DecreaseTransfer_Click(object sender, EventArgs e)
        {
            StepTransfer(0, 0);
        }

        private void buttonGroup1IncreaseTransfer_Click(object sender, EventArgs e)
        {
            StepTransfer(1, 1);
        }

        private void buttonGroup2IncreaseTransfer_Click(object sender, EventArgs e)
        {
            StepTransfer(2, 1);
        }

        private void buttonGroup3IncreaseTransfer_Click(object sender, EventArgs e)
        {
            StepTransfer(3, 1);
        }

        private void buttonGroup4IncreaseTransfer_Click(object sender, EventArgs e)
        {
            StepTransfer(4, 1);
        }

        private void buttonGroup5IncreaseTransfer_Click(object sender, EventArgs e)
        {
            StepTransfer(5, 1);
        }

        private void buttonGroup1DecreaseTransfer_Click(object sender, EventArgs e)
        {
            StepTransfer(1, 0);
        }

        private void buttonGroup2DecreaseTransfer_Click(object sender, EventArgs e)
        {
            StepTransfer(2, 0);
        }

        private void buttonGroup3DecreaseTransfer_Click(object sender, EventArgs e)
        {
            StepTransfer(3, 0);
        }

        private void buttonGroup4DecreaseTransfer_Click(object sender, EventArgs e)
        {
            StepTransfer(4, 0);
        }

        private void buttonGroup5DecreaseTransfer_Click(object sender, EventArgs e)
        {
            StepTransfer(5, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressBarGroup0 = new System.Windows.Forms.ProgressBar();
            this.progressBarGroup1 = new System.Windows.Forms.ProgressBar();
            this.progressBarGroup2 = new System.Windows.Forms.ProgressBar();
            this.progressBarGroup3 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonRun = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.groupBoxGroup0 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBoxGroup1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBoxGroup2 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBoxGroup3 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBoxGroup4 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.progressBarGroup4 = new System.Windows.Forms.ProgressBar();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBoxGroup5 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.progressBarGroup5 = new System.Windows.Forms.ProgressBar();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonGroup0IncreaseTransfer = new System.Windows.Forms.Button();
            this.buttonGroup1IncreaseTransfer = new System.Windows.Forms.Button();
            this.buttonGroup2IncreaseTransfer = new System.Windows.Forms.Button();
            this.buttonGroup3IncreaseTransfer = new System.Windows.Forms.Button();
            this.buttonGroup4IncreaseTransfer = new System.Windows.Forms.Button();
            this.buttonGroup5IncreaseTransfer = new System.Windows.Forms.Button();
            this.buttonGroup0DecreaseTransfer = new System.Windows.Forms.Button();
            this.buttonGroup1DecreaseTransfer = new System.Windows.Forms.Button();
            this.buttonGroup2DecreaseTransfer = new System.Windows.Forms.Button();
            this.buttonGroup3DecreaseTransfer = new System.Windows.Forms.Button();
            this.buttonGroup4DecreaseTransfer = new System.Windows.Forms.Button();
            this.buttonGroup5DecreaseTransfer = new System.Windows.Forms.Button();
            this.groupBoxGroup0.SuspendLayout();
            this.groupBoxGroup1.SuspendLayout();
            this.groupBoxGroup2.SuspendLayout();
            this.groupBoxGroup3.SuspendLayout();
            this.groupBoxGroup4.SuspendLayout();
            this.groupBoxGroup5.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBarGroup0
            // 
            this.progressBarGroup0.Location = new System.Drawing.Point(6, 18);
            this.progressBarGroup0.Name = "progressBarGroup0";
            this.progressBarGroup0.Size = new System.Drawing.Size(324, 22);
            this.progressBarGroup0.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarGroup0.TabIndex = 0;
            // 
            // progressBarGroup1
            // 
            this.progressBarGroup1.Location = new System.Drawing.Point(6, 18);
            this.progressBarGroup1.Name = "progressBarGroup1";
            this.progressBarGroup1.Size = new System.Drawing.Size(324, 22);
            this.progressBarGroup1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarGroup1.TabIndex = 1;
            // 
            // progressBarGroup2
            // 
            this.progressBarGroup2.Location = new System.Drawing.Point(6, 18);
            this.progressBarGroup2.Name = "progressBarGroup2";
            this.progressBarGroup2.Size = new System.Drawing.Size(324, 22);
            this.progressBarGroup2.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarGroup2.TabIndex = 2;
            // 
            // progressBarGroup3
            // 
            this.progressBarGroup3.Location = new System.Drawing.Point(6, 18);
            this.progressBarGroup3.Name = "progressBarGroup3";
            this.progressBarGroup3.Size = new System.Drawing.Size(324, 22);
            this.progressBarGroup3.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarGroup3.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(359, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(359, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 20);
            this.label2.TabIndex = 5;
            this.label2.Text = "label2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(359, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 20);
            this.label3.TabIndex = 6;
            this.label3.Text = "label3";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(359, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 20);
            this.label4.TabIndex = 7;
            this.label4.Text = "label4";
            // 
            // buttonRun
            // 
            this.buttonRun.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRun.Location = new System.Drawing.Point(12, 389);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(80, 30);
            this.buttonRun.TabIndex = 8;
            this.buttonRun.Text = "Run";
            this.buttonRun.UseVisualStyleBackColor = true;
            this.buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // groupBoxGroup0
            // 
            this.groupBoxGroup0.Controls.Add(this.label7);
            this.groupBoxGroup0.Controls.Add(this.progressBarGroup0);
            this.groupBoxGroup0.Controls.Add(this.label1);
            this.groupBoxGroup0.Location = new System.Drawing.Point(12, 6);
            this.groupBoxGroup0.Name = "groupBoxGroup0";
            this.groupBoxGroup0.Size = new System.Drawing.Size(744, 55);
            this.groupBoxGroup0.TabIndex = 9;
            this.groupBoxGroup0.TabStop = false;
            this.groupBoxGroup0.Text = "Hopping Group 0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(362, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 20);
            this.label7.TabIndex = 5;
            this.label7.Text = "label7";
            // 
            // groupBoxGroup1
            // 
            this.groupBoxGroup1.Controls.Add(this.label8);
            this.groupBoxGroup1.Controls.Add(this.progressBarGroup1);
            this.groupBoxGroup1.Controls.Add(this.label2);
            this.groupBoxGroup1.Location = new System.Drawing.Point(12, 71);
            this.groupBoxGroup1.Name = "groupBoxGroup1";
            this.groupBoxGroup1.Size = new System.Drawing.Size(744, 55);
            this.groupBoxGroup1.TabIndex = 10;
            this.groupBoxGroup1.TabStop = false;
            this.groupBoxGroup1.Text = "Hopping Group 1";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(362, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 20);
            this.label8.TabIndex = 6;
            this.label8.Text = "label8";
            // 
            // groupBoxGroup2
            // 
            this.groupBoxGroup2.Controls.Add(this.label9);
            this.groupBoxGroup2.Controls.Add(this.progressBarGroup2);
            this.groupBoxGroup2.Controls.Add(this.label3);
            this.groupBoxGroup2.Location = new System.Drawing.Point(12, 136);
            this.groupBoxGroup2.Name = "groupBoxGroup2";
            this.groupBoxGroup2.Size = new System.Drawing.Size(744, 55);
            this.groupBoxGroup2.TabIndex = 11;
            this.groupBoxGroup2.TabStop = false;
            this.groupBoxGroup2.Text = "Hopping Group 2";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(362, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(51, 20);
            this.label9.TabIndex = 7;
            this.label9.Text = "label9";
            // 
            // groupBoxGroup3
            // 
            this.groupBoxGroup3.Controls.Add(this.label10);
            this.groupBoxGroup3.Controls.Add(this.progressBarGroup3);
            this.groupBoxGroup3.Controls.Add(this.label4);
            this.groupBoxGroup3.Location = new System.Drawing.Point(12, 200);
            this.groupBoxGroup3.Name = "groupBoxGroup3";
            this.groupBoxGroup3.Size = new System.Drawing.Size(744, 55);
            this.groupBoxGroup3.TabIndex = 12;
            this.groupBoxGroup3.TabStop = false;
            this.groupBoxGroup3.Text = "Hopping Group 3";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(362, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 20);
            this.label10.TabIndex = 8;
            this.label10.Text = "label10";
            // 
            // groupBoxGroup4
            // 
            this.groupBoxGroup4.Controls.Add(this.label11);
            this.groupBoxGroup4.Controls.Add(this.progressBarGroup4);
            this.groupBoxGroup4.Controls.Add(this.label5);
            this.groupBoxGroup4.Location = new System.Drawing.Point(12, 265);
            this.groupBoxGroup4.Name = "groupBoxGroup4";
            this.groupBoxGroup4.Size = new System.Drawing.Size(744, 55);
            this.groupBoxGroup4.TabIndex = 13;
            this.groupBoxGroup4.TabStop = false;
            this.groupBoxGroup4.Text = "Hopping Group 4";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(362, 10);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(60, 20);
            this.label11.TabIndex = 8;
            this.label11.Text = "label11";
            // 
            // progressBarGroup4
            // 
            this.progressBarGroup4.Location = new System.Drawing.Point(6, 18);
            this.progressBarGroup4.Name = "progressBarGroup4";
            this.progressBarGroup4.Size = new System.Drawing.Size(324, 22);
            this.progressBarGroup4.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarGroup4.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(359, 30);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(51, 20);
            this.label5.TabIndex = 7;
            this.label5.Text = "label5";
            // 
            // groupBoxGroup5
            // 
            this.groupBoxGroup5.Controls.Add(this.label12);
            this.groupBoxGroup5.Controls.Add(this.progressBarGroup5);
            this.groupBoxGroup5.Controls.Add(this.label6);
            this.groupBoxGroup5.Location = new System.Drawing.Point(12, 330);
            this.groupBoxGroup5.Name = "groupBoxGroup5";
            this.groupBoxGroup5.Size = new System.Drawing.Size(744, 55);
            this.groupBoxGroup5.TabIndex = 14;
            this.groupBoxGroup5.TabStop = false;
            this.groupBoxGroup5.Text = "Hopping Group 5";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(362, 10);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 20);
            this.label12.TabIndex = 8;
            this.label12.Text = "label12";
            // 
            // progressBarGroup5
            // 
            this.progressBarGroup5.Location = new System.Drawing.Point(6, 18);
            this.progressBarGroup5.Name = "progressBarGroup5";
            this.progressBarGroup5.Size = new System.Drawing.Size(324, 22);
            this.progressBarGroup5.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarGroup5.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(359, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 20);
            this.label6.TabIndex = 7;
            this.label6.Text = "label6";
            // 
            // buttonGroup0IncreaseTransfer
            // 
            this.buttonGroup0IncreaseTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGroup0IncreaseTransfer.Location = new System.Drawing.Point(762, 14);
            this.buttonGroup0IncreaseTransfer.Name = "buttonGroup0IncreaseTransfer";
            this.buttonGroup0IncreaseTransfer.Size = new System.Drawing.Size(24, 22);
            this.buttonGroup0IncreaseTransfer.TabIndex = 15;
            this.buttonGroup0IncreaseTransfer.Text = "+";
            this.buttonGroup0IncreaseTransfer.UseVisualStyleBackColor = true;
            this.buttonGroup0IncreaseTransfer.Click += new System.EventHandler(this.buttonGroup0IncreaseTransfer_Click);
            // 
            // buttonGroup1IncreaseTransfer
            // 
            this.buttonGroup1IncreaseTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGroup1IncreaseTransfer.Location = new System.Drawing.Point(762, 78);
            this.buttonGroup1IncreaseTransfer.Name = "buttonGroup1IncreaseTransfer";
            this.buttonGroup1IncreaseTransfer.Size = new System.Drawing.Size(24, 22);
            this.buttonGroup1IncreaseTransfer.TabIndex = 16;
            this.buttonGroup1IncreaseTransfer.Text = "+";
            this.buttonGroup1IncreaseTransfer.UseVisualStyleBackColor = true;
            this.buttonGroup1IncreaseTransfer.Click += new System.EventHandler(this.buttonGroup1IncreaseTransfer_Click);
            // 
            // buttonGroup2IncreaseTransfer
            // 
            this.buttonGroup2IncreaseTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGroup2IncreaseTransfer.Location = new System.Drawing.Point(762, 143);
            this.buttonGroup2IncreaseTransfer.Name = "buttonGroup2IncreaseTransfer";
            this.buttonGroup2IncreaseTransfer.Size = new System.Drawing.Size(24, 22);
            this.buttonGroup2IncreaseTransfer.TabIndex = 17;
            this.buttonGroup2IncreaseTransfer.Text = "+";
            this.buttonGroup2IncreaseTransfer.UseVisualStyleBackColor = true;
            this.buttonGroup2IncreaseTransfer.Click += new System.EventHandler(this.buttonGroup2IncreaseTransfer_Click);
            // 
            // buttonGroup3IncreaseTransfer
            // 
            this.buttonGroup3IncreaseTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGroup3IncreaseTransfer.Location = new System.Drawing.Point(762, 208);
            this.buttonGroup3IncreaseTransfer.Name = "buttonGroup3IncreaseTransfer";
            this.buttonGroup3IncreaseTransfer.Size = new System.Drawing.Size(24, 22);
            this.buttonGroup3IncreaseTransfer.TabIndex = 18;
            this.buttonGroup3IncreaseTransfer.Text = "+";
            this.buttonGroup3IncreaseTransfer.UseVisualStyleBackColor = true;
            this.buttonGroup3IncreaseTransfer.Click += new System.EventHandler(this.buttonGroup3IncreaseTransfer_Click);
            // 
            // buttonGroup4IncreaseTransfer
            // 
            this.buttonGroup4IncreaseTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGroup4IncreaseTransfer.Location = new System.Drawing.Point(762, 272);
            this.buttonGroup4IncreaseTransfer.Name = "buttonGroup4IncreaseTransfer";
            this.buttonGroup4IncreaseTransfer.Size = new System.Drawing.Size(24, 22);
            this.buttonGroup4IncreaseTransfer.TabIndex = 19;
            this.buttonGroup4IncreaseTransfer.Text = "+";
            this.buttonGroup4IncreaseTransfer.UseVisualStyleBackColor = true;
            this.buttonGroup4IncreaseTransfer.Click += new System.EventHandler(this.buttonGroup4IncreaseTransfer_Click);
            // 
            // buttonGroup5IncreaseTransfer
            // 
            this.buttonGroup5IncreaseTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGroup5IncreaseTransfer.Location = new System.Drawing.Point(762, 337);
            this.buttonGroup5IncreaseTransfer.Name = "buttonGroup5IncreaseTransfer";
            this.buttonGroup5IncreaseTransfer.Size = new System.Drawing.Size(24, 22);
            this.buttonGroup5IncreaseTransfer.TabIndex = 20;
            this.buttonGroup5IncreaseTransfer.Text = "+";
            this.buttonGroup5IncreaseTransfer.UseVisualStyleBackColor = true;
            this.buttonGroup5IncreaseTransfer.Click += new System.EventHandler(this.buttonGroup5IncreaseTransfer_Click);
            // 
            // buttonGroup0DecreaseTransfer
            // 
            this.buttonGroup0DecreaseTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGroup0DecreaseTransfer.Location = new System.Drawing.Point(762, 38);
            this.buttonGroup0DecreaseTransfer.Name = "buttonGroup0DecreaseTransfer";
            this.buttonGroup0DecreaseTransfer.Size = new System.Drawing.Size(24, 22);
            this.buttonGroup0DecreaseTransfer.TabIndex = 21;
            this.buttonGroup0DecreaseTransfer.Text = "-";
            this.buttonGroup0DecreaseTransfer.UseVisualStyleBackColor = true;
            this.buttonGroup0DecreaseTransfer.Click += new System.EventHandler(this.buttonGroup0DecreaseTransfer_Click);
            // 
            // buttonGroup1DecreaseTransfer
            // 
            this.buttonGroup1DecreaseTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGroup1DecreaseTransfer.Location = new System.Drawing.Point(762, 102);
            this.buttonGroup1DecreaseTransfer.Name = "buttonGroup1DecreaseTransfer";
            this.buttonGroup1DecreaseTransfer.Size = new System.Drawing.Size(24, 22);
            this.buttonGroup1DecreaseTransfer.TabIndex = 22;
            this.buttonGroup1DecreaseTransfer.Text = "-";
            this.buttonGroup1DecreaseTransfer.UseVisualStyleBackColor = true;
            this.buttonGroup1DecreaseTransfer.Click += new System.EventHandler(this.buttonGroup1DecreaseTransfer_Click);
            // 
            // buttonGroup2DecreaseTransfer
            // 
            this.buttonGroup2DecreaseTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGroup2DecreaseTransfer.Location = new System.Drawing.Point(762, 167);
            this.buttonGroup2DecreaseTransfer.Name = "buttonGroup2DecreaseTransfer";
            this.buttonGroup2DecreaseTransfer.Size = new System.Drawing.Size(24, 22);
            this.buttonGroup2DecreaseTransfer.TabIndex = 23;
            this.buttonGroup2DecreaseTransfer.Text = "-";
            this.buttonGroup2DecreaseTransfer.UseVisualStyleBackColor = true;
            this.buttonGroup2DecreaseTransfer.Click += new System.EventHandler(this.buttonGroup2DecreaseTransfer_Click);
            // 
            // buttonGroup3DecreaseTransfer
            // 
            this.buttonGroup3DecreaseTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGroup3DecreaseTransfer.Location = new System.Drawing.Point(762, 232);
            this.buttonGroup3DecreaseTransfer.Name = "buttonGroup3DecreaseTransfer";
            this.buttonGroup3DecreaseTransfer.Size = new System.Drawing.Size(24, 22);
            this.buttonGroup3DecreaseTransfer.TabIndex = 24;
            this.buttonGroup3DecreaseTransfer.Text = "-";
            this.buttonGroup3DecreaseTransfer.UseVisualStyleBackColor = true;
            this.buttonGroup3DecreaseTransfer.Click += new System.EventHandler(this.buttonGroup3DecreaseTransfer_Click);
            // 
            // buttonGroup4DecreaseTransfer
            // 
            this.buttonGroup4DecreaseTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGroup4DecreaseTransfer.Location = new System.Drawing.Point(762, 296);
            this.buttonGroup4DecreaseTransfer.Name = "buttonGroup4DecreaseTransfer";
            this.buttonGroup4DecreaseTransfer.Size = new System.Drawing.Size(24, 22);
            this.buttonGroup4DecreaseTransfer.TabIndex = 25;
            this.buttonGroup4DecreaseTransfer.Text = "-";
            this.buttonGroup4DecreaseTransfer.UseVisualStyleBackColor = true;
            this.buttonGroup4DecreaseTransfer.Click += new System.EventHandler(this.buttonGroup4DecreaseTransfer_Click);
            // 
            // buttonGroup5DecreaseTransfer
            // 
            this.buttonGroup5DecreaseTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGroup5DecreaseTransfer.Location = new System.Drawing.Point(762, 361);
            this.buttonGroup5DecreaseTransfer.Name = "buttonGroup5DecreaseTransfer";
            this.buttonGroup5DecreaseTransfer.Size = new System.Drawing.Size(24, 22);
            this.buttonGroup5DecreaseTransfer.TabIndex = 26;
            this.buttonGroup5DecreaseTransfer.Text = "-";
            this.buttonGroup5DecreaseTransfer.UseVisualStyleBackColor = true;
            this.buttonGroup5DecreaseTransfer.Click += new System.EventHandler(this.buttonGroup5DecreaseTransfer_Click);
            // 
            // RawDataAnalysisForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(806, 430);
            this.Controls.Add(this.buttonGroup5DecreaseTransfer);
            this.Controls.Add(this.buttonGroup4DecreaseTransfer);
            this.Controls.Add(this.buttonGroup3DecreaseTransfer);
            this.Controls.Add(this.buttonGroup2DecreaseTransfer);
            this.Controls.Add(this.buttonGroup1DecreaseTransfer);
            this.Controls.Add(this.buttonGroup0DecreaseTransfer);
            this.Controls.Add(this.buttonGroup5IncreaseTransfer);
            this.Controls.Add(this.buttonGroup4IncreaseTransfer);
            this.Controls.Add(this.buttonGroup3IncreaseTransfer);
            this.Controls.Add(this.buttonGroup2IncreaseTransfer);
            this.Controls.Add(this.buttonGroup1IncreaseTransfer);
            this.Controls.Add(this.buttonGroup0IncreaseTransfer);
            this.Controls.Add(this.groupBoxGroup5);
            this.Controls.Add(this.groupBoxGroup4);
            this.Controls.Add(this.groupBoxGroup3);
            this.Controls.Add(this.groupBoxGroup2);
            this.Controls.Add(this.groupBoxGroup1);
            this.Controls.Add(this.groupBoxGroup0);
            this.Controls.Add(this.buttonRun);
            this.Name = "FormRawDataAnalysis";
            this.Text = "Raw Data Statistic Analysis";
            this.Load += new System.EventHandler(this.FormRawDataAnalysis_Load);
            this.groupBoxGroup0.ResumeLayout(false);
            this.groupBoxGroup0.PerformLayout();
            this.groupBoxGroup1.ResumeLayout(false);
            this.groupBoxGroup1.PerformLayout();
            this.groupBoxGroup2.ResumeLayout(false);
            this.groupBoxGroup2.PerformLayout();
            this.groupBoxGroup3.ResumeLayout(false);
            this.groupBoxGroup3.PerformLayout();
            this.groupBoxGroup4.ResumeLayout(false);
            this.groupBoxGroup4.PerformLayout();
            this.groupBoxGroup5.ResumeLayout(false);
            this.groupBoxGroup5.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private ProgressBar progressBarGroup0;
        private ProgressBar progressBarGroup1;
        private ProgressBar progressBarGroup2;
        private ProgressBar progressBarGroup3;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button buttonRun;
        private BackgroundWorker backgroundWorker1;
        private GroupBox groupBoxGroup0;
        private GroupBox groupBoxGroup1;
        private GroupBox groupBoxGroup2;
        private GroupBox groupBoxGroup3;
        private GroupBox groupBoxGroup4;
        private ProgressBar progressBarGroup4;
        private Label label5;
        private GroupBox groupBoxGroup5;
        private ProgressBar progressBarGroup5;
        private Label label6;
        private Button buttonGroup0IncreaseTransfer;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Button buttonGroup1IncreaseTransfer;
        private Button buttonGroup2IncreaseTransfer;
        private Button buttonGroup3IncreaseTransfer;
        private Button buttonGroup4IncreaseTransfer;
        private Button buttonGroup5IncreaseTransfer;
        private Button buttonGroup0DecreaseTransfer;
        private Button buttonGroup1DecreaseTransfer;
        private Button buttonGroup2DecreaseTransfer;
        private Button buttonGroup3DecreaseTransfer;
        private Button buttonGroup4DecreaseTransfer;
        private Button buttonGroup5DecreaseTransfer;
    }
}
