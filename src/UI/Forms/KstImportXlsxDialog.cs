/*
 * Holds fixed input fields for cost booking header data and exposes them as internal members.
 * Apart from setting the icon, the dialog has no logic of its own. OK and Cancel close it only
 * through their DialogResult properties. The only input limits are the MaxLength values: client 9,
 * month 2, year 4, cost frame 9, frame origin 3 and extension 1.
 */
using DevExpress.XtraEditors;
using Sbs.Rewe.Sys.Common.Resources;
using System.ComponentModel;

namespace AkteImporter.UI.Forms
{
  /// <summary>
  /// Asks for the header data of a cost booking export. KstBuchungImportXlsx reads the fields
  /// after OK; of the two combo boxes only the first word of the text (the code) is written.
  /// </summary>
  public class KstImportXlsxDialog : XtraForm
  {
    public KstImportXlsxDialog()
    {
      InitializeComponent();
      this.Icon = ResourceManager.GetIcon(ImageConst.CultureInfoDataDelete, IconSize.Size16x16);
    }

    #region Code for desiger support (no manual change)
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      lblMandantNr = new DevExpress.XtraEditors.LabelControl();
      txtBoxMandantNr = new DevExpress.XtraEditors.TextEdit();
      lblMonat = new DevExpress.XtraEditors.LabelControl();
      txtBoxMonat = new DevExpress.XtraEditors.TextEdit();
      lblJahr = new DevExpress.XtraEditors.LabelControl();
      txtBoxJahr = new DevExpress.XtraEditors.TextEdit();
      lblKstArtRahNr = new DevExpress.XtraEditors.LabelControl();
      txtBoxKstArtRahNr = new DevExpress.XtraEditors.TextEdit();
      lblRahmenHerkunft = new DevExpress.XtraEditors.LabelControl();
      txtBoxRahmenHerkunft = new DevExpress.XtraEditors.TextEdit();
      lblRahmenErweiterung = new DevExpress.XtraEditors.LabelControl();
      txtBoxTextboxRahmenErweiterung = new DevExpress.XtraEditors.TextEdit();
      lblHerkunft = new DevExpress.XtraEditors.LabelControl();
      comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
      lblUmbuchung = new DevExpress.XtraEditors.LabelControl();
      comboBox2 = new DevExpress.XtraEditors.ComboBoxEdit();
      btnOk = new DevExpress.XtraEditors.SimpleButton();
      btnCancel = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)this.txtBoxMandantNr.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.txtBoxMonat.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.txtBoxJahr.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.txtBoxKstArtRahNr.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.txtBoxRahmenHerkunft.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.txtBoxTextboxRahmenErweiterung.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.comboBox1.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.comboBox2.Properties).BeginInit();
      this.SuspendLayout();
      // 
      // lblMandantNr
      // 
      this.lblMandantNr.Location = new System.Drawing.Point(12, 15);
      this.lblMandantNr.Name = "lblMandantNr";
      this.lblMandantNr.Size = new System.Drawing.Size(120, 13);
      this.lblMandantNr.TabIndex = 0;
      this.lblMandantNr.Text = "Mandant";
      // 
      // txtBoxMandantNr
      // 
      this.txtBoxMandantNr.Location = new System.Drawing.Point(140, 12);
      this.txtBoxMandantNr.Properties.MaxLength = 9;
      this.txtBoxMandantNr.Name = "txtBoxMandantNr";
      this.txtBoxMandantNr.Size = new System.Drawing.Size(180, 20);
      this.txtBoxMandantNr.TabIndex = 1;
      // 
      // lblMonat
      // 
      this.lblMonat.Location = new System.Drawing.Point(12, 41);
      this.lblMonat.Name = "lblMonat";
      this.lblMonat.Size = new System.Drawing.Size(120, 13);
      this.lblMonat.TabIndex = 2;
      this.lblMonat.Text = "Monat";
      // 
      // txtBoxMonat
      // 
      this.txtBoxMonat.Location = new System.Drawing.Point(140, 38);
      this.txtBoxMonat.Properties.MaxLength = 2;
      this.txtBoxMonat.Name = "txtBoxMonat";
      this.txtBoxMonat.Size = new System.Drawing.Size(180, 20);
      this.txtBoxMonat.TabIndex = 3;
      // 
      // lblJahr
      // 
      this.lblJahr.Location = new System.Drawing.Point(12, 67);
      this.lblJahr.Name = "lblJahr";
      this.lblJahr.Size = new System.Drawing.Size(120, 13);
      this.lblJahr.TabIndex = 4;
      this.lblJahr.Text = "Jahr";
      // 
      // txtBoxJahr
      // 
      this.txtBoxJahr.Location = new System.Drawing.Point(140, 64);
      this.txtBoxJahr.Properties.MaxLength = 4;
      this.txtBoxJahr.Name = "txtBoxJahr";
      this.txtBoxJahr.Size = new System.Drawing.Size(180, 20);
      this.txtBoxJahr.TabIndex = 5;
      // 
      // lblKstArtRahNr
      // 
      this.lblKstArtRahNr.Location = new System.Drawing.Point(12, 93);
      this.lblKstArtRahNr.Name = "lblKstArtRahNr";
      this.lblKstArtRahNr.Size = new System.Drawing.Size(120, 13);
      this.lblKstArtRahNr.TabIndex = 6;
      this.lblKstArtRahNr.Text = "Kostenartenrahmen";
      // 
      // txtBoxKstArtRahNr
      // 
      this.txtBoxKstArtRahNr.Location = new System.Drawing.Point(140, 90);
      this.txtBoxKstArtRahNr.Properties.MaxLength = 9;
      this.txtBoxKstArtRahNr.Name = "txtBoxKstArtRahNr";
      this.txtBoxKstArtRahNr.Size = new System.Drawing.Size(180, 20);
      this.txtBoxKstArtRahNr.TabIndex = 7;
      // 
      // lblRahmenHerkunft
      // 
      this.lblRahmenHerkunft.Location = new System.Drawing.Point(12, 119);
      this.lblRahmenHerkunft.Name = "lblRahmenHerkunft";
      this.lblRahmenHerkunft.Size = new System.Drawing.Size(120, 13);
      this.lblRahmenHerkunft.TabIndex = 8;
      this.lblRahmenHerkunft.Text = "Rahmenherkunft";
      // 
      // txtBoxRahmenHerkunft
      // 
      this.txtBoxRahmenHerkunft.Location = new System.Drawing.Point(140, 116);
      this.txtBoxRahmenHerkunft.Properties.MaxLength = 3;
      this.txtBoxRahmenHerkunft.Name = "txtBoxRahmenHerkunft";
      this.txtBoxRahmenHerkunft.Size = new System.Drawing.Size(180, 20);
      this.txtBoxRahmenHerkunft.TabIndex = 9;
      // 
      // lblRahmenErweiterung
      // 
      this.lblRahmenErweiterung.Location = new System.Drawing.Point(12, 145);
      this.lblRahmenErweiterung.Name = "lblRahmenErweiterung";
      this.lblRahmenErweiterung.Size = new System.Drawing.Size(120, 13);
      this.lblRahmenErweiterung.TabIndex = 10;
      this.lblRahmenErweiterung.Text = "Rahmenerweiterung";
      // 
      // txtBoxTextboxRahmenErweiterung
      // 
      this.txtBoxTextboxRahmenErweiterung.Location = new System.Drawing.Point(140, 142);
      this.txtBoxTextboxRahmenErweiterung.Properties.MaxLength = 1;
      this.txtBoxTextboxRahmenErweiterung.Name = "txtBoxTextboxRahmenErweiterung";
      this.txtBoxTextboxRahmenErweiterung.Size = new System.Drawing.Size(180, 20);
      this.txtBoxTextboxRahmenErweiterung.TabIndex = 11;
      // 
      // lblHerkunft
      // 
      this.lblHerkunft.Location = new System.Drawing.Point(12, 171);
      this.lblHerkunft.Name = "lblHerkunft";
      this.lblHerkunft.Size = new System.Drawing.Size(120, 13);
      this.lblHerkunft.TabIndex = 12;
      this.lblHerkunft.Text = "Herkunft";
      // 
      // comboBox1
      // 
      this.comboBox1.Location = new System.Drawing.Point(140, 168);
      this.comboBox1.Name = "comboBox1";
      this.comboBox1.Size = new System.Drawing.Size(180, 20);
      this.comboBox1.TabIndex = 13;
      // 
      // lblUmbuchung
      // 
      this.lblUmbuchung.Location = new System.Drawing.Point(12, 197);
      this.lblUmbuchung.Name = "lblUmbuchung";
      this.lblUmbuchung.Size = new System.Drawing.Size(120, 13);
      this.lblUmbuchung.TabIndex = 14;
      this.lblUmbuchung.Text = "Umbuchung";
      // 
      // comboBox2
      // 
      this.comboBox2.EditValue = "0 Einseitige Buchung";
      this.comboBox2.Location = new System.Drawing.Point(140, 194);
      this.comboBox2.Name = "comboBox2";
      this.comboBox2.Properties.Items.AddRange(new object[] {
            "0 Einseitige Buchung",
            "1 Erste Buchung",
            "2 Zweite Buchung"});
      this.comboBox2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.comboBox2.Size = new System.Drawing.Size(180, 20);
      this.comboBox2.TabIndex = 15;
      // 
      // btnOk
      // 
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Location = new System.Drawing.Point(164, 230);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 16;
      this.btnOk.Text = "OK";
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(245, 230);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 17;
      this.btnCancel.Text = "Abbrechen";
      // 
      // KstImportXlsxDialog
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(332, 265);
      this.Controls.Add(this.lblMandantNr);
      this.Controls.Add(this.txtBoxMandantNr);
      this.Controls.Add(this.lblMonat);
      this.Controls.Add(this.txtBoxMonat);
      this.Controls.Add(this.lblJahr);
      this.Controls.Add(this.txtBoxJahr);
      this.Controls.Add(this.lblKstArtRahNr);
      this.Controls.Add(this.txtBoxKstArtRahNr);
      this.Controls.Add(this.lblRahmenHerkunft);
      this.Controls.Add(this.txtBoxRahmenHerkunft);
      this.Controls.Add(this.lblRahmenErweiterung);
      this.Controls.Add(this.txtBoxTextboxRahmenErweiterung);
      this.Controls.Add(this.lblHerkunft);
      this.Controls.Add(this.comboBox1);
      this.Controls.Add(this.lblUmbuchung);
      this.Controls.Add(this.comboBox2);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.LookAndFeel.SkinName = "Visual Studio 2013 Light";
      this.LookAndFeel.UseDefaultLookAndFeel = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "KstImportXlsxDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Kostenbuchungen - ergänzende Daten";
      ((System.ComponentModel.ISupportInitialize)this.txtBoxMandantNr.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.txtBoxMonat.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.txtBoxJahr.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.txtBoxKstArtRahNr.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.txtBoxRahmenHerkunft.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.txtBoxTextboxRahmenErweiterung.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.comboBox1.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.comboBox2.Properties).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private IContainer components;
    private LabelControl lblMandantNr;
    internal TextEdit txtBoxMandantNr;
    private LabelControl lblMonat;
    internal TextEdit txtBoxMonat;
    private LabelControl lblJahr;
    internal TextEdit txtBoxJahr;
    private LabelControl lblKstArtRahNr;
    internal TextEdit txtBoxKstArtRahNr;
    private LabelControl lblRahmenHerkunft;
    internal TextEdit txtBoxRahmenHerkunft;
    private LabelControl lblRahmenErweiterung;
    internal TextEdit txtBoxTextboxRahmenErweiterung;
    private LabelControl lblHerkunft;
    /// <summary>
    /// Gets no items in this class and allows free text, unlike comboBox2.
    /// </summary>
    internal ComboBoxEdit comboBox1;
    private LabelControl lblUmbuchung;
    /// <summary>
    /// Starts as "0 Einseitige Buchung" and accepts only its three listed entries, so its first
    /// word is always 0, 1 or 2.
    /// </summary>
    internal ComboBoxEdit comboBox2;
    private SimpleButton btnOk;
    private SimpleButton btnCancel;
  }
}
