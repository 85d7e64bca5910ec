/*
 * Records live touch or pen reports from the application's static report events into a CSV file
 * the user picks. While a dump runs, the two event handlers only append reports to in-memory
 * lists. A 30 ms UI timer then writes and empties the list for the chosen signal, so the file
 * grows in batches. Start sets up the file, the header, the counters and the stopwatch before it
 * enables the timer, and only then do the handlers begin buffering. Stop and form closing do one
 * last flush before closing the writer. Both disposal paths remove the event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Measurements;
using ActivePneAcquisition;
using BriteFen.Properties;

namespace ActivePen.CorrectionEditor
{
	internal class DumpSignalForm : Form, IDisposable
	{
		/// <summary>
		/// Both subscriptions last until one of the Dispose paths removes them. The lists are
		/// created with capacity 100 because a flush empties them every timer tick.
		/// </summary>
		public DumpSignalForm()
		{
			this.InitializeComponent();
			base.Icon = IconProvider.GetIcon();
			this.buttonStop.Enabled = false;
			this.comboBoxSignalType.SelectedIndex = 0;
			this.touchFrames = new List<TouchFrame>(100);
			this.penReports = new List<PenReport>(100);
			this.stopwatch = new Stopwatch();
			AppEvents.SensorReport += this.OnTouchReport;
			AppEvents.PenSensorReport += this.OnPenReport;
			this.activeSignal = Convert.ToInt32(DumpSignalForm.SignalType.Touch);
		}

		/// <summary>
		/// Hides Form.Dispose and removes the two static AppEvents subscriptions; Dispose(bool),
		/// which a modeless form closing goes through, removes them too. Without this the static
		/// events keep the form alive and keep calling into it after it closes.
		/// </summary>
		public new void Dispose()
		{
			AppEvents.SensorReport -= this.OnTouchReport;
			AppEvents.PenSensorReport -= this.OnPenReport;
			base.Dispose();
		}

		/// <summary>
		/// The timer is enabled exactly from a successful start until StopDump, so frames that
		/// arrive outside a dump are dropped rather than kept.
		/// </summary>
		public void OnTouchReport(object sender, TouchFrameEventArgs e)
		{
			if (this.timerDump.Enabled)
			{
				this.touchFrames.Add(e.Trajectory);
			}
		}

		public void OnPenReport(object sender, PenEventArgs e)
		{
			if (this.timerDump.Enabled)
			{
				this.penReports.Add(e.GetReport());
			}
		}

		/// <summary>
		/// The combo box is disabled while a dump runs, so activeSignal cannot change mid-file and
		/// the list written always matches the header that was opened.
		/// </summary>
		private void FlushReports()
		{
			if (this.activeSignal == Convert.ToInt32(DumpSignalForm.SignalType.Touch))
			{
				this.WriteTouchReports();
				return;
			}
			if (this.activeSignal == Convert.ToInt32(DumpSignalForm.SignalType.Pen))
			{
				this.WritePenReports();
			}
		}

		private void WriteTouchReports()
		{
			foreach (var frame in this.touchFrames)
			{
				// The sample number keeps counting across flushes and is reset only when a new
				// touch dump starts.
				this.writer.Write("{0}, ", this.touchSampleCount);
				// The time is read when the row is written during a flush, not when the frame
				// arrived. Rows from one 30 ms batch therefore carry nearly the same seconds
				// value.
				this.writer.Write("{0:F6}, ", (double)this.stopwatch.ElapsedTicks / Stopwatch.Frequency);
				this.writer.Write("{0}, ", frame.Timestamp);
				// Each of the maxContacts column groups is tied to ContactId slot+1, so a contact
				// stays in the same columns across rows. Example: a frame whose only point has
				// ContactId 2 writes -1s for group 0, its values in group 1, and -1s for groups 2
				// to 9.
				for (int i = 0; i < this.maxContacts; i++)
				{
					bool found = false;
					for (int j = 0; j < frame.Count; j++)
					{
						if (frame.Points[j].ContactId == i + 1)
						{
							this.writer.Write("{0}, {1}, {2}, ", frame.Points[j].RawXCoordinate, frame.Points[j].RawYCoordinate, frame.Points[j].Tip);
							found = true;
							break;
						}
					}
					if (!found)
					{
						this.writer.Write("-1, -1, -1, ");
					}
				}
				this.writer.WriteLine();
				this.touchSampleCount++;
			}
			// Clearing after writing means the next tick writes only reports that arrived since
			// this one.
			this.touchFrames.Clear();
			this.textBoxDumpedSamples.Text = this.touchSampleCount.ToString();
			this.textBoxElapsedTime.Text = (this.stopwatch.ElapsedMilliseconds / 1000.0).ToString("F3") + " sec.";
		}

		private void WritePenReports()
		{
			foreach (var report in this.penReports)
			{
				this.writer.Write("{0}, ", this.penSampleCount);
				this.writer.Write("{0:F6}, ", (double)this.stopwatch.ElapsedTicks / Stopwatch.Frequency);
				// The eight fields follow the order of the header written when the pen dump
				// starts. Unlike touch rows, no trailing separator is written.
				this.writer.Write("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}", new object[]
				{
					report.X,
					report.Y,
					report.Tip,
					report.InRange,
					report.Pressure,
					report.Barrel,
					report.Invert,
					report.Eraser
				});
				this.writer.WriteLine();
				this.penSampleCount++;
			}
			this.penReports.Clear();
			this.textBoxDumpedSamples.Text = this.penSampleCount.ToString();
			this.textBoxElapsedTime.Text = (this.stopwatch.ElapsedMilliseconds / 1000.0).ToString("F3") + " sec.";
		}

		private void StopDump()
		{
			// A null writer means no dump is open, so nothing is flushed. Otherwise the reports
			// buffered since the last tick are written before the file closes.
			if (this.writer != null)
			{
				this.FlushReports();
				this.writer.Close();
				this.writer = null;
			}
			// The timer is disabled only after the final flush, which also stops the handlers from
			// buffering more.
			this.timerDump.Enabled = false;
			this.stopwatch.Stop();
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			this.FlushReports();
		}

		private void OnDumpToFileClick(object sender, EventArgs e)
		{
			if (this.activeSignal == Convert.ToInt32(DumpSignalForm.SignalType.Touch))
			{
				this.StartTouchDump();
			}
			if (this.activeSignal == Convert.ToInt32(DumpSignalForm.SignalType.Pen))
			{
				this.StartPenDump();
			}
		}

		private void StartTouchDump()
		{
			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				string directory;
				try
				{
					// A missing or invalid saved path, or a saved directory that no longer exists,
					// falls back to the user's Personal folder.
					directory = Path.GetDirectoryName(Settings.Default.TouchReportDumpPathName);
					if (!Directory.Exists(directory))
					{
						directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					}
				}
				catch
				{
					directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}
				string fileName = string.Empty;
				StringBuilder stringBuilder = new StringBuilder(512);
				// Suggests the first unused name with a three-digit index for today's date.
				// Example: if the names ending _000 and _001 exist, the one ending _002 is used.
				// If all 1000 exist, the builder ends up empty and the dialog opens with no
				// suggested name.
				for (int i = 0; i < 1000; i++)
				{
					stringBuilder.Append("ZALNOZA875X_TouchReports");
					stringBuilder.Append(DateTime.Now.ToString("_yyyy_MMdd_"));
					stringBuilder.Append(i.ToString("d3"));
					stringBuilder.Append(".csv");
					if (!File.Exists(Path.Combine(directory, stringBuilder.ToString())))
					{
						break;
					}
					stringBuilder.Remove(0, stringBuilder.Length);
				}
				fileName = stringBuilder.ToString();
				saveFileDialog.Title = "Dump Touch Reports to ...";
				saveFileDialog.Filter = "CSV files (*.csv)|*.csv| All Files (*.*)|*.*";
				saveFileDialog.InitialDirectory = directory;
				saveFileDialog.FileName = fileName;
				if (DialogResult.OK == saveFileDialog.ShowDialog())
				{
					// The chosen path is saved before the file is opened, so it is remembered even
					// if opening fails.
					Settings.Default.TouchReportDumpPathName = saveFileDialog.FileName;
					try
					{
						this.writer = new StreamWriter(saveFileDialog.FileName);
						this.writer.Write("sample, time(sec), timestamp, ");
						// The header has maxContacts groups numbered from 0, so group x0/y0/t0
						// holds ContactId 1.
						for (int j = 0; j < this.maxContacts; j++)
						{
							this.writer.Write("x{0}, y{0}, t{0}, ", j);
						}
						this.writer.WriteLine();
						// Stale frames and the count are reset before the timer is enabled,
						// because enabling it is what lets the handlers start buffering.
						this.touchFrames.Clear();
						this.touchSampleCount = 0;
						this.stopwatch.Restart();
						this.timerDump.Enabled = true;
						this.buttonDumpToFile.Enabled = false;
						this.buttonStop.Enabled = true;
						this.comboBoxSignalType.Enabled = false;
						this.toolStripStatusLabelStatus.Text = "Dump to " + Path.GetFileName(saveFileDialog.FileName);
					}
					catch (Exception ex)
					{
						// When the file cannot be created, the dump buttons and combo box stay in
						// their idle state.
						MessageBox.Show(ex.Message);
					}
				}
			}
		}

		private void StartPenDump()
		{
			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				string directory;
				try
				{
					directory = Path.GetDirectoryName(Settings.Default.PenReportDumpPathName);
					if (!Directory.Exists(directory))
					{
						directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					}
				}
				catch
				{
					directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}
				string fileName = string.Empty;
				StringBuilder stringBuilder = new StringBuilder(512);
				for (int i = 0; i < 1000; i++)
				{
					stringBuilder.Append("ZALNOZA875X_PenReports");
					stringBuilder.Append(DateTime.Now.ToString("_yyyy_MMdd_"));
					stringBuilder.Append(i.ToString("d3"));
					stringBuilder.Append(".csv");
					if (!File.Exists(Path.Combine(directory, stringBuilder.ToString())))
					{
						break;
					}
					stringBuilder.Remove(0, stringBuilder.Length);
				}
				fileName = stringBuilder.ToString();
				saveFileDialog.Title = "Dump Pen Reports to ...";
				saveFileDialog.Filter = "CSV files (*.csv)|*.csv| All Files (*.*)|*.*";
				saveFileDialog.InitialDirectory = directory;
				saveFileDialog.FileName = fileName;
				if (DialogResult.OK == saveFileDialog.ShowDialog())
				{
					// The pen path is kept apart from the touch path, so each dialog opens where
					// its own last file was saved.
					Settings.Default.PenReportDumpPathName = saveFileDialog.FileName;
					try
					{
						this.writer = new StreamWriter(saveFileDialog.FileName);
						this.writer.Write("sample, time(sec), ");
						this.writer.Write("x, y, Tip, InRange, Pressure, Barrel, Invert, Eraser");
						this.writer.WriteLine();
						this.penReports.Clear();
						this.penSampleCount = 0;
						this.stopwatch.Restart();
						this.timerDump.Enabled = true;
						this.buttonDumpToFile.Enabled = false;
						this.buttonStop.Enabled = true;
						this.comboBoxSignalType.Enabled = false;
						this.toolStripStatusLabelStatus.Text = "Dump to " + Path.GetFileName(saveFileDialog.FileName);
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
				}
			}
		}

		private void OnStopClick(object sender, EventArgs e)
		{
			this.StopDump();
			this.buttonDumpToFile.Enabled = true;
			this.buttonStop.Enabled = false;
			this.comboBoxSignalType.Enabled = true;
			this.toolStripStatusLabelStatus.Text = "Ready";
		}

		/// <summary>
		/// Closes any open dump with its final flush, then resets the controls and counters to
		/// their idle values.
		/// </summary>
		private void DumpSignalForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.writer != null)
			{
				this.StopDump();
			}
			this.buttonDumpToFile.Enabled = true;
			this.buttonStop.Enabled = false;
			this.comboBoxSignalType.Enabled = true;
			this.toolStripStatusLabelStatus.Text = "Ready";
			this.textBoxDumpedSamples.Text = "0";
			this.textBoxElapsedTime.Text = "0.000 sec.";
		}

		private void OnSignalTypeChanged(object sender, EventArgs e)
		{
			// Selection is matched by the item's text. Index 0 means Touch and index 1 means Pen,
			// and any other item leaves activeSignal as it was.
			if (this.comboBoxSignalType.SelectedItem.ToString() == this.comboBoxSignalType.Items[0].ToString())
			{
				this.activeSignal = Convert.ToInt32(DumpSignalForm.SignalType.Touch);
			}
			if (this.comboBoxSignalType.SelectedItem.ToString() == this.comboBoxSignalType.Items[1].ToString())
			{
				this.activeSignal = Convert.ToInt32(DumpSignalForm.SignalType.Pen);
			}
		}

		/// <summary>
		/// Removing the handlers here covers the normal close path, where Form.Dispose() calls this
		/// and does not reach the hiding Dispose above.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				AppEvents.SensorReport -= this.OnTouchReport;
				AppEvents.PenSensorReport -= this.OnPenReport;
			}
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.textBoxElapsedTime = new TextBox();
			this.textBoxDumpedSamples = new TextBox();
			this.labelElapsedTime = new Label();
			this.labelDumpedSamples = new Label();
			this.buttonStop = new Button();
			this.buttonDumpToFile = new Button();
			this.timerDump = new System.Windows.Forms.Timer(this.components);
			this.statusStripDumpSignalReport = new StatusStrip();
			this.toolStripStatusLabelStatus = new ToolStripStatusLabel();
			this.comboBoxSignalType = new ComboBox();
			this.labelSignalType = new Label();
			this.statusStripDumpSignalReport.SuspendLayout();
			this.SuspendLayout();
			this.textBoxElapsedTime.BorderStyle = BorderStyle.None;
			this.textBoxElapsedTime.Location = new Point(120, 145);
			this.textBoxElapsedTime.Name = "textBoxElapsedTime";
			this.textBoxElapsedTime.ReadOnly = true;
			this.textBoxElapsedTime.Size = new Size(78, 15);
			this.textBoxElapsedTime.TabIndex = 9;
			this.textBoxElapsedTime.Text = "0.000 sec.";
			this.textBoxDumpedSamples.BorderStyle = BorderStyle.None;
			this.textBoxDumpedSamples.Location = new Point(120, 116);
			this.textBoxDumpedSamples.Name = "textBoxDumpedSamples";
			this.textBoxDumpedSamples.ReadOnly = true;
			this.textBoxDumpedSamples.Size = new Size(78, 15);
			this.textBoxDumpedSamples.TabIndex = 10;
			this.textBoxDumpedSamples.Text = "0";
			this.labelElapsedTime.AutoSize = true;
			this.labelElapsedTime.Location = new Point(44, 145);
			this.labelElapsedTime.Name = "labelElapsedTime";
			this.labelElapsedTime.Size = new Size(67, 12);
			this.labelElapsedTime.TabIndex = 8;
			this.labelElapsedTime.Text = "Elapsed time:";
			this.labelDumpedSamples.AutoSize = true;
			this.labelDumpedSamples.Location = new Point(23, 116);
			this.labelDumpedSamples.Name = "labelDumpedSamples";
			this.labelDumpedSamples.Size = new Size(87, 12);
			this.labelDumpedSamples.TabIndex = 7;
			this.labelDumpedSamples.Text = "Dumped samples:";
			this.buttonStop.Location = new Point(160, 54);
			this.buttonStop.Name = "buttonStop";
			this.buttonStop.Size = new Size(93, 32);
			this.buttonStop.TabIndex = 5;
			this.buttonStop.Text = "Stop";
			this.buttonStop.UseVisualStyleBackColor = true;
			this.buttonStop.Click += this.OnStopClick;
			this.buttonDumpToFile.Location = new Point(37, 54);
			this.buttonDumpToFile.Name = "buttonDumpToFile";
			this.buttonDumpToFile.Size = new Size(93, 32);
			this.buttonDumpToFile.TabIndex = 6;
			this.buttonDumpToFile.Text = "Dump to File...";
			this.buttonDumpToFile.UseVisualStyleBackColor = true;
			this.buttonDumpToFile.Click += this.OnDumpToFileClick;
			this.timerDump.Interval = 30;
			this.timerDump.Tick += this.OnTimerTick;
			this.statusStripDumpSignalReport.Items.AddRange(new ToolStripItem[]
			{
				this.toolStripStatusLabelStatus
			});
			this.statusStripDumpSignalReport.Location = new Point(0, 167);
			this.statusStripDumpSignalReport.Name = "statusStripDumpSignalReport";
			this.statusStripDumpSignalReport.Size = new Size(294, 22);
			this.statusStripDumpSignalReport.SizingGrip = false;
			this.statusStripDumpSignalReport.TabIndex = 11;
			this.statusStripDumpSignalReport.Text = "statusStrip1";
			this.toolStripStatusLabelStatus.Name = "toolStripStatusLabelStatus";
			this.toolStripStatusLabelStatus.Size = new Size(44, 17);
			this.toolStripStatusLabelStatus.Text = "Ready";
			this.comboBoxSignalType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxSignalType.FormattingEnabled = true;
			this.comboBoxSignalType.Items.AddRange(new object[]
			{
				"Touch",
				"Pen"
			});
			this.comboBoxSignalType.Location = new Point(96, 12);
			this.comboBoxSignalType.Name = "comboBoxSignalType";
			this.comboBoxSignalType.Size = new Size(121, 20);
			this.comboBoxSignalType.TabIndex = 12;
			this.comboBoxSignalType.SelectedIndexChanged += this.OnSignalTypeChanged;
			this.labelSignalType.AutoSize = true;
			this.labelSignalType.Location = new Point(23, 15);
			this.labelSignalType.Name = "labelSignalType";
			this.labelSignalType.Size = new Size(67, 12);
			this.labelSignalType.TabIndex = 13;
			this.labelSignalType.Text = "Signal Type :";
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(294, 189);
			base.Controls.Add(this.labelSignalType);
			base.Controls.Add(this.comboBoxSignalType);
			base.Controls.Add(this.textBoxElapsedTime);
			base.Controls.Add(this.textBoxDumpedSamples);
			base.Controls.Add(this.labelElapsedTime);
			base.Controls.Add(this.labelDumpedSamples);
			base.Controls.Add(this.buttonStop);
			base.Controls.Add(this.buttonDumpToFile);
			base.Controls.Add(this.statusStripDumpSignalReport);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "FormDumpSignalReport";
			this.Text = "Dump Signal Reports";
			base.FormClosing += this.DumpSignalForm_FormClosing;
			this.statusStripDumpSignalReport.ResumeLayout(false);
			this.statusStripDumpSignalReport.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private List<TouchFrame> touchFrames;

		private List<PenReport> penReports;

		private int touchSampleCount;

		private int penSampleCount;

		/// <summary>
		/// Non-null only while a dump file is open. StopDump sets it back to null.
		/// </summary>
		private StreamWriter writer;

		private Stopwatch stopwatch;

		/// <summary>
		/// Fixed number of column groups per touch row, used by both the header and every row.
		/// </summary>
		private int maxContacts = 10;

		/// <summary>
		/// Holds an integer from SignalType, where Touch is 0 and Pen is 1.
		/// </summary>
		public int activeSignal;

		private IContainer components;

		private TextBox textBoxElapsedTime;

		private TextBox textBoxDumpedSamples;

		private Label labelElapsedTime;

		private Label labelDumpedSamples;

		private Button buttonStop;

		private Button buttonDumpToFile;

		private System.Windows.Forms.Timer timerDump;

		private StatusStrip statusStripDumpSignalReport;

		private ToolStripStatusLabel toolStripStatusLabelStatus;

		private ComboBox comboBoxSignalType;

		private Label labelSignalType;

		private enum SignalType
		{
			Touch,
			Pen
		}
	}
}
