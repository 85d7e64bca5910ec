using System;
using System.Drawing;
using System.Windows.Forms;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// The program's main window. It hosts the output log that Program.OutputMessage writes to.
	/// </summary>
	internal partial class MainForm : Form
	{
		private TextBox textBoxOutput;

		public MainForm()
		{
			InitializeComponent();
			InitializeDevice();
			InitializeActivePen();
			InitializePerformance();
			InitializeFrequencyHopping();

			Icon = global::BriteFen.Program.ico;
			InitializeLanguageAndButtons();
			InitializeAdvancedSetting();
			InitializeTerminalCorrection();
			InitializeDevicePage();
			InitializeStartTuning();
			InitializeExport();
		}

		/// <summary>
		/// Appends text to the output log, on the UI thread.
		/// </summary>
		public void AppendOutput(string text)
		{
			if (textBoxOutput.InvokeRequired)
			{
				textBoxOutput.BeginInvoke(new Action<string>(AppendOutput), text);
				return;
			}
			textBoxOutput.AppendText(text);
		}

		private void InitializeComponent()
		{
			textBoxOutput = new TextBox();
			SuspendLayout();
			textBoxOutput.Dock = DockStyle.Bottom;
			textBoxOutput.Height = 150;
			textBoxOutput.Multiline = true;
			textBoxOutput.ReadOnly = true;
			textBoxOutput.ScrollBars = ScrollBars.Both;
			textBoxOutput.WordWrap = false;
			textBoxOutput.Font = new Font(FontFamily.GenericMonospace, 9f);
			textBoxOutput.Name = "textBoxOutput";
			Controls.Add(textBoxOutput);
			ClientSize = new Size(900, 760);
			Name = "MainForm";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Auto Tuning Tool";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
