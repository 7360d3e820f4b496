/*
 * Edits the Value of each ExportRecordHeaderDefinition in a grid bound straight to the
 * controller's ColumnDefinitions, so every edit lands in those objects at once. The steps run in
 * this order: snapshot the values, edit in place, validate on OK, then either keep the edits or
 * write the snapshot back when the form closes.
 */
using AkteImporter.IO.Export;
using AkteImporter.UI.Forms.Controller;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Sbs.Rewe.Sys.Common.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AkteImporter.UI.Forms
{
  /// <summary>
  /// Edits the values of one export header's definitions in place. Closing without OK puts back
  /// the values the definitions had when the dialog opened.
  /// </summary>
  public class ColumnDefinitionForm : XtraForm
  {
    private readonly ColumnDefinitionController controller;
    /// <summary>
    /// The pairs hold references to the definitions, so restoring writes back into the same objects
    /// the grid shows.
    /// </summary>
    private readonly List<KeyValuePair<ExportRecordHeaderDefinition, string>> originalValues;

    public ColumnDefinitionForm(ColumnDefinitionController controller)
    {
      InitializeComponent();
      this.Icon = ResourceManager.GetIcon(ImageConst.CultureInfoDataDelete, IconSize.Size16x16);

      this.controller = controller;
      // The snapshot is taken before the grid is bound, so no edit can come before it.
      originalValues = controller.ColumnDefinitions
        .Select(d => new KeyValuePair<ExportRecordHeaderDefinition, string>(d, d.Value))
        .ToList();
      grdDefinitions.DataSource = controller.ColumnDefinitions;
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      // Moving the focus out of the grid saves a value that is still being edited.
      btnOk.Focus();
      // Validation reads the definitions themselves, which already hold the edited values.
      if (!controller.IsValid)
      {
        XtraMessageBox.Show(this.LookAndFeel, controller.ErrorMessage, "Ungültige Werte", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      // Only this path sets OK; Cancel, Escape or the close box leave another result and cause the
      // restore.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      // A failed OK keeps the dialog open with the edits, so a value changed from A to B and then
      // cancelled goes back to A only here.
      if (this.DialogResult != DialogResult.OK)
      {
        foreach (KeyValuePair<ExportRecordHeaderDefinition, string> original in originalValues)
        {
          original.Key.Value = original.Value;
        }
      }

      // The restore runs before the base call, so FormClosed handlers already see the old values.
      base.OnFormClosed(e);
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
      grdDefinitions = new DevExpress.XtraGrid.GridControl();
      gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
      colCondition = new DevExpress.XtraGrid.Columns.GridColumn();
      colValue = new DevExpress.XtraGrid.Columns.GridColumn();
      flpButtons = new System.Windows.Forms.FlowLayoutPanel();
      btnOk = new DevExpress.XtraEditors.SimpleButton();
      btnCancel = new DevExpress.XtraEditors.SimpleButton();
      tlpMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.grdDefinitions).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.gridView1).BeginInit();
      flpButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // tlpMain
      // 
      this.tlpMain.ColumnCount = 1;
      this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpMain.Controls.Add(this.grdDefinitions, 0, 0);
      this.tlpMain.Controls.Add(this.flpButtons, 0, 1);
      this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpMain.Location = new System.Drawing.Point(0, 0);
      this.tlpMain.Name = "tlpMain";
      this.tlpMain.RowCount = 2;
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
      this.tlpMain.Size = new System.Drawing.Size(464, 281);
      this.tlpMain.TabIndex = 0;
      // 
      // grdDefinitions
      // 
      this.grdDefinitions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grdDefinitions.Location = new System.Drawing.Point(3, 3);
      this.grdDefinitions.MainView = this.gridView1;
      this.grdDefinitions.Name = "grdDefinitions";
      this.grdDefinitions.Size = new System.Drawing.Size(458, 240);
      this.grdDefinitions.TabIndex = 0;
      this.grdDefinitions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
      // 
      // gridView1
      // 
      this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDescription,
            this.colCondition,
            this.colValue});
      this.gridView1.GridControl = this.grdDefinitions;
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsView.ShowGroupPanel = false;
      this.gridView1.OptionsView.ShowIndicator = false;
      // 
      // colDescription
      // 
      this.colDescription.Caption = "Beschreibung";
      this.colDescription.FieldName = "Description";
      this.colDescription.Name = "colDescription";
      this.colDescription.OptionsColumn.AllowEdit = false;
      this.colDescription.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.colDescription.VisibleIndex = 0;
      this.colDescription.Width = 200;
      // 
      // colCondition
      // 
      this.colCondition.Caption = "Bedingung";
      this.colCondition.FieldName = "Condition";
      this.colCondition.Name = "colCondition";
      this.colCondition.OptionsColumn.AllowEdit = false;
      this.colCondition.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.colCondition.VisibleIndex = 1;
      this.colCondition.Width = 120;
      // 
      // colValue
      // 
      this.colValue.Caption = "Wert";
      this.colValue.FieldName = "Value";
      this.colValue.Name = "colValue";
      this.colValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.colValue.VisibleIndex = 2;
      this.colValue.Width = 120;
      // 
      // flpButtons
      // 
      this.flpButtons.Controls.Add(this.btnCancel);
      this.flpButtons.Controls.Add(this.btnOk);
      this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.flpButtons.Location = new System.Drawing.Point(3, 249);
      this.flpButtons.Name = "flpButtons";
      this.flpButtons.Size = new System.Drawing.Size(458, 29);
      this.flpButtons.TabIndex = 1;
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(380, 3);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "Abbrechen";
      // 
      // btnOk
      // 
      this.btnOk.Location = new System.Drawing.Point(299, 3);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 0;
      this.btnOk.Text = "OK";
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // ColumnDefinitionForm
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(464, 281);
      this.Controls.Add(this.tlpMain);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.LookAndFeel.SkinName = "Visual Studio 2013 Light";
      this.LookAndFeel.UseDefaultLookAndFeel = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ColumnDefinitionForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Zuordnungen bearbeiten";
      tlpMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)this.grdDefinitions).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.gridView1).EndInit();
      flpButtons.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private IContainer components;
    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private GridControl grdDefinitions;
    private GridView gridView1;
    private GridColumn colDescription;
    private GridColumn colCondition;
    private GridColumn colValue;
    private System.Windows.Forms.FlowLayoutPanel flpButtons;
    private SimpleButton btnOk;
    private SimpleButton btnCancel;
  }
}
