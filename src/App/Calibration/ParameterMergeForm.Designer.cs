using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Windows.Forms.DataVisualization.Charting;

namespace App.Calibration
{
    internal partial class ParameterMergeForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Five 20% columns. The grid spans all five, with OK in column 1 and Cancel in column 3.
        /// Their DialogResult values close a modal dialog without click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelParamMerge = new System.Windows.Forms.TableLayoutPanel();
            this.dataGridViewParamMerge = new System.Windows.Forms.DataGridView();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanelParamMerge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParamMerge)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelParamMerge
            // 
            this.tableLayoutPanelParamMerge.ColumnCount = 5;
            this.tableLayoutPanelParamMerge.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelParamMerge.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelParamMerge.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelParamMerge.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelParamMerge.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelParamMerge.Controls.Add(this.dataGridViewParamMerge, 0, 0);
            this.tableLayoutPanelParamMerge.Controls.Add(this.buttonOK, 1, 1);
            this.tableLayoutPanelParamMerge.Controls.Add(this.buttonCancel, 3, 1);
            this.tableLayoutPanelParamMerge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelParamMerge.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelParamMerge.Name = "tableLayoutPanelParamMerge";
            this.tableLayoutPanelParamMerge.RowCount = 2;
            this.tableLayoutPanelParamMerge.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelParamMerge.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanelParamMerge.Size = new System.Drawing.Size(709, 408);
            this.tableLayoutPanelParamMerge.TabIndex = 0;
            // 
            // dataGridViewParamMerge
            // 
            this.dataGridViewParamMerge.AllowUserToAddRows = false;
            this.dataGridViewParamMerge.AllowUserToDeleteRows = false;
            this.dataGridViewParamMerge.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableLayoutPanelParamMerge.SetColumnSpan(this.dataGridViewParamMerge, 5);
            this.dataGridViewParamMerge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewParamMerge.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewParamMerge.Name = "dataGridViewParamMerge";
            this.dataGridViewParamMerge.Size = new System.Drawing.Size(703, 344);
            this.dataGridViewParamMerge.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(173, 361);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(77, 36);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(455, 361);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(77, 36);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ParameterMergeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 408);
            this.Controls.Add(this.tableLayoutPanelParamMerge);
            this.Name = "FormParameterMerge";
            this.Text = "Parameter Merge";
            this.tableLayoutPanelParamMerge.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParamMerge)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
