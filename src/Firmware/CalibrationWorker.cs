/*
 * Runs a touch-panel calibration pass on a background worker: it works out the panel orientation,
 * scans the full 64 by 45 cell area, clears the output flip and swap registers, captures one frame
 * and finds the block of cells that reads brighter than its surroundings. The lit range is found
 * in two passes: a fixed threshold over the whole frame, then a threshold of two-thirds of the
 * mean inside that first range. The narrowed window is rescanned, the saved flip and swap flags
 * are written back, and a CalibrationResult carrying the window and frame bounds becomes the
 * worker result. DoWork must first save the flags and only then clear them, so they can be
 * restored on success, on cancel and after an exception.
 */
using System;
using System.Threading;
using System.ComponentModel;
using A;
using ActivePen.CorrectionEditor;
using Data2;
using c;
using Measurements;

namespace Firmware
{
    /// <summary>
    /// Holds per-run state between steps: the panel side set by DetectPanelSide is read by both
    /// scans, and the three saved flags are written by SaveFlipSettings and read back by
    /// RestoreFlipSettings.
    /// </summary>
    class CalibrationWorker : BackgroundWorkerTask
    {

        /// <summary>
        /// The only connection DoWork and CaptureFrame use; when it is null, DoWork returns a
        /// failure result and touches no hardware.
        /// </summary>
        private DeviceConnection device;
        /// <summary>
        /// Keeps the enum's default value if DetectPanelSide finds no non-zero two-bit field.
        /// </summary>
        private PanelSide panelSide;
        private PanelSide GetPanelSide()
        {
            return this.panelSide;
        }
        private void SetPanelSide(PanelSide side)
        {
            this.panelSide = side;
        }
        /// <summary>
        /// A row or column of the full frame counts as lit when its average exceeds this.
        /// </summary>
        const int BrightThreshold = 100;

        /// <summary>
        /// These three flags hold the register values seen before the reset, and are the values
        /// written back afterwards.
        /// </summary>
        bool savedFlipX = false; // saved OUT_FLIP_X
        bool savedFlipY = false; // saved OUT_FLIP_Y
        bool savedSwapXY = false; // saved OUT_SWAP_XY
 
        public CalibrationWorker(DeviceConnection device)
        {
            this.device = device;
        }

        /// <summary>
        /// Reports progress in steps of 10 up to 100. Every path ends by setting e.Result, with the
        /// canceled flag set only on the two cancellation checks.
        /// </summary>
        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (null != this.device)
            {
                // Set only after ResetFlipSettings returns, so the exception handler restores the
                // flags only when they were actually cleared.
                bool flipsReset = false;
                try
                {
                    // Must run before ScanFullImage, because both scans read the panel side when
                    // they build their ImageScan.
                    DetectPanelSide();

                    worker.ReportProgress(10);

                    ScanFullImage(this.device); 

                    worker.ReportProgress(20);

                    SaveFlipSettings(this.device); // 存flip參數


                    ResetFlipSettings(this.device); // 先初始化為 false
                    flipsReset = true;

                    worker.ReportProgress(30);

                    // The cleared flags are written to the device before the rebaseline, so the
                    // frame captured below is taken without flip or swap.
                    this.device.WriteParameters(false, false);
                    this.device.ChipProperty.Rebaseline();

                    worker.ReportProgress(40);

                    // Waits five seconds after the rebaseline; the first cancellation check comes
                    // only after this wait.
                    Thread.Sleep(5000);

                    // On this path the saved flags are restored and written back before returning,
                    // so a cancel does not leave the outputs cleared.
                    if (worker.CancellationPending)
                    {
                        this.RestoreFlipSettings(this.device);
                        this.device.WriteParameters(false, false);
                        e.Result = new CalibrationResult(this.device, false, "User canceled", null, null, true);
                        return;
                    }


                    CalibrationResult result;
                    FrameData frame = this.CaptureFrame(device, out byte[] imageData);


                    worker.ReportProgress(50);

                    if (null != frame)
                    { 
                        // These defaults cover the whole 64 by 45 grid and stay in place for any
                        // axis where no row or column passes the threshold.
                        int xStart = 0; // X 開始
                        int xEnd = 63;// X 結束
                        int yStart = 0; // Y 開始
                        int yEnd = 44;// Y 結束


                        this.FindLitRange(frame, ref xStart, ref xEnd, ref yStart, ref yEnd); //回傳Line 上會亮顯示的Index


                        // An end below its start fails this check, and the result reports an
                        // invalid coordinate without rescanning.
                        if (this.IsValidRange(xStart, xEnd, yStart, yEnd))
                        {
                            // The second pass searches only inside the first range and uses a
                            // threshold taken from that range, so it can only shrink the window or
                            // keep it as it is.
                            this.RefineLitRange(frame, ref xStart, ref xEnd, ref yStart, ref yEnd);

                            if (this.IsValidRange(xStart, xEnd, yStart, yEnd))
                            {
                                this.ScanImage(device, xStart, xEnd, yStart, yEnd);

                                // Built from the same full-frame bytes as the first capture,
                                // limited to the refined window, with a row width of 64.
                                FrameData croppedFrame = new FrameData(64, xStart, xEnd, yStart, yEnd, imageData);

                                ScanWindow window = new ScanWindow(xStart, xEnd, yStart, yEnd);
                                ImageBounds bounds = new ImageBounds(croppedFrame);

                                result = new CalibrationResult(this.device, true, string.Empty, window, bounds, false);
                            }
                            else
                            {
                                result = new CalibrationResult(this.device, false, "Invalid coordinate", null, null, false);
                            }
                        }
                        else
                        {
                            result = new CalibrationResult(this.device, false, "Invalid coordinate", null, null, false);
                        }

                        worker.ReportProgress(80);
                    }
                    else
                    {
                        result = new CalibrationResult(this.device, false, "Get image error", null, null, false);
                    }

                    // Runs on every non-exception path that gets past the first cancel check,
                    // whatever the result, and is followed by a write to the device.
                    this.RestoreFlipSettings(this.device);

                    worker.ReportProgress(90);

                    this.device.WriteParameters(false, false);

                    worker.ReportProgress(100);

                    // A cancel that arrives here replaces the computed result, even one that
                    // succeeded; the flags have already been restored just above.
                    if (worker.CancellationPending)
                    {
                        e.Result = new CalibrationResult(this.device, false, "User canceled", null, null, true);
                        return;
                    }

                    // Waits two seconds before handing the result back to the worker.
                    Thread.Sleep(2000);

                    e.Result = result;




                }
                catch
                {
                    // Any exception, including one from the save, reset or restore steps, is
                    // reported as a failed result instead of being propagated. Flags cleared
                    // before it are put back.
                    if (flipsReset)
                    {
                        // Errors from the restore are swallowed, so the failure result below is
                        // still set.
                        try
                        {
                            this.RestoreFlipSettings(this.device);
                            this.device.WriteParameters(false, false);
                        }
                        catch
                        {
                        }
                    }
                    e.Result = new CalibrationResult(this.device, false, "Occurs exception", null, null, false);
                }
            }
            else
            {
                // The result carries no device in this case.
                e.Result = new CalibrationResult(null, false, "Device is null", null, null, false);
            }
        }

        /// <summary>
        /// Scans the fixed full range, columns 0 to 63 and rows 0 to 44, then applies the scan to
        /// the device registers.
        /// </summary>
        private void ScanFullImage(DeviceConnection connection)
        {
            ImageScan scan = new ImageScan(connection, GetPanelSide(), 0, 63, 0, 44);
            scan.Scan();
            scan.SetRegisters();
        }
        /// <summary>
        /// If any of the three lookups throws, all three flags fall back to false, so a later
        /// restore writes false to every one of them.
        /// </summary>
        private void SaveFlipSettings(DeviceConnection connection)
        {
            try
            {
                savedFlipX = connection.Parameters.FindRegister("OUT_FLIP_X", true).GetValue() != 0L;
                savedFlipY = connection.Parameters.FindRegister("OUT_FLIP_Y", true).GetValue() != 0L;
                savedSwapXY = connection.Parameters.FindRegister("OUT_SWAP_XY", true).GetValue() != 0L;
            }
            catch
            {
                savedFlipX = savedFlipY = savedSwapXY = false;
            }
        }
        /// <summary>
        /// Uses the same group, section and order as RestoreFlipSettings. The values are passed as
        /// the strings false.ToString() produces.
        /// </summary>
        private void ResetFlipSettings(DeviceConnection connection)
        {
             connection.Parameters.SetRegister("Controller", "Output", "OUT_SWAP_XY", false.ToString(), out _);
             connection.Parameters.SetRegister("Controller", "Output", "OUT_FLIP_X", false.ToString(), out _);
             connection.Parameters.SetRegister("Controller", "Output", "OUT_FLIP_Y", false.ToString(), out _);
        }
        private void RestoreFlipSettings(DeviceConnection connection)
        {
              connection.Parameters.SetRegister("Controller", "Output", "OUT_SWAP_XY", savedSwapXY.ToString(), out _);
              connection.Parameters.SetRegister("Controller", "Output", "OUT_FLIP_X", savedFlipX.ToString(), out _);
              connection.Parameters.SetRegister("Controller", "Output", "OUT_FLIP_Y", savedFlipY.ToString(), out _);
        }

        /// <summary>
        /// Each attempt turns the capture trigger on, selects the CDC frame type, waits 20 ms and
        /// then requests the image. The trigger is switched off on both the success path and the
        /// failure path.
        /// </summary>
        private FrameData CaptureFrame(DeviceConnection connection, out byte[] imageData)
        {
            imageData = null;

            // Capture is tried at most three times and stops at the first non-null buffer. If all
            // three attempts fail, the method switches capture off and returns null.
            for (int i = 3; null == imageData && i > 0; i--) // 抓圖的次數=3
            {
                connection.SetCaptureTrigger(true);

                connection.SelectFrameType((ScanMode)connection.FrameTypes.CDC.Value);

                Thread.Sleep(20);

                // The requested length is FrameCount times BytePerFrame times 2, so each cell occupies two bytes.
                // For example, 64 by 45 cells would need 5760 bytes.
                imageData = device.RequestImage(device.FrameCount * device.BytePerFrame * 2);
            }

            if (null != imageData)
            {
                // The frame always covers the full grid, columns 0 to 63 and rows 0 to 44, no
                // matter what the scan window was.
                FrameData frame = new FrameData(64, 0, 63, 0, 44, imageData);

                connection.SetCaptureTrigger(false);

                return frame;
            }

            connection.SetCaptureTrigger(false);

            return null;
        }

        /// <summary>
        /// Fills in the first and last row whose average is above BrightThreshold, then does the
        /// same for columns. A side with no such line keeps the value the caller passed in.
        /// </summary>
        private void FindLitRange(FrameData frame, ref int xStart, ref int xEnd, ref int yStart, ref int yEnd)
        {
            this.FindRowRange(frame, ref yStart, ref yEnd);   // Y_Point
            this.FindColumnRange(frame, ref xStart, ref xEnd);   // X_Point
        }

        /// <summary>
        /// The original bounds are copied first because the row search writes yStart and yEnd.
        /// Without the copies, the column search would average over the already narrowed rows.
        /// </summary>
        private void RefineLitRange(FrameData frame, ref int xStart, ref int xEnd, ref int yStart, ref int yEnd)
        {
            int xFrom = xStart;
            int xTo = xEnd;
            int yFrom = yStart;
            int yTo = yEnd;

            this.FindRowRangeInRegion(frame, ref yStart, ref yEnd, xFrom, xTo, yFrom, yTo);

            this.FindColumnRangeInRegion(frame, ref xStart, ref xEnd, xFrom, xTo, yFrom, yTo);

        }

        /// <summary>
        /// Averages every column over all rows, then takes the first column above BrightThreshold
        /// as left and the last as right. For averages of 40, 120, 130 and 90 in columns 0 to 3,
        /// left is 1 and right is 2.
        /// </summary>
        private void FindColumnRange(FrameData frame, ref int left, ref int right)
        {
            // GetColumnCount() is used as the column count and GetRowCount() as the row count, consistent with Cells
            // being indexed as [row, column].
            double[] columnAverages = new double[frame.GetColumnCount()];

            //把 ByteStream 變灰階再得平均後刪選

            for (int column = 0; column < frame.GetColumnCount(); column++)
            {
                double sum = 0;
                for (int row = 0; row < frame.GetRowCount(); row++)
                {
                    sum += frame.Cells[row, column];
                }
                columnAverages[column] = sum / frame.GetRowCount();
            }
            //由左至右做判斷
            for (int column = 0; column < frame.GetColumnCount(); column++)
            {
                if (columnAverages[column] > BrightThreshold)
                {
                    left = column; //回傳X格子LeftIndex
                    break;
                }
            }
            //由右至左做判斷
            for (int column = frame.GetColumnCount() - 1; column >= 0; column--)
            {
                if (columnAverages[column] > BrightThreshold)
                {
                    right = column; //回傳X格子RightIndex
                    break;
                }
            }
        }

        /// <summary>
        /// Works only inside the region xFrom..xTo by yFrom..yTo, and indexes the averages array by
        /// column minus xFrom.
        /// </summary>
        private void FindColumnRangeInRegion(FrameData frame, ref int left, ref int right, int xFrom, int xTo, int yFrom, int yTo)
        {
            int columnCount = xTo - xFrom + 1;
            int rowCount = yTo - yFrom + 1;

            double[] columnAverages = new double[columnCount];


            double total = 0; 
            for (int row = yFrom; row <= yTo; row++)
            {
                for (int column = xFrom; column <= xTo; column++)
                {
                    total += frame.Cells[row, column];
                }
            }
            // The threshold is two-thirds of the mean cell value in the region. For a 10 by 10
            // region totalling 15000, the mean is 150 and the threshold is 100.
            double threshold = total / (rowCount * columnCount) * 2 / 3;

          

            //把 ByteStream 變灰階再得平均後刪選
            for (int column = xFrom; column<=xTo;column++)
            {
                double sum = 0;
                for (int row = yFrom; row <= yTo; row++)
                {
                    sum += frame.Cells[row, column];
                }
                columnAverages[column - xFrom] = sum / rowCount;
            }
            //由左至右做判斷
            for (int column = xFrom; column <= xTo; column++)
            {
                if (columnAverages[column - xFrom] > threshold)
                {
                    left = column; //回傳X格子LeftIndex
                    break;
                }
            }
            // step runs from xFrom to xTo, so xTo minus step walks the array indices from the last
            // down to 0. Adding xFrom back turns the index into a frame column. With xFrom 5 and
            // xTo 9, index 4 gives column 9.
            for (int step = xFrom; step <= xTo; step++)
            {
                if (columnAverages[xTo - step] > threshold)
                {
                    right = xTo - step + xFrom; //回傳X格子RightIndex
                    break;
                }
            }
        }

        /// <summary>
        /// Works like FindColumnRange but on rows: each row is averaged across all columns and
        /// checked against BrightThreshold, from the top down for top and from the bottom up for
        /// bottom.
        /// </summary>
        private void FindRowRange(FrameData frame, ref int top, ref int bottom)
        {

            double[] rowAverages = new double[frame.GetRowCount()];

            //把 ByteStream 變灰階再得平均後刪選

            for (int row = 0; row < frame.GetRowCount(); row++)
            {
                double sum = 0;
                for (int column = 0; column < frame.GetColumnCount(); column++)
                {
                    sum += frame.Cells[row, column];
                }
                rowAverages[row] = sum / frame.GetColumnCount();
            }
            //由左至右做判斷
            for (int row = 0; row < frame.GetRowCount(); row++)
            {
                if (rowAverages[row] > BrightThreshold)
                {
                    top = row; //回傳Y格子TopIndex
                    break;
                }
            }
            //由右至左做判斷
            for (int row = frame.GetRowCount() - 1; row >= 0; row--)
            {
                if (rowAverages[row] > BrightThreshold)
                {
                    bottom = row; //回傳Y格子BottomIndex
                    break;
                }
            }
        }

        /// <summary>
        /// Mirrors FindColumnRangeInRegion on rows, with averages stored at row minus yFrom and the
        /// same two-thirds-of-mean threshold.
        /// </summary>
        private void FindRowRangeInRegion(FrameData frame, ref int top, ref int bottom, int xFrom, int xTo, int yFrom, int yTo)
        { 
           
            int columnCount = xTo - xFrom + 1;
            int rowCount = yTo - yFrom + 1;

            double[] rowAverages = new double[rowCount];


            double total = 0;
            for (int row = yFrom; row <= yTo; row++)
            {
                for (int column = xFrom; column <= xTo; column++)
                {
                    total += frame.Cells[row, column];
                }
            }
            double threshold = total / (rowCount * columnCount)*2/3;


            //把 ByteStream 變灰階再得平均後刪選
            
            for (int row = yFrom; row <= yTo; row++)
            {
                double sum = 0;

                for (int column = xFrom; column <= xTo; column++)
                {
                    sum += frame.Cells[row, column];
                }

                rowAverages[row-yFrom] = sum / columnCount;
            }


            //由上至下做判斷
            for (int row = yFrom; row <= yTo; row++)
            {
                if (rowAverages[row - yFrom] > threshold)
                {
                    top = row; //回傳Y格子Top Index
                    break;
                }
            }


            //由下至上做判斷
            for (int step =  yFrom; step <= yTo; step++)
            {
                // Walks indices from the last down to 0, as the column version does; bottom is
                // converted back to a frame row by adding yFrom.
                if (rowAverages[yTo - step] > threshold)
                {
                    bottom = yTo - step + yFrom; //回傳Y格子Bottom Index
                    break;
                }
            }
        }

        /// <summary>
        /// Same as ScanFullImage, but limited to the refined window.
        /// </summary>
        private void ScanImage(DeviceConnection connection, int xStart, int xEnd, int yStart, int yEnd)
        {
            ImageScan scan = new ImageScan(connection, GetPanelSide(), xStart, xEnd, yStart, yEnd);
            scan.Scan();
            scan.SetRegisters();
        }

        /// <summary>
        /// Reads registers TCON_CD_ENABLE_0 to TCON_CD_ENABLE_F and stops at the first non-zero
        /// two-bit field. Fields are taken from the low bits of each value first, in register
        /// order. For a value of 0x0008, the field at shift 0 is 0 and the field at shift 2 is 2,
        /// so the side becomes LeftRight.
        /// </summary>
        private void DetectPanelSide()
        {
            String prefix = "TCON_CD_ENABLE_";
            bool found = false;
            for (int index = 0; index < 16 && false == found; index++)
            {
                String registerName = prefix + index.ToString("X");
                // The parameter found under this name is cast to RegisterValue and its value is
                // converted to an int.
                int registerValue = Convert.ToInt32(((RegisterValue)device.Parameters.Find(registerName, false)).GetValue());

                for (int shift = 0; shift < 16 && false == found; shift += 2)
                {
                    // A field value of 0 matches no case and the search continues, so only 1, 2 or
                    // 3 can set the side.
                    switch ((registerValue >> shift) & 0x3)
                    {
                        case 0x1: // 上下左右翻轉
                            {
                                this.SetPanelSide(PanelSide.Both);
                                found = true;
                            }
                            break;
                        case 0x2: // 單純左右翻轉
                            {
                                this.SetPanelSide(PanelSide.LeftRight);
                                found = true;
                            }
                            break;
                        case 0x3: // 單純上下翻轉
                            {
                                this.SetPanelSide(PanelSide.UpDown);
                                found = true;
                            }
                            break;
                    }// switch end
                }

            }// for end


        }




        /// <summary>
        /// Accepts a range whose start equals its end, so a single lit row or column counts as
        /// valid.
        /// </summary>
        private bool IsValidRange(int xStart, int xEnd, int yStart, int yEnd)
        {
            if (xEnd < xStart)
            {
                return false;
            }

            if (yEnd < yStart)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Its values are set only through its constructor, since the setters are private; Device
        /// is the only public field. The range and bounds are non-null only on the success path of
        /// DoWork.
        /// </summary>
        public class CalibrationResult : TaskEventArgs
        {
            public DeviceConnection Device;
            bool succeeded;
            string message;
            ScanWindow range;
            ImageBounds bounds;
            bool canceled;

            public bool GetSucceeded()
            {
                return this.succeeded;
            }
            private void SetSucceeded(bool value)
            {
                this.succeeded = value;
            }

            public string GetMessage()
            {
                return this.message;
            }
            private void SetMessage(string value)
            {
                this.message = value;
            }
            public ScanWindow GetRange()
            {
                return this.range;
            }
            private void SetRange(ScanWindow value)
            {
                this.range = value;
            }
            public ImageBounds GetBounds()
            {
                return this.bounds;
            }
            private void SetBounds(ImageBounds value)
            {
                this.bounds = value;
            }
            public bool GetCanceled()
            {
                return this.canceled;
            }
            private void SetCanceled(bool value)
            {
                this.canceled = value;
            }


            /// <summary>
            /// canceled is true only on the two user-cancel paths in DoWork; failures from errors
            /// pass false.
            /// </summary>
            public CalibrationResult(DeviceConnection device, bool succeeded, string message, ScanWindow range, ImageBounds bounds, bool canceled)
            {
                this.Device = device;
                this.SetSucceeded(succeeded);
                this.SetMessage(message);
                this.SetRange(range);
                this.SetBounds(bounds);
                this.SetCanceled(canceled);
            }

        }
        /// <summary>
        /// Its four values are filled only from a FrameStatistics over the frame passed in, and
        /// have only getters outside the class.
        /// </summary>
        public class ImageBounds
        {
            private int left;
            private int top;
            private int right;
            private int bottom;

            public int GetLeft()
            {
                return this.left;
            }
            private void SetLeft(int value)
            {
                this.left = value;
            }

            public int GetTop()
            {
                return this.top;
            }
            private void SetTop(int value)
            {
                this.top = value;
            }

            public int GetRight()
            {
                return this.right;
            }
            private void SetRight(int value)
            {
                this.right = value;
            }
            public int GetBottom()
            {
                return this.bottom;
            }
            private void SetBottom(int value)
            {
                this.bottom = value;
            }

            /// <summary>
            /// Each side is taken from a different FrameStatistics value, as the assignments below
            /// show.
            /// </summary>
            public ImageBounds(FrameData frame)
            {
                FrameStatistics statistics = new FrameStatistics(frame);

                this.SetLeft(statistics.GetMax()); // Left
                this.SetTop(statistics.Min); // Top
                this.SetRight(statistics.AvgMin); // Right
                this.SetBottom(statistics.StdMin); // Bottom
            }
        }

        /// <summary>
        /// Holds the refined window using the same inclusive start and end indices that were passed
        /// to ScanImage.
        /// </summary>
        public class ScanWindow
        {
            private int startX;
            private int endX;
            private int startY;
            private int endY;

            public int GetStartX()
            {
                return this.startX;
            }
            private void SetStartX(int value)
            {
                this.startX = value;
            }

            public int GetEndX()
            {
                return this.endX;
            }
            private void SetEndX(int value)
            {
                this.endX = value;
            }

            public int GetStartY()
            {
                return this.startY;
            }
            private void SetStartY(int value)
            {
                this.startY = value;
            }
            public int GetEndY()
            {
                return this.endY;
            }
            private void SetEndY(int value)
            {
                this.endY = value;
            }

            /// <summary>
            /// Stores the values exactly as given, with no check that an end is not below its
            /// start.
            /// </summary>
            public ScanWindow(int startX, int endX, int startY, int endY)
            {
                this.SetStartX(startX);
                this.SetEndX(endX);
                this.SetStartY(startY);
                this.SetEndY(endY);
            }
        }
    }
}
