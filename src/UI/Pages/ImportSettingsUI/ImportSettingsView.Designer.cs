using AkteImporter.UI.Base;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace AkteImporter.UI.Pages.ImportSettingsUI
{
	partial class ImportSettingsView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (ImportSettingsView));
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.grpDefault = new DevExpress.XtraEditors.GroupControl();
			this.chkWithDocs = new DevExpress.XtraEditors.CheckEdit();
			this.cboCodierungExportDatei = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblCodierungExport = new DevExpress.XtraEditors.LabelControl();
			this.lblFixedYear = new DevExpress.XtraEditors.LabelControl();
			this.txtFixedYear = new DevExpress.XtraEditors.TextEdit();
			this.importSettingsControllerBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.lblDateFormat = new DevExpress.XtraEditors.LabelControl();
			this.lblDecimalSeparator = new DevExpress.XtraEditors.LabelControl();
			this.lblThousandsSeparator = new DevExpress.XtraEditors.LabelControl();
			this.cboDateFormat = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cboDecimalSeparator = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cboThousandsSeparator = new DevExpress.XtraEditors.ComboBoxEdit();
			this.grpTextSettings = new DevExpress.XtraEditors.GroupControl();
			this.tlpTextSettings = new System.Windows.Forms.TableLayoutPanel();
			this.grpSeparator = new DevExpress.XtraEditors.GroupControl();
			this.tlpSeparator = new System.Windows.Forms.TableLayoutPanel();
			this.chkHasSeparator = new DevExpress.XtraEditors.CheckEdit();
			this.pnlSeparator = new System.Windows.Forms.Panel();
			this.btnSetColumns = new DevExpress.XtraEditors.SimpleButton();
			this.lblFixedSize3 = new System.Windows.Forms.Label();
			this.lblFixedSize2 = new System.Windows.Forms.Label();
			this.lblFixedSize = new System.Windows.Forms.Label();
			this.txtOther = new DevExpress.XtraEditors.TextEdit();
			this.rdoChooseSeparator = new DevExpress.XtraEditors.RadioGroup();
			this.grpAdvancedSettings = new DevExpress.XtraEditors.GroupControl();
			this.cboFileSeperator = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblZeroDesc = new DevExpress.XtraEditors.LabelControl();
			this.speReadTo = new DevExpress.XtraEditors.SpinEdit();
			this.lblReadTo = new DevExpress.XtraEditors.LabelControl();
			this.speReadFrom = new DevExpress.XtraEditors.SpinEdit();
			this.lblReadFrom = new DevExpress.XtraEditors.LabelControl();
			this.chkFirstLineIsHeader = new DevExpress.XtraEditors.CheckEdit();
			this.grpDokumente = new DevExpress.XtraEditors.GroupControl();
			this.cboFieldSeparator = new DevExpress.XtraEditors.ComboBoxEdit();
			this.btnDocSource = new DevExpress.XtraEditors.SimpleButton();
			this.txtFileExtension = new DevExpress.XtraEditors.TextEdit();
			this.txtFileSeparator = new DevExpress.XtraEditors.TextEdit();
			this.lblDocSeparator = new DevExpress.XtraEditors.LabelControl();
			this.lblFileExtension = new DevExpress.XtraEditors.LabelControl();
			this.lblAbwDokPfad = new DevExpress.XtraEditors.LabelControl();
			this.txtDocSource = new DevExpress.XtraEditors.TextEdit();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
			this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
			this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
			this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
			this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
			this.xtraFolderBrowserDialog1 = new DevExpress.XtraEditors.XtraFolderBrowserDialog(this.components);
			this.tlpMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.grpDefault)).BeginInit();
			this.grpDefault.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.chkWithDocs.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.cboCodierungExportDatei.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.txtFixedYear.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.importSettingsControllerBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.cboDateFormat.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.cboDecimalSeparator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.cboThousandsSeparator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.grpTextSettings)).BeginInit();
			this.grpTextSettings.SuspendLayout();
			this.tlpTextSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.grpSeparator)).BeginInit();
			this.grpSeparator.SuspendLayout();
			this.tlpSeparator.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.chkHasSeparator.Properties)).BeginInit();
			this.pnlSeparator.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.txtOther.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.rdoChooseSeparator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.grpAdvancedSettings)).BeginInit();
			this.grpAdvancedSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.cboFileSeperator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.speReadTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.speReadFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.chkFirstLineIsHeader.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.grpDokumente)).BeginInit();
			this.grpDokumente.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.cboFieldSeparator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.txtFileExtension.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.txtFileSeparator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.txtDocSource.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.behaviorManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.wizardControl1)).BeginInit();
			this.wizardControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpMain
			// 
			this.tlpMain.ColumnCount = 2;
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 98.24561F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.754386F));
			this.tlpMain.Controls.Add(this.grpDefault, 0, 0);
			this.tlpMain.Controls.Add(this.grpTextSettings, 0, 1);
			this.tlpMain.Controls.Add(this.grpDokumente, 1, 1);
			this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpMain.Location = new System.Drawing.Point(0, 0);
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.RowCount = 3;
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27F));
			this.tlpMain.Size = new System.Drawing.Size(684, 561);
			this.tlpMain.TabIndex = 0;
			// 
			// grpDefault
			// 
			this.grpDefault.AppearanceCaption.ForeColor = System.Drawing.Color.Teal;
			this.grpDefault.AppearanceCaption.Options.UseForeColor = true;
			this.tlpMain.SetColumnSpan(this.grpDefault, 2);
			this.grpDefault.Controls.Add(this.chkWithDocs);
			this.grpDefault.Controls.Add(this.cboCodierungExportDatei);
			this.grpDefault.Controls.Add(this.lblCodierungExport);
			this.grpDefault.Controls.Add(this.lblFixedYear);
			this.grpDefault.Controls.Add(this.txtFixedYear);
			this.grpDefault.Controls.Add(this.lblDateFormat);
			this.grpDefault.Controls.Add(this.lblDecimalSeparator);
			this.grpDefault.Controls.Add(this.lblThousandsSeparator);
			this.grpDefault.Controls.Add(this.cboDateFormat);
			this.grpDefault.Controls.Add(this.cboDecimalSeparator);
			this.grpDefault.Controls.Add(this.cboThousandsSeparator);
			this.grpDefault.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grpDefault.Location = new System.Drawing.Point(3, 3);
			this.grpDefault.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.grpDefault.LookAndFeel.UseDefaultLookAndFeel = false;
			this.grpDefault.Name = "grpDefault";
			this.grpDefault.Size = new System.Drawing.Size(678, 179);
			this.grpDefault.TabIndex = 0;
			this.grpDefault.Text = "Allgemeine-Einstellungen";
			// 
			// chkWithDocs
			// 
			this.chkWithDocs.Location = new System.Drawing.Point(28, 95);
			this.chkWithDocs.Name = "chkWithDocs";
			this.chkWithDocs.Properties.Caption = "Mit Dokumenten/Belegen";
			this.chkWithDocs.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.chkWithDocs.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.chkWithDocs.Size = new System.Drawing.Size(162, 19);
			this.chkWithDocs.TabIndex = 9;
			this.chkWithDocs.CheckedChanged += new System.EventHandler(this.chkWithDocs_CheckedChanged);
			// 
			// cboCodierungExportDatei
			// 
			this.cboCodierungExportDatei.EditValue = "UTF8";
			this.cboCodierungExportDatei.Location = new System.Drawing.Point(192, 64);
			this.cboCodierungExportDatei.Name = "cboCodierungExportDatei";
			this.cboCodierungExportDatei.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboCodierungExportDatei.Properties.Items.AddRange(new object[] {
			"UTF8",
			"Unicode"});
			this.cboCodierungExportDatei.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.cboCodierungExportDatei.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.cboCodierungExportDatei.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboCodierungExportDatei.Size = new System.Drawing.Size(158, 20);
			this.cboCodierungExportDatei.TabIndex = 4;
			// 
			// lblCodierungExport
			// 
			this.lblCodierungExport.Location = new System.Drawing.Point(28, 67);
			this.lblCodierungExport.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.lblCodierungExport.LookAndFeel.UseDefaultLookAndFeel = false;
			this.lblCodierungExport.Name = "lblCodierungExport";
			this.lblCodierungExport.Size = new System.Drawing.Size(131, 13);
			this.lblCodierungExport.TabIndex = 8;
			this.lblCodierungExport.Text = "Codierung der Exportdatei:";
			// 
			// lblFixedYear
			// 
			this.lblFixedYear.Location = new System.Drawing.Point(520, 19);
			this.lblFixedYear.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.lblFixedYear.LookAndFeel.UseDefaultLookAndFeel = false;
			this.lblFixedYear.Name = "lblFixedYear";
			this.lblFixedYear.Size = new System.Drawing.Size(25, 13);
			this.lblFixedYear.TabIndex = 7;
			this.lblFixedYear.Text = "Jahr:";
			this.lblFixedYear.Visible = false;
			// 
			// txtFixedYear
			// 
			this.txtFixedYear.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.txtFixedYear.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.importSettingsControllerBindingSource, "AlternativeYear", true));
			this.txtFixedYear.Location = new System.Drawing.Point(520, 38);
			this.txtFixedYear.MaximumSize = new System.Drawing.Size(40, 0);
			this.txtFixedYear.Name = "txtFixedYear";
			this.txtFixedYear.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtFixedYear.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.txtFixedYear.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.txtFixedYear.Properties.Mask.EditMask = "d";
			this.txtFixedYear.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtFixedYear.Size = new System.Drawing.Size(40, 20);
			this.txtFixedYear.TabIndex = 3;
			this.txtFixedYear.Visible = false;
			this.txtFixedYear.Validating += new System.ComponentModel.CancelEventHandler(this.txtFixedYear_Validating);
			// 
			// importSettingsControllerBindingSource
			// 
			this.importSettingsControllerBindingSource.DataSource = typeof (AkteImporter.UI.Pages.ImportSettingsUI.ImportSettingsController);
			// 
			// lblDateFormat
			// 
			this.lblDateFormat.Location = new System.Drawing.Point(356, 19);
			this.lblDateFormat.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.lblDateFormat.LookAndFeel.UseDefaultLookAndFeel = false;
			this.lblDateFormat.Name = "lblDateFormat";
			this.lblDateFormat.Size = new System.Drawing.Size(72, 13);
			this.lblDateFormat.TabIndex = 5;
			this.lblDateFormat.Text = "Datumsformat:";
			// 
			// lblDecimalSeparator
			// 
			this.lblDecimalSeparator.Location = new System.Drawing.Point(192, 19);
			this.lblDecimalSeparator.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.lblDecimalSeparator.LookAndFeel.UseDefaultLookAndFeel = false;
			this.lblDecimalSeparator.Name = "lblDecimalSeparator";
			this.lblDecimalSeparator.Size = new System.Drawing.Size(123, 13);
			this.lblDecimalSeparator.TabIndex = 4;
			this.lblDecimalSeparator.Text = "Nachkommatrennzeichen:";
			// 
			// lblThousandsSeparator
			// 
			this.lblThousandsSeparator.Location = new System.Drawing.Point(28, 19);
			this.lblThousandsSeparator.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.lblThousandsSeparator.LookAndFeel.UseDefaultLookAndFeel = false;
			this.lblThousandsSeparator.Name = "lblThousandsSeparator";
			this.lblThousandsSeparator.Size = new System.Drawing.Size(117, 13);
			this.lblThousandsSeparator.TabIndex = 3;
			this.lblThousandsSeparator.Text = "Tausendertrennzeichen:";
			// 
			// cboDateFormat
			// 
			this.cboDateFormat.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.importSettingsControllerBindingSource, "DateFormat", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboDateFormat.EditValue = "dd.MM.yyyy";
			this.cboDateFormat.Location = new System.Drawing.Point(356, 38);
			this.cboDateFormat.Name = "cboDateFormat";
			this.cboDateFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboDateFormat.Properties.Items.AddRange(new object[] {
			"dMM",
			"ddMM",
			"d.M.",
			"d.MM.",
			"dd.MM.",
			"d-M-",
			"d-MM-",
			"dd-MM-",
			"dMMyy",
			"ddMMyy",
			"dMyyyy",
			"dMMyyyy",
			"d.M.y",
			"d.M.yy",
			"d.M.yyyy",
			"dd.MM.yy",
			"ddMMyyyy",
			"dd.MM.yyyy",
			"dd MM yyyy",
			"d-M-yyyy",
			"d-MM-yyyy",
			"dd-MM-yyyy",
			"yyyy-MM-dd",
			"d/M/yyyy",
			"d/MM/yyyy",
			"dd/MM/yyyy",
			"yyyy/MM/dd",
			"yyyyMMdd"});
			this.cboDateFormat.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.cboDateFormat.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.cboDateFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboDateFormat.Size = new System.Drawing.Size(158, 20);
			this.cboDateFormat.TabIndex = 2;
			this.cboDateFormat.SelectedValueChanged += new System.EventHandler(this.cboDateFormat_SelectedValueChanged);
			// 
			// cboDecimalSeparator
			// 
			this.cboDecimalSeparator.EditValue = "Komma";
			this.cboDecimalSeparator.Location = new System.Drawing.Point(192, 38);
			this.cboDecimalSeparator.Name = "cboDecimalSeparator";
			this.cboDecimalSeparator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboDecimalSeparator.Properties.Items.AddRange(new object[] {
			"Punkt",
			"Komma",
			"Leerzeichen",
			"Kein Zeichen"});
			this.cboDecimalSeparator.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.cboDecimalSeparator.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.cboDecimalSeparator.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboDecimalSeparator.Size = new System.Drawing.Size(158, 20);
			this.cboDecimalSeparator.TabIndex = 1;
			// 
			// cboThousandsSeparator
			// 
			this.cboThousandsSeparator.EditValue = "Punkt";
			this.cboThousandsSeparator.Location = new System.Drawing.Point(28, 38);
			this.cboThousandsSeparator.Name = "cboThousandsSeparator";
			this.cboThousandsSeparator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboThousandsSeparator.Properties.Items.AddRange(new object[] {
			"Punkt",
			"Komma",
			"Leerzeichen",
			"Kein Zeichen"});
			this.cboThousandsSeparator.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.cboThousandsSeparator.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.cboThousandsSeparator.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboThousandsSeparator.Size = new System.Drawing.Size(158, 20);
			this.cboThousandsSeparator.TabIndex = 0;
			// 
			// grpTextSettings
			// 
			this.grpTextSettings.AppearanceCaption.ForeColor = System.Drawing.Color.Teal;
			this.grpTextSettings.AppearanceCaption.Options.UseForeColor = true;
			this.tlpMain.SetColumnSpan(this.grpTextSettings, 2);
			this.grpTextSettings.Controls.Add(this.tlpTextSettings);
			this.grpTextSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpTextSettings.Location = new System.Drawing.Point(3, 188);
			this.grpTextSettings.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.grpTextSettings.LookAndFeel.UseDefaultLookAndFeel = false;
			this.grpTextSettings.Name = "grpTextSettings";
			this.grpTextSettings.Size = new System.Drawing.Size(678, 218);
			this.grpTextSettings.TabIndex = 1;
			this.grpTextSettings.Text = "Text-Einstellungen";
			// 
			// tlpTextSettings
			// 
			this.tlpTextSettings.ColumnCount = 2;
			this.tlpTextSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.85163F));
			this.tlpTextSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.14837F));
			this.tlpTextSettings.Controls.Add(this.grpSeparator, 0, 0);
			this.tlpTextSettings.Controls.Add(this.grpAdvancedSettings, 1, 0);
			this.tlpTextSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpTextSettings.Location = new System.Drawing.Point(2, 21);
			this.tlpTextSettings.Name = "tlpTextSettings";
			this.tlpTextSettings.RowCount = 1;
			this.tlpTextSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpTextSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 195F));
			this.tlpTextSettings.Size = new System.Drawing.Size(674, 195);
			this.tlpTextSettings.TabIndex = 0;
			// 
			// grpSeparator
			// 
			this.grpSeparator.Controls.Add(this.tlpSeparator);
			this.grpSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpSeparator.Location = new System.Drawing.Point(3, 3);
			this.grpSeparator.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.grpSeparator.LookAndFeel.UseDefaultLookAndFeel = false;
			this.grpSeparator.Name = "grpSeparator";
			this.grpSeparator.Size = new System.Drawing.Size(330, 176);
			this.grpSeparator.TabIndex = 0;
			this.grpSeparator.Text = "Separator";
			// 
			// tlpSeparator
			// 
			this.tlpSeparator.ColumnCount = 1;
			this.tlpSeparator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpSeparator.Controls.Add(this.chkHasSeparator, 0, 0);
			this.tlpSeparator.Controls.Add(this.pnlSeparator, 0, 1);
			this.tlpSeparator.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpSeparator.Location = new System.Drawing.Point(2, 21);
			this.tlpSeparator.Name = "tlpSeparator";
			this.tlpSeparator.RowCount = 2;
			this.tlpSeparator.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.228758F));
			this.tlpSeparator.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 94.77124F));
			this.tlpSeparator.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpSeparator.Size = new System.Drawing.Size(326, 153);
			this.tlpSeparator.TabIndex = 0;
			// 
			// chkHasSeparator
			// 
			this.chkHasSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.importSettingsControllerBindingSource, "HasSeparator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkHasSeparator.Location = new System.Drawing.Point(3, 3);
			this.chkHasSeparator.Name = "chkHasSeparator";
			this.chkHasSeparator.Properties.Caption = "Hat Separator";
			this.chkHasSeparator.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.chkHasSeparator.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.chkHasSeparator.Size = new System.Drawing.Size(95, 19);
			this.chkHasSeparator.TabIndex = 2;
			// 
			// pnlSeparator
			// 
			this.pnlSeparator.Controls.Add(this.btnSetColumns);
			this.pnlSeparator.Controls.Add(this.lblFixedSize3);
			this.pnlSeparator.Controls.Add(this.lblFixedSize2);
			this.pnlSeparator.Controls.Add(this.lblFixedSize);
			this.pnlSeparator.Controls.Add(this.txtOther);
			this.pnlSeparator.Controls.Add(this.rdoChooseSeparator);
			this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSeparator.Location = new System.Drawing.Point(3, 10);
			this.pnlSeparator.Name = "pnlSeparator";
			this.pnlSeparator.Size = new System.Drawing.Size(320, 140);
			this.pnlSeparator.TabIndex = 3;
			// 
			// btnSetColumns
			// 
			this.btnSetColumns.Location = new System.Drawing.Point(3, 64);
			this.btnSetColumns.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.btnSetColumns.LookAndFeel.UseDefaultLookAndFeel = false;
			this.btnSetColumns.Name = "btnSetColumns";
			this.btnSetColumns.Size = new System.Drawing.Size(109, 23);
			this.btnSetColumns.TabIndex = 7;
			this.btnSetColumns.Text = "Spalten festlegen";
			this.btnSetColumns.Visible = false;
			this.btnSetColumns.Click += new System.EventHandler(this.btnSetColumns_Click);
			// 
			// lblFixedSize3
			// 
			this.lblFixedSize3.AutoSize = true;
			this.lblFixedSize3.Location = new System.Drawing.Point(3, 48);
			this.lblFixedSize3.Name = "lblFixedSize3";
			this.lblFixedSize3.Size = new System.Drawing.Size(146, 13);
			this.lblFixedSize3.TabIndex = 6;
			this.lblFixedSize3.Text = "um die Datei zu konfigurieren";
			this.lblFixedSize3.Visible = false;
			// 
			// lblFixedSize2
			// 
			this.lblFixedSize2.AutoSize = true;
			this.lblFixedSize2.Location = new System.Drawing.Point(3, 35);
			this.lblFixedSize2.Name = "lblFixedSize2";
			this.lblFixedSize2.Size = new System.Drawing.Size(177, 13);
			this.lblFixedSize2.TabIndex = 5;
			this.lblFixedSize2.Text = "Klicken Sie auf \"Spalten festlegen\", ";
			this.lblFixedSize2.Visible = false;
			// 
			// lblFixedSize
			// 
			this.lblFixedSize.AutoSize = true;
			this.lblFixedSize.Location = new System.Drawing.Point(3, 22);
			this.lblFixedSize.Name = "lblFixedSize";
			this.lblFixedSize.Size = new System.Drawing.Size(110, 13);
			this.lblFixedSize.TabIndex = 4;
			this.lblFixedSize.Text = "Datei hat feste Breite";
			this.lblFixedSize.Visible = false;
			// 
			// txtOther
			// 
			this.txtOther.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtOther.Location = new System.Drawing.Point(256, 117);
			this.txtOther.Name = "txtOther";
			this.txtOther.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.txtOther.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.txtOther.Size = new System.Drawing.Size(35, 20);
			this.txtOther.TabIndex = 3;
			this.txtOther.TextChanged += new System.EventHandler(this.txtOther_TextChanged);
			this.txtOther.Validating += new System.ComponentModel.CancelEventHandler(this.txtOther_Validating);
			// 
			// rdoChooseSeparator
			// 
			this.rdoChooseSeparator.EditValue = ';';
			this.rdoChooseSeparator.Location = new System.Drawing.Point(134, -8);
			this.rdoChooseSeparator.Name = "rdoChooseSeparator";
			this.rdoChooseSeparator.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (238)))), ((int) (((byte) (238)))), ((int) (((byte) (242)))));
			this.rdoChooseSeparator.Properties.Appearance.Options.UseBackColor = true;
			this.rdoChooseSeparator.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.rdoChooseSeparator.Properties.EnableFocusRect = true;
			this.rdoChooseSeparator.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(9, "Tabstopp"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(';', "Semikolon"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(',', "Komma"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(32, "Leerzeichen"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Anderer")});
			this.rdoChooseSeparator.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.rdoChooseSeparator.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.rdoChooseSeparator.Size = new System.Drawing.Size(124, 103);
			this.rdoChooseSeparator.TabIndex = 2;
			this.rdoChooseSeparator.Visible = false;
			// 
			// grpAdvancedSettings
			// 
			this.grpAdvancedSettings.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.grpAdvancedSettings.Controls.Add(this.cboFileSeperator);
			this.grpAdvancedSettings.Controls.Add(this.lblZeroDesc);
			this.grpAdvancedSettings.Controls.Add(this.speReadTo);
			this.grpAdvancedSettings.Controls.Add(this.lblReadTo);
			this.grpAdvancedSettings.Controls.Add(this.speReadFrom);
			this.grpAdvancedSettings.Controls.Add(this.lblReadFrom);
			this.grpAdvancedSettings.Controls.Add(this.chkFirstLineIsHeader);
			this.grpAdvancedSettings.Location = new System.Drawing.Point(339, 3);
			this.grpAdvancedSettings.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.grpAdvancedSettings.LookAndFeel.UseDefaultLookAndFeel = false;
			this.grpAdvancedSettings.Name = "grpAdvancedSettings";
			this.grpAdvancedSettings.Size = new System.Drawing.Size(332, 176);
			this.grpAdvancedSettings.TabIndex = 1;
			this.grpAdvancedSettings.Text = "Weitere Einstellungen";
			// 
			// cboFileSeperator
			// 
			this.cboFileSeperator.EditValue = "Tabstopp";
			this.cboFileSeperator.Location = new System.Drawing.Point(5, 133);
			this.cboFileSeperator.Name = "cboFileSeperator";
			this.cboFileSeperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboFileSeperator.Properties.Items.AddRange(new object[] {
			"Tabstopp",
			"Semikolon ;",
			"Komma ,",
			"Leerzeichen",
			"Anderes Zeichen",
			""});
			this.cboFileSeperator.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.cboFileSeperator.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.cboFileSeperator.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboFileSeperator.Size = new System.Drawing.Size(158, 20);
			this.cboFileSeperator.TabIndex = 2;
			this.cboFileSeperator.Visible = false;
			// 
			// lblZeroDesc
			// 
			this.lblZeroDesc.Location = new System.Drawing.Point(121, 79);
			this.lblZeroDesc.Name = "lblZeroDesc";
			this.lblZeroDesc.Size = new System.Drawing.Size(70, 13);
			this.lblZeroDesc.TabIndex = 5;
			this.lblZeroDesc.Text = "0 = Alles lesen";
			// 
			// speReadTo
			// 
			this.speReadTo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.importSettingsControllerBindingSource, "ReadCount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "-1", "N0"));
			this.speReadTo.EditValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.speReadTo.Location = new System.Drawing.Point(62, 76);
			this.speReadTo.Name = "speReadTo";
			this.speReadTo.Properties.Appearance.BackColor = System.Drawing.Color.White;
			this.speReadTo.Properties.Appearance.Options.UseBackColor = true;
			this.speReadTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.speReadTo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.speReadTo.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.speReadTo.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.speReadTo.Properties.Mask.EditMask = "N00";
			this.speReadTo.Properties.MaxValue = new decimal(new int[] {
			-1981284353,
			-1966660860,
			0,
			0});
			this.speReadTo.Size = new System.Drawing.Size(52, 20);
			this.speReadTo.TabIndex = 4;
			// 
			// lblReadTo
			// 
			this.lblReadTo.Location = new System.Drawing.Point(7, 79);
			this.lblReadTo.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.lblReadTo.LookAndFeel.UseDefaultLookAndFeel = false;
			this.lblReadTo.Name = "lblReadTo";
			this.lblReadTo.Size = new System.Drawing.Size(28, 13);
			this.lblReadTo.TabIndex = 3;
			this.lblReadTo.Text = "Zeilen";
			// 
			// speReadFrom
			// 
			this.speReadFrom.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.importSettingsControllerBindingSource, "ReadFrom", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "N0"));
			this.speReadFrom.EditValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.speReadFrom.Location = new System.Drawing.Point(62, 47);
			this.speReadFrom.Name = "speReadFrom";
			this.speReadFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.speReadFrom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.speReadFrom.Properties.IsFloatValue = false;
			this.speReadFrom.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.speReadFrom.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.speReadFrom.Properties.Mask.EditMask = "N00";
			this.speReadFrom.Properties.MaxValue = new decimal(new int[] {
			-1981284353,
			-1966660860,
			0,
			0});
			this.speReadFrom.Properties.MinValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.speReadFrom.Size = new System.Drawing.Size(52, 20);
			this.speReadFrom.TabIndex = 2;
			// 
			// lblReadFrom
			// 
			this.lblReadFrom.Location = new System.Drawing.Point(7, 50);
			this.lblReadFrom.Name = "lblReadFrom";
			this.lblReadFrom.Size = new System.Drawing.Size(49, 13);
			this.lblReadFrom.TabIndex = 1;
			this.lblReadFrom.Text = "Lesen von";
			// 
			// chkFirstLineIsHeader
			// 
			this.chkFirstLineIsHeader.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.importSettingsControllerBindingSource, "HasColumnHeader", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkFirstLineIsHeader.Location = new System.Drawing.Point(5, 24);
			this.chkFirstLineIsHeader.Name = "chkFirstLineIsHeader";
			this.chkFirstLineIsHeader.Properties.Caption = "Erste Zeile enthält Überschriften";
			this.chkFirstLineIsHeader.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.chkFirstLineIsHeader.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.chkFirstLineIsHeader.Size = new System.Drawing.Size(183, 19);
			this.chkFirstLineIsHeader.TabIndex = 0;
			// 
			// grpDokumente
			// 
			this.grpDokumente.AppearanceCaption.ForeColor = System.Drawing.Color.Teal;
			this.grpDokumente.AppearanceCaption.Options.UseForeColor = true;
			this.tlpMain.SetColumnSpan(this.grpDokumente, 2);
			this.grpDokumente.Controls.Add(this.cboFieldSeparator);
			this.grpDokumente.Controls.Add(this.btnDocSource);
			this.grpDokumente.Controls.Add(this.txtFileExtension);
			this.grpDokumente.Controls.Add(this.txtFileSeparator);
			this.grpDokumente.Controls.Add(this.lblDocSeparator);
			this.grpDokumente.Controls.Add(this.lblFileExtension);
			this.grpDokumente.Controls.Add(this.lblAbwDokPfad);
			this.grpDokumente.Controls.Add(this.txtDocSource);
			this.grpDokumente.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpDokumente.Enabled = false;
			this.grpDokumente.Location = new System.Drawing.Point(3, 412);
			this.grpDokumente.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.grpDokumente.LookAndFeel.UseDefaultLookAndFeel = false;
			this.grpDokumente.Name = "grpDokumente";
			this.grpDokumente.Size = new System.Drawing.Size(678, 146);
			this.grpDokumente.TabIndex = 2;
			this.grpDokumente.Text = "Dokumente (Belege)";
			this.grpDokumente.Paint += new System.Windows.Forms.PaintEventHandler(this.grpDokumente_Paint);
			// 
			// cboFieldSeparator
			// 
			this.cboFieldSeparator.EditValue = "1 Dokument";
			this.cboFieldSeparator.Location = new System.Drawing.Point(356, 73);
			this.cboFieldSeparator.Name = "cboFieldSeparator";
			this.cboFieldSeparator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboFieldSeparator.Properties.Items.AddRange(new object[] {
			"1 Dokument",
			"Tabstopp",
			"Semikolon ;",
			"Komma ,",
			"Leerzeichen",
			"Schrägstrich /",
			"Backslash \\",
			"Bindestrich -",
			"Unterstrich _",
			"Pipe-Zeichen |",
			"Anderes Zeichen"});
			this.cboFieldSeparator.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.cboFieldSeparator.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.cboFieldSeparator.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboFieldSeparator.Size = new System.Drawing.Size(158, 20);
			this.cboFieldSeparator.TabIndex = 5;
			this.cboFieldSeparator.SelectedIndexChanged += new System.EventHandler(this.cboFieldSeparator_SelectedIndexChanged);
			// 
			// btnDocSource
			// 
			this.btnDocSource.ImageOptions.Image = ((System.Drawing.Image) (resources.GetObject("btnDocSource.ImageOptions.Image")));
			this.btnDocSource.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
			this.btnDocSource.Location = new System.Drawing.Point(521, 44);
			this.btnDocSource.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.btnDocSource.LookAndFeel.UseDefaultLookAndFeel = false;
			this.btnDocSource.Name = "btnDocSource";
			this.btnDocSource.Size = new System.Drawing.Size(39, 23);
			this.btnDocSource.TabIndex = 3;
			this.btnDocSource.Click += new System.EventHandler(this.btnDocSource_Click);
			this.btnDocSource.Leave += new System.EventHandler(this.btnDocSource_Leave);
			// 
			// txtFileExtension
			// 
			this.txtFileExtension.Location = new System.Drawing.Point(142, 72);
			this.txtFileExtension.Name = "txtFileExtension";
			this.txtFileExtension.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtFileExtension.Size = new System.Drawing.Size(44, 20);
			this.txtFileExtension.TabIndex = 4;
			this.txtFileExtension.ToolTip = "Dateiterweiterung/-typ  (z.B. PDF, JPG, PNG, wenn im Namen nicht enthalten) ";
			this.txtFileExtension.Leave += new System.EventHandler(this.txtFileExtension_Leave);
			// 
			// txtFileSeparator
			// 
			this.txtFileSeparator.Enabled = false;
			this.txtFileSeparator.Location = new System.Drawing.Point(546, 73);
			this.txtFileSeparator.Name = "txtFileSeparator";
			this.txtFileSeparator.Properties.MaxLength = 1;
			this.txtFileSeparator.Size = new System.Drawing.Size(14, 20);
			this.txtFileSeparator.TabIndex = 6;
			this.txtFileSeparator.ToolTip = "Separator, wenn mehrere Dokumentnamen im Dokumentfeld sind.";
			this.txtFileSeparator.EditValueChanged += new System.EventHandler(this.txtFileSeparator_EditValueChanged);
			this.txtFileSeparator.Leave += new System.EventHandler(this.txtFileSeparator_Leave);
			// 
			// lblDocSeparator
			// 
			this.lblDocSeparator.Location = new System.Drawing.Point(246, 76);
			this.lblDocSeparator.Name = "lblDocSeparator";
			this.lblDocSeparator.Size = new System.Drawing.Size(104, 13);
			this.lblDocSeparator.TabIndex = 18;
			this.lblDocSeparator.Text = "Dokument-Separator:";
			// 
			// lblFileExtension
			// 
			this.lblFileExtension.Location = new System.Drawing.Point(28, 76);
			this.lblFileExtension.Name = "lblFileExtension";
			this.lblFileExtension.Size = new System.Drawing.Size(87, 13);
			this.lblFileExtension.TabIndex = 17;
			this.lblFileExtension.Text = "Dateierweiterung:";
			// 
			// lblAbwDokPfad
			// 
			this.lblAbwDokPfad.Location = new System.Drawing.Point(28, 30);
			this.lblAbwDokPfad.Name = "lblAbwDokPfad";
			this.lblAbwDokPfad.Size = new System.Drawing.Size(157, 13);
			this.lblAbwDokPfad.TabIndex = 16;
			this.lblAbwDokPfad.Text = "Abweichender Dokumentenpfad:";
			// 
			// txtDocSource
			// 
			this.txtDocSource.Location = new System.Drawing.Point(28, 46);
			this.txtDocSource.Name = "txtDocSource";
			this.txtDocSource.Size = new System.Drawing.Size(486, 20);
			this.txtDocSource.TabIndex = 2;
			this.txtDocSource.ToolTip = "Vom Quellverzeichnis und Belegfeld abweichender Pfad (im Namen nicht enthalten)";
			this.txtDocSource.Leave += new System.EventHandler(this.txtDocSource_Leave);
			// 
			// errorProvider1
			// 
			this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider1.ContainerControl = this;
			// 
			// wizardControl1
			// 
			this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
			this.wizardControl1.Controls.Add(this.wizardPage1);
			this.wizardControl1.Controls.Add(this.completionWizardPage1);
			this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardControl1.Name = "wizardControl1";
			this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
			this.welcomeWizardPage1,
			this.wizardPage1,
			this.completionWizardPage1});
			this.wizardControl1.Size = new System.Drawing.Size(400, 300);
			// 
			// welcomeWizardPage1
			// 
			this.welcomeWizardPage1.Name = "welcomeWizardPage1";
			this.welcomeWizardPage1.Size = new System.Drawing.Size(183, 145);
			// 
			// wizardPage1
			// 
			this.wizardPage1.Name = "wizardPage1";
			this.wizardPage1.Size = new System.Drawing.Size(368, 157);
			// 
			// completionWizardPage1
			// 
			this.completionWizardPage1.Name = "completionWizardPage1";
			this.completionWizardPage1.Size = new System.Drawing.Size(183, 145);
			// 
			// xtraFolderBrowserDialog1
			// 
			this.xtraFolderBrowserDialog1.SelectedPath = "xtraFolderBrowserDialog1";
			// 
			// ImportSettingsView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpMain);
			this.Name = "ImportSettingsView";
			this.Size = new System.Drawing.Size(684, 561);
			this.tlpMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.grpDefault)).EndInit();
			this.grpDefault.ResumeLayout(false);
			this.grpDefault.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.chkWithDocs.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.cboCodierungExportDatei.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.txtFixedYear.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.importSettingsControllerBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.cboDateFormat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.cboDecimalSeparator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.cboThousandsSeparator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.grpTextSettings)).EndInit();
			this.grpTextSettings.ResumeLayout(false);
			this.tlpTextSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.grpSeparator)).EndInit();
			this.grpSeparator.ResumeLayout(false);
			this.tlpSeparator.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.chkHasSeparator.Properties)).EndInit();
			this.pnlSeparator.ResumeLayout(false);
			this.pnlSeparator.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.txtOther.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.rdoChooseSeparator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.grpAdvancedSettings)).EndInit();
			this.grpAdvancedSettings.ResumeLayout(false);
			this.grpAdvancedSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.cboFileSeperator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.speReadTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.speReadFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.chkFirstLineIsHeader.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.grpDokumente)).EndInit();
			this.grpDokumente.ResumeLayout(false);
			this.grpDokumente.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.cboFieldSeparator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.txtFileExtension.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.txtFileSeparator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.txtDocSource.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.behaviorManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.wizardControl1)).EndInit();
			this.wizardControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
		private System.Windows.Forms.TableLayoutPanel tlpMain;
		private DevExpress.XtraEditors.GroupControl grpDefault;
		private LabelControl lblDecimalSeparator;
		private LabelControl lblThousandsSeparator;
		private ComboBoxEdit cboDateFormat;
		private ComboBoxEdit cboDecimalSeparator;
		private ComboBoxEdit cboThousandsSeparator;
		private GroupControl grpTextSettings;
		private LabelControl lblDateFormat;
		private System.Windows.Forms.TableLayoutPanel tlpTextSettings;
		private GroupControl grpSeparator;
		private GroupControl grpAdvancedSettings;
		private CheckEdit chkFirstLineIsHeader;
		private SpinEdit speReadTo;
		private LabelControl lblReadTo;
		private SpinEdit speReadFrom;
		private LabelControl lblReadFrom;
		private System.Windows.Forms.BindingSource importSettingsControllerBindingSource;
		private System.Windows.Forms.TableLayoutPanel tlpSeparator;
		private CheckEdit chkHasSeparator;
		private System.Windows.Forms.Panel pnlSeparator;
		private RadioGroup rdoChooseSeparator;
		private LabelControl lblFixedYear;
		private TextEdit txtFixedYear;
		private LabelControl lblZeroDesc;
		private System.Windows.Forms.Label lblFixedSize2;
		private System.Windows.Forms.Label lblFixedSize;
		private SimpleButton btnSetColumns;
		private System.Windows.Forms.Label lblFixedSize3;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private ComboBoxEdit cboCodierungExportDatei;
		private LabelControl lblCodierungExport;
		private DevExpress.XtraEditors.GroupControl grpDokumente;
		private TextEdit txtFileExtension;
		private TextEdit txtFileSeparator;
		private LabelControl lblDocSeparator;
		private LabelControl lblFileExtension;
		private LabelControl lblAbwDokPfad;
		private TextEdit txtDocSource;
		private SimpleButton btnDocSource;
		private ComboBoxEdit cboFileSeperator;
		private TextEdit txtOther;
		private ComboBoxEdit cboFieldSeparator;
		private CheckEdit chkWithDocs;
		private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
		private DevExpress.XtraWizard.WizardControl wizardControl1;
		private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
		private DevExpress.XtraWizard.WizardPage wizardPage1;
		private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
		private DevExpress.XtraEditors.XtraFolderBrowserDialog xtraFolderBrowserDialog1;
	}
}
