/*
 * A dialog for testing touch performance at a single point. It reads the LCD width and height
 * registers, divides them by 10 to get millimetres, then opens a modal drawing dialog sized by the
 * X/Y maximum spinners. After the dialog closes, it computes jitter, the mean position and RMS
 * error from the collected frames and appends a formatted report. The predefined test places a
 * pointer at the X/Y spinner point and measures RMS error against that point. The arbitrary test
 * measures RMS error against the mean of the touches. Exceptions are shown through DisplayStatus
 * instead of a report.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using A;
using App.Calibration;
using BriteFen;

namespace ActivePneAcquisition
{
    /// <summary>
    /// Single point performance test form.
    /// Calculate jitter, mean and RMS-error from a single point.
    /// </summary>
    internal class SinglePointPerformanceForm : Form
    {
        /// <summary>
        /// Register keys looked up in deviceConnection.Parameters, as in the single line form.
        /// </summary>
        private const string lcdWidthKey = "LCD_W";
        private const string lcdHeightKey = "LCD_H";
        /// <summary>
        /// Physical size in millimetres; it is passed to Jitter and printed at the top of each
        /// report.
        /// </summary>
        private SizeF screenActiveSize;
        /// <summary>
        /// Maximum coordinate values, passed to the drawing dialog's constructor.
        /// </summary>
        private SizeF drawingAreaSize;
        private DeviceConnection deviceConnection;

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private Panel panel;
        private NumericUpDown numericUpDownMaxY;
        private NumericUpDown numericUpDownMaxX;
        private Label labelMaxY;
        private Label labelMaxX;
        private Label labelY;
        private NumericUpDown numericUpDownY;
        private Label labelX;
        private NumericUpDown numericUpDownX;
        private Button buttonArbitraryPointTest;
        private Button buttonPredefinedPointTest;
        private TextBox textBoxMessage;

       //constructor
        public SinglePointPerformanceForm(DeviceConnection deviceConnection)
        {
            InitializeComponent();
            Icon = BriteFen.Program.ico;

            this.deviceConnection = deviceConnection;
            var _lcdWidth = this.deviceConnection.Parameters.FindRegister(lcdWidthKey, true);
            var _lcdHeight = this.deviceConnection.Parameters.FindRegister(lcdHeightKey, true);
            // For example, register values 1550 and 870 give 155 mm by 87 mm.
            screenActiveSize = new SizeF(_lcdWidth.GetValue() / 10f, _lcdHeight.GetValue() / 10f);//mm
            // Initial spinner defaults of 32767; each test re-reads the spinners.
            drawingAreaSize = new SizeF((float)numericUpDownMaxX.Value, (float)numericUpDownMaxY.Value);

            textBoxMessage.ContextMenu = new ContextMenu();
            // Keeps the "Copy all" selection visible after the context menu closes.
            textBoxMessage.HideSelection = false;
            textBoxMessage.ContextMenu.MenuItems.Add("Copy all", (s, e) =>
            {
                this.textBoxMessage.SelectAll();
                this.textBoxMessage.Copy();
            });
            textBoxMessage.ContextMenu.MenuItems.Add("Copy", (s, e) =>
            {
                this.textBoxMessage.Copy();
            });
            textBoxMessage.ContextMenu.MenuItems.Add("Clear all", (s, e) =>
            {
                this.textBoxMessage.Clear();
            });
            this.textBoxMessage.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace,this.textBoxMessage.Font.Size);
            // 0 removes the text length limit so reports can accumulate.
            this.textBoxMessage.MaxLength = 0;
        } 

        /// <summary>
        /// No pointer is set, so the error is measured against the mean of the touches themselves.
        /// Results are read inside the using block, before the dialog is disposed.
        /// </summary>
        private void buttonArbitraryPointTest_Click(object sender, EventArgs e)
        {
            drawingAreaSize = new SizeF((float)numericUpDownMaxX.Value, (float)numericUpDownMaxY.Value);
            using (var pointDrawingView = new global::Calibration.Forms.SinglePointPerformanceForm(screenActiveSize, drawingAreaSize))
            {
                pointDrawingView.ShowDialog();

                // A failure in any measurement or in formatting skips the append for this run.
                try
                {
                    var jitter = pointDrawingView.GetStrokes().Jitter(screenActiveSize);
                    var mean = pointDrawingView.GetStrokes().Mean();
                    var rmsError = pointDrawingView.GetStrokes().RmsError(mean);

                    var stringBuilder = new StringBuilder();
                    stringBuilder.AppendFormat("Physical width = {0}mm, height = {1}mm", screenActiveSize.Width, screenActiveSize.Height);
                    stringBuilder.AppendLine();
                    stringBuilder.AppendFormat("# of touch reports = {0}", pointDrawingView.GetStrokes().Frames.Count);
                    stringBuilder.AppendLine();
                    // Values are rounded to 3 decimals, e.g. 0.12345 becomes 0.123; Math.Round
                    // defaults to midpoint-to-even.
                    stringBuilder.AppendFormat("Jitter = {0}mm", Math.Round(jitter, 3));
                    stringBuilder.AppendLine();
                    stringBuilder.AppendFormat("Mean = ({0}, {1})", Math.Round(mean.X, 3), Math.Round(mean.Y, 3));
                    stringBuilder.AppendLine();
                    stringBuilder.AppendFormat("RMS error = ({0}, {1})", Math.Round(rmsError.X, 3), Math.Round(rmsError.Y, 3));
                    stringBuilder.AppendLine();
                    stringBuilder.AppendLine();

                    textBoxMessage.AppendText(stringBuilder.ToString());
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.DisplayStatus(ex.Message, "Error");
                }
            }
        }

        /// <summary>
        /// The target point comes from the X/Y spinners, which range from 255 to 32767 with a
        /// default of 16384. The error is measured against that point rather than against the mean.
        /// </summary>
        private void buttonPredefinedPointTest_Click(object sender, EventArgs e)
        {
            drawingAreaSize = new SizeF((float)numericUpDownMaxX.Value, (float)numericUpDownMaxY.Value);
            using (var pointDrawingView = new global::Calibration.Forms.SinglePointPerformanceForm(screenActiveSize, drawingAreaSize))
            {
                var predefinedPoint = new PointF((float)numericUpDownX.Value, (float)numericUpDownY.Value);
                // The pointer must be set before ShowDialog, which blocks until the dialog closes.
                pointDrawingView.SetPointer(predefinedPoint);
                pointDrawingView.ShowDialog();

                try
                {
                    var jitter = pointDrawingView.GetStrokes().Jitter(screenActiveSize);
                    var mean = pointDrawingView.GetStrokes().Mean();
                    var rmsError = pointDrawingView.GetStrokes().RmsError(predefinedPoint);

                    var stringBuilder = new StringBuilder();
                    stringBuilder.AppendFormat("Physical width = {0}mm, height = {1}mm", screenActiveSize.Width, screenActiveSize.Height);
                    stringBuilder.AppendLine();
                    stringBuilder.AppendFormat("# of touch reports = {0}", pointDrawingView.GetStrokes().Frames.Count);
                    stringBuilder.AppendLine();
                    stringBuilder.AppendFormat("Jitter = {0}mm", Math.Round(jitter, 3));
                    stringBuilder.AppendLine();
                    stringBuilder.AppendFormat("Mean = ({0}, {1})", Math.Round(mean.X, 3), Math.Round(mean.Y, 3));
                    stringBuilder.AppendLine();
                    stringBuilder.AppendFormat("RMS error = ({0}, {1})", Math.Round(rmsError.X, 3), Math.Round(rmsError.Y, 3));
                    // A blank line separates this result from the next, as in the arbitrary point
                    // test.
                    stringBuilder.AppendLine();
                    stringBuilder.AppendLine();

                    textBoxMessage.AppendText(stringBuilder.ToString());
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.DisplayStatus(ex.Message, "Error");
                }
            }
        }

        /// <summary>
        /// base.Dispose releases the form together with its child controls.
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
        /// Builds a fixed 120-pixel input panel, holding the target point spinners, the maximum
        /// spinners and the two test buttons, above a read-only, scrolling message box.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            this.panel = new System.Windows.Forms.Panel();
            this.buttonPredefinedPointTest = new System.Windows.Forms.Button();
            this.buttonArbitraryPointTest = new System.Windows.Forms.Button();
            this.labelY = new System.Windows.Forms.Label();
            this.numericUpDownY = new System.Windows.Forms.NumericUpDown();
            this.labelX = new System.Windows.Forms.Label();
            this.numericUpDownX = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMaxY = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMaxX = new System.Windows.Forms.NumericUpDown();
            this.labelMaxY = new System.Windows.Forms.Label();
            this.labelMaxX = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxX)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.textBoxMessage, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.panel, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(664, 362);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxMessage.Location = new System.Drawing.Point(3, 123);
            this.textBoxMessage.MaxLength = 0;
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMessage.Size = new System.Drawing.Size(658, 236);
            this.textBoxMessage.TabIndex = 2;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.buttonPredefinedPointTest);
            this.panel.Controls.Add(this.buttonArbitraryPointTest);
            this.panel.Controls.Add(this.labelY);
            this.panel.Controls.Add(this.numericUpDownY);
            this.panel.Controls.Add(this.labelX);
            this.panel.Controls.Add(this.numericUpDownX);
            this.panel.Controls.Add(this.numericUpDownMaxY);
            this.panel.Controls.Add(this.numericUpDownMaxX);
            this.panel.Controls.Add(this.labelMaxY);
            this.panel.Controls.Add(this.labelMaxX);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(3, 3);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(658, 114);
            this.panel.TabIndex = 0;
            // 
            // buttonPredefinedPointTest
            // 
            this.buttonPredefinedPointTest.Location = new System.Drawing.Point(228, 13);
            this.buttonPredefinedPointTest.Name = "buttonPredefinedPointTest";
            this.buttonPredefinedPointTest.Size = new System.Drawing.Size(128, 34);
            this.buttonPredefinedPointTest.TabIndex = 19;
            this.buttonPredefinedPointTest.Text = "Predefined Point Test";
            this.buttonPredefinedPointTest.UseVisualStyleBackColor = true;
            this.buttonPredefinedPointTest.Click += new System.EventHandler(this.buttonPredefinedPointTest_Click);
            // 
            // buttonArbitraryPointTest
            // 
            this.buttonArbitraryPointTest.Location = new System.Drawing.Point(403, 13);
            this.buttonArbitraryPointTest.Name = "buttonArbitraryPointTest";
            this.buttonArbitraryPointTest.Size = new System.Drawing.Size(128, 34);
            this.buttonArbitraryPointTest.TabIndex = 19;
            this.buttonArbitraryPointTest.Text = "Arbitrary Point Test";
            this.buttonArbitraryPointTest.UseVisualStyleBackColor = true;
            this.buttonArbitraryPointTest.Click += new System.EventHandler(this.buttonArbitraryPointTest_Click);
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(103, 6);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(17, 13);
            this.labelY.TabIndex = 18;
            this.labelY.Text = "Y:";
            // 
            // numericUpDownY
            // 
            this.numericUpDownY.Location = new System.Drawing.Point(106, 22);
            this.numericUpDownY.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numericUpDownY.Minimum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDownY.Name = "numericUpDownY";
            this.numericUpDownY.Size = new System.Drawing.Size(69, 20);
            this.numericUpDownY.TabIndex = 17;
            this.numericUpDownY.Value = new decimal(new int[] { 16384, 0, 0, 0 });
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(9, 6);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(17, 13);
            this.labelX.TabIndex = 18;
            this.labelX.Text = "X:";
            // 
            // numericUpDownX
            // 
            this.numericUpDownX.Location = new System.Drawing.Point(12, 22);
            this.numericUpDownX.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numericUpDownX.Minimum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDownX.Name = "numericUpDownX";
            this.numericUpDownX.Size = new System.Drawing.Size(69, 20);
            this.numericUpDownX.TabIndex = 17;
            this.numericUpDownX.Value = new decimal(new int[] { 16384, 0, 0, 0 });
            // 
            // numericUpDownMaxY
            // 
            this.numericUpDownMaxY.Location = new System.Drawing.Point(106, 73);
            this.numericUpDownMaxY.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numericUpDownMaxY.Minimum = new decimal(new int[] { 256, 0, 0, 0 });
            this.numericUpDownMaxY.Name = "numericUpDownMaxY";
            this.numericUpDownMaxY.Size = new System.Drawing.Size(69, 20);
            this.numericUpDownMaxY.TabIndex = 15;
            this.numericUpDownMaxY.Value = new decimal(new int[] { 32767, 0, 0, 0 });
            // 
            // numericUpDownMaxX
            // 
            this.numericUpDownMaxX.Location = new System.Drawing.Point(12, 73);
            this.numericUpDownMaxX.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numericUpDownMaxX.Minimum = new decimal(new int[] { 256, 0, 0, 0 });
            this.numericUpDownMaxX.Name = "numericUpDownMaxX";
            this.numericUpDownMaxX.Size = new System.Drawing.Size(69, 20);
            this.numericUpDownMaxX.TabIndex = 16;
            this.numericUpDownMaxX.Value = new decimal(new int[] { 32767, 0, 0, 0 });
            // 
            // labelMaxY
            // 
            this.labelMaxY.AutoSize = true;
            this.labelMaxY.Location = new System.Drawing.Point(103, 57);
            this.labelMaxY.Name = "labelMaxY";
            this.labelMaxY.Size = new System.Drawing.Size(63, 13);
            this.labelMaxY.TabIndex = 13;
            this.labelMaxY.Text = "Y maximum:";
            // 
            // labelMaxX
            // 
            this.labelMaxX.AutoSize = true;
            this.labelMaxX.Location = new System.Drawing.Point(9, 57);
            this.labelMaxX.Name = "labelMaxX";
            this.labelMaxX.Size = new System.Drawing.Size(63, 13);
            this.labelMaxX.TabIndex = 14;
            this.labelMaxX.Text = "X maximum:";
            // 
            // SinglePointPerformanceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 362);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "FormSinglePointPerformance";
            this.Text = "Single Point Performance Test";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxX)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
