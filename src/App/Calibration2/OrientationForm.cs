/*
 * Guides the user through touching three panel corners (top-left, top-right, bottom-left) and
 * derives the swap-XY, flip-X and flip-Y output settings from their raw coordinates. OnFormShown
 * resets the step and loads the device's current settings. Once Subscribe has hooked OnTouchFrame
 * to the sensor event, it records the contact for the current step and advances when the touch
 * lifts. A 30 ms timer copies the latest point onto the corner labels. After the third corner,
 * CalculateOrientation checks that the corners lie in consistent quadrants, and on success the new
 * settings go to the device parameters; each outcome, including cancel, is reported to the
 * optional result sink and closes the form.
 */
#region using
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using System.Threading;
using A;
using Newtonsoft.Json;
using Measurements;
using Calibration.Forms;
using ActivePneAcquisition;
#endregion
namespace App.Calibration2
{
    internal class OrientationForm : Form, DeviceCommandBase
    {
        /// <summary>
        /// Handoff between OnTouchFrame, which sets it on each recorded contact, and OnRefreshTick,
        /// which clears it after redrawing, so labels are rewritten only when a new point arrived.
        /// </summary>
        bool hasNewPoint;
        bool touching;
        bool swapXY;
        bool flipX;
        bool flipY;
        bool cancelled;
        bool succeeded;
        /// <summary>
        /// Values 1 to 3 select the corner being collected; after the third corner it becomes 4 and
        /// OnTouchFrame ignores further frames.
        /// </summary>
        int step = 1;
        /// <summary>
        /// (-1,-1) marks a corner not yet touched; CalculateOrientation rejects any negative
        /// coordinate and IsValidPoint fails on it.
        /// </summary>
        Point topLeft = new Point(-1, -1);
        Point topRight = new Point(-1, -1);
        Point bottomLeft = new Point(-1, -1);
        /// <summary>
        /// Holds "Cancelled" until CalculateOrientation overwrites it with its verdict, which the
        /// failure report passes on.
        /// </summary>
        public string statusMessage = "Cancelled";
        public bool IsSwapXY()
        {
            return swapXY;
        }
        private void SetSwapXY(bool value)
        {
            swapXY = value;
        }
        public bool IsFlipX()
        {
            return flipX;
        }
        private void SetFlipX(bool value)
        {
            flipX = value;
        }
        public bool IsFlipY()
        {
            return flipY;
        }
        private void SetFlipY(bool value)
        {
            flipY = value;
        }
        public bool IsCancelled()
        {
            return cancelled;
        }
        private void SetCancelled(bool value)
        {
            cancelled = value;
        }
        public bool IsSucceeded()
        {
            return succeeded;
        }
        private void SetSucceeded(bool value)
        {
            succeeded = value;
        }

        DeviceConnection connection;
        IResultSink resultSink;
        public OrientationForm(DeviceConnection connection, IResultSink resultSink)
        {
            InitializeComponent();
            this.Icon = IconProvider.GetIcon();
            this.connection = connection;
            this.resultSink = resultSink;

            // Red marks the corner to touch now and light gray the ones still pending;
            // OnTouchFrame turns the next label red when a step ends, and OnRefreshTick turns a
            // label green once a point is shown.
            labelTopLeft.ForeColor = Color.Red;
            labelTopRight.ForeColor = Color.LightGray;
            labelBottomLeft.ForeColor = Color.LightGray;

            buttonNextStep.Enabled = false;
        }

        /// <summary>
        /// Subscribe and Unsubscribe are not called inside this class, so the owner must pair them;
        /// removal works because a new delegate for the same method and instance compares equal.
        /// </summary>
        public void Subscribe()
        {
            AppEvents.SensorReport += new EventHandler<TouchFrameEventArgs>(this.OnTouchFrame);
        }

        public void Unsubscribe()
        {
            AppEvents.SensorReport -= new EventHandler<TouchFrameEventArgs>(this.OnTouchFrame);
        }

        /// <summary>
        /// Reads the current output flags so CalculateOrientation can account for them; any
        /// exception, such as a missing register, leaves all three false.
        /// </summary>
        void LoadOrientation(DeviceConnection device)
        {
            try
            {
                SetFlipX(device.Parameters.FindRegister("OUT_FLIP_X", true).GetValue() != 0L);
                SetFlipY(device.Parameters.FindRegister("OUT_FLIP_Y", true).GetValue() != 0L);
                SetSwapXY(device.Parameters.FindRegister("OUT_SWAP_XY", true).GetValue() != 0L);
            }
            catch
            {
                SetFlipY(false);
                SetFlipX(false);
                SetSwapXY(false);
            }
        }
        /// <summary>
        /// Accepts coordinates in 0..32767, so the (-1,-1) sentinel fails.
        /// </summary>
        static bool IsValidPoint(Point point)
        {
            return point.X >= 0 && point.X <= 32767 && point.Y >= 0 && point.Y <= 32767;
        }
        /// <summary>
        /// Bit 0 is set when X is at least 16384 and bit 1 when Y is. Example: (20000, 1000) gives
        /// 1|0 = 1; (100, 30000) gives 0|2 = 2.
        /// </summary>
        static int GetQuadrant(Point point)
        {
            int xHalf = point.X < 16384 ? 0x00 : 0x01;
            int yHalf = point.Y < 16384 ? 0x00 : 0x01;
            return xHalf | (yHalf << 1);
        }


        /// <summary>
        /// Top-Left, Top-Right, Bottom-Left
        /// 0 1
        /// 2
        /// </summary>
        bool CalculateOrientation()
        {
            if (topLeft.X < 0 || topLeft.Y < 0 ||
                topRight.X < 0 || topRight.Y < 0 ||
                bottomLeft.X < 0 || bottomLeft.Y < 0)
            {
                statusMessage = "Data collection not completed";
                return false;
            }

            // The index order bottom-left, top-left, top-right is what the sums below rely on.
            int[] quadrants = new int[3];
            quadrants[0] = GetQuadrant(bottomLeft);
            quadrants[1] = GetQuadrant(topLeft);
            quadrants[2] = GetQuadrant(topRight);

            // Bottom-left and top-right must be diagonal: the pairs 0/3 and 1/2 are the only ones
            // summing to 3, and top-left must then be one of the two remaining quadrants. Example:
            // 2, 0, 1 passes; 2, 2, 1 fails the sum.
            if (quadrants[0] + quadrants[2] != 3 ||
                quadrants[1] == quadrants[0] || quadrants[1] == quadrants[2])
            {
                statusMessage = "Invalid data points";
                return false;
            }

            // XOR 1 mirrors the X half and XOR 2 the Y half; flips are applied before the swap,
            // and the swap exchanges quadrants 1 and 2 while 0 and 3 stay put.
            if (IsFlipX())
            {
                for (int i = 0; i < quadrants.Length; ++i)
                {
                    quadrants[i] ^= 1;
                }
            }

            if (IsFlipY())
            {
                for (int i = 0; i < quadrants.Length; ++i)
                {
                    quadrants[i] ^= 2;
                }
            }

            if (IsSwapXY())
            {
                for (int i = 0; i < quadrants.Length; ++i)
                {
                    if (quadrants[i] == 1)
                        quadrants[i] = 2;
                    else if (quadrants[i] == 2)
                        quadrants[i] = 1;
                }
            }

            // Bit 0 of a quadrant is the X half and bit 1 the Y half, so after undoing the current
            // settings an ideal panel gives bottom-left 2, top-left 0, top-right 1. Odd
            // quadrants[0]+quadrants[1] means top-left and bottom-left differ in X rather than Y,
            // which is a swap. Example: 2+0 is even, so no swap.
            SetSwapXY((quadrants[0] + quadrants[1]) % 2 != 0);
            // Example: bottom-left 3 with top-left 1 sums to 4, above 2, so flip X; the ideal 2+0
            // gives no flip.
            SetFlipX((quadrants[0] + quadrants[1] > 2));
            // The ideal top-left 0 plus top-right 1 is 1; top-left 2 with top-right 3 gives 5, so
            // flip Y.
            SetFlipY((quadrants[1] + quadrants[2] > 2));

            statusMessage = "OK";
            return true;
        }
        public void OnTouchFrame(object sender, TouchFrameEventArgs e)
        {
            if (step == 1)
            {
                // Only contact 1 is looked at; frames without it leave the stored corner
                // unchanged.
                Nullable<TouchPoint> point = e.Trajectory.FindContact(1);
                if (point.HasValue)
                {
                    if (!touching)
                    {
                        touching = true;
                    }

                    // Each frame overwrites the corner, so the last position before the lift wins.
                    topLeft.X = point.Value.RawXCoordinate;
                    topLeft.Y = point.Value.RawYCoordinate;
                    hasNewPoint = true;
                }

                // A step ends only on a frame whose Tip is 0 after a touch was recorded. The last
                // reported position of that touch becomes the corner.
                if (point.HasValue && touching && point.Value.Tip == 0)
                {
                    touching = false;
                    step++;

                    labelTopRight.ForeColor = Color.Red;
                    labelMessage.Text = LocalizedStrings.GetString("msgTpOrientationTouchCornerTopRight");
                }
            }
            else if (step == 2)
            {
                Nullable<TouchPoint> point = e.Trajectory.FindContact(1);
                if (point.HasValue)
                {
                    if (!touching)
                    {
                        touching = true;
                    }

                    topRight.X = point.Value.RawXCoordinate;
                    topRight.Y = point.Value.RawYCoordinate;
                    hasNewPoint = true;
                }

                if (point.HasValue && touching && point.Value.Tip == 0)
                {
                    touching = false;
                    step++;

                    labelBottomLeft.ForeColor = Color.Red;
                    labelMessage.Text = LocalizedStrings.GetString("msgTpOrientationTouchCornerBottomLeft");
                }
            }
            else if (step == 3)
            {
                Nullable<TouchPoint> point = e.Trajectory.FindContact(1);
                if (point.HasValue)
                {
                    if (!touching)
                    {
                        touching = true;
                    }

                    bottomLeft.X = point.Value.RawXCoordinate;
                    bottomLeft.Y = point.Value.RawYCoordinate;
                    hasNewPoint = true;
                }

                if (point.HasValue && touching && point.Value.Tip == 0)
                {
                    touching = false;
                    // Advancing to 4 before the calculation keeps later frames out of this block
                    // while the form closes.
                    step++;

                    if (CalculateOrientation())
                    {
                        // SaveOrientation only updates the parameter set; WriteParameters is
                        // called after it.
                        SaveOrientation(connection);

                        connection.WriteParameters(false, false);

                        // The success report also goes through ShowError and is told apart only by
                        // its "Normal" status text.
                        if (resultSink != null)
                        {
                            var status = new StringBuilder();
                            status.Append("Status : Normal" + Environment.NewLine);
                            status.Append("Message :" + Environment.NewLine);
                            status.Append("Empty" + Environment.NewLine);

                            resultSink.ShowError(status.ToString());
                        }

                        SetSucceeded(true);
                    }
                    else
                    {
                        if (resultSink != null)
                        {
                            var status = new StringBuilder();
                            status.Append("Status : Abnormal" + Environment.NewLine);
                            status.Append("Message :" + Environment.NewLine);
                            status.Append(statusMessage + Environment.NewLine);

                            resultSink.ShowError(status.ToString());
                        }

                        SetSucceeded(false);
                    }

                    // The form closes after either outcome; IsSucceeded tells the caller which one
                    // happened.
                    base.Close();
                }
            }
        }

        void OnFormShown(object sender, EventArgs e)
        {
            // Without a connection there is nothing to calibrate, so the form closes before
            // loading settings or starting the timer.
            if (connection == null)
            {
                MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), LocalizedStrings.GetString("msgErrorCaptionDeviceLost"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                base.Close();
                return;
            }
            step = 1;

            labelTopLeft.Text = LocalizedStrings.GetString("msgTpOrientationTopLeft");
            labelTopRight.Text = LocalizedStrings.GetString("msgTpOrientationTopRight");
            labelBottomLeft.Text = LocalizedStrings.GetString("msgTpOrientationBottomLeft");
            labelMessage.Text = LocalizedStrings.GetString("msgTpOrientationTouchCornerTopLeft");
            buttonCancel.Text = LocalizedStrings.GetString("msgTpOrientationCancelButton");

            touching = false;
            // Must run before the third corner, since CalculateOrientation folds the loaded flags
            // into the quadrants.
            LoadOrientation(connection);
            timerRefresh.Enabled = true;
        }

        void OnRefreshTick(object sender, EventArgs e)
        {
            if (!hasNewPoint)
            {
                return;
            }

            // Only the current step's label is refreshed; a point that fails IsValidPoint is not
            // shown, but hasNewPoint is still cleared.
            if (step == 1 && IsValidPoint(topLeft))
            {
                labelTopLeft.ForeColor = Color.Green;
                labelTopLeft.Text = topLeft.X.ToString() + "," + topLeft.Y.ToString();
                labelTopLeft.Update();
            }
            else if (step == 2 && IsValidPoint(topRight))
            {
                labelTopRight.ForeColor = Color.Green;
                labelTopRight.Text = topRight.X.ToString() + "," + topRight.Y.ToString();
                labelTopRight.Invalidate();
            }
            else if (step == 3 && IsValidPoint(bottomLeft))
            {
                labelBottomLeft.ForeColor = Color.Green;
                labelBottomLeft.Text = bottomLeft.X.ToString() + "," + bottomLeft.Y.ToString();
                labelBottomLeft.Invalidate();
            }

            hasNewPoint = false;
        }

        void SaveOrientation(DeviceConnection device)
        {
            bool changed;
            // Values are written as the bool's text, "True" or "False"; the changed flag is not
            // used.
            device.Parameters.SetRegister("Controller", "Output", "OUT_SWAP_XY", IsSwapXY().ToString(), out changed);
            device.Parameters.SetRegister("Controller", "Output", "OUT_FLIP_X", IsFlipX().ToString(), out changed);
            device.Parameters.SetRegister("Controller", "Output", "OUT_FLIP_Y", IsFlipY().ToString(), out changed);
        }



        /// <summary>
        /// Cancel reports "User canceled", marks the run as failed and cancelled, and closes
        /// without writing any setting.
        /// </summary>
        void OnCancelClick(object sender, EventArgs e)
        {
            if (resultSink != null)
            {
                var status = new StringBuilder();
                status.Append("Status : Abnormal" + Environment.NewLine);
                status.Append("Message :" + Environment.NewLine);
                status.Append("User canceled" + Environment.NewLine);

                resultSink.ShowError(status.ToString());
            }

            SetSucceeded(false);

            SetCancelled(true);
            base.Close();
        }


        void OnFormLoad(object sender, EventArgs e)
        {
            // DoubleBuffered is a protected Control property, so reflection turns it on for the
            // grid, whose labels can be redrawn on each 30 ms tick.
            tableLayoutPanelOrientation.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(tableLayoutPanelOrientation, true, null);
        }
        #region Windows Form
        protected override void Dispose(bool disposing)
        {
            // components owns timerRefresh, so disposing it also stops the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components;

        private TableLayoutPanel tableLayoutPanelOrientation;
        private Label labelTopLeft;
        private Label labelBottomLeft;
        private Label labelTopRight;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonNextStep;
        private TableLayoutPanel tableLayoutPanelGuide;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Timer timerRefresh;

        /// <summary>
        /// Builds a borderless, maximized form with a 2x2 grid holding the three corner labels and
        /// a guide cell with the prompt, a hidden and disabled Next button and Cancel; it also sets
        /// the refresh timer to 30 ms, which OnFormShown enables.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelOrientation = new System.Windows.Forms.TableLayoutPanel();
            this.labelTopLeft = new System.Windows.Forms.Label();
            this.labelBottomLeft = new System.Windows.Forms.Label();
            this.labelTopRight = new System.Windows.Forms.Label();
            this.tableLayoutPanelGuide = new System.Windows.Forms.TableLayoutPanel();
            this.buttonNextStep = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanelOrientation.SuspendLayout();
            this.tableLayoutPanelGuide.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelPanelOrientation
            // 
            this.tableLayoutPanelOrientation.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelOrientation.ColumnCount = 2;
            this.tableLayoutPanelOrientation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelOrientation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelOrientation.Controls.Add(this.labelTopLeft, 0, 0);
            this.tableLayoutPanelOrientation.Controls.Add(this.labelBottomLeft, 0, 1);
            this.tableLayoutPanelOrientation.Controls.Add(this.labelTopRight, 1, 0);
            this.tableLayoutPanelOrientation.Controls.Add(this.tableLayoutPanelGuide, 1, 1);
            this.tableLayoutPanelOrientation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOrientation.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelOrientation.Name = "tableLayoutPanelPanelOrientation";
            this.tableLayoutPanelOrientation.RowCount = 2;
            this.tableLayoutPanelOrientation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelOrientation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelOrientation.Size = new System.Drawing.Size(624, 408);
            this.tableLayoutPanelOrientation.TabIndex = 0;
            // 
            // labelTopLeft
            // 
            this.labelTopLeft.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelTopLeft.AutoSize = true;
            this.labelTopLeft.Font = new System.Drawing.Font("Tahoma", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTopLeft.Location = new System.Drawing.Point(41, 73);
            this.labelTopLeft.Name = "labelTopLeft";
            this.labelTopLeft.Size = new System.Drawing.Size(229, 58);
            this.labelTopLeft.TabIndex = 0;
            this.labelTopLeft.Text = "Top-Left";
            // 
            // labelBottomLeft
            // 
            this.labelBottomLeft.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelBottomLeft.AutoSize = true;
            this.labelBottomLeft.Font = new System.Drawing.Font("Tahoma", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBottomLeft.Location = new System.Drawing.Point(6, 247);
            this.labelBottomLeft.Name = "labelBottomLeft";
            this.labelBottomLeft.Size = new System.Drawing.Size(299, 116);
            this.labelBottomLeft.TabIndex = 0;
            this.labelBottomLeft.Text = "Bottom-Left";
            // 
            // labelTopRight
            // 
            this.labelTopRight.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelTopRight.AutoSize = true;
            this.labelTopRight.Font = new System.Drawing.Font("Tahoma", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTopRight.Location = new System.Drawing.Point(335, 73);
            this.labelTopRight.Name = "labelTopRight";
            this.labelTopRight.Size = new System.Drawing.Size(265, 58);
            this.labelTopRight.TabIndex = 0;
            this.labelTopRight.Text = "Top-Right";
            // 
            // tableLayoutPanelGuide
            // 
            this.tableLayoutPanelGuide.ColumnCount = 2;
            this.tableLayoutPanelGuide.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelGuide.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelGuide.Controls.Add(this.buttonNextStep, 0, 1);
            this.tableLayoutPanelGuide.Controls.Add(this.buttonCancel, 1, 1);
            this.tableLayoutPanelGuide.Controls.Add(this.labelMessage, 0, 0);
            this.tableLayoutPanelGuide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelGuide.Location = new System.Drawing.Point(315, 207);
            this.tableLayoutPanelGuide.Name = "tableLayoutPanelGuide";
            this.tableLayoutPanelGuide.RowCount = 2;
            this.tableLayoutPanelGuide.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelGuide.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelGuide.Size = new System.Drawing.Size(305, 197);
            this.tableLayoutPanelGuide.TabIndex = 1;
            // 
            // buttonNextStep
            // 
            this.buttonNextStep.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonNextStep.Enabled = false;
            this.buttonNextStep.Location = new System.Drawing.Point(20, 127);
            this.buttonNextStep.Name = "buttonNextStep";
            this.buttonNextStep.Size = new System.Drawing.Size(111, 40);
            this.buttonNextStep.TabIndex = 0;
            this.buttonNextStep.Text = "Next...";
            this.buttonNextStep.UseVisualStyleBackColor = true;
            this.buttonNextStep.Visible = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonCancel.Location = new System.Drawing.Point(173, 127);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(111, 40);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // labelMessage
            // 
            this.labelMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelMessage.AutoSize = true;
            this.labelMessage.Font = new System.Drawing.Font("Tahoma", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelGuide.SetColumnSpan(this.labelMessage, 2);
            this.labelMessage.Location = new System.Drawing.Point(13, 0);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(279, 98);
            this.labelMessage.TabIndex = 2;
            this.labelMessage.Text = "Touch the Top-Left Corner";
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 30;
            this.timerRefresh.Tick += new System.EventHandler(this.OnRefreshTick);
            // 
            // FormStateOrientation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(624, 408);
            this.Controls.Add(this.tableLayoutPanelOrientation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStateOrientation";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.tableLayoutPanelOrientation.ResumeLayout(false);
            this.tableLayoutPanelOrientation.PerformLayout();
            this.tableLayoutPanelGuide.ResumeLayout(false);
            this.tableLayoutPanelGuide.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
