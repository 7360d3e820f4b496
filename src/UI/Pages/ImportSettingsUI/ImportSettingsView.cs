/*
 * Keeps an ImportSettingsController and the editors of this view in step, in both directions. The
 * constructor adds the controller to the binding source, which feeds the designer bindings, and
 * hooks the handlers that turn combo and radio texts into separator characters and encodings on
 * the controller. ControllerOnPropertyChanged goes the other way, mapping controller values back
 * onto editor values, visibility and enabled groups. The document path, extension and separator
 * reach the controller only when their editors lose focus. Validation only sets ErrorProvider
 * messages and leaves Cancel false, so focus can always leave a field.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AkteImporter.UI.Base;
using AkteImporter.UI.Forms;
using DevExpress.XtraEditors;

namespace AkteImporter.UI.Pages.ImportSettingsUI
{
	public partial class ImportSettingsView : UI.Base.View
	{
		private ImportSettingsController AktController
		{
			// The as-cast yields null when the base Controller is some other type.
			get { return Controller as ImportSettingsController; }
		}

		public ImportSettingsView(ImportSettingsController controller) : base(controller)
		{
			InitializeComponent();
			// The binding source was typed to ImportSettingsController at design time; adding the
			// instance makes the bound editors read and write this controller.
			importSettingsControllerBindingSource.Add(AktController);
			AktController.PropertyChanged += ControllerOnPropertyChanged;
			// These handlers are attached after InitializeComponent, so the designer's default
			// values ("Komma", "Punkt", ';', "UTF8") do not reach the controller through them.
			cboDecimalSeparator.EditValueChanged += CboDecimalSeparatorOnEditValueChanged;
			cboThousandsSeparator.EditValueChanged += CboThousandsSeparatorOnEditValueChanged;
			rdoChooseSeparator.EditValueChanged += RdoChooseSeparatorOnEditValueChanged;
			cboCodierungExportDatei.EditValueChanged += CboCodierungExportDateiOnEditValueChanged;
		}

		private void CboCodierungExportDateiOnEditValueChanged(object sender, EventArgs e)
		{
			switch ((string) cboCodierungExportDatei.EditValue)
			{
				case "UTF8":
					AktController.ExportWriteEncoding = Encoding.UTF8;
					break;
				case "Unicode":
					AktController.ExportWriteEncoding = Encoding.Unicode;
					break;
				// Any other text, including a null EditValue, falls back to UTF8.
				default:
					AktController.ExportWriteEncoding = Encoding.UTF8;
					break;
			}
		}

		private void RdoChooseSeparatorOnEditValueChanged(object sender, EventArgs eventArgs)
		{
			// The text box starts disabled and is re-enabled only for the "Anderer" item.
			txtOther.Enabled = false;
			// A null EditValue is the "Anderer" item; its separator comes from the first character
			// of txtOther, or is null when the box is empty.
			if (rdoChooseSeparator.EditValue == null)
			{
				if (!txtOther.Visible)
				{
					txtOther.Visible = true;
				}

				if (String.IsNullOrEmpty(txtOther.Text))
				{
					AktController.Separator = null;
				}
				else
				{
					AktController.Separator = txtOther.Text.First();
				}

				txtOther.Enabled = true;
				// Validating after enabling shows the missing-character error when txtOther is
				// empty.
				txtOther_Validating(txtOther, new CancelEventArgs());
			}
			else
			{
				// txtOther is disabled at this point, so validation clears any earlier error on
				// it.
				txtOther_Validating(txtOther, new CancelEventArgs());
				// Convert.ToChar handles both the int items (9 gives '\t', 32 gives ' ') and the
				// char items.
				AktController.Separator = Convert.ToChar(rdoChooseSeparator.EditValue);
			}
		}

		private void CboThousandsSeparatorOnEditValueChanged(object sender, EventArgs eventArgs)
		{
			// A text outside the four cases leaves ThousandsSeparator unchanged.
			switch ((string) cboThousandsSeparator.EditValue)
			{
				case "Punkt":
					AktController.ThousandsSeparator = '.';
					break;
				case "Komma":
					AktController.ThousandsSeparator = ',';
					break;
				case "Leerzeichen":
					AktController.ThousandsSeparator = ' ';
					break;
				case "Kein Zeichen":
					AktController.ThousandsSeparator = null; 
					break;
			}
		}

		private void CboDecimalSeparatorOnEditValueChanged(object sender, EventArgs eventArgs)
		{
			switch ((string) cboDecimalSeparator.EditValue)
			{
				case "Punkt":
					AktController.DecimalSeparator = '.';
					break;
				case "Komma":
					AktController.DecimalSeparator = ',';
					break;
				case "Leerzeichen":
					AktController.DecimalSeparator = ' ';
					break;
				case "Kein Zeichen":
					AktController.DecimalSeparator = null;
					break;
			}
		}

		private void ControllerOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			switch (propertyChangedEventArgs.PropertyName)
			{
				// These notifications are received but change nothing in the view.
				case "ReadCountMaxValue":
					break;
				case "ReadFrom":
					break;
				case "DecimalSeparator":
				{
					if (AktController.DecimalSeparator == '.')
					{
						// Setting EditValue raises CboDecimalSeparatorOnEditValueChanged, which
						// writes the matching character back to the controller. A character
						// outside the four cases leaves the combo as it is.
						cboDecimalSeparator.EditValue = "Punkt";
					}

					if (AktController.DecimalSeparator == ',')
					{
						cboDecimalSeparator.EditValue = "Komma";
					}

					if (AktController.DecimalSeparator == ' ')
					{
						cboDecimalSeparator.EditValue = "Leerzeichen";
					}

					if (AktController.DecimalSeparator == null)
					{
						cboDecimalSeparator.EditValue = "Kein Zeichen";
					}

					break;
				}

				case "ThousandsSeparator":
				{
					if (AktController.ThousandsSeparator == '.')
					{
						cboThousandsSeparator.EditValue = "Punkt";
					}

					if (AktController.ThousandsSeparator == ',')
					{
						cboThousandsSeparator.EditValue = "Komma";
					}

					if (AktController.ThousandsSeparator == ' ')
					{
						cboThousandsSeparator.EditValue = "Leerzeichen";
					}

					if (AktController.ThousandsSeparator == null)
					{
						cboThousandsSeparator.EditValue = "Kein Zeichen";
					}

					break;
				}

				case "HasSeparator":
				{
					rdoChooseSeparator.Enabled = AktController.HasSeparator;
					rdoChooseSeparator.Visible = AktController.HasSeparator;

					// Without a separator the file is treated as fixed width, so the hint labels
					// and the column button replace the radio group.
					lblFixedSize.Visible = lblFixedSize2.Visible = lblFixedSize3.Visible = btnSetColumns.Visible = !AktController.HasSeparator;
					txtOther.Visible = AktController.HasSeparator;
					if (AktController.Separator != null)
					{
						txtOther.Enabled = false;
					}

					break;
				}

				case "Separator":
				{
					// A null Separator turns into "", which Contains accepts, so the radio
					// EditValue becomes null and "Anderer" is selected.
					if ("\t;, ".Contains(AktController.Separator.ToString()))
					{
						rdoChooseSeparator.EditValue = AktController.Separator;
						if (AktController.Separator == '\t')
						{
							// The tab item's value is the int 9, not a char, so the value is
							// converted to int to select that item.
							rdoChooseSeparator.EditValue = (int) AktController.Separator;
						}
					}
					else
					{
						txtOther.Text = AktController.Separator.ToString();
						rdoChooseSeparator.EditValue = null;
					}

					break;
				}

				case "ImportInformation":
				{
					// When ImportInformation is null, the groups keep their current enabled state.
					if (AktController.ImportInformation != null)
					{
						grpDefault.Enabled = AktController.ImportInformation.NeedFormatting;
						grpSeparator.Enabled = AktController.ImportInformation.NeedSeparator;
						grpAdvancedSettings.Enabled = AktController.ImportInformation.NeedSkipLines;
					}

					break;
				}

				case "ExportWriteEncoding":
				{
					// An encoding other than UTF8 or Unicode leaves the combo unchanged.
					if (Equals(AktController.ExportWriteEncoding, Encoding.UTF8))
					{
						cboCodierungExportDatei.EditValue = "UTF8";
					}

					if (Equals(AktController.ExportWriteEncoding, Encoding.Unicode))
					{
						cboCodierungExportDatei.EditValue = "Unicode";
					}

					break;
				}
				case "WithDocs":
				{
					grpDokumente.Enabled = AktController.WithDocs;
					chkWithDocs.Checked = AktController.WithDocs;
					break;
				}

				case "DocPath":
				{
					txtDocSource.Text = AktController.DocPath;
					break;
				}

				case "FileExtension":
				{
					txtFileExtension.Text = AktController.FileExtension;
					break;
				}

				case "DocSeparatorSel":
				{
					// Setting the index raises cboFieldSeparator_SelectedIndexChanged, which
					// recomputes DocSeparator.
					cboFieldSeparator.SelectedIndex = AktController.DocSeparatorSel;
					break;
				}

				case "DocSeparator":
				{
					// A null DocSeparator shows as an empty box.
					txtFileSeparator.Text = AktController.DocSeparator.ToString();
					break;
				}
			}
		}

		private void txtOther_TextChanged(object sender, EventArgs e)
		{
			UpdateSeparatorFromTxtOther();
		}

		private void UpdateSeparatorFromTxtOther()
		{
			if (String.IsNullOrEmpty(txtOther.Text))
			{
				AktController.Separator = null;
				txtOther_Validating(txtOther, new CancelEventArgs());
			}
			else
			{
				// Only the first character counts; typing "ab" sets 'a'.
				AktController.Separator = txtOther.Text.First();
				txtOther_Validating(txtOther, new CancelEventArgs());
			}
		}

		private void cboDateFormat_SelectedValueChanged(object sender, EventArgs e)
		{
			// A format without a year part, such as "ddMM", needs the separate year field, so it
			// is shown and checked at once.
			if (!((string) cboDateFormat.EditValue).ToLower().Contains("y"))
			{
				lblFixedYear.Visible = true;
				txtFixedYear.Visible = true;
				txtFixedYear_Validating(this.txtFixedYear, new CancelEventArgs());
			}
			else
			{
				lblFixedYear.Visible = false;
				txtFixedYear.Visible = false;
			}
		}

		private void btnSetColumns_Click(object sender, EventArgs e)
		{
			using (var form = new AddColumnsFixedSizeForm(AktController.ColumnLengths))
			{
				// Column lengths go back to the controller only when the dialog closes with OK.
				if (form.ShowDialog() == DialogResult.OK)
				{
					AktController.ColumnLengths = form.ColumnLengths;
				}
			}
		}

		private void txtFixedYear_Validating(object sender, CancelEventArgs e)
		{
			// Three failures are flagged in turn. For example, "0" parses but fails the > 0 check
			// and gets the third message.
			if (string.IsNullOrEmpty(this.txtFixedYear.Text))
			{
				e.Cancel = false;
				this.errorProvider1.SetError(this.txtFixedYear, "Bitte geben sie eine Jahrezahl an.");
				return;
			}

			if (!int.TryParse(this.txtFixedYear.Text, out var num))
			{
				e.Cancel = false;
				this.errorProvider1.SetError(this.txtFixedYear, "Bitte geben sie eine gültige Jahrezahl an.");
				return;
			}

			if (num <= 0)
			{
				e.Cancel = false;
				this.errorProvider1.SetError(this.txtFixedYear, "Bitte geben sie eine Jahrezahl > 0 an.");
				return;
			}

			this.errorProvider1.SetError(txtFixedYear, "");
		}


		private void txtOther_Validating(object sender, CancelEventArgs e)
		{
			// The error applies only while the box is empty, enabled and visible; in every other
			// state it is cleared.
			if (string.IsNullOrEmpty(this.txtOther.Text) && this.txtOther.Enabled && this.txtOther.Visible)
			{
				e.Cancel = false;
				this.errorProvider1.SetError(txtOther, "Bitte geben sie ein Trennzeichen an.");
				return;
			}

			this.errorProvider1.SetError(txtOther, "");
		}

		private void grpDokumente_Paint(object sender, PaintEventArgs e)
		{
		}

		private void btnDocSource_Click(object sender, EventArgs e)
		{
			// The dialog opens at the current path, and the chosen folder is made absolute before
			// it is shown. The controller receives it on Leave of the box or the button.
			xtraFolderBrowserDialog1.SelectedPath = txtDocSource.Text;
			if (xtraFolderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				txtDocSource.Text = Path.GetFullPath(xtraFolderBrowserDialog1.SelectedPath);
			}
		}

		private void chkWithDocs_CheckedChanged(object sender, EventArgs e)
		{
			grpDokumente.Enabled = chkWithDocs.Checked;

			// The WithDocs notification sets Checked back to the same value, which keeps the check
			// box and the group in agreement.
			AktController.WithDocs = chkWithDocs.Checked;
		}

		private void cboFieldSeparator_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Each index follows the item order of cboFieldSeparator. Index 0, "1 Dokument", and
			// any index outside 0 to 10 leave sep null.
			char?   sep  = null;

			this.txtFileSeparator.Enabled = false;

			AktController.DocSeparatorSel = cboFieldSeparator.SelectedIndex;

			this.errorProvider1.SetError(this.txtFileSeparator, "");


			switch (AktController.DocSeparatorSel)
			{
				case 0:
					sep = null;
					break;
				case 1:
					sep = '\t';
					break;
				case 2:
					sep = ';';
					break;
				case 3:
					sep = ',';
					break;
				case 4:
					sep = ' ';
					break;
				case 5:
					sep = '/';
					break;
				case 6:
					sep = '\\';
					break;
				case 7:
					sep = '-';
					break;
				case 8:
					sep = '_';
					break;
				case 9:
					sep = '|';
					break;
				case 10:
					// "Anderes Zeichen" reuses the stored DocSeparator and opens the one-character
					// box for editing.
					sep = AktController.DocSeparator;
					this.txtFileSeparator.Enabled = true;
					if (sep == null)
					{
						this.errorProvider1.SetError(this.txtFileSeparator, "Bitte geben sie einen anderen Separator ein!"); 
					}
					else
					{
						this.errorProvider1.SetError(this.txtFileSeparator, "");
					}
					break;
			}

			// Characters are compared through ToString. For example, index 2 (';') against a field
			// separator ';' shows the error and leaves DocSeparator unchanged.
			if (sep.ToString() != AktController.Separator.ToString())
			{
				AktController.DocSeparator = sep;
				txtFileSeparator.Text = sep.ToString();
				this.errorProvider1.SetError(this.cboFieldSeparator, "");
			}
			else
			{
				this.errorProvider1.SetError(this.cboFieldSeparator, "Dokument- und Feldseparator dürfen nicht identisch sein!");
			}
		}

		private void txtFileSeparator_EditValueChanged(object sender, EventArgs e)
		{
			// The typed text is checked; DocSeparator takes it only on Leave.
			if (txtFileSeparator.Text == AktController.Separator.ToString())
			{
				this.errorProvider1.SetError(this.txtFileSeparator, "Dokument- und Feldseparator dürfen nicht identisch sein!");
			}
			else if (txtFileSeparator.Text != "")
			{
				// An empty box leaves the existing error message as it is.
				this.errorProvider1.SetError(this.txtFileSeparator, "");
			}
		}

		private void txtFileExtension_Leave(object sender, EventArgs e)
		{
			AktController.FileExtension = txtFileExtension.Text;
		}
		private void txtDocSource_Leave(object sender, EventArgs e)
		{
			// This and btnDocSource_Leave both push the path, so a folder picked through the
			// button reaches the controller when focus moves on.
			AktController.DocPath = txtDocSource.Text;
		}

		private void btnDocSource_Leave(object sender, EventArgs e)
		{
			AktController.DocPath = txtDocSource.Text;
		}

		private void txtFileSeparator_Leave(object sender, EventArgs e)
		{
			// An empty box maps to null, otherwise to the single character the box allows.
			AktController.DocSeparator = string.IsNullOrEmpty(txtFileSeparator.Text) ? (char?) null : txtFileSeparator.Text[0];
		}
	}
}
