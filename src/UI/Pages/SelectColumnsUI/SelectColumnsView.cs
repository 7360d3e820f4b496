/*
 * Shows the export record groups and their headers in a tree on the left and the chosen headers in
 * a grid on the right, bound to the controller's ExportHeaders list. Selection in the tree and in
 * the grid is copied into two lists, and the add, remove and move buttons act on those lists
 * through the controller. When the controller reports a new Model, the grid is rebound; when it
 * reports a new ExportPlugin, the tree is rebuilt. Only the "VordefinierterWert" cell of a header
 * whose HeaderDatenQuelle has the Vordefiniert flag can be edited. Each edit is checked on a copy
 * by the export plugin before it is applied to the real header.
 */
using AkteImporter.IO.Export;
using AkteImporter.UI.Base;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AkteImporter.Helpers;

namespace AkteImporter.UI.Pages.SelectColumnsUI
{
    public class SelectColumnsView : UI.Base.View
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl grpBindColumns;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpSelectRecords;
        private DevExpress.XtraTreeList.TreeList tListExportRecords;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcFieldName;
        private System.Windows.Forms.Panel pnlDescription;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private System.Windows.Forms.TableLayoutPanel tlpChoosedColumns;
        private System.Windows.Forms.Panel pnlDescription2;
        private DevExpress.XtraEditors.LabelControl lblChoosedColumns;
        private DevExpress.XtraGrid.GridControl grdChoosedFields;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn grdcFieldName;
        private DevExpress.XtraGrid.Columns.GridColumn grdCType;
        private System.Windows.Forms.FlowLayoutPanel flpUpDownBtns;
        private DevExpress.XtraEditors.SimpleButton btnUp;
        private DevExpress.XtraEditors.SimpleButton btnDown;
        private DevExpress.XtraEditors.PanelControl pnlButtons;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private DevExpress.XtraEditors.SimpleButton btnRemoveAll;
        private DevExpress.XtraEditors.SimpleButton btnAddAllAutomaticly;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevExpress.XtraGrid.Columns.GridColumn grdPreDefined;
        private System.Windows.Forms.Label lblErr1;

        /// <summary>
        /// Headers picked in the tree. Group nodes carry a RecordGroup tag rather than an
        /// ExportRecordHeader, so they never end up here.
        /// </summary>
        private readonly IList<ExportRecordHeader> _selectedExportHeaders;
        /// <summary>
        /// Headers selected in the grid, found by using each selected row handle as an index into
        /// AktController.ExportHeaders.
        /// </summary>
        private readonly IList<ExportRecordHeader> _selectedChoosedHeaders;

        /// <summary>
        /// The components container owns errorProvider1, so disposing it also releases the error
        /// provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectColumnsView));
            this.grpBindColumns = new DevExpress.XtraEditors.GroupControl();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpSelectRecords = new System.Windows.Forms.TableLayoutPanel();
            this.tListExportRecords = new DevExpress.XtraTreeList.TreeList();
            this.tlcFieldName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.pnlDescription = new System.Windows.Forms.Panel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddAllAutomaticly = new DevExpress.XtraEditors.SimpleButton();
            this.tlpChoosedColumns = new System.Windows.Forms.TableLayoutPanel();
            this.pnlDescription2 = new System.Windows.Forms.Panel();
            this.lblChoosedColumns = new DevExpress.XtraEditors.LabelControl();
            this.flpUpDownBtns = new System.Windows.Forms.FlowLayoutPanel();
            this.btnUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnDown = new DevExpress.XtraEditors.SimpleButton();
            this.lblErr1 = new System.Windows.Forms.Label();
            this.grdChoosedFields = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grdcFieldName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdCType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdPreDefined = new DevExpress.XtraGrid.Columns.GridColumn();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grpBindColumns)).BeginInit();
            this.grpBindColumns.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.tlpSelectRecords.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tListExportRecords)).BeginInit();
            this.pnlDescription.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.tlpChoosedColumns.SuspendLayout();
            this.pnlDescription2.SuspendLayout();
            this.flpUpDownBtns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdChoosedFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // grpBindColumns
            // 
            this.grpBindColumns.AppearanceCaption.ForeColor = System.Drawing.Color.Teal;
            this.grpBindColumns.AppearanceCaption.Options.UseForeColor = true;
            this.grpBindColumns.Controls.Add(this.tlpMain);
            this.grpBindColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBindColumns.Location = new System.Drawing.Point(0, 0);
            this.grpBindColumns.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.grpBindColumns.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpBindColumns.Name = "grpBindColumns";
            this.grpBindColumns.Size = new System.Drawing.Size(863, 451);
            this.grpBindColumns.TabIndex = 0;
            this.grpBindColumns.Text = "Spalten zuordnen";
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 39.46449F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.334109F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 53.31781F));
            this.tlpMain.Controls.Add(this.tlpSelectRecords, 0, 0);
            this.tlpMain.Controls.Add(this.tlpButtons, 1, 0);
            this.tlpMain.Controls.Add(this.tlpChoosedColumns, 2, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(2, 21);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(859, 428);
            this.tlpMain.TabIndex = 1;
            // 
            // tlpSelectRecords
            // 
            this.tlpSelectRecords.ColumnCount = 1;
            this.tlpSelectRecords.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSelectRecords.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSelectRecords.Controls.Add(this.tListExportRecords, 0, 1);
            this.tlpSelectRecords.Controls.Add(this.pnlDescription, 0, 0);
            this.tlpSelectRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSelectRecords.Location = new System.Drawing.Point(3, 3);
            this.tlpSelectRecords.Name = "tlpSelectRecords";
            this.tlpSelectRecords.RowCount = 2;
            this.tlpSelectRecords.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpSelectRecords.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.tlpSelectRecords.Size = new System.Drawing.Size(332, 422);
            this.tlpSelectRecords.TabIndex = 0;
            // 
            // tListExportRecords
            // 
            this.tListExportRecords.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tListExportRecords.Appearance.FocusedCell.Options.UseBackColor = true;
            this.tListExportRecords.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tListExportRecords.Appearance.FocusedRow.Options.UseBackColor = true;
            this.tListExportRecords.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcFieldName});
            this.tListExportRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tListExportRecords.KeyFieldName = "GroupName";
            this.tListExportRecords.Location = new System.Drawing.Point(3, 45);
            this.tListExportRecords.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.tListExportRecords.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tListExportRecords.Name = "tListExportRecords";
            this.tListExportRecords.OptionsClipboard.AllowCopy = DevExpress.Utils.DefaultBoolean.False;
            this.tListExportRecords.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
            this.tListExportRecords.OptionsClipboard.CopyNodeHierarchy = DevExpress.Utils.DefaultBoolean.False;
            this.tListExportRecords.OptionsFilter.AllowColumnMRUFilterList = false;
            this.tListExportRecords.OptionsFilter.AllowFilterEditor = false;
            this.tListExportRecords.OptionsFilter.AllowMRUFilterList = false;
            this.tListExportRecords.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.tListExportRecords.OptionsFilter.ShowAllValuesInCheckedFilterPopup = false;
            this.tListExportRecords.OptionsFind.HighlightFindResults = false;
            this.tListExportRecords.OptionsFind.ShowClearButton = false;
            this.tListExportRecords.OptionsFind.ShowCloseButton = false;
            this.tListExportRecords.OptionsFind.ShowFindButton = false;
            this.tListExportRecords.OptionsLayout.AddNewColumns = false;
            this.tListExportRecords.OptionsMenu.EnableColumnMenu = false;
            this.tListExportRecords.OptionsMenu.EnableFooterMenu = false;
            this.tListExportRecords.OptionsMenu.ShowAutoFilterRowItem = false;
            this.tListExportRecords.OptionsSelection.MultiSelect = true;
            this.tListExportRecords.OptionsSelection.UseIndicatorForSelection = true;
            this.tListExportRecords.OptionsView.ShowHorzLines = false;
            this.tListExportRecords.OptionsView.ShowIndicator = false;
            this.tListExportRecords.OptionsView.ShowVertLines = false;
            this.tListExportRecords.ParentFieldName = "GroupHeaders";
            this.tListExportRecords.Size = new System.Drawing.Size(326, 374);
            this.tListExportRecords.TabIndex = 3;
            this.tListExportRecords.SelectionChanged += new System.EventHandler(this.tListExportRecords_SelectionChanged);
            this.tListExportRecords.DoubleClick += new System.EventHandler(this.tListExportRecords_DoubleClick);
            // 
            // tlcFieldName
            // 
            this.tlcFieldName.AllowIncrementalSearch = false;
            this.tlcFieldName.Caption = "Feldbezeichnung";
            this.tlcFieldName.FieldName = "tlcFieldName";
            this.tlcFieldName.Name = "tlcFieldName";
            this.tlcFieldName.OptionsColumn.AllowEdit = false;
            this.tlcFieldName.OptionsColumn.AllowMove = false;
            this.tlcFieldName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcFieldName.OptionsColumn.AllowSize = false;
            this.tlcFieldName.OptionsColumn.AllowSort = false;
            this.tlcFieldName.OptionsColumn.ReadOnly = true;
            this.tlcFieldName.OptionsColumn.ShowInCustomizationForm = false;
            this.tlcFieldName.OptionsColumn.ShowInExpressionEditor = false;
            this.tlcFieldName.OptionsFilter.AllowAutoFilter = false;
            this.tlcFieldName.Visible = true;
            this.tlcFieldName.VisibleIndex = 0;
            // 
            // pnlDescription
            // 
            this.pnlDescription.Controls.Add(this.labelControl1);
            this.pnlDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDescription.Location = new System.Drawing.Point(3, 3);
            this.pnlDescription.Name = "pnlDescription";
            this.pnlDescription.Size = new System.Drawing.Size(326, 36);
            this.pnlDescription.TabIndex = 4;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(4, 11);
            this.labelControl1.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.labelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(91, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Verfügbare Felder:";
            // 
            // tlpButtons
            // 
            this.tlpButtons.ColumnCount = 1;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpButtons.Controls.Add(this.pnlButtons, 0, 1);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.Location = new System.Drawing.Point(341, 3);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 2;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpButtons.Size = new System.Drawing.Size(56, 422);
            this.tlpButtons.TabIndex = 1;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnAdd);
            this.pnlButtons.Controls.Add(this.btnRemove);
            this.pnlButtons.Controls.Add(this.btnRemoveAll);
            this.pnlButtons.Controls.Add(this.btnAddAllAutomaticly);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(3, 45);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(50, 374);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.ImageOptions.Image")));
            this.btnAdd.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnAdd.Location = new System.Drawing.Point(6, 5);
            this.btnAdd.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.btnAdd.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(36, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.ImageOptions.Image")));
            this.btnRemove.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnRemove.Location = new System.Drawing.Point(6, 34);
            this.btnRemove.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.btnRemove.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(36, 23);
            this.btnRemove.TabIndex = 5;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveAll.ImageOptions.Image")));
            this.btnRemoveAll.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnRemoveAll.Location = new System.Drawing.Point(6, 63);
            this.btnRemoveAll.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.btnRemoveAll.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(36, 23);
            this.btnRemoveAll.TabIndex = 6;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnAddAllAutomaticly
            // 
            this.btnAddAllAutomaticly.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnAddAllAutomaticly.ImageOptions.Image")));
            this.btnAddAllAutomaticly.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnAddAllAutomaticly.Location = new System.Drawing.Point(6, 92);
            this.btnAddAllAutomaticly.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.btnAddAllAutomaticly.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAddAllAutomaticly.Name = "btnAddAllAutomaticly";
            this.btnAddAllAutomaticly.Size = new System.Drawing.Size(36, 23);
            this.btnAddAllAutomaticly.TabIndex = 7;
            this.btnAddAllAutomaticly.Click += new System.EventHandler(this.btnAddAllAutomaticly_Click);
            // 
            // tlpChoosedColumns
            // 
            this.tlpChoosedColumns.ColumnCount = 2;
            this.tlpChoosedColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 87.19646F));
            this.tlpChoosedColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.80353F));
            this.tlpChoosedColumns.Controls.Add(this.pnlDescription2, 0, 0);
            this.tlpChoosedColumns.Controls.Add(this.flpUpDownBtns, 1, 1);
            this.tlpChoosedColumns.Controls.Add(this.grdChoosedFields, 0, 1);
            this.tlpChoosedColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpChoosedColumns.Location = new System.Drawing.Point(403, 3);
            this.tlpChoosedColumns.Name = "tlpChoosedColumns";
            this.tlpChoosedColumns.RowCount = 2;
            this.tlpChoosedColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.76596F));
            this.tlpChoosedColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 87.23404F));
            this.tlpChoosedColumns.Size = new System.Drawing.Size(453, 422);
            this.tlpChoosedColumns.TabIndex = 2;
            // 
            // pnlDescription2
            // 
            this.pnlDescription2.Controls.Add(this.lblChoosedColumns);
            this.pnlDescription2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDescription2.Location = new System.Drawing.Point(3, 3);
            this.pnlDescription2.Name = "pnlDescription2";
            this.pnlDescription2.Size = new System.Drawing.Size(389, 47);
            this.pnlDescription2.TabIndex = 0;
            // 
            // lblChoosedColumns
            // 
            this.lblChoosedColumns.Location = new System.Drawing.Point(3, 12);
            this.lblChoosedColumns.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.lblChoosedColumns.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblChoosedColumns.Name = "lblChoosedColumns";
            this.lblChoosedColumns.Size = new System.Drawing.Size(99, 13);
            this.lblChoosedColumns.TabIndex = 0;
            this.lblChoosedColumns.Text = "Ausgewählte Felder:";
            // 
            // flpUpDownBtns
            // 
            this.flpUpDownBtns.Controls.Add(this.btnUp);
            this.flpUpDownBtns.Controls.Add(this.btnDown);
            this.flpUpDownBtns.Controls.Add(this.lblErr1);
            this.flpUpDownBtns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpUpDownBtns.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpUpDownBtns.Location = new System.Drawing.Point(398, 56);
            this.flpUpDownBtns.Name = "flpUpDownBtns";
            this.flpUpDownBtns.Size = new System.Drawing.Size(52, 363);
            this.flpUpDownBtns.TabIndex = 2;
            // 
            // btnUp
            // 
            this.btnUp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.ImageOptions.Image")));
            this.btnUp.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnUp.Location = new System.Drawing.Point(3, 3);
            this.btnUp.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.btnUp.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(36, 23);
            this.btnUp.TabIndex = 0;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.ImageOptions.Image")));
            this.btnDown.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnDown.Location = new System.Drawing.Point(3, 32);
            this.btnDown.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.btnDown.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(36, 23);
            this.btnDown.TabIndex = 1;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // lblErr1
            // 
            this.lblErr1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblErr1.AutoSize = true;
            this.lblErr1.Location = new System.Drawing.Point(3, 58);
            this.lblErr1.Name = "lblErr1";
            this.lblErr1.Size = new System.Drawing.Size(37, 13);
            this.lblErr1.TabIndex = 3;
            this.lblErr1.Text = "lblErr1";
            // 
            // grdChoosedFields
            // 
            this.grdChoosedFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdChoosedFields.Location = new System.Drawing.Point(3, 56);
            this.grdChoosedFields.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.grdChoosedFields.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdChoosedFields.MainView = this.gridView1;
            this.grdChoosedFields.Name = "grdChoosedFields";
            this.grdChoosedFields.Size = new System.Drawing.Size(389, 363);
            this.grdChoosedFields.TabIndex = 1;
            this.grdChoosedFields.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdcFieldName,
            this.grdCType,
            this.grdPreDefined});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.grdChoosedFields;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsClipboard.PasteMode = DevExpress.Export.PasteMode.Append;
            this.gridView1.OptionsLayout.Columns.AddNewColumns = false;
            this.gridView1.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView1.OptionsMenu.ShowSplitItem = false;
            this.gridView1.OptionsNavigation.UseTabKey = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView1_ShowingEditor);
            this.gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView1_ValidatingEditor);
            // 
            // grdcFieldName
            // 
            this.grdcFieldName.Caption = "Feldbezeichnung";
            this.grdcFieldName.FieldName = "Title";
            this.grdcFieldName.Name = "grdcFieldName";
            this.grdcFieldName.OptionsColumn.AllowEdit = false;
            this.grdcFieldName.OptionsColumn.AllowFocus = false;
            this.grdcFieldName.OptionsColumn.AllowMove = false;
            this.grdcFieldName.OptionsColumn.AllowShowHide = false;
            this.grdcFieldName.OptionsColumn.AllowSize = false;
            this.grdcFieldName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.grdcFieldName.OptionsColumn.ReadOnly = true;
            this.grdcFieldName.OptionsFilter.AllowAutoFilter = false;
            this.grdcFieldName.OptionsFilter.AllowFilter = false;
            this.grdcFieldName.Visible = true;
            this.grdcFieldName.VisibleIndex = 0;
            this.grdcFieldName.Width = 142;
            // 
            // grdCType
            // 
            this.grdCType.Caption = "Format";
            this.grdCType.FieldName = "QualifiedHeaderFormat";
            this.grdCType.Name = "grdCType";
            this.grdCType.OptionsColumn.AllowEdit = false;
            this.grdCType.OptionsColumn.AllowFocus = false;
            this.grdCType.OptionsColumn.AllowMove = false;
            this.grdCType.OptionsColumn.AllowShowHide = false;
            this.grdCType.OptionsColumn.AllowSize = false;
            this.grdCType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.grdCType.OptionsColumn.ReadOnly = true;
            this.grdCType.OptionsFilter.AllowAutoFilter = false;
            this.grdCType.OptionsFilter.AllowFilter = false;
            this.grdCType.Visible = true;
            this.grdCType.VisibleIndex = 1;
            this.grdCType.Width = 129;
            // 
            // grdPreDefined
            // 
            this.grdPreDefined.Caption = "Vorgabe";
            this.grdPreDefined.FieldName = "VordefinierterWert";
            this.grdPreDefined.Name = "grdPreDefined";
            this.grdPreDefined.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.grdPreDefined.OptionsColumn.AllowMove = false;
            this.grdPreDefined.OptionsColumn.AllowShowHide = false;
            this.grdPreDefined.OptionsColumn.AllowSize = false;
            this.grdPreDefined.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.grdPreDefined.OptionsFilter.AllowAutoFilter = false;
            this.grdPreDefined.OptionsFilter.AllowFilter = false;
            this.grdPreDefined.Visible = true;
            this.grdPreDefined.VisibleIndex = 2;
            this.grdPreDefined.Width = 130;
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // SelectColumnsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBindColumns);
            this.Name = "SelectColumnsView";
            this.Size = new System.Drawing.Size(863, 451);
            ((System.ComponentModel.ISupportInitialize)(this.grpBindColumns)).EndInit();
            this.grpBindColumns.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.tlpSelectRecords.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tListExportRecords)).EndInit();
            this.pnlDescription.ResumeLayout(false);
            this.pnlDescription.PerformLayout();
            this.tlpButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.tlpChoosedColumns.ResumeLayout(false);
            this.pnlDescription2.ResumeLayout(false);
            this.pnlDescription2.PerformLayout();
            this.flpUpDownBtns.ResumeLayout(false);
            this.flpUpDownBtns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdChoosedFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// Null when the base Controller is not a SelectColumnsController, because the cast uses
        /// "as".
        /// </summary>
        private SelectColumnsController AktController
        {
            get
            {
                return Controller as SelectColumnsController;
            }
        }

        #region Constructor
        /// <summary>
        /// Initializes a new SelectColumnsView.
        /// </summary>
        public SelectColumnsView(SelectColumnsController controller) : base(controller)
        {
            InitializeComponent();
            // The grid works on the controller's list itself. Every handler below therefore treats
            // a row handle as an index into ExportHeaders.
            grdChoosedFields.DataSource = AktController.ExportHeaders;
            gridView1.SelectionChanged += GridView1OnSelectionChanged;
            AktController.PropertyChanged += ControllerOnPropertyChanged;            
            _selectedExportHeaders = new List<ExportRecordHeader>();
            _selectedChoosedHeaders = new List<ExportRecordHeader>();
            // Clears the placeholder text set in InitializeComponent, so only the error provider
            // icon marks errors.
            lblErr1.Text = "";
        }

        /// <summary>
        /// Rebuilds the whole list on each selection change instead of tracking added and removed
        /// rows.
        /// </summary>
        private void GridView1OnSelectionChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            _selectedChoosedHeaders.Clear();

            foreach (int rowHandle in gridView1.GetSelectedRows())
            {
                _selectedChoosedHeaders.Add(AktController.ExportHeaders[rowHandle]);
            }
        }

        private void ControllerOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Setting DataSource to null first makes the grid drop its current binding and reload,
            // even when ExportHeaders is still the same list instance. Any other property name is
            // ignored by this handler.
            if (propertyChangedEventArgs.PropertyName == "Model")
            {
                grdChoosedFields.DataSource = null;
                grdChoosedFields.DataSource = AktController.ExportHeaders;
            }

            if (propertyChangedEventArgs.PropertyName == "ExportPlugin")
            {
                FillRecordGroups();
            }
        }

        /// <summary>
        /// When RecordGroups is null it returns before ClearNodes, so the tree keeps whatever it
        /// showed before.
        /// </summary>
        private void FillRecordGroups()
        {
            if (AktController.RecordGroups == null)
            {
                return;
            }

            tListExportRecords.ClearNodes();

            foreach (RecordGroup recordGroups in AktController.RecordGroups)
            {
                // Only groups whose MoeglicheDatenHerkunft includes the Importdaten flag are
                // listed.
                if (recordGroups.MoeglicheDatenHerkunft.HasFlag(HeaderDatenHerkunft.Importdaten))
                {
                    string groupName = recordGroups.GroupName;

                    if (recordGroups.IsRequired)
                    {
                        // Appends one asterisk per required item, so a required group "X" with
                        // RequiredCount 2 is shown as "X**".
                        for (int n = 0; n < recordGroups.RequiredCount; n++)
                        {
                            groupName += "*";
                        }
                    }

                    // A null parent makes the group a root node. The group object becomes its Tag.
                    tListExportRecords.AppendNode(new object[] { groupName }, null, recordGroups);

                    foreach (IExportRecordHeader exportRecordHeader in recordGroups.GroupHeaders)
                    {
                        // Nodes.LastNode is the group node appended just above, because header
                        // nodes go under the group and not into the root collection.
                        tListExportRecords.AppendNode(new object[] { exportRecordHeader.Title }, tListExportRecords.Nodes.LastNode, exportRecordHeader);
                    }
                }
            }

            tListExportRecords.ExpandAll();
        }

        #endregion

        #region Fields Control

        /// <summary>
        /// Selecting only group nodes leaves the list empty, so Add then does nothing.
        /// </summary>
        private void tListExportRecords_SelectionChanged(object sender, EventArgs e)
        {
            _selectedExportHeaders.Clear();

            foreach (TreeListNode node in tListExportRecords.Selection)
            {
                if (node.Tag is ExportRecordHeader)
                {
                    _selectedExportHeaders.Add(node.Tag as ExportRecordHeader);
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Each header is checked on its own. If several selected headers are already assigned,
            // one message box appears for each of them.
            foreach (ExportRecordHeader exportRecordHeader in _selectedExportHeaders)
            {
                ValidateAndAdd(exportRecordHeader);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Loops over a copy so the loop keeps working even if the selection list is rebuilt
            // while headers are removed.
            foreach (ExportRecordHeader exportRecordHeader in _selectedChoosedHeaders.ToList())
            {
                AktController.Remove(exportRecordHeader);
            }
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            // Loops over a copy because Remove takes entries out of the list being shown.
            foreach (ExportRecordHeader exportRecordHeader in AktController.ExportHeaders.ToList())
            {
                AktController.Remove(exportRecordHeader);
            }
        }

        /// <summary>
        /// Moves the selected headers one step up, in selection order. It stops at the first header
        /// that cannot move, so later headers stay where they are. After each move the selection is
        /// reset to the moved row; this rebuilds _selectedChoosedHeaders, which is why the loop
        /// runs on a copy. Example: rows 2 and 3 are selected. Row 2 moves to 1 and becomes the
        /// only selection, then row 3 moves to 2 and becomes the only selection. Only row 2 is
        /// selected at the end.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            foreach (var header in _selectedChoosedHeaders.ToList())
            {
                if (!AktController.CanMoveUp(header))
                {
                    return;
                }

                AktController.MoveUp(header);

                int rowHandle = AktController.ExportHeaders.IndexOf(header);
                gridView1.ClearSelection();
                gridView1.SelectRow(rowHandle);
            }
        }

        /// <summary>
        /// Same as btnUp_Click but moving down. It stops at the first header that cannot move, and
        /// afterwards only the last moved row is selected.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            foreach (var header in _selectedChoosedHeaders.ToList())
            {
                if (!AktController.CanMoveDown(header))
                {
                    return;
                }

                AktController.MoveDown(header);

                int rowHandle = AktController.ExportHeaders.IndexOf(header);
                gridView1.ClearSelection();
                gridView1.SelectRow(rowHandle);
            }
        }

        private void btnAddAllAutomaticly_Click(object sender, EventArgs e)
        {
            // Without an importer the button does nothing.
            if (AktController.Importer != null)
            {
                AktController.AddAllAutomaticly();
            }
        }

        private void tListExportRecords_DoubleClick(object sender, EventArgs e)
        {
            var treeList = sender as TreeList;
            // Hit-tests the current cursor position, turned into tree coordinates, to find the
            // node that was double-clicked.
            var hitInfo = treeList?.CalcHitInfo(treeList.PointToClient(MousePosition));

            if (hitInfo?.Node != null)
            {
                var header = hitInfo.Node.Tag as ExportRecordHeader;

                // A double-click on a group node, whose Tag is a RecordGroup, adds nothing.
                if (header == null)
                {
                    return;
                }

                ValidateAndAdd(header);
            }
        }

        private void ValidateAndAdd(ExportRecordHeader header)
        {
            ExportRecordHeader headerVal = header;

            // Headers named "empty" may be added any number of times. Any other header that is
            // already assigned is refused with a message and not added.
            if (AktController.Contains(headerVal) && headerVal.Name != "empty")
            {
                XtraMessageBox.Show(new UserLookAndFeel(this)
                {
                    SkinName = "Visual Studio 2013 Light",
                    UseDefaultLookAndFeel = false
                }, "Dieses Feld wurde bereits zugeordnet. Sie können es nicht noch einmal hinzufügen!", "Dieses Feld wurde bereits zugeordnet", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (header.Name == "empty")
            {
                // Each added "empty" header is a separate copy, so every grid row holds its own
                // instance. This keeps IndexOf, the moves and Remove pointing at the intended row.
                headerVal = headerVal.Copy() as ExportRecordHeader;
            }

            AktController.Add(headerVal);
        }

        private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            ColumnView columnView = sender as ColumnView;
            
            if (columnView == null)
            {
                return;
            }

            // Other columns are left to their own AllowEdit setting.
            if (columnView.FocusedColumn.FieldName != "VordefinierterWert")
            {
                return;
            }
            
            // The focused row handle is used directly as the index into ExportHeaders.
            int rowHandle = columnView.FocusedRowHandle;
            IExportRecordHeader exportRecordHeader = AktController.ExportHeaders[rowHandle];

            if (exportRecordHeader == null)
            {
                e.Cancel = true;
                return;
            }

            if (exportRecordHeader.HeaderDatenQuelle.HasFlag(HeaderDatenHerkunft.Vordefiniert))
            {
                return;
            }

            // Refuses editing when the header does not allow a predefined value.
            e.Cancel = true;
        }

        /// <summary>
        /// Checks a new predefined value on a copy, so the real header is changed only when the
        /// export plugin accepts it.
        /// </summary>
        private void gridView1_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            ColumnView columnView = sender as ColumnView;

            if (columnView == null)
            {
                return;
            }

            if (columnView.FocusedColumn.FieldName != "VordefinierterWert")
            {
                return;
            }

            int rowHandle = columnView.FocusedRowHandle;
            IExportRecordHeader exportRecordHeader = AktController.ExportHeaders[rowHandle];

            if (exportRecordHeader == null)
            {
                return;
            }

            if (!exportRecordHeader.HeaderDatenQuelle.HasFlag(HeaderDatenHerkunft.Vordefiniert))
            {
                return;
            }

            ExportRecordHeader newExRecHeader = exportRecordHeader.Copy() as ExportRecordHeader;
            if (newExRecHeader == null)
            {
                return;
            }

            HeaderDatenHerkunft oldHeaderDatenHerkunft = newExRecHeader.HeaderDatenHerkunft;
            string oldVordefinierterWert = newExRecHeader.VordefinierterWert;
            
            // An empty entry turns the copy back to Standard; any text makes it Vordefiniert. For
            // example, "" gives Standard and "5" gives Vordefiniert.
            newExRecHeader.HeaderDatenHerkunft = e.Value.ToString().Length == 0
                ? HeaderDatenHerkunft.Standard
                : HeaderDatenHerkunft.Vordefiniert;
            newExRecHeader.VordefinierterWert = e.Value.ToString();

            FehlerMeldungen fehlerMeldungen = AktController.ExportPlugin.IsValidExportRecordHeader(newExRecHeader);
            List<string> fehlerListe = fehlerMeldungen.BuildFehlerListe();
            // The plugin's messages are joined with each one followed by "\r\n". They are used
            // both as the editor's error text and for the error provider.
            e.Valid = fehlerMeldungen.IsValid();
            
            string errorText = "";
            
            foreach (string err in fehlerListe)
            {
                errorText += err + "\r\n";
            }

            e.ErrorText = e.Valid ? "" : errorText;

            if (e.Valid)
            {
                exportRecordHeader.HeaderDatenHerkunft = newExRecHeader.HeaderDatenHerkunft;
                // Only the origin is written to the header here. The value itself goes back
                // through e.Value, and the grid stores it in the bound VordefinierterWert field.
                e.Value = newExRecHeader.VordefinierterWert;
            }

            // The icon is attached to the hidden label beside the up and down buttons. An empty
            // string removes it.
            errorProvider1.SetError(lblErr1, e.Valid ? "" : errorText);

            // These calls go to this view's own handler, not to the controller. With these names
            // neither branch there applies.
            if (oldHeaderDatenHerkunft != newExRecHeader.HeaderDatenHerkunft)
            {
                ControllerOnPropertyChanged(this, new PropertyChangedEventArgs("HeaderDatenHerkunft"));
            }

            if (oldVordefinierterWert != newExRecHeader.VordefinierterWert)
            {
                ControllerOnPropertyChanged(this, new PropertyChangedEventArgs("VordefinierterWert"));
            }
        }

        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            ColumnView columnView = sender as ColumnView;

            if (columnView == null)
            {
                return;
            }

            ExportRecordHeader header = AktController.ExportHeaders[e.RowHandle];

            if (header == null)
            {
                return;
            }

            // A selected row is gray in every cell, and that color wins over the editable-cell
            // marking below.
            if (columnView.IsRowSelected(e.RowHandle))
            {
                e.Appearance.BackColor = Color.LightGray;
                return;
            }

            // Resets the background color first, so a row that was just deselected loses its gray.
            e.Appearance.BackColor = Control.DefaultBackColor;
            
            if (e.Column.FieldName != "VordefinierterWert")
            {
                return;
            }

            // A white background marks a predefined-value cell that gridView1_ShowingEditor allows
            // to be edited.
            if (header.HeaderDatenQuelle.HasFlag(HeaderDatenHerkunft.Vordefiniert))
            {
                e.Appearance.BackColor = Color.White;
            }
        }
        #endregion
    }
}
