/*
 * Edits the five database fields of an import system through ImportSystemDbInfoController. The
 * constructor fills the text boxes from the controller, OK copies every box back and asks the
 * controller whether the result is valid, and Cancel only closes. The controller is the only state
 * the form shares with its caller.
 */
using AkteImporter.UI.Forms.Controller;
using AkteImporter.UI.Pages.ImportConfigurationUI;
using DevExpress.XtraEditors;
using Sbs.Rewe.Sys.Common.Resources;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AkteImporter.UI.Forms
{
  /// <summary>
  /// Shows the database entry of an import system for editing. OK writes the entries into the
  /// controller, and thereby into its ImportSystemDbInfo, and closes with OK only if the
  /// controller is then valid; the caller registers that ImportSystemDbInfo. The configuration
  /// controller is part of the caller's signature and is not needed here.
  /// </summary>
  public class AddImportSystemToDbForm : XtraForm
  {
    private readonly ImportSystemDbInfoController _dbInfoController;

    public AddImportSystemToDbForm(ImportSystemDbInfoController dbInfoController, ImportConfigurationController configurationController)
    {
      InitializeComponent();
      this.Icon = ResourceManager.GetIcon(ImageConst.CultureInfoDataDelete, IconSize.Size16x16);
      _dbInfoController = dbInfoController;
      // The boxes start with the controller's current values, so an existing entry is edited
      // rather than typed anew.
      this.txtSystemName.Text = dbInfoController.SystemName;
      this.txtSkriptName.Text = dbInfoController.SkriptName;
      this.txtImportFileName.Text = dbInfoController.ImportFileName;
      this.txtImportTitle.Text = dbInfoController.ImportTitle;
      this.txtImportFilter.Text = dbInfoController.ImportFilter;
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      // All five values are written before the check, because IsValid judges the controller's
      // state and not the text boxes.
      _dbInfoController.SystemName = this.txtSystemName.Text;
      _dbInfoController.SkriptName = this.txtSkriptName.Text;
      _dbInfoController.ImportFileName = this.txtImportFileName.Text;
      _dbInfoController.ImportTitle = this.txtImportTitle.Text;
      _dbInfoController.ImportFilter = this.txtImportFilter.Text;
      // On failure the dialog stays open with the entries kept so the user can correct them, while
      // the controller already holds the invalid values.
      if (!_dbInfoController.IsValid)
      {
        XtraMessageBox.Show(this.LookAndFeel, _dbInfoController.ErrorMessage, this.Text);
        return;
      }
      // btnOk has no DialogResult of its own, so this line is the only way the form closes with
      // OK.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      // Cancel does not undo values that a failed OK has already written into the controller.
      this.DialogResult = DialogResult.Cancel;
      this.Close();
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
      tlpMain = new System.Windows.Forms.TableLayoutPanel();
      flpButtons = new System.Windows.Forms.FlowLayoutPanel();
      btnCancel = new DevExpress.XtraEditors.SimpleButton();
      btnOk = new DevExpress.XtraEditors.SimpleButton();
      pnlClient = new System.Windows.Forms.Panel();
      lblSystemName = new DevExpress.XtraEditors.LabelControl();
      txtSystemName = new DevExpress.XtraEditors.TextEdit();
      lblSkriptName = new DevExpress.XtraEditors.LabelControl();
      txtSkriptName = new DevExpress.XtraEditors.TextEdit();
      lblImportFileName = new DevExpress.XtraEditors.LabelControl();
      txtImportFileName = new DevExpress.XtraEditors.TextEdit();
      lblImportTitle = new DevExpress.XtraEditors.LabelControl();
      txtImportTitle = new DevExpress.XtraEditors.TextEdit();
      lblImportFilter = new DevExpress.XtraEditors.LabelControl();
      txtImportFilter = new DevExpress.XtraEditors.TextEdit();
      tlpMain.SuspendLayout();
      flpButtons.SuspendLayout();
      pnlClient.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.txtSystemName.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.txtSkriptName.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.txtImportFileName.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.txtImportTitle.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.txtImportFilter.Properties).BeginInit();
      this.SuspendLayout();
      // 
      // tlpMain
      // 
      this.tlpMain.ColumnCount = 1;
      this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpMain.Controls.Add(this.pnlClient, 0, 0);
      this.tlpMain.Controls.Add(this.flpButtons, 0, 1);
      this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpMain.Location = new System.Drawing.Point(0, 0);
      this.tlpMain.Name = "tlpMain";
      this.tlpMain.RowCount = 2;
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
      this.tlpMain.Size = new System.Drawing.Size(384, 293);
      this.tlpMain.TabIndex = 0;
      // 
      // flpButtons
      // 
      this.flpButtons.Controls.Add(this.btnCancel);
      this.flpButtons.Controls.Add(this.btnOk);
      this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.flpButtons.Location = new System.Drawing.Point(3, 261);
      this.flpButtons.Name = "flpButtons";
      this.flpButtons.Size = new System.Drawing.Size(378, 29);
      this.flpButtons.TabIndex = 1;
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(300, 3);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "Abbrechen";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOk
      // 
      this.btnOk.Location = new System.Drawing.Point(219, 3);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 0;
      this.btnOk.Text = "OK";
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // pnlClient
      // 
      this.pnlClient.Controls.Add(this.lblSystemName);
      this.pnlClient.Controls.Add(this.txtSystemName);
      this.pnlClient.Controls.Add(this.lblSkriptName);
      this.pnlClient.Controls.Add(this.txtSkriptName);
      this.pnlClient.Controls.Add(this.lblImportFileName);
      this.pnlClient.Controls.Add(this.txtImportFileName);
      this.pnlClient.Controls.Add(this.lblImportTitle);
      this.pnlClient.Controls.Add(this.txtImportTitle);
      this.pnlClient.Controls.Add(this.lblImportFilter);
      this.pnlClient.Controls.Add(this.txtImportFilter);
      this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlClient.Location = new System.Drawing.Point(3, 3);
      this.pnlClient.Name = "pnlClient";
      this.pnlClient.Size = new System.Drawing.Size(378, 252);
      this.pnlClient.TabIndex = 0;
      // 
      // lblSystemName
      // 
      this.lblSystemName.Location = new System.Drawing.Point(9, 9);
      this.lblSystemName.Name = "lblSystemName";
      this.lblSystemName.Size = new System.Drawing.Size(120, 13);
      this.lblSystemName.TabIndex = 0;
      this.lblSystemName.Text = "Name des Importsystems:";
      // 
      // txtSystemName
      // 
      this.txtSystemName.Location = new System.Drawing.Point(9, 28);
      this.txtSystemName.Name = "txtSystemName";
      this.txtSystemName.Size = new System.Drawing.Size(360, 20);
      this.txtSystemName.TabIndex = 1;
      // 
      // lblSkriptName
      // 
      this.lblSkriptName.Location = new System.Drawing.Point(9, 57);
      this.lblSkriptName.Name = "lblSkriptName";
      this.lblSkriptName.Size = new System.Drawing.Size(120, 13);
      this.lblSkriptName.TabIndex = 2;
      this.lblSkriptName.Text = "Skriptname:";
      // 
      // txtSkriptName
      // 
      this.txtSkriptName.Location = new System.Drawing.Point(9, 76);
      this.txtSkriptName.Name = "txtSkriptName";
      this.txtSkriptName.Size = new System.Drawing.Size(360, 20);
      this.txtSkriptName.TabIndex = 3;
      // 
      // lblImportFileName
      // 
      this.lblImportFileName.Location = new System.Drawing.Point(9, 105);
      this.lblImportFileName.Name = "lblImportFileName";
      this.lblImportFileName.Size = new System.Drawing.Size(120, 13);
      this.lblImportFileName.TabIndex = 4;
      this.lblImportFileName.Text = "Name der Importdatei:";
      // 
      // txtImportFileName
      // 
      this.txtImportFileName.Location = new System.Drawing.Point(9, 124);
      this.txtImportFileName.Name = "txtImportFileName";
      this.txtImportFileName.Size = new System.Drawing.Size(360, 20);
      this.txtImportFileName.TabIndex = 5;
      // 
      // lblImportTitle
      // 
      this.lblImportTitle.Location = new System.Drawing.Point(9, 153);
      this.lblImportTitle.Name = "lblImportTitle";
      this.lblImportTitle.Size = new System.Drawing.Size(120, 13);
      this.lblImportTitle.TabIndex = 6;
      this.lblImportTitle.Text = "Titel:";
      // 
      // txtImportTitle
      // 
      this.txtImportTitle.Location = new System.Drawing.Point(9, 172);
      this.txtImportTitle.Name = "txtImportTitle";
      this.txtImportTitle.Size = new System.Drawing.Size(360, 20);
      this.txtImportTitle.TabIndex = 7;
      // 
      // lblImportFilter
      // 
      this.lblImportFilter.Location = new System.Drawing.Point(9, 201);
      this.lblImportFilter.Name = "lblImportFilter";
      this.lblImportFilter.Size = new System.Drawing.Size(120, 13);
      this.lblImportFilter.TabIndex = 8;
      this.lblImportFilter.Text = "Filter:";
      // 
      // txtImportFilter
      // 
      this.txtImportFilter.Location = new System.Drawing.Point(9, 220);
      this.txtImportFilter.Name = "txtImportFilter";
      this.txtImportFilter.Size = new System.Drawing.Size(360, 20);
      this.txtImportFilter.TabIndex = 9;
      // 
      // AddImportSystemToDbForm
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(384, 293);
      this.Controls.Add(this.tlpMain);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.LookAndFeel.SkinName = "Visual Studio 2013 Light";
      this.LookAndFeel.UseDefaultLookAndFeel = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AddImportSystemToDbForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Importsystem bereitstellen";
      tlpMain.ResumeLayout(false);
      flpButtons.ResumeLayout(false);
      pnlClient.ResumeLayout(false);
      pnlClient.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)this.txtSystemName.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.txtSkriptName.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.txtImportFileName.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.txtImportTitle.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.txtImportFilter.Properties).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private IContainer components;
    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private System.Windows.Forms.FlowLayoutPanel flpButtons;
    private SimpleButton btnOk;
    private SimpleButton btnCancel;
    private System.Windows.Forms.Panel pnlClient;
    private LabelControl lblSystemName;
    private TextEdit txtSystemName;
    private LabelControl lblSkriptName;
    private TextEdit txtSkriptName;
    private LabelControl lblImportFileName;
    private TextEdit txtImportFileName;
    private LabelControl lblImportTitle;
    private TextEdit txtImportTitle;
    private LabelControl lblImportFilter;
    private TextEdit txtImportFilter;
  }
}
