using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Calibration
{
	/// <summary>
	/// Shows a text file read-only, for reports when no spreadsheet program is registered.
	/// </summary>
	internal class TextViewerForm : Form
	{
		/// <summary>
		/// One item per line: a text box lays out a report of some hundred KB far too slowly under Mono.
		/// </summary>
		private ListBox listBoxContent;

		public TextViewerForm(string path)
		{
			this.listBoxContent = new ListBox();
			this.listBoxContent.Dock = DockStyle.Fill;
			this.listBoxContent.HorizontalScrollbar = true;
			this.listBoxContent.IntegralHeight = false;
			this.listBoxContent.Font = new Font(FontFamily.GenericMonospace, 9f);
			this.listBoxContent.Name = "listBoxContent";
			this.listBoxContent.Items.AddRange(File.ReadAllLines(path));
			this.Controls.Add(this.listBoxContent);
			this.ClientSize = new Size(800, 600);
			this.Icon = global::ActivePneAcquisition.IconProvider.GetIcon();
			this.Text = Path.GetFileName(path);
		}
	}
}
