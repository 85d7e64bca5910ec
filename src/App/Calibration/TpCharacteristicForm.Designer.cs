using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace App.Calibration
{
	internal partial class TpCharacteristicForm
	{
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_TPCharacteristic;
        private System.Windows.Forms.Panel panel_Operate;
        private System.Windows.Forms.Panel panel_Message;
        private System.Windows.Forms.Button button_Run;
        private System.Windows.Forms.DataGridView dataGridView_Message;
        private System.Windows.Forms.Button button_auto;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker_RunMeas;

        /// <summary>
        /// Releases the components held in the container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: a fixed 45-pixel button row above a grid that fills the rest. The
        /// worker reports progress.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel_TPCharacteristic = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Operate = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.button_auto = new System.Windows.Forms.Button();
            this.button_Run = new System.Windows.Forms.Button();
            this.panel_Message = new System.Windows.Forms.Panel();
            this.dataGridView_Message = new System.Windows.Forms.DataGridView();
            this.backgroundWorker_RunMeas = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel_TPCharacteristic.SuspendLayout();
            this.panel_Operate.SuspendLayout();
            this.panel_Message.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Message)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_TPCharacteristic
            // 
            this.tableLayoutPanel_TPCharacteristic.ColumnCount = 1;
            this.tableLayoutPanel_TPCharacteristic.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_TPCharacteristic.Controls.Add(this.panel_Operate, 0, 0);
            this.tableLayoutPanel_TPCharacteristic.Controls.Add(this.panel_Message, 0, 1);
            this.tableLayoutPanel_TPCharacteristic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_TPCharacteristic.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_TPCharacteristic.Name = "tableLayoutPanel_TPCharacteristic";
            this.tableLayoutPanel_TPCharacteristic.RowCount = 2;
            this.tableLayoutPanel_TPCharacteristic.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel_TPCharacteristic.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_TPCharacteristic.Size = new System.Drawing.Size(815, 567);
            this.tableLayoutPanel_TPCharacteristic.TabIndex = 0;
            // 
            // panel_Operate
            // 
            this.panel_Operate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel_Operate.Controls.Add(this.progressBar1);
            this.panel_Operate.Controls.Add(this.button_auto);
            this.panel_Operate.Controls.Add(this.button_Run);
            this.panel_Operate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Operate.Location = new System.Drawing.Point(3, 3);
            this.panel_Operate.Name = "panel_Operate";
            this.panel_Operate.Size = new System.Drawing.Size(809, 39);
            this.panel_Operate.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(186, 5);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(615, 23);
            this.progressBar1.Step = 1;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 3;
            // 
            // button_auto
            // 
            this.button_auto.Location = new System.Drawing.Point(101, 5);
            this.button_auto.Name = "button_auto";
            this.button_auto.Size = new System.Drawing.Size(75, 23);
            this.button_auto.TabIndex = 2;
            this.button_auto.Text = "Auto";
            this.button_auto.UseVisualStyleBackColor = true;
            this.button_auto.Click += new System.EventHandler(this.button_auto_Click);
            // 
            // button_Run
            // 
            this.button_Run.Location = new System.Drawing.Point(13, 5);
            this.button_Run.Name = "button_Run";
            this.button_Run.Size = new System.Drawing.Size(75, 23);
            this.button_Run.TabIndex = 0;
            this.button_Run.Text = "Browse...";
            this.button_Run.UseVisualStyleBackColor = true;
            this.button_Run.Click += new System.EventHandler(this.button_Run_Click);
            // 
            // panel_Message
            // 
            this.panel_Message.Controls.Add(this.dataGridView_Message);
            this.panel_Message.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Message.Location = new System.Drawing.Point(3, 48);
            this.panel_Message.Name = "panel_Message";
            this.panel_Message.Size = new System.Drawing.Size(809, 516);
            this.panel_Message.TabIndex = 1;
            // 
            // dataGridView_Message
            // 
            this.dataGridView_Message.AllowUserToAddRows = false;
            this.dataGridView_Message.AllowUserToDeleteRows = false;
            this.dataGridView_Message.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridView_Message.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_Message.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Message.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView_Message.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_Message.Name = "dataGridView_Message";
            this.dataGridView_Message.ReadOnly = true;
            this.dataGridView_Message.RowHeadersVisible = false;
            this.dataGridView_Message.RowTemplate.Height = 24;
            this.dataGridView_Message.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Message.Size = new System.Drawing.Size(809, 516);
            this.dataGridView_Message.TabIndex = 0;
            // 
            // backgroundWorker_RunMeas
            // 
            this.backgroundWorker_RunMeas.WorkerReportsProgress = true;
            this.backgroundWorker_RunMeas.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_RunMeas_DoWork);
            this.backgroundWorker_RunMeas.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_RunMeas_ProgressChanged);
            this.backgroundWorker_RunMeas.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunMeas_RunWorkerCompleted);
            // 
            // FormTPCharacteristic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(815, 567);
            this.Controls.Add(this.tableLayoutPanel_TPCharacteristic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTPCharacteristic";
            this.Text = "TP Characteristic Window";
            this.Load += new System.EventHandler(this.FormTPCharacteristic_Load);
            this.tableLayoutPanel_TPCharacteristic.ResumeLayout(false);
            this.panel_Operate.ResumeLayout(false);
            this.panel_Message.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Message)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
