/*
 * Edits the firmware-update step: an enable checkbox, a firmware path with a Browse button, and a
 * keep-parameters checkbox, all backed by a FirmwareStore on the temporary settings path.
 * LoadSettings has the store Execute and fills the fields from it. SaveSettings writes the enable
 * flag and a quoted file name back through Apply. Whenever the enable box changes,
 * NotifyEnableState raises the activated and enabledChanged events so that a parent can drive its
 * other settings.
 */
namespace App.Calibration2
{
    using Measurements;
    using ActivePen.CorrectionEditor;
    using Firmware;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    public class UpdateFirmwareSettingControl : UserControl, ISettingControl
    {
        public delegate void ActivatedHandler();

        public delegate void EnabledChangedHandler(bool enable);

        private FirmwareStore _correspondingSetting;

        private event ActivatedHandler activated;

        private event EnabledChangedHandler enabledChanged;

        /// <summary>
        /// The events are private, so these add and remove pairs are the only way to subscribe or
        /// unsubscribe from outside.
        /// </summary>
        public void AddActivated(ActivatedHandler handler)
        {
            this.activated += handler;
        }

        public void RemoveActivated(ActivatedHandler handler)
        {
            this.activated -= handler;
        }

        public void AddEnabledChanged(EnabledChangedHandler handler)
        {
            this.enabledChanged += handler;
        }

        public void RemoveEnabledChanged(EnabledChangedHandler handler)
        {
            this.enabledChanged -= handler;
        }

        public UpdateFirmwareSettingControl()
        {
            this.InitializeComponent();
            this.LangChange();
            this._correspondingSetting = new FirmwareStore(SettingsFactory.LoadTmpFilePath());
        }

        public void SaveSettings()
        {
            string fileName = string.Empty;
            // A path that does not exist at save time, including an empty box, is replaced by the
            // EmbeddedFile marker. Either value is saved wrapped in double quotes, so an existing
            // a.bin is stored as "a.bin" with the quotes included.
            if (File.Exists(this.textBoxFileName.Text))
            {
                fileName = "\"" + this.textBoxFileName.Text + "\"";
            }
            else
            {
                fileName = "\"EmbeddedFile\"";
            }
            // The failed-update flag is always saved as false.
            bool isFailedUpdateFW = false;
            FirmwareSettingsData setting = new FirmwareSettingsData(this.EnableCheckBox.Checked, fileName, isFailedUpdateFW);
            this._correspondingSetting.Apply(setting);
        }

        private void LangChange()
        {
            this.EnableCheckBox.Text = LocalizedStrings.GetString("usercontrolUpdateFiemwareCheckBoxEnable");
            this.buttonBrowse.Text = LocalizedStrings.GetString("usercontrolUpdateFiemwareButtonBrowse");
        }

        public void LoadSettings()
        {
            this._correspondingSetting.Execute();
            this.EnableCheckBox.Checked = this._correspondingSetting.GetEnabled();
            this.textBoxFileName.Text = this._correspondingSetting.GetFileName();
            // Keep-parameters is neither read from nor written to the store, so it is unchecked
            // after every load.
            this.checkBoxKeepParameters.Checked = false;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Select a firmware file";
                dialog.Filter = "Firmware data files (*.bin)|*.bin| All Files (*.*)|*.*";
                dialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    IFirmwareFileReader reader = new FirmwareFileReader();
                    // The box receives what UpdataPath returns for the chosen file, and that is
                    // the text SaveSettings later tests with File.Exists.
                    this.textBoxFileName.Text = reader.UpdataPath(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// This fires on programmatic changes too, including the one made by LoadSettings, but only
        /// when the value actually changes.
        /// </summary>
        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            this.NotifyEnableState();
        }

        public void NotifyEnableState()
        {
            // The argument to enabledChanged says whether the other settings should be editable: a
            // checked box sends activated and then false, and an unchecked box sends true. The
            // checked branch needs both events subscribed and raises nothing otherwise.
            if ((this.EnableCheckBox.Checked && (this.activated != null)) && (this.enabledChanged != null))
            {
                this.activated();
                this.enabledChanged(false);
            }
            if (!this.EnableCheckBox.Checked && (this.enabledChanged != null))
            {
                this.enabledChanged(true);
            }
        }

        private IContainer components = null;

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
            ComponentResourceManager manager = new ComponentResourceManager(typeof(UpdateFirmwareSettingControl));
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.EnableCheckBox = new CheckBox();
            this.tableLayoutPanelOption = new TableLayoutPanel();
            this.textBoxFileName = new TextBox();
            this.buttonBrowse = new Button();
            this.checkBoxKeepParameters = new CheckBox();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelOption.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
            this.tableLayoutPanelMain.Controls.Add(this.EnableCheckBox, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelOption, 1, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            manager.ApplyResources(this.EnableCheckBox, "checkBoxEnable");
            this.EnableCheckBox.Checked = true;
            this.EnableCheckBox.CheckState = CheckState.Checked;
            this.EnableCheckBox.Name = "checkBoxEnable";
            this.EnableCheckBox.UseVisualStyleBackColor = true;
            this.EnableCheckBox.CheckedChanged += new EventHandler(this.checkBoxEnable_CheckedChanged);
            manager.ApplyResources(this.tableLayoutPanelOption, "tableLayoutPanelOption");
            this.tableLayoutPanelOption.Controls.Add(this.textBoxFileName, 0, 0);
            this.tableLayoutPanelOption.Controls.Add(this.buttonBrowse, 1, 0);
            this.tableLayoutPanelOption.Controls.Add(this.checkBoxKeepParameters, 0, 1);
            this.tableLayoutPanelOption.Name = "tableLayoutPanelOption";
            manager.ApplyResources(this.textBoxFileName, "textBoxFileName");
            this.textBoxFileName.BackColor = Color.White;
            this.textBoxFileName.Name = "textBoxFileName";
            manager.ApplyResources(this.buttonBrowse, "buttonBrowse");
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            manager.ApplyResources(this.checkBoxKeepParameters, "checkBoxKeepParameters");
            this.checkBoxKeepParameters.Name = "checkBoxKeepParameters";
            this.checkBoxKeepParameters.UseVisualStyleBackColor = true;
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "UserControlUpdateFirmwareSetting";
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.tableLayoutPanelOption.ResumeLayout(false);
            this.tableLayoutPanelOption.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Public because the parent panel reads Checked from it directly.
        /// </summary>
        public CheckBox EnableCheckBox;
        private CheckBox checkBoxKeepParameters;
        private Button buttonBrowse;
        private TableLayoutPanel tableLayoutPanelMain;
        private TableLayoutPanel tableLayoutPanelOption;
        private TextBox textBoxFileName;
    }
}
