/*
 * Shows a read-only table of how each parameter in a set was merged, one row per parameter with
 * its original, imported and resulting values. Nothing appears until the Parameters property is
 * assigned. Its setter stores the set and then rebuilds the whole grid from it. The OK and Cancel
 * buttons only close the form with a dialog result. No code here edits the parameters or hands
 * them back.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using ActivePneAcquisition;

namespace App.Calibration
{
    internal partial class ParameterMergeForm : System.Windows.Forms.Form
    {
        #region Private Member Variable

        private ParameterSet parameters;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelParamMerge;
        private System.Windows.Forms.DataGridView dataGridViewParamMerge;

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        #endregion

        #region Public Property / Event

        /// <summary>
        /// Assigning rebuilds the grid at once, so assigning again replaces what is shown rather
        /// than adding to it. The value must not be null, because the rebuild loops over its
        /// Parameters. The getter is private, so only this form reads the set back.
        /// </summary>
        public ParameterSet Parameters
        {
            set { this.parameters = value; this.Generate_DataGridView(); }
            private get { return this.parameters; }
        }

        #endregion

        #region Constructor / Destructor

        public ParameterMergeForm()
        {
            this.InitializeComponent();
            this.Icon = IconProvider.Icon32;
        }

        #endregion

        #region Private Method  

        /// <summary>
        /// Fills the grid in two steps: first it defines six read-only text columns, then it adds
        /// one row per parameter, laid out according to that parameter's Situation.
        /// </summary>
        private void Generate_DataGridView()
        {
            // Both rows and columns are cleared first, so a second assignment of Parameters does
            // not stack a second set of six columns.
            this.dataGridViewParamMerge.Rows.Clear();
            this.dataGridViewParamMerge.Columns.Clear();

            this.dataGridViewParamMerge.ColumnHeadersVisible = true;
            this.dataGridViewParamMerge.RowHeadersVisible = true;

            this.dataGridViewParamMerge.AllowUserToAddRows = false;
            this.dataGridViewParamMerge.AllowUserToDeleteRows = false;
            this.dataGridViewParamMerge.AllowUserToResizeRows = false;
            this.dataGridViewParamMerge.AllowUserToOrderColumns = false;

            // With Fill, each column's share of the width is its FillWeight over the total. The
            // weights are 100+100+200+80+80+80 = 640, so Name gets 200/640 ≈ 31% and each value
            // column 12.5%.
            this.dataGridViewParamMerge.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // Set datagridview column.
            this.dataGridViewParamMerge.Columns.AddRange(
                new DataGridViewTextBoxColumn()         // 0
                {
                    HeaderText = "Group",
                    FillWeight=100,
                    ReadOnly = true
                },
                new DataGridViewTextBoxColumn()         // 1
                {
                    HeaderText = "SubGroup",
                    FillWeight =100,
                    ReadOnly = true
                },
                new DataGridViewTextBoxColumn()         // 2
                {
                    HeaderText = "Name",
                    FillWeight = 200, 
                    ReadOnly = true
                },
                new DataGridViewTextBoxColumn()         // 3
                {
                    HeaderText = "Original",
                    FillWeight = 80,
                    ReadOnly = true
                },
                new DataGridViewTextBoxColumn()         // 4
                {
                    HeaderText = "Import",
                    FillWeight = 80,
                    ReadOnly = true
                },
                new DataGridViewTextBoxColumn()         // 5
                {
                    HeaderText = "New",
                    FillWeight = 80,
                    ReadOnly = true
                });            

            // The array has one slot per column, six in all, so indexes 0–5 match the column order
            // commented above. Every case below assigns all six slots, so no value from the
            // previous row is left behind.
            object[] data = new object[this.dataGridViewParamMerge.Columns.Count];
            foreach (Parameter p in this.Parameters.Parameters)
            {
                // A Situation not listed here adds no row, so such parameters are left out of the
                // table.
                switch (p.Situation)
                {
                    case ParameterKind.mergeOnlyImport:
                        data[0] = p.OriginalParam.Group;
                        data[1] = p.OriginalParam.SubGroup;
                        data[2] = p.OriginalParam.Name;
                        data[3] = p.OriginalParam.ToString();
                        data[4] = p.ImportParam.ToString();
                        data[5] = p.NewParam.ToString();
                        this.dataGridViewParamMerge.Rows.Add(data);
                        break;
                    // The Import cell is left empty in this case, and ImportParam is not read.
                    case ParameterKind.mergeParam:
                        data[0] = p.OriginalParam.Group;
                        data[1] = p.OriginalParam.SubGroup;
                        data[2] = p.OriginalParam.Name;
                        data[3] = p.OriginalParam.ToString();
                        data[4] = string.Empty;
                        data[5] = p.NewParam.ToString();
                        this.dataGridViewParamMerge.Rows.Add(data);
                        break;
                    // Group, SubGroup and Name come from ImportParam, because this case shows only
                    // the imported value. The Original and New cells stay blank.
                    case ParameterKind.retryNotFix:
                        data[0] = p.ImportParam.Group;
                        data[1] = p.ImportParam.SubGroup;
                        data[2] = p.ImportParam.Name;
                        data[3] = string.Empty;
                        data[4] = p.ImportParam.ToString();
                        data[5] = string.Empty;
                        this.dataGridViewParamMerge.Rows.Add(data);
                        break;
                }
            }           
        }

        #endregion
    }
}
