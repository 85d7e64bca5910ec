/*
 * A dialog for testing touch performance along a single line. It reads the LCD width and height
 * registers from the device connection and divides them by 10 to get a physical size in
 * millimetres. It then opens a modal drawing dialog and reports on the stroke drawn there. The
 * predefined button passes the two endpoints from the editable grid to that dialog. The free
 * button takes the endpoints from the captured stroke instead, and it also prints duration,
 * average speed and maximum speed. Both handlers reject sessions with fewer than 3 frames and
 * re-read the X/Y maximum spinners before computing. Results are appended to the message box, and
 * exceptions are shown as status messages.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using A;
using Measurements;
using App.Calibration;
using BriteFen;

namespace ActivePneAcquisition
{
    /// <summary>
    /// Single line performance test form.
    /// Calculate average speed and max instantaneous speed from a single line.
    /// </summary>
    internal class SingleLinePerformanceForm : Form
    {
        /// <summary>
        /// Register keys looked up in deviceConnection.Parameters; the same pair is used in the
        /// single point form.
        /// </summary>
        private const string lcdWidthKey = "LCD_W";
        private const string lcdHeightKey = "LCD_H";
        
        /// <summary>
        /// Physical active area in millimetres, e.g. a width register of 1550 gives 155 mm.
        /// </summary>
        private SizeF screenActiveSize;
        /// <summary>
        /// Maximum X and Y coordinate values, from spinners limited to 256..32767; refreshed from
        /// the spinners before each computation.
        /// </summary>
        private SizeF drawingAreaSize;

        private DeviceConnection deviceConnection;
        /// <summary>
        /// Backing table for the grid: two rows with float columns X and Y, which
        /// ReadPredefinedLine reads by position.
        /// </summary>
        private DataTable endpoints = new DataTable();

        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGridViewPredefinedLine;
        private Label labelPredefinedEndpoints;
        private Button buttonDrawAPredefinedLine;
        private TableLayoutPanel tableLayoutPanel;
        private Panel panelUpper;
        private TextBox textBoxMessage;
        private Button buttonDrawAFreeLine;
        private NumericUpDown numericUpDownMaxY;
        private NumericUpDown numericUpDownMaxX;
        private Label labelMaxY;
        private Label labelMaxX;

        //constructor
        public SingleLinePerformanceForm(DeviceConnection deviceConnection)
        {
            InitializeComponent();
            Icon = BriteFen.Program.ico;

            this.deviceConnection = deviceConnection;
            var _lcdWidth = this.deviceConnection.Parameters.FindRegister(lcdWidthKey, true);
            var _lcdHeight = this.deviceConnection.Parameters.FindRegister(lcdHeightKey, true);
            screenActiveSize = new SizeF(_lcdWidth.GetValue() / 10f, _lcdHeight.GetValue() / 10f);//mm
            // Reads the designer defaults (32767); the handlers overwrite this before it is used.
            drawingAreaSize = new SizeF((float)numericUpDownMaxX.Value, (float)numericUpDownMaxY.Value);//drawing area

            this.textBoxMessage.Font = new Font(FontFamily.GenericMonospace,this.textBoxMessage.Font.Size);
            // 0 removes the text length limit so results can keep accumulating across runs.
            this.textBoxMessage.MaxLength = 0;
            // Replaces the default menu; HideSelection false keeps the "Copy all" selection
            // visible after the menu closes.
            this.textBoxMessage.ContextMenu = new ContextMenu();
            this.textBoxMessage.HideSelection = false;
            this.textBoxMessage.ContextMenu.MenuItems.Add("Copy all", (s, e) =>
            {
                this.textBoxMessage.SelectAll();
                this.textBoxMessage.Copy();
            });
            this.textBoxMessage.ContextMenu.MenuItems.Add("Copy", (s, e) =>
            {
                this.textBoxMessage.Copy();
            });
            this.textBoxMessage.ContextMenu.MenuItems.Add("Clear all", (s, e) =>
            {
                this.textBoxMessage.Clear();
            });
            // Focus changes no longer trigger validation; the predefined handler runs it
            // explicitly with ValidateChildren.
            AutoValidate = AutoValidate.Disable;

            //predefined test point
            endpoints.Columns.Add("X", typeof(float));
            endpoints.Columns.Add("Y", typeof(float));
            // Default endpoints span the whole accepted range, from (0,0) to (32767,32767).
            endpoints.Rows.Add(0f, 0f);
            endpoints.Rows.Add(32767f, 32767f);
            // Binding makes grid edits write straight into endpoints, so ReadPredefinedLine sees
            // the latest accepted values.
            dataGridViewPredefinedLine.DataSource = endpoints;
            dataGridViewPredefinedLine.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            
            dataGridViewPredefinedLine.CellValidating += dataGridView_CellValidating;
            dataGridViewPredefinedLine.CellEndEdit += dataGridView_CellEndEdit;

        }
        /// <summary>
        /// Copies each row's ItemArray into one reused float buffer; the cells must hold floats for
        /// the unboxing copy to work. x[0] is the X column and x[1] the Y column.
        /// </summary>
        public void ReadPredefinedLine(out PointF[] endPoints)
        {
            endPoints = new PointF[2];
            float[] x = new float[2];

            endpoints.Rows[0].ItemArray.CopyTo(x,0);
            endPoints[0] = new PointF(x[0],x[1]);//first point

            endpoints.Rows[1].ItemArray.CopyTo(x,0);
            endPoints[1] = new PointF(x[0],x[1]);//second point
        }

        /// <summary>
        /// If TryParse fails, result is 0, which passes the range check, so the parse message
        /// stays. For example, "abc" gives "Invalid X coordinate value.", while "40000" parses and
        /// gives "X out of range." Column 0 is X and any other column is Y.
        /// </summary>
        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var row = (sender as DataGridView).Rows[e.RowIndex];
            if (!float.TryParse(e.FormattedValue.ToString(), out float result))
            {
                e.Cancel = true;
                if (e.ColumnIndex == 0)row.ErrorText = "Invalid X coordinate value.";
                else row.ErrorText = "Invalid Y coordinate value.";
            }
            // Inclusive bounds: 0 and 32767 pass, -1 and 32768 are cancelled.
            if (result < 0 || result > 32767)
            {
                e.Cancel = true;
                if (e.ColumnIndex == 0)row.ErrorText = "X out of range.";
                else row.ErrorText = "Y out of range.";
            }
        }
        /// <summary>
        /// A cancelled validation keeps the cell in edit, so this runs once a value is accepted and
        /// then clears the leftover row error.
        /// </summary>
        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)//clear error text
        {
            var row = (sender as DataGridView).Rows[e.RowIndex];
            if (!string.IsNullOrWhiteSpace(row.ErrorText))
            {
                row.ErrorText = string.Empty;//Reset the error text on success.
            }
        }

        /// <summary>
        /// Validates the controls first and stops if any fail, then reads the grid endpoints for
        /// the drawing dialog.
        /// </summary>
        private void buttonDrawAPredefinedLine_Click(object sender, EventArgs e)
        {
            //make sure all the controls are within min and max range
            if (!ValidateChildren())
                return;
            //get the predefined endpoints
            this.ReadPredefinedLine(out var predefinedEndpoints);
            //drawing predefined line
            TouchSession line;
            // The global:: qualifier selects the drawing dialog in Calibration.Forms, which shares
            // this class's name. The strokes are taken before the using block disposes it.
            using (var lineForm = new global::Calibration.Forms.SingleLinePerformanceForm())
            {
                lineForm.SetEndpoints(predefinedEndpoints);
                lineForm.ShowDialog();
                line = lineForm.GetStrokes();//result line
            }
            // Two or fewer frames produce only a status message, and nothing is appended.
            if (line.Frames.Count < 3)
                {
                    // Validate results.
                    MessageBoxHelper.DisplayStatus("Not enough touch reports.");
                    return;
                }
            //save max xy
            drawingAreaSize = new SizeF((float)numericUpDownMaxX.Value, (float)numericUpDownMaxY.Value);
            // Output lines are collected through the callback and appended in one call, so an
            // exception partway through appends nothing.
            try
            {
                var stringBuilder = new System.Text.StringBuilder();
                line.DisplayRawData(screenActiveSize, predefinedEndpoints, drawingAreaSize,
                    (s) => stringBuilder.AppendLine(s));
                textBoxMessage.AppendText(stringBuilder.ToString() );
            }
            catch (Exception ex)
            {
                MessageBoxHelper.DisplayStatus(ex.Message);
            }
        }

        /// <summary>
        /// No validation or endpoints are needed here; the drawing dialog opens with nothing
        /// preset.
        /// </summary>
        private void buttonDrawAFreeLine_Click(object sender, EventArgs e)
        {
            TouchSession line;
            using (var lineForm = new global::Calibration.Forms.SingleLinePerformanceForm())
            {
                lineForm.ShowDialog();
                line = lineForm.GetStrokes();
            }
            if (line.Frames.Count < 3)
                {
                    // Validate results.
                    MessageBoxHelper.DisplayStatus("Not enough touch reports.");
                    return;
                }
            //save max xy
            drawingAreaSize = new SizeF((float)numericUpDownMaxX.Value, (float)numericUpDownMaxY.Value);
            try
            {
                // Takes the first point of the start frame and of the end frame as the line's
                // endpoints.
                PointF[] predefinedEndpoints =
                {
                    new PointF((float) line.GetStartPoint().Points[0].Point.X, (float) line.GetStartPoint().Points[0].Point.Y),
                    new PointF((float) line.GetEndPoint().Points[0].Point.X, (float) line.GetEndPoint().Points[0].Point.Y),
                };
                var stringBuilder = new System.Text.StringBuilder();
                line.DisplayRawData(screenActiveSize, predefinedEndpoints, drawingAreaSize,
                    (s) => stringBuilder.AppendLine(s));
                textBoxMessage.AppendText(stringBuilder.ToString() );
                // Empties the builder so the raw data is not appended a second time with the speed
                // report.
                stringBuilder.Clear();
                // Speeds are divided by 10 to report cm/S, e.g. 123.4567 becomes 12.346 after
                // rounding to 3 places. Duration is rounded to 6 places.
                TouchSession.SpeedReport result = line.AverageSpeed(screenActiveSize, drawingAreaSize);
                stringBuilder.AppendFormat("Duration = {0}S", Math.Round(result.Duration, 6));              
                stringBuilder.AppendLine();
                stringBuilder.AppendFormat("Average speed = {0}cm/S", Math.Round(result.AverageSpeed / 10, 3));              
                stringBuilder.AppendLine();
                stringBuilder.AppendFormat("Max instantaneous speed = {0}cm/S", Math.Round(result.MaxSpeed / 10, 3));              
                stringBuilder.AppendLine();
                // Leaves a blank line between runs in the message box.
                stringBuilder.AppendLine();

                textBoxMessage.AppendText(stringBuilder.ToString() );
            }
            catch (Exception ex)
            {
                MessageBoxHelper.DisplayStatus(ex.Message);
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
        /// Builds a two-row layout with a fixed 120-pixel panel of inputs above a read-only,
        /// scrolling message box that fills the rest. The grid cannot add or delete rows, which
        /// keeps exactly two endpoints for ReadPredefinedLine.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewPredefinedLine = new System.Windows.Forms.DataGridView();
            this.labelPredefinedEndpoints = new System.Windows.Forms.Label();
            this.buttonDrawAPredefinedLine = new System.Windows.Forms.Button();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panelUpper = new System.Windows.Forms.Panel();
            this.numericUpDownMaxY = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMaxX = new System.Windows.Forms.NumericUpDown();
            this.labelMaxY = new System.Windows.Forms.Label();
            this.labelMaxX = new System.Windows.Forms.Label();
            this.buttonDrawAFreeLine = new System.Windows.Forms.Button();
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPredefinedLine)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.panelUpper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxX)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewPredefinedLine
            // 
            this.dataGridViewPredefinedLine.AllowUserToAddRows = false;
            this.dataGridViewPredefinedLine.AllowUserToDeleteRows = false;
            this.dataGridViewPredefinedLine.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPredefinedLine.Location = new System.Drawing.Point(9, 22);
            this.dataGridViewPredefinedLine.Name = "dataGridViewPredefinedLine";
            this.dataGridViewPredefinedLine.Size = new System.Drawing.Size(230, 83);
            this.dataGridViewPredefinedLine.TabIndex = 0;
            // 
            // labelPredefinedEndpoints
            // 
            this.labelPredefinedEndpoints.AutoSize = true;
            this.labelPredefinedEndpoints.Location = new System.Drawing.Point(6, 6);
            this.labelPredefinedEndpoints.Name = "labelPredefinedEndpoints";
            this.labelPredefinedEndpoints.Size = new System.Drawing.Size(84, 13);
            this.labelPredefinedEndpoints.TabIndex = 1;
            this.labelPredefinedEndpoints.Text = "Predefined Line:";
            // 
            // buttonDrawAPredefinedLine
            // 
            this.buttonDrawAPredefinedLine.Location = new System.Drawing.Point(332, 22);
            this.buttonDrawAPredefinedLine.Name = "buttonDrawAPredefinedLine";
            this.buttonDrawAPredefinedLine.Size = new System.Drawing.Size(147, 31);
            this.buttonDrawAPredefinedLine.TabIndex = 2;
            this.buttonDrawAPredefinedLine.Text = "Draw a Predefined Line";
            this.buttonDrawAPredefinedLine.UseVisualStyleBackColor = true;
            this.buttonDrawAPredefinedLine.Click += new System.EventHandler(this.buttonDrawAPredefinedLine_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.panelUpper, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxMessage, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(662, 338);
            this.tableLayoutPanel.TabIndex = 3;
            // 
            // panelUpper
            // 
            this.panelUpper.Controls.Add(this.numericUpDownMaxY);
            this.panelUpper.Controls.Add(this.numericUpDownMaxX);
            this.panelUpper.Controls.Add(this.labelMaxY);
            this.panelUpper.Controls.Add(this.labelMaxX);
            this.panelUpper.Controls.Add(this.buttonDrawAFreeLine);
            this.panelUpper.Controls.Add(this.labelPredefinedEndpoints);
            this.panelUpper.Controls.Add(this.buttonDrawAPredefinedLine);
            this.panelUpper.Controls.Add(this.dataGridViewPredefinedLine);
            this.panelUpper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUpper.Location = new System.Drawing.Point(3, 3);
            this.panelUpper.Name = "panelUpper";
            this.panelUpper.Size = new System.Drawing.Size(656, 114);
            this.panelUpper.TabIndex = 0;
            // 
            // numericUpDownMaxY
            // 
            this.numericUpDownMaxY.Location = new System.Drawing.Point(248, 84);
            this.numericUpDownMaxY.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numericUpDownMaxY.Minimum = new decimal(new int[] { 256, 0, 0, 0 });
            this.numericUpDownMaxY.Name = "numericUpDownMaxY";
            this.numericUpDownMaxY.Size = new System.Drawing.Size(69, 20);
            this.numericUpDownMaxY.TabIndex = 11;
            this.numericUpDownMaxY.Value = new decimal(new int[] { 32767, 0, 0, 0 });
            // 
            // numericUpDownMaxX
            // 
            this.numericUpDownMaxX.Location = new System.Drawing.Point(248, 38);
            this.numericUpDownMaxX.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numericUpDownMaxX.Minimum = new decimal(new int[] { 256, 0, 0, 0 });
            this.numericUpDownMaxX.Name = "numericUpDownMaxX";
            this.numericUpDownMaxX.Size = new System.Drawing.Size(69, 20);
            this.numericUpDownMaxX.TabIndex = 12;
            this.numericUpDownMaxX.Value = new decimal(new int[] { 32767, 0, 0, 0 });
            // 
            // labelMaxY
            // 
            this.labelMaxY.AutoSize = true;
            this.labelMaxY.Location = new System.Drawing.Point(245, 68);
            this.labelMaxY.Name = "labelMaxY";
            this.labelMaxY.Size = new System.Drawing.Size(63, 13);
            this.labelMaxY.TabIndex = 9;
            this.labelMaxY.Text = "Y maximum:";
            // 
            // labelMaxX
            // 
            this.labelMaxX.AutoSize = true;
            this.labelMaxX.Location = new System.Drawing.Point(245, 22);
            this.labelMaxX.Name = "labelMaxX";
            this.labelMaxX.Size = new System.Drawing.Size(63, 13);
            this.labelMaxX.TabIndex = 10;
            this.labelMaxX.Text = "X maximum:";
            // 
            // buttonDrawAFreeLine
            // 
            this.buttonDrawAFreeLine.Location = new System.Drawing.Point(500, 22);
            this.buttonDrawAFreeLine.Name = "buttonDrawAFreeLine";
            this.buttonDrawAFreeLine.Size = new System.Drawing.Size(147, 31);
            this.buttonDrawAFreeLine.TabIndex = 3;
            this.buttonDrawAFreeLine.Text = "Draw a Free Line";
            this.buttonDrawAFreeLine.UseVisualStyleBackColor = true;
            this.buttonDrawAFreeLine.Click += new System.EventHandler(this.buttonDrawAFreeLine_Click);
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
            this.textBoxMessage.Size = new System.Drawing.Size(656, 212);
            this.textBoxMessage.TabIndex = 1;
            // 
            // SingleLinePerformanceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 338);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "FormSingleLinePerformance";
            this.Text = "Single Line Performance Test";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPredefinedLine)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panelUpper.ResumeLayout(false);
            this.panelUpper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxX)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
