/*
 * Builds a device page that lets the user flip and rotate the sensor axes, edit the X/Y range (X1,
 * XN, Y1, YN), toggle bit 0x20 of the DBG_CFG register, and watch touch and pen reports in an
 * embedded draw window. Every control acts on the shared connection field, which each device-state
 * event replaces. Changes go into connection.Parameters, are written with WriteParameters, and are
 * announced through AppEvents.ConfigChanged. When this page is subscribed, that event comes back
 * to OnConfigChanged, which reloads the range boxes and draw window. The owner must call
 * SubscribeEvents and UnsubscribeEvents, but the report window is wired in the constructor and
 * unwired in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using A;
using ActivePen.CorrectionEditor;
using App.Calibration;
using c;
using F;
using Measurements;

namespace Calibration.Forms
{
	internal class DevicePage : UserControl, DeviceCommandBase
	{
		/// <summary>
		/// Created once in the constructor and subscribed to three report events for the page's
		/// whole life. The button only shows and hides it; Dispose unsubscribes it and then
		/// disposes it.
		/// </summary>
		private ReportForm reportForm;

		/// <summary>
		/// A new dialog is stored here on each Panel Shift click and disposed once it closes.
		/// </summary>
		private DeviceConfigDialog configDialog;

		/// <summary>
		/// Mirrors bit 0x20 of DBG_CFG. UpdateTipOnState sets it from the register, and
		/// ButtonSetTipOn_Click flips it after a successful write. The Tip-on button text always
		/// follows it.
		/// </summary>
		private bool tipOnEnabled;

		/// <summary>
		/// Only ever set through SetViewMode. The shown code sets it to 0 and nothing else.
		/// </summary>
		private int viewMode;

		private IContainer components;

		private TableLayoutPanel tableLayoutPanelPageDevice;

		private Panel panelDeviceUpper;

		private Button buttonShowReportWindow;

		private GroupBox groupBoxSignalReport;

		private GroupBox groupBoxXY;

		private Label labelXN;

		private Label labelYN;

		private Label labelX1;

		private Label labelY1;

		private NumericTextBox numericTextBoxYN;

		private NumericTextBox numericTextBoxXN;

		private NumericTextBox numericTextBoxX1;

		private Button buttonDumpReportToFile;

		private Button buttonRotateLeft;

		private Button buttonRotateRight;

		private Button buttonFlipVertical;

		private Button buttonFlipHorizontal;

		private NumericTextBox numericTextBoxY1;

		private DrawWindow glDrawWindow;

		private GroupBox groupBoxTouchWindow;

		private CheckBox checkBoxGridBackground;

		private CheckBox checkBoxPaintMode;

		private Button buttonClearPaint;

		private Button buttonSetTipOn;

		private Button buttonFullScreenDrawing;

		private GroupBox groupBoxTPAdjustment;

		private Button buttonPanelShift;

		public int GetViewMode()
		{
			return viewMode;
		}

		private void SetViewMode(int mode)
		{
			viewMode = mode;
		}

		/// <summary>
		/// Starts from DeviceConnection.Current() and is replaced by every OnDeviceStateChanged.
		/// ButtonPanelShift_Click passes it by ref, so the dialog can replace it too.
		/// </summary>
		private DeviceConnection connection = DeviceConnection.Current();

		public DevicePage()
		{
			InitializeComponent();
			// These calls run after InitializeComponent, so they override the values it passed to
			// the same setters on each box (NumericMode.b and true there become NumericMode.a and
			// false here).
			numericTextBoxX1.A(NumericTextBox.NumericMode.a);
			numericTextBoxX1.a(NumericTextBox.NumericMode.a);
			numericTextBoxX1.A(false);
			numericTextBoxX1.TextAlign = HorizontalAlignment.Center;
			numericTextBoxXN.A(NumericTextBox.NumericMode.a);
			numericTextBoxXN.a(NumericTextBox.NumericMode.a);
			numericTextBoxXN.A(false);
			numericTextBoxXN.TextAlign = HorizontalAlignment.Center;
			numericTextBoxY1.A(NumericTextBox.NumericMode.a);
			numericTextBoxY1.a(NumericTextBox.NumericMode.a);
			numericTextBoxY1.A(false);
			numericTextBoxY1.TextAlign = HorizontalAlignment.Center;
			numericTextBoxYN.A(NumericTextBox.NumericMode.a);
			numericTextBoxYN.a(NumericTextBox.NumericMode.a);
			numericTextBoxYN.A(false);
			numericTextBoxYN.TextAlign = HorizontalAlignment.Center;
			// The report window is subscribed here rather than in SubscribeEvents, so it keeps
			// receiving reports while the page's own handlers are unsubscribed or moved to the
			// full-screen form.
			reportForm = new ReportForm(10);
			AppEvents.SensorReport += reportForm.OnTouchReport;
			AppEvents.PenSensorReport += reportForm.OnPenReport;
			AppEvents.RegionSensorReport += reportForm.OnRegionReport;
			SetViewMode(0);
		}

		/// <summary>
		/// The group boxes are enabled only when the connection reports state Normal and has parameters
		/// (Parameters). A connection of type LimitedDevice disables them even then, because that check runs last.
		/// </summary>
		public void OnDeviceStateChanged(object sender, CalibrationEventArgs e)
		{
			// The connection is swapped first so that the Update helpers called below read the new
			// device.
			connection = e.GetDevice();
			// The page's Enabled follows the connection. On disconnect only these two flags
			// change, and the other group boxes keep whatever state they had.
			groupBoxXY.Enabled = e.IsConnected();
			Enabled = e.IsConnected();
			if (e.IsConnected())
			{
				if (connection.ChipProperty.IsLive() && connection.ChipProperty.GetState() == DeviceState.Normal)
				{
					if (connection.Parameters == null)
					{
						groupBoxSignalReport.Enabled = false;
						groupBoxTouchWindow.Enabled = false;
						groupBoxTPAdjustment.Enabled = false;
						groupBoxXY.Enabled = false;
						MessageBox.Show("Parameters are null.", "Read Parameters Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					groupBoxSignalReport.Enabled = true;
					groupBoxTouchWindow.Enabled = true;
					groupBoxTPAdjustment.Enabled = true;
					groupBoxXY.Enabled = true;
					// All three helpers read Parameters, which has just been checked for null.
					UpdateRangeTextBoxes();
					UpdateDrawWindowRange();
					UpdateTipOnState();
				}
				else
				{
					groupBoxSignalReport.Enabled = false;
					groupBoxTouchWindow.Enabled = false;
					groupBoxTPAdjustment.Enabled = false;
					groupBoxXY.Enabled = false;
				}
				if (connection is LimitedDevice)
				{
					groupBoxSignalReport.Enabled = false;
					groupBoxTouchWindow.Enabled = false;
					groupBoxTPAdjustment.Enabled = false;
					groupBoxXY.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Sets Enabled from the lock state alone. A later device-state event can set it again from
		/// the connection.
		/// </summary>
		private void OnEnabledChanged(object sender, EnabledChangedEventArgs e)
		{
			Enabled = !e.IsLocked();
		}

		/// <summary>
		/// This also fires for ConfigChanged events raised by this page's own buttons, so a flip or
		/// rotate refreshes the boxes and draw window straight away.
		/// </summary>
		private void OnConfigChanged(object sender, ConfigChangedArgs e)
		{
			UpdateRangeTextBoxes();
			UpdateDrawWindowRange();
		}

		private void OnTouchReport(object sender, TouchFrameEventArgs e)
		{
			glDrawWindow.OnTouchReport(sender, e);
		}

		private void OnPenReport(object sender, PenEventArgs e)
		{
			glDrawWindow.OnPenReport(sender, e);
		}

		/// <summary>
		/// Not called by the constructor. C# events keep duplicates, so calling this twice makes
		/// every handler, including the draw-window forwarding, run twice per event.
		/// </summary>
		public void SubscribeEvents()
		{
			AppEvents.OnDeviceChanged += OnDeviceStateChanged;
			AppEvents.EnabledChanged += OnEnabledChanged;
			AppEvents.ConfigChanged += OnConfigChanged;
			AppEvents.SensorReport += OnTouchReport;
			AppEvents.PenSensorReport += OnPenReport;
		}

		/// <summary>
		/// Removing a handler that was never added has no effect, so this is harmless if
		/// SubscribeEvents was not called.
		/// </summary>
		public void UnsubscribeEvents()
		{
			AppEvents.OnDeviceChanged -= OnDeviceStateChanged;
			AppEvents.EnabledChanged -= OnEnabledChanged;
			AppEvents.ConfigChanged -= OnConfigChanged;
			AppEvents.SensorReport -= OnTouchReport;
			AppEvents.PenSensorReport -= OnPenReport;
		}

		/// <summary>
		/// The window is positioned only when it opens: just right of the Input Report box,
		/// converted to screen coordinates. With the box at (515, 0) and width 122, it opens at
		/// page point (637, 0). If it is already visible, it is only restored and raised.
		/// </summary>
		private void ButtonShowReportWindow_Click(object sender, EventArgs e)
		{
			if (!reportForm.Visible)
			{
				reportForm.StartPosition = FormStartPosition.Manual;
				Point point = groupBoxSignalReport.Location;
				point.Offset(groupBoxSignalReport.Width, 0);
				reportForm.Location = PointToScreen(point);
				reportForm.Show();
			}
			reportForm.WindowState = FormWindowState.Normal;
			reportForm.BringToFront();
		}

		/// <summary>
		/// Does nothing when the connection is not live (IsLive() is false). Listeners are notified only
		/// after both calls return without throwing.
		/// </summary>
		private void ButtonFlipHorizontal_Click(object sender, EventArgs e)
		{
			if (!connection.ChipProperty.IsLive())
			{
				return;
			}
			try
			{
				connection.Flip(ReadCommand.Horizontal);
				connection.WriteParameters(false, false);
			}
			catch
			{
				throw;
			}
			AppEvents.ConfigChanged(this, new ConfigChangedArgs(connection));
		}

		private void ButtonFlipVertical_Click(object sender, EventArgs e)
		{
			if (!connection.ChipProperty.IsLive())
			{
				return;
			}
			try
			{
				connection.Flip(ReadCommand.Vertical);
				connection.WriteParameters(false, false);
			}
			catch
			{
				throw;
			}
			AppEvents.ConfigChanged(this, new ConfigChangedArgs(connection));
		}

		/// <summary>
		/// Same pattern as the flips: the parameters are written before ConfigChanged is raised.
		/// The range boxes do the reverse.
		/// </summary>
		private void ButtonRotateRight_Click(object sender, EventArgs e)
		{
			if (!connection.ChipProperty.IsLive())
			{
				return;
			}
			try
			{
				connection.Rotate(WriteCommand.Right);
				connection.WriteParameters(false, false);
			}
			catch
			{
				throw;
			}
			AppEvents.ConfigChanged(this, new ConfigChangedArgs(connection));
		}

		private void ButtonRotateLeft_Click(object sender, EventArgs e)
		{
			if (!connection.ChipProperty.IsLive())
			{
				return;
			}
			try
			{
				connection.Rotate(WriteCommand.Left);
				connection.WriteParameters(false, false);
			}
			catch
			{
				throw;
			}
			AppEvents.ConfigChanged(this, new ConfigChangedArgs(connection));
		}

		/// <summary>
		/// The using declaration disposes the dialog once its modal loop returns.
		/// </summary>
		private void ButtonDumpReportToFile_Click(object sender, EventArgs e)
		{
			using DumpSignalForm form = new DumpSignalForm();
			form.StartPosition = FormStartPosition.CenterParent;
			form.ShowDialog();
		}

		/// <summary>
		/// Turning paint mode on moves focus to Clear Paint, out of the range boxes.
		/// </summary>
		private void CheckBoxPaintMode_CheckedChanged(object sender, EventArgs e)
		{
			glDrawWindow.SetPaintMode(checkBoxPaintMode.Checked);
			if (checkBoxPaintMode.Checked)
			{
				buttonClearPaint.Focus();
			}
		}

		private void CheckBoxGridBackground_CheckedChanged(object sender, EventArgs e)
		{
			glDrawWindow.SetGridBackground(checkBoxGridBackground.Checked);
		}

		private void ButtonClearPaint_Click(object sender, EventArgs e)
		{
			glDrawWindow.ClearPaint();
		}

		/// <summary>
		/// Sets or clears bit 0x20 and writes the result as uppercase hex with no prefix. For
		/// example, 0x13 with tip-on off becomes 0x33, written "33"; with tip-on on, 0x33 becomes
		/// 0x13, written "13". The flag and button text change only after the write and the event
		/// both succeed, so an exception leaves them as they were.
		/// </summary>
		private void ButtonSetTipOn_Click(object sender, EventArgs e)
		{
			if (!connection.ChipProperty.IsLive())
			{
				return;
			}
			try
			{
				RegisterValue registerValue = connection.Parameters.FindRegister("DBG_CFG", false);
				bool changed = false;
				if (tipOnEnabled)
				{
					connection.Parameters.SetRegister("DBG_CFG", (registerValue.GetValue() & ~0x20L).ToString("X"), out changed);
				}
				else
				{
					connection.Parameters.SetRegister("DBG_CFG", (registerValue.GetValue() | 0x20).ToString("X"), out changed);
				}
				connection.WriteParameters(false, false);
				AppEvents.ConfigChanged(this, new ConfigChangedArgs(connection));
				tipOnEnabled = !tipOnEnabled;
				buttonSetTipOn.Text = (tipOnEnabled ? "Disable Tip-on" : "Enable Tip-on");
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// For the dialog's lifetime, touch and pen reports go to the full-screen form instead of
		/// this page's handlers. The finally block puts them back even if ShowDialog throws. The
		/// report window's handlers stay subscribed throughout.
		/// </summary>
		private void ButtonFullScreenDrawing_Click(object sender, EventArgs e)
		{
			glDrawWindow.ClearPaint();
			FullScreenDrawForm form = new FullScreenDrawForm();
			AppEvents.SensorReport -= OnTouchReport;
			AppEvents.PenSensorReport -= OnPenReport;
			AppEvents.SensorReport += form.OnTouchReport;
			AppEvents.PenSensorReport += form.OnPenReport;
			form.BorrowWindow(glDrawWindow);
			form.FormBorderStyle = FormBorderStyle.None;
			form.WindowState = FormWindowState.Maximized;
			try
			{
				form.ShowDialog();
			}
			finally
			{
				AppEvents.PenSensorReport -= form.OnPenReport;
				AppEvents.SensorReport -= form.OnTouchReport;
				AppEvents.PenSensorReport += OnPenReport;
				AppEvents.SensorReport += OnTouchReport;
			}
			form.Dispose();
		}

		private void ButtonPanelShift_Click(object sender, EventArgs e)
		{
			// The dialog receives the connection by ref, so after it closes the field may refer to
			// a different connection.
			configDialog = new DeviceConfigDialog(ref connection);
			configDialog.ShowDialog();
			configDialog.Dispose();
		}

		/// <summary>
		/// If reading the configured range throws, the boxes fall back to the full axis range from
		/// zero. For example, BytePerFrame = 4096 gives X1 = 0 and XN = 4095.
		/// </summary>
		private void UpdateRangeTextBoxes()
		{
			try
			{
				// The four reads run in order. If a later one throws, the catch overwrites all
				// four boxes, so the boxes never show a mix of read and fallback values. For Y,
				// FrameCount = 64 gives Y1 = 0 and YN = 63.
				numericTextBoxX1.SetValue(connection.GetRxStart());
				numericTextBoxXN.SetValue(connection.GetRxEnd());
				numericTextBoxY1.SetValue(connection.GetTxStart());
				numericTextBoxYN.SetValue(connection.GetTxEnd());
			}
			catch
			{
				numericTextBoxX1.SetValue(0L);
				numericTextBoxXN.SetValue(connection.BytePerFrame - 1);
				numericTextBoxY1.SetValue(0L);
				numericTextBoxYN.SetValue(connection.FrameCount - 1);
			}
		}

		/// <summary>
		/// A non-empty string returned by setting.Validate means the input is rejected. An empty box is
		/// rejected too. On rejection, focus stays in the box and its text is reset to "0". If the
		/// setting cannot be read, the box is reset to 0 instead.
		/// </summary>
		private void NumericTextBoxY1_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				// If the setting is missing or is not an IntSetting, the as cast gives null,
				// Validate throws, and the catch resets the box. e.Cancel stays false then, so
				// focus can leave.
				IntSetting setting = connection.Parameters.Find("LOG_Y1", false) as IntSetting;
				string text = numericTextBoxY1.Text;
				if (!string.IsNullOrEmpty(setting.Validate(text)) || numericTextBoxY1.Text == "")
				{
					e.Cancel = true;
					MessageBox.Show("Please enter an integer between " + setting.GetMin() + " and " + setting.GetMax() + ".");
					numericTextBoxY1.Text = "0";
					numericTextBoxY1.SelectAll();
				}
			}
			catch
			{
				numericTextBoxY1.SetValue(0L);
			}
		}

		/// <summary>
		/// Same rule as Y1. If the setting cannot be read, the box falls back to the last Y index,
		/// FrameCount - 1.
		/// </summary>
		private void NumericTextBoxYN_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				IntSetting setting = connection.Parameters.Find("LOG_YN", false) as IntSetting;
				string text = numericTextBoxYN.Text;
				if (!string.IsNullOrEmpty(setting.Validate(text)) || numericTextBoxYN.Text == "")
				{
					e.Cancel = true;
					MessageBox.Show("Please enter an integer between " + setting.GetMin() + " and " + setting.GetMax() + ".");
					numericTextBoxYN.Text = "0";
					numericTextBoxYN.SelectAll();
				}
			}
			catch
			{
				numericTextBoxYN.SetValue(connection.FrameCount - 1);
			}
		}

		private void NumericTextBoxX1_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				IntSetting setting = connection.Parameters.Find("LOG_X1", false) as IntSetting;
				string text = numericTextBoxX1.Text;
				if (!string.IsNullOrEmpty(setting.Validate(text)) || numericTextBoxX1.Text == "")
				{
					e.Cancel = true;
					MessageBox.Show("Please enter an integer between " + setting.GetMin() + " and " + setting.GetMax() + ".");
					numericTextBoxX1.Text = "0";
					numericTextBoxX1.SelectAll();
				}
			}
			catch
			{
				numericTextBoxX1.SetValue(0L);
			}
		}

		/// <summary>
		/// Same rule as Y1. If the setting cannot be read, the box falls back to the last X index,
		/// BytePerFrame - 1.
		/// </summary>
		private void NumericTextBoxXN_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				IntSetting setting = connection.Parameters.Find("LOG_XN", false) as IntSetting;
				string text = numericTextBoxXN.Text;
				if (!string.IsNullOrEmpty(setting.Validate(text)) || numericTextBoxXN.Text == "")
				{
					e.Cancel = true;
					MessageBox.Show("Please enter an integer between " + setting.GetMin() + " and " + setting.GetMax() + ".");
					numericTextBoxXN.Text = "0";
					numericTextBoxXN.SelectAll();
				}
			}
			catch
			{
				numericTextBoxXN.SetValue(connection.BytePerFrame - 1);
			}
		}

		/// <summary>
		/// Acts only on Return with a live connection. It reuses the Validating handler with a
		/// fresh CancelEventArgs, so a rejected value is never written. The raw box text, not a
		/// parsed number, is what gets passed to SetRegister.
		/// </summary>
		private void NumericTextBoxY1_KeyDown(object sender, KeyEventArgs e)
		{
			if (!connection.ChipProperty.IsLive() || e.KeyCode != Keys.Return)
			{
				return;
			}
			CancelEventArgs cancelEventArgs = new CancelEventArgs();
			NumericTextBoxY1_Validating(sender, cancelEventArgs);
			if (cancelEventArgs.Cancel)
			{
				return;
			}
			try
			{
				// The change event is raised before connection.WriteParameters(false, false), so its listeners
				// run before that call.
				connection.Parameters.SetRegister("LOG_Y1", numericTextBoxY1.Text, out var _);
				AppEvents.ConfigChanged(this, new ConfigChangedArgs(connection));
				connection.WriteParameters(false, false);
			}
			catch
			{
				throw;
			}
		}

		private void NumericTextBoxYN_KeyDown(object sender, KeyEventArgs e)
		{
			if (!connection.ChipProperty.IsLive() || e.KeyCode != Keys.Return)
			{
				return;
			}
			CancelEventArgs cancelEventArgs = new CancelEventArgs();
			NumericTextBoxYN_Validating(sender, cancelEventArgs);
			if (cancelEventArgs.Cancel)
			{
				return;
			}
			try
			{
				// Same order as Y1: the register is updated, ConfigChanged is raised, then the
				// parameters are written.
				connection.Parameters.SetRegister("LOG_YN", numericTextBoxYN.Text, out var _);
				AppEvents.ConfigChanged(this, new ConfigChangedArgs(connection));
				connection.WriteParameters(false, false);
			}
			catch
			{
				throw;
			}
		}

		private void NumericTextBoxX1_KeyDown(object sender, KeyEventArgs e)
		{
			if (!connection.ChipProperty.IsLive() || e.KeyCode != Keys.Return)
			{
				return;
			}
			CancelEventArgs cancelEventArgs = new CancelEventArgs();
			NumericTextBoxX1_Validating(sender, cancelEventArgs);
			if (cancelEventArgs.Cancel)
			{
				return;
			}
			try
			{
				connection.Parameters.SetRegister("LOG_X1", numericTextBoxX1.Text, out var _);
				AppEvents.ConfigChanged(this, new ConfigChangedArgs(connection));
				connection.WriteParameters(false, false);
			}
			catch
			{
				throw;
			}
		}

		private void NumericTextBoxXN_KeyDown(object sender, KeyEventArgs e)
		{
			if (!connection.ChipProperty.IsLive() || e.KeyCode != Keys.Return)
			{
				return;
			}
			CancelEventArgs cancelEventArgs = new CancelEventArgs();
			NumericTextBoxXN_Validating(sender, cancelEventArgs);
			if (cancelEventArgs.Cancel)
			{
				return;
			}
			try
			{
				connection.Parameters.SetRegister("LOG_XN", numericTextBoxXN.Text, out var _);
				AppEvents.ConfigChanged(this, new ConfigChangedArgs(connection));
				connection.WriteParameters(false, false);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Uses the same fallback as UpdateRangeTextBoxes, so the draw window and the four boxes
		/// show the same range after a read failure. Both run on device-state and config changes.
		/// </summary>
		public void UpdateDrawWindowRange()
		{
			try
			{
				glDrawWindow.SetX1(connection.GetRxStart());
				glDrawWindow.SetXN(connection.GetRxEnd());
				glDrawWindow.SetY1(connection.GetTxStart());
				glDrawWindow.SetYN(connection.GetTxEnd());
			}
			catch
			{
				glDrawWindow.SetX1(0);
				glDrawWindow.SetXN(connection.BytePerFrame - 1);
				glDrawWindow.SetY1(0);
				glDrawWindow.SetYN(connection.FrameCount - 1);
			}
		}

		/// <summary>
		/// Reads bit 0x20 of DBG_CFG: 0x33 &amp; 0x20 = 0x20 sets the flag and the button reads
		/// "Disable Tip-on", while 0x13 clears it. If the connection is not live, the flag and text
		/// are left unchanged.
		/// </summary>
		public void UpdateTipOnState()
		{
			if (!connection.ChipProperty.IsLive())
			{
				return;
			}
			if ((connection.Parameters.FindRegister("DBG_CFG", false).GetValue() & 0x20) == 0L)
			{
				tipOnEnabled = false;
			}
			else
			{
				tipOnEnabled = true;
			}
			buttonSetTipOn.Text = (tipOnEnabled ? "Disable Tip-on" : "Enable Tip-on");
		}

		/// <summary>
		/// The constructor's three report handlers are removed before reportForm is disposed,
		/// because AppEvents outlives this page and would otherwise keep calling into the disposed
		/// form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing)
			{
				AppEvents.SensorReport -= reportForm.OnTouchReport;
				AppEvents.PenSensorReport -= reportForm.OnPenReport;
				AppEvents.RegionSensorReport -= reportForm.OnRegionReport;
				reportForm.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a two-row table. The top row is a fixed 160 px high and holds the four group
		/// boxes at absolute positions; the bottom row gives the draw window the remaining height.
		/// All control event handlers are wired here, and the range boxes start at 0.
		/// </summary>
		private void InitializeComponent()
		{
			tableLayoutPanelPageDevice = new TableLayoutPanel();
			panelDeviceUpper = new Panel();
			groupBoxTPAdjustment = new GroupBox();
			buttonPanelShift = new Button();
			groupBoxTouchWindow = new GroupBox();
			buttonFullScreenDrawing = new Button();
			buttonClearPaint = new Button();
			checkBoxGridBackground = new CheckBox();
			checkBoxPaintMode = new CheckBox();
			groupBoxXY = new GroupBox();
			numericTextBoxY1 = new NumericTextBox();
			buttonRotateLeft = new Button();
			buttonRotateRight = new Button();
			buttonFlipVertical = new Button();
			buttonFlipHorizontal = new Button();
			labelXN = new Label();
			labelYN = new Label();
			labelX1 = new Label();
			labelY1 = new Label();
			numericTextBoxYN = new NumericTextBox();
			numericTextBoxXN = new NumericTextBox();
			numericTextBoxX1 = new NumericTextBox();
			groupBoxSignalReport = new GroupBox();
			buttonSetTipOn = new Button();
			buttonDumpReportToFile = new Button();
			buttonShowReportWindow = new Button();
			glDrawWindow = new DrawWindow();
			tableLayoutPanelPageDevice.SuspendLayout();
			panelDeviceUpper.SuspendLayout();
			groupBoxTPAdjustment.SuspendLayout();
			groupBoxTouchWindow.SuspendLayout();
			groupBoxXY.SuspendLayout();
			groupBoxSignalReport.SuspendLayout();
			SuspendLayout();
			tableLayoutPanelPageDevice.ColumnCount = 1;
			tableLayoutPanelPageDevice.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tableLayoutPanelPageDevice.Controls.Add(panelDeviceUpper, 0, 0);
			tableLayoutPanelPageDevice.Controls.Add(glDrawWindow, 0, 1);
			tableLayoutPanelPageDevice.Dock = DockStyle.Fill;
			tableLayoutPanelPageDevice.Location = new Point(0, 0);
			tableLayoutPanelPageDevice.Name = "tableLayoutPanelPageDevice";
			tableLayoutPanelPageDevice.RowCount = 2;
			tableLayoutPanelPageDevice.RowStyles.Add(new RowStyle(SizeType.Absolute, 160f));
			tableLayoutPanelPageDevice.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tableLayoutPanelPageDevice.Size = new Size(748, 418);
			tableLayoutPanelPageDevice.TabIndex = 0;
			panelDeviceUpper.Controls.Add(groupBoxTPAdjustment);
			panelDeviceUpper.Controls.Add(groupBoxTouchWindow);
			panelDeviceUpper.Controls.Add(groupBoxXY);
			panelDeviceUpper.Controls.Add(groupBoxSignalReport);
			panelDeviceUpper.Dock = DockStyle.Fill;
			panelDeviceUpper.Location = new Point(3, 3);
			panelDeviceUpper.Name = "panelDeviceUpper";
			panelDeviceUpper.Size = new Size(742, 154);
			panelDeviceUpper.TabIndex = 1;
			groupBoxTPAdjustment.Controls.Add(buttonPanelShift);
			groupBoxTPAdjustment.Location = new Point(643, -1);
			groupBoxTPAdjustment.Name = "groupBoxTPAdjustment";
			groupBoxTPAdjustment.Size = new Size(91, 155);
			groupBoxTPAdjustment.TabIndex = 8;
			groupBoxTPAdjustment.TabStop = false;
			groupBoxTPAdjustment.Text = "TP Adjustment";
			buttonPanelShift.Location = new Point(6, 21);
			buttonPanelShift.Name = "button_PanelShift";
			buttonPanelShift.Size = new Size(79, 25);
			buttonPanelShift.TabIndex = 0;
			buttonPanelShift.Text = "Panel Shift";
			buttonPanelShift.UseVisualStyleBackColor = true;
			buttonPanelShift.Click += ButtonPanelShift_Click;
			groupBoxTouchWindow.Controls.Add(buttonFullScreenDrawing);
			groupBoxTouchWindow.Controls.Add(buttonClearPaint);
			groupBoxTouchWindow.Controls.Add(checkBoxGridBackground);
			groupBoxTouchWindow.Controls.Add(checkBoxPaintMode);
			groupBoxTouchWindow.Location = new Point(228, 0);
			groupBoxTouchWindow.Name = "groupBoxTouchWindow";
			groupBoxTouchWindow.Size = new Size(113, 154);
			groupBoxTouchWindow.TabIndex = 7;
			groupBoxTouchWindow.TabStop = false;
			groupBoxTouchWindow.Text = "Touch Window";
			buttonFullScreenDrawing.Location = new Point(7, 101);
			buttonFullScreenDrawing.Name = "buttonFullScreenDrawing";
			buttonFullScreenDrawing.Size = new Size(100, 23);
			buttonFullScreenDrawing.TabIndex = 3;
			buttonFullScreenDrawing.Text = "Full Screen";
			buttonFullScreenDrawing.UseVisualStyleBackColor = true;
			buttonFullScreenDrawing.Click += ButtonFullScreenDrawing_Click;
			buttonClearPaint.Location = new Point(7, 72);
			buttonClearPaint.Name = "buttonClearPaint";
			buttonClearPaint.Size = new Size(100, 23);
			buttonClearPaint.TabIndex = 2;
			buttonClearPaint.Text = "Clear Paint";
			buttonClearPaint.UseVisualStyleBackColor = true;
			buttonClearPaint.Click += ButtonClearPaint_Click;
			checkBoxGridBackground.AutoSize = true;
			checkBoxGridBackground.Location = new Point(6, 46);
			checkBoxGridBackground.Name = "checkBoxGridBackground";
			checkBoxGridBackground.Size = new Size(106, 17);
			checkBoxGridBackground.TabIndex = 1;
			checkBoxGridBackground.Text = "Grid Background";
			checkBoxGridBackground.UseVisualStyleBackColor = true;
			checkBoxGridBackground.CheckedChanged += CheckBoxGridBackground_CheckedChanged;
			checkBoxPaintMode.AutoSize = true;
			checkBoxPaintMode.Location = new Point(6, 20);
			checkBoxPaintMode.Name = "checkBoxPaintMode";
			checkBoxPaintMode.Size = new Size(80, 17);
			checkBoxPaintMode.TabIndex = 0;
			checkBoxPaintMode.Text = "Paint Mode";
			checkBoxPaintMode.UseVisualStyleBackColor = true;
			checkBoxPaintMode.CheckedChanged += CheckBoxPaintMode_CheckedChanged;
			groupBoxXY.Controls.Add(numericTextBoxY1);
			groupBoxXY.Controls.Add(buttonRotateLeft);
			groupBoxXY.Controls.Add(buttonRotateRight);
			groupBoxXY.Controls.Add(buttonFlipVertical);
			groupBoxXY.Controls.Add(buttonFlipHorizontal);
			groupBoxXY.Controls.Add(labelXN);
			groupBoxXY.Controls.Add(labelYN);
			groupBoxXY.Controls.Add(labelX1);
			groupBoxXY.Controls.Add(labelY1);
			groupBoxXY.Controls.Add(numericTextBoxYN);
			groupBoxXY.Controls.Add(numericTextBoxXN);
			groupBoxXY.Controls.Add(numericTextBoxX1);
			groupBoxXY.Location = new Point(347, 0);
			groupBoxXY.Name = "groupBoxXY";
			groupBoxXY.Size = new Size(162, 154);
			groupBoxXY.TabIndex = 6;
			groupBoxXY.TabStop = false;
			groupBoxXY.Text = "X/Y";
			numericTextBoxY1.a(NumericTextBox.NumericMode.a);
			numericTextBoxY1.B(true);
			numericTextBoxY1.Font = new Font("Microsoft Sans Serif", 8.25f);
			numericTextBoxY1.A(NumericTextBox.NumericMode.b);
			numericTextBoxY1.A(true);
			numericTextBoxY1.SetLimited(false);
			numericTextBoxY1.Location = new Point(127, 25);
			numericTextBoxY1.Name = "numericTextBoxY1";
			numericTextBoxY1.Size = new Size(29, 20);
			numericTextBoxY1.TabIndex = 3;
			numericTextBoxY1.Text = "0";
			numericTextBoxY1.SetValue(0L);
			numericTextBoxY1.KeyDown += NumericTextBoxY1_KeyDown;
			numericTextBoxY1.Validating += NumericTextBoxY1_Validating;
			buttonRotateLeft.Location = new Point(6, 116);
			buttonRotateLeft.Name = "buttonRotateLeft";
			buttonRotateLeft.Size = new Size(92, 22);
			buttonRotateLeft.TabIndex = 2;
			buttonRotateLeft.Text = "Rotate Left";
			buttonRotateLeft.UseVisualStyleBackColor = true;
			buttonRotateLeft.Click += ButtonRotateLeft_Click;
			buttonRotateRight.Location = new Point(6, 85);
			buttonRotateRight.Name = "buttonRotateRight";
			buttonRotateRight.Size = new Size(92, 22);
			buttonRotateRight.TabIndex = 2;
			buttonRotateRight.Text = "Rotate Right";
			buttonRotateRight.UseVisualStyleBackColor = true;
			buttonRotateRight.Click += ButtonRotateRight_Click;
			buttonFlipVertical.Location = new Point(6, 54);
			buttonFlipVertical.Name = "buttonFlipVertical";
			buttonFlipVertical.Size = new Size(92, 22);
			buttonFlipVertical.TabIndex = 2;
			buttonFlipVertical.Text = "Flip Vertical";
			buttonFlipVertical.UseVisualStyleBackColor = true;
			buttonFlipVertical.Click += ButtonFlipVertical_Click;
			buttonFlipHorizontal.Location = new Point(6, 23);
			buttonFlipHorizontal.Name = "buttonFlipHorizontal";
			buttonFlipHorizontal.Size = new Size(92, 22);
			buttonFlipHorizontal.TabIndex = 2;
			buttonFlipHorizontal.Text = "Flip Horizonal";
			buttonFlipHorizontal.UseVisualStyleBackColor = true;
			buttonFlipHorizontal.Click += ButtonFlipHorizontal_Click;
			labelXN.AutoSize = true;
			labelXN.Location = new Point(101, 121);
			labelXN.Name = "labelXN";
			labelXN.Size = new Size(22, 13);
			labelXN.TabIndex = 1;
			labelXN.Text = "XN";
			labelYN.AutoSize = true;
			labelYN.Location = new Point(101, 59);
			labelYN.Name = "labelYN";
			labelYN.Size = new Size(22, 13);
			labelYN.TabIndex = 1;
			labelYN.Text = "YN";
			labelX1.AutoSize = true;
			labelX1.Location = new Point(103, 90);
			labelX1.Name = "labelX1";
			labelX1.Size = new Size(20, 13);
			labelX1.TabIndex = 1;
			labelX1.Text = "X1";
			labelY1.AutoSize = true;
			labelY1.Location = new Point(103, 28);
			labelY1.Name = "labelY1";
			labelY1.Size = new Size(20, 13);
			labelY1.TabIndex = 1;
			labelY1.Text = "Y1";
			numericTextBoxYN.a(NumericTextBox.NumericMode.a);
			numericTextBoxYN.B(true);
			numericTextBoxYN.Font = new Font("Microsoft Sans Serif", 8.25f);
			numericTextBoxYN.A(NumericTextBox.NumericMode.b);
			numericTextBoxYN.A(true);
			numericTextBoxYN.SetLimited(false);
			numericTextBoxYN.Location = new Point(127, 56);
			numericTextBoxYN.Name = "numericTextBoxYN";
			numericTextBoxYN.Size = new Size(29, 20);
			numericTextBoxYN.TabIndex = 0;
			numericTextBoxYN.Text = "0";
			numericTextBoxYN.SetValue(0L);
			numericTextBoxYN.KeyDown += NumericTextBoxYN_KeyDown;
			numericTextBoxYN.Validating += NumericTextBoxYN_Validating;
			numericTextBoxXN.a(NumericTextBox.NumericMode.a);
			numericTextBoxXN.B(true);
			numericTextBoxXN.Font = new Font("Microsoft Sans Serif", 8.25f);
			numericTextBoxXN.A(NumericTextBox.NumericMode.b);
			numericTextBoxXN.A(true);
			numericTextBoxXN.SetLimited(false);
			numericTextBoxXN.Location = new Point(127, 118);
			numericTextBoxXN.Name = "numericTextBoxXN";
			numericTextBoxXN.Size = new Size(29, 20);
			numericTextBoxXN.TabIndex = 0;
			numericTextBoxXN.Text = "0";
			numericTextBoxXN.SetValue(0L);
			numericTextBoxXN.KeyDown += NumericTextBoxXN_KeyDown;
			numericTextBoxXN.Validating += NumericTextBoxXN_Validating;
			numericTextBoxX1.a(NumericTextBox.NumericMode.a);
			numericTextBoxX1.B(true);
			numericTextBoxX1.Font = new Font("Microsoft Sans Serif", 8.25f);
			numericTextBoxX1.A(NumericTextBox.NumericMode.b);
			numericTextBoxX1.A(true);
			numericTextBoxX1.SetLimited(false);
			numericTextBoxX1.Location = new Point(127, 87);
			numericTextBoxX1.Name = "numericTextBoxX1";
			numericTextBoxX1.Size = new Size(29, 20);
			numericTextBoxX1.TabIndex = 0;
			numericTextBoxX1.Text = "0";
			numericTextBoxX1.SetValue(0L);
			numericTextBoxX1.KeyDown += NumericTextBoxX1_KeyDown;
			numericTextBoxX1.Validating += NumericTextBoxX1_Validating;
			groupBoxSignalReport.Controls.Add(buttonSetTipOn);
			groupBoxSignalReport.Controls.Add(buttonDumpReportToFile);
			groupBoxSignalReport.Controls.Add(buttonShowReportWindow);
			groupBoxSignalReport.Location = new Point(515, 0);
			groupBoxSignalReport.Name = "groupBoxSignalReport";
			groupBoxSignalReport.Size = new Size(122, 154);
			groupBoxSignalReport.TabIndex = 5;
			groupBoxSignalReport.TabStop = false;
			groupBoxSignalReport.Text = "Input Report";
			buttonSetTipOn.Location = new Point(6, 83);
			buttonSetTipOn.Name = "buttonSetTipOn";
			buttonSetTipOn.Size = new Size(108, 26);
			buttonSetTipOn.TabIndex = 6;
			buttonSetTipOn.Text = "Disable Tip-on";
			buttonSetTipOn.UseVisualStyleBackColor = true;
			buttonSetTipOn.Click += ButtonSetTipOn_Click;
			buttonDumpReportToFile.Location = new Point(6, 51);
			buttonDumpReportToFile.Name = "buttonDumpReportToFile";
			buttonDumpReportToFile.Size = new Size(108, 26);
			buttonDumpReportToFile.TabIndex = 5;
			buttonDumpReportToFile.Text = "Dump to File...";
			buttonDumpReportToFile.UseVisualStyleBackColor = true;
			buttonDumpReportToFile.Click += ButtonDumpReportToFile_Click;
			buttonShowReportWindow.Location = new Point(6, 20);
			buttonShowReportWindow.Name = "buttonShowReportWindow";
			buttonShowReportWindow.Size = new Size(108, 26);
			buttonShowReportWindow.TabIndex = 4;
			buttonShowReportWindow.Text = "Show Reports...";
			buttonShowReportWindow.UseVisualStyleBackColor = true;
			buttonShowReportWindow.Click += ButtonShowReportWindow_Click;
			glDrawWindow.BackColor = Color.Black;
			glDrawWindow.Dock = DockStyle.Fill;
			glDrawWindow.SetGridBackground(false);
			glDrawWindow.Location = new Point(3, 163);
			glDrawWindow.Name = "glDrawWindow";
			glDrawWindow.SetPaintMode(false);
			glDrawWindow.Size = new Size(742, 252);
			glDrawWindow.TabIndex = 2;
			glDrawWindow.VSync = false;
			glDrawWindow.SetX1(0);
			glDrawWindow.SetXN(0);
			glDrawWindow.SetY1(0);
			glDrawWindow.SetYN(0);
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tableLayoutPanelPageDevice);
			Name = "UserControlDevice";
			Size = new Size(748, 418);
			tableLayoutPanelPageDevice.ResumeLayout(false);
			panelDeviceUpper.ResumeLayout(false);
			groupBoxTPAdjustment.ResumeLayout(false);
			groupBoxTouchWindow.ResumeLayout(false);
			groupBoxTouchWindow.PerformLayout();
			groupBoxXY.ResumeLayout(false);
			groupBoxXY.PerformLayout();
			groupBoxSignalReport.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
