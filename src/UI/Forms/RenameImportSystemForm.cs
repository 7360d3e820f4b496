/*
 * Asks for a new name for an import system in a modal dialog: the constructor puts the old name in
 * both boxes, and the caller reads NewName once ShowDialog returns OK. Enter and Escape reach the
 * OK and Cancel handlers through AcceptButton and CancelButton. The old-name box is read-only and
 * skipped by Tab.
 */
using DevExpress.XtraEditors;
using Sbs.Rewe.Sys.Common.Resources;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AkteImporter.UI.Forms
{
  /// <summary>
  /// Shows the current name of an import system and asks for a new one, prefilled with the old
  /// name.
  /// </summary>
  public class RenameImportSystemForm : XtraForm
  {
    /// <summary>
    /// Read from the box each time it is asked for, not stored.
    /// </summary>
    public string NewName
    {
      get { return txtNewName.Text; }
    }

    public RenameImportSystemForm(string oldName)
    {
      // Must run first, because the boxes exist only after it.
      InitializeComponent();
      this.Icon = ResourceManager.GetIcon(ImageConst.CultureInfoDataDelete, IconSize.Size16x16);
      this.txtOldName.Text = oldName;
      this.txtNewName.Text = oldName;
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    #region Code for desiger support (no manual change)
    protected override void Dispose(bool disposing)
    {
      // Nothing here assigns components, so it may be null.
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
      lblOldName = new DevExpress.XtraEditors.LabelControl();
      txtOldName = new DevExpress.XtraEditors.TextEdit();
      lblNewName = new DevExpress.XtraEditors.LabelControl();
      txtNewName = new DevExpress.XtraEditors.TextEdit();
      tlpMain.SuspendLayout();
      flpButtons.SuspendLayout();
      pnlClient.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.txtOldName.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.txtNewName.Properties).BeginInit();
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
      this.tlpMain.Size = new System.Drawing.Size(384, 156);
      this.tlpMain.TabIndex = 0;
      // 
      // flpButtons
      // 
      this.flpButtons.Controls.Add(this.btnCancel);
      this.flpButtons.Controls.Add(this.btnOk);
      this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.flpButtons.Location = new System.Drawing.Point(3, 124);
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
      this.pnlClient.Controls.Add(this.lblOldName);
      this.pnlClient.Controls.Add(this.txtOldName);
      this.pnlClient.Controls.Add(this.lblNewName);
      this.pnlClient.Controls.Add(this.txtNewName);
      this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlClient.Location = new System.Drawing.Point(3, 3);
      this.pnlClient.Name = "pnlClient";
      this.pnlClient.Size = new System.Drawing.Size(378, 115);
      this.pnlClient.TabIndex = 0;
      // 
      // lblOldName
      // 
      this.lblOldName.Location = new System.Drawing.Point(9, 9);
      this.lblOldName.Name = "lblOldName";
      this.lblOldName.Size = new System.Drawing.Size(76, 13);
      this.lblOldName.TabIndex = 0;
      this.lblOldName.Text = "Bisheriger Name:";
      // 
      // txtOldName
      // 
      this.txtOldName.Location = new System.Drawing.Point(9, 28);
      this.txtOldName.Name = "txtOldName";
      this.txtOldName.ReadOnly = true;
      this.txtOldName.Size = new System.Drawing.Size(360, 20);
      this.txtOldName.TabIndex = 1;
      this.txtOldName.TabStop = false;
      // 
      // lblNewName
      // 
      this.lblNewName.Location = new System.Drawing.Point(9, 57);
      this.lblNewName.Name = "lblNewName";
      this.lblNewName.Size = new System.Drawing.Size(58, 13);
      this.lblNewName.TabIndex = 2;
      this.lblNewName.Text = "Neuer Name:";
      // 
      // txtNewName
      // 
      this.txtNewName.Location = new System.Drawing.Point(9, 76);
      this.txtNewName.Name = "txtNewName";
      this.txtNewName.Size = new System.Drawing.Size(360, 20);
      this.txtNewName.TabIndex = 3;
      // 
      // RenameImportSystemForm
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(384, 156);
      this.Controls.Add(this.tlpMain);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.LookAndFeel.SkinName = "Visual Studio 2013 Light";
      this.LookAndFeel.UseDefaultLookAndFeel = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "RenameImportSystemForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Importsystem umbenennen";
      tlpMain.ResumeLayout(false);
      flpButtons.ResumeLayout(false);
      pnlClient.ResumeLayout(false);
      pnlClient.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)this.txtOldName.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.txtNewName.Properties).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private IContainer components;
    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private System.Windows.Forms.FlowLayoutPanel flpButtons;
    protected SimpleButton btnOk;
    private SimpleButton btnCancel;
    private System.Windows.Forms.Panel pnlClient;
    private LabelControl lblOldName;
    protected TextEdit txtOldName;
    protected LabelControl lblNewName;
    protected TextEdit txtNewName;
  }
}
