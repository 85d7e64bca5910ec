/*
 * Shows the outcome of open and short channel tests in one full-screen window, with a large OK or
 * NG label and six rows of coloured per-channel bars. The constructor takes the test items and an
 * optional result sink. When the form is shown, Initial sizes six bitmaps to the picture boxes and
 * JudgeProcess walks the items. For each item it picks a bar painter by runtime type, builds a
 * text report and sends that report to the sink. Each painter draws into its bitmap, assigns it to
 * a picture box and reports failing channels through a ref flag and a StringBuilder. After about
 * two seconds the form closes itself and disposes the bitmaps and the icon.
 */
namespace Measurements
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    internal class OpenShortCheckResultForm : Form
    {
        private bool loaded = false;
        /// <summary>
        /// Set only by JudgeProcess, true only when every counted test passed, and readable through
        /// IsDrawn after the form has closed.
        /// </summary>
        private bool drawn = false;
        /// <summary>
        /// Optional receiver of the text report; JudgeProcess skips reporting entirely when it is
        /// null.
        /// </summary>
        public IResultSink resultSink;
        private IContainer components;
        private PictureBox pictureBoxCdOpen;
        private PictureBox pictureBoxCsOpen;
        private PictureBox pictureBoxHwCdShort;
        private PictureBox pictureBoxHwCsShort;
        private Label labelOpenShortCheckResult;
        private Label labelCdOpenCheckResult;
        private Label labelCsOpenCheckResult;
        private Label labelHwCdShortCheckResult;
        private Label labelSwCsShortCheckResult;
        private Label labelSwCdShortCheckResult;
        private PictureBox pictureBoxSwCdShort;
        private Label labelHwCsShortCheckResult;
        private PictureBox pictureBoxSwCsShort;
        /// <summary>
        /// Judged in list order; items whose runtime type is none of the six handled in
        /// JudgeProcess are ignored.
        /// </summary>
        private List<ITestItem> testItems;
        /// <summary>
        /// Off-screen canvases, one per picture box, created in Initial when the form is shown and
        /// disposed in the FormClosed handler.
        /// </summary>
        private Bitmap bitmapCdOpen;
        private Bitmap bitmapHwCdShort;
        private Bitmap bitmapSwCdShort;
        private Bitmap bitmapCsOpen;
        private Bitmap bitmapSwCsShort;
        private Bitmap bitmapHwCsShort;

        public bool IsDrawn() { return drawn; }
        private void SetDrawn(bool value) { drawn = value; }
        public bool IsLoaded() { return loaded; }
        private void SetLoaded(bool value) { loaded = value; }

        public OpenShortCheckResultForm(List<ITestItem> _testItems, IResultSink _resultSink)
        {
            // Must run first so the picture boxes and labels exist; the icon fetched below is
            // disposed when the form closes.
            InitializeComponent();
            this.resultSink = _resultSink;
            // Kept as given; JudgeProcess reads the list only later, when the form is shown.
            this.testItems = _testItems;
            base.Icon = ActivePneAcquisition.IconProvider.GetIcon();
        }

        /// <summary>
        /// Sizes each bitmap from its picture box at show time, after the maximized layout has
        /// stretched the anchored boxes, so a bar row spans the visible width. It has to run before
        /// JudgeProcess, whose painters draw into these bitmaps.
        /// </summary>
        private void Initial()
        {
            bitmapCdOpen = new Bitmap(pictureBoxCdOpen.Width, pictureBoxCdOpen.Height);
            bitmapHwCdShort = new Bitmap(pictureBoxHwCdShort.Width, pictureBoxHwCdShort.Height);
            bitmapSwCdShort = new Bitmap(pictureBoxSwCdShort.Width, pictureBoxSwCdShort.Height);
            bitmapCsOpen = new Bitmap(pictureBoxCsOpen.Width, pictureBoxCsOpen.Height);
            bitmapSwCsShort = new Bitmap(pictureBoxSwCsShort.Width, pictureBoxSwCsShort.Height);
            bitmapHwCsShort = new Bitmap(pictureBoxHwCsShort.Width, pictureBoxHwCsShort.Height);
        }

        /// <summary>
        /// The whole judgement, including the two-second display wait and Close, runs inside this
        /// Shown handler on the UI thread.
        /// </summary>
        private void OpenShortCheckResultForm_Shown(object sender, EventArgs e)
        {
            this.Initial();
            this.JudgeProcess();
        }

        private void JudgeProcess()
        {
            // Starts true and is ANDed with each counted test result, so any counted failure ends
            // it false; with no items it stays true and the form shows OK.
            bool test_result_all = true;
            StringBuilder errMsg = new StringBuilder();
            // Set from the HW short branches; while a flag is false, the matching SW row gets the
            // "SW Short Not Test" text after the loop.
            bool errSwCdShort = false;
            bool errSwCsShort = false;

            foreach (ITestItem testItem in testItems)
            {
                // Each branch writes a heading, draws its row, then adds OK or NG and the failing
                // channel list; the Draw or DrawShort overload used is fixed by the array type
                // GetChannels returns.
                if (testItem is CdOpenTestItem)
                {
                    bool test_result = true;
                    StringBuilder err = new StringBuilder();

                    errMsg.Append("CD open test :" + Environment.NewLine);
                    CdOpenTestItem test = testItem as CdOpenTestItem;
                    // GetTxStart() and GetTxEnd() are passed as the inclusive start and end channel
                    // indices for the CD bar. GetRxStart() and GetRxEnd() play that role for CS.
                    this.Draw(ref test_result, err, pictureBoxCdOpen, bitmapCdOpen, test.GetChannels(), test.GetDevice().GetTxStart(), test.GetDevice().GetTxEnd());
                    if (test_result == true)
                        errMsg.Append("OK" + Environment.NewLine);
                    else
                        errMsg.Append("NG" + Environment.NewLine);
                    errMsg.Append(err.ToString());
                    // A failing CD open test alone is enough to make the overall verdict NG.
                    test_result_all &= test_result;
                }
                else if (testItem is CsOpenTestItem)
                {
                    bool test_result = true;
                    StringBuilder err = new StringBuilder();

                    errMsg.Append("CS open test :" + Environment.NewLine);
                    CsOpenTestItem test = testItem as CsOpenTestItem;
                    this.Draw(ref test_result, err, pictureBoxCsOpen, bitmapCsOpen, test.GetChannels(), test.GetDevice().GetRxStart(), test.GetDevice().GetRxEnd());
                    if (test_result == true)
                        errMsg.Append("OK" + Environment.NewLine);
                    else
                        errMsg.Append("NG" + Environment.NewLine);
                    errMsg.Append(err.ToString());
                    test_result_all &= test_result;
                }
                else if (testItem is HwCdShortTestItem)
                {
                    bool test_result = true;
                    StringBuilder err = new StringBuilder();

                    errMsg.Append("HW CD short test :" + Environment.NewLine);
                    HwCdShortTestItem test = testItem as HwCdShortTestItem;
                    this.DrawShort(ref test_result, err, pictureBoxHwCdShort, bitmapHwCdShort, test.GetChannels(), test.GetDevice().GetTxStart(), test.GetDevice().GetTxEnd());
                    if (test_result == true)
                        errMsg.Append("OK" + Environment.NewLine);
                    else
                        errMsg.Append("NG" + Environment.NewLine);
                    errMsg.Append(err.ToString());
                    // A failing HW CD short result sets this flag, but the AND below runs only
                    // when the result is true, so that failure leaves test_result_all unchanged.
                    errSwCdShort = !test_result;
                    if (test_result == true)
                        test_result_all &= test_result;
                }
                else if (testItem is HwCsShortTestItem)
                {
                    bool test_result = true;
                    StringBuilder err = new StringBuilder();

                    errMsg.Append("HW CS short test :" + Environment.NewLine);
                    HwCsShortTestItem test = testItem as HwCsShortTestItem;
                    this.DrawShort(ref test_result, err, pictureBoxHwCsShort, bitmapHwCsShort, test.GetChannels(), test.GetDevice().GetRxStart(), test.GetDevice().GetRxEnd());
                    if (test_result == true)
                        errMsg.Append("OK" + Environment.NewLine);
                    else
                        errMsg.Append("NG" + Environment.NewLine);
                    errMsg.Append(err.ToString());
                    // Same handling as the HW CD short branch: a failure sets the flag and leaves
                    // test_result_all unchanged.
                    errSwCsShort = !test_result;
                    if (test_result == true)
                        test_result_all &= test_result;
                }
                else if (testItem is SwCdShortTestItem)
                {
                    bool test_result = true;
                    StringBuilder err = new StringBuilder();

                    errMsg.Append("SW CD short test :" + Environment.NewLine);
                    SwCdShortTestItem test = testItem as SwCdShortTestItem;
                    this.Draw(ref test_result, err, pictureBoxSwCdShort, bitmapSwCdShort, test.GetChannels(), test.GetDevice().GetTxStart(), test.GetDevice().GetTxEnd());
                    if (test_result == true)
                        errMsg.Append("OK" + Environment.NewLine);
                    else
                        errMsg.Append("NG" + Environment.NewLine);
                    errMsg.Append(err.ToString());
                    test_result_all &= test_result;
                }
                else if (testItem is SwCsShortTestItem)
                {
                    bool test_result = true;
                    StringBuilder err = new StringBuilder();

                    errMsg.Append("SW CS short test :" + Environment.NewLine);
                    SwCsShortTestItem test = testItem as SwCsShortTestItem;
                    this.DrawShort(ref test_result, err, pictureBoxSwCsShort, bitmapSwCsShort, test.GetChannels(), test.GetDevice().GetRxStart(), test.GetDevice().GetRxEnd());
                    if (test_result == true)
                        errMsg.Append("OK" + Environment.NewLine);
                    else
                        errMsg.Append("NG" + Environment.NewLine);
                    errMsg.Append(err.ToString());
                    test_result_all &= test_result;
                }
            }
            // The text is drawn into the same bitmap as any SW CD bars, so it lies over them; it
            // also appears when no SW CD item was in the list.
            if (errSwCdShort == false)
            {
                // A rectangle covering the whole box centres the message over the full row.
                RectangleF modelRect = new RectangleF(0, 0, pictureBoxSwCdShort.Width, pictureBoxSwCdShort.Height);
                this.PictureBoxDrawString(pictureBoxSwCdShort, bitmapSwCdShort, modelRect, "SW Short Not Test");
            }
            if (errSwCsShort == false)
            {
                RectangleF modelRect = new RectangleF(0, 0, pictureBoxSwCsShort.Width, pictureBoxSwCsShort.Height);
                this.PictureBoxDrawString(pictureBoxSwCsShort, bitmapSwCsShort, modelRect, "SW Short Not Test");
            }
            // Both outcomes send the report through ShowError and differ only in the Status line.
            // Example: a CD open failure on channels 7 and 9 yields the lines "Status : Abnormal",
            // "Message :", "CD open test :", "NG", "Ch7, Ch9".
            if (test_result_all == false)
            {
                DisplayResult(false);
                if (resultSink != null)
                {
                    StringBuilder errMessage = new StringBuilder();
                    errMessage.Append("Status : Abnormal" + Environment.NewLine);
                    errMessage.Append("Message :" + Environment.NewLine);
                    errMessage.Append(errMsg.ToString());
                    resultSink.ShowError(errMessage.ToString());
                }
                // IsDrawn reports false after a failed judgement even though the rows were
                // painted.
                this.SetDrawn(false);
            }
            else
            {
                DisplayResult(true);
                if (resultSink != null)
                {
                    StringBuilder errMessage = new StringBuilder();
                    errMessage.Append("Status : Normal" + Environment.NewLine);
                    errMessage.Append("Message :" + Environment.NewLine);
                    errMessage.Append(errMsg.ToString());
                    resultSink.ShowError(errMessage.ToString());
                }
                this.SetDrawn(true);
            }
            // Pumps the message loop 20 times at 100 ms so the result stays on screen for about
            // two seconds and still repaints. This runs once the form is shown, and the caller
            // gets control back only after the two seconds.
            for (int i = 0; i < 20; i++)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
            // Closing raises FormClosed, whose handler disposes the bitmaps and the icon.
            Close();
        }

        /// <summary>
        /// Sets the verdict label to OK in yellow-green or NG in red and centres it horizontally,
        /// keeping its Y. The x value comes from the label width after the new text is set.
        /// Example: a form 883 pixels wide and a 196-pixel label give x = 343.
        /// </summary>
        private void DisplayResult(bool pass)
        {
            if (pass == true)
            {
                labelOpenShortCheckResult.Text = "OK";
                Point point = labelOpenShortCheckResult.Location;
                int x = (Width - labelOpenShortCheckResult.Width) / 2;
                labelOpenShortCheckResult.Location = new Point(x, point.Y);
                // Reassigned with the same values the designer sets; x was already computed from
                // the width at the current font.
                labelOpenShortCheckResult.Font = new Font("Tahoma", 72F, FontStyle.Bold);
                labelOpenShortCheckResult.ForeColor = Color.YellowGreen;
            }
            else
            {
                labelOpenShortCheckResult.Text = "NG";
                Point point = labelOpenShortCheckResult.Location;
                int x = (Width - labelOpenShortCheckResult.Width) / 2;
                labelOpenShortCheckResult.Location = new Point(x, point.Y);
                labelOpenShortCheckResult.Font = new Font("Tahoma", 72F, FontStyle.Bold);
                labelOpenShortCheckResult.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Paints one channel bar: fills it with the state brush, outlines it with the 2-pixel pen
        /// and writes the channel index in white 12-point Arial, centred by the caller's
        /// StringFormat.
        /// </summary>
        private void DrawModel(Graphics graphics, RectangleF modelRect, int modelCount, System.Drawing.Brush brush, Pen pen, StringFormat stringFormat)
        {
            graphics.FillRectangle(brush, modelRect);
            graphics.DrawRectangle(pen, modelRect.X, modelRect.Y, modelRect.Width, modelRect.Height);
            using (Font font = new Font("Arial", 12F))
            { graphics.DrawString(modelCount.ToString(), font, Brushes.White, modelRect, stringFormat); }
        }

        /// <summary>
        /// Writes a black 16-point message centred in modelRect over whatever the bitmap already
        /// holds, then reassigns the image and invalidates the box so the change is shown.
        /// </summary>
        private void PictureBoxDrawString(PictureBox pictureBox, Bitmap bitmap, RectangleF modelRect, string msg)
        {
            using Graphics graphics = Graphics.FromImage(bitmap);
            using (Font font = new Font("Tahoma", 16F, FontStyle.Regular))
            {
                using StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Center;
                graphics.DrawString(msg, font, Brushes.Black, modelRect, stringFormat);
            }
            pictureBox.Image = bitmap;
            pictureBox.Invalidate();
        }

        /// <summary>
        /// Draws one bar per channel from start to end inclusive across the full picture box width.
        /// A channel whose Tested is false is grey and neutral. A channel whose Passed is false is red, sets
        /// test_result to false and is added to err as "Ch7, Ch9". Example: start 0, end 39 gives
        /// 40 bars of 771/40 ≈ 19.3 px each. end below start gives zero or negative widths, and the
        /// array must cover index end.
        /// </summary>
        private void Draw(ref bool test_result, StringBuilder err, PictureBox pictureBox, Bitmap bitmap, OpenChannel[] result, int start, int end)
        {
            // The range is inclusive, so start 0 and end 39 give 40 channels.
            int channel_count = (end - start) + 1;
            float modelWidth = (float)pictureBox.Width / (float)channel_count;
            float modelHeight = pictureBox.Height;
            using System.Drawing.Brush brushOkBar = new SolidBrush(Color.YellowGreen);
            using System.Drawing.Brush brushNgBar = new SolidBrush(Color.Red);
            using System.Drawing.Brush brushDkBar = new SolidBrush(Color.LightGray);
            using Pen pen = new Pen(Color.Black, 2F);
            using StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;
            using Graphics graphics = Graphics.FromImage(bitmap);

            bool errChannelFirst = true;
            for (int i = 0; i < channel_count; i++)
            {
                // Bar i shows result[i + start], so array indices start..end map to bar slots
                // 0..channel_count-1 from the left edge.
                float xLocation = (i) * modelWidth;
                float yLocation = 0;
                RectangleF modelRect = new RectangleF(xLocation, yLocation, modelWidth, modelHeight);
                // Tested is checked first, so an untested channel is grey whatever Passed holds.
                if (result[i + start].Tested == true)
                {
                    if (result[i + start].Passed == true)
                    {
                        this.DrawModel(graphics, modelRect, i + start, brushOkBar, pen, stringFormat);
                    }
                    else
                    {
                        this.DrawModel(graphics, modelRect, i + start, brushNgBar, pen, stringFormat);
                        // This is the only place the flag is changed, so the caller's true
                        // survives when every channel is untested or passes.
                        test_result = false;
                        if (errChannelFirst == true)
                        {
                            errChannelFirst = false;
                            // The first failure gets no leading separator and later ones get ", ",
                            // which produces "Ch7, Ch9".
                            err.Append("Ch" + (i + start).ToString());
                        }
                        else
                        {
                            err.Append(", Ch" + (i + start).ToString());
                        }
                    }
                }
                else
                {
                    this.DrawModel(graphics, modelRect, i + start, brushDkBar, pen, stringFormat);
                }
            }
            // Ends the channel list with a newline; JudgeProcess passes a fresh err for each test,
            // so it is non-empty only after a failure here.
            if (err.Length > 0)
            { err.Append(Environment.NewLine); }
            // Assigning the bitmap and invalidating the box makes it repaint from the freshly
            // drawn bars.
            pictureBox.Image = bitmap;
            pictureBox.Invalidate();
        }

        /// <summary>
        /// Uses the same colour and failure rules as the OpenChannel overload of Draw: grey when
        /// untested, green when Passed, red and listed otherwise.
        /// </summary>
        private void DrawShort(ref bool test_result, StringBuilder err, PictureBox pictureBox, Bitmap bitmap, OpenChannel[] result, int start, int end)
        {
            int channel_count = (end - start) + 1;
            float modelWidth = (float)pictureBox.Width / (float)channel_count;
            float modelHeight = pictureBox.Height;
            using System.Drawing.Brush brushOkBar = new SolidBrush(Color.YellowGreen);
            using System.Drawing.Brush brushNgBar = new SolidBrush(Color.Red);
            using System.Drawing.Brush brushDkBar = new SolidBrush(Color.LightGray);
            using Pen pen = new Pen(Color.Black, 2F);
            using StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;
            using Graphics graphics = Graphics.FromImage(bitmap);

            bool errChannelFirst = true;
            for (int i = 0; i < channel_count; i++)
            {
                float xLocation = (i) * modelWidth;
                float yLocation = 0;
                RectangleF modelRect = new RectangleF(xLocation, yLocation, modelWidth, modelHeight);
                if (result[i + start].Tested == true)
                {
                    if (result[i + start].Passed == true)
                    {
                        this.DrawModel(graphics, modelRect, i + start, brushOkBar, pen, stringFormat);
                    }
                    else
                    {
                        this.DrawModel(graphics, modelRect, i + start, brushNgBar, pen, stringFormat);
                        test_result = false;
                        if (errChannelFirst == true)
                        {
                            errChannelFirst = false;
                            err.Append("Ch" + (i + start).ToString());
                        }
                        else
                        {
                            err.Append(", Ch" + (i + start).ToString());
                        }
                    }
                }
                else
                {
                    this.DrawModel(graphics, modelRect, i + start, brushDkBar, pen, stringFormat);
                }
            }
            if (err.Length > 0)
            { err.Append(Environment.NewLine); }
            pictureBox.Image = bitmap;
            pictureBox.Invalidate();
        }

        /// <summary>
        /// Here the rule is Value, not Passed. Zero passes and is green. 65535 is grey and does not fail.
        /// Any other value fails. Channels whose Tested is false are skipped and stay the picture box's
        /// background colour.
        /// </summary>
        private void Draw(ref bool test_result, StringBuilder err, PictureBox pictureBox, Bitmap bitmap, ShortChannel[] result, int start, int end)
        {
            int channel_count = (end - start) + 1;
            float modelWidth = (float)pictureBox.Width / (float)channel_count;
            float modelHeight = pictureBox.Height;
            using System.Drawing.Brush brushOkBar = new SolidBrush(Color.YellowGreen);
            using System.Drawing.Brush brushNgBar = new SolidBrush(Color.Red);
            using System.Drawing.Brush brushDkBar = new SolidBrush(Color.LightGray);
            using Pen pen = new Pen(Color.Black, 2F);
            using StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;
            using Graphics graphics = Graphics.FromImage(bitmap);

            bool errChannelFirst = true;
            for (int i = 0; i < channel_count; i++)
            {
                float xLocation = (i) * modelWidth;
                float yLocation = 0;
                RectangleF modelRect = new RectangleF(xLocation, yLocation, modelWidth, modelHeight);
                if (result[i + start].Tested == true)
                {
                    if (result[i + start].Value == 0)
                    {
                        this.DrawModel(graphics, modelRect, i + start, brushOkBar, pen, stringFormat);
                    }
                    else if (result[i + start].Value == ushort.MaxValue)
                    {
                        this.DrawModel(graphics, modelRect, i + start, brushDkBar, pen, stringFormat);
                    }
                    else
                    {
                        this.DrawModel(graphics, modelRect, i + start, brushNgBar, pen, stringFormat);
                        test_result = false;
                        if (errChannelFirst == true)
                        {
                            errChannelFirst = false;
                            err.Append("Ch" + (i + start).ToString());
                        }
                        else
                        {
                            err.Append(", Ch" + (i + start).ToString());
                        }
                    }
                }
            }
            if (err.Length > 0)
            { err.Append(Environment.NewLine); }
            pictureBox.Image = bitmap;
            pictureBox.Invalidate();
        }

        /// <summary>
        /// For short results, Value 0 is grey, 65535 is dark blue, and both are neutral. Values 1 to
        /// 149 pass, and 150 or more fail. Example: Value 149 is green, and Value 150 is red and
        /// listed.
        /// </summary>
        private void DrawShort(ref bool test_result, StringBuilder err, PictureBox pictureBox, Bitmap bitmap, ShortChannel[] result, int start, int end)
        {
            int channel_count = (end - start) + 1;
            float modelWidth = (float)pictureBox.Width / (float)channel_count;
            float modelHeight = pictureBox.Height;
            using System.Drawing.Brush brushOkBar = new SolidBrush(Color.YellowGreen);
            using System.Drawing.Brush brushNgBar = new SolidBrush(Color.Red);
            using System.Drawing.Brush brushDkBar = new SolidBrush(Color.LightGray);
            using System.Drawing.Brush brushUSBar = new SolidBrush(Color.DarkBlue);
            using Pen pen = new Pen(Color.Black, 2F);
            using StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;
            using Graphics graphics = Graphics.FromImage(bitmap);

            bool errChannelFirst = true;
            for (int i = 0; i < channel_count; i++)
            {
                float xLocation = (i) * modelWidth;
                float yLocation = 0;
                RectangleF modelRect = new RectangleF(xLocation, yLocation, modelWidth, modelHeight);
                // Channels that are not tested get neither a fill nor an outline.
                if (result[i + start].Tested == true)
                {
                    if (result[i + start].Value == 0)
                    {
                        this.DrawModel(graphics, modelRect, i + start, brushDkBar, pen, stringFormat);
                    }
                    else if (result[i + start].Value == ushort.MaxValue)
                    {
                        this.DrawModel(graphics, modelRect, i + start, brushUSBar, pen, stringFormat);
                    }
                    else
                    {
                        // The brush is chosen first so that one DrawModel call below serves both
                        // the pass and the fail case; failing channels are listed as in the other
                        // painters.
                        System.Drawing.Brush brush;
                        if (result[i + start].Value < 150) { brush = brushOkBar; }
                        else
                        {
                            brush = brushNgBar;
                            test_result = false;
                            if (errChannelFirst == true)
                            {
                                errChannelFirst = false;
                                err.Append("Ch" + (i + start).ToString());
                            }
                            else
                            {
                                err.Append(", Ch" + (i + start).ToString());
                            }
                        }
                        this.DrawModel(graphics, modelRect, i + start, brush, pen, stringFormat);
                    }
                }
            }
            if (err.Length > 0)
            { err.Append(Environment.NewLine); }
            pictureBox.Image = bitmap;
            pictureBox.Invalidate();
        }

        /// <summary>
        /// Releases the six bitmaps still assigned to the picture boxes, along with the form icon
        /// obtained in the constructor. Each field is checked for null because the Shown handler may not have
        /// created them.
        /// </summary>
        private void OpenShortCheckResultForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (bitmapCdOpen != null) bitmapCdOpen.Dispose();
            if (bitmapHwCdShort != null) bitmapHwCdShort.Dispose();
            if (bitmapSwCdShort != null) bitmapSwCdShort.Dispose();
            if (bitmapCsOpen != null) bitmapCsOpen.Dispose();
            if (bitmapHwCsShort != null) bitmapHwCsShort.Dispose();
            if (bitmapSwCsShort != null) bitmapSwCsShort.Dispose();
            if (base.Icon != null) base.Icon.Dispose();
        }

        /// <summary>
        /// Disposes the component container only on explicit disposal, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out six 771 by 50 light-grey picture boxes, each under a 20-point caption, with the
        /// 72-point verdict label at the top. The boxes are anchored left and right, so the
        /// maximized borderless form widens them before Initial reads their size. The Shown and
        /// FormClosed handlers are wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            pictureBoxSwCsShort = new PictureBox();
            pictureBoxHwCdShort = new PictureBox();
            pictureBoxCsOpen = new PictureBox();
            pictureBoxCdOpen = new PictureBox();
            labelOpenShortCheckResult = new Label();
            labelCdOpenCheckResult = new Label();
            labelCsOpenCheckResult = new Label();
            labelHwCdShortCheckResult = new Label();
            labelSwCsShortCheckResult = new Label();
            labelSwCdShortCheckResult = new Label();
            pictureBoxSwCdShort = new PictureBox();
            labelHwCsShortCheckResult = new Label();
            pictureBoxHwCsShort = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxSwCsShort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxHwCdShort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxCsOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxCdOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxSwCdShort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxHwCsShort)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxSwCsShort
            // 
            pictureBoxSwCsShort.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            pictureBoxSwCsShort.BackColor = System.Drawing.Color.LightGray;
            pictureBoxSwCsShort.Location = new System.Drawing.Point(55, 706);
            pictureBoxSwCsShort.Name = "pictureBoxSwCsShort";
            pictureBoxSwCsShort.Size = new System.Drawing.Size(771, 50);
            pictureBoxSwCsShort.TabIndex = 14;
            pictureBoxSwCsShort.TabStop = false;
            // 
            // pictureBoxHwCdShort
            // 
            pictureBoxHwCdShort.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            pictureBoxHwCdShort.BackColor = System.Drawing.Color.LightGray;
            pictureBoxHwCdShort.Location = new System.Drawing.Point(55, 392);
            pictureBoxHwCdShort.Name = "pictureBoxHwCdShort";
            pictureBoxHwCdShort.Size = new System.Drawing.Size(771, 50);
            pictureBoxHwCdShort.TabIndex = 13;
            pictureBoxHwCdShort.TabStop = false;
            // 
            // pictureBoxCsOpen
            // 
            pictureBoxCsOpen.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            pictureBoxCsOpen.BackColor = System.Drawing.Color.LightGray;
            pictureBoxCsOpen.Location = new System.Drawing.Point(55, 285);
            pictureBoxCsOpen.Name = "pictureBoxCsOpen";
            pictureBoxCsOpen.Size = new System.Drawing.Size(771, 50);
            pictureBoxCsOpen.TabIndex = 12;
            pictureBoxCsOpen.TabStop = false;
            // 
            // pictureBoxCdOpen
            // 
            pictureBoxCdOpen.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            pictureBoxCdOpen.BackColor = System.Drawing.Color.LightGray;
            pictureBoxCdOpen.Location = new System.Drawing.Point(55, 176);
            pictureBoxCdOpen.Name = "pictureBoxCdOpen";
            pictureBoxCdOpen.Size = new System.Drawing.Size(771, 50);
            pictureBoxCdOpen.TabIndex = 11;
            pictureBoxCdOpen.TabStop = false;
            // 
            // labelOpenShortCheckResult
            // 
            labelOpenShortCheckResult.Anchor = AnchorStyles.Top;
            labelOpenShortCheckResult.AutoSize = true;
            labelOpenShortCheckResult.Font = new System.Drawing.Font("Tahoma", 72F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelOpenShortCheckResult.ForeColor = System.Drawing.Color.Red;
            labelOpenShortCheckResult.Location = new System.Drawing.Point(346, 9);
            labelOpenShortCheckResult.Name = "labelOpenShortCheckResult";
            labelOpenShortCheckResult.Size = new System.Drawing.Size(196, 116);
            labelOpenShortCheckResult.TabIndex = 15;
            labelOpenShortCheckResult.Text = "NG";
            // 
            // labelCdOpenCheckResult
            // 
            labelCdOpenCheckResult.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            labelCdOpenCheckResult.AutoSize = true;
            labelCdOpenCheckResult.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelCdOpenCheckResult.Location = new System.Drawing.Point(31, 131);
            labelCdOpenCheckResult.Name = "labelCdOpenCheckResult";
            labelCdOpenCheckResult.Size = new System.Drawing.Size(282, 33);
            labelCdOpenCheckResult.TabIndex = 16;
            labelCdOpenCheckResult.Text = "CD open check result :";
            // 
            // labelCsOpenCheckResult
            // 
            labelCsOpenCheckResult.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            labelCsOpenCheckResult.AutoSize = true;
            labelCsOpenCheckResult.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelCsOpenCheckResult.Location = new System.Drawing.Point(31, 240);
            labelCsOpenCheckResult.Name = "labelCsOpenCheckResult";
            labelCsOpenCheckResult.Size = new System.Drawing.Size(279, 33);
            labelCsOpenCheckResult.TabIndex = 17;
            labelCsOpenCheckResult.Text = "CS open check result :";
            // 
            // labelHwCdShortCheckResult
            // 
            labelHwCdShortCheckResult.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            labelHwCdShortCheckResult.AutoSize = true;
            labelHwCdShortCheckResult.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelHwCdShortCheckResult.Location = new System.Drawing.Point(31, 345);
            labelHwCdShortCheckResult.Name = "labelHwCdShortCheckResult";
            labelHwCdShortCheckResult.Size = new System.Drawing.Size(334, 33);
            labelHwCdShortCheckResult.TabIndex = 18;
            labelHwCdShortCheckResult.Text = "HW CD short check result :";
            // 
            // labelSwCsShortCheckResult
            // 
            labelSwCsShortCheckResult.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            labelSwCsShortCheckResult.AutoSize = true;
            labelSwCsShortCheckResult.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelSwCsShortCheckResult.Location = new System.Drawing.Point(31, 661);
            labelSwCsShortCheckResult.Name = "labelSwCsShortCheckResult";
            labelSwCsShortCheckResult.Size = new System.Drawing.Size(328, 33);
            labelSwCsShortCheckResult.TabIndex = 19;
            labelSwCsShortCheckResult.Text = "SW CS short check result :";
            // 
            // labelSwCdShortCheckResult
            // 
            labelSwCdShortCheckResult.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            labelSwCdShortCheckResult.AutoSize = true;
            labelSwCdShortCheckResult.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelSwCdShortCheckResult.Location = new System.Drawing.Point(31, 453);
            labelSwCdShortCheckResult.Name = "labelSwCdShortCheckResult";
            labelSwCdShortCheckResult.Size = new System.Drawing.Size(331, 33);
            labelSwCdShortCheckResult.TabIndex = 21;
            labelSwCdShortCheckResult.Text = "SW CD short check result :";
            // 
            // pictureBoxSwCdShort
            // 
            pictureBoxSwCdShort.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            pictureBoxSwCdShort.BackColor = System.Drawing.Color.LightGray;
            pictureBoxSwCdShort.Location = new System.Drawing.Point(55, 500);
            pictureBoxSwCdShort.Name = "pictureBoxSwCdShort";
            pictureBoxSwCdShort.Size = new System.Drawing.Size(771, 50);
            pictureBoxSwCdShort.TabIndex = 20;
            pictureBoxSwCdShort.TabStop = false;
            // 
            // labelHwCsShortCheckResult
            // 
            labelHwCsShortCheckResult.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            labelHwCsShortCheckResult.AutoSize = true;
            labelHwCsShortCheckResult.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelHwCsShortCheckResult.Location = new System.Drawing.Point(31, 557);
            labelHwCsShortCheckResult.Name = "labelHwCsShortCheckResult";
            labelHwCsShortCheckResult.Size = new System.Drawing.Size(331, 33);
            labelHwCsShortCheckResult.TabIndex = 23;
            labelHwCsShortCheckResult.Text = "HW CS short check result :";
            // 
            // pictureBoxHwCsShort
            // 
            pictureBoxHwCsShort.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            pictureBoxHwCsShort.BackColor = System.Drawing.Color.LightGray;
            pictureBoxHwCsShort.Location = new System.Drawing.Point(55, 602);
            pictureBoxHwCsShort.Name = "pictureBoxHwCsShort";
            pictureBoxHwCsShort.Size = new System.Drawing.Size(771, 50);
            pictureBoxHwCsShort.TabIndex = 22;
            pictureBoxHwCsShort.TabStop = false;
            // 
            // OpenShortCheckResultForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(883, 768);
            this.Controls.Add(labelHwCsShortCheckResult);
            this.Controls.Add(pictureBoxHwCsShort);
            this.Controls.Add(labelSwCdShortCheckResult);
            this.Controls.Add(pictureBoxSwCdShort);
            this.Controls.Add(labelSwCsShortCheckResult);
            this.Controls.Add(labelHwCdShortCheckResult);
            this.Controls.Add(labelCsOpenCheckResult);
            this.Controls.Add(labelCdOpenCheckResult);
            this.Controls.Add(labelOpenShortCheckResult);
            this.Controls.Add(pictureBoxSwCsShort);
            this.Controls.Add(pictureBoxHwCdShort);
            this.Controls.Add(pictureBoxCsOpen);
            this.Controls.Add(pictureBoxCdOpen);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FormStateOpenShortCheckResult";
            WindowState = FormWindowState.Maximized;
            FormClosed += new FormClosedEventHandler(this.OpenShortCheckResultForm_FormClosed);
            Shown += new EventHandler(this.OpenShortCheckResultForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(pictureBoxSwCsShort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxHwCdShort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxCsOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxCdOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxSwCdShort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxHwCsShort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
