/*
 * Edits the threshold adjustment step of the one-shot run: the enable box, a choice between
 * along-the-border and fixed spots, and a signal percentage, kept through a
 * ThresholdAdjustmentStore on the temporary settings file. SaveSettings sends all three as
 * ThresholdAdjustmentData, with the border choice carried as one flag. LoadSettings runs the
 * store's Execute before reading anything back.
 */
using System.Windows.Forms;

using ActivePen.CorrectionEditor;
using Firmware;

namespace App.Calibration2
{
	/// <summary>
	/// One-shot row of the threshold adjustment: along the border or at fixed spots, and the
	/// signal percentage (20 to 40, default 35, as in the Terminal Correction window).
	/// </summary>
	public class ThresholdAdjustmentSettingControl : TuningStepSettingControl
	{
		private ThresholdAdjustmentStore store;
		private RadioButton radioButtonAlongTheBorder;
		private RadioButton radioButtonFixedSpots;
		private NumericUpDown numericUpDownSignalPercentage;

		public ThresholdAdjustmentSettingControl()
			: base("usercontrolThresholdAdjustmentCheckBoxEnable")
		{
			this.Name = "UserControlThresholdAdjustmentSetting";
			this.radioButtonAlongTheBorder = this.AddOption(new RadioButton(), "radioButtonAlongTheBorder", "usercontrolThresholdAdjustmentRadioButtonAlongTheBorder");
			this.radioButtonFixedSpots = this.AddOption(new RadioButton(), "radioButtonFixedSpots", "usercontrolThresholdAdjustmentRadioButtonFixedSpots");
			this.radioButtonFixedSpots.Checked = true;
			this.AddOption(new Label(), "labelSignalPercentage", "usercontrolThresholdAdjustmentLabelSignalPercentage");
			// The spin box gets no caption key; the label added just before it names it.
			this.numericUpDownSignalPercentage = this.AddOption(new NumericUpDown(), "numericUpDownSignalPercentage", null);
			this.numericUpDownSignalPercentage.AutoSize = false;
			this.numericUpDownSignalPercentage.Width = 50;
			// Minimum and Maximum are set before Value because NumericUpDown throws
			// ArgumentOutOfRangeException for a Value outside them. The same applies when
			// LoadSettings sets a stored percentage outside 20 to 40.
			this.numericUpDownSignalPercentage.Minimum = 20;
			this.numericUpDownSignalPercentage.Maximum = 40;
			this.numericUpDownSignalPercentage.Value = 35;
			this.store = new ThresholdAdjustmentStore(SettingsFactory.LoadTmpFilePath());
		}

		public override void SaveSettings()
		{
			this.store.Apply(new ThresholdAdjustmentData(this.EnableCheckBox.Checked, this.radioButtonAlongTheBorder.Checked, (int)this.numericUpDownSignalPercentage.Value));
		}

		public override void LoadSettings()
		{
			this.store.Execute();
			this.EnableCheckBox.Checked = this.store.GetEnabled();
			this.radioButtonAlongTheBorder.Checked = this.store.IsAlongTheBorder();
			this.radioButtonFixedSpots.Checked = !this.store.IsAlongTheBorder();
			this.numericUpDownSignalPercentage.Value = this.store.GetSignalPercentage();
		}
	}
}
