/*
 * Builds a language drop-down strip and a panel of five main buttons, adds both to the form's
 * controls, and fills their texts from LocalizedStrings. Picking a drop-down item calls
 * SetLanguage, which switches the language in LocalizedStrings and then rewrites every text
 * through ApplyLanguage. InitializeLanguageAndButtons must run before either of those, because
 * they use the fields it creates. It ends by calling ApplyLanguage, since the buttons are created
 * with no text.
 */
using System.Drawing;
using System.Windows.Forms;

using Measurements;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// The main window's language drop-down and its row of main buttons.
	/// </summary>
	internal partial class MainForm
	{
		private ToolStrip toolStripLanguage;
		private ToolStripDropDownButton toolStripDropDownButtonLanguage;
		private FlowLayoutPanel flowLayoutPanelButtons;
		private Button buttonStartTuning;
		private Button buttonAdvancedSetting;
		private Button buttonTerminalCorrection;
		private Button buttonExportWif;
		private Button buttonExportXmls;

		/// <summary>
		/// Switches the texts to English or Simplified Chinese ("En" / "ZhHans").
		/// </summary>
		private void SetLanguage(string name)
		{
			LocalizedStrings.SetLanguage(name);
			// Controls keep the strings they were given, so the texts must be assigned again after
			// every language switch.
			ApplyLanguage();
		}

		private void ApplyLanguage()
		{
			// Each key is looked up on every call, so the texts follow whatever language
			// LocalizedStrings currently holds.
			toolStripDropDownButtonLanguage.Text = LocalizedStrings.GetString("formMainAutoTuningToolStripDropDownButtonLanguage");
			buttonStartTuning.Text = LocalizedStrings.GetString("formMainAutoTuningButtonStartTuning");
			buttonAdvancedSetting.Text = LocalizedStrings.GetString("formMainAutoTuningButtonAdvancedSetting");
			buttonTerminalCorrection.Text = LocalizedStrings.GetString("formMainAutoTuningButtonTerminalCorrection");
			buttonExportWif.Text = LocalizedStrings.GetString("formMainAutoTuningButtonExportWif");
			buttonExportXmls.Text = LocalizedStrings.GetString("formMainAutoTuningButtonExportXmls");
		}

		private void InitializeLanguageAndButtons()
		{
			toolStripLanguage = new ToolStrip();
			toolStripDropDownButtonLanguage = new ToolStripDropDownButton();
			toolStripDropDownButtonLanguage.Name = "toolStripDropDownButtonLanguage";
			toolStripDropDownButtonLanguage.DisplayStyle = ToolStripItemDisplayStyle.Text;
			// The item labels are fixed strings that ApplyLanguage never touches; each click
			// lambda captures its own language code.
			toolStripDropDownButtonLanguage.DropDownItems.Add(new ToolStripMenuItem("English", null, (sender, e) => SetLanguage("En"), "toolStripMenuItemEnglish"));
			toolStripDropDownButtonLanguage.DropDownItems.Add(new ToolStripMenuItem("简体中文", null, (sender, e) => SetLanguage("ZhHans"), "toolStripMenuItemChinese"));
			toolStripLanguage.Items.Add(toolStripDropDownButtonLanguage);
			toolStripLanguage.Name = "toolStripLanguage";

			flowLayoutPanelButtons = new FlowLayoutPanel();
			flowLayoutPanelButtons.Dock = DockStyle.Top;
			flowLayoutPanelButtons.AutoSize = true;
			flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
			// AddMainButton adds to flowLayoutPanelButtons, so the panel must already exist; the
			// buttons appear in the order of these calls.
			buttonStartTuning = AddMainButton("buttonStartTuning");
			buttonAdvancedSetting = AddMainButton("buttonAdvancedSetting");
			buttonTerminalCorrection = AddMainButton("buttonTerminalCorrection");
			buttonExportWif = AddMainButton("buttonExportWif");
			buttonExportXmls = AddMainButton("buttonExportXmls");

			// Both bars sit directly above the output log (index 0) and below any menu of the window.
			Controls.Add(toolStripLanguage);
			Controls.Add(flowLayoutPanelButtons);
			Controls.SetChildIndex(toolStripLanguage, 1);
			// After both calls the buttons panel has index 1 and the language strip is pushed to
			// 2; docking starts from the highest index, so the strip ends up above the buttons.
			Controls.SetChildIndex(flowLayoutPanelButtons, 1);
			ApplyLanguage();
		}

		/// <summary>
		/// AutoSize with a 120×30 minimum lets a button widen for longer translations but never
		/// shrink below that size.
		/// </summary>
		private Button AddMainButton(string name)
		{
			Button button = new Button();
			button.Name = name;
			button.AutoSize = true;
			button.MinimumSize = new Size(120, 30);
			flowLayoutPanelButtons.Controls.Add(button);
			return button;
		}
	}
}
