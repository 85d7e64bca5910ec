using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using A;
using ActivePen.CorrectionEditor;
using App.Calibration;
using Measurements;

namespace Data2
{
	/// <summary>
	/// The Table Lookup dialog of the frequency hopping window. Each row is a ValueRow: the set
	/// number, then a clock (MHz) and an integration time (us) for each of the four hopping groups,
	/// taken four at a time from the integration time presets. The row holding the controller's own
	/// clock and integration time is selected first. accepted tells that a row was taken; selectedValues then holds
	/// its eight values, the edge count (5) and the burst count (4).
	/// </summary>
	internal class TableLookupForm : Form
	{
		public bool accepted;

		public double[] selectedValues = new double[10];

		private List<ValueRow> rows = new List<ValueRow>();

		private ListView listViewRows;

		private Button buttonOk;

		private Button buttonCancel;

		public TableLookupForm(DeviceConnection device)
		{
			this.InitializeComponent();
			for (int first = 0; first + 4 <= IntegrationTimeForm.FastIntegrationTimes.Length; first += 4)
			{
				string line = (first / 4).ToString();
				for (int preset = first; preset < first + 4; preset++)
				{
					line += " " + IntegrationTimeForm.FastIntegrationLimits[preset].ToString(CultureInfo.InvariantCulture) + " " + IntegrationTimeForm.FastIntegrationTimes[preset].ToString(CultureInfo.InvariantCulture);
				}
				ValueRow row = new ValueRow(line);
				double[] values = Values(row);
				ListViewItem item = new ListViewItem("Set " + row.FirstValue());
				for (int group = 0; group < 4; group++)
				{
					item.SubItems.Add(values[group * 2].ToString("F3") + " MHz, " + values[group * 2 + 1].ToString("F3") + " us");
				}
				item.SubItems.Add(values[8].ToString());
				item.SubItems.Add(values[9].ToString());
				this.rows.Add(row);
				this.listViewRows.Items.Add(item);
			}
			this.listViewRows.Items[Math.Max(0, this.FindRow(device))].Selected = true;
		}

		/// <summary>
		/// The row with a group at the controller's clock code and integration time, or -1.
		/// </summary>
		private int FindRow(DeviceConnection device)
		{
			if (device == null || device.Parameters == null)
			{
				return -1;
			}
			uint clock = (uint)(device.Parameters.GetRegister("Controller", "AFE", "AFE_FREQ_10", false) as global::c.RegisterValue).GetValue();
			uint daq = (uint)(device.Parameters.GetRegister("Touch Sensor", "TS", "TCON_DAQ_CONFIG", false) as global::c.RegisterValue).GetValue();
			TimingResult timing = default(TimingResult);
			new TimingConfig().CalculateExplicit(clock, (daq >> 8) & 0x1F, (daq >> 4) & 0x07, 0, 0, ref timing);
			return this.rows.FindIndex(row =>
			{
				double[] values = Values(row);
				for (int group = 0; group < 4; group++)
				{
					if (Math.Round(values[group * 2] * 10) == clock && Math.Abs(values[group * 2 + 1] - timing.internal_time_setting.integration_time) < 0.1)
					{
						return true;
					}
				}
				return false;
			});
		}

		/// <summary>
		/// The eight clock and integration values of a row, then its edge and burst counts.
		/// </summary>
		private static double[] Values(ValueRow row)
		{
			return new double[] { row.SecondValue(), row.ThirdValue(), row.FourthValue(), row.FifthValue(), row.SixthValue(), row.SeventhValue(), row.EighthValue(), row.NinthValue(), row.ConstantFive(), row.ConstantFour() };
		}

		private void Accept()
		{
			if (this.listViewRows.SelectedIndices.Count > 0)
			{
				this.selectedValues = Values(this.rows[this.listViewRows.SelectedIndices[0]]);
				this.accepted = true;
			}
			this.Close();
		}

		private void InitializeComponent()
		{
			this.listViewRows = new ListView();
			this.buttonOk = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.listViewRows.Name = "listViewRows";
			this.listViewRows.View = View.Details;
			this.listViewRows.FullRowSelect = true;
			this.listViewRows.HideSelection = false;
			this.listViewRows.MultiSelect = false;
			this.listViewRows.Location = new Point(8, 8);
			this.listViewRows.Size = new Size(784, 180);
			this.listViewRows.Columns.Add("Set", 60);
			for (int group = 0; group < 4; group++)
			{
				this.listViewRows.Columns.Add("Group " + group, 150);
			}
			this.listViewRows.Columns.Add("Edges", 60);
			this.listViewRows.Columns.Add("Bursts", 60);
			this.listViewRows.DoubleClick += (s, e) => this.Accept();
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Text = "OK";
			this.buttonOk.Location = new Point(626, 196);
			this.buttonOk.Size = new Size(80, 23);
			this.buttonOk.Click += (s, e) => this.Accept();
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Location = new Point(712, 196);
			this.buttonCancel.Size = new Size(80, 23);
			this.buttonCancel.Click += (s, e) => this.Close();
			this.ClientSize = new Size(800, 228);
			this.Controls.Add(this.listViewRows);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "x";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Table Lookup";
			this.ResumeLayout(false);
		}
	}
}
