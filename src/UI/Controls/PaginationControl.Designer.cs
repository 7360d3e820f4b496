namespace AkteImporter.UI.Controls
{
    partial class PaginationControl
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
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.flpSideMenu = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlPageViewHost = new DevExpress.XtraEditors.PanelControl();
            this.tlpLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPageViewHost)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpLayout
            // 
            this.tlpLayout.ColumnCount = 2;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Controls.Add(this.pnlPageViewHost, 1, 0);
            this.tlpLayout.Controls.Add(this.flpSideMenu, 0, 1);
            this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 2;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 95F));
            this.tlpLayout.Size = new System.Drawing.Size(685, 457);
            this.tlpLayout.TabIndex = 0;
            // 
            // flpSideMenu
            // 
            this.flpSideMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpSideMenu.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpSideMenu.Location = new System.Drawing.Point(3, 25);
            this.flpSideMenu.Name = "flpSideMenu";
            this.flpSideMenu.Size = new System.Drawing.Size(194, 429);
            this.flpSideMenu.TabIndex = 1;
            // 
            // pnlPageViewHost
            // 
            this.pnlPageViewHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPageViewHost.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.pnlPageViewHost.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlPageViewHost.Location = new System.Drawing.Point(203, 3);
            this.pnlPageViewHost.Name = "pnlPageViewHost";
            this.tlpLayout.SetRowSpan(this.pnlPageViewHost, 2);
            this.pnlPageViewHost.Size = new System.Drawing.Size(479, 451);
            this.pnlPageViewHost.TabIndex = 0;            
            // 
            // PaginationControl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpLayout);            
            this.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "PaginationControl";
            this.Size = new System.Drawing.Size(685, 457);
            this.tlpLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlPageViewHost)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpLayout;
        private DevExpress.XtraEditors.PanelControl pnlPageViewHost;
        private System.Windows.Forms.FlowLayoutPanel flpSideMenu;
    }
}
