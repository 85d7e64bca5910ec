/*
 * User control with a checkbox that switches parameter updating on or off, plus a text box and
 * Browse button that pick an .xmls parameter file. The checkbox is usable only while the path text
 * ends in .xmls; any other text unchecks and disables it. Checkbox changes reach subscribers
 * through RaiseParameterStateChanged. LoadSettings and SaveSettings move the checkbox state and
 * the path between the controls and a ParameterSettingsStore built on the temporary settings file
 * path.
 */
namespace App.Calibration2
{
	public class ParameterUpdateControl : global::System.Windows.Forms.UserControl, global::ActivePen.CorrectionEditor.ISettingControl
	{
		/// <summary>
		/// Raised when updating is switched off, together with ParametersEnabledHandler(false).
		/// </summary>
		public delegate void ParametersDisabledHandler();

		/// <summary>
		/// Receives the new checkbox state: true when checked, false when unchecked.
		/// </summary>
		public delegate void ParametersEnabledHandler(bool enabled);

		/// <summary>
		/// Holds the enabled flag and file name between LoadSettings and SaveSettings; created
		/// once, in the constructor.
		/// </summary>
		private global::Firmware.ParameterSettingsStore settingsStore;

		private ParametersDisabledHandler parametersDisabled;

		private ParametersEnabledHandler parametersEnabledChanged;

		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelUpdateParameterSetting;

		private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelParameterOption;

		private global::System.Windows.Forms.TextBox textBoxXmlsFile;

		private global::System.Windows.Forms.Button buttonBrowseXmls;

		/// <summary>
		/// Public, so the hosting form can read or set it directly; every change of Checked runs
		/// RaiseParameterStateChanged.
		/// </summary>
		public global::System.Windows.Forms.CheckBox UpdateParameterCheckBox;

		/// <summary>
		/// Lock-free subscribe: combines the handler with the current list and installs the result
		/// with CompareExchange. If another thread changed the field in between, the loop retries
		/// with the newer list, so no subscription is lost.
		/// </summary>
		public void AddParametersDisabled(ParametersDisabledHandler value)
		{
			ParametersDisabledHandler handler = this.parametersDisabled;
			ParametersDisabledHandler previous;
			do
			{
				previous = handler;
				ParametersDisabledHandler combined = (ParametersDisabledHandler)global::System.Delegate.Combine(previous, value);
				handler = global::System.Threading.Interlocked.CompareExchange<ParametersDisabledHandler>(ref this.parametersDisabled, combined, previous);
			}
			while (!object.ReferenceEquals(handler, previous));
		}

		/// <summary>
		/// The same retry loop for removal. Removing a handler that is not subscribed leaves the
		/// list unchanged, and removing the last one sets the field to null.
		/// </summary>
		public void RemoveParametersDisabled(ParametersDisabledHandler value)
		{
			ParametersDisabledHandler handler = this.parametersDisabled;
			ParametersDisabledHandler previous;
			do
			{
				previous = handler;
				ParametersDisabledHandler remaining = (ParametersDisabledHandler)global::System.Delegate.Remove(previous, value);
				handler = global::System.Threading.Interlocked.CompareExchange<ParametersDisabledHandler>(ref this.parametersDisabled, remaining, previous);
			}
			while (!object.ReferenceEquals(handler, previous));
		}

		/// <summary>
		/// Same compare-and-retry pattern as AddParametersDisabled, applied to the enabled-changed
		/// list.
		/// </summary>
		public void AddParametersEnabledChanged(ParametersEnabledHandler value)
		{
			ParametersEnabledHandler handler = this.parametersEnabledChanged;
			ParametersEnabledHandler previous;
			do
			{
				previous = handler;
				ParametersEnabledHandler combined = (ParametersEnabledHandler)global::System.Delegate.Combine(previous, value);
				handler = global::System.Threading.Interlocked.CompareExchange<ParametersEnabledHandler>(ref this.parametersEnabledChanged, combined, previous);
			}
			while (!object.ReferenceEquals(handler, previous));
		}

		public void RemoveParametersEnabledChanged(ParametersEnabledHandler value)
		{
			ParametersEnabledHandler handler = this.parametersEnabledChanged;
			ParametersEnabledHandler previous;
			do
			{
				previous = handler;
				ParametersEnabledHandler remaining = (ParametersEnabledHandler)global::System.Delegate.Remove(previous, value);
				handler = global::System.Threading.Interlocked.CompareExchange<ParametersEnabledHandler>(ref this.parametersEnabledChanged, remaining, previous);
			}
			while (!object.ReferenceEquals(handler, previous));
		}

		/// <summary>
		/// InitializeComponent must run first, because ApplyLocalizedText writes to controls it
		/// creates.
		/// </summary>
		public ParameterUpdateControl()
		{
			this.InitializeComponent();
			this.settingsStore = new global::Firmware.ParameterSettingsStore(global::ActivePen.CorrectionEditor.SettingsFactory.LoadTmpFilePath());
			this.ApplyLocalizedText();
		}

		/// <summary>
		/// Opens the picker in the folder of the running assembly. After OK, the path is shown and
		/// stored in the DataXmlPathName setting. The text box is then overwritten with whatever
		/// FirmwareFileReader.UpdataPath returns. Each text change reruns the .xmls check in
		/// OnXmlsFileTextChanged.
		/// </summary>
		private void OnBrowseButtonClick(object sender, global::System.EventArgs e)
		{
			using (global::System.Windows.Forms.OpenFileDialog openFileDialog = new global::System.Windows.Forms.OpenFileDialog())
			{
				openFileDialog.Title = "Load Parameter Data file";
				openFileDialog.Filter = "Parameter data files (*.xmls)|*.xmls| All Files (*.*)|*.*";
				openFileDialog.InitialDirectory = global::System.IO.Path.GetDirectoryName(global::System.Reflection.Assembly.GetExecutingAssembly().Location);
				if (openFileDialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK)
				{
					this.textBoxXmlsFile.Text = openFileDialog.FileName;
					global::BriteFen.Properties.Settings.Default.DataXmlPathName = openFileDialog.FileName;
					global::Measurements.IFirmwareFileReader reader = new global::Firmware.FirmwareFileReader();
					this.textBoxXmlsFile.Text = reader.UpdataPath(openFileDialog.FileName);
				}
			}
		}

		/// <summary>
		/// Stores the file name wrapped in double quotes, so a.xmls is saved as "a.xmls" with the
		/// quotes. A path that does not exist on disk at save time is replaced by a fixed
		/// placeholder. The checkbox state is saved either way.
		/// </summary>
		public void SaveSettings()
		{
			string fileName = string.Empty;
			if (global::System.IO.File.Exists(this.textBoxXmlsFile.Text))
			{
				fileName = "\"" + this.textBoxXmlsFile.Text + "\"";
			}
			else
			{
				fileName = "\"No xmls file imported\"";
			}
			global::Firmware.ParameterSettingsMessage message = new global::Firmware.ParameterSettingsMessage(this.UpdateParameterCheckBox.Checked, fileName);
			this.settingsStore.Apply(message);
		}

		private void ApplyLocalizedText()
		{
			this.UpdateParameterCheckBox.Text = global::Measurements.LocalizedStrings.GetString("usercontrolUpdateParameterCheckBoxEnable");
			this.buttonBrowseXmls.Text = global::Measurements.LocalizedStrings.GetString("usercontrolUpdateFiemwareButtonBrowse");
		}

		/// <summary>
		/// Calls Execute on the store before reading its file name and flag. Setting the text fires
		/// OnXmlsFileTextChanged, but the next line sets Checked from the store and may re-check
		/// the box. The .xmls test is therefore repeated afterwards, so any other file name ends
		/// with an unchecked, disabled box.
		/// </summary>
		public void LoadSettings()
		{
			this.settingsStore.Execute();
			this.textBoxXmlsFile.Text = this.settingsStore.GetFileName();
			this.UpdateParameterCheckBox.Checked = this.settingsStore.GetEnabled();
			// EndsWith here is case-sensitive, so a name ending in .XMLS also disables the
			// checkbox.
			if (!this.textBoxXmlsFile.Text.EndsWith(".xmls"))
			{
				this.UpdateParameterCheckBox.Checked = false;
				this.UpdateParameterCheckBox.Enabled = false;
			}
			if (this.textBoxXmlsFile.Text.EndsWith(".xmls"))
			{
				this.UpdateParameterCheckBox.Enabled = true;
			}
		}

		private void OnUpdateParameterCheckBoxCheckedChanged(object sender, global::System.EventArgs e)
		{
			this.RaiseParameterStateChanged();
		}

		/// <summary>
		/// Public, so a caller can push the current state to subscribers. When unchecked, it raises
		/// ParametersDisabled and then ParametersEnabledChanged(false), but only if both lists have
		/// subscribers; with just one subscribed, nothing is raised. When checked, it raises only
		/// ParametersEnabledChanged(true).
		/// </summary>
		public void RaiseParameterStateChanged()
		{
			if (!this.UpdateParameterCheckBox.Checked && this.parametersDisabled != null && this.parametersEnabledChanged != null)
			{
				this.parametersDisabled();
				this.parametersEnabledChanged(false);
			}
			if (this.UpdateParameterCheckBox.Checked && this.parametersEnabledChanged != null)
			{
				this.parametersEnabledChanged(true);
			}
		}

		/// <summary>
		/// Keeps the checkbox in step with the path. Any name not ending in .xmls clears and
		/// disables the checkbox. A name that does end in .xmls re-enables it but does not check
		/// it.
		/// </summary>
		private void OnXmlsFileTextChanged(object sender, global::System.EventArgs e)
		{
			if (!this.textBoxXmlsFile.Text.EndsWith(".xmls"))
			{
				this.UpdateParameterCheckBox.Checked = false;
				this.UpdateParameterCheckBox.Enabled = false;
			}
			if (this.textBoxXmlsFile.Text.EndsWith(".xmls"))
			{
				this.UpdateParameterCheckBox.Enabled = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a one-row table with the checkbox in a fixed 180-pixel column and, filling the
		/// rest, a nested three-column table holding the path box and the Browse button. It hooks
		/// CheckedChanged, TextChanged and Click to the handlers above, and the checkbox starts
		/// checked.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanelUpdateParameterSetting = new global::System.Windows.Forms.TableLayoutPanel();
			this.UpdateParameterCheckBox = new global::System.Windows.Forms.CheckBox();
			this.tableLayoutPanelParameterOption = new global::System.Windows.Forms.TableLayoutPanel();
			this.textBoxXmlsFile = new global::System.Windows.Forms.TextBox();
			this.buttonBrowseXmls = new global::System.Windows.Forms.Button();
			this.tableLayoutPanelUpdateParameterSetting.SuspendLayout();
			this.tableLayoutPanelParameterOption.SuspendLayout();
			this.SuspendLayout();
			this.tableLayoutPanelUpdateParameterSetting.CellBorderStyle = global::System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanelUpdateParameterSetting.ColumnCount = 2;
			this.tableLayoutPanelUpdateParameterSetting.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 180f));
			this.tableLayoutPanelUpdateParameterSetting.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanelUpdateParameterSetting.Controls.Add(this.UpdateParameterCheckBox, 0, 0);
			this.tableLayoutPanelUpdateParameterSetting.Controls.Add(this.tableLayoutPanelParameterOption, 1, 0);
			this.tableLayoutPanelUpdateParameterSetting.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelUpdateParameterSetting.Location = new global::System.Drawing.Point(0, 0);
			this.tableLayoutPanelUpdateParameterSetting.Name = "tableLayoutPanelUpdateParameterSetting";
			this.tableLayoutPanelUpdateParameterSetting.RowCount = 1;
			this.tableLayoutPanelUpdateParameterSetting.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanelUpdateParameterSetting.Size = new global::System.Drawing.Size(658, 56);
			this.tableLayoutPanelUpdateParameterSetting.TabIndex = 0;
			this.UpdateParameterCheckBox.Anchor = global::System.Windows.Forms.AnchorStyles.None;
			this.UpdateParameterCheckBox.AutoSize = true;
			this.UpdateParameterCheckBox.CheckAlign = global::System.Drawing.ContentAlignment.BottomCenter;
			this.UpdateParameterCheckBox.Checked = true;
			this.UpdateParameterCheckBox.CheckState = global::System.Windows.Forms.CheckState.Checked;
			this.UpdateParameterCheckBox.Location = new global::System.Drawing.Point(43, 13);
			this.UpdateParameterCheckBox.Name = "checkBoxEnable";
			this.UpdateParameterCheckBox.Size = new global::System.Drawing.Size(95, 30);
			this.UpdateParameterCheckBox.TabIndex = 0;
			this.UpdateParameterCheckBox.Text = "Update Parameters";
			this.UpdateParameterCheckBox.UseVisualStyleBackColor = true;
			this.UpdateParameterCheckBox.CheckedChanged += new global::System.EventHandler(this.OnUpdateParameterCheckBoxCheckedChanged);
			this.tableLayoutPanelParameterOption.ColumnCount = 3;
			this.tableLayoutPanelParameterOption.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 78.33698f));
			this.tableLayoutPanelParameterOption.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 21.66302f));
			this.tableLayoutPanelParameterOption.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 22f));
			this.tableLayoutPanelParameterOption.Controls.Add(this.textBoxXmlsFile, 0, 0);
			this.tableLayoutPanelParameterOption.Controls.Add(this.buttonBrowseXmls, 1, 0);
			this.tableLayoutPanelParameterOption.Location = new global::System.Drawing.Point(182, 1);
			this.tableLayoutPanelParameterOption.Margin = new global::System.Windows.Forms.Padding(0);
			this.tableLayoutPanelParameterOption.Name = "tableLayoutPanelParameterOption";
			this.tableLayoutPanelParameterOption.RowCount = 1;
			this.tableLayoutPanelParameterOption.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanelParameterOption.Size = new global::System.Drawing.Size(475, 54);
			this.tableLayoutPanelParameterOption.TabIndex = 1;
			this.textBoxXmlsFile.Anchor = global::System.Windows.Forms.AnchorStyles.None;
			this.textBoxXmlsFile.Location = new global::System.Drawing.Point(12, 16);
			this.textBoxXmlsFile.Name = "textBoxXmlsFile";
			this.textBoxXmlsFile.Size = new global::System.Drawing.Size(329, 22);
			this.textBoxXmlsFile.TabIndex = 0;
			this.textBoxXmlsFile.TextChanged += new global::System.EventHandler(this.OnXmlsFileTextChanged);
			this.buttonBrowseXmls.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
			this.buttonBrowseXmls.Location = new global::System.Drawing.Point(357, 16);
			this.buttonBrowseXmls.Name = "buttonBrowseXmls";
			this.buttonBrowseXmls.Size = new global::System.Drawing.Size(68, 22);
			this.buttonBrowseXmls.TabIndex = 1;
			this.buttonBrowseXmls.Text = "Browse...";
			this.buttonBrowseXmls.UseVisualStyleBackColor = true;
			this.buttonBrowseXmls.Click += new global::System.EventHandler(this.OnBrowseButtonClick);
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanelUpdateParameterSetting);
			this.Name = "UserControlUpdateParameterSetting";
			this.Size = new global::System.Drawing.Size(658, 56);
			this.tableLayoutPanelUpdateParameterSetting.ResumeLayout(false);
			this.tableLayoutPanelUpdateParameterSetting.PerformLayout();
			this.tableLayoutPanelParameterOption.ResumeLayout(false);
			this.tableLayoutPanelParameterOption.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
