/*
 * Main importer window: shows a paged set of AppPage steps in a PaginationControl above a data
 * preview and runs conversion or import through the shared AkteImporterEnvironment, which also
 * supplies export settings and saves import systems. Outside code turns the convert button on and
 * off through EnableConverting and DisableConverting and sets its label and success behaviour
 * through ChangeConvertMode. Page navigation belongs to the PaginationControl, which receives the
 * description panel and the previous and next buttons in InitializeComponent; those buttons get no
 * click handlers here.
 */
using AkteImporter.Enums;
using AkteImporter.Modules;
using AkteImporter.UI.Base;
using AkteImporter.UI.Forms.Controller;
using DevExpress.XtraEditors;
using Sbs.Rewe.Sys.Common.Resources;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AkteImporter.UI.Forms
{
  public class AkteImporterEnvironmentForm : XtraForm
  {
    private AkteImporterEnvironment _Environment;

    /// <summary>
    /// Set by ChangeConvertMode; btnConvert_Click reads it to choose between hiding the window
    /// after an import and showing a success message.
    /// </summary>
    public AkteImporterMode CurrentConvertMode { get; private set; }

    public AkteImporter.UI.Controls.DataPreviewControl DataPreview { get { return dataPreviewControl; } }

    public AkteImporterEnvironmentForm()
    {
      InitializeComponent();
      this.Icon = ResourceManager.GetIcon(ImageConst.CultureInfoDataDelete, IconSize.Size16x16);
    }

    public AkteImporterEnvironmentForm(AkteImporterEnvironment env, params AppPage[] pages)
      : this()
    {
      this._Environment = env;
      // Pages are added to the pagination control in the order given.
      foreach (AppPage page in pages)
      {
        this.paginationControl.AddPage(page);
      }
    }

    private void btnConvert_Click(object sender, EventArgs e)
    {
      // Until every page reports itself validated, a click does nothing and shows no message.
      if (this.paginationControl.AllPagesValidated)
      {
        ConvertResult result;
        // Without a predefined path the user picks the target file; filter, default name and
        // extension come from the environment's export plugin, and cancelling the dialog returns
        // before any conversion.
        if (!_Environment.UsePreDefinedExportPath)
        {
          using (SaveFileDialog saveDialog = new SaveFileDialog())
          {
            saveDialog.Filter = this._Environment.GetExportPluginFilter();
            saveDialog.FileName = this._Environment.GetDefaultFileName();
            saveDialog.DefaultExt = this._Environment.GetPluginExtension();
            saveDialog.AddExtension = true;
            if (saveDialog.ShowDialog() != DialogResult.OK)
            {
              return;
            }
            string exportPath = saveDialog.FileName;
            result = _Environment.Convert(exportPath);
          }
        }
        else
        {
          result = _Environment.Convert(null);
        }

        if (result.HasError)
        {
          string errorMsg;
          string caption = "Es ist ein Fehler aufgetreten";
          if (result.ErrorInfo.Line > 0)
          {
            errorMsg = string.Format("{0}\r\nWert: \"{1}\"\r\nZeile: {2}\r\nSpalte: {3}", result.ErrorInfo.Message, result.ErrorInfo.ErrorValue, result.ErrorInfo.Line, result.ErrorInfo.Column);
          }
          else
          {
            if (result.Count > 1)
              caption = "Es sind Fehler aufgetreten";
            errorMsg = result.ErrorInfo.Message;
          }
          XtraMessageBox.Show(this.LookAndFeel.ActiveLookAndFeel, errorMsg, caption,
                              MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        else
        {
          // After a successful import the window is hidden rather than closed; other modes get a
          // success message.
          if (this.CurrentConvertMode == AkteImporterMode.Import)
            this.Hide();
          else
            XtraMessageBox.Show(this.LookAndFeel.ActiveLookAndFeel, "Datei wurde erfolgreich konvertiert!", "Konvertierung abgeschlossen", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
      this._Environment.SaveImportSystems();
    }

    public void EnableConverting()
    {
      this.btnConvert.Enabled = true;
      // Both EnableConverting and DisableConverting refresh every page after changing the button.
      this.paginationControl.RefreshAllPages();
    }

    public void DisableConverting()
    {
      this.btnConvert.Enabled = false;
      this.paginationControl.RefreshAllPages();
    }

    public void ChangeConvertMode(AkteImporterMode mode)
    {
      this.CurrentConvertMode = mode;
      // Modes other than Convert and Import store the mode but keep the current button text.
      switch (mode)
      {
        case AkteImporterMode.Convert:
          this.btnConvert.Text = "Konvertieren";
          break;
        case AkteImporterMode.Import:
          this.btnConvert.Text = "Importieren";
          break;
      }
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      if (this._Environment.CurrentImportSystemHasChanges)
      {
        // With unsaved import-system changes the user must confirm, and any answer other than No
        // closes the window; without changes it closes at once.
        if (XtraMessageBox.Show(this.LookAndFeel, "Die Änderungen an dem importSystem gehen verloren.\r\nMöchten Sie das Programm wirklich beenden?", "ImportSystem noch nicht gespeichert", MessageBoxButtons.YesNo) != DialogResult.No)
          this.Close();
      }
      else
      {
        this.Close();
      }
    }

    #region Code for designer support (no manual change)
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AkteImporterEnvironmentForm));
      flpButtons = new System.Windows.Forms.FlowLayoutPanel();
      btnConvert = new DevExpress.XtraEditors.SimpleButton();
      btnSave = new DevExpress.XtraEditors.SimpleButton();
      btnNext = new DevExpress.XtraEditors.SimpleButton();
      btnPrevious = new DevExpress.XtraEditors.SimpleButton();
      btnClose = new DevExpress.XtraEditors.SimpleButton();
      tlpMain = new System.Windows.Forms.TableLayoutPanel();
      dataPreviewControl = new AkteImporter.UI.Controls.DataPreviewControl();
      pageDescriptionControl = new AkteImporter.UI.Controls.Pagination.PageDescriptionControl();
      paginationControl = new AkteImporter.UI.Controls.PaginationControl(pageDescriptionControl, btnPrevious, btnNext);
      flpButtons.SuspendLayout();
      tlpMain.SuspendLayout();
      SuspendLayout();
      // 
      // flpButtons
      // 
      flpButtons.Controls.Add(btnConvert);
      flpButtons.Controls.Add(btnSave);
      flpButtons.Controls.Add(btnNext);
      flpButtons.Controls.Add(btnPrevious);
      flpButtons.Controls.Add(btnClose);
      flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
      flpButtons.Location = new System.Drawing.Point(203, 605);
      flpButtons.Name = "flpButtons";
      flpButtons.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      flpButtons.Size = new System.Drawing.Size(853, 34);
      flpButtons.TabIndex = 3;
      // 
      // btnConvert
      // 
      btnConvert.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      btnConvert.Enabled = false;
      btnConvert.Location = new System.Drawing.Point(775, 3);
      btnConvert.LookAndFeel.SkinName = "Visual Studio 2013 Light";
      btnConvert.LookAndFeel.UseDefaultLookAndFeel = false;
      btnConvert.Name = "btnConvert";
      btnConvert.Size = new System.Drawing.Size(75, 23);
      btnConvert.TabIndex = 0;
      btnConvert.Text = "Konvertieren";
      btnConvert.Click += btnConvert_Click;
      // 
      // btnSave
      // 
      btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      btnSave.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnSave.ImageOptions.Image");
      btnSave.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
      btnSave.Location = new System.Drawing.Point(733, 3);
      btnSave.LookAndFeel.SkinName = "Visual Studio 2013 Light";
      btnSave.LookAndFeel.UseDefaultLookAndFeel = false;
      btnSave.Name = "btnSave";
      btnSave.Size = new System.Drawing.Size(36, 23);
      btnSave.TabIndex = 2;
      btnSave.Click += btnSave_Click;
      // 
      // btnNext
      // 
      btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      btnNext.Location = new System.Drawing.Point(652, 3);
      btnNext.LookAndFeel.SkinName = "Visual Studio 2013 Light";
      btnNext.LookAndFeel.UseDefaultLookAndFeel = false;
      btnNext.Name = "btnNext";
      btnNext.Size = new System.Drawing.Size(75, 23);
      btnNext.TabIndex = 3;
      btnNext.Text = "Weiter";
      // 
      // btnPrevious
      // 
      btnPrevious.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      btnPrevious.Location = new System.Drawing.Point(571, 3);
      btnPrevious.LookAndFeel.SkinName = "Visual Studio 2013 Light";
      btnPrevious.LookAndFeel.UseDefaultLookAndFeel = false;
      btnPrevious.Name = "btnPrevious";
      btnPrevious.Size = new System.Drawing.Size(75, 23);
      btnPrevious.TabIndex = 4;
      btnPrevious.Text = "Zurück";
      // 
      // btnClose
      // 
      btnClose.Location = new System.Drawing.Point(490, 3);
      btnClose.Name = "btnClose";
      btnClose.Size = new System.Drawing.Size(75, 23);
      btnClose.TabIndex = 5;
      btnClose.Text = "Beenden";
      btnClose.Click += btnClose_Click;
      // 
      // tlpMain
      // 
      tlpMain.ColumnCount = 2;
      tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
      tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tlpMain.Controls.Add(flpButtons, 1, 2);
      tlpMain.Controls.Add(dataPreviewControl, 1, 1);
      tlpMain.Controls.Add(paginationControl, 0, 0);
      tlpMain.Controls.Add(pageDescriptionControl, 0, 1);
      tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
      tlpMain.Location = new System.Drawing.Point(0, 0);
      tlpMain.Name = "tlpMain";
      tlpMain.RowCount = 3;
      tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 420F));
      tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      tlpMain.Size = new System.Drawing.Size(1059, 642);
      tlpMain.TabIndex = 1;
      // 
      // dataPreviewControl
      // 
      dataPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
      dataPreviewControl.Location = new System.Drawing.Point(203, 423);
      dataPreviewControl.Name = "dataPreviewControl";
      dataPreviewControl.Size = new System.Drawing.Size(853, 176);
      dataPreviewControl.TabIndex = 4;
      // 
      // pageDescriptionControl
      // 
      pageDescriptionControl.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
      pageDescriptionControl.DescriptionText = "";
      pageDescriptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
      pageDescriptionControl.Location = new System.Drawing.Point(3, 423);
      pageDescriptionControl.Name = "pageDescriptionControl";
      pageDescriptionControl.Size = new System.Drawing.Size(194, 176);
      pageDescriptionControl.TabIndex = 6;
      // 
      // paginationControl
      // 
      paginationControl.AllowDrop = true;
      paginationControl.Appearance.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
      paginationControl.Appearance.Options.UseBackColor = true;
      tlpMain.SetColumnSpan(paginationControl, 2);
      paginationControl.Dock = System.Windows.Forms.DockStyle.Fill;
      paginationControl.Location = new System.Drawing.Point(3, 3);
      paginationControl.Name = "paginationControl";
      paginationControl.Size = new System.Drawing.Size(1053, 414);
      paginationControl.TabIndex = 5;
      // 
      // AkteImporterEnvironmentForm
      // 
      AllowDrop = true;
      Appearance.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
      Appearance.Options.UseBackColor = true;
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(1059, 642);
      Controls.Add(tlpMain);
      LookAndFeel.SkinName = "Visual Studio 2013 Light";
      LookAndFeel.UseDefaultLookAndFeel = false;
      MinimumSize = new System.Drawing.Size(1075, 680);
      Name = "AkteImporterEnvironmentForm";
      Text = "AkteImporter";
      flpButtons.ResumeLayout(false);
      tlpMain.ResumeLayout(false);
      ResumeLayout(false);
    }
    #endregion

    private IContainer components;
    private System.Windows.Forms.FlowLayoutPanel flpButtons;
    private SimpleButton btnConvert;
    private SimpleButton btnSave;
    private SimpleButton btnNext;
    private SimpleButton btnPrevious;
    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private AkteImporter.UI.Controls.DataPreviewControl dataPreviewControl;
    private AkteImporter.UI.Controls.PaginationControl paginationControl;
    private AkteImporter.UI.Controls.Pagination.PageDescriptionControl pageDescriptionControl;
    private SimpleButton btnClose;
  }
}
