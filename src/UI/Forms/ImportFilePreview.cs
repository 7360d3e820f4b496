/*
 * Opens a fixed-size window that lists the lines of one file, titled with its file name. Closing
 * the window is the only action it offers.
 */
using DevExpress.XtraEditors;
using Sbs.Rewe.Sys.Common.Resources;
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AkteImporter.UI.Forms
{
  /// <summary>
  /// Shows the lines of a source file unchanged and read-only. The file is read with
  /// Encoding.Default, as the import reads it.
  /// </summary>
  public class ImportFilePreview : XtraForm
  {
    public ImportFilePreview(string path)
    {
      InitializeComponent();
      this.Icon = ResourceManager.GetIcon(ImageConst.CultureInfoDataDelete, IconSize.Size16x16);
      this.Text = "Vorschau: " + Path.GetFileName(path);
      // The whole file is loaded here, so a missing or unreadable path throws from ReadAllLines
      // before the form can be shown.
      this.memContent.Lines = File.ReadAllLines(path, Encoding.Default);
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      // The result is Cancel, the same as pressing Escape through CancelButton, since the preview
      // has nothing to accept.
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
      btnClose = new DevExpress.XtraEditors.SimpleButton();
      memContent = new DevExpress.XtraEditors.MemoEdit();
      tlpMain.SuspendLayout();
      flpButtons.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.memContent.Properties).BeginInit();
      this.SuspendLayout();
      // 
      // tlpMain
      // 
      this.tlpMain.ColumnCount = 1;
      this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpMain.Controls.Add(this.memContent, 0, 0);
      this.tlpMain.Controls.Add(this.flpButtons, 0, 1);
      this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpMain.Location = new System.Drawing.Point(0, 0);
      this.tlpMain.Name = "tlpMain";
      this.tlpMain.RowCount = 2;
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
      this.tlpMain.Size = new System.Drawing.Size(784, 461);
      this.tlpMain.TabIndex = 0;
      // 
      // flpButtons
      // 
      this.flpButtons.Controls.Add(this.btnClose);
      this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.flpButtons.Location = new System.Drawing.Point(3, 429);
      this.flpButtons.Name = "flpButtons";
      this.flpButtons.Size = new System.Drawing.Size(778, 29);
      this.flpButtons.TabIndex = 1;
      // 
      // btnClose
      // 
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Location = new System.Drawing.Point(700, 3);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 0;
      this.btnClose.Text = "Schließen";
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // memContent
      // 
      this.memContent.Dock = System.Windows.Forms.DockStyle.Fill;
      this.memContent.Location = new System.Drawing.Point(3, 3);
      this.memContent.Name = "memContent";
      this.memContent.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.memContent.ReadOnly = true;
      this.memContent.Size = new System.Drawing.Size(778, 420);
      this.memContent.TabIndex = 0;
      this.memContent.WordWrap = false;
      // 
      // ImportFilePreview
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnClose;
      this.ClientSize = new System.Drawing.Size(784, 461);
      this.Controls.Add(this.tlpMain);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.LookAndFeel.SkinName = "Visual Studio 2013 Light";
      this.LookAndFeel.UseDefaultLookAndFeel = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ImportFilePreview";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Vorschau";
      tlpMain.ResumeLayout(false);
      flpButtons.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)this.memContent.Properties).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private IContainer components;
    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private System.Windows.Forms.FlowLayoutPanel flpButtons;
    private SimpleButton btnClose;
    private MemoEdit memContent;
  }
}
