using System;
using System.Drawing;
using System.Text;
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
		/// Text given to the log and not yet shown, in the order it was given.
		/// </summary>
		private readonly StringBuilder pendingOutput = new StringBuilder();

		/// <summary>
		/// Appends text to the output log, on the UI thread.
		/// </summary>
		public void AppendOutput(string text)
		{
			lock (pendingOutput)
			{
				pendingOutput.Append(text);
			}
			if (textBoxOutput.InvokeRequired)
			{
				textBoxOutput.BeginInvoke(new Action(ShowPendingOutput));
				return;
			}
			ShowPendingOutput();
		}

		/// <summary>
		/// Shows all text given so far: Mono may run calls posted from a worker out of order, and
		/// the log keeps the order in which the text was given.
		/// </summary>
		private void ShowPendingOutput()
		{
			string text;
			lock (pendingOutput)
			{
				text = pendingOutput.ToString();
				pendingOutput.Clear();
			}
			if (text.Length > 0)
			{
				textBoxOutput.AppendText(text);
			}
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
