namespace AkteImporter.UI.Pages.ImportConfigurationUI
{
    partial class ImportConfigurationView : UI.Base.View
    {
        bool _startDrag = false;
        System.Drawing.Point _draggingStartPoint;
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportConfigurationView));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.grpSelectFile = new DevExpress.XtraEditors.GroupControl();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.txtFileName = new DevExpress.XtraEditors.TextEdit();
            this.lblFileName = new DevExpress.XtraEditors.LabelControl();
            this.lblSourceDirectory = new DevExpress.XtraEditors.LabelControl();
            this.txtSourceDirectory = new DevExpress.XtraEditors.TextEdit();
            this.grpSelectImportSystem = new DevExpress.XtraEditors.GroupControl();
            this.txtDescription = new DevExpress.XtraEditors.MemoEdit();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.ddbtnManageImportSystems = new DevExpress.XtraEditors.DropDownButton();
            this.treeListImportSystems = new DevExpress.XtraTreeList.TreeList();
            this.tlcFormatName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectFile)).BeginInit();
            this.grpSelectFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSourceDirectory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectImportSystem)).BeginInit();
            this.grpSelectImportSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListImportSystems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.grpSelectFile, 0, 0);
            this.tlpMain.Controls.Add(this.grpSelectImportSystem, 0, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Size = new System.Drawing.Size(541, 339);
            this.tlpMain.TabIndex = 0;
            // 
            // grpSelectFile
            // 
            this.grpSelectFile.AppearanceCaption.ForeColor = System.Drawing.Color.Teal;
            this.grpSelectFile.AppearanceCaption.Options.UseForeColor = true;
            this.grpSelectFile.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.grpSelectFile, 2);
            this.grpSelectFile.Controls.Add(this.btnPreview);
            this.grpSelectFile.Controls.Add(this.btnSearch);
            this.grpSelectFile.Controls.Add(this.txtFileName);
            this.grpSelectFile.Controls.Add(this.lblFileName);
            this.grpSelectFile.Controls.Add(this.lblSourceDirectory);
            this.grpSelectFile.Controls.Add(this.txtSourceDirectory);
            this.grpSelectFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSelectFile.Location = new System.Drawing.Point(3, 3);
            this.grpSelectFile.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.grpSelectFile.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpSelectFile.Name = "grpSelectFile";
            this.grpSelectFile.Size = new System.Drawing.Size(535, 163);
            this.grpSelectFile.TabIndex = 0;
            this.grpSelectFile.Text = "Importquelle";
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreview.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnPreview.ImageOptions.Image")));
            this.btnPreview.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.BeforeText;
            this.btnPreview.Location = new System.Drawing.Point(486, 94);
            this.btnPreview.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.btnPreview.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(38, 23);
            this.btnPreview.TabIndex = 5;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.ImageOptions.Image")));
            this.btnSearch.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.BeforeText;
            this.btnSearch.Location = new System.Drawing.Point(486, 47);
            this.btnSearch.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.btnSearch.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(38, 23);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtFileName
            // 
            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileName.Location = new System.Drawing.Point(17, 96);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.txtFileName.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.txtFileName.Size = new System.Drawing.Size(463, 20);
            this.txtFileName.TabIndex = 3;
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(17, 77);
            this.lblFileName.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.lblFileName.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(55, 13);
            this.lblFileName.TabIndex = 2;
            this.lblFileName.Text = "Dateiname:";
            // 
            // lblSourceDirectory
            // 
            this.lblSourceDirectory.Location = new System.Drawing.Point(17, 30);
            this.lblSourceDirectory.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.lblSourceDirectory.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblSourceDirectory.Name = "lblSourceDirectory";
            this.lblSourceDirectory.Size = new System.Drawing.Size(81, 13);
            this.lblSourceDirectory.TabIndex = 1;
            this.lblSourceDirectory.Text = "Quellverzeichnis:";
            // 
            // txtSourceDirectory
            // 
            this.txtSourceDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSourceDirectory.Location = new System.Drawing.Point(17, 49);
            this.txtSourceDirectory.Name = "txtSourceDirectory";
            this.txtSourceDirectory.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.txtSourceDirectory.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.txtSourceDirectory.Size = new System.Drawing.Size(463, 20);
            this.txtSourceDirectory.TabIndex = 0;
            // 
            // grpSelectImportSystem
            // 
            this.grpSelectImportSystem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSelectImportSystem.AppearanceCaption.ForeColor = System.Drawing.Color.Teal;
            this.grpSelectImportSystem.AppearanceCaption.Options.UseForeColor = true;
            this.grpSelectImportSystem.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.grpSelectImportSystem, 2);
            this.grpSelectImportSystem.Controls.Add(this.txtDescription);
            this.grpSelectImportSystem.Controls.Add(this.lblDescription);
            this.grpSelectImportSystem.Controls.Add(this.ddbtnManageImportSystems);
            this.grpSelectImportSystem.Controls.Add(this.treeListImportSystems);
            this.grpSelectImportSystem.Location = new System.Drawing.Point(3, 172);
            this.grpSelectImportSystem.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.grpSelectImportSystem.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpSelectImportSystem.Name = "grpSelectImportSystem";
            this.grpSelectImportSystem.Size = new System.Drawing.Size(535, 164);
            this.grpSelectImportSystem.TabIndex = 1;
            this.grpSelectImportSystem.Text = "Auswahl Importsystem";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(315, 73);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.txtDescription.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.txtDescription.Size = new System.Drawing.Size(209, 79);
            this.txtDescription.TabIndex = 3;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.Location = new System.Drawing.Point(315, 54);
            this.lblDescription.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.lblDescription.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(68, 13);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Beschreibung:";
            // 
            // ddbtnManageImportSystems
            // 
            this.ddbtnManageImportSystems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ddbtnManageImportSystems.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.ddbtnManageImportSystems.Location = new System.Drawing.Point(315, 25);
            this.ddbtnManageImportSystems.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.ddbtnManageImportSystems.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ddbtnManageImportSystems.Name = "ddbtnManageImportSystems";
            this.ddbtnManageImportSystems.Size = new System.Drawing.Size(198, 23);
            this.ddbtnManageImportSystems.TabIndex = 1;
            this.ddbtnManageImportSystems.Text = "Verwaltung Importsystem";
            // 
            // treeListImportSystems
            // 
            this.treeListImportSystems.AllowDrop = true;
            this.treeListImportSystems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeListImportSystems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcFormatName});
            this.treeListImportSystems.Location = new System.Drawing.Point(17, 24);
            this.treeListImportSystems.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.treeListImportSystems.LookAndFeel.UseDefaultLookAndFeel = false;
            this.treeListImportSystems.Name = "treeListImportSystems";
            this.treeListImportSystems.OptionsBehavior.AutoPopulateColumns = false;
            this.treeListImportSystems.OptionsBehavior.Editable = false;
            this.treeListImportSystems.OptionsFind.ShowClearButton = false;
            this.treeListImportSystems.OptionsFind.ShowCloseButton = false;
            this.treeListImportSystems.OptionsFind.ShowFindButton = false;
            this.treeListImportSystems.OptionsLayout.AddNewColumns = false;
            this.treeListImportSystems.OptionsMenu.EnableColumnMenu = false;
            this.treeListImportSystems.OptionsMenu.EnableFooterMenu = false;
            this.treeListImportSystems.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeListImportSystems.OptionsView.BestFitNodes = DevExpress.XtraTreeList.TreeListBestFitNodes.SkipThis;
            this.treeListImportSystems.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeListImportSystems.OptionsView.ShowColumns = false;
            this.treeListImportSystems.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.treeListImportSystems.OptionsView.ShowHorzLines = false;
            this.treeListImportSystems.OptionsView.ShowIndicator = false;
            this.treeListImportSystems.OptionsView.ShowVertLines = false;
            this.treeListImportSystems.OptionsView.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.None;
            this.treeListImportSystems.Size = new System.Drawing.Size(292, 128);
            this.treeListImportSystems.TabIndex = 0;
            this.treeListImportSystems.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListImportSystems_FocusedNodeChanged);
            this.treeListImportSystems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeListImportSystems_MouseDown);
            this.treeListImportSystems.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeListImportSystems_MouseMove);
            this.treeListImportSystems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeListImportSystems_MouseUp);
            // 
            // tlcFormatName
            // 
            this.tlcFormatName.Caption = "ImportSystem";
            this.tlcFormatName.FieldName = "tlcFormatName";
            this.tlcFormatName.MinWidth = 200;
            this.tlcFormatName.Name = "tlcFormatName";
            this.tlcFormatName.OptionsColumn.AllowEdit = false;
            this.tlcFormatName.OptionsColumn.AllowFocus = false;
            this.tlcFormatName.OptionsColumn.AllowMove = false;
            this.tlcFormatName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcFormatName.OptionsColumn.AllowSize = false;
            this.tlcFormatName.OptionsColumn.AllowSort = false;
            this.tlcFormatName.OptionsColumn.FixedWidth = true;
            this.tlcFormatName.OptionsColumn.ShowInCustomizationForm = false;
            this.tlcFormatName.OptionsColumn.ShowInExpressionEditor = false;
            this.tlcFormatName.Visible = true;
            this.tlcFormatName.VisibleIndex = 0;
            this.tlcFormatName.Width = 330;
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkRate = 0;
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            this.fileSystemWatcher1.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Changed);
            // 
            // ImportConfigurationView
            // 
            this.AllowDrop = true;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.errorProvider1.SetIconAlignment(this, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "ImportConfigurationView";
            this.Size = new System.Drawing.Size(541, 339);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ImportConfigurationView_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ImportConfigurationView_DragEnter);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectFile)).EndInit();
            this.grpSelectFile.ResumeLayout(false);
            this.grpSelectFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSourceDirectory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectImportSystem)).EndInit();
            this.grpSelectImportSystem.ResumeLayout(false);
            this.grpSelectImportSystem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListImportSystems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private DevExpress.XtraEditors.GroupControl grpSelectFile;
        private DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.TextEdit txtFileName;
        private DevExpress.XtraEditors.LabelControl lblFileName;
        private DevExpress.XtraEditors.LabelControl lblSourceDirectory;
        private DevExpress.XtraEditors.TextEdit txtSourceDirectory;
        private DevExpress.XtraEditors.GroupControl grpSelectImportSystem;
        private DevExpress.XtraTreeList.TreeList treeListImportSystems;
        private DevExpress.XtraEditors.MemoEdit txtDescription;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private DevExpress.XtraEditors.DropDownButton ddbtnManageImportSystems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcFormatName;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
    }
}
