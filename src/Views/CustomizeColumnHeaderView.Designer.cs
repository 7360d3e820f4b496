namespace AkteImporter.Views
{
	partial class CustomizeColumnHeaderView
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			this.grpChoosedColumns = new DevExpress.XtraEditors.GroupControl();
			this.grdSelectedColumns = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.grdCName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.grdCType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.grdCLength = new DevExpress.XtraGrid.Columns.GridColumn();
			this.grdCDefinition = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			((System.ComponentModel.ISupportInitialize)(this.grpChoosedColumns)).BeginInit();
			this.grpChoosedColumns.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdSelectedColumns)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// grpChoosedColumns
			// 
			this.grpChoosedColumns.AppearanceCaption.ForeColor = System.Drawing.Color.Teal;
			this.grpChoosedColumns.AppearanceCaption.Options.UseForeColor = true;
			this.grpChoosedColumns.Controls.Add(this.grdSelectedColumns);
			this.grpChoosedColumns.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpChoosedColumns.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.grpChoosedColumns.LookAndFeel.UseDefaultLookAndFeel = false;
			this.grpChoosedColumns.Location = new System.Drawing.Point(0, 0);
			this.grpChoosedColumns.Name = "grpChoosedColumns";
			this.grpChoosedColumns.Size = new System.Drawing.Size(625, 282);
			this.grpChoosedColumns.TabIndex = 0;
			this.grpChoosedColumns.Text = "Spalten anpassen";
			// 
			// grdSelectedColumns
			// 
			this.grdSelectedColumns.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdSelectedColumns.Location = new System.Drawing.Point(2, 21);
			this.grdSelectedColumns.LookAndFeel.SkinName = "Visual Studio 2013 Light";
			this.grdSelectedColumns.LookAndFeel.UseDefaultLookAndFeel = false;
			this.grdSelectedColumns.MainView = this.gridView1;
			this.grdSelectedColumns.Name = "grdSelectedColumns";
			this.grdSelectedColumns.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
			this.grdSelectedColumns.Size = new System.Drawing.Size(621, 259);
			this.grdSelectedColumns.TabIndex = 0;
			this.grdSelectedColumns.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.ActiveFilterEnabled = false;
			this.gridView1.Appearance.EvenRow.BackColor = System.Drawing.Color.PaleTurquoise;
			this.gridView1.Appearance.EvenRow.Options.UseBackColor = true;
			this.gridView1.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
			this.gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdCName,
            this.grdCType,
            this.grdCLength,
            this.grdCDefinition});
			this.gridView1.GridControl = this.grdSelectedColumns;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gridView1.OptionsFilter.AllowFilterEditor = false;
			this.gridView1.OptionsFilter.AllowFilterIncrementalSearch = false;
			this.gridView1.OptionsFilter.AllowMRUFilterList = false;
			this.gridView1.OptionsFilter.ShowAllTableValuesInCheckedFilterPopup = false;
			this.gridView1.OptionsMenu.EnableColumnMenu = false;
			this.gridView1.OptionsMenu.EnableFooterMenu = false;
			this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView1.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
			this.gridView1.OptionsMenu.ShowAutoFilterRowItem = false;
			this.gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.gridView1.OptionsMenu.ShowSplitItem = false;
			this.gridView1.OptionsView.ShowDetailButtons = false;
			this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowIndicator = false;
			this.gridView1.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView1_RowCellClick);
			this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
			// 
			// grdCName
			// 
			this.grdCName.Caption = "Name";
			this.grdCName.FieldName = "Title";
			this.grdCName.Name = "grdCName";
			this.grdCName.OptionsColumn.AllowEdit = false;
			this.grdCName.OptionsColumn.AllowMove = false;
			this.grdCName.OptionsColumn.AllowSize = false;
			this.grdCName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.grdCName.OptionsColumn.ReadOnly = true;
			this.grdCName.OptionsFilter.AllowAutoFilter = false;
			this.grdCName.OptionsFilter.AllowFilter = false;
			this.grdCName.Visible = true;
			this.grdCName.VisibleIndex = 0;
			this.grdCName.Width = 289;
			// 
			// grdCType
			// 
			this.grdCType.Caption = "Format";
			this.grdCType.FieldName = "QualifiedHeaderFormat";
			this.grdCType.Name = "grdCType";
			this.grdCType.OptionsColumn.AllowEdit = false;
			this.grdCType.OptionsColumn.AllowMove = false;
			this.grdCType.OptionsColumn.AllowShowHide = false;
			this.grdCType.OptionsColumn.AllowSize = false;
			this.grdCType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.grdCType.OptionsColumn.ReadOnly = true;
			this.grdCType.OptionsFilter.AllowAutoFilter = false;
			this.grdCType.OptionsFilter.AllowFilter = false;
			this.grdCType.Visible = true;
			this.grdCType.VisibleIndex = 1;
			this.grdCType.Width = 307;
			// 
			// grdCLength
			// 
			this.grdCLength.Caption = "Länge";
			this.grdCLength.FieldName = "ContentLength";
			this.grdCLength.Name = "grdCLength";
			this.grdCLength.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.grdCLength.OptionsFilter.AllowAutoFilter = false;
			this.grdCLength.OptionsFilter.AllowFilter = false;
			this.grdCLength.Width = 323;
			// 
			// grdCDefinition
			// 
			this.grdCDefinition.ColumnEdit = this.repositoryItemButtonEdit1;
			this.grdCDefinition.Name = "grdCDefinition";
			this.grdCDefinition.OptionsColumn.AllowEdit = false;
			this.grdCDefinition.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.grdCDefinition.Visible = true;
			this.grdCDefinition.VisibleIndex = 2;
			this.grdCDefinition.Width = 23;
			// 
			// repositoryItemButtonEdit1
			// 
			this.repositoryItemButtonEdit1.Appearance.BackColor = System.Drawing.Color.White;
			this.repositoryItemButtonEdit1.Appearance.ForeColor = System.Drawing.Color.White;
			this.repositoryItemButtonEdit1.Appearance.Options.UseBackColor = true;
			this.repositoryItemButtonEdit1.Appearance.Options.UseForeColor = true;
			this.repositoryItemButtonEdit1.AppearanceDisabled.Options.UseBackColor = true;
			this.repositoryItemButtonEdit1.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
			this.repositoryItemButtonEdit1.AppearanceReadOnly.Options.UseBackColor = true;
			this.repositoryItemButtonEdit1.AutoHeight = false;
			serializableAppearanceObject1.ForeColor = System.Drawing.Color.White;
			serializableAppearanceObject1.Options.UseForeColor = true;
			serializableAppearanceObject2.ForeColor = System.Drawing.Color.White;
			serializableAppearanceObject2.Options.UseForeColor = true;
			serializableAppearanceObject3.ForeColor = System.Drawing.Color.White;
			serializableAppearanceObject3.Options.UseForeColor = true;
			serializableAppearanceObject4.ForeColor = System.Drawing.Color.White;
			serializableAppearanceObject4.Options.UseForeColor = true;
			this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "...", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, true)});
			this.repositoryItemButtonEdit1.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.repositoryItemButtonEdit1.DisplayFormat.FormatString = "...";
			this.repositoryItemButtonEdit1.EditFormat.FormatString = "...";
			this.repositoryItemButtonEdit1.Mask.EditMask = "...";
			this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
			this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// CustomizeColumnHeaderView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpChoosedColumns);
			this.Name = "CustomizeColumnHeaderView";
			this.Size = new System.Drawing.Size(625, 282);
			((System.ComponentModel.ISupportInitialize)(this.grpChoosedColumns)).EndInit();
			this.grpChoosedColumns.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdSelectedColumns)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#region Fields

		private DevExpress.XtraEditors.GroupControl grpChoosedColumns;
		private DevExpress.XtraGrid.GridControl grdSelectedColumns;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn grdCName;
		private DevExpress.XtraGrid.Columns.GridColumn grdCType;
		private DevExpress.XtraGrid.Columns.GridColumn grdCLength;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn grdCDefinition;

		#endregion
	}
}
