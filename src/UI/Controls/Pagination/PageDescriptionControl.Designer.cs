namespace AkteImporter.UI.Controls.Pagination
{
    partial class PageDescriptionControl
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
            this.grpDescription = new DevExpress.XtraEditors.GroupControl();
            this.txtPageDescription = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDescription)).BeginInit();
            this.grpDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDescription
            // 
            this.grpDescription.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.grpDescription.Appearance.Options.UseBackColor = true;
            this.grpDescription.AppearanceCaption.ForeColor = System.Drawing.Color.Teal;
            this.grpDescription.AppearanceCaption.Options.UseForeColor = true;
            this.grpDescription.Controls.Add(this.txtPageDescription);
            this.grpDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDescription.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.grpDescription.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpDescription.Location = new System.Drawing.Point(0, 0);
            this.grpDescription.Name = "grpDescription";
            this.grpDescription.Size = new System.Drawing.Size(199, 171);
            this.grpDescription.TabIndex = 2;
            this.grpDescription.Text = "Beschreibung";
            // 
            // txtPageDescription
            // 
            this.txtPageDescription.Dock = System.Windows.Forms.DockStyle.Fill;            
            this.txtPageDescription.Enabled = false;
            this.txtPageDescription.Location = new System.Drawing.Point(2, 21);
            this.txtPageDescription.Name = "txtPageDescription";
            this.txtPageDescription.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.txtPageDescription.Properties.Appearance.Options.UseBackColor = true;
            this.txtPageDescription.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.txtPageDescription.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPageDescription.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtPageDescription.Properties.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.txtPageDescription.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.txtPageDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtPageDescription.Size = new System.Drawing.Size(195, 148);            
            this.txtPageDescription.TabIndex = 0;
            // 
            // PageDescriptionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.Controls.Add(this.grpDescription);
            this.Name = "PageDescriptionControl";
            this.Size = new System.Drawing.Size(199, 171);
            ((System.ComponentModel.ISupportInitialize)(this.grpDescription)).EndInit();
            this.grpDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPageDescription.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grpDescription;
        private DevExpress.XtraEditors.MemoEdit txtPageDescription;
    }
}
