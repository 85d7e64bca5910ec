/*
 * Imports a byte blob into the device parameter named THQA_BLOB, taking the bytes from either a
 * binary file or typed Base64 text. Both paths look up the parameter, require the byte count to
 * equal its GetSize exactly, and then hand the bytes to SetBytes. Every outcome is reported with a
 * message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Measurements;
using ActivePneAcquisition;
using BriteFen.Properties;

namespace ActivePen.CorrectionEditor
{
	internal class ThqaImportForm : Form
	{
		public ThqaImportForm(DeviceParameters parameters)
		{
			this.InitializeComponent();
			base.Icon = IconProvider.GetIcon();
			this.deviceParameters = parameters;
			this.comboBoxImportType.SelectedIndex = 0;
		}

		/// <summary>
		/// The text box is usable only for Base64 input. At construction index 0, Binary File, is
		/// selected, so it starts disabled.
		/// </summary>
		private void OnImportTypeChanged(object sender, EventArgs e)
		{
			if (this.comboBoxImportType.SelectedItem.ToString() == "Base64 Text")
			{
				this.textBoxThqa.Enabled = true;
				return;
			}
			this.textBoxThqa.Enabled = false;
		}

		private void OnImportClick(object sender, EventArgs e)
		{
			if (this.comboBoxImportType.SelectedItem.ToString() == "Base64 Text")
			{
				this.ImportFromBase64Text();
				return;
			}
			if (this.comboBoxImportType.SelectedItem.ToString() == "Binary File")
			{
				this.ImportFromBinaryFile();
				return;
			}
			MessageBox.Show("Selected item is not valid.", "Invalid Item", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// The size is checked through FileInfo before the file is read, so a file of the wrong
		/// length is never loaded. The path is saved even when the import then fails.
		/// </summary>
		private void ImportFromBinaryFile()
		{
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				string directory;
				try
				{
					directory = Path.GetDirectoryName(Settings.Default.ThqaBlobPathName);
				}
				catch
				{
					directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}
				if (!Directory.Exists(directory))
				{
					directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}
				openFileDialog.Title = "Import THQA BLOB File";
				openFileDialog.Filter = "THQA BLOB (*.bin)|*.bin| All Files (*.*)|*.*";
				openFileDialog.InitialDirectory = directory;
				if (DialogResult.OK == openFileDialog.ShowDialog())
				{
					Settings.Default.ThqaBlobPathName = openFileDialog.FileName;
					ICorrectionTableWriter blob = this.deviceParameters.Find("THQA_BLOB", false);
					if (blob == null)
					{
						MessageBox.Show("No THQA_BLOB parameter in this device.");
						return;
					}
					FileInfo fileInfo = new FileInfo(openFileDialog.FileName);
					if (fileInfo.Length != blob.GetSize())
					{
						MessageBox.Show("Bin file size mismatch.");
						return;
					}
					byte[] data = File.ReadAllBytes(openFileDialog.FileName);
					if (blob.SetBytes(data))
					{
						MessageBox.Show("THQA BLOB imported.");
						return;
					}
					MessageBox.Show("Fail to import THQA BLOB.");
				}
			}
		}

		/// <summary>
		/// Any exception, whether from decoding, Find or SetBytes, ends in the same decode-error
		/// message. For example, "AAAAA" pads to "AAAAA===", which Base64 rejects, so the catch
		/// runs.
		/// </summary>
		private void ImportFromBase64Text()
		{
			try
			{
				string text = this.textBoxThqa.Text;
				// Pads with '=' to a multiple of 4 so input without its trailing '=' still decodes
				// to the same bytes. Example: "AAECAw" becomes "AAECAw==", which decodes to 4 bytes.
				while (text.Length % 4 != 0)
				{
					text += "=";
				}
				ICorrectionTableWriter blob = this.deviceParameters.Find("THQA_BLOB", false);
				if (blob == null)
				{
					MessageBox.Show("No THQA_BLOB parameter in this device.");
				}
				else
				{
					byte[] data = Convert.FromBase64String(text);
					if (data.Length != blob.GetSize())
					{
						MessageBox.Show("Bin file size mismatch.");
					}
					else if (blob.SetBytes(data))
					{
						MessageBox.Show("THQA BLOB imported.");
					}
					else
					{
						MessageBox.Show("Fail to import THQA BLOB.");
					}
				}
			}
			catch
			{
				MessageBox.Show("Decode from Base64 string fail.", "Decode Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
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

		private void InitializeComponent()
		{
			this.labelImportType = new Label();
			this.comboBoxImportType = new ComboBox();
			this.buttonImport = new Button();
			this.labelInputText = new Label();
			this.textBoxThqa = new TextBox();
			base.SuspendLayout();
			this.labelImportType.AutoSize = true;
			this.labelImportType.Location = new Point(21, 18);
			this.labelImportType.Name = "label_ImportType";
			this.labelImportType.Size = new Size(70, 12);
			this.labelImportType.TabIndex = 0;
			this.labelImportType.Text = "Import Type :";
			this.comboBoxImportType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxImportType.FormattingEnabled = true;
			this.comboBoxImportType.Items.AddRange(new object[]
			{
				"Binary File",
				"Base64 Text"
			});
			this.comboBoxImportType.Location = new Point(97, 15);
			this.comboBoxImportType.Name = "comboBox_ImportType";
			this.comboBoxImportType.Size = new Size(94, 20);
			this.comboBoxImportType.TabIndex = 1;
			this.comboBoxImportType.SelectedIndexChanged += this.OnImportTypeChanged;
			this.buttonImport.Location = new Point(271, 69);
			this.buttonImport.Name = "button_Import";
			this.buttonImport.Size = new Size(75, 23);
			this.buttonImport.TabIndex = 2;
			this.buttonImport.Text = "Import";
			this.buttonImport.UseVisualStyleBackColor = true;
			this.buttonImport.Click += this.OnImportClick;
			this.labelInputText.AutoSize = true;
			this.labelInputText.Location = new Point(21, 44);
			this.labelInputText.Name = "label_InputText";
			this.labelInputText.Size = new Size(60, 12);
			this.labelInputText.TabIndex = 4;
			this.labelInputText.Text = "Input Text :";
			this.textBoxThqa.Location = new Point(97, 41);
			this.textBoxThqa.Name = "textBox_THQA";
			this.textBoxThqa.Size = new Size(249, 22);
			this.textBoxThqa.TabIndex = 5;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(369, 104);
			base.Controls.Add(this.textBoxThqa);
			base.Controls.Add(this.labelInputText);
			base.Controls.Add(this.buttonImport);
			base.Controls.Add(this.comboBoxImportType);
			base.Controls.Add(this.labelImportType);
			this.MaximizeBox = false;
			base.MaximumSize = new Size(385, 142);
			this.MinimizeBox = false;
			base.MinimumSize = new Size(385, 142);
			base.Name = "FormImportTHQA_BLOB";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Import THQA BLOB Window";
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private DeviceParameters deviceParameters;

		private IContainer components;

		private Label labelImportType;

		private ComboBox comboBoxImportType;

		private Button buttonImport;

		private Label labelInputText;

		private TextBox textBoxThqa;
	}
}
