/*
 * Shows a modal dialog that fills a name and description from an existing ImportSystem and returns
 * the edited text through two read-only properties. OK and Cancel set DialogResult and close the
 * form. The caller reads ImportSystemName and ImportSystemDescription after ShowDialog returns,
 * while the form is not yet disposed.
 */
using AkteImporter.Data;
using DevExpress.XtraEditors;
using Sbs.Rewe.Sys.Common.Resources;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AkteImporter.UI.Forms
{
  /// <summary>
  /// Asks for the name and description of a copy of an import system, prefilled with
  /// "Kopie von &lt;Name&gt;" and the system's description.
  /// </summary>
  public class CopyImportSystemForm : XtraForm
  {
    /// <summary>
    /// Reads the text box live, so the value is whatever was typed when the caller queries it, not
    /// a value stored at OK.
    /// </summary>
    public string ImportSystemName
    {
      get { return txtName.Text; }
    }

    public string ImportSystemDescription
    {
      get { return memDescription.Text; }
    }

    public CopyImportSystemForm(ImportSystem system)
    {
      InitializeComponent();
      this.Icon = ResourceManager.GetIcon(ImageConst.CultureInfoDataDelete, IconSize.Size16x16);
      // For a system named Lohn the box starts as "Kopie von Lohn". The user may edit or clear it
      // before OK.
      this.txtName.Text = "Kopie von " + system.Name;
      this.memDescription.Text = system.Description;
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// Escape reaches this button through CancelButton, and Enter reaches OK through AcceptButton.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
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
      lblName = new DevExpress.XtraEditors.LabelControl();
      txtName = new DevExpress.XtraEditors.TextEdit();
      lblDescription = new DevExpress.XtraEditors.LabelControl();
      memDescription = new DevExpress.XtraEditors.MemoEdit();
      tlpMain.SuspendLayout();
      flpButtons.SuspendLayout();
      pnlClient.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.txtName.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.memDescription.Properties).BeginInit();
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
      this.tlpMain.Size = new System.Drawing.Size(384, 213);
      this.tlpMain.TabIndex = 0;
      // 
      // flpButtons
      // 
      this.flpButtons.Controls.Add(this.btnCancel);
      this.flpButtons.Controls.Add(this.btnOk);
      this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.flpButtons.Location = new System.Drawing.Point(3, 181);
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
      this.pnlClient.Controls.Add(this.lblName);
      this.pnlClient.Controls.Add(this.txtName);
      this.pnlClient.Controls.Add(this.lblDescription);
      this.pnlClient.Controls.Add(this.memDescription);
      this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlClient.Location = new System.Drawing.Point(3, 3);
      this.pnlClient.Name = "pnlClient";
      this.pnlClient.Size = new System.Drawing.Size(378, 172);
      this.pnlClient.TabIndex = 0;
      // 
      // lblName
      // 
      this.lblName.Location = new System.Drawing.Point(9, 9);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(120, 13);
      this.lblName.TabIndex = 0;
      this.lblName.Text = "Name des Importsystems:";
      // 
      // txtName
      // 
      this.txtName.Location = new System.Drawing.Point(9, 28);
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(360, 20);
      this.txtName.TabIndex = 1;
      // 
      // lblDescription
      // 
      this.lblDescription.Location = new System.Drawing.Point(9, 57);
      this.lblDescription.Name = "lblDescription";
      this.lblDescription.Size = new System.Drawing.Size(66, 13);
      this.lblDescription.TabIndex = 2;
      this.lblDescription.Text = "Beschreibung:";
      // 
      // memDescription
      // 
      this.memDescription.Location = new System.Drawing.Point(9, 76);
      this.memDescription.Name = "memDescription";
      this.memDescription.Size = new System.Drawing.Size(360, 88);
      this.memDescription.TabIndex = 3;
      // 
      // CopyImportSystemForm
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(384, 213);
      this.Controls.Add(this.tlpMain);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.LookAndFeel.SkinName = "Visual Studio 2013 Light";
      this.LookAndFeel.UseDefaultLookAndFeel = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "CopyImportSystemForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Importsystem kopieren";
      tlpMain.ResumeLayout(false);
      flpButtons.ResumeLayout(false);
      pnlClient.ResumeLayout(false);
      pnlClient.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)this.txtName.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.memDescription.Properties).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private IContainer components;
    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private System.Windows.Forms.FlowLayoutPanel flpButtons;
    private SimpleButton btnOk;
    private SimpleButton btnCancel;
    private System.Windows.Forms.Panel pnlClient;
    private LabelControl lblName;
    private TextEdit txtName;
    private LabelControl lblDescription;
    private MemoEdit memDescription;
  }
}
