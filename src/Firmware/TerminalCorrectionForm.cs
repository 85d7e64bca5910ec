/*
 * Shows a tabbed settings window that reads touch-controller registers from a connected device
 * into its controls when the form loads, and writes them back when a Set button is pressed. Each
 * Load method fills one tab from the device's parameter registers. Each Set handler turns the
 * controls back into register strings through Parameters.SetRegister and applies them with
 * WriteParameters(false, false). The store button instead calls WriteParameters(true, false) and
 * then resets the device. All handlers share the device field, which the device-changed event
 * replaces and which also enables or disables every tab; two auto-detect buttons open modal
 * dialogs that log to a result sink and are timed with a shared stopwatch.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
namespace Firmware
{
	using Measurements;
	using A;
	using ActivePen.CorrectionEditor;
	using ActivePneAcquisition;
	using App.Calibration2;
	using Data2;
	using c;
		
/// <summary>
/// Load must run before the threshold Set button is used, because only the Load handler creates
/// thresholdInterval. Register reads throughout cast the GetRegister result to RegisterValue and
/// convert it to an unsigned integer.
/// </summary>
class TerminalCorrectionForm:Form, DeviceCommandBase
{
  #region Field

  /// <summary>
  /// Connection whose parameter registers every handler reads and writes. When it is null, each Set
  /// handler shows the device-lost message instead of touching registers. OnDeviceStatusChanged
  /// replaces it.
  /// </summary>
  private DeviceConnection device = null;
  /// <summary>
  /// Shared by both auto-detect handlers. Each handler restarts it before its dialog and stops it
  /// in finally, so the logged time covers one run.
  /// </summary>
  private Stopwatch stopwatch;
  /// <summary>
  /// Suggested threshold range shown under the fine-tune box and checked before a threshold is
  /// written; it is assigned only in the Load handler.
  /// </summary>
  private ThresholdInterval thresholdInterval;
  /// <summary>
  /// Last value read from the THRESHOLD register, or 0xFFFF when none has been read; it is mirrored
  /// into the threshold text box.
  /// </summary>
  private uint threshold;

  private IContainer components = null;
  private TabControl tabControlAdvancedSettingMain;
  private TabPage tabPageThresholdAdjustment;
  private TabPage tabPagePanelShift;
  private Button buttonThresholdAdjustmentAutoDetect;
  private Button buttonPanelShiftAutoDetect;
  private TableLayoutPanel tableLayoutPanelAdvancedSettingMain;
  private Panel panelStoreParameter;
  private Button buttonStoreParameter;
  private ErrorProvider errorProvider;
  private RadioButton radioButtonPanelWithoutConnectingDisplay;
  private RadioButton radioButtonPanelWithConnectingDisplay;
  private GroupBox groupBoxThresholdAdjustmentTouchThreshold;
  private TabPage tabPageEdgeCompensation;
  private GroupBox groupBoxEdgeCompsensation;
  private Button buttonEdgeCompensationSet;
  private Label labelEdgeCompensationRightOutbound;
  private Label labelEdgeCompensationRightInbound;
  private TrackBar trackBarEdgeCompensationRight;
  private Label labelEdgeCompensationRight;
  private Label labelEdgeCompensationBottomOutbound;
  private Label labelEdgeCompensationBottomInbound;
  private TrackBar trackBarEdgeCompensationBottom;
  private Label labelEdgeCompensationBottom;
  private Label labelEdgeCompensationLeftOutbound;
  private Label labelEdgeCompensationLeftInbound;
  private TrackBar trackBarEdgeCompensationLeft;
  private Label labelEdgeCompensationLeft;
  private Label labelEdgeCompensationTopOutbound;
  private Label labelEdgeCompensationTopInbound;
  private TrackBar trackBarEdgeCompensationTop;
  private Label labelEdgeCompensationTop;
  private GroupBox groupBoxThresholdAdjustmentFineTune;
  private Button buttonThresholdAdjustmentTouchSensitivitySet;
  private Label labelThresholdAdjustmentTouchSensitivity;
  private RadioButton radioButtonThresholdAdjustmentWithFixedSpots;
  private RadioButton radioButtonThresholdAdjustmentAlongTheBorder;
  private NumericUpDown numericUpDownThresholdAdjustmentSignalPercentage;
  private Label labelThresholdAdjustmentSignalPercentage;
  private TabPage tabPageModeSelection;
  private Button buttonModeSelectionSet;
  private ComboBox comboBoxModeSelection;
  private Label labelModeSelectionMode;
  private Label labelThresholdAdjustmentSuggestedIntervalValue;
  private Label labelThresholdAdjustmentSuggestedInterval;
  private TextBox textBoxThresholdAdjustmentValue;
  private TabPage tabPageReportRate;
  private GroupBox groupBoxReportRateManuallySet;
  private Button buttonReportRateSet;
  private Label labelHz;
  private Label labelReportRate;
  private Label labelReportRateSuggestedIntervalValue;
  private Label labelReportRateSuggestedInterval;
  private NumericTextBox ntb2ReportRateValue;
  private TabPage tabPageDrawingPerformance;
  private GroupBox groupBoxAlgorithmSelection;
  private RadioButton radioButtonPredictiveAlgorithm;
  private RadioButton radioButtonStandardAlgorithm;
  private GroupBox groupBoxAlgorithmAdjustment;
  private Label labelTrackingPerformance;
  private Label labelSmoothingPerformance;
  private TrackBar trackBarAlgorithmAdjustment;
  private TouchPanel touchPanel;
  private Button buttonDrawingPerformaceSet;
  private Label labelNotSet;
  private TextBox textBoxMessageWindow;

  #endregion

  /// <summary>
  /// InitializeComponent must run first because ApplyLocalizedText writes into the controls it
  /// creates. The connection is only stored here and registers are read in the Load handler, so a
  /// null connection is accepted and later surfaces as device-lost messages.
  /// </summary>
  public TerminalCorrectionForm(DeviceConnection connection):base()
  {
    InitializeComponent();
    
    this.Icon = IconProvider.GetIcon();

    this.ApplyLocalizedText();

    this.device = connection;
    this.stopwatch = new Stopwatch();
		
  }
  #region Event Handler

  /// <summary>
  /// Runs on each device-changed event. The stored device is always replaced, even on disconnect,
  /// and every tab page is enabled or disabled to match. This is also how pages disabled by the
  /// store button become usable again once the device reports connected.
  /// </summary>
  public void OnDeviceStatusChanged(object sender, CalibrationEventArgs args)
  {
    this.device = args.GetDevice();
    

    if (args.IsConnected() == true)
    {
      foreach (object page in this.tabControlAdvancedSettingMain.TabPages)
      {
        ((TabPage) page).Enabled = true;
      }
    }
    else
    {

      foreach (object page in this.tabControlAdvancedSettingMain.TabPages)
      {
        ((TabPage) page).Enabled = false;
      }
    }
  }

  /// <summary>
  /// Delegates are matched by target and method, so Unsubscribe removes the handler added here.
  /// Call the pair once each so the static event does not keep a reference to this form after it
  /// closes.
  /// </summary>
  public void Subscribe()
  {
    AppEvents.OnDeviceChanged += new EventHandler<CalibrationEventArgs>(OnDeviceStatusChanged);
  }

  public void Unsubscribe()
  {
    AppEvents.OnDeviceChanged -= new EventHandler<CalibrationEventArgs>(OnDeviceStatusChanged);
  }
  /// <summary>
  /// Opens the along-border or fixed-spot threshold dialog, passing the signal percentage (20 to
  /// 40, default 35, from the read-only spinner) and a new result sink. The finally block always
  /// logs the elapsed time, closes the sink and shows the done dialog. It then re-reads THRESHOLD
  /// through RefreshThreshold, so the text box reflects whatever the dialog wrote. These steps run
  /// even after an exception has been reported.
  /// </summary>
  private void buttonThresholdAdjustmentAutoDetect_Click(object sender, EventArgs e)
  {
    IResultSink sink = new IResultSink();

    sink.WriteLine("State : Threshold Adjustment");

    this.stopwatch.Restart();
    
    try
    {
      int percentage = Convert.ToInt32(this.numericUpDownThresholdAdjustmentSignalPercentage.Value);

      
      // Fixed spots is the designer default, so the along-border dialog runs only when its radio
      // button is checked.
      if (this.radioButtonThresholdAdjustmentAlongTheBorder.Checked == true)
      {
       
        using (AlongBorderThresholdDialog borderDialog = new AlongBorderThresholdDialog(this.device, sink, false, percentage, true, 100))
        {
          borderDialog.ShowDialog();
        }
      }
      else
      {

       
        using (FixedSpotsThresholdDialog spotsDialog = new FixedSpotsThresholdDialog(this.device, sink, false, percentage, true, 100))
        {
          spotsDialog.ShowDialog();
        }
      }
    }
    catch (Exception ex)
    {
      MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
    finally
    {
      if (sink != null)
      {
        this.stopwatch.Stop();
        
        long elapsed = this.stopwatch.ElapsedMilliseconds;
        sink.WriteLine("Elapsed Time : " + elapsed.ToString() + "ms");
        sink.Close();
        sink = null;
      }


      String tips = LocalizedStrings.GetString("msgOperationDoneTips");
      String done = LocalizedStrings.GetString("msgOperationDone");
      
      using (MessageDialog dialog = new MessageDialog(tips,done, 1000))
      {
        dialog.ShowDialog();
      }

      this.RefreshThreshold();
    }


  }

  
  

  /// <summary>
  /// Chooses between the panel-shift dialog when a display is connected and the orientation form
  /// when it is not. If neither radio button is checked, only an Unknown state is logged. Each
  /// child is subscribed to device events only while it is shown modally. As in the threshold
  /// handler, finally logs the elapsed time, closes the sink and shows the done dialog on every
  /// path, including after an error message.
  /// </summary>
  private void buttonPanelShiftAutoDetect_Click(object sender, EventArgs e)
  {
    IResultSink sink = new IResultSink();

    try
    {

      if (this.radioButtonPanelWithConnectingDisplay.Checked == true)
      {
        
        sink.WriteLine("State : Panel Shift");

        
        this.stopwatch.Restart();
        
        PanelShiftDialog.PanelShiftMode mode = PanelShiftDialog.PanelShiftMode.WithDisplay;

        

        using (PanelShiftDialog shiftDialog = new PanelShiftDialog(this.device, sink, false, mode))
        {
          shiftDialog.Subscribe();
          shiftDialog.ShowDialog();
          shiftDialog.Unsubscribe();
        }
      }
      else if (this.radioButtonPanelWithoutConnectingDisplay.Checked == true)
      {
        
        sink.WriteLine("State : Orientation");
        
        
        this.stopwatch.Restart();
        
        using (OrientationForm orientationForm = new OrientationForm(this.device, sink))
        {
          orientationForm.Subscribe();
          orientationForm.ShowDialog();
          orientationForm.Unsubscribe();
        }
      }
      else
      {
        
        sink.WriteLine("State : Unknown");

        
        // No dialog runs on this path, so the logged time is only the gap between restart and
        // stop.
        this.stopwatch.Restart();     
      }
    }
    catch (Exception ex)
    {
      MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
    finally
    {
      if (sink!= null)
      {        
        this.stopwatch.Stop();
        
        long elapsed = this.stopwatch.ElapsedMilliseconds;

        sink.WriteLine("Elapsed Time : " + elapsed.ToString() + "ms");
        sink.Close();
        sink = null;
      }
      String tips = LocalizedStrings.GetString("msgOperationDoneTips");
      String done = LocalizedStrings.GetString("msgOperationDone");      

      using (MessageDialog dialog = new MessageDialog(tips,done, 1000))
      {
        dialog.ShowDialog();
      }
    }
    
  }

  /// <summary>
  /// Sets threshold to 0xFFFF and creates the interval before LoadThreshold, because
  /// ShowSuggestedInterval and the threshold Set handler both read thresholdInterval. The loads
  /// then run in tab order. Only LoadEdgeCompensation reports a missing device; the others leave
  /// their controls at their defaults.
  /// </summary>
  private void TerminalCorrectionForm_Load(object sender, EventArgs e)
  {
    this.threshold = 0x0000ffff;
    this.thresholdInterval = new ThresholdInterval(-1);

    this.LoadThreshold();
    
    this.LoadEdgeCompensation();

    this.LoadModeSelection();

    this.LoadReportRate();

    this.LoadDrawingPerformance();
  }
  /// <summary>
  /// Writes with WriteParameters(true, false), unlike the (false, false) used by the Set handlers.
  /// It then disables every tab before resetting the device, and the tabs stay disabled until
  /// OnDeviceStatusChanged sees a connected device again. An exception from either the write or the
  /// reset shows the store-failed message; if it came from the reset, the tabs are already
  /// disabled.
  /// </summary>
  private void buttonStoreParameter_Click(object sender, EventArgs e)
  {
    if (this.device != null)
    {
      try
      {
        
        this.device.WriteParameters(true, false);
        

        String tips = LocalizedStrings.GetString("msgOperationDoneTips");
        String done = LocalizedStrings.GetString("msgOperationDone");
        
        using (MessageDialog dialog = new MessageDialog(tips,done, 1000))
        {
          dialog.ShowDialog();
        }
        foreach (Object page in this.tabControlAdvancedSettingMain.TabPages)
        {
          ((TabPage)page).Enabled = false;
        }

        this.device.Reset();
      }
      catch
      {
        string caption = LocalizedStrings.GetString("msgErrorCaptionStoreParameters");
        MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgStoreParametersFail"), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        
      }
    }
    else
    {
      string caption = LocalizedStrings.GetString("msgErrorCaptionDeviceLost");
      MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
  
    }
  }

  #endregion

  #region Method

  /// <summary>
  /// Reads THRESHOLD into the field and text box when a device exists. It then always refreshes the
  /// suggested-interval label, so the label is filled even with no device.
  /// </summary>
  private void LoadThreshold()
  {
    if (this.device != null)
    {
      this.threshold = Convert.ToUInt32((this.device.Parameters.GetRegister("Controller", "Detection", "THRESHOLD", false) as RegisterValue).GetValue());
      
      this.textBoxThresholdAdjustmentValue.Text = this.threshold.ToString();
    }

    this.ShowSuggestedInterval();
    
  }
  

  /// <summary>
  /// Converts one edge register into a slider position on a fixed 0 to 7 scale. Bits 8 to 15 must
  /// hold the 0x50 marker that the Set handler writes; otherwise the slider goes to the middle
  /// position 3. With the marker, the low byte is a level in steps of 16. For example, 0x5030 gives
  /// level 48, 48 / 16 = 3 and 7 - (3 - 1) = 5. The Set handler turns position 5 back into (7 - 5)
  /// * 16 + 16 = 48.
  /// </summary>
  private void SetEdgeTrackBar(TrackBar trackBar,uint value)
  {
    

    int marker;
    int level;
    
    trackBar.Minimum = 0;
    trackBar.Maximum = 7;
    
    trackBar.TickFrequency = 1;


    marker = Convert.ToInt32((value & 0x0000ff00) >> 8);
    level = Convert.ToInt32((value & 0x000000ff));
    


    // The result stays within 0 to 7 only for levels 0x10 through 0x8F, which covers the 0x10 to
    // 0x80 the Set handler produces.
    if (marker != 0x50)
    {
      trackBar.Value = 3;
    }
    else
    {
      trackBar.Value = trackBar.Maximum - ((level / 16) - 1);
    }
  }

  
  /// <summary>
  /// Maps each screen-edge slot to a register index. Slots are 0 left, 1 right, 2 top and 3 bottom,
  /// and entries 0 to 3 index X0, X1, Y0 and Y1 as LoadEdgeCompensation orders them. OUT_SWAP_XY
  /// exchanges the X and Y halves. The flips then exchange left and right (slots 0 and 1) or top
  /// and bottom (slots 2 and 3). With swap and the X flip, {0,1,2,3} becomes {2,3,0,1} and then
  /// {3,2,0,1}, so left uses Y1 and top uses X0. Only swaps are applied, so the result is always a
  /// permutation.
  /// </summary>
  private byte[] GetEdgeOrder()
  {
    if (this.device != null)
    {
      byte[] order = new byte[]{0x00,0x01,0x02,0x03};

      byte swap = 0x00;

      bool flipX = false;
      bool flipY = false;

      flipX = (this.device.Parameters.FindRegister("OUT_FLIP_X", true).GetValue() == 0) ? false : true;
      flipY = (this.device.Parameters.FindRegister("OUT_FLIP_Y", true).GetValue() == 0) ? false : true;
      
      
      if (this.device.Parameters.FindRegister("OUT_SWAP_XY", true).GetValue() != 0)
      { 
        swap = order[0x00];
        order[0x00] = order[0x02];
        order[0x02] = swap;

        swap = order[0x01];
        order[0x01] = order[0x03];
        order[0x03] = swap;

        if (flipX == true)
        {
          swap = order[0x00];
          order[0x00] = order[0x01];
          order[0x01] = swap;

        }

        if (flipY == true)
        {
          swap = order[0x02];
          order[0x02] = order[0x03];
          order[0x03] = swap;

        }
      }
      else
      {
        if (flipX == true)
        {
          byte swapX = order[0x00];
          order[0x00] = order[0x01];
          order[0x01] = swapX;
        }

        if (flipY == true)
        {
          byte swapY = order[0x02];
          order[0x02] = order[0x03];
          order[0x03] = swapY;
        }
      }

      return order;
    }

    // Returns null when there is no device; both callers check the device before calling.
    return null;
  }
  
  /// <summary>
  /// Reads the four edge registers as {X0, X1, Y0, Y1} and indexes them through GetEdgeOrder, so
  /// each slider shows the register that currently serves its screen edge.
  /// </summary>
  private void LoadEdgeCompensation()
  {
    

    if (this.device != null)
    {

      byte[] order = this.GetEdgeOrder();


      uint x0 = Convert.ToUInt32((this.device.Parameters.GetRegister("Controller", "Detection", "EDGE_PARAM_X0", false) as RegisterValue).GetValue());
      uint x1 = Convert.ToUInt32((this.device.Parameters.GetRegister("Controller", "Detection", "EDGE_PARAM_X1", false) as RegisterValue).GetValue());
      uint y0 = Convert.ToUInt32((this.device.Parameters.GetRegister("Controller", "Detection", "EDGE_PARAM_Y0", false) as RegisterValue).GetValue());
      uint y1 = Convert.ToUInt32((this.device.Parameters.GetRegister("Controller", "Detection", "EDGE_PARAM_Y1", false) as RegisterValue).GetValue());

      uint[] values = {x0, x1, y0, y1};

      this.SetEdgeTrackBar(this.trackBarEdgeCompensationTop,values[order[2]]);
      this.SetEdgeTrackBar(this.trackBarEdgeCompensationLeft,values[order[0]]);
      this.SetEdgeTrackBar(this.trackBarEdgeCompensationBottom,values[order[3]]);
      this.SetEdgeTrackBar(this.trackBarEdgeCompensationRight,values[order[1]]);
    }
    else
    {
      String caption = LocalizedStrings.GetString("msgErrorCaptionDeviceLost");
      MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

    }
  }

  /// <summary>
  /// Sets every visible caption from the localized string table. Captions shared by several
  /// controls, such as the Set buttons and the edge direction labels, reuse one key.
  /// </summary>
  private void ApplyLocalizedText()
  {
    this.tabPageThresholdAdjustment.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageThresholdAdjustmentName");

    this.tabPagePanelShift.Text = LocalizedStrings.GetString("formAdvancedSettingTabPagePanelShiftName");
    
    this.tabPageEdgeCompensation.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageEdgeCompensationName");
    
    this.tabPageModeSelection.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageModeSelection");
    this.tabPageReportRate.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageReportRateName");
    
    this.tabPageDrawingPerformance.Text = LocalizedStrings.GetString("formAdvancedSettingTabPageDrawingPerformanceName");

    this.groupBoxEdgeCompsensation.Text = LocalizedStrings.GetString("formAdvancedSettingGroupBoxEdgeCompensation");
    this.groupBoxThresholdAdjustmentTouchThreshold.Text = LocalizedStrings.GetString("formAdvancedSettingGroupBoxTouchThreshold");
    this.groupBoxThresholdAdjustmentFineTune.Text = LocalizedStrings.GetString("formAdvancedSettingGroupBoxTouchThresholdFineTune");
    this.groupBoxReportRateManuallySet.Text = LocalizedStrings.GetString("formAdvancedSettingGroupBoxManuallySet");
    this.groupBoxAlgorithmSelection.Text = LocalizedStrings.GetString("formAdvancedSettingGroupBoxAlgorithmSelection");
    this.groupBoxAlgorithmAdjustment.Text = LocalizedStrings.GetString("formAdvancedSettingGroupBoxAlgorithmAdjustment");


    this.buttonPanelShiftAutoDetect.Text = LocalizedStrings.GetString("formAdvancedSettingButtonAutoDetect");
    this.buttonThresholdAdjustmentAutoDetect.Text = LocalizedStrings.GetString("formAdvancedSettingButtonAutoDetect");
    this.buttonStoreParameter.Text = LocalizedStrings.GetString("formAdvancedSettingButtonSaveParametersToFlash");
    this.buttonEdgeCompensationSet.Text = LocalizedStrings.GetString("formAdvancedSettingButtonSet");
    this.buttonThresholdAdjustmentTouchSensitivitySet.Text = LocalizedStrings.GetString("formAdvancedSettingButtonSet");
    this.buttonModeSelectionSet.Text = LocalizedStrings.GetString("formAdvancedSettingButtonSet");
    this.buttonReportRateSet.Text = LocalizedStrings.GetString("formAdvancedSettingButtonSet");
    this.buttonDrawingPerformaceSet.Text = LocalizedStrings.GetString("formAdvancedSettingButtonSet");

    this.labelEdgeCompensationTop.Text = LocalizedStrings.GetString("formAdvancedSettingLabelEdgeCompensationTop");
    this.labelEdgeCompensationLeft.Text = LocalizedStrings.GetString("formAdvancedSettingLabelEdgeCompensationLeft");
    this.labelEdgeCompensationBottom.Text = LocalizedStrings.GetString("formAdvancedSettingLabelEdgeCompensationBottom");
    this.labelEdgeCompensationRight.Text = LocalizedStrings.GetString("formAdvancedSettingLabelEdgeCompensationRight");
    this.labelEdgeCompensationTopInbound.Text = LocalizedStrings.GetString("formAdvancedSettingLabelEdgeCompensationAwayFromEdge");
    this.labelEdgeCompensationTopOutbound.Text = LocalizedStrings.GetString("formAdvancedSettingLabelEdgeCompensationToEdge");
    this.labelEdgeCompensationLeftInbound.Text = LocalizedStrings.GetString("formAdvancedSettingLabelEdgeCompensationAwayFromEdge");
    this.labelEdgeCompensationLeftOutbound.Text = LocalizedStrings.GetString("formAdvancedSettingLabelEdgeCompensationToEdge");
    this.labelEdgeCompensationBottomInbound.Text = LocalizedStrings.GetString("formAdvancedSettingLabelEdgeCompensationAwayFromEdge");
    this.labelEdgeCompensationBottomOutbound.Text = LocalizedStrings.GetString("formAdvancedSettingLabelEdgeCompensationToEdge");
    this.labelEdgeCompensationRightInbound.Text = LocalizedStrings.GetString("formAdvancedSettingLabelEdgeCompensationAwayFromEdge");
    this.labelEdgeCompensationRightOutbound.Text = LocalizedStrings.GetString("formAdvancedSettingLabelEdgeCompensationToEdge");


    this.labelThresholdAdjustmentTouchSensitivity.Text = LocalizedStrings.GetString("formAdvancedSettingLabelTouchSensitivity");        
    this.labelThresholdAdjustmentSignalPercentage.Text = LocalizedStrings.GetString("formAdvancedSettingLabelSignalPercentage");
    this.labelThresholdAdjustmentSuggestedInterval.Text = LocalizedStrings.GetString("formAdvancedSettingLabelSuggestedInterval");
    this.labelModeSelectionMode.Text = LocalizedStrings.GetString("formAdvancedSettingLabelModeSelectionMode");
    this.labelReportRate.Text = LocalizedStrings.GetString("formAdvancedSettingLabelReportRate");
    this.labelReportRateSuggestedInterval.Text = LocalizedStrings.GetString("formAdvancedSettingLabelSuggestedInterval");
    this.labelSmoothingPerformance.Text = LocalizedStrings.GetString("formAdvancedSettingLabelSmoothingPerformance");
    this.labelTrackingPerformance.Text = LocalizedStrings.GetString("formAdvancedSettingLabelTrackingPerformance");
    this.labelNotSet.Text = LocalizedStrings.GetString("formAdvancedSettingLabelNotSet");
    
    this.radioButtonPanelWithConnectingDisplay.Text = LocalizedStrings.GetString("formAdvancedSettingRadioButtonPanelWithConnectingDisplayUnit");
    this.radioButtonPanelWithoutConnectingDisplay.Text = LocalizedStrings.GetString("formAdvancedSettingRadioButtonPanelWithoutConnectingDisplayUnit");
    this.radioButtonThresholdAdjustmentAlongTheBorder.Text = LocalizedStrings.GetString("formAdvancedSettingRadioButtonTouchThresholdAlongTheBorder");
    this.radioButtonThresholdAdjustmentWithFixedSpots.Text = LocalizedStrings.GetString("formAdvancedSettingRadioButtonTouchThresholdFixedSpots");
    this.radioButtonStandardAlgorithm.Text = LocalizedStrings.GetString("formAdvancedSettingRadioButtonStandardAlgorithm");
    this.radioButtonPredictiveAlgorithm.Text = LocalizedStrings.GetString("formAdvancedSettingRadioButtonPredictiveAlgorithm");
    this.textBoxMessageWindow.Text = LocalizedStrings.GetString("formAdvancedSettingSetFlashToolTip");



    
    // The designer's combo items are replaced by three localized entries. Their positions 0 to 2
    // are the mode indices that LoadModeSelection and the mode Set handler translate to and from
    // DBG_CFG bits. The Load handler may change the selection afterwards.
    this.comboBoxModeSelection.Items.Clear();
    for (int index = 1; index <= 3; index++)
    {
      String item = LocalizedStrings.GetString("formAdvancedSettingStringModeSelection"+index);
      this.comboBoxModeSelection.Items.Add(item);
    }
    this.comboBoxModeSelection.SelectedIndex = 0;

    
    
  }

  /// <summary>
  /// Reverses LoadEdgeCompensation. Each slider becomes 0x5000 plus a level of (Maximum - Value) *
  /// 16 + 16, so position 7 gives 0x5010 and position 0 gives 0x5080. The 0x50 marker is what
  /// SetEdgeTrackBar checks when reading the value back.
  /// </summary>
  private void buttonEdgeCompensationSet_Click(object sender, EventArgs e)
  {
    if (this.device != null)
    {
      bool result = false;

      String tips = null;
      String done = null;

      byte[] order = this.GetEdgeOrder();

      uint   marker = 0x0050;

      uint   leftLevel = Convert.ToUInt32((((Convert.ToInt32(this.trackBarEdgeCompensationLeft.Maximum - this.trackBarEdgeCompensationLeft.Value)*16)+16)));
      // marker << 8 is 0x5000; a left slider at position 5 gives level 48 and value 0x5030.
      uint   leftValue = Convert.ToUInt32(((marker << 8) +leftLevel));

      uint   rightLevel = Convert.ToUInt32((((Convert.ToInt32(this.trackBarEdgeCompensationRight.Maximum - this.trackBarEdgeCompensationRight.Value) * 16) + 16)));
      uint   rightValue = Convert.ToUInt32(((marker << 8) +rightLevel ));

      uint   topLevel = Convert.ToUInt32((((Convert.ToInt32(this.trackBarEdgeCompensationTop.Maximum - this.trackBarEdgeCompensationTop.Value) * 16) + 16)));
      uint   topValue = Convert.ToUInt32(((marker << 8) + topLevel));

      uint   bottomLevel = Convert.ToUInt32((((Convert.ToInt32(this.trackBarEdgeCompensationBottom.Maximum - this.trackBarEdgeCompensationBottom.Value) * 16) + 16)));
      uint   bottomValue = Convert.ToUInt32(((marker << 8) + bottomLevel));

      
      uint[] values = { leftValue, rightValue, topValue, bottomValue };

      // Inverts the edge order: indices[p] is the slot whose order entry equals p, so register p
      // receives that slot's value. With order {2,3,0,1}, X0 (p = 0) takes the top slider and Y0
      // (p = 2) takes the left one. Because order is a permutation, exactly four indices are
      // found.
      List<int> indices = new List<int>();
      for (int position = 0x00; position <= 0x03; position++)
      {
        for (int edge = 0x00; edge <= 0x03; edge++)
          if (order[edge] == position)
          {
            indices.Add(edge);
          }
      }
      // Each value is sent as a hex string of at least four digits, for example 0x5030.
      this.device.Parameters.SetRegister("Controller", "Detection", "EDGE_PARAM_X0", "0x" + values[indices[0]].ToString("X4"), out result);
      this.device.Parameters.SetRegister("Controller", "Detection", "EDGE_PARAM_X1", "0x" + values[indices[1]].ToString("X4"), out result);
      this.device.Parameters.SetRegister("Controller", "Detection", "EDGE_PARAM_Y0", "0x" + values[indices[2]].ToString("X4"), out result);
      this.device.Parameters.SetRegister("Controller", "Detection", "EDGE_PARAM_Y1", "0x" + values[indices[3]].ToString("X4"), out result);
      // Both edge threshold registers are cleared on every Set, whatever they held before.
      this.device.Parameters.SetRegister("Controller", "Detection", "EDGE_THRESH_X", "0x0000", out result);
      this.device.Parameters.SetRegister("Controller", "Detection", "EDGE_THRESH_Y", "0x0000", out result);

      this.device.WriteParameters(false, false);

      tips = LocalizedStrings.GetString("msgOperationDoneTips");
      done = LocalizedStrings.GetString("msgOperationDone");
      using (MessageDialog dialog = new MessageDialog(tips, done, 1000))
      {
        dialog.ShowDialog();
      }
    }
    else
    {
      String caption = LocalizedStrings.GetString("msgErrorCaptionDeviceLost");
      MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

    }
  }

  /// <summary>
  /// Unlike LoadThreshold, falls back to 0xFFFF (shown as 65535) when there is no device, and it
  /// leaves the interval label alone.
  /// </summary>
  private void RefreshThreshold()
  {
    if (this.device != null)
    {
      this.threshold = Convert.ToUInt32((this.device.Parameters.GetRegister("Controller", "Detection", "THRESHOLD", false) as RegisterValue).GetValue());
    }
    else
    {
      this.threshold = 0xffff;
    }

    this.textBoxThresholdAdjustmentValue.Text = this.threshold.ToString();
  }

  /// <summary>
  /// Formats the interval as lower ~ upper. The fixed 50 ~ 200 text appears only while
  /// thresholdInterval is null, which holds only before the Load handler has run.
  /// </summary>
  private void ShowSuggestedInterval()
  {
    if (this.thresholdInterval != null)
    {
      String interval = this.thresholdInterval.GetLower().ToString()+" ~ "+this.thresholdInterval.GetUpper().ToString();
      this.labelThresholdAdjustmentSuggestedIntervalValue.Text = interval;
    }
    else
    {
      String interval = "50 ~ 200";
      this.labelThresholdAdjustmentSuggestedIntervalValue.Text = interval;
    }
  }
  /// <summary>
  /// Parses the text box, marks it with the error provider on failure and clears the mark on
  /// success. A value outside the suggested interval needs a Yes to the warning; any other answer
  /// returns before any register is set. The write itself goes through WriteThreshold.
  /// </summary>
  private void buttonThresholdAdjustmentTouchSensitivitySet_Click(object sender,EventArgs e)
  {
    

    if (this.device!=null)
    {
      int value;
      String message;

      
      
      if(!this.TryParseInteger(this.textBoxThresholdAdjustmentValue.Text,out value))
      {
        message = LocalizedStrings.GetString("msgNotAnIntegerValue");
        this.errorProvider.SetError(this.textBoxThresholdAdjustmentValue,message);
        return ;
      }
      this.errorProvider.SetError(this.textBoxThresholdAdjustmentValue,String.Empty);
      
      
      if (this.thresholdInterval.Contains(value) == false)
      {
        String warning;
        String warningTitle;
        warning = LocalizedStrings.GetString("msgOutOfSuggestedIntervalWarning");
        warningTitle = LocalizedStrings.GetString("msgOutOfSuggestedIntervalWarningTitle");
        if (MessageBox.Show(warning, warningTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
        {
          return;
        }
      }

      WriteThreshold(this.device, value);
      
      String tips;
      String done;
      
      tips = LocalizedStrings.GetString("msgOperationDoneTips");
      done = LocalizedStrings.GetString("msgOperationDone");

      using (MessageDialog dialog = new MessageDialog(tips,done,1000))
      {
        dialog.ShowDialog();
      }
    }
    else
    {
      String caption = LocalizedStrings.GetString("msgErrorCaptionDeviceLost");
      MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

    }
  }
  
  /// <summary>
  /// Writes THRESHOLD and the registers derived from it and applies them (this window's Set and
  /// the threshold dialogs).
  /// </summary>
  internal static void WriteThreshold(DeviceConnection device, int value)
  {
      bool result;

      // Integer arithmetic truncates. Value 100 gives region 60, group 115 and noise 300, while
      // value 55 gives 33, 63 and 165.
      int regionThreshold = (value * 6) / 10;
      int groupThreshold = (value * 115) / 100;
      int noiseThreshold = (value * 3);
      
      device.Parameters.SetRegister("Controller", "Detection", "THRESHOLD", value.ToString(), out result);
      device.Parameters.SetRegister("Controller", "Region", "RG_THRESHOLD", regionThreshold.ToString(), out result);

      device.Parameters.SetRegister("FHopping", "FHopping", "Noise threshold", noiseThreshold.ToString(), out result);

      String groupPrefix = "Group";
      
      // The same group threshold goes to Group0 through Group3 under FHopping.
      for (int group = 0; group < 4; group++)
      {
        String groupName = groupPrefix + group.ToString();
        device.Parameters.SetRegister("FHopping", groupName, "Threshold", groupThreshold.ToString(), out result);
      }

      // All registers set above are applied together by this one call.
      device.WriteParameters(false, false);
  }

  /// <summary>
  /// Int32.TryParse uses current-culture integer rules. Null, empty or non-numeric text and values
  /// beyond the int range return false with value set to 0.
  /// </summary>
  private bool TryParseInteger(String text, out int value)
  {
    if (!Int32.TryParse(text, out value))
    {
      return false;
    }
    else
    {
      return true;
    }
  }

  /// <summary>
  /// Takes bits 12 and 13 of DBG_CFG as the mode. Values 0 and 1 map straight to combo indices, and
  /// both 2 and 3 show as index 2. For example, 0x3040 gives (0x3040 &amp; 0x3000) &gt;&gt; 12 = 3,
  /// shown as index 2. With no device, the first entry is selected.
  /// </summary>
  private void LoadModeSelection()
  {
    if (this.device != null)
    {
      uint config = Convert.ToUInt32((this.device.Parameters.GetRegister("SelsaTia System", "System", "DBG_CFG", false) as RegisterValue).GetValue());
      int mode = 0;
      mode = Convert.ToInt32((config & 0x3000) >> 12);
      if (mode == 3)
      {
        mode = 2;
      }
      this.comboBoxModeSelection.SelectedIndex = mode;
    }
    else
    {
      this.comboBoxModeSelection.SelectedIndex = 0;
      
    }
  }

  /// <summary>
  /// Clears bits 12 and 13 with the mask 0xFFFFCFFF, keeping every other DBG_CFG bit as read. It
  /// then inserts the selected index and writes the result back as hex.
  /// </summary>
  private void buttonModeSelectionSet_Click(object sender, EventArgs e)
  {
    if (this.device != null)
    {
      bool result;
      
      uint config = Convert.ToUInt32((this.device.Parameters.GetRegister("SelsaTia System", "System", "DBG_CFG", false) as RegisterValue).GetValue());
      config &= 0xffffcfff;
      
      int mode = this.comboBoxModeSelection.SelectedIndex;
      // Index 0 or 1 leaves 0x0000 or 0x1000 in the cleared field.
      config |= Convert.ToUInt32(mode << 12);

      // The combo index is written into bits 12–13 of DBG_CFG, but the third entry must be stored
      // as 3, not 2. LoadModeSelection reads a stored 3 back as index 2, so the two stay
      // consistent. For example, index 2 with config 0x0040 gives 0x2040, and adding 0x1000 makes
      // it 0x3040.
      if ( mode == 2 )
      {
          config = config + 4096;
      }

      this.device.Parameters.SetRegister("SelsaTia System", "System", "DBG_CFG", "0x"+config.ToString("X4"), out result);
      this.device.WriteParameters(false, false);
      
      String tips = LocalizedStrings.GetString("msgOperationDoneTips");
      String done = LocalizedStrings.GetString("msgOperationDone");
      
      using (MessageDialog dialog = new MessageDialog(tips,done, 1000))
      {
        dialog.ShowDialog();
      }
    }
    else
    {
      String caption = LocalizedStrings.GetString("msgErrorCaptionDeviceLost");
      MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
  }

  /// <summary>
  /// Writes the report rate and applies it (this window's Set and the one-shot run's Report Rate step).
  /// </summary>
  internal static void WriteReportRate(DeviceConnection device, String rate)
  {
      bool result;

      // TCOP_CONFIG is always set to the fixed 0x1050 and region bypass is turned off before rate
      // control is enabled. The rate text is passed on as given, with no parsing or range check
      // here.
      uint tcopConfig = 0x1050;
      device.Parameters.SetRegister("Touch Sensor", "TS", "TCOP_CONFIG", "0x" + tcopConfig.ToString("X4"), out result);

      device.Parameters.SetRegister("Controller", "Bypass", "REGION", "False", out result);


      device.Parameters.SetRegister("Power Saving", "Sensing Mode", "RATE_CTRL_ENABLE", "True", out result);
      device.Parameters.SetRegister("Power Saving", "Sensing Mode", "SENSE_SCAN_RATE_HI_HZ", rate, out result);

      device.WriteParameters(false, false);
  }

  /// <summary>
  /// Passes the rate box's text straight to WriteReportRate. The box's limits of 100 to 140 are set
  /// in InitializeComponent.
  /// </summary>
  private void buttonReportRateSet_Click(object sender,EventArgs e)
  {
    if (this.device != null)
    {
      String tips = null;
      String done = null;

      WriteReportRate(this.device, this.ntb2ReportRateValue.Text.ToString());

      tips = LocalizedStrings.GetString("msgOperationDoneTips");
      done = LocalizedStrings.GetString("msgOperationDone");

      using (MessageDialog dialog = new MessageDialog(tips, done, 1000))
      {
        dialog.ShowDialog();
      }

    }
    else
    {
      String caption = LocalizedStrings.GetString("msgErrorCaptionDeviceLost");
      MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
    }
  }
  /// <summary>
  /// Shows SENSE_SCAN_RATE_HI_HZ in decimal; with no device the box keeps its designer value.
  /// </summary>
  private void LoadReportRate()
  {
    if (this.device != null)
    {
      uint rate = Convert.ToUInt32((this.device.Parameters.GetRegister("Power Saving", "Sensing Mode", "SENSE_SCAN_RATE_HI_HZ", false) as RegisterValue).GetValue());
      
      this.ntb2ReportRateValue.Text = rate.ToString();
    }
  }

  /// <summary>
  /// TRK_FILTER 4 selects the predictive radio button, and any other value selects the standard
  /// one. Both registers then go to SetAlgorithmTrackBar.
  /// </summary>
  private void LoadDrawingPerformance()
  {
    uint filter = 0;
    uint multiplier = 0;

    if (this.device != null)
    {
      filter = Convert.ToUInt32((this.device.Parameters.GetRegister("Controller", "Tracking", "TRK_FILTER", false) as RegisterValue).GetValue());
 
      if (filter == 0x00000004)
      {
        this.radioButtonStandardAlgorithm.Checked = false;
        this.radioButtonPredictiveAlgorithm.Checked = true;
      }
      else
      {
        this.radioButtonStandardAlgorithm.Checked = true;
        this.radioButtonPredictiveAlgorithm.Checked = false;
      }

      multiplier = Convert.ToUInt32((this.device.Parameters.GetRegister("Controller", "Tracking", "TRK_ARFIR_MUL", false) as RegisterValue).GetValue());

      this.SetAlgorithmTrackBar(filter, multiplier);
    }
  }

  /// <summary>
  /// Maps the multiplier back onto the 1 to 6 slider. With filter 4 it expects multiples of 5 from
  /// 0x05 to 0x1E, so 0x0F gives 3; with filter 1 it expects the values 1 to 6 directly. A
  /// recognised pair hides the not-set label. An unrecognised multiplier or filter puts the slider
  /// at 6 and leaves the label as it was.
  /// </summary>
  private void SetAlgorithmTrackBar(uint filter, uint multiplier)
  {
    if (filter == 0x00000004)
    {
      switch (multiplier)
      {
        case 0x0005:
          this.trackBarAlgorithmAdjustment.Value = 1;
          this.labelNotSet.Visible = false;
          break;
        case 0x000a:
          this.trackBarAlgorithmAdjustment.Value = 2;
          this.labelNotSet.Visible = false;
          break;
        case 0x000f:
          this.trackBarAlgorithmAdjustment.Value = 3;
          this.labelNotSet.Visible = false;
          break;
        case 0x0014:
          this.trackBarAlgorithmAdjustment.Value = 4;
          this.labelNotSet.Visible = false;
          break;
        case 0x0019:
          this.trackBarAlgorithmAdjustment.Value = 5;
          this.labelNotSet.Visible = false;
          break;
        case 0x001e:
          this.trackBarAlgorithmAdjustment.Value = 6;
          this.labelNotSet.Visible = false;
          break;
        default:
          this.trackBarAlgorithmAdjustment.Value = 6;
          break;
      }
    }
    else if (filter == 0x00000001)
    {
      switch (multiplier)
      {
        case 0x0001:
          this.trackBarAlgorithmAdjustment.Value = 1;
          this.labelNotSet.Visible = false;
          break;
        case 0x0002:
          this.trackBarAlgorithmAdjustment.Value = 2;
          this.labelNotSet.Visible = false;
          break;
        case 0x0003:
          this.trackBarAlgorithmAdjustment.Value = 3;
          this.labelNotSet.Visible = false;
          break;
        case 0x0004:
          this.trackBarAlgorithmAdjustment.Value = 4;
          this.labelNotSet.Visible = false;
          break;
        case 0x0005:
          this.trackBarAlgorithmAdjustment.Value = 5;
          this.labelNotSet.Visible = false;
          break;
        case 0x0006:
          this.trackBarAlgorithmAdjustment.Value = 6;
          this.labelNotSet.Visible = false;
          break;
        default:
          this.trackBarAlgorithmAdjustment.Value = 6;
          break;
      }
    }
    else
    {
      this.trackBarAlgorithmAdjustment.Value = 6;
    }
  }
  /// <summary>
  /// Writes TRK_FILTER 4 for predictive or 1 for standard. TRK_ARFIR_MUL becomes five times the
  /// slider for predictive (slider 3 gives 15) or the slider value itself for standard, matching
  /// what SetAlgorithmTrackBar decodes. The not-set label is hidden once the done dialog closes.
  /// </summary>
  private void buttonDrawingPerformaceSet_Click(object sender,EventArgs e)
  {
    if (this.device != null)
    {
      bool result;
      uint filter;
      
      if (this.radioButtonPredictiveAlgorithm.Checked == true)
      {
        filter = 0x00000004;
      }
      else
      {
        filter = 0x00000001;
      }
      this.device.Parameters.SetRegister("Controller", "Tracking", "TRK_FILTER", filter.ToString(), out result);
      
      if (filter == 0x00000004)
      {
        this.device.Parameters.SetRegister("Controller","Tracking","TRK_ARFIR_MUL",(5*this.trackBarAlgorithmAdjustment.Value).ToString(),out result);
      }
      else
      {
        this.device.Parameters.SetRegister("Controller","Tracking","TRK_ARFIR_MUL",this.trackBarAlgorithmAdjustment.Value.ToString(),out result);
      }

      this.device.WriteParameters(false, false);
      
      String tips = LocalizedStrings.GetString("msgOperationDoneTips");
      String done = LocalizedStrings.GetString("msgOperationDone");
      
      using (MessageDialog dialog = new MessageDialog(tips,done, 1000))
      {
        dialog.ShowDialog();

        this.labelNotSet.Visible = false;
      }

    }
    else
    {
      String caption = LocalizedStrings.GetString("msgErrorCaptionDeviceLost");
      MessageBox.Show(LocalizedStrings.GetString("msgErrorMsgDeviceLost"), caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

    }
  }
  #endregion

  #region Designer

  /// <summary>
  /// Disposes the components container, which owns the error provider, before the base form
  /// disposes its controls.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Builds and lays out the controls, taking sizes and positions from the form's resources, and
  /// wires the Load handler. Other code relies on ranges set here. The signal percentage spinner is
  /// 20 to 40 and read-only, the algorithm slider is 1 to 6 to match SetAlgorithmTrackBar, and the
  /// report-rate box is limited to 100 to 140. The edge sliders get their 0 to 7 range later, from
  /// SetEdgeTrackBar.
  /// </summary>
  private void InitializeComponent()
  {
    this.components = new Container();
    ComponentResourceManager resources = new ComponentResourceManager(typeof(TerminalCorrectionForm));
    this.tabControlAdvancedSettingMain = new TabControl();
    this.tabPageThresholdAdjustment = new TabPage();
    this.groupBoxThresholdAdjustmentFineTune = new GroupBox();
    this.labelThresholdAdjustmentSuggestedIntervalValue = new Label();
    this.labelThresholdAdjustmentSuggestedInterval = new Label();
    this.textBoxThresholdAdjustmentValue = new TextBox();
    this.buttonThresholdAdjustmentTouchSensitivitySet = new Button();
    this.labelThresholdAdjustmentTouchSensitivity = new Label();
    this.groupBoxThresholdAdjustmentTouchThreshold = new GroupBox();
    this.numericUpDownThresholdAdjustmentSignalPercentage = new NumericUpDown();
    this.labelThresholdAdjustmentSignalPercentage = new Label();
    this.radioButtonThresholdAdjustmentWithFixedSpots = new RadioButton();
    this.radioButtonThresholdAdjustmentAlongTheBorder = new RadioButton();
    this.buttonThresholdAdjustmentAutoDetect = new Button();
    this.tabPagePanelShift = new TabPage();
    this.radioButtonPanelWithoutConnectingDisplay = new RadioButton();
    this.radioButtonPanelWithConnectingDisplay = new RadioButton();
    this.buttonPanelShiftAutoDetect = new Button();
    this.tabPageEdgeCompensation = new TabPage();
    this.groupBoxEdgeCompsensation = new GroupBox();
    this.buttonEdgeCompensationSet = new Button();
    this.labelEdgeCompensationRightOutbound = new Label();
    this.labelEdgeCompensationRightInbound = new Label();
    this.trackBarEdgeCompensationRight = new TrackBar();
    this.labelEdgeCompensationRight = new Label();
    this.labelEdgeCompensationBottomOutbound = new Label();
    this.labelEdgeCompensationBottomInbound = new Label();
    this.trackBarEdgeCompensationBottom = new TrackBar();
    this.labelEdgeCompensationBottom = new Label();
    this.labelEdgeCompensationLeftOutbound = new Label();
    this.labelEdgeCompensationLeftInbound = new Label();
    this.trackBarEdgeCompensationLeft = new TrackBar();
    this.labelEdgeCompensationLeft = new Label();
    this.labelEdgeCompensationTopOutbound = new Label();
    this.labelEdgeCompensationTopInbound = new Label();
    this.trackBarEdgeCompensationTop = new TrackBar();
    this.labelEdgeCompensationTop = new Label();
    this.tabPageModeSelection = new TabPage();
    this.buttonModeSelectionSet = new Button();
    this.comboBoxModeSelection = new ComboBox();
    this.labelModeSelectionMode = new Label();
    this.tabPageReportRate = new TabPage();
    this.groupBoxReportRateManuallySet = new GroupBox();
    this.ntb2ReportRateValue = new NumericTextBox();
    this.labelReportRateSuggestedIntervalValue = new Label();
    this.labelReportRateSuggestedInterval = new Label();
    this.buttonReportRateSet = new Button();
    this.labelHz = new Label();
    this.labelReportRate = new Label();
    this.tabPageDrawingPerformance = new TabPage();
    this.buttonDrawingPerformaceSet = new Button();
    this.groupBoxAlgorithmAdjustment = new GroupBox();
    this.labelNotSet = new Label();
    this.labelTrackingPerformance = new Label();
    this.labelSmoothingPerformance = new Label();
    this.trackBarAlgorithmAdjustment = new TrackBar();
    this.groupBoxAlgorithmSelection = new GroupBox();
    this.radioButtonPredictiveAlgorithm = new RadioButton();
    this.radioButtonStandardAlgorithm = new RadioButton();
    this.tableLayoutPanelAdvancedSettingMain = new TableLayoutPanel();
    this.panelStoreParameter = new Panel();
    this.textBoxMessageWindow = new TextBox();
    this.buttonStoreParameter = new Button();
    this.errorProvider = new ErrorProvider(this.components);
    this.touchPanel = new TouchPanel();
    this.tabControlAdvancedSettingMain.SuspendLayout();
    this.tabPageThresholdAdjustment.SuspendLayout();
    this.groupBoxThresholdAdjustmentFineTune.SuspendLayout();
    this.groupBoxThresholdAdjustmentTouchThreshold.SuspendLayout();
    ((ISupportInitialize)(this.numericUpDownThresholdAdjustmentSignalPercentage)).BeginInit();
    this.tabPagePanelShift.SuspendLayout();
    this.tabPageEdgeCompensation.SuspendLayout();
    this.groupBoxEdgeCompsensation.SuspendLayout();
    ((ISupportInitialize)(this.trackBarEdgeCompensationRight)).BeginInit();
    ((ISupportInitialize)(this.trackBarEdgeCompensationBottom)).BeginInit();
    ((ISupportInitialize)(this.trackBarEdgeCompensationLeft)).BeginInit();
    ((ISupportInitialize)(this.trackBarEdgeCompensationTop)).BeginInit();
    this.tabPageModeSelection.SuspendLayout();
    this.tabPageReportRate.SuspendLayout();
    this.groupBoxReportRateManuallySet.SuspendLayout();
    this.tabPageDrawingPerformance.SuspendLayout();
    this.groupBoxAlgorithmAdjustment.SuspendLayout();
    ((ISupportInitialize)(this.trackBarAlgorithmAdjustment)).BeginInit();
    this.groupBoxAlgorithmSelection.SuspendLayout();
    this.tableLayoutPanelAdvancedSettingMain.SuspendLayout();
    this.panelStoreParameter.SuspendLayout();
    ((ISupportInitialize)(this.errorProvider)).BeginInit();
    this.SuspendLayout();
    // 
    // tabControlAdvancedSettingMain
    // 
    this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageThresholdAdjustment);
    this.tabControlAdvancedSettingMain.Controls.Add(this.tabPagePanelShift);
    this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageEdgeCompensation);
    this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageModeSelection);
    this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageReportRate);
    this.tabControlAdvancedSettingMain.Controls.Add(this.tabPageDrawingPerformance);
    resources.ApplyResources(this.tabControlAdvancedSettingMain, "tabControlAdvancedSettingMain");
    this.tabControlAdvancedSettingMain.Multiline = true;
    this.tabControlAdvancedSettingMain.Name = "tabControlAdvancedSettingMain";
    this.tabControlAdvancedSettingMain.SelectedIndex = 0;
    this.tabControlAdvancedSettingMain.SizeMode = TabSizeMode.FillToRight;
    // 
    // tabPageThresholdAdjustment
    // 
    this.tabPageThresholdAdjustment.BackColor = SystemColors.Control;
    this.tabPageThresholdAdjustment.Controls.Add(this.groupBoxThresholdAdjustmentFineTune);
    this.tabPageThresholdAdjustment.Controls.Add(this.groupBoxThresholdAdjustmentTouchThreshold);
    resources.ApplyResources(this.tabPageThresholdAdjustment, "tabPageThresholdAdjustment");
    this.tabPageThresholdAdjustment.Name = "tabPageThresholdAdjustment";
    // 
    // groupBoxThresholdAdjustmentFineTune
    // 
    this.groupBoxThresholdAdjustmentFineTune.Controls.Add(this.labelThresholdAdjustmentSuggestedIntervalValue);
    this.groupBoxThresholdAdjustmentFineTune.Controls.Add(this.labelThresholdAdjustmentSuggestedInterval);
    this.groupBoxThresholdAdjustmentFineTune.Controls.Add(this.textBoxThresholdAdjustmentValue);
    this.groupBoxThresholdAdjustmentFineTune.Controls.Add(this.buttonThresholdAdjustmentTouchSensitivitySet);
    this.groupBoxThresholdAdjustmentFineTune.Controls.Add(this.labelThresholdAdjustmentTouchSensitivity);
    resources.ApplyResources(this.groupBoxThresholdAdjustmentFineTune, "groupBoxThresholdAdjustmentFineTune");
    this.groupBoxThresholdAdjustmentFineTune.Name = "groupBoxThresholdAdjustmentFineTune";
    this.groupBoxThresholdAdjustmentFineTune.TabStop = false;
    // 
    // labelThresholdAdjustmentSuggestedIntervalValue
    // 
    resources.ApplyResources(this.labelThresholdAdjustmentSuggestedIntervalValue, "labelThresholdAdjustmentSuggestedIntervalValue");
    this.labelThresholdAdjustmentSuggestedIntervalValue.Name = "labelThresholdAdjustmentSuggestedIntervalValue";
    // 
    // labelThresholdAdjustmentSuggestedInterval
    // 
    resources.ApplyResources(this.labelThresholdAdjustmentSuggestedInterval, "labelThresholdAdjustmentSuggestedInterval");
    this.labelThresholdAdjustmentSuggestedInterval.Name = "labelThresholdAdjustmentSuggestedInterval";
    // 
    // textBoxThresholdAdjustmentValue
    // 
    resources.ApplyResources(this.textBoxThresholdAdjustmentValue, "textBoxThresholdAdjustmentValue");
    this.textBoxThresholdAdjustmentValue.Name = "textBoxThresholdAdjustmentValue";
    // 
    // buttonThresholdAdjustmentTouchSensitivitySet
    // 
    resources.ApplyResources(this.buttonThresholdAdjustmentTouchSensitivitySet, "buttonThresholdAdjustmentTouchSensitivitySet");
    this.buttonThresholdAdjustmentTouchSensitivitySet.Name = "buttonThresholdAdjustmentTouchSensitivitySet";
    this.buttonThresholdAdjustmentTouchSensitivitySet.UseVisualStyleBackColor = true;
    this.buttonThresholdAdjustmentTouchSensitivitySet.Click += new EventHandler(this.buttonThresholdAdjustmentTouchSensitivitySet_Click);
    // 
    // labelThresholdAdjustmentTouchSensitivity
    // 
    resources.ApplyResources(this.labelThresholdAdjustmentTouchSensitivity, "labelThresholdAdjustmentTouchSensitivity");
    this.labelThresholdAdjustmentTouchSensitivity.Name = "labelThresholdAdjustmentTouchSensitivity";
    // 
    // groupBoxThresholdAdjustmentTouchThreshold
    // 
    this.groupBoxThresholdAdjustmentTouchThreshold.Controls.Add(this.numericUpDownThresholdAdjustmentSignalPercentage);
    this.groupBoxThresholdAdjustmentTouchThreshold.Controls.Add(this.labelThresholdAdjustmentSignalPercentage);
    this.groupBoxThresholdAdjustmentTouchThreshold.Controls.Add(this.radioButtonThresholdAdjustmentWithFixedSpots);
    this.groupBoxThresholdAdjustmentTouchThreshold.Controls.Add(this.radioButtonThresholdAdjustmentAlongTheBorder);
    this.groupBoxThresholdAdjustmentTouchThreshold.Controls.Add(this.buttonThresholdAdjustmentAutoDetect);
    resources.ApplyResources(this.groupBoxThresholdAdjustmentTouchThreshold, "groupBoxThresholdAdjustmentTouchThreshold");
    this.groupBoxThresholdAdjustmentTouchThreshold.Name = "groupBoxThresholdAdjustmentTouchThreshold";
    this.groupBoxThresholdAdjustmentTouchThreshold.TabStop = false;
    // 
    // numericUpDownThresholdAdjustmentSignalPercentage
    // 
    this.numericUpDownThresholdAdjustmentSignalPercentage.BackColor = Color.White;
    resources.ApplyResources(this.numericUpDownThresholdAdjustmentSignalPercentage, "numericUpDownThresholdAdjustmentSignalPercentage");
    this.numericUpDownThresholdAdjustmentSignalPercentage.Maximum = new decimal(new int[] { 40, 0, 0, 0 });
    this.numericUpDownThresholdAdjustmentSignalPercentage.Minimum = new decimal(new int[] { 20, 0, 0, 0 });
    this.numericUpDownThresholdAdjustmentSignalPercentage.Name = "numericUpDownThresholdAdjustmentSignalPercentage";
    this.numericUpDownThresholdAdjustmentSignalPercentage.ReadOnly = true;
    this.numericUpDownThresholdAdjustmentSignalPercentage.Value = new decimal(new int[] { 35, 0, 0, 0 });
    // 
    // labelThresholdAdjustmentSignalPercentage
    // 
    resources.ApplyResources(this.labelThresholdAdjustmentSignalPercentage, "labelThresholdAdjustmentSignalPercentage");
    this.labelThresholdAdjustmentSignalPercentage.Name = "labelThresholdAdjustmentSignalPercentage";
    // 
    // radioButtonThresholdAdjustmentWithFixedSpots
    // 
    resources.ApplyResources(this.radioButtonThresholdAdjustmentWithFixedSpots, "radioButtonThresholdAdjustmentWithFixedSpots");
    this.radioButtonThresholdAdjustmentWithFixedSpots.Checked = true;
    this.radioButtonThresholdAdjustmentWithFixedSpots.Name = "radioButtonThresholdAdjustmentWithFixedSpots";
    this.radioButtonThresholdAdjustmentWithFixedSpots.TabStop = true;
    this.radioButtonThresholdAdjustmentWithFixedSpots.UseVisualStyleBackColor = true;
    // 
    // radioButtonThresholdAdjustmentAlongTheBorder
    // 
    resources.ApplyResources(this.radioButtonThresholdAdjustmentAlongTheBorder, "radioButtonThresholdAdjustmentAlongTheBorder");
    this.radioButtonThresholdAdjustmentAlongTheBorder.Name = "radioButtonThresholdAdjustmentAlongTheBorder";
    this.radioButtonThresholdAdjustmentAlongTheBorder.UseVisualStyleBackColor = true;
    // 
    // buttonThresholdAdjustmentAutoDetect
    // 
    resources.ApplyResources(this.buttonThresholdAdjustmentAutoDetect, "buttonThresholdAdjustmentAutoDetect");
    this.buttonThresholdAdjustmentAutoDetect.Name = "buttonThresholdAdjustmentAutoDetect";
    this.buttonThresholdAdjustmentAutoDetect.UseVisualStyleBackColor = true;
    this.buttonThresholdAdjustmentAutoDetect.Click += new EventHandler(this.buttonThresholdAdjustmentAutoDetect_Click);
    // 
    // tabPagePanelShift
    // 
    this.tabPagePanelShift.BackColor = SystemColors.Control;
    this.tabPagePanelShift.Controls.Add(this.radioButtonPanelWithoutConnectingDisplay);
    this.tabPagePanelShift.Controls.Add(this.radioButtonPanelWithConnectingDisplay);
    this.tabPagePanelShift.Controls.Add(this.buttonPanelShiftAutoDetect);
    resources.ApplyResources(this.tabPagePanelShift, "tabPagePanelShift");
    this.tabPagePanelShift.Name = "tabPagePanelShift";
    // 
    // radioButtonPanelWithoutConnectingDisplay
    // 
    resources.ApplyResources(this.radioButtonPanelWithoutConnectingDisplay, "radioButtonPanelWithoutConnectingDisplay");
    this.radioButtonPanelWithoutConnectingDisplay.Name = "radioButtonPanelWithoutConnectingDisplay";
    this.radioButtonPanelWithoutConnectingDisplay.UseVisualStyleBackColor = true;
    // 
    // radioButtonPanelWithConnectingDisplay
    // 
    resources.ApplyResources(this.radioButtonPanelWithConnectingDisplay, "radioButtonPanelWithConnectingDisplay");
    this.radioButtonPanelWithConnectingDisplay.Checked = true;
    this.radioButtonPanelWithConnectingDisplay.Name = "radioButtonPanelWithConnectingDisplay";
    this.radioButtonPanelWithConnectingDisplay.TabStop = true;
    this.radioButtonPanelWithConnectingDisplay.UseVisualStyleBackColor = true;
    // 
    // buttonPanelShiftAutoDetect
    // 
    resources.ApplyResources(this.buttonPanelShiftAutoDetect, "buttonPanelShiftAutoDetect");
    this.buttonPanelShiftAutoDetect.Name = "buttonPanelShiftAutoDetect";
    this.buttonPanelShiftAutoDetect.UseVisualStyleBackColor = true;
    this.buttonPanelShiftAutoDetect.Click += new EventHandler(this.buttonPanelShiftAutoDetect_Click);
    // 
    // tabPageEdgeCompensation
    // 
    this.tabPageEdgeCompensation.BackColor = SystemColors.Control;
    this.tabPageEdgeCompensation.Controls.Add(this.groupBoxEdgeCompsensation);
    resources.ApplyResources(this.tabPageEdgeCompensation, "tabPageEdgeCompensation");
    this.tabPageEdgeCompensation.Name = "tabPageEdgeCompensation";
    // 
    // groupBoxEdgeCompsensation
    // 
    this.groupBoxEdgeCompsensation.Controls.Add(this.buttonEdgeCompensationSet);
    this.groupBoxEdgeCompsensation.Controls.Add(this.labelEdgeCompensationRightOutbound);
    this.groupBoxEdgeCompsensation.Controls.Add(this.labelEdgeCompensationRightInbound);
    this.groupBoxEdgeCompsensation.Controls.Add(this.trackBarEdgeCompensationRight);
    this.groupBoxEdgeCompsensation.Controls.Add(this.labelEdgeCompensationRight);
    this.groupBoxEdgeCompsensation.Controls.Add(this.labelEdgeCompensationBottomOutbound);
    this.groupBoxEdgeCompsensation.Controls.Add(this.labelEdgeCompensationBottomInbound);
    this.groupBoxEdgeCompsensation.Controls.Add(this.trackBarEdgeCompensationBottom);
    this.groupBoxEdgeCompsensation.Controls.Add(this.labelEdgeCompensationBottom);
    this.groupBoxEdgeCompsensation.Controls.Add(this.labelEdgeCompensationLeftOutbound);
    this.groupBoxEdgeCompsensation.Controls.Add(this.labelEdgeCompensationLeftInbound);
    this.groupBoxEdgeCompsensation.Controls.Add(this.trackBarEdgeCompensationLeft);
    this.groupBoxEdgeCompsensation.Controls.Add(this.labelEdgeCompensationLeft);
    this.groupBoxEdgeCompsensation.Controls.Add(this.labelEdgeCompensationTopOutbound);
    this.groupBoxEdgeCompsensation.Controls.Add(this.labelEdgeCompensationTopInbound);
    this.groupBoxEdgeCompsensation.Controls.Add(this.trackBarEdgeCompensationTop);
    this.groupBoxEdgeCompsensation.Controls.Add(this.labelEdgeCompensationTop);
    resources.ApplyResources(this.groupBoxEdgeCompsensation, "groupBoxEdgeCompsensation");
    this.groupBoxEdgeCompsensation.Name = "groupBoxEdgeCompsensation";
    this.groupBoxEdgeCompsensation.TabStop = false;
    // 
    // buttonEdgeCompensationSet
    // 
    resources.ApplyResources(this.buttonEdgeCompensationSet, "buttonEdgeCompensationSet");
    this.buttonEdgeCompensationSet.Name = "buttonEdgeCompensationSet";
    this.buttonEdgeCompensationSet.UseVisualStyleBackColor = true;
    this.buttonEdgeCompensationSet.Click += new EventHandler(this.buttonEdgeCompensationSet_Click);
    // 
    // labelEdgeCompensationRightOutbound
    // 
    resources.ApplyResources(this.labelEdgeCompensationRightOutbound, "labelEdgeCompensationRightOutbound");
    this.labelEdgeCompensationRightOutbound.Name = "labelEdgeCompensationRightOutbound";
    // 
    // labelEdgeCompensationRightInbound
    // 
    resources.ApplyResources(this.labelEdgeCompensationRightInbound, "labelEdgeCompensationRightInbound");
    this.labelEdgeCompensationRightInbound.Name = "labelEdgeCompensationRightInbound";
    // 
    // trackBarEdgeCompensationRight
    // 
    resources.ApplyResources(this.trackBarEdgeCompensationRight, "trackBarEdgeCompensationRight");
    this.trackBarEdgeCompensationRight.Name = "trackBarEdgeCompensationRight";
    // 
    // labelEdgeCompensationRight
    // 
    resources.ApplyResources(this.labelEdgeCompensationRight, "labelEdgeCompensationRight");
    this.labelEdgeCompensationRight.Name = "labelEdgeCompensationRight";
    // 
    // labelEdgeCompensationBottomOutbound
    // 
    resources.ApplyResources(this.labelEdgeCompensationBottomOutbound, "labelEdgeCompensationBottomOutbound");
    this.labelEdgeCompensationBottomOutbound.Name = "labelEdgeCompensationBottomOutbound";
    // 
    // labelEdgeCompensationBottomInbound
    // 
    resources.ApplyResources(this.labelEdgeCompensationBottomInbound, "labelEdgeCompensationBottomInbound");
    this.labelEdgeCompensationBottomInbound.Name = "labelEdgeCompensationBottomInbound";
    // 
    // trackBarEdgeCompensationBottom
    // 
    resources.ApplyResources(this.trackBarEdgeCompensationBottom, "trackBarEdgeCompensationBottom");
    this.trackBarEdgeCompensationBottom.Name = "trackBarEdgeCompensationBottom";
    // 
    // labelEdgeCompensationBottom
    // 
    resources.ApplyResources(this.labelEdgeCompensationBottom, "labelEdgeCompensationBottom");
    this.labelEdgeCompensationBottom.Name = "labelEdgeCompensationBottom";
    // 
    // labelEdgeCompensationLeftOutbound
    // 
    resources.ApplyResources(this.labelEdgeCompensationLeftOutbound, "labelEdgeCompensationLeftOutbound");
    this.labelEdgeCompensationLeftOutbound.Name = "labelEdgeCompensationLeftOutbound";
    // 
    // labelEdgeCompensationLeftInbound
    // 
    resources.ApplyResources(this.labelEdgeCompensationLeftInbound, "labelEdgeCompensationLeftInbound");
    this.labelEdgeCompensationLeftInbound.Name = "labelEdgeCompensationLeftInbound";
    // 
    // trackBarEdgeCompensationLeft
    // 
    resources.ApplyResources(this.trackBarEdgeCompensationLeft, "trackBarEdgeCompensationLeft");
    this.trackBarEdgeCompensationLeft.Name = "trackBarEdgeCompensationLeft";
    // 
    // labelEdgeCompensationLeft
    // 
    resources.ApplyResources(this.labelEdgeCompensationLeft, "labelEdgeCompensationLeft");
    this.labelEdgeCompensationLeft.Name = "labelEdgeCompensationLeft";
    // 
    // labelEdgeCompensationTopOutbound
    // 
    resources.ApplyResources(this.labelEdgeCompensationTopOutbound, "labelEdgeCompensationTopOutbound");
    this.labelEdgeCompensationTopOutbound.Name = "labelEdgeCompensationTopOutbound";
    // 
    // labelEdgeCompensationTopInbound
    // 
    resources.ApplyResources(this.labelEdgeCompensationTopInbound, "labelEdgeCompensationTopInbound");
    this.labelEdgeCompensationTopInbound.Name = "labelEdgeCompensationTopInbound";
    // 
    // trackBarEdgeCompensationTop
    // 
    resources.ApplyResources(this.trackBarEdgeCompensationTop, "trackBarEdgeCompensationTop");
    this.trackBarEdgeCompensationTop.Name = "trackBarEdgeCompensationTop";
    // 
    // labelEdgeCompensationTop
    // 
    resources.ApplyResources(this.labelEdgeCompensationTop, "labelEdgeCompensationTop");
    this.labelEdgeCompensationTop.Name = "labelEdgeCompensationTop";
    // 
    // tabPageModeSelection
    // 
    this.tabPageModeSelection.BackColor = SystemColors.Control;
    this.tabPageModeSelection.Controls.Add(this.buttonModeSelectionSet);
    this.tabPageModeSelection.Controls.Add(this.comboBoxModeSelection);
    this.tabPageModeSelection.Controls.Add(this.labelModeSelectionMode);
    resources.ApplyResources(this.tabPageModeSelection, "tabPageModeSelection");
    this.tabPageModeSelection.Name = "tabPageModeSelection";
    // 
    // buttonModeSelectionSet
    // 
    resources.ApplyResources(this.buttonModeSelectionSet, "buttonModeSelectionSet");
    this.buttonModeSelectionSet.Name = "buttonModeSelectionSet";
    this.buttonModeSelectionSet.UseVisualStyleBackColor = true;
    this.buttonModeSelectionSet.Click += new EventHandler(this.buttonModeSelectionSet_Click);
    // 
    // comboBoxModeSelection
    // 
    this.comboBoxModeSelection.DropDownStyle = ComboBoxStyle.DropDownList;
    this.comboBoxModeSelection.FormattingEnabled = true;
    this.comboBoxModeSelection.Items.AddRange(new object[] {
      resources.GetString("comboBoxModeSelection.Items"),
      resources.GetString("comboBoxModeSelection.Items1"),
      resources.GetString("comboBoxModeSelection.Items2")});
    resources.ApplyResources(this.comboBoxModeSelection, "comboBoxModeSelection");
    this.comboBoxModeSelection.Name = "comboBoxModeSelection";
    // 
    // labelModeSelectionMode
    // 
    resources.ApplyResources(this.labelModeSelectionMode, "labelModeSelectionMode");
    this.labelModeSelectionMode.Name = "labelModeSelectionMode";
    // 
    // tabPageReportRate
    // 
    this.tabPageReportRate.BackColor = SystemColors.Control;
    this.tabPageReportRate.Controls.Add(this.groupBoxReportRateManuallySet);
    resources.ApplyResources(this.tabPageReportRate, "tabPageReportRate");
    this.tabPageReportRate.Name = "tabPageReportRate";
    // 
    // groupBoxReportRateManuallySet
    // 
    this.groupBoxReportRateManuallySet.Controls.Add(this.ntb2ReportRateValue);
    this.groupBoxReportRateManuallySet.Controls.Add(this.labelReportRateSuggestedIntervalValue);
    this.groupBoxReportRateManuallySet.Controls.Add(this.labelReportRateSuggestedInterval);
    this.groupBoxReportRateManuallySet.Controls.Add(this.buttonReportRateSet);
    this.groupBoxReportRateManuallySet.Controls.Add(this.labelHz);
    this.groupBoxReportRateManuallySet.Controls.Add(this.labelReportRate);
    resources.ApplyResources(this.groupBoxReportRateManuallySet, "groupBoxReportRateManuallySet");
    this.groupBoxReportRateManuallySet.Name = "groupBoxReportRateManuallySet";
    this.groupBoxReportRateManuallySet.TabStop = false;
    // 
    // ntb2ReportRateValue
    // 
    this.ntb2ReportRateValue.MaxValue = 140L;
    this.ntb2ReportRateValue.MinValue = 100L;
    this.ntb2ReportRateValue.c_ = null;
    this.ntb2ReportRateValue.a(NumericTextBox.NumericMode.a);
    resources.ApplyResources(this.ntb2ReportRateValue, "ntb2ReportRateValue");
    this.ntb2ReportRateValue.SetFormat("X4");
    this.ntb2ReportRateValue.SetLimited(true);
    this.ntb2ReportRateValue.A(NumericTextBox.NumericMode.b);
    this.ntb2ReportRateValue.A(true);
    this.ntb2ReportRateValue.Name = "ntb2ReportRateValue";
    this.ntb2ReportRateValue.SetValue(0L);
    // 
    // labelReportRateSuggestedIntervalValue
    // 
    resources.ApplyResources(this.labelReportRateSuggestedIntervalValue, "labelReportRateSuggestedIntervalValue");
    this.labelReportRateSuggestedIntervalValue.Name = "labelReportRateSuggestedIntervalValue";
    // 
    // labelReportRateSuggestedInterval
    // 
    resources.ApplyResources(this.labelReportRateSuggestedInterval, "labelReportRateSuggestedInterval");
    this.labelReportRateSuggestedInterval.Name = "labelReportRateSuggestedInterval";
    // 
    // buttonReportRateSet
    // 
    resources.ApplyResources(this.buttonReportRateSet, "buttonReportRateSet");
    this.buttonReportRateSet.Name = "buttonReportRateSet";
    this.buttonReportRateSet.UseVisualStyleBackColor = true;
    this.buttonReportRateSet.Click += new EventHandler(this.buttonReportRateSet_Click);
    // 
    // labelHz
    // 
    resources.ApplyResources(this.labelHz, "labelHz");
    this.labelHz.Name = "labelHz";
    // 
    // labelReportRate
    // 
    resources.ApplyResources(this.labelReportRate, "labelReportRate");
    this.labelReportRate.Name = "labelReportRate";
    // 
    // tabPageDrawingPerformance
    // 
    this.tabPageDrawingPerformance.BackColor = SystemColors.Control;
    this.tabPageDrawingPerformance.Controls.Add(this.buttonDrawingPerformaceSet);
    this.tabPageDrawingPerformance.Controls.Add(this.groupBoxAlgorithmAdjustment);
    this.tabPageDrawingPerformance.Controls.Add(this.groupBoxAlgorithmSelection);
    resources.ApplyResources(this.tabPageDrawingPerformance, "tabPageDrawingPerformance");
    this.tabPageDrawingPerformance.Name = "tabPageDrawingPerformance";
    // 
    // buttonDrawingPerformaceSet
    // 
    resources.ApplyResources(this.buttonDrawingPerformaceSet, "buttonDrawingPerformaceSet");
    this.buttonDrawingPerformaceSet.Name = "buttonDrawingPerformaceSet";
    this.buttonDrawingPerformaceSet.UseVisualStyleBackColor = true;
    this.buttonDrawingPerformaceSet.Click += new EventHandler(this.buttonDrawingPerformaceSet_Click);
    // 
    // groupBoxAlgorithmAdjustment
    // 
    this.groupBoxAlgorithmAdjustment.Controls.Add(this.labelNotSet);
    this.groupBoxAlgorithmAdjustment.Controls.Add(this.labelTrackingPerformance);
    this.groupBoxAlgorithmAdjustment.Controls.Add(this.labelSmoothingPerformance);
    this.groupBoxAlgorithmAdjustment.Controls.Add(this.trackBarAlgorithmAdjustment);
    resources.ApplyResources(this.groupBoxAlgorithmAdjustment, "groupBoxAlgorithmAdjustment");
    this.groupBoxAlgorithmAdjustment.Name = "groupBoxAlgorithmAdjustment";
    this.groupBoxAlgorithmAdjustment.TabStop = false;
    // 
    // labelNotSet
    // 
    resources.ApplyResources(this.labelNotSet, "labelNotSet");
    this.labelNotSet.Name = "labelNotSet";
    // 
    // labelTrackingPerformance
    // 
    resources.ApplyResources(this.labelTrackingPerformance, "labelTrackingPerformance");
    this.labelTrackingPerformance.Name = "labelTrackingPerformance";
    // 
    // labelSmoothingPerformance
    // 
    resources.ApplyResources(this.labelSmoothingPerformance, "labelSmoothingPerformance");
    this.labelSmoothingPerformance.Name = "labelSmoothingPerformance";
    // 
    // trackBarAlgorithmAdjustment
    // 
    this.trackBarAlgorithmAdjustment.BackColor = SystemColors.Control;
    resources.ApplyResources(this.trackBarAlgorithmAdjustment, "trackBarAlgorithmAdjustment");
    this.trackBarAlgorithmAdjustment.LargeChange = 2;
    this.trackBarAlgorithmAdjustment.Maximum = 6;
    this.trackBarAlgorithmAdjustment.Minimum = 1;
    this.trackBarAlgorithmAdjustment.Name = "trackBarAlgorithmAdjustment";
    this.trackBarAlgorithmAdjustment.Value = 3;
    // 
    // groupBoxAlgorithmSelection
    // 
    this.groupBoxAlgorithmSelection.Controls.Add(this.radioButtonPredictiveAlgorithm);
    this.groupBoxAlgorithmSelection.Controls.Add(this.radioButtonStandardAlgorithm);
    resources.ApplyResources(this.groupBoxAlgorithmSelection, "groupBoxAlgorithmSelection");
    this.groupBoxAlgorithmSelection.Name = "groupBoxAlgorithmSelection";
    this.groupBoxAlgorithmSelection.TabStop = false;
    // 
    // radioButtonPredictiveAlgorithm
    // 
    resources.ApplyResources(this.radioButtonPredictiveAlgorithm, "radioButtonPredictiveAlgorithm");
    this.radioButtonPredictiveAlgorithm.Name = "radioButtonPredictiveAlgorithm";
    this.radioButtonPredictiveAlgorithm.UseVisualStyleBackColor = true;
    // 
    // radioButtonStandardAlgorithm
    // 
    resources.ApplyResources(this.radioButtonStandardAlgorithm, "radioButtonStandardAlgorithm");
    this.radioButtonStandardAlgorithm.Checked = true;
    this.radioButtonStandardAlgorithm.Name = "radioButtonStandardAlgorithm";
    this.radioButtonStandardAlgorithm.TabStop = true;
    this.radioButtonStandardAlgorithm.UseVisualStyleBackColor = true;
    // 
    // tableLayoutPanelAdvancedSettingMain
    // 
    resources.ApplyResources(this.tableLayoutPanelAdvancedSettingMain, "tableLayoutPanelAdvancedSettingMain");
    this.tableLayoutPanelAdvancedSettingMain.Controls.Add(this.tabControlAdvancedSettingMain, 0, 0);
    this.tableLayoutPanelAdvancedSettingMain.Controls.Add(this.panelStoreParameter, 0, 1);
    this.tableLayoutPanelAdvancedSettingMain.Name = "tableLayoutPanelAdvancedSettingMain";
    // 
    // panelStoreParameter
    // 
    this.panelStoreParameter.Controls.Add(this.textBoxMessageWindow);
    this.panelStoreParameter.Controls.Add(this.buttonStoreParameter);
    resources.ApplyResources(this.panelStoreParameter, "panelStoreParameter");
    this.panelStoreParameter.Name = "panelStoreParameter";
    // 
    // textBoxMessageWindow
    // 
    this.textBoxMessageWindow.BorderStyle = BorderStyle.None;
    resources.ApplyResources(this.textBoxMessageWindow, "textBoxMessageWindow");
    this.textBoxMessageWindow.ForeColor = Color.Black;
    this.textBoxMessageWindow.Name = "textBoxMessageWindow";
    this.textBoxMessageWindow.ReadOnly = true;
    this.textBoxMessageWindow.ShortcutsEnabled = false;
    // 
    // buttonStoreParameter
    // 
    resources.ApplyResources(this.buttonStoreParameter, "buttonStoreParameter");
    this.buttonStoreParameter.Name = "buttonStoreParameter";
    this.buttonStoreParameter.UseVisualStyleBackColor = true;
    this.buttonStoreParameter.Click += new EventHandler(this.buttonStoreParameter_Click);
    // 
    // errorProvider
    // 
    this.errorProvider.ContainerControl = this;
    // 
    // TerminalCorrectionForm
    // 
    resources.ApplyResources(this, "$this");
    this.AutoScaleMode = AutoScaleMode.Font;
    this.Controls.Add(this.tableLayoutPanelAdvancedSettingMain);
    this.FormBorderStyle = FormBorderStyle.FixedSingle;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "FormTerminalCorrection";
    this.Load += new EventHandler(this.TerminalCorrectionForm_Load);
    this.tabControlAdvancedSettingMain.ResumeLayout(false);
    this.tabPageThresholdAdjustment.ResumeLayout(false);
    this.groupBoxThresholdAdjustmentFineTune.ResumeLayout(false);
    this.groupBoxThresholdAdjustmentFineTune.PerformLayout();
    this.groupBoxThresholdAdjustmentTouchThreshold.ResumeLayout(false);
    this.groupBoxThresholdAdjustmentTouchThreshold.PerformLayout();
    ((ISupportInitialize)(this.numericUpDownThresholdAdjustmentSignalPercentage)).EndInit();
    this.tabPagePanelShift.ResumeLayout(false);
    this.tabPagePanelShift.PerformLayout();
    this.tabPageEdgeCompensation.ResumeLayout(false);
    this.groupBoxEdgeCompsensation.ResumeLayout(false);
    this.groupBoxEdgeCompsensation.PerformLayout();
    ((ISupportInitialize)(this.trackBarEdgeCompensationRight)).EndInit();
    ((ISupportInitialize)(this.trackBarEdgeCompensationBottom)).EndInit();
    ((ISupportInitialize)(this.trackBarEdgeCompensationLeft)).EndInit();
    ((ISupportInitialize)(this.trackBarEdgeCompensationTop)).EndInit();
    this.tabPageModeSelection.ResumeLayout(false);
    this.tabPageModeSelection.PerformLayout();
    this.tabPageReportRate.ResumeLayout(false);
    this.groupBoxReportRateManuallySet.ResumeLayout(false);
    this.groupBoxReportRateManuallySet.PerformLayout();
    this.tabPageDrawingPerformance.ResumeLayout(false);
    this.groupBoxAlgorithmAdjustment.ResumeLayout(false);
    this.groupBoxAlgorithmAdjustment.PerformLayout();
    ((ISupportInitialize)(this.trackBarAlgorithmAdjustment)).EndInit();
    this.groupBoxAlgorithmSelection.ResumeLayout(false);
    this.groupBoxAlgorithmSelection.PerformLayout();
    this.tableLayoutPanelAdvancedSettingMain.ResumeLayout(false);
    this.panelStoreParameter.ResumeLayout(false);
    this.panelStoreParameter.PerformLayout();
    ((ISupportInitialize)(this.errorProvider)).EndInit();
    this.ResumeLayout(false);
  }

  #endregion
}
}
