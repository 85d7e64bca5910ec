/*
 * Keeps a read-only, auto-scrolling log of the text passed to AppendMessage. A button pauses and
 * resumes logging, and a right-click menu clears the log. The updating flag starts true and
 * OnStartClick flips it; while it is false, AppendMessage drops its input rather than buffering
 * it. Every change to the box's text, including a clear, raises TextChanged, which moves the caret
 * to the end and scrolls there.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ActivePneAcquisition;

namespace App.Calibration
{
    public class RegionMessageForm : Form
    {
        /// <summary>
        /// True while appended messages are shown. In that state the button caption reads Stop;
        /// otherwise it reads Start.
        /// </summary>
        bool updating;

        private IContainer components;
        private RichTextBox richTextBoxMessage;
        private Button buttonStart;
        private bool GetUpdating() { return this.updating; }
        private void SetUpdating(bool value) { this.updating = value; }

        private ContextMenu contextMenu = new ContextMenu();

        public RegionMessageForm()
        {
            //
            // the required call to support the Windows Form Designer
            //
            this.InitializeComponent();
            this.Icon = IconProvider.GetIcon();
            this.SetUpdating(true);
            this.buttonStart.Text = "Stop";
            //
            // add the menu items to menu
            contextMenu.MenuItems.Add("Clear", new EventHandler(this.OnClearMenuClick));


        }

        // Public Methods (3) 

        private void OnMessageTextChanged(object sender, EventArgs e)
        {
            this.richTextBoxMessage.Refresh();
            this.richTextBoxMessage.SelectionStart = this.richTextBoxMessage.TextLength;
            this.richTextBoxMessage.ScrollToCaret();
        }

        public void AppendMessage(string message)
        {
            if (this.GetUpdating())
            {
                // Reassigns the whole text with the message appended, so no separator or line
                // break is added between messages.
                this.richTextBoxMessage.Text = this.richTextBoxMessage.Text + message;
            }
        }

        public void ClearMessages()
        {
            this.richTextBoxMessage.Text = string.Empty;
        }

        // Private Methods (5) 

        private void OnStartClick(object sender, EventArgs e)
        {
            if (this.GetUpdating())
            {
                this.SetUpdating(false);
                this.buttonStart.Text = "Start";
            }
            else
            {
                this.SetUpdating(true);
                this.buttonStart.Text = "Stop";
            }
        }

        // the event handler

        private void OnMessageMouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button opens the menu, placed at the cursor position converted into
            // the box's own coordinates.
            if (e.Button == MouseButtons.Right)
            {
                // show the context menu
                contextMenu.Show(this.richTextBoxMessage, this.richTextBoxMessage.PointToClient(Cursor.Position));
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
            this.richTextBoxMessage = new RichTextBox();
            this.buttonStart = new Button();
            this.SuspendLayout();
            // 
            // richTextBox_Message
            // 
            this.richTextBoxMessage.Location = new System.Drawing.Point(12, 41);
            this.richTextBoxMessage.Name = "richTextBox_Message";
            this.richTextBoxMessage.ReadOnly = true;
            this.richTextBoxMessage.Size = new System.Drawing.Size(475, 312);
            this.richTextBoxMessage.TabIndex = 0;
            this.richTextBoxMessage.Text = "";
            this.richTextBoxMessage.TextChanged += new EventHandler(this.OnMessageTextChanged);
            this.richTextBoxMessage.MouseDown += new MouseEventHandler(this.OnMessageMouseDown);
            // 
            // button_Start
            // 
            this.buttonStart.Location = new System.Drawing.Point(12, 12);
            this.buttonStart.Name = "button_Start";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 1;
            this.buttonStart.Text = "Stop";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new EventHandler(this.OnStartClick);
            // 
            // FormRegionMessageWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 365);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.richTextBoxMessage);
            this.Name = "FormRegionMessageWindow";
            this.Text = "Region Message Window";
            this.ResumeLayout(false);

        }

        private void OnClearMenuClick(object sender, EventArgs e)
        {
            this.ClearMessages();
        }

    }
}
