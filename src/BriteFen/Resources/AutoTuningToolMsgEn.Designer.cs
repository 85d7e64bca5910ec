namespace BriteFen.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // StronglyTypedResourceBuilder 類別是透過類似 ResGen 或 Visual Studio 的工具
    // 透過辨識二或多個 .resx 檔，自動產生此類別。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // (以 /str 為引數)，或重建您的 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AutoTuningToolMsgEn {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AutoTuningToolMsgEn() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BriteFen.Resources.AutoTuningToolMsgEn", typeof(AutoTuningToolMsgEn).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對象是使用
        ///   這個強類型的資源類別的所有資源查閱。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string formAdvancedSettingButtonAutoDetect {
            get {
                return ResourceManager.GetString("formAdvancedSettingButtonAutoDetect", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingButtonBrowse {
            get {
                return ResourceManager.GetString("formAdvancedSettingButtonBrowse", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingButtonDetect {
            get {
                return ResourceManager.GetString("formAdvancedSettingButtonDetect", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingButtonDraw {
            get {
                return ResourceManager.GetString("formAdvancedSettingButtonDraw", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingButtonExportConfigurationFiles {
            get {
                return ResourceManager.GetString("formAdvancedSettingButtonExportConfigurationFiles", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingButtonLoadIni {
            get {
                return ResourceManager.GetString("formAdvancedSettingButtonLoadIni", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingButtonProgram {
            get {
                return ResourceManager.GetString("formAdvancedSettingButtonProgram", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingButtonSaveIni {
            get {
                return ResourceManager.GetString("formAdvancedSettingButtonSaveIni", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingButtonSaveParametersToFlash {
            get {
                return ResourceManager.GetString("formAdvancedSettingButtonSaveParametersToFlash", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingButtonSet {
            get {
                return ResourceManager.GetString("formAdvancedSettingButtonSet", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingCheckBoxEnable {
            get {
                return ResourceManager.GetString("formAdvancedSettingCheckBoxEnable", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingCheckBoxLinkMeas {
            get {
                return ResourceManager.GetString("formAdvancedSettingCheckBoxLinkMeas", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingCheckBoxNoiseDetectionFineTune {
            get {
                return ResourceManager.GetString("formAdvancedSettingCheckBoxNoiseDetectionFineTune", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingGroupBoxAlgorithmAdjustment {
            get {
                return ResourceManager.GetString("formAdvancedSettingGroupBoxAlgorithmAdjustment", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingGroupBoxAlgorithmSelection {
            get {
                return ResourceManager.GetString("formAdvancedSettingGroupBoxAlgorithmSelection", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingGroupBoxAutomaticallyDetect {
            get {
                return ResourceManager.GetString("formAdvancedSettingGroupBoxAutomaticallyDetect", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingGroupBoxDetect {
            get {
                return ResourceManager.GetString("formAdvancedSettingGroupBoxDetect", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingGroupBoxDeviceInformation {
            get {
                return ResourceManager.GetString("formAdvancedSettingGroupBoxDeviceInformation", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingGroupBoxDrawing {
            get {
                return ResourceManager.GetString("formAdvancedSettingGroupBoxDrawing", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingGroupBoxEdgeCompensation {
            get {
                return ResourceManager.GetString("formAdvancedSettingGroupBoxEdgeCompensation", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingGroupBoxExportFiles {
            get {
                return ResourceManager.GetString("formAdvancedSettingGroupBoxExportFiles", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingGroupBoxManuallySet {
            get {
                return ResourceManager.GetString("formAdvancedSettingGroupBoxManuallySet", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingGroupBoxSupportFingers {
            get {
                return ResourceManager.GetString("formAdvancedSettingGroupBoxSupportFingers", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingGroupBoxTouchThreshold {
            get {
                return ResourceManager.GetString("formAdvancedSettingGroupBoxTouchThreshold", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingGroupBoxTouchThresholdFineTune {
            get {
                return ResourceManager.GetString("formAdvancedSettingGroupBoxTouchThresholdFineTune", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelEdgeCompensationAwayFromEdge {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelEdgeCompensationAwayFromEdge", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelEdgeCompensationBottom {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelEdgeCompensationBottom", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelEdgeCompensationLeft {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelEdgeCompensationLeft", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelEdgeCompensationRight {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelEdgeCompensationRight", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelEdgeCompensationToEdge {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelEdgeCompensationToEdge", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelEdgeCompensationTop {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelEdgeCompensationTop", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelExportMpToolConfigurationFilePath {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelExportMpToolConfigurationFilePath", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelGeneralSettingNumberOfFingers {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelGeneralSettingNumberOfFingers", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelModeSelectionMode {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelModeSelectionMode", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelNoiseDetectionOperationTip {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelNoiseDetectionOperationTip", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelNoiseThreshold {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelNoiseThreshold", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelNoiseThresholdValueMax {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelNoiseThresholdValueMax", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelNoiseThresholdValueMin {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelNoiseThresholdValueMin", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelNotSet {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelNotSet", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelOneShotFirst {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelOneShotFirst", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelPalmArea {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelPalmArea", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelPalmAreaValueMax {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelPalmAreaValueMax", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelPalmAreaValueMin {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelPalmAreaValueMin", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelPalmDilation {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelPalmDilation", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelPalmDilationValueMax {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelPalmDilationValueMax", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelPalmDilationValueMin {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelPalmDilationValueMin", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelReportRate {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelReportRate", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelReportRateValueMax {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelReportRateValueMax", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelReportRateValueMin {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelReportRateValueMin", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelSignalPercentage {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelSignalPercentage", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelSmoothingPerformance {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelSmoothingPerformance", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelSuggestedInterval {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelSuggestedInterval", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelTakeTime {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelTakeTime", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelTakeTimeLong {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelTakeTimeLong", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelTakeTimeShort {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelTakeTimeShort", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelTouchSensitivity {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelTouchSensitivity", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelTrackingPerformance {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelTrackingPerformance", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelUpdateWifFilePath {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelUpdateWifFilePath", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelWaterArea {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelWaterArea", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelWaterAreaValueMax {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelWaterAreaValueMax", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelWaterAreaValueMin {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelWaterAreaValueMin", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelWaterDilation {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelWaterDilation", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelWaterDilationValueMax {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelWaterDilationValueMax", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelWaterDilationValueMin {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelWaterDilationValueMin", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelWaterThreshold {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelWaterThreshold", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelWaterThresholdValueMax {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelWaterThresholdValueMax", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingLabelWaterThresholdValueMin {
            get {
                return ResourceManager.GetString("formAdvancedSettingLabelWaterThresholdValueMin", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingRadioButtonPanelWithConnectingDisplayUnit {
            get {
                return ResourceManager.GetString("formAdvancedSettingRadioButtonPanelWithConnectingDisplayUnit", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingRadioButtonPanelWithoutConnectingDisplayUnit {
            get {
                return ResourceManager.GetString("formAdvancedSettingRadioButtonPanelWithoutConnectingDisplayUnit", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingRadioButtonPredictiveAlgorithm {
            get {
                return ResourceManager.GetString("formAdvancedSettingRadioButtonPredictiveAlgorithm", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingRadioButtonStandardAlgorithm {
            get {
                return ResourceManager.GetString("formAdvancedSettingRadioButtonStandardAlgorithm", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingRadioButtonTouchThresholdAlongTheBorder {
            get {
                return ResourceManager.GetString("formAdvancedSettingRadioButtonTouchThresholdAlongTheBorder", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingRadioButtonTouchThresholdFixedSpots {
            get {
                return ResourceManager.GetString("formAdvancedSettingRadioButtonTouchThresholdFixedSpots", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingSetFlashToolTip {
            get {
                return ResourceManager.GetString("formAdvancedSettingSetFlashToolTip", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingStringModeSelection1 {
            get {
                return ResourceManager.GetString("formAdvancedSettingStringModeSelection1", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingStringModeSelection2 {
            get {
                return ResourceManager.GetString("formAdvancedSettingStringModeSelection2", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingStringModeSelection3 {
            get {
                return ResourceManager.GetString("formAdvancedSettingStringModeSelection3", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageChannelTuningName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageChannelTuningName", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageDeviceInfoName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageDeviceInfoName", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageDrawingName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageDrawingName", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageDrawingPerformanceName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageDrawingPerformanceName", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageEdgeCompensationName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageEdgeCompensationName", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageGeneralSettingName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageGeneralSettingName", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageModeSelection {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageModeSelection", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageNoiseDetectionName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageNoiseDetectionName", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageOneShotTuningSettingName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageOneShotTuningSettingName", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageOpenShortCheckName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageOpenShortCheckName", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageOutputConfigurationFilesName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageOutputConfigurationFilesName", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPagePalmRejectionName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPagePalmRejectionName", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPagePanelShiftName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPagePanelShiftName", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageReportRateName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageReportRateName", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageThresholdAdjustmentName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageThresholdAdjustmentName", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageTPMeasurementName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageTPMeasurementName", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageUpdateWif {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageUpdateWif", resourceCulture);
            }
        }
        
        internal static string formAdvancedSettingTabPageWaterRejectionName {
            get {
                return ResourceManager.GetString("formAdvancedSettingTabPageWaterRejectionName", resourceCulture);
            }
        }
        
        internal static string formAutomaticallyCloseMessageCloseButton {
            get {
                return ResourceManager.GetString("formAutomaticallyCloseMessageCloseButton", resourceCulture);
            }
        }
        
        internal static string formMainAutoTuningButtonAdvancedSetting {
            get {
                return ResourceManager.GetString("formMainAutoTuningButtonAdvancedSetting", resourceCulture);
            }
        }
        
        internal static string formMainAutoTuningButtonExportWif {
            get {
                return ResourceManager.GetString("formMainAutoTuningButtonExportWif", resourceCulture);
            }
        }
        
        internal static string formMainAutoTuningButtonExportXmls {
            get {
                return ResourceManager.GetString("formMainAutoTuningButtonExportXmls", resourceCulture);
            }
        }
        
        internal static string formMainAutoTuningButtonStartTuning {
            get {
                return ResourceManager.GetString("formMainAutoTuningButtonStartTuning", resourceCulture);
            }
        }
        
        internal static string formMainAutoTuningButtonTerminalCorrection {
            get {
                return ResourceManager.GetString("formMainAutoTuningButtonTerminalCorrection", resourceCulture);
            }
        }
        
        internal static string formMainAutoTuningToolStripDropDownButtonLanguage {
            get {
                return ResourceManager.GetString("formMainAutoTuningToolStripDropDownButtonLanguage", resourceCulture);
            }
        }
        
        internal static string formPasswordButtonCancel {
            get {
                return ResourceManager.GetString("formPasswordButtonCancel", resourceCulture);
            }
        }
        
        internal static string formPasswordButtonChangePassword {
            get {
                return ResourceManager.GetString("formPasswordButtonChangePassword", resourceCulture);
            }
        }
        
        internal static string formPasswordButtonConfirm {
            get {
                return ResourceManager.GetString("formPasswordButtonConfirm", resourceCulture);
            }
        }
        
        internal static string formPasswordEnterCorrectPasswordWaringMsg {
            get {
                return ResourceManager.GetString("formPasswordEnterCorrectPasswordWaringMsg", resourceCulture);
            }
        }
        
        internal static string formPasswordLabelEnterNewPassword {
            get {
                return ResourceManager.GetString("formPasswordLabelEnterNewPassword", resourceCulture);
            }
        }
        
        internal static string formPasswordLabelEnterPassword {
            get {
                return ResourceManager.GetString("formPasswordLabelEnterPassword", resourceCulture);
            }
        }
        
        internal static string formPasswordNewPasswordUpdatedCaption {
            get {
                return ResourceManager.GetString("formPasswordNewPasswordUpdatedCaption", resourceCulture);
            }
        }
        
        internal static string formPasswordNewPasswordUpdatedMsg {
            get {
                return ResourceManager.GetString("formPasswordNewPasswordUpdatedMsg", resourceCulture);
            }
        }
        
        internal static string formPasswordTitle {
            get {
                return ResourceManager.GetString("formPasswordTitle", resourceCulture);
            }
        }
        
        internal static string formPasswordWrongPasswordCaption {
            get {
                return ResourceManager.GetString("formPasswordWrongPasswordCaption", resourceCulture);
            }
        }
        
        internal static string msgChannelTuningWarning {
            get {
                return ResourceManager.GetString("msgChannelTuningWarning", resourceCulture);
            }
        }
        
        internal static string msgDontTouch {
            get {
                return ResourceManager.GetString("msgDontTouch", resourceCulture);
            }
        }
        
        internal static string msgDrawingCancelButton {
            get {
                return ResourceManager.GetString("msgDrawingCancelButton", resourceCulture);
            }
        }
        
        internal static string msgDrawingCancelChangesButton {
            get {
                return ResourceManager.GetString("msgDrawingCancelChangesButton", resourceCulture);
            }
        }
        
        internal static string msgDrawingClearScreenButton {
            get {
                return ResourceManager.GetString("msgDrawingClearScreenButton", resourceCulture);
            }
        }
        
        internal static string msgDrawingConfirmBehaviorWarning {
            get {
                return ResourceManager.GetString("msgDrawingConfirmBehaviorWarning", resourceCulture);
            }
        }
        
        internal static string msgDrawingReportRateLabel {
            get {
                return ResourceManager.GetString("msgDrawingReportRateLabel", resourceCulture);
            }
        }
        
        internal static string msgDrawingReserveChangesButton {
            get {
                return ResourceManager.GetString("msgDrawingReserveChangesButton", resourceCulture);
            }
        }
        
        internal static string msgDrawingTimeoutLabel {
            get {
                return ResourceManager.GetString("msgDrawingTimeoutLabel", resourceCulture);
            }
        }
        
        internal static string msgDrawingTimeoutUnit {
            get {
                return ResourceManager.GetString("msgDrawingTimeoutUnit", resourceCulture);
            }
        }
        
        internal static string msgDrawingWarning {
            get {
                return ResourceManager.GetString("msgDrawingWarning", resourceCulture);
            }
        }
        
        internal static string msgErrorCaptionDeviceLost {
            get {
                return ResourceManager.GetString("msgErrorCaptionDeviceLost", resourceCulture);
            }
        }
        
        internal static string msgErrorCaptionStoreParameters {
            get {
                return ResourceManager.GetString("msgErrorCaptionStoreParameters", resourceCulture);
            }
        }
        
        internal static string msgErrorMsgDeviceLost {
            get {
                return ResourceManager.GetString("msgErrorMsgDeviceLost", resourceCulture);
            }
        }
        
        internal static string msgErrorMsgStoreParametersFail {
            get {
                return ResourceManager.GetString("msgErrorMsgStoreParametersFail", resourceCulture);
            }
        }
        
        internal static string msgExportWifErrorMsg {
            get {
                return ResourceManager.GetString("msgExportWifErrorMsg", resourceCulture);
            }
        }
        
        internal static string msgExportXmlsErrorMsg {
            get {
                return ResourceManager.GetString("msgExportXmlsErrorMsg", resourceCulture);
            }
        }
        
        internal static string msgExportXmlsErrorTitle {
            get {
                return ResourceManager.GetString("msgExportXmlsErrorTitle", resourceCulture);
            }
        }
        
        internal static string msgGreatThanUpperLimit {
            get {
                return ResourceManager.GetString("msgGreatThanUpperLimit", resourceCulture);
            }
        }
        
        internal static string msgLessThanLowerLimit {
            get {
                return ResourceManager.GetString("msgLessThanLowerLimit", resourceCulture);
            }
        }
        
        internal static string msgNoiseDetectionWarning {
            get {
                return ResourceManager.GetString("msgNoiseDetectionWarning", resourceCulture);
            }
        }
        
        internal static string msgNotAnIntegerValue {
            get {
                return ResourceManager.GetString("msgNotAnIntegerValue", resourceCulture);
            }
        }
        
        internal static string msgOpenShortCheckWarning {
            get {
                return ResourceManager.GetString("msgOpenShortCheckWarning", resourceCulture);
            }
        }
        
        internal static string msgOperationDone {
            get {
                return ResourceManager.GetString("msgOperationDone", resourceCulture);
            }
        }
        
        internal static string msgOperationDoneTips {
            get {
                return ResourceManager.GetString("msgOperationDoneTips", resourceCulture);
            }
        }
        
        internal static string msgOutOfSuggestedIntervalWarning {
            get {
                return ResourceManager.GetString("msgOutOfSuggestedIntervalWarning", resourceCulture);
            }
        }
        
        internal static string msgOutOfSuggestedIntervalWarningTitle {
            get {
                return ResourceManager.GetString("msgOutOfSuggestedIntervalWarningTitle", resourceCulture);
            }
        }
        
        internal static string msgOutputConfigurationFilesWarning {
            get {
                return ResourceManager.GetString("msgOutputConfigurationFilesWarning", resourceCulture);
            }
        }
        
        internal static string msgPanelShiftWarning {
            get {
                return ResourceManager.GetString("msgPanelShiftWarning", resourceCulture);
            }
        }
        
        internal static string msgPleaseTouch {
            get {
                return ResourceManager.GetString("msgPleaseTouch", resourceCulture);
            }
        }
        
        internal static string msgRollbackFlashWarning {
            get {
                return ResourceManager.GetString("msgRollbackFlashWarning", resourceCulture);
            }
        }
        
        internal static string msgRollbackFlashWarningTitle {
            get {
                return ResourceManager.GetString("msgRollbackFlashWarningTitle", resourceCulture);
            }
        }
        
        internal static string msgThresholdAdjustmentFixedSpotsWarning {
            get {
                return ResourceManager.GetString("msgThresholdAdjustmentFixedSpotsWarning", resourceCulture);
            }
        }
        
        internal static string msgThresholdAdjustmentWarning {
            get {
                return ResourceManager.GetString("msgThresholdAdjustmentWarning", resourceCulture);
            }
        }
        
        internal static string msgTPMeasurementWarning {
            get {
                return ResourceManager.GetString("msgTPMeasurementWarning", resourceCulture);
            }
        }
        
        internal static string msgTpOrientationBottomLeft {
            get {
                return ResourceManager.GetString("msgTpOrientationBottomLeft", resourceCulture);
            }
        }
        
        internal static string msgTpOrientationCancelButton {
            get {
                return ResourceManager.GetString("msgTpOrientationCancelButton", resourceCulture);
            }
        }
        
        internal static string msgTpOrientationTopLeft {
            get {
                return ResourceManager.GetString("msgTpOrientationTopLeft", resourceCulture);
            }
        }
        
        internal static string msgTpOrientationTopRight {
            get {
                return ResourceManager.GetString("msgTpOrientationTopRight", resourceCulture);
            }
        }
        
        internal static string msgTpOrientationTouchCornerBottomLeft {
            get {
                return ResourceManager.GetString("msgTpOrientationTouchCornerBottomLeft", resourceCulture);
            }
        }
        
        internal static string msgTpOrientationTouchCornerTopLeft {
            get {
                return ResourceManager.GetString("msgTpOrientationTouchCornerTopLeft", resourceCulture);
            }
        }
        
        internal static string msgTpOrientationTouchCornerTopRight {
            get {
                return ResourceManager.GetString("msgTpOrientationTouchCornerTopRight", resourceCulture);
            }
        }
        
        internal static string msgUpdateAndBackupWifFilePathInfo {
            get {
                return ResourceManager.GetString("msgUpdateAndBackupWifFilePathInfo", resourceCulture);
            }
        }
        
        internal static string msgUpdateFirmwareWarning {
            get {
                return ResourceManager.GetString("msgUpdateFirmwareWarning", resourceCulture);
            }
        }
        
        internal static string msgUpdateParametersWarning {
            get {
                return ResourceManager.GetString("msgUpdateParametersWarning", resourceCulture);
            }
        }
        
        internal static string msgUpdateReportRateWarning {
            get {
                return ResourceManager.GetString("msgUpdateReportRateWarning", resourceCulture);
            }
        }
        
        internal static string msgWriteToFlashWarning {
            get {
                return ResourceManager.GetString("msgWriteToFlashWarning", resourceCulture);
            }
        }
        
        internal static string sdlgExportWifFileTile {
            get {
                return ResourceManager.GetString("sdlgExportWifFileTile", resourceCulture);
            }
        }
        
        internal static string sdlgExportXmlsFileTile {
            get {
                return ResourceManager.GetString("sdlgExportXmlsFileTile", resourceCulture);
            }
        }
        
        internal static string usercontrolChannelTuningCheckBoxEnable {
            get {
                return ResourceManager.GetString("usercontrolChannelTuningCheckBoxEnable", resourceCulture);
            }
        }
        
        internal static string usercontrolDrawingCheckBoxEnable {
            get {
                return ResourceManager.GetString("usercontrolDrawingCheckBoxEnable", resourceCulture);
            }
        }
        
        internal static string usercontrolOpenShortCheckCheckBoxEnable {
            get {
                return ResourceManager.GetString("usercontrolOpenShortCheckCheckBoxEnable", resourceCulture);
            }
        }
        
        internal static string usercontrolPanelShiftCheckBoxEnable {
            get {
                return ResourceManager.GetString("usercontrolPanelShiftCheckBoxEnable", resourceCulture);
            }
        }
        
        internal static string usercontrolPanelShiftLabelItemName {
            get {
                return ResourceManager.GetString("usercontrolPanelShiftLabelItemName", resourceCulture);
            }
        }
        
        internal static string usercontrolPanelShiftRadioButtonPanelWithConnectingDisplayUnit {
            get {
                return ResourceManager.GetString("usercontrolPanelShiftRadioButtonPanelWithConnectingDisplayUnit", resourceCulture);
            }
        }
        
        internal static string usercontrolPanelShiftRadioButtonPanelWithoutConnectingDisplayUnit {
            get {
                return ResourceManager.GetString("usercontrolPanelShiftRadioButtonPanelWithoutConnectingDisplayUnit", resourceCulture);
            }
        }
        
        internal static string usercontrolProcessedData {
            get {
                return ResourceManager.GetString("usercontrolProcessedData", resourceCulture);
            }
        }
        
        internal static string usercontrolReportRateCheckBoxEnable {
            get {
                return ResourceManager.GetString("usercontrolReportRateCheckBoxEnable", resourceCulture);
            }
        }
        
        internal static string usercontrolThresholdAdjustmentCheckBoxEnable {
            get {
                return ResourceManager.GetString("usercontrolThresholdAdjustmentCheckBoxEnable", resourceCulture);
            }
        }
        
        internal static string usercontrolThresholdAdjustmentLabelItemName {
            get {
                return ResourceManager.GetString("usercontrolThresholdAdjustmentLabelItemName", resourceCulture);
            }
        }
        
        internal static string usercontrolThresholdAdjustmentLabelSignalPercentage {
            get {
                return ResourceManager.GetString("usercontrolThresholdAdjustmentLabelSignalPercentage", resourceCulture);
            }
        }
        
        internal static string usercontrolThresholdAdjustmentRadioButtonAlongTheBorder {
            get {
                return ResourceManager.GetString("usercontrolThresholdAdjustmentRadioButtonAlongTheBorder", resourceCulture);
            }
        }
        
        internal static string usercontrolThresholdAdjustmentRadioButtonFixedSpots {
            get {
                return ResourceManager.GetString("usercontrolThresholdAdjustmentRadioButtonFixedSpots", resourceCulture);
            }
        }
        
        internal static string usercontrolTPMeasurementCheckBoxEnable {
            get {
                return ResourceManager.GetString("usercontrolTPMeasurementCheckBoxEnable", resourceCulture);
            }
        }
        
        internal static string usercontrolTriggerThresholdCheckBoxEnable {
            get {
                return ResourceManager.GetString("usercontrolTriggerThresholdCheckBoxEnable", resourceCulture);
            }
        }
        
        internal static string usercontrolTriggerThresholdLabelItemName {
            get {
                return ResourceManager.GetString("usercontrolTriggerThresholdLabelItemName", resourceCulture);
            }
        }
        
        internal static string usercontrolTriggerThresholdRadioButtonProcessedDataGreaterThan {
            get {
                return ResourceManager.GetString("usercontrolTriggerThresholdRadioButtonProcessedDataGreaterThan", resourceCulture);
            }
        }
        
        internal static string usercontrolTriggerThresholdThreePercentOfRawData {
            get {
                return ResourceManager.GetString("usercontrolTriggerThresholdThreePercentOfRawData", resourceCulture);
            }
        }
        
        internal static string usercontrolUpdateFiemwareButtonBrowse {
            get {
                return ResourceManager.GetString("usercontrolUpdateFiemwareButtonBrowse", resourceCulture);
            }
        }
        
        internal static string usercontrolUpdateFiemwareCheckBoxEnable {
            get {
                return ResourceManager.GetString("usercontrolUpdateFiemwareCheckBoxEnable", resourceCulture);
            }
        }
        
        internal static string usercontrolUpdateParameterCheckBoxEnable {
            get {
                return ResourceManager.GetString("usercontrolUpdateParameterCheckBoxEnable", resourceCulture);
            }
        }
    }
}
