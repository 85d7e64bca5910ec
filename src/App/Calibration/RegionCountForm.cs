using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using ActivePneAcquisition;
using A;

namespace App.Calibration
{
    /// <summary>
    /// Shows touch counts for regions 1 to 32, spread over four tabs of 10, 10, 10 and 2 rows.
    /// </summary>
    public class RegionCountForm : Form
    {
        
        private IContainer components;
        private TabControl tabControlRegionCount;
        private TabPage tabPageFirst;
        private TabPage tabPageSecond;
        private TabPage tabPageThird;
        private TabPage tabPageFourth;
        private DataGridView dataGridViewFirst;
        private DataGridView dataGridViewSecond;
        private DataGridView dataGridViewThird;
        private DataGridViewTextBoxColumn columnId1;
        private DataGridViewTextBoxColumn columnCount1;
        private DataGridViewTextBoxColumn columnId2;
        private DataGridViewTextBoxColumn columnCount2;
        private DataGridViewTextBoxColumn columnId3;
        private DataGridViewTextBoxColumn columnCount3;
        private DataGridView dataGridViewFourth;
        private DataGridViewTextBoxColumn columnId4;
        private DataGridViewTextBoxColumn columnCount4;

        private List<DataGridView> gridViews = new List<DataGridView>();

        // Public Methods (2) 

        public RegionCountForm()
        {
            this.Icon = IconProvider.GetIcon();

            //
            // This call is required by the Windows Form Designer.
            //
            this.InitializeComponent();
            this.TopMost = true;
            // The 10/10/10/2 row counts must match the paging in UpdateCounts; a region id with no
            // row there throws.
            this.dataGridViewFirst.RowCount = 10;
            this.dataGridViewSecond.RowCount = 10;
            this.dataGridViewThird.RowCount = 10;
            this.dataGridViewFourth.RowCount = 2;
            // List order is the page index used by UpdateCounts, so it must follow the tab order
            // 1-10, 11-20, 21-30, 31-32.
            this.gridViews.Add(this.dataGridViewFirst);
            this.gridViews.Add(this.dataGridViewSecond);
            this.gridViews.Add(this.dataGridViewThird);
            this.gridViews.Add(this.dataGridViewFourth);
            foreach (var dataGridView in this.gridViews)
            {
                foreach (DataGridViewColumn clmn in dataGridView.Columns)
                {
                    clmn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    clmn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
            }
        }

        /// <summary>
        /// Each region's A is expected to be 1 to 32. Regions missing from the list show blank
        /// cells, because every cell is cleared first.
        /// </summary>
        public void UpdateCounts(List<RegionEntry> regions)
        {
            this.ClearCells();
            // More than 32 entries shows an error and leaves every grid empty.
            if (regions.Count > 32)
            {
                MessageBox.Show("Invalid region data.", "Invalid Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
            else
            {                
                foreach (var data in regions)
                {
                    // Example: A = 23 gives page 2, row 2 (third row of tab "21 - 30"); A = 31
                    // gives page 3, row 0.
                    int page = (data.Id - 1) / 10;
                    int row = (data.Id - 1) % 10;
                    DataGridViewCell celA = this.gridViews[page].Rows[row].Cells[0];
                    var val = data.Id;
                    celA.Value = val.ToString();
                    DataGridViewCell celB = this.gridViews[page].Rows[row].Cells[1];
                    val = data.Count;
                    celB.Value = val.ToString();
                }
            }

            foreach (var view in this.gridViews)
            {
                view.Refresh();
            }    
        
        }

        // Private Methods (2) 

        private void ClearCells()
        {
            foreach (var dataGridView in this.gridViews)
            {
                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        // Blank string rather than null, so cleared cells render as empty text.
                        cell.Value = "";
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControlRegionCount = new TabControl();
            this.tabPageFirst = new TabPage();
            this.dataGridViewFirst = new DataGridView();
            this.columnId1 = new DataGridViewTextBoxColumn();
            this.columnCount1 = new DataGridViewTextBoxColumn();
            this.tabPageSecond = new TabPage();
            this.dataGridViewSecond = new DataGridView();
            this.columnId2 = new DataGridViewTextBoxColumn();
            this.columnCount2 = new DataGridViewTextBoxColumn();
            this.tabPageThird = new TabPage();
            this.dataGridViewThird = new DataGridView();
            this.columnId3 = new DataGridViewTextBoxColumn();
            this.columnCount3 = new DataGridViewTextBoxColumn();
            this.tabPageFourth = new TabPage();
            this.dataGridViewFourth = new DataGridView();
            this.columnId4 = new DataGridViewTextBoxColumn();
            this.columnCount4 = new DataGridViewTextBoxColumn();
            this.tabControlRegionCount.SuspendLayout();
            this.tabPageFirst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFirst)).BeginInit();
            this.tabPageSecond.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSecond)).BeginInit();
            this.tabPageThird.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewThird)).BeginInit();
            this.tabPageFourth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFourth)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl_RegionCount
            // 
            this.tabControlRegionCount.Controls.Add(this.tabPageFirst);
            this.tabControlRegionCount.Controls.Add(this.tabPageSecond);
            this.tabControlRegionCount.Controls.Add(this.tabPageThird);
            this.tabControlRegionCount.Controls.Add(this.tabPageFourth);
            this.tabControlRegionCount.Dock = DockStyle.Fill;
            this.tabControlRegionCount.Location = new System.Drawing.Point(0, 0);
            this.tabControlRegionCount.Name = "tabControl_RegionCount";
            this.tabControlRegionCount.SelectedIndex = 0;
            this.tabControlRegionCount.Size = new System.Drawing.Size(254, 312);
            this.tabControlRegionCount.TabIndex = 0;
            // 
            // tabPage_First
            // 
            this.tabPageFirst.Controls.Add(this.dataGridViewFirst);
            this.tabPageFirst.Location = new System.Drawing.Point(4, 22);
            this.tabPageFirst.Name = "tabPage_First";
            this.tabPageFirst.Padding = new Padding(3);
            this.tabPageFirst.Size = new System.Drawing.Size(246, 286);
            this.tabPageFirst.TabIndex = 0;
            this.tabPageFirst.Text = "1 - 10";
            this.tabPageFirst.UseVisualStyleBackColor = true;
            // 
            // dataGridView_First
            // 
            this.dataGridViewFirst.AllowUserToAddRows = false;
            this.dataGridViewFirst.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFirst.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnId1,
            this.columnCount1});
            this.dataGridViewFirst.Dock = DockStyle.Fill;
            this.dataGridViewFirst.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewFirst.Name = "dataGridView_First";
            this.dataGridViewFirst.RowHeadersVisible = false;
            this.dataGridViewFirst.RowTemplate.Height = 24;
            this.dataGridViewFirst.Size = new System.Drawing.Size(240, 280);
            this.dataGridViewFirst.TabIndex = 0;
            // 
            // Column_ID1
            // 
            this.columnId1.FillWeight = 28.4264F;
            this.columnId1.HeaderText = "ID";
            this.columnId1.Name = "Column_ID1";
            this.columnId1.Width = 28;
            // 
            // Column_Count1
            // 
            this.columnCount1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.columnCount1.FillWeight = 171.5736F;
            this.columnCount1.HeaderText = "Count";
            this.columnCount1.Name = "Column_Count1";
            // 
            // tabPage_Second
            // 
            this.tabPageSecond.Controls.Add(this.dataGridViewSecond);
            this.tabPageSecond.Location = new System.Drawing.Point(4, 22);
            this.tabPageSecond.Name = "tabPage_Second";
            this.tabPageSecond.Padding = new Padding(3);
            this.tabPageSecond.Size = new System.Drawing.Size(246, 286);
            this.tabPageSecond.TabIndex = 1;
            this.tabPageSecond.Text = "11 - 20";
            this.tabPageSecond.UseVisualStyleBackColor = true;
            // 
            // dataGridView_Second
            // 
            this.dataGridViewSecond.AllowUserToAddRows = false;
            this.dataGridViewSecond.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSecond.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnId2,
            this.columnCount2});
            this.dataGridViewSecond.Dock = DockStyle.Fill;
            this.dataGridViewSecond.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewSecond.Name = "dataGridView_Second";
            this.dataGridViewSecond.RowHeadersVisible = false;
            this.dataGridViewSecond.RowTemplate.Height = 24;
            this.dataGridViewSecond.Size = new System.Drawing.Size(240, 280);
            this.dataGridViewSecond.TabIndex = 0;
            // 
            // Column_ID2
            // 
            this.columnId2.FillWeight = 28.4264F;
            this.columnId2.HeaderText = "ID";
            this.columnId2.Name = "Column_ID2";
            this.columnId2.Width = 28;
            // 
            // Column_Count2
            // 
            this.columnCount2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.columnCount2.FillWeight = 171.5736F;
            this.columnCount2.HeaderText = "Count";
            this.columnCount2.Name = "Column_Count2";
            // 
            // tabPage_Third
            // 
            this.tabPageThird.Controls.Add(this.dataGridViewThird);
            this.tabPageThird.Location = new System.Drawing.Point(4, 22);
            this.tabPageThird.Name = "tabPage_Third";
            this.tabPageThird.Size = new System.Drawing.Size(246, 286);
            this.tabPageThird.TabIndex = 2;
            this.tabPageThird.Text = "21 - 30";
            this.tabPageThird.UseVisualStyleBackColor = true;
            // 
            // dataGridView_Third
            // 
            this.dataGridViewThird.AllowUserToAddRows = false;
            this.dataGridViewThird.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewThird.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnId3,
            this.columnCount3});
            this.dataGridViewThird.Dock = DockStyle.Fill;
            this.dataGridViewThird.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewThird.Name = "dataGridView_Third";
            this.dataGridViewThird.RowHeadersVisible = false;
            this.dataGridViewThird.RowTemplate.Height = 24;
            this.dataGridViewThird.Size = new System.Drawing.Size(246, 286);
            this.dataGridViewThird.TabIndex = 0;
            // 
            // Column_ID3
            // 
            this.columnId3.HeaderText = "ID";
            this.columnId3.Name = "Column_ID3";
            this.columnId3.Width = 28;
            // 
            // Column_Count3
            // 
            this.columnCount3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.columnCount3.HeaderText = "Count";
            this.columnCount3.Name = "Column_Count3";
            // 
            // tabPage_Fourth
            // 
            this.tabPageFourth.Controls.Add(this.dataGridViewFourth);
            this.tabPageFourth.Location = new System.Drawing.Point(4, 22);
            this.tabPageFourth.Name = "tabPage_Fourth";
            this.tabPageFourth.Size = new System.Drawing.Size(246, 286);
            this.tabPageFourth.TabIndex = 3;
            this.tabPageFourth.Text = "31 - 32";
            this.tabPageFourth.UseVisualStyleBackColor = true;
            // 
            // dataGridView_Fourth
            // 
            this.dataGridViewFourth.AllowUserToAddRows = false;
            this.dataGridViewFourth.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFourth.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnId4,
            this.columnCount4});
            this.dataGridViewFourth.Dock = DockStyle.Fill;
            this.dataGridViewFourth.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewFourth.Name = "dataGridView_Fourth";
            this.dataGridViewFourth.RowHeadersVisible = false;
            this.dataGridViewFourth.RowTemplate.Height = 24;
            this.dataGridViewFourth.Size = new System.Drawing.Size(246, 286);
            this.dataGridViewFourth.TabIndex = 0;
            // 
            // Column_ID4
            // 
            this.columnId4.HeaderText = "ID";
            this.columnId4.Name = "Column_ID4";
            this.columnId4.Width = 28;
            // 
            // Column_Count4
            // 
            this.columnCount4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.columnCount4.HeaderText = "Count";
            this.columnCount4.Name = "Column_Count4";
            // 
            // FormRegionCount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(254, 312);
            this.Controls.Add(this.tabControlRegionCount);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(270, 350);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(270, 350);
            this.Name = "FormRegionCount";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Region Count Window";
            this.tabControlRegionCount.ResumeLayout(false);
            this.tabPageFirst.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFirst)).EndInit();
            this.tabPageSecond.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSecond)).EndInit();
            this.tabPageThird.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewThird)).EndInit();
            this.tabPageFourth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFourth)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
