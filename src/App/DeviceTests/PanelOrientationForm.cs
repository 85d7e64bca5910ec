using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Measurements;

using ActivePneAcquisition;

namespace App.DeviceTests
{
    /// <summary>
    /// Wizard that collects three corner touches (top-left, top-right, bottom-left) and derives
    /// swap and flip flags. It closes with OK, Abort or Cancel, and ResultMessage gives the reason.
    /// </summary>
    class PanelOrientationForm : Form, DeviceCommandBase
    {
        private bool mTouchUpdated;
        private bool mSwapDiagonal;
        private bool mFlipHorizontal;
        bool mFlipVertical;

        /// <summary>
        /// Steps 1 to 3 each collect one corner; step 4 computes the result and closes.
        /// </summary>
        private int mCurrentStep = 1;
        /// <summary>
        /// -1 marks a corner not yet touched; ComputeOrientation rejects any negative coordinate.
        /// </summary>
        private Point mTopLeftPoint = new Point(-1, -1);
        private Point mTopRightPoint = new Point(-1, -1);
        private Point mBottomLeftPoint = new Point(-1, -1);
        /// <summary>
        /// Stays "Cancelled" unless the wizard reaches step 4.
        /// </summary>
        public string ResultMessage = "Cancelled";

        private IContainer components;
        private TableLayoutPanel tableLayoutPanelPanelOrientation;
        private Label labelTopLeft;
        private Label labelBottomLeft;
        private Label labelTopRight;
        private Button buttonCancel;
        private Button buttonNextStep;
        private TableLayoutPanel tableLayoutPanelGuide;
        private Label labelMessage;
        private Timer updateTimer;

        [System.Runtime.CompilerServices.SpecialName]
        public bool SwapDiagonal() { return this.mSwapDiagonal; }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetSwapDiagonal(bool value) { this.mSwapDiagonal = value; }
        [System.Runtime.CompilerServices.SpecialName]
        public bool FlipHorizontal() { return this.mFlipHorizontal; }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetFlipHorizontal(bool value) { this.mFlipHorizontal = value; }
        [System.Runtime.CompilerServices.SpecialName]
        public bool FlipVertical() { return this.mFlipVertical; }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetFlipVertical(bool value) { this.mFlipVertical = value; }

        /// <summary>
        /// i, j and k are the current swap, horizontal-flip and vertical-flip settings;
        /// ComputeOrientation undoes them before deriving new ones.
        /// </summary>
        public PanelOrientationForm(bool swapDiagonal, bool flipHorizontal, bool flipVertical)
        {
            InitializeComponent();
            this.Icon = IconProvider.GetIcon();
            this.labelTopLeft.ForeColor = Color.Red;
            this.labelTopRight.ForeColor = Color.LightGray;
            this.labelBottomLeft.ForeColor = Color.LightGray;
            this.buttonNextStep.Enabled = false;
            //setting calibration based on drv setting
            this.SetSwapDiagonal(swapDiagonal);
            this.SetFlipHorizontal(flipHorizontal);
            this.SetFlipVertical(flipVertical);

        }
        // Public Methods (3) 
        public void Subscribe()
        {
            // AppEvents.SensorReport is reached through the type, so it holds this form until Unsubscribe
            // is called.
            AppEvents.SensorReport += new System.EventHandler<TouchFrameEventArgs>(this.OnTouchReceived);
        }
        public void Unsubscribe()
        {
            AppEvents.SensorReport -= new System.EventHandler<TouchFrameEventArgs>(this.OnTouchReceived);
        }


        // Private Methods (3) 
        private static bool IsValidPoint(Point point)
        {
            // Accepts 0 to 0x7fff (32767) on both axes.
            return ((point.X >= 0) && (point.X <= 0x7fff)) && ((point.Y >= 0) && (point.Y <= 0x7fff));
        }

        private static int GetQuadrant(Point point)
        {
            // Bit 0 is set when X is in the upper half (>= 0x4000) and bit 1 when Y is. Example:
            // (20000, 1000) gives 1, (1000, 20000) gives 2.
            int xHalf = (point.X < 0x4000) ? 0 : 1;
            int yHalf = (point.Y < 0x4000) ? 0 : 1;
            return (xHalf | (yHalf << 1));
        }

        private bool ComputeOrientation()
        {
            // validate the points
            if ((((this.mTopLeftPoint.X < 0) || (this.mTopLeftPoint.Y < 0)) || ((this.mTopRightPoint.X < 0) || (this.mTopRightPoint.Y < 0))) || ((this.mBottomLeftPoint.X < 0) || (this.mBottomLeftPoint.Y < 0)))
            {
                this.ResultMessage = "Data collection not completed.";
                return false;
            }
            // The order is bottom-left, top-left, top-right, so array[1] is the corner adjacent to
            // both others.
            int[] quadrants = new int[3] { GetQuadrant(this.mBottomLeftPoint), GetQuadrant(this.mTopLeftPoint), GetQuadrant(this.mTopRightPoint) };
            // Bottom-left and top-right must be diagonal (sum 3: 0+3 or 1+2), and top-left must
            // differ from both.
            if (((((quadrants[0] + quadrants[2]) != 3) || (quadrants[1] == quadrants[0])) || (quadrants[1] == quadrants[2])))
            {
                this.ResultMessage = "Invalid data points.";
                return false;
            }

            // XOR 1 mirrors the X half and XOR 2 the Y half. The flips run before the swap, and
            // the order matters: with only a horizontal flip, quadrant 0 ends as 2 this way but as
            // 1 if swapped first.
            if (this.FlipHorizontal())
            {
                for (int i = 0; i < quadrants.Length; i++)
                {
                    quadrants[i] = quadrants[i] ^ 1;
                }
            }
            if (this.FlipVertical())
            {
                for (int j = 0; j < quadrants.Length; j++)
                {
                    quadrants[j] = quadrants[j] ^ 2;
                }
            }
            // Swapping the X and Y bits exchanges quadrants 1 and 2; 0 and 3 stay put.
            if (this.SwapDiagonal())
            {
                for (int k = 0; k < quadrants.Length; k++)
                {
                    if (quadrants[k] == 1)
                    {
                        quadrants[k] = 2;
                    }
                    else if (quadrants[k] == 2)
                    {
                        quadrants[k] = 1;
                    }
                }
            }
            // Example: BL=2, TL=0, TR=1 gives all three flags false. BL=1, TL=0, TR=2 sets swap
            // only. BL=0, TL=2, TR=3 sets vertical flip only.
            this.SetSwapDiagonal((quadrants[0] + quadrants[1]) % 2 != 0);
            this.SetFlipHorizontal(((quadrants[0] + quadrants[1]) > 2));
            this.SetFlipVertical(((quadrants[1] + quadrants[2]) > 2));
            this.ResultMessage = "OK";
            return true;
        }

        private void OnNextStepClick(object sender, System.EventArgs e)
        {
            // Next is enabled only after the timer has shown a valid touch for the current step.
            this.mCurrentStep++;
            if (this.mCurrentStep == 2)
            {
                this.labelTopRight.ForeColor = Color.Red;
                this.labelMessage.Text = "Touch the Top-Right Corner";
            }
            else if (this.mCurrentStep == 3)
            {
                this.labelBottomLeft.ForeColor = Color.Red;
                this.labelMessage.Text = "Touch the Bottom-Left Corner";
            }
            else if (this.mCurrentStep == 4)
            {
                if (this.ComputeOrientation())
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                }
                this.Close();
                return;
            }
            // Stays disabled until a valid touch for the new step is shown.
            this.buttonNextStep.Enabled = false;
        }

        public void OnTouchReceived(object sender, TouchFrameEventArgs e)
        {
            if (this.mCurrentStep == 1)
            {
                // Every frame with a point overwrites the corner, so the last touch before Next is
                // the one used. A frame without a point leaves the stored value unchanged.
                TouchPoint? point = e.Trajectory.FindContact(1);
                if (point != null)
                {
                    this.mTopLeftPoint.X = point.Value.RawXCoordinate;
                    this.mTopLeftPoint.Y = point.Value.RawYCoordinate;
                    this.mTouchUpdated = true;
                    return;
                }
            }
            else if (this.mCurrentStep == 2)
            {
                TouchPoint? point = e.Trajectory.FindContact(1);
                if (point != null)
                {
                    this.mTopRightPoint.X = point.Value.RawXCoordinate;
                    this.mTopRightPoint.Y = point.Value.RawYCoordinate;
                    this.mTouchUpdated = true;
                    return;
                }
            }
            else if (this.mCurrentStep == 3)
            {
                TouchPoint? point = e.Trajectory.FindContact(1);
                if (point != null)
                {
                    this.mBottomLeftPoint.X = point.Value.RawXCoordinate;
                    this.mBottomLeftPoint.Y = point.Value.RawYCoordinate;
                    this.mTouchUpdated = true;
                }
            }
        }

        private void OnFormShown(object sender, System.EventArgs e)
        {
            // The timer starts on Shown, so touches stored earlier appear on its first tick.
            this.updateTimer.Enabled = true;
        }

        private void OnUpdateTimerTick(object sender, System.EventArgs e)
        {
            // Labels and the Next button change only here; OnTouchReceived only stores values and
            // sets the flag.
            if (!this.mTouchUpdated)
            {
                return;
            }
            if ((this.mCurrentStep == 1) && IsValidPoint(this.mTopLeftPoint))
            {
                this.labelTopLeft.ForeColor = Color.Green;
                this.labelTopLeft.Text = this.mTopLeftPoint.X.ToString() + "," + this.mTopLeftPoint.Y.ToString();
                this.labelTopLeft.Update();
                this.buttonNextStep.Enabled = true;
            }
            else if ((this.mCurrentStep == 2) && IsValidPoint(this.mTopRightPoint))
            {
                this.labelTopRight.ForeColor = Color.Green;
                this.labelTopRight.Text = this.mTopRightPoint.X.ToString() + "," + this.mTopRightPoint.Y.ToString();
                this.labelTopRight.Invalidate();
                this.buttonNextStep.Enabled = true;
            }
            else if ((this.mCurrentStep == 3) && IsValidPoint(this.mBottomLeftPoint))
            {
                this.labelBottomLeft.ForeColor = Color.Green;
                this.labelBottomLeft.Text = this.mBottomLeftPoint.X.ToString() + "," + this.mBottomLeftPoint.Y.ToString();
                this.labelBottomLeft.Invalidate();
                this.buttonNextStep.Enabled = true;
            }
            // Cleared even when the point was out of range; only a new touch sets it again.
            this.mTouchUpdated = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableLayoutPanelPanelOrientation = new TableLayoutPanel();
            this.labelTopLeft = new Label();
            this.labelBottomLeft = new Label();
            this.labelTopRight = new Label();
            this.tableLayoutPanelGuide = new TableLayoutPanel();
            this.buttonNextStep = new Button();
            this.buttonCancel = new Button();
            this.labelMessage = new Label();
            this.updateTimer = new Timer(this.components);
            this.tableLayoutPanelPanelOrientation.SuspendLayout();
            this.tableLayoutPanelGuide.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelPanelOrientation
            // 
            this.tableLayoutPanelPanelOrientation.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelPanelOrientation.ColumnCount = 2;
            this.tableLayoutPanelPanelOrientation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelPanelOrientation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelPanelOrientation.Controls.Add(this.labelTopLeft, 0, 0);
            this.tableLayoutPanelPanelOrientation.Controls.Add(this.labelBottomLeft, 0, 1);
            this.tableLayoutPanelPanelOrientation.Controls.Add(this.labelTopRight, 1, 0);
            this.tableLayoutPanelPanelOrientation.Controls.Add(this.tableLayoutPanelGuide, 1, 1);
            this.tableLayoutPanelPanelOrientation.Dock = DockStyle.Fill;
            this.tableLayoutPanelPanelOrientation.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelPanelOrientation.Name = "tableLayoutPanelPanelOrientation";
            this.tableLayoutPanelPanelOrientation.RowCount = 2;
            this.tableLayoutPanelPanelOrientation.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelPanelOrientation.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelPanelOrientation.Size = new System.Drawing.Size(624, 442);
            this.tableLayoutPanelPanelOrientation.TabIndex = 0;
            // 
            // labelTopLeft
            // 
            this.labelTopLeft.Anchor = AnchorStyles.None;
            this.labelTopLeft.AutoSize = true;
            this.labelTopLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelTopLeft.Location = new System.Drawing.Point(88, 92);
            this.labelTopLeft.Name = "labelTopLeft";
            this.labelTopLeft.Size = new System.Drawing.Size(136, 37);
            this.labelTopLeft.TabIndex = 0;
            this.labelTopLeft.Text = "Top-Left";
            // 
            // labelBottomLeft
            // 
            this.labelBottomLeft.Anchor = AnchorStyles.None;
            this.labelBottomLeft.AutoSize = true;
            this.labelBottomLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelBottomLeft.Location = new System.Drawing.Point(65, 312);
            this.labelBottomLeft.Name = "labelBottomLeft";
            this.labelBottomLeft.Size = new System.Drawing.Size(182, 37);
            this.labelBottomLeft.TabIndex = 0;
            this.labelBottomLeft.Text = "Bottom-Left";
            // 
            // labelTopRight
            // 
            this.labelTopRight.Anchor = AnchorStyles.None;
            this.labelTopRight.AutoSize = true;
            this.labelTopRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelTopRight.Location = new System.Drawing.Point(389, 92);
            this.labelTopRight.Name = "labelTopRight";
            this.labelTopRight.Size = new System.Drawing.Size(157, 37);
            this.labelTopRight.TabIndex = 0;
            this.labelTopRight.Text = "Top-Right";
            // 
            // tableLayoutPanelGuide
            // 
            this.tableLayoutPanelGuide.ColumnCount = 2;
            this.tableLayoutPanelGuide.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelGuide.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelGuide.Controls.Add(this.buttonNextStep, 0, 1);
            this.tableLayoutPanelGuide.Controls.Add(this.buttonCancel, 1, 1);
            this.tableLayoutPanelGuide.Controls.Add(this.labelMessage, 0, 0);
            this.tableLayoutPanelGuide.Dock = DockStyle.Fill;
            this.tableLayoutPanelGuide.Location = new System.Drawing.Point(315, 224);
            this.tableLayoutPanelGuide.Name = "tableLayoutPanelGuide";
            this.tableLayoutPanelGuide.RowCount = 2;
            this.tableLayoutPanelGuide.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelGuide.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelGuide.Size = new System.Drawing.Size(305, 214);
            this.tableLayoutPanelGuide.TabIndex = 1;
            // 
            // buttonNextStep
            // 
            this.buttonNextStep.Anchor = AnchorStyles.None;
            this.buttonNextStep.Location = new System.Drawing.Point(20, 139);
            this.buttonNextStep.Name = "buttonNextStep";
            this.buttonNextStep.Size = new System.Drawing.Size(111, 43);
            this.buttonNextStep.TabIndex = 0;
            this.buttonNextStep.Text = "Next...";
            this.buttonNextStep.UseVisualStyleBackColor = true;
            this.buttonNextStep.Click += new System.EventHandler(this.OnNextStepClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.None;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(173, 139);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(111, 43);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelMessage
            // 
            this.labelMessage.Anchor = AnchorStyles.None;
            this.labelMessage.AutoSize = true;
            this.tableLayoutPanelGuide.SetColumnSpan(this.labelMessage, 2);
            this.labelMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.Location = new System.Drawing.Point(4, 16);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(297, 74);
            this.labelMessage.TabIndex = 2;
            this.labelMessage.Text = "Touch the Top-Left Corner";
            // 
            // updateTimer
            // 
            this.updateTimer.Interval = 30;
            this.updateTimer.Tick += new System.EventHandler(this.OnUpdateTimerTick);
            // 
            // FormSetPanelOrientation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.tableLayoutPanelPanelOrientation);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormSetPanelOrientation";
            this.Text = "Panel Orientation";
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.tableLayoutPanelPanelOrientation.ResumeLayout(false);
            this.tableLayoutPanelPanelOrientation.PerformLayout();
            this.tableLayoutPanelGuide.ResumeLayout(false);
            this.tableLayoutPanelGuide.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
