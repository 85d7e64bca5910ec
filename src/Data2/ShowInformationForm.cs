/*
 * Builds a read-only text report in two parts: the frequency hopping registers as stored in the
 * connected controller's parameter map, then the values currently typed into the hopping window's
 * own controls. The text is assembled once in the constructor, so the window does not follow later
 * changes.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using A;
using ActivePen.CorrectionEditor;

namespace Data2
{
	/// <summary>
	/// The Show Information window of the frequency hopping window: the hopping set number and the
	/// groups' registers in the controller's configuration table, and the groups the window holds.
	/// </summary>
	internal class ShowInformationForm : Form
	{
		private TextBox textBoxInformation;

		public ShowInformationForm(DeviceConnection device, FrequencyHoppingForm hopping)
		{
			StringBuilder text = new StringBuilder();
			string setNumber = device.Parameters.Find("Hopping Set Number", false).ToString();
			text.AppendLine("Configuration table : Hopping Set Number = " + setNumber);
			// Convert.ToInt32 parses the set number found above; text that is not a whole number
			// throws FormatException, and then no window is built.
			for (int group = 0; group < Convert.ToInt32(setNumber); group++)
			{
				text.Append("  Group " + group + " :");
				foreach (string name in FrequencyHoppingInfoControl.RegisterNames)
				{
					// Each group's registers are looked up by section FHopping and by the group
					// names Group0, Group1 and so on.
					text.Append(" " + name + " = " + device.Parameters.GetRegister("FHopping", "Group" + group, name, false));
				}
				text.AppendLine();
			}
			// These lines read the window's combo boxes and text boxes directly, so unsaved edits
			// are shown. The group count in this part comes from the window, not the controller.
			text.AppendLine("Window : Number of Tables = " + hopping.tableCountCombo.Text + ", Number of Edges = " + hopping.edgeCountCombo.Text + ", Burst type = " + hopping.burstTypeCombo.Text);
			for (int group = 0; group < hopping.GroupCount; group++)
			{
				FrequencyHoppingInfoControl info = hopping.groups[group];
				text.AppendLine("  Group " + group + " : Clock = " + info.textBoxClockMhz.Text + " MHz, Integration = " + info.textBoxIntegrationTime.Text + " us, Transfer = " + info.textBoxTransferTime.Text + " us, TCON_DAQ_CONFIG = " + info.textBoxDaqConfig.Text + ", TCON_CD_CONFIG1 = " + info.textBoxCdConfig1.Text + ", TCON_CSA_CTRL0 = " + info.textBoxCsaCtrl0.Text);
			}

			this.textBoxInformation = new TextBox();
			this.textBoxInformation.Name = "textBoxInformation";
			this.textBoxInformation.Dock = DockStyle.Fill;
			this.textBoxInformation.Multiline = true;
			this.textBoxInformation.ReadOnly = true;
			this.textBoxInformation.ScrollBars = ScrollBars.Both;
			this.textBoxInformation.WordWrap = false;
			this.textBoxInformation.Font = new Font(FontFamily.GenericMonospace, 9f);
			this.textBoxInformation.Text = text.ToString();
			this.Controls.Add(this.textBoxInformation);
			this.ClientSize = new Size(900, 300);
			this.Name = "w";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Show Information";
		}
	}
}
