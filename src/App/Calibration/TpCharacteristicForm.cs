using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

namespace App.Calibration
{
    internal partial class TpCharacteristicForm : Form
    {
        #region myVar
        /// <summary>
        /// Connection to the controller; every channel range, stride and measurement call in this
        /// form goes through it.
        /// </summary>
        global::A.DeviceConnection mydevice;
        TpCharacteristicData myDataset;
        /// <summary>
        /// Set by SetIsBusy and read by GetIsBusy; nothing in this form sets it to true.
        /// </summary>
        bool mIsBusy;
        #endregion

        #region Accessors and mutators
        public global::A.DeviceConnection GetDevice()
        {
            return mydevice;
        }
        public void SetDevice(global::A.DeviceConnection device)
        {
            mydevice = device;
        }
        public bool GetIsBusy()
        {
            return mIsBusy;
        }
        public void SetIsBusy(bool busy)
        {
            mIsBusy = busy;
        }
        #endregion

        #region My funcs
        /// <summary>
        /// The device must already be connected. The load handler can still close the form before
        /// it is shown.
        /// </summary>
        public TpCharacteristicForm(global::A.DeviceConnection dev)
        {
            InitializeComponent();
            Icon = global::ActivePneAcquisition.IconProvider.GetIcon();
            SetDevice(dev);
            SetIsBusy(false);
        }
        /// <summary>
        /// Grid size with all rows and columns shown. Docking is switched off so AutoSize can
        /// compute a natural size, then the old dock is put back so the layout is unchanged.
        /// </summary>
        protected Size MeasureGridSize()
        {
            DockStyle tmpDock = dataGridView_Message.Dock;
            dataGridView_Message.Dock = DockStyle.None;
            dataGridView_Message.AutoSize = true;

            Size Tmpsize = dataGridView_Message.Size;

            dataGridView_Message.AutoSize = false;
            dataGridView_Message.Dock = tmpDock;

            return Tmpsize;
        }
        /// <summary>
        /// Starts the worker and pumps messages until it finishes, so callers return only after the
        /// grid and reports are done. The Run button is enabled again in finally, Auto by the
        /// completion handler or, when a call here throws, by the catch.
        /// </summary>
        private void RunMeasurement()
        {
            try
            {
                button_Run.Enabled = false;
                button_auto.Enabled = false;
 
                // Device setup runs before the worker starts, so a failure here skips the
                // measurement and goes to the catch.
                this.GetDevice().ExecuteAndWaitCommand(this.GetDevice().Commands.TestMode1(), 100, 5);

                // Result buffers and grid rows are cleared so a rerun does not append to the last
                // run's data.
                myDataset.LevelMeans.Clear();
                myDataset.LevelDeviations.Clear();

                dataGridView_Message.Rows.Clear();

                backgroundWorker_RunMeas.RunWorkerAsync();
                // The bar is set up after RunWorkerAsync. Its maximum is the number of integration
                // times, and ProgressChanged adds one to each reported value.
                progressBar1.Minimum = 0;
                progressBar1.Maximum = myDataset.IntegrationTimes.Count;
                progressBar1.Value = 0;
                // DoEvents keeps the UI painting and lets ProgressChanged and RunWorkerCompleted
                // run on this thread while waiting.
                while (backgroundWorker_RunMeas.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                button_auto.Enabled = true;
            }

            finally
            {
                button_Run.Enabled = true;
            }
        }
        #endregion

        #region My events
        /// <summary>
        /// Picks a parameter file, starting in the folder of the saved data path if it exists, else
        /// in Documents.
        /// </summary>
        private void button_Run_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {

                string tmpstr;

                // The catch covers a saved path that is empty or invalid and makes
                // GetDirectoryName throw.
                try
                {
                    tmpstr = Path.GetDirectoryName(BriteFen.Properties.Settings.Default.DataXmlPathName);

                    if (!Directory.Exists(tmpstr))
                    {
                        tmpstr = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }
                }
                catch
                {
                    tmpstr = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }

                openFileDialog1.Title = "Import Parameter Data File";
                openFileDialog1.Filter = "Parameter data files (*.xml)|*.xml| All Files (*.*)|*.*";
                openFileDialog1.InitialDirectory = tmpstr;

                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        myDataset = new TpCharacteristicData(this.GetDevice(), TpCharacteristicData.ParameterSource.XmlFile, openFileDialog1.FileName);
                        this.RunMeasurement();
                    }
                    catch
                    {
                        MessageBox.Show("Invalid format or not exist", "Invalid file", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }
            }
        }
        /// <summary>
        /// Writes both reports next to the executable and opens the full one in Excel if it is
        /// registered, else in a text viewer.
        /// </summary>
        private void WriteResultFiles()
        {
            string workspace = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string fileName = string.Empty;
            string fileName2 = string.Empty;
            StringBuilder strOut = new StringBuilder(512);
            StringBuilder strOut2 = new StringBuilder(512);

            //// Get non existed file name
            for (int i = 0; i < 1000; i++)
            {
                strOut.Append("ZALNOZA875X_TP_Characteristic_Result_simplified");
                strOut.Append(DateTime.Now.ToString("_yyyy_MMdd_"));
                strOut.Append(i.ToString("D3"));
                strOut.Append(".csv");

                strOut2.Append("ZALNOZA875X_TP_Characteristic_Result_full");
                strOut2.Append(DateTime.Now.ToString("_yyyy_MMdd_"));
                strOut2.Append(i.ToString("D3"));
                strOut2.Append(".csv");

                if (!File.Exists(Path.Combine(workspace, strOut.ToString())) && !File.Exists(Path.Combine(workspace, strOut2.ToString())))
                {
                    break;
                }

                strOut.Remove(0, strOut.Length);
                strOut2.Remove(0, strOut2.Length);
            }

            fileName = Path.Combine(workspace, strOut.ToString());
            fileName2 = Path.Combine(workspace, strOut2.ToString());

            // The file is created or truncated and closed at once, then reopened by the
            // StreamWriter.
            using (FileStream fs = (FileStream)File.Create(fileName))
            {
                fs.Close();
                StreamWriter sw = new StreamWriter(fileName);
                WriteSimplifiedReport(sw);
                sw.Close();
            }

            using (FileStream fs = (FileStream)File.Create(fileName2))
            {
                fs.Close();
                StreamWriter sw = new StreamWriter(fileName2);
                WriteFullReport(sw);
                sw.Close();

                // Mono has no ProgID activation (it throws) and Linux no notepad.
                if (Type.GetType("Mono.Runtime") == null && Type.GetTypeFromProgID("Excel.Application") != null)
                {
                    Process.Start(fileName2);
                }
                else
                {
                    new TextViewerForm(fileName2).Show();
                }
            }
        }
        /// <summary>
        /// One row per integration time plus a final RC row. Out-of-range channels are gray, one
        /// marked index per channel is blue and another red.
        /// </summary>
        private void FillMessageGrid()
        {
            List<int> lstColorGray = new List<int>();  //record which cell or filed that should be set Gray color

            dataGridView_Message.ColumnCount = myDataset.Channels.Count + 1/*for column x*/;
            dataGridView_Message.Columns[0].Name = "IntegTime";

            for (int i = 0; i < myDataset.Channels.Count; i++)
            {
                int x = myDataset.Channels[i].X;
                int y = myDataset.Channels[i].Y;
                dataGridView_Message.Columns[i + 1].Name = "x=" + x.ToString() + ",y=" + y.ToString();
            }

            /// For each integ time
            for (int tmpIdx2 = 0; tmpIdx2 < myDataset.IntegrationTimes.Count; tmpIdx2++)
            {
                int i;//each channel charge level
                int j = 0;//channel number
                List<int> lstColorBlue = new List<int>();
                List<int> lstColorRed = new List<int>();

                lstColorGray.Clear();

                object[] rowA = new object[myDataset.Channels.Count + 1];

                // Column 0 holds the integration time, so channel i goes to column i+1.
                rowA[j++] = myDataset.IntegrationTimes[tmpIdx2].IntegrationTime.ToString();

                for (i = 0; i < myDataset.Channels.Count; i++)
                {
                    int x = myDataset.Channels[i].X;
                    int y = myDataset.Channels[i].Y;

                    // The channel lies outside the device's selected x range GetRxStart()..GetRxEnd() or y range GetTxStart()..GetTxEnd().
                    if (x < this.GetDevice().GetRxStart() ||
                        x > this.GetDevice().GetRxEnd() ||
                        y < this.GetDevice().GetTxStart() ||
                        y > this.GetDevice().GetTxEnd()) ///ignore those channels that are off of channel select
                    {
                        rowA[j] = "N/A";
                        lstColorGray.Add(j);
                    }
                    else
                    {
                        // Raw frame of 16-bit values, row stride BytePerFrame. For example, with BytePerFrame=20,
                        // x=3 and y=2 the byte offset is (2*20+3)*2=86.
                        rowA[j] = BitConverter.ToUInt16(myDataset.Frames[tmpIdx2], (y * this.GetDevice().BytePerFrame + x) * 2);

                        // The index is local to the selected window, row-major with width GetRxEnd()-GetRxStart()+1.
                        // Red is applied after blue, so red wins when both mark the same row.
                        if (tmpIdx2 == myDataset.TimeConstantIndexes[(y - this.GetDevice().GetTxStart()) * (this.GetDevice().GetRxEnd() - this.GetDevice().GetRxStart() + 1) + (x - this.GetDevice().GetRxStart())])
                        {
                            lstColorBlue.Add(j);
                        }
                        if (tmpIdx2 == myDataset.SettledIndexes[(y - this.GetDevice().GetTxStart()) * (this.GetDevice().GetRxEnd() - this.GetDevice().GetRxStart() + 1) + x - this.GetDevice().GetRxStart()])
                        {
                            lstColorRed.Add(j);
                        }
                    }

                    j++;
                }

                dataGridView_Message.Rows.Add(rowA);

                foreach (int tmpIdx in lstColorGray)
                {
                    dataGridView_Message.Rows[tmpIdx2].Cells[tmpIdx].Style.BackColor = Color.LightGray;
                }

                foreach (int tmpIdx in lstColorBlue)
                {
                    dataGridView_Message.Rows[tmpIdx2].Cells[tmpIdx].Style.ForeColor = Color.Blue;
                }

                foreach (int tmpIdx in lstColorRed)
                {
                    dataGridView_Message.Rows[tmpIdx2].Cells[tmpIdx].Style.ForeColor = Color.Red;
                }

            }

            //// for RC row
            object[] rowB = new object[myDataset.Channels.Count + 1];
            rowB[0] = "RC";
            // Number of selected columns, the row width of the drs, drx and drw grids.
            int CS_Num = this.GetDevice().GetRxEnd() - this.GetDevice().GetRxStart() + 1;
            lstColorGray.Clear();
            double RCMax = 0;
            int tmpIdx1 = 0;

            for (tmpIdx1 = 0; tmpIdx1 < myDataset.Channels.Count; tmpIdx1++)
            {
                if (myDataset.Channels[tmpIdx1].X < this.GetDevice().GetRxStart() ||
                    myDataset.Channels[tmpIdx1].X > this.GetDevice().GetRxEnd() ||
                    myDataset.Channels[tmpIdx1].Y < this.GetDevice().GetTxStart() ||
                    myDataset.Channels[tmpIdx1].Y > this.GetDevice().GetTxEnd())
                {
                    rowB[tmpIdx1 + 1] = "N/A";
                    lstColorGray.Add(tmpIdx1 + 1);
                }
                else
                {
                    double tmpVal = myDataset.TimeConstants[(myDataset.Channels[tmpIdx1].Y - this.GetDevice().GetTxStart()) * CS_Num + (myDataset.Channels[tmpIdx1].X - this.GetDevice().GetRxStart())];
                    rowB[tmpIdx1 + 1] = tmpVal.ToString("F3");
                    // NaN values are skipped so they cannot become the maximum.
                    if (!(double.IsNaN(tmpVal)) && tmpVal > RCMax)
                    {
                        RCMax = tmpVal;
                    }
                }
            }

            // Three times the largest RC value. The row whose time is nearest to it is
            // highlighted. With RCMax 2.0, the target is 6.0.
            RCMax *= 3;
            // The nearest row is taken only within 1000. If none is that close, mIdx stays -1 and
            // the Rows[mIdx] access throws.
            double diff = 1000;
            int mIdx = -1;

            for (tmpIdx1 = 0; tmpIdx1 < myDataset.IntegrationTimes.Count; tmpIdx1++)
            {
                double tmpVal = myDataset.IntegrationTimes[tmpIdx1].IntegrationTime;

                if (Math.Abs(RCMax - tmpVal) < diff)
                {
                    mIdx = tmpIdx1;
                    diff = Math.Abs(RCMax - tmpVal);
                }
            }

            dataGridView_Message.Rows.Add(rowB);
            dataGridView_Message.Rows[mIdx].DefaultCellStyle.BackColor = Color.Khaki;
            dataGridView_Message.Rows[mIdx].DefaultCellStyle.Font = new Font(dataGridView_Message.Font, FontStyle.Bold);

            foreach (int tmpIdx in lstColorGray)
            {
                // The RC row sits after all drn rows, so its index is drn.Count.
                dataGridView_Message.Rows[myDataset.IntegrationTimes.Count].Cells[tmpIdx].Style.BackColor = Color.LightGray;
            }

        }
        /// <summary>
        /// Sample standard deviation, dividing by n-1. It returns 0 for an empty set, but one value
        /// gives 0/0 = NaN.
        /// </summary>
        private double StandardDeviation(IEnumerable<double> values)
        {
            double sd = 0;
            if (values.Count() > 0)
            {
                double avg = values.Average();
                sd = Math.Sqrt((values.Sum(value => Math.Pow(value - avg, 2))) / (values.Count() - 1));
            }
            return sd;
        }
        /// <summary>
        /// Full CSV report: header, charge percentage per time, then stats and images for RC, Cm,
        /// full-charge level and raw frames per time. v is the row count and x the column count of
        /// the selected window.
        /// </summary>
        private void WriteFullReport(StreamWriter writer)
        {
            int i, j, y;
            int v = this.GetDevice().GetTxEnd() - this.GetDevice().GetTxStart() + 1;
            int x = this.GetDevice().GetRxEnd() - this.GetDevice().GetRxStart() + 1;
            string CSV_strout = string.Empty;

            //// Check if over 4000
            if (myDataset.FullChargeLevels.Max() > 4000)
            {
                writer.WriteLine("!!warning!!ADC level exceeds upper bound(=4000). Decrease VCD voltage or check the stack of TP");
                writer.WriteLine("The data might be distorted if you see the warning message.");
            }

            writer.WriteLine("# ZALNOZA8752/8755 Touch Panel Measurement");
            writer.WriteLine("# " + DateTime.Now.ToString());
            writer.WriteLine("# Vcd(V) = " + myDataset.VcdVoltage.ToString());
            writer.WriteLine("# CfbSel = " + myDataset.CfbSel.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine("# ShGain = " + myDataset.ShGain.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine("# Bursts = 4");
            writer.WriteLine("# Edges = 5");
            writer.WriteLine("# CS channels = " + this.GetDevice().GetRxStart().ToString() + " -> " + this.GetDevice().GetRxEnd().ToString() + " ( " + x.ToString() + " channels)");
            writer.WriteLine("# CD channels = " + this.GetDevice().GetTxStart().ToString() + " -> " + this.GetDevice().GetTxEnd().ToString() + " ( " + v.ToString() + " channels)");
            writer.WriteLine("");

            //// Charge Percentage
            writer.WriteLine("# Charge percentage");
            writer.WriteLine("Time(uS),Mean(%),Std(%),Max(%),Min(%)");
            for (i = 0; i < myDataset.IntegrationTimes.Count; i++)
            {
                List<double> lstCp = new List<double>();

                for (j = 0; j < (this.GetDevice().GetRxEnd() - this.GetDevice().GetRxStart() + 1) * (this.GetDevice().GetTxEnd() - this.GetDevice().GetTxStart() + 1); j++)
                {
                    // Charge fraction is the level at time i divided by the full-charge level of
                    // the same channel. A zero in drw gives infinity or NaN.
                    lstCp.Add((double)(myDataset.Levels[i][j]) / myDataset.FullChargeLevels[j]);
                }

                CSV_strout = string.Empty;
                CSV_strout += myDataset.IntegrationTimes[i].IntegrationTime.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + ",";
                CSV_strout += (lstCp.Average() * 100).ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + ",";
                CSV_strout += (StandardDeviation(lstCp) * 100).ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + ",";
                CSV_strout += (lstCp.Max() * 100).ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + ",";
                CSV_strout += (lstCp.Min() * 100).ToString("F2", System.Globalization.CultureInfo.InvariantCulture);

                writer.WriteLine(CSV_strout);
            }

            writer.WriteLine("");

            //// RC Time Constant
            writer.WriteLine("# RC time constant");
            writer.WriteLine("## Average");
            writer.WriteLine(myDataset.TimeConstants.Average().ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine("## Standard deviation");
            writer.WriteLine(StandardDeviation(myDataset.TimeConstants).ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine("## Max");
            writer.WriteLine(myDataset.TimeConstants.Max().ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine("## Min");
            writer.WriteLine(myDataset.TimeConstants.Min().ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine("");

            //// RC Time Constant Image
            writer.WriteLine("# RC time constant image");

            CSV_strout = string.Empty;
            CSV_strout += ",";
            for (i = 0; i < x; i++)
            {
                CSV_strout += "x = " + (i + this.GetDevice().GetRxStart()).ToString();
                if (i + 1 < x)
                {
                    CSV_strout += ",";
                }
            }

            writer.WriteLine(CSV_strout);

            for (j = 0; j < v; j++)
            {
                CSV_strout = string.Empty;
                CSV_strout += "y = " + (j + this.GetDevice().GetTxStart()).ToString() + ",";
                for (i = 0; i < x; i++)
                {
                    // Images are row-major in window coordinates, index j*x+i.
                    CSV_strout += myDataset.TimeConstants[j * x + i].ToString("F3", System.Globalization.CultureInfo.InvariantCulture);
                    if (i + 1 < x)
                    {
                        CSV_strout += ",";
                    }
                }

                writer.WriteLine(CSV_strout);

            }

            writer.WriteLine("");

            //// Cm
            writer.WriteLine("#Cm");
            writer.WriteLine("## Average");
            writer.WriteLine(myDataset.MutualCapacitances.Average().ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine("## Standard deviation");
            writer.WriteLine(StandardDeviation(myDataset.MutualCapacitances).ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine("## Max");
            writer.WriteLine(myDataset.MutualCapacitances.Max().ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine("## Min");
            writer.WriteLine(myDataset.MutualCapacitances.Min().ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine("");
            //// Cm Image
            writer.WriteLine("# Cm image");

            CSV_strout = string.Empty;
            CSV_strout += ",";
            for (i = 0; i < x; i++)
            {
                CSV_strout += "x = " + (i + this.GetDevice().GetRxStart()).ToString();
                if (i + 1 < x)
                {
                    CSV_strout += ",";
                }
            }

            writer.WriteLine(CSV_strout);

            for (j = 0; j < v; j++)
            {
                CSV_strout = string.Empty;
                CSV_strout += "y = " + (j + this.GetDevice().GetTxStart()).ToString() + ",";
                for (i = 0; i < x; i++)
                {
                    CSV_strout += myDataset.MutualCapacitances[j * x + i].ToString("F3", System.Globalization.CultureInfo.InvariantCulture);
                    if (i + 1 < x)
                    {
                        CSV_strout += ",";
                    }
                }

                writer.WriteLine(CSV_strout);

            }

            writer.WriteLine("");

            //// Full charged - 14us
            writer.WriteLine("# Full charged image (Charged for 14usec)");
            writer.WriteLine("## Average");
            writer.WriteLine(myDataset.FullChargeLevels.Average().ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine("## Standard deviation");
            writer.WriteLine(StandardDeviation(myDataset.FullChargeLevels).ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine("## Max");
            writer.WriteLine(myDataset.FullChargeLevels.Max().ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine("## Min");
            writer.WriteLine(myDataset.FullChargeLevels.Min().ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine("");

            //// Full charged image
            CSV_strout = string.Empty;
            CSV_strout += ",";
            for (i = 0; i < x; i++)
            {
                CSV_strout += "x = " + (i + this.GetDevice().GetRxStart()).ToString();
                if (i + 1 < x)
                {
                    CSV_strout += ",";
                }
            }

            writer.WriteLine(CSV_strout);

            for (j = 0; j < v; j++)
            {
                CSV_strout = string.Empty;
                CSV_strout += "y = " + (j + this.GetDevice().GetTxStart()).ToString() + ",";
                for (i = 0; i < x; i++)
                {
                    CSV_strout += myDataset.FullChargeLevels[j * x + i].ToString(System.Globalization.CultureInfo.InvariantCulture);
                    if (i + 1 < x)
                    {
                        CSV_strout += ",";
                    }
                }

                writer.WriteLine(CSV_strout);

            }

            writer.WriteLine("");


            //// Other time charged level
            for (i = 0; i < myDataset.IntegrationTimes.Count; i++)
            {
                CSV_strout = string.Empty;
                CSV_strout = "# Image charged for " + myDataset.IntegrationTimes[i].IntegrationTime.ToString(System.Globalization.CultureInfo.InvariantCulture) + " usec";
                writer.WriteLine(CSV_strout);

                CSV_strout = string.Empty;
                CSV_strout += ",";
                // x is reused as a loop variable, so the window width computed above is no longer
                // valid after this loop.
                for (x = 0; x < this.GetDevice().GetRxEnd() - this.GetDevice().GetRxStart() + 1; x++)
                {
                    CSV_strout += "x = " + (x + this.GetDevice().GetRxStart()).ToString();
                    if (x + 1 < this.GetDevice().GetRxEnd() - this.GetDevice().GetRxStart() + 1)
                    {
                        CSV_strout += ",";
                    }
                }

                writer.WriteLine(CSV_strout);

                for (y = this.GetDevice().GetTxStart(); y <= this.GetDevice().GetTxEnd(); y++)
                {
                    CSV_strout = string.Empty;
                    CSV_strout += "y = " + y.ToString() + ",";
                    for (x = this.GetDevice().GetRxStart(); x <= this.GetDevice().GetRxEnd(); x++)
                    {
                        // Raw frames use absolute device coordinates with stride BytePerFrame, unlike the
                        // window-indexed images above.
                        CSV_strout += BitConverter.ToUInt16(myDataset.Frames[i], (y * this.GetDevice().BytePerFrame + x) * 2).ToString();
                        if (x + 1 <= this.GetDevice().GetRxEnd())
                        {
                            CSV_strout += ",";
                        }
                    }

                    writer.WriteLine(CSV_strout);
                }
                writer.WriteLine(string.Empty);
            }
        }

        /// <summary>
        /// Simplified CSV: one row per integration time with the raw level for each listed channel
        /// and their mean. Out-of-range channels are included here, unlike the grid.
        /// </summary>
        private void WriteSimplifiedReport(StreamWriter writer)
        {
            int i;
            string CSV_strout = string.Empty;

            //// Add head
            CSV_strout = "IngTime,";
            for (i = 0; i < myDataset.Channels.Count; i++)
            {
                CSV_strout += "x=" + myDataset.Channels[i].X.ToString() + " y=" + myDataset.Channels[i].Y.ToString();
                CSV_strout += ",";
            }
            CSV_strout += "Average";
            writer.WriteLine(CSV_strout);

            CSV_strout = string.Empty;
            //// Add data
            for (i = 0; i < myDataset.IntegrationTimes.Count; i++)
            {
                int j;
                double SumA = 0;
                double Ave = 0;

                CSV_strout = myDataset.IntegrationTimes[i].IntegrationTime.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",";
                for (j = 0; j < myDataset.Channels.Count; j++)
                {
                    int x = myDataset.Channels[j].X;
                    int y = myDataset.Channels[j].Y;
                    double tmp = BitConverter.ToUInt16(myDataset.Frames[i], (y * this.GetDevice().BytePerFrame + x) * 2);
                    CSV_strout = CSV_strout + tmp.ToString() + ",";
                    SumA += tmp;
                }
                // An empty channel list gives 0/0, so the average is NaN.
                Ave = SumA / myDataset.Channels.Count;
                CSV_strout += Ave.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
                writer.WriteLine(CSV_strout);
            }
        }
        #endregion

        #region Auto generated event
        /// <summary>
        /// Loads parameters from the device instead of a file. On failure it disables Browse.
        /// </summary>
        private void button_auto_Click(object sender, EventArgs e)
        {
            //// load from device
            try
            {
                myDataset = new TpCharacteristicData(this.GetDevice(), TpCharacteristicData.ParameterSource.Device, "");
                this.RunMeasurement();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Fail", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                button_Run.Enabled = false;
            }
        }
        /// <summary>
        /// Runs on a worker thread. The dataset gets the worker so it can report progress; UI
        /// controls must not be touched here.
        /// </summary>
        private void backgroundWorker_RunMeas_DoWork(object sender, DoWorkEventArgs e)
        {
            myDataset.Measure(ref backgroundWorker_RunMeas);
        }
        private void backgroundWorker_RunMeas_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Reported percentage is a 0-based step index; one is added so the last step fills the
            // bar up to drn.Count.
            progressBar1.Value = e.ProgressPercentage + 1;
        }
        /// <summary>
        /// Runs on the UI thread after the measurement. Grid, resize and files depend on complete
        /// dataset results, so a failed measurement only shows its error.
        /// </summary>
        private void backgroundWorker_RunMeas_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                button_auto.Enabled = true;
                return;
            }

            //// generate message
            this.FillMessageGrid();

            Size ResizeWindowSize = this.MeasureGridSize();
            // The window is fitted to the grid's natural size.
            ClientSize = ResizeWindowSize;

            //// Write out file
            this.WriteResultFiles();

            button_Run.Enabled = true;
            button_auto.Enabled = true;
        }
        /// <summary>
        /// Asks whether to continue when Boost HV is off; "No" closes the form.
        /// </summary>
        private void FormTPCharacteristic_Load(object sender, EventArgs e)
        {
            //// Warning BHV is off
            if (!(this.IsBoostHvEnabled()))
            {
                MessageBoxButtons messageBoxButtons = MessageBoxButtons.YesNo;

                if (MessageBox.Show("The measurement result would be incorrect" + '\n' + '\r' + "Do you want to continue?", "Boost High Voltage is not enable", messageBoxButtons, MessageBoxIcon.Question) == DialogResult.No)
                {
                    Close();
                }
            }
        }
        /// <summary>
        /// If the setting cannot be read, it is treated as enabled, so no warning is shown.
        /// </summary>
        private bool IsBoostHvEnabled()
        {
            try
            {
                return (this.GetDevice().Parameters.GetRegister("Boost HV", "Boost HV", "ENABLE_BOOSTHV", false) as global::F.BoolSetting).IsOn();
            }
            catch
            {
                return true;
            }
        }
        #endregion
    }
}
