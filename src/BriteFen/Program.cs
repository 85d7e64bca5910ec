using System;
using System.Drawing;
using System.Windows.Forms;

using ActivePen.CorrectionEditor;

namespace BriteFen
{
	/// <summary>
	/// Start of the program: shows the main window, which must be the first open form.
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// The program icon (a blank placeholder).
		/// </summary>
		public static Icon ico = new Icon(typeof(Program).Assembly.GetManifestResourceStream("BriteFen.Resources.AutoTuningTool.ico"));

		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}

		/// <summary>
		/// Appends text, which already carries its prefix and line end, to the main window's output log.
		/// Safe to call from a worker thread.
		/// </summary>
		public static void OutputMessage(string text)
		{
			MainForm main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] as MainForm : null;
			if (main != null)
			{
				main.AppendOutput(text);
			}
		}

		/// <summary>
		/// Appends internal details (section table, errors of earlier attempts) to the same output log.
		/// </summary>
		public static void OutputMessageInternal(string text)
		{
			OutputMessage(text);
		}
	}
}
