/*
 * Lets the user set min/max display ranges for two channels, CS and CD, within limits read from a
 * DeviceConnection. The caller stores the current ranges with SetCsRange and SetCdRange, and the
 * Load handler copies them into the text boxes. When a box loses focus, its Validating handler
 * checks the entry against the device limits. A bad entry is put back to the stored value and an
 * error mark is shown. Set either resets to the device limits or validates and orders each pair.
 * It then stores the values and raises ValuesChanged with a ScaleValues holding all four numbers.
 */
using System;
using System.Windows.Forms;

using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;

using System.Drawing;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using System.Windows.Forms.VisualStyles;

using A;
using ActivePneAcquisition;

namespace App.Calibration
{
    internal partial class ScaleSettingForm : System.Windows.Forms.Form
    {
        #region Private Member Variable

        /// <summary>
        /// Supplies both the allowed bounds used in validation and the values used by the "Set To
        /// Default" reset. It must be non-null before either of these runs.
        /// </summary>
        private DeviceConnection device;

        #endregion

        #region Public Property / Event

        /// <summary>
        /// Holds the last accepted value. A rejected entry in the matching text box is reset to it.
        /// </summary>
        public int CsMin { get; set; }

        public int CsMax { get; set; }

        public int CdMin { get; set; }

        public int CdMax { get; set; }

        public DeviceConnection Device
        {
            get { return this.device; }
            set { this.device = value; }
        }

        public event EventHandler<ScaleValues> ValuesChanged;

        protected virtual void OnValuesChanged(ScaleValues e)
        {
            // The handler is copied to a local first, so that an unsubscribe between the null
            // check and the call cannot make the call hit null.
            EventHandler<ScaleValues> eventHandler = this.ValuesChanged;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        #endregion

        #region Constructor / Destructor

        public ScaleSettingForm(DeviceConnection device)
        {
            this.InitializeComponent();
            this.Icon = IconProvider.Icon32;

            this.Device = device;
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Stores the values as given, with no ordering or bounds check. After Load it does not
        /// update the text boxes.
        /// </summary>
        public void SetCsRange(int csmin, int csmax)
        {
            this.CsMin = csmin;
            this.CsMax = csmax;
        }

        public void SetCdRange(int cdmin, int cdmax)
        {
            this.CdMin = cdmin;
            this.CdMax = cdmax;
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Replaces the designer texts (0/63 and 0/44) with the stored properties. If the caller
        /// never set the ranges, all four boxes show 0.
        /// </summary>
        private void FormPenSignalChannelScaleSettingWindow_Load(object sender, EventArgs e)
        {
            this.textBox_Scale_Cs_Min.Text = this.CsMin.ToString();
            this.textBox_Scale_Cs_Max.Text = this.CsMax.ToString();

            this.textBox_Scale_Cd_Min.Text = this.CdMin.ToString();
            this.textBox_Scale_Cd_Max.Text = this.CdMax.ToString();
        }

        private void button_Set_Scale_Click(object sender, EventArgs e)
        {
            // The default path takes the device limits as they are: it skips validation and the
            // min/max swap.
            if (this.checkBox_Set_To_Default.Checked == true)
            {
                int csmin_defualt = this.Device.CsMin;
                int csmax_defulat = this.Device.CsMax;

                int cdmin_defualt = this.Device.CdMin;
                int cdmax_defulat = this.Device.CdMax;

                this.textBox_Scale_Cs_Min.Text = csmin_defualt.ToString();
                this.textBox_Scale_Cs_Max.Text = csmax_defulat.ToString();

                this.textBox_Scale_Cd_Min.Text = cdmin_defualt.ToString();
                this.textBox_Scale_Cd_Max.Text = cdmax_defulat.ToString();

                this.SetCsRange(csmin_defualt, csmax_defulat);
                this.SetCdRange(cdmin_defualt, cdmax_defulat);

                ScaleValues new_event =
                new ScaleValues();

                new_event.CsMin = csmin_defualt;
                new_event.CsMax = csmax_defulat;

                new_event.CdMin = cdmin_defualt;
                new_event.CdMax = cdmax_defulat;

                this.OnValuesChanged(new_event);
            }
            else
            {
                // ValidateChildren raises Validating on each box. The handlers fix a bad entry
                // instead of cancelling, so by the time the Convert.ToInt32 calls run, every box
                // holds integer text.
                if (this.ValidateChildren())
                {
                    // Puts each pair in order before parsing. For example, Min "50" and Max "10"
                    // become "10" and "50", so CsMin ≤ CsMax.
                    this.SwapWhenTextChanged(this.textBox_Scale_Cs_Min, this.textBox_Scale_Cs_Max);

                    int csmin = Convert.ToInt32(this.textBox_Scale_Cs_Min.Text);
                    int csmax = Convert.ToInt32(this.textBox_Scale_Cs_Max.Text);

                    this.SetCsRange(csmin, csmax);

                    this.SwapWhenTextChanged(this.textBox_Scale_Cd_Min, this.textBox_Scale_Cd_Max);

                    int cdmin = Convert.ToInt32(this.textBox_Scale_Cd_Min.Text);
                    int cdmax = Convert.ToInt32(this.textBox_Scale_Cd_Max.Text);

                    this.SetCdRange(cdmin, cdmax);

                    ScaleValues new_event =
                        new ScaleValues();

                    new_event.CsMin = csmin;
                    new_event.CsMax = csmax;

                    new_event.CdMin = cdmin;
                    new_event.CdMax = cdmax;

                    this.OnValuesChanged(new_event);
                }
            }
        }

        private void textBox_Scale_Cs_Min_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // ValidateInput takes the upper limit before the lower one, so the device Max comes
            // first here.
            this.ValidateInput(this.textBox_Scale_Cs_Min, this.CsMin, this.Device.CsMax, this.Device.CsMin);
        }

        private void textBox_Scale_Cs_Max_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.ValidateInput(this.textBox_Scale_Cs_Max, this.CsMax, this.Device.CsMax, this.Device.CsMin);
        }

        private void textBox_Scale_Cd_Min_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.ValidateInput(this.textBox_Scale_Cd_Min, this.CdMin, this.Device.CdMax, this.Device.CdMin);
        }

        private void textBox_Scale_Cd_Max_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.ValidateInput(this.textBox_Scale_Cd_Max, this.CdMax, this.Device.CdMax, this.Device.CdMin);
        }

        /// <summary>
        /// Both bounds are inclusive. With limits 0 and 63, "64" and "abc" are both replaced by the
        /// stored value, while "63" is kept. ErrorProvider.Clear removes the error from every
        /// control, not just this field.
        /// </summary>
        private void ValidateInput(TextBox field, int ori, int max, int min)
        {
            // Parse field
            int num;
            bool success = int.TryParse(field.Text, out num);
            if (success == true)
            {
                if (num > max || num < min)
                {
                    // Invalid value
                    field.Text = ori.ToString();

                    this.errorProvider_Scale_Setting.SetError(field, "Please enter an integer number between " + min + " and " + max + " .");
                }
                else
                {
                    // Value accepted
                    this.errorProvider_Scale_Setting.Clear();
                }
            }
            else
            {
                // Invalid value
                field.Text = ori.ToString();

                this.errorProvider_Scale_Setting.SetError(field, "Please enter an integer number.");
            }
        }

        private void SwapWhenTextChanged(TextBox fieldMin, TextBox fieldMax)
        {
            int min = Convert.ToInt32(fieldMin.Text);
            int max = Convert.ToInt32(fieldMax.Text);

            if (min > max)
            {
                this.SwapText(fieldMin, fieldMax);
            }
        }

        /// <summary>
        /// Swaps the raw strings. The caller re-reads the boxes afterwards to get the ordered
        /// numbers.
        /// </summary>
        private void SwapText(TextBox fieldMin, TextBox fieldMax)
        {
            string strTemp = fieldMin.Text;

            fieldMin.Text = fieldMax.Text;
            fieldMax.Text = strTemp;
        }

        #endregion
    }
}
