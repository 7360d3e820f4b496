/*
 * Modal dialog that collects a column name and a whole-number length from 1 to 255, optionally
 * prefilled from a ColumnLengthInfo. The caller reads ColumnName and Length after closing and
 * tells the choice apart by DialogResult: OK from btnAdd, Yes from btnAddNext (also the Enter key,
 * as AcceptButton), Cancel from btnCancel or Escape. Both add buttons stay disabled until the name
 * box holds text.
 */
using AkteImporter.Models;
using DevExpress.XtraEditors;
using Sbs.Rewe.Sys.Common.Resources;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AkteImporter.UI.Forms
{
  public class AddColumnsForm : XtraForm
  {
    public string ColumnName
    {
      get { return txtColumnName.EditValue.ToString(); }
      set { txtColumnName.EditValue = value; }
    }

    /// <summary>
    /// The spin editor only takes integers from 1 to 255, so the decimal converts to int without
    /// rounding.
    /// </summary>
    public int Length
    {
      get { return Convert.ToInt32(speLength.Value); }
      set { speLength.Value = value; }
    }

    public AddColumnsForm()
    {
      InitializeComponent();
      this.Icon = ResourceManager.GetIcon(ImageConst.CultureInfoDataDelete, IconSize.Size16x16);
    }

    public AddColumnsForm(ColumnLengthInfo columnLengthInfo)
      : this()
    {
      // Setting the name raises the name box's EditValueChanged, which enables both add buttons
      // when the prefilled name is non-empty.
      this.ColumnName = columnLengthInfo.ColumnName;
      this.Length = columnLengthInfo.ColumnLength;
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void btnAddNext_Click(object sender, EventArgs e)
    {
      // Yes rather than OK lets the caller tell this button apart from btnAdd.
      this.DialogResult = DialogResult.Yes;
      this.Close();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    private void txtColumnName_EditValueChanged(object sender, EventArgs e)
    {
      if (string.IsNullOrEmpty(this.txtColumnName.Text))
      {
        this.btnAdd.Enabled = false;
        this.btnAddNext.Enabled = false;
      }
      else
      {
        this.btnAdd.Enabled = true;
        this.btnAddNext.Enabled = true;
      }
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
      btnAddNext = new DevExpress.XtraEditors.SimpleButton();
      btnAdd = new DevExpress.XtraEditors.SimpleButton();
      btnCancel = new DevExpress.XtraEditors.SimpleButton();
      pnlClient = new System.Windows.Forms.Panel();
      txtColumnName = new DevExpress.XtraEditors.TextEdit();
      lblLength = new DevExpress.XtraEditors.LabelControl();
      lblColumnName = new DevExpress.XtraEditors.LabelControl();
      speLength = new DevExpress.XtraEditors.SpinEdit();
      tlpMain.SuspendLayout();
      flpButtons.SuspendLayout();
      pnlClient.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.txtColumnName.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.speLength.Properties).BeginInit();
      this.SuspendLayout();
      // 
      // tlpMain
      // 
      this.tlpMain.ColumnCount = 1;
      this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpMain.Controls.Add(this.flpButtons, 0, 1);
      this.tlpMain.Controls.Add(this.pnlClient, 0, 0);
      this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpMain.Location = new System.Drawing.Point(0, 0);
      this.tlpMain.Name = "tlpMain";
      this.tlpMain.RowCount = 2;
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
      this.tlpMain.Size = new System.Drawing.Size(287, 116);
      this.tlpMain.TabIndex = 0;
      // 
      // flpButtons
      // 
      this.flpButtons.Controls.Add(this.btnAddNext);
      this.flpButtons.Controls.Add(this.btnAdd);
      this.flpButtons.Controls.Add(this.btnCancel);
      this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.flpButtons.Location = new System.Drawing.Point(3, 84);
      this.flpButtons.Name = "flpButtons";
      this.flpButtons.Size = new System.Drawing.Size(281, 29);
      this.flpButtons.TabIndex = 0;
      // 
      // btnAddNext
      // 
      this.btnAddNext.Enabled = false;
      this.btnAddNext.Location = new System.Drawing.Point(203, 3);
      this.btnAddNext.Name = "btnAddNext";
      this.btnAddNext.Size = new System.Drawing.Size(75, 23);
      this.btnAddNext.TabIndex = 2;
      this.btnAddNext.Text = "Übernehmen";
      this.btnAddNext.Click += new System.EventHandler(btnAddNext_Click);
      // 
      // btnAdd
      // 
      this.btnAdd.Enabled = false;
      this.btnAdd.Location = new System.Drawing.Point(122, 3);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(75, 23);
      this.btnAdd.TabIndex = 3;
      this.btnAdd.Text = "OK";
      this.btnAdd.Click += new System.EventHandler(btnAdd_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(41, 3);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 4;
      this.btnCancel.Text = "Abbrechen";
      this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
      // 
      // pnlClient
      // 
      this.pnlClient.Controls.Add(this.txtColumnName);
      this.pnlClient.Controls.Add(this.lblLength);
      this.pnlClient.Controls.Add(this.lblColumnName);
      this.pnlClient.Controls.Add(this.speLength);
      this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlClient.Location = new System.Drawing.Point(3, 3);
      this.pnlClient.Name = "pnlClient";
      this.pnlClient.Size = new System.Drawing.Size(281, 75);
      this.pnlClient.TabIndex = 1;
      // 
      // txtColumnName
      // 
      this.txtColumnName.Location = new System.Drawing.Point(9, 28);
      this.txtColumnName.Name = "txtColumnName";
      this.txtColumnName.Size = new System.Drawing.Size(218, 20);
      this.txtColumnName.TabIndex = 0;
      this.txtColumnName.EditValueChanged += new System.EventHandler(this.txtColumnName_EditValueChanged);
      // 
      // lblLength
      // 
      this.lblLength.Location = new System.Drawing.Point(233, 9);
      this.lblLength.Name = "lblLength";
      this.lblLength.Size = new System.Drawing.Size(29, 13);
      this.lblLength.TabIndex = 2;
      this.lblLength.Text = "Länge";
      // 
      // lblColumnName
      // 
      this.lblColumnName.Location = new System.Drawing.Point(9, 9);
      this.lblColumnName.Name = "lblColumnName";
      this.lblColumnName.Size = new System.Drawing.Size(62, 13);
      this.lblColumnName.TabIndex = 1;
      this.lblColumnName.Text = "Spaltenname";
      // 
      // speLength
      // 
      this.speLength.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.speLength.Location = new System.Drawing.Point(233, 28);
      this.speLength.Name = "speLength";
      this.speLength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.speLength.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
      this.speLength.Properties.IsFloatValue = false;
      this.speLength.Properties.Mask.EditMask = "N00";
      this.speLength.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
      this.speLength.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.speLength.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.speLength.Size = new System.Drawing.Size(45, 20);
      this.speLength.TabIndex = 1;
      // 
      // AddColumnsForm
      // 
      this.AcceptButton = this.btnAddNext;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(287, 116);
      this.Controls.Add(this.tlpMain);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.LookAndFeel.SkinName = "Visual Studio 2013 Light";
      this.LookAndFeel.UseDefaultLookAndFeel = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AddColumnsForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Neue Spalte hinzufügen";
      tlpMain.ResumeLayout(false);
      flpButtons.ResumeLayout(false);
      pnlClient.ResumeLayout(false);
      pnlClient.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)this.txtColumnName.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.speLength.Properties).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private IContainer components;
    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private System.Windows.Forms.FlowLayoutPanel flpButtons;
    private SimpleButton btnAdd;
    private SimpleButton btnCancel;
    private System.Windows.Forms.Panel pnlClient;
    private LabelControl lblLength;
    private LabelControl lblColumnName;
    private TextEdit txtColumnName;
    private SpinEdit speLength;
    private SimpleButton btnAddNext;
  }
}
