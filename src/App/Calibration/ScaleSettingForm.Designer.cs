using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Windows.Forms.DataVisualization.Charting;

namespace App.Calibration
{
    internal partial class ScaleSettingForm
    {
        #region Code

        /// <summary>
        /// Owns errorProvider_Scale_Setting, which is created with this container, so Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox_Cs_Channel;
        private System.Windows.Forms.TextBox textBox_Scale_Cs_Max;
        private System.Windows.Forms.Label label_Scale_Cs_Max;
        private System.Windows.Forms.TextBox textBox_Scale_Cs_Min;
        private System.Windows.Forms.Label label_Scale_Cs_Min;
        private System.Windows.Forms.GroupBox groupBox_Cd_Channel;
        private System.Windows.Forms.TextBox textBox_Scale_Cd_Max;
        private System.Windows.Forms.Label label_Scale_Cd_Max;
        private System.Windows.Forms.TextBox textBox_Scale_Cd_Min;
        private System.Windows.Forms.Label label_Scale_Cd_Min;
        private System.Windows.Forms.Button button_Set_Scale;
        private System.Windows.Forms.ErrorProvider errorProvider_Scale_Setting;
        private System.Windows.Forms.CheckBox checkBox_Set_To_Default;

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
        /// The "0", "63" and "44" texts set here are replaced in the Load handler by the
        /// CsMin/CsMax/CdMin/CdMax properties. Each text box's Validating event is wired to its own
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox_Cs_Channel = new System.Windows.Forms.GroupBox();
            this.textBox_Scale_Cs_Max = new System.Windows.Forms.TextBox();
            this.label_Scale_Cs_Max = new System.Windows.Forms.Label();
            this.textBox_Scale_Cs_Min = new System.Windows.Forms.TextBox();
            this.label_Scale_Cs_Min = new System.Windows.Forms.Label();
            this.groupBox_Cd_Channel = new System.Windows.Forms.GroupBox();
            this.textBox_Scale_Cd_Max = new System.Windows.Forms.TextBox();
            this.label_Scale_Cd_Max = new System.Windows.Forms.Label();
            this.textBox_Scale_Cd_Min = new System.Windows.Forms.TextBox();
            this.label_Scale_Cd_Min = new System.Windows.Forms.Label();
            this.button_Set_Scale = new System.Windows.Forms.Button();
            this.errorProvider_Scale_Setting = new System.Windows.Forms.ErrorProvider(this.components);
            this.checkBox_Set_To_Default = new System.Windows.Forms.CheckBox();
            this.groupBox_Cs_Channel.SuspendLayout();
            this.groupBox_Cd_Channel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_Scale_Setting)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_Cs_Channel
            // 
            this.groupBox_Cs_Channel.Controls.Add(this.textBox_Scale_Cs_Max);
            this.groupBox_Cs_Channel.Controls.Add(this.label_Scale_Cs_Max);
            this.groupBox_Cs_Channel.Controls.Add(this.textBox_Scale_Cs_Min);
            this.groupBox_Cs_Channel.Controls.Add(this.label_Scale_Cs_Min);
            this.groupBox_Cs_Channel.Location = new System.Drawing.Point(13, 13);
            this.groupBox_Cs_Channel.Name = "groupBox_Cs_Channel";
            this.groupBox_Cs_Channel.Size = new System.Drawing.Size(164, 58);
            this.groupBox_Cs_Channel.TabIndex = 0;
            this.groupBox_Cs_Channel.TabStop = false;
            this.groupBox_Cs_Channel.Text = "CS Channel";
            // 
            // textBox_Scale_Cs_Max
            // 
            this.textBox_Scale_Cs_Max.Location = new System.Drawing.Point(119, 21);
            this.textBox_Scale_Cs_Max.Name = "textBox_Scale_Cs_Max";
            this.textBox_Scale_Cs_Max.Size = new System.Drawing.Size(33, 22);
            this.textBox_Scale_Cs_Max.TabIndex = 3;
            this.textBox_Scale_Cs_Max.Text = "63";
            this.textBox_Scale_Cs_Max.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_Scale_Cs_Max.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Scale_Cs_Max_Validating);
            // 
            // label_Scale_Cs_Max
            // 
            this.label_Scale_Cs_Max.AutoSize = true;
            this.label_Scale_Cs_Max.Location = new System.Drawing.Point(87, 24);
            this.label_Scale_Cs_Max.Name = "label_Scale_Cs_Max";
            this.label_Scale_Cs_Max.Size = new System.Drawing.Size(26, 12);
            this.label_Scale_Cs_Max.TabIndex = 2;
            this.label_Scale_Cs_Max.Text = "Max";
            // 
            // textBox_Scale_Cs_Min
            // 
            this.textBox_Scale_Cs_Min.Location = new System.Drawing.Point(37, 21);
            this.textBox_Scale_Cs_Min.Name = "textBox_Scale_Cs_Min";
            this.textBox_Scale_Cs_Min.Size = new System.Drawing.Size(33, 22);
            this.textBox_Scale_Cs_Min.TabIndex = 1;
            this.textBox_Scale_Cs_Min.Text = "0";
            this.textBox_Scale_Cs_Min.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_Scale_Cs_Min.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Scale_Cs_Min_Validating);
            // 
            // label_Scale_Cs_Min
            // 
            this.label_Scale_Cs_Min.AutoSize = true;
            this.label_Scale_Cs_Min.Location = new System.Drawing.Point(7, 24);
            this.label_Scale_Cs_Min.Name = "label_Scale_Cs_Min";
            this.label_Scale_Cs_Min.Size = new System.Drawing.Size(24, 12);
            this.label_Scale_Cs_Min.TabIndex = 0;
            this.label_Scale_Cs_Min.Text = "Min";
            // 
            // groupBox_Cd_Channel
            // 
            this.groupBox_Cd_Channel.Controls.Add(this.textBox_Scale_Cd_Max);
            this.groupBox_Cd_Channel.Controls.Add(this.label_Scale_Cd_Max);
            this.groupBox_Cd_Channel.Controls.Add(this.textBox_Scale_Cd_Min);
            this.groupBox_Cd_Channel.Controls.Add(this.label_Scale_Cd_Min);
            this.groupBox_Cd_Channel.Location = new System.Drawing.Point(13, 78);
            this.groupBox_Cd_Channel.Name = "groupBox_Cd_Channel";
            this.groupBox_Cd_Channel.Size = new System.Drawing.Size(164, 53);
            this.groupBox_Cd_Channel.TabIndex = 1;
            this.groupBox_Cd_Channel.TabStop = false;
            this.groupBox_Cd_Channel.Text = "CD Channel";
            // 
            // textBox_Scale_Cd_Max
            // 
            this.textBox_Scale_Cd_Max.Location = new System.Drawing.Point(119, 19);
            this.textBox_Scale_Cd_Max.Name = "textBox_Scale_Cd_Max";
            this.textBox_Scale_Cd_Max.Size = new System.Drawing.Size(33, 22);
            this.textBox_Scale_Cd_Max.TabIndex = 3;
            this.textBox_Scale_Cd_Max.Text = "44";
            this.textBox_Scale_Cd_Max.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_Scale_Cd_Max.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Scale_Cd_Max_Validating);
            // 
            // label_Scale_Cd_Max
            // 
            this.label_Scale_Cd_Max.AutoSize = true;
            this.label_Scale_Cd_Max.Location = new System.Drawing.Point(87, 23);
            this.label_Scale_Cd_Max.Name = "label_Scale_Cd_Max";
            this.label_Scale_Cd_Max.Size = new System.Drawing.Size(26, 12);
            this.label_Scale_Cd_Max.TabIndex = 2;
            this.label_Scale_Cd_Max.Text = "Max";
            // 
            // textBox_Scale_Cd_Min
            // 
            this.textBox_Scale_Cd_Min.Location = new System.Drawing.Point(37, 20);
            this.textBox_Scale_Cd_Min.Name = "textBox_Scale_Cd_Min";
            this.textBox_Scale_Cd_Min.Size = new System.Drawing.Size(33, 22);
            this.textBox_Scale_Cd_Min.TabIndex = 1;
            this.textBox_Scale_Cd_Min.Text = "0";
            this.textBox_Scale_Cd_Min.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_Scale_Cd_Min.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Scale_Cd_Min_Validating);
            // 
            // label_Scale_Cd_Min
            // 
            this.label_Scale_Cd_Min.AutoSize = true;
            this.label_Scale_Cd_Min.Location = new System.Drawing.Point(7, 23);
            this.label_Scale_Cd_Min.Name = "label_Scale_Cd_Min";
            this.label_Scale_Cd_Min.Size = new System.Drawing.Size(24, 12);
            this.label_Scale_Cd_Min.TabIndex = 0;
            this.label_Scale_Cd_Min.Text = "Min";
            // 
            // button_Set_Scale
            // 
            this.button_Set_Scale.Location = new System.Drawing.Point(183, 108);
            this.button_Set_Scale.Name = "button_Set_Scale";
            this.button_Set_Scale.Size = new System.Drawing.Size(75, 23);
            this.button_Set_Scale.TabIndex = 3;
            this.button_Set_Scale.Text = "Set";
            this.button_Set_Scale.UseVisualStyleBackColor = true;
            this.button_Set_Scale.Click += new System.EventHandler(this.button_Set_Scale_Click);
            // 
            // errorProvider_Scale_Setting
            // 
            this.errorProvider_Scale_Setting.ContainerControl = this;
            // 
            // checkBox_Set_To_Default
            // 
            this.checkBox_Set_To_Default.AutoSize = true;
            this.checkBox_Set_To_Default.Location = new System.Drawing.Point(183, 86);
            this.checkBox_Set_To_Default.Name = "checkBox_Set_To_Default";
            this.checkBox_Set_To_Default.Size = new System.Drawing.Size(91, 16);
            this.checkBox_Set_To_Default.TabIndex = 4;
            this.checkBox_Set_To_Default.Text = "Set To Default";
            this.checkBox_Set_To_Default.UseVisualStyleBackColor = true;
            // 
            // ScaleSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 140);
            this.Controls.Add(this.checkBox_Set_To_Default);
            this.Controls.Add(this.button_Set_Scale);
            this.Controls.Add(this.groupBox_Cd_Channel);
            this.Controls.Add(this.groupBox_Cs_Channel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPenSignalChannelScaleSettingWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Channel Scale Setting Window";
            this.Load += new System.EventHandler(this.FormPenSignalChannelScaleSettingWindow_Load);
            this.groupBox_Cs_Channel.ResumeLayout(false);
            this.groupBox_Cs_Channel.PerformLayout();
            this.groupBox_Cd_Channel.ResumeLayout(false);
            this.groupBox_Cd_Channel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider_Scale_Setting)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

    /// <summary>
    /// Event data for ValuesChanged. Fields default to 0, and min &lt;= max is not enforced here.
    /// </summary>
    public class ScaleValues : System.EventArgs
    {
        int csMin;
        int csMax;
        int cdMin;
        int cdMax;

        #region Public Property

        public int CsMin
        {
            get { return this.csMin; }
            set { this.csMin = value; }
        }
        public int CsMax
        {
            get { return this.csMax; }
            set { this.csMax = value; }

        }

        public int CdMin
        {
            get { return this.cdMin; }
            set { this.cdMin = value; }

        }
        public int CdMax
        {
            get { return this.cdMax; }
            set { this.cdMax = value; }
        }

        #endregion
    }

}
