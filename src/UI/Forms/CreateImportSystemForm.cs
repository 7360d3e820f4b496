/*
 * Collects a name, an export plugin and a description for a new import system in a modal dialog.
 * The constructor copies the plugin list once and fills the drop-down in that order, so a combo
 * index maps straight to an entry of _exportPlugins. Input_Changed runs on edits to both the name
 * and the combo box and keeps OK disabled until both are set. The caller reads the three
 * properties after the dialog returns.
 */
using AkteImporter.Plugins.Base;
using DevExpress.XtraEditors;
using Sbs.Rewe.Sys.Common.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AkteImporter.UI.Forms
{
  /// <summary>
  /// Asks for the name, export plugin and description of a new import system. The drop-down shows
  /// the plugins' PluginTitle in the order given.
  /// </summary>
  public class CreateImportSystemForm : XtraForm
  {
    /// <summary>
    /// Indexes match the combo box items one to one, which SelectedExportFormat relies on to turn
    /// the selected index back into a plugin.
    /// </summary>
    private readonly List<PluginInfoAttribute> _exportPlugins;

    public string ImportSystemName
    {
      get { return txtName.Text; }
    }

    /// <summary>
    /// Null while no plugin is chosen.
    /// </summary>
    public PluginInfoAttribute SelectedExportFormat
    {
      // With plugins A and B and the second item chosen, SelectedIndex is 1 and B is returned.
      // Before any choice the index is -1, giving null.
      get { return cboExportPlugin.SelectedIndex < 0 ? null : _exportPlugins[cboExportPlugin.SelectedIndex]; }
    }

    public string ImportSystemDescription
    {
      get { return memDescription.Text; }
    }

    public CreateImportSystemForm(IEnumerable<PluginInfoAttribute> exportPlugins)
    {
      InitializeComponent();
      this.Icon = ResourceManager.GetIcon(ImageConst.CultureInfoDataDelete, IconSize.Size16x16);
      // ToList enumerates the source once, so a lazy sequence is not run again when an index is
      // later resolved.
      _exportPlugins = exportPlugins.ToList();
      foreach (PluginInfoAttribute plugin in _exportPlugins)
      {
        this.cboExportPlugin.Properties.Items.Add(plugin.PluginTitle);
      }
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

    /// <summary>
    /// OK is enabled only while a name is entered and a plugin is chosen.
    /// </summary>
    private void Input_Changed(object sender, EventArgs e)
    {
      // A name made only of spaces counts as entered, because IsNullOrEmpty does not trim. OK
      // starts disabled, so it stays off until one of the wired events fires.
      this.btnOk.Enabled = !string.IsNullOrEmpty(this.txtName.Text) && this.cboExportPlugin.SelectedIndex >= 0;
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
      btnCancel = new DevExpress.XtraEditors.SimpleButton();
      btnOk = new DevExpress.XtraEditors.SimpleButton();
      pnlClient = new System.Windows.Forms.Panel();
      lblName = new DevExpress.XtraEditors.LabelControl();
      txtName = new DevExpress.XtraEditors.TextEdit();
      lblExportPlugin = new DevExpress.XtraEditors.LabelControl();
      cboExportPlugin = new DevExpress.XtraEditors.ComboBoxEdit();
      lblDescription = new DevExpress.XtraEditors.LabelControl();
      memDescription = new DevExpress.XtraEditors.MemoEdit();
      tlpMain.SuspendLayout();
      flpButtons.SuspendLayout();
      pnlClient.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.txtName.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.cboExportPlugin.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.memDescription.Properties).BeginInit();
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
      this.tlpMain.Size = new System.Drawing.Size(384, 261);
      this.tlpMain.TabIndex = 0;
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
      this.btnOk.Enabled = false;
      this.btnOk.Location = new System.Drawing.Point(219, 3);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 0;
      this.btnOk.Text = "OK";
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // pnlClient
      // 
      this.pnlClient.Controls.Add(this.lblName);
      this.pnlClient.Controls.Add(this.txtName);
      this.pnlClient.Controls.Add(this.lblExportPlugin);
      this.pnlClient.Controls.Add(this.cboExportPlugin);
      this.pnlClient.Controls.Add(this.lblDescription);
      this.pnlClient.Controls.Add(this.memDescription);
      this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlClient.Location = new System.Drawing.Point(3, 3);
      this.pnlClient.Name = "pnlClient";
      this.pnlClient.Size = new System.Drawing.Size(378, 220);
      this.pnlClient.TabIndex = 0;
      // 
      // lblName
      // 
      this.lblName.Location = new System.Drawing.Point(9, 9);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(120, 13);
      this.lblName.TabIndex = 0;
      this.lblName.Text = "Name des Importsystems:";
      // 
      // txtName
      // 
      this.txtName.Location = new System.Drawing.Point(9, 28);
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(360, 20);
      this.txtName.TabIndex = 1;
      this.txtName.EditValueChanged += new System.EventHandler(this.Input_Changed);
      // 
      // lblExportPlugin
      // 
      this.lblExportPlugin.Location = new System.Drawing.Point(9, 57);
      this.lblExportPlugin.Name = "lblExportPlugin";
      this.lblExportPlugin.Size = new System.Drawing.Size(70, 13);
      this.lblExportPlugin.TabIndex = 2;
      this.lblExportPlugin.Text = "Exportformat:";
      // 
      // cboExportPlugin
      // 
      this.cboExportPlugin.Location = new System.Drawing.Point(9, 76);
      this.cboExportPlugin.Name = "cboExportPlugin";
      this.cboExportPlugin.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.cboExportPlugin.Size = new System.Drawing.Size(360, 20);
      this.cboExportPlugin.TabIndex = 3;
      this.cboExportPlugin.SelectedIndexChanged += new System.EventHandler(this.Input_Changed);
      // 
      // lblDescription
      // 
      this.lblDescription.Location = new System.Drawing.Point(9, 105);
      this.lblDescription.Name = "lblDescription";
      this.lblDescription.Size = new System.Drawing.Size(66, 13);
      this.lblDescription.TabIndex = 4;
      this.lblDescription.Text = "Beschreibung:";
      // 
      // memDescription
      // 
      this.memDescription.Location = new System.Drawing.Point(9, 124);
      this.memDescription.Name = "memDescription";
      this.memDescription.Size = new System.Drawing.Size(360, 88);
      this.memDescription.TabIndex = 5;
      // 
      // CreateImportSystemForm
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
      this.Name = "CreateImportSystemForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Neues Importsystem anlegen";
      tlpMain.ResumeLayout(false);
      flpButtons.ResumeLayout(false);
      pnlClient.ResumeLayout(false);
      pnlClient.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)this.txtName.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.cboExportPlugin.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.memDescription.Properties).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private IContainer components;
    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private System.Windows.Forms.FlowLayoutPanel flpButtons;
    private SimpleButton btnOk;
    private SimpleButton btnCancel;
    private System.Windows.Forms.Panel pnlClient;
    private LabelControl lblName;
    private TextEdit txtName;
    private LabelControl lblExportPlugin;
    private ComboBoxEdit cboExportPlugin;
    private LabelControl lblDescription;
    private MemoEdit memDescription;
  }
}
