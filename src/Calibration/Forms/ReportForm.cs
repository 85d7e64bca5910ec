/*
 * Shows the latest touch and pen reports in a list with one fixed row per contact id plus a final
 * pen row, which the report handlers fill in place. OnRegionReport creates the two region windows
 * lazily and feeds them, and OnVisibleChanged brings them up whenever this window becomes visible.
 * All three windows share HideOnClose, which turns a user close into a hide.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ActivePneAcquisition;
using App.Calibration;
using Measurements;

namespace Calibration.Forms
{
	/// <summary>
	/// Live view of the latest reports: one row per contact id 1..maxContacts and one for the pen.
	/// Region reports go to the region count and region message windows. Closing any of the three
	/// only hides it, so it can be shown again.
	/// </summary>
	internal class ReportForm : Form
	{
		private int maxContacts;

		private ListView listViewReports;

		private Label labelTimestamp;

		private RegionCountForm regionCountForm;

		private RegionMessageForm regionMessageForm;

		public ReportForm(int maxContacts)
		{
			this.maxContacts = maxContacts;
			this.InitializeComponent();
			this.Icon = IconProvider.GetIcon();
			this.FormClosing += this.HideOnClose;
			// The row index is id − 1, so with maxContacts = 10 the contacts fill rows 0 to 9 and
			// the pen row is 10, the index OnPenReport writes.
			for (int id = 1; id <= maxContacts; id++)
			{
				this.listViewReports.Items.Add(new ListViewItem(new string[] { id.ToString(), "", "", "", "", "" }));
			}
			this.listViewReports.Items.Add(new ListViewItem(new string[] { "Pen", "", "", "", "", "" }));
		}

		public void OnTouchReport(object sender, TouchFrameEventArgs e)
		{
			TouchFrame frame = e.Trajectory;
			this.labelTimestamp.Text = "Timestamp: " + frame.Timestamp;
			for (int i = 0; i < this.maxContacts; i++)
			{
				TouchPoint? point = frame.FindContact(i + 1);
				// A missing contact passes present = false, so the zeros from GetValueOrDefault
				// are not shown and the row's X, Y and Tip cells go blank.
				this.ShowRow(i, point.HasValue, point.GetValueOrDefault().RawXCoordinate, point.GetValueOrDefault().RawYCoordinate, point.GetValueOrDefault().Tip, "", "");
			}
		}

		public void OnPenReport(object sender, PenEventArgs e)
		{
			PenReport report = e.GetReport();
			string flags = (report.InRange ? "InRange " : "") + (report.Barrel ? "Barrel " : "") + (report.Invert ? "Invert " : "") + (report.Eraser ? "Eraser" : "");
			// The pen row is always marked present. Flags are joined with spaces and trimmed, so
			// InRange with Barrel gives "InRange Barrel".
			this.ShowRow(this.maxContacts, true, report.X, report.Y, report.Tip ? 1 : 0, report.Pressure.ToString(), flags.Trim());
		}

		/// <summary>
		/// The region windows are made on the first region report and shown with this window.
		/// </summary>
		public void OnRegionReport(object sender, RegionEventArgs e)
		{
			if (this.regionCountForm == null)
			{
				this.regionCountForm = new RegionCountForm();
				this.regionMessageForm = new RegionMessageForm();
				this.regionCountForm.FormClosing += this.HideOnClose;
				this.regionMessageForm.FormClosing += this.HideOnClose;
				// Calling OnVisibleChanged here shows the new windows at once if this one is
				// already visible, rather than waiting for its next show.
				this.OnVisibleChanged(EventArgs.Empty);
			}
			this.regionCountForm.UpdateCounts(e.Regions);
			StringBuilder message = new StringBuilder("Regions (id = count):");
			foreach (RegionEntry region in e.Regions)
			{
				// Two regions, ids 1 and 3 with counts 12 and 4, give "Regions (id = count): 1 =
				// 12; 3 = 4;" followed by a newline.
				message.Append(" " + region.Id + " = " + region.Count + ";");
			}
			this.regionMessageForm.AppendMessage(message.AppendLine().ToString());
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if (this.Visible && this.regionCountForm != null)
			{
				this.regionCountForm.Show();
				this.regionMessageForm.Show();
			}
			base.OnVisibleChanged(e);
		}

		private void ShowRow(int row, bool present, int x, int y, int tip, string pressure, string flags)
		{
			ListViewItem.ListViewSubItemCollection cells = this.listViewReports.Items[row].SubItems;
			cells[1].Text = present ? x.ToString() : "";
			cells[2].Text = present ? y.ToString() : "";
			cells[3].Text = present ? tip.ToString() : "";
			// Pressure and flags are always written; touch rows pass empty strings, so those cells
			// are cleared.
			cells[4].Text = pressure;
			cells[5].Text = flags;
		}

		private void HideOnClose(object sender, FormClosingEventArgs e)
		{
			// Only a user close is cancelled; closes for other reasons, such as application exit,
			// go through.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				((Form)sender).Hide();
			}
		}

		private void InitializeComponent()
		{
			this.listViewReports = new ListView();
			this.labelTimestamp = new Label();
			this.SuspendLayout();
			this.listViewReports.Dock = DockStyle.Fill;
			this.listViewReports.FullRowSelect = true;
			this.listViewReports.GridLines = true;
			this.listViewReports.Name = "listViewReports";
			this.listViewReports.View = View.Details;
			foreach (string column in new string[] { "ID", "X", "Y", "Tip", "Pressure", "Flags" })
			{
				this.listViewReports.Columns.Add(column, column == "Flags" ? 150 : 60);
			}
			this.labelTimestamp.Dock = DockStyle.Top;
			this.labelTimestamp.Name = "labelTimestamp";
			this.labelTimestamp.Text = "Timestamp:";
			this.labelTimestamp.TextAlign = ContentAlignment.MiddleLeft;
			this.ClientSize = new Size(460, 300);
			this.Controls.Add(this.listViewReports);
			this.Controls.Add(this.labelTimestamp);
			this.Name = "ReportForm";
			this.ShowInTaskbar = false;
			this.Text = "Input Reports";
			this.ResumeLayout(false);
		}
	}
}
