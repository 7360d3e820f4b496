/*
 * Keeps an editable list of fixed-width column definitions: the constructor copies the given
 * entries into an observable collection that the grid is bound to, the Add, Edit and Remove
 * buttons change that collection through AddColumnsForm, and ColumnLengths hands out the current
 * entries. The grid selection links the buttons: Edit and Remove act on the selected row, Add and
 * Edit select the row they changed, and Remove selects a neighbour while any row is left.
 */
using AkteImporter.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Sbs.Rewe.Sys.Common.Resources;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AkteImporter.UI.Forms
{
  /// <summary>
  /// Dialog for the columns of a fixed-width file: name and length of each column, in file order.
  /// The dialog works on copies, so the caller's array is unchanged unless it takes ColumnLengths
  /// after OK.
  /// </summary>
  public class AddColumnsFixedSizeForm : XtraForm
  {
    /// <summary>
    /// Holds only copies made here or new objects from AddColumnsForm, so no entry is shared with
    /// the caller's array.
    /// </summary>
    private readonly ObservableCollection<ColumnLengthInfo> columns = new ObservableCollection<ColumnLengthInfo>();

    public ColumnLengthInfo[] ColumnLengths
    {
      // Returns a new array on each call, but its elements are the collection's own objects.
      get { return columns.ToArray(); }
    }

    public AddColumnsFixedSizeForm(ColumnLengthInfo[] columnLengths)
    {
      InitializeComponent();
      this.Icon = ResourceManager.GetIcon(ImageConst.CultureInfoDataDelete, IconSize.Size16x16);

      // A null array is treated as empty, so the dialog opens with no columns.
      foreach (ColumnLengthInfo column in columnLengths ?? new ColumnLengthInfo[0])
      {
        // A null element in the array would throw here, since its fields are read directly.
        columns.Add(new ColumnLengthInfo { ColumnName = column.ColumnName, ColumnLength = column.ColumnLength });
      }

      grdColumns.DataSource = columns;
    }

    private int SelectedIndex
    {
      get
      {
        int[] rows = gridView1.GetSelectedRows();
        // Sorting is off and the group panel is hidden, so a row handle equals the index in the
        // collection.
        return rows.Length > 0 ? rows[0] : -1;
      }
    }

    private void SelectColumn(int index)
    {
      // Clearing first keeps the single selected row that SelectedIndex reads.
      gridView1.ClearSelection();
      gridView1.SelectRow(index);
    }

    /// <summary>
    /// Opens AddColumnsForm until it answers OK or Cancel; Yes and OK both add the column.
    /// </summary>
    private void btnAdd_Click(object sender, EventArgs e)
    {
      DialogResult result;
      // Yes opens a fresh AddColumnsForm for another column: Yes, Yes, OK adds three columns and
      // selects the third; Yes, Cancel adds one.
      do
      {
        using (var form = new AddColumnsForm())
        {
          result = form.ShowDialog(this);
          if (result == DialogResult.Yes || result == DialogResult.OK)
          {
            columns.Add(new ColumnLengthInfo { ColumnName = form.ColumnName, ColumnLength = form.Length });
            SelectColumn(columns.Count - 1);
          }
        }
      }
      while (result == DialogResult.Yes);
    }

    private void btnEdit_Click(object sender, EventArgs e)
    {
      int index = SelectedIndex;
      // Edit and Remove do nothing without a selected row.
      if (index < 0)
      {
        return;
      }

      using (var form = new AddColumnsForm(columns[index]))
      {
        DialogResult result = form.ShowDialog(this);
        if (result == DialogResult.Yes || result == DialogResult.OK)
        {
          // The entry is replaced rather than changed in place because ColumnLengthInfo raises no
          // change events; only the collection reports the change.
          columns[index] = new ColumnLengthInfo { ColumnName = form.ColumnName, ColumnLength = form.Length };
          SelectColumn(index);
        }
      }
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
      int index = SelectedIndex;
      if (index < 0)
      {
        return;
      }

      columns.RemoveAt(index);
      if (columns.Count > 0)
      {
        // Example: with three rows, removing index 2 leaves two, and Math.Min(2, 1) selects index
        // 1, the new last row.
        SelectColumn(Math.Min(index, columns.Count - 1));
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
      grdColumns = new DevExpress.XtraGrid.GridControl();
      gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      colColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
      colColumnLength = new DevExpress.XtraGrid.Columns.GridColumn();
      flpEdit = new System.Windows.Forms.FlowLayoutPanel();
      btnAdd = new DevExpress.XtraEditors.SimpleButton();
      btnEdit = new DevExpress.XtraEditors.SimpleButton();
      btnRemove = new DevExpress.XtraEditors.SimpleButton();
      flpButtons = new System.Windows.Forms.FlowLayoutPanel();
      btnOk = new DevExpress.XtraEditors.SimpleButton();
      btnCancel = new DevExpress.XtraEditors.SimpleButton();
      tlpMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.grdColumns).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.gridView1).BeginInit();
      flpEdit.SuspendLayout();
      flpButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // tlpMain
      // 
      this.tlpMain.ColumnCount = 2;
      this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
      this.tlpMain.Controls.Add(this.grdColumns, 0, 0);
      this.tlpMain.Controls.Add(this.flpEdit, 1, 0);
      this.tlpMain.Controls.Add(this.flpButtons, 0, 1);
      this.tlpMain.SetColumnSpan(this.flpButtons, 2);
      this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpMain.Location = new System.Drawing.Point(0, 0);
      this.tlpMain.Name = "tlpMain";
      this.tlpMain.RowCount = 2;
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
      this.tlpMain.Size = new System.Drawing.Size(384, 261);
      this.tlpMain.TabIndex = 0;
      // 
      // grdColumns
      // 
      this.grdColumns.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grdColumns.Location = new System.Drawing.Point(3, 3);
      this.grdColumns.MainView = this.gridView1;
      this.grdColumns.Name = "grdColumns";
      this.grdColumns.Size = new System.Drawing.Size(285, 220);
      this.grdColumns.TabIndex = 0;
      this.grdColumns.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
      // 
      // gridView1
      // 
      this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colColumnName,
            this.colColumnLength});
      this.gridView1.GridControl = this.grdColumns;
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsSelection.MultiSelect = false;
      this.gridView1.OptionsView.ShowGroupPanel = false;
      this.gridView1.OptionsView.ShowIndicator = false;
      // 
      // colColumnName
      // 
      this.colColumnName.Caption = "Spaltenname";
      this.colColumnName.FieldName = "ColumnName";
      this.colColumnName.Name = "colColumnName";
      this.colColumnName.OptionsColumn.AllowEdit = false;
      this.colColumnName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.colColumnName.VisibleIndex = 0;
      this.colColumnName.Width = 200;
      // 
      // colColumnLength
      // 
      this.colColumnLength.Caption = "Länge";
      this.colColumnLength.FieldName = "ColumnLength";
      this.colColumnLength.Name = "colColumnLength";
      this.colColumnLength.OptionsColumn.AllowEdit = false;
      this.colColumnLength.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.colColumnLength.VisibleIndex = 1;
      this.colColumnLength.Width = 60;
      // 
      // flpEdit
      // 
      this.flpEdit.Controls.Add(this.btnAdd);
      this.flpEdit.Controls.Add(this.btnEdit);
      this.flpEdit.Controls.Add(this.btnRemove);
      this.flpEdit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flpEdit.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.flpEdit.Location = new System.Drawing.Point(294, 3);
      this.flpEdit.Name = "flpEdit";
      this.flpEdit.Size = new System.Drawing.Size(87, 220);
      this.flpEdit.TabIndex = 1;
      // 
      // btnAdd
      // 
      this.btnAdd.Location = new System.Drawing.Point(3, 3);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(81, 23);
      this.btnAdd.TabIndex = 0;
      this.btnAdd.Text = "Hinzufügen";
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // btnEdit
      // 
      this.btnEdit.Location = new System.Drawing.Point(3, 32);
      this.btnEdit.Name = "btnEdit";
      this.btnEdit.Size = new System.Drawing.Size(81, 23);
      this.btnEdit.TabIndex = 1;
      this.btnEdit.Text = "Bearbeiten";
      this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
      // 
      // btnRemove
      // 
      this.btnRemove.Location = new System.Drawing.Point(3, 61);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Size = new System.Drawing.Size(81, 23);
      this.btnRemove.TabIndex = 2;
      this.btnRemove.Text = "Entfernen";
      this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
      // 
      // flpButtons
      // 
      this.flpButtons.Controls.Add(this.btnCancel);
      this.flpButtons.Controls.Add(this.btnOk);
      this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.flpButtons.Location = new System.Drawing.Point(3, 229);
      this.flpButtons.Name = "flpButtons";
      this.flpButtons.Size = new System.Drawing.Size(378, 29);
      this.flpButtons.TabIndex = 2;
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(300, 3);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "Abbrechen";
      // 
      // btnOk
      // 
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Location = new System.Drawing.Point(219, 3);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 0;
      this.btnOk.Text = "OK";
      // 
      // AddColumnsFixedSizeForm
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(384, 261);
      this.Controls.Add(this.tlpMain);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.LookAndFeel.SkinName = "Visual Studio 2013 Light";
      this.LookAndFeel.UseDefaultLookAndFeel = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AddColumnsFixedSizeForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Spalten festlegen";
      tlpMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)this.grdColumns).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.gridView1).EndInit();
      flpEdit.ResumeLayout(false);
      flpButtons.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private IContainer components;
    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private GridControl grdColumns;
    private GridView gridView1;
    private GridColumn colColumnName;
    private GridColumn colColumnLength;
    private System.Windows.Forms.FlowLayoutPanel flpEdit;
    private SimpleButton btnAdd;
    private SimpleButton btnEdit;
    private SimpleButton btnRemove;
    private System.Windows.Forms.FlowLayoutPanel flpButtons;
    private SimpleButton btnOk;
    private SimpleButton btnCancel;
  }
}
