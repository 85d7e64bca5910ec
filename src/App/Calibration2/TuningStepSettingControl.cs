using System.Drawing;
using System.Windows.Forms;

using ActivePen.CorrectionEditor;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// A one-shot tuning-step row laid out like its siblings: the enable box in a 180-pixel first
	/// cell, the step's options in the second. The firmware and parameter rows check and lock it.
	/// </summary>
	public abstract class TuningStepSettingControl : UserControl, ISettingControl, IEnableControl
	{
		public CheckBox EnableCheckBox;
		protected FlowLayoutPanel OptionPanel;
		private TableLayoutPanel tableLayoutPanelMain;

		protected TuningStepSettingControl(string enableTextKey)
		{
			this.tableLayoutPanelMain = new TableLayoutPanel();
			this.EnableCheckBox = new CheckBox();
			this.OptionPanel = new FlowLayoutPanel();
			this.tableLayoutPanelMain.SuspendLayout();
			this.SuspendLayout();
			this.tableLayoutPanelMain.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanelMain.ColumnCount = 2;
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180f));
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanelMain.RowCount = 1;
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanelMain.Controls.Add(this.EnableCheckBox, 0, 0);
			this.tableLayoutPanelMain.Controls.Add(this.OptionPanel, 1, 0);
			this.tableLayoutPanelMain.Dock = DockStyle.Fill;
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.EnableCheckBox.Anchor = AnchorStyles.Left;
			this.EnableCheckBox.AutoSize = true;
			this.EnableCheckBox.Checked = true;
			this.EnableCheckBox.Name = "checkBoxEnable";
			this.EnableCheckBox.Text = LocalizedStrings.GetString(enableTextKey);
			this.EnableCheckBox.UseVisualStyleBackColor = true;
			this.OptionPanel.Dock = DockStyle.Fill;
			this.OptionPanel.WrapContents = false;
			this.OptionPanel.Name = "flowLayoutPanelOption";
			this.Controls.Add(this.tableLayoutPanelMain);
			this.Size = new Size(660, 46);
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.tableLayoutPanelMain.PerformLayout();
			this.ResumeLayout(false);
		}

		public abstract void SaveSettings();

		public abstract void LoadSettings();

		public void SetChecked(bool status)
		{
			this.EnableCheckBox.Checked = status;
		}

		/// <summary>
		/// Only the box is locked; the options keep their state.
		/// </summary>
		public void SetEnabled(bool status)
		{
			this.EnableCheckBox.Enabled = status;
		}

		/// <summary>
		/// Adds an option control with the given name and localized text.
		/// </summary>
		protected T AddOption<T>(T control, string name, string textKey) where T : Control
		{
			control.Name = name;
			if (textKey != null)
			{
				control.Text = LocalizedStrings.GetString(textKey);
			}
			control.Anchor = AnchorStyles.Left;
			control.AutoSize = true;
			this.OptionPanel.Controls.Add(control);
			return control;
		}
	}
}
