using System;
using System.Collections.Generic;

namespace AkteImporter.UI.Forms
{
  /// <summary>
  /// Asks for a new name for an imported import system whose name is already taken. OK stays
  /// disabled while the new name is one of the existing names.
  /// </summary>
  public class RenameImportedImportSystemDialog : RenameImportSystemForm
  {
    private readonly List<string> _existingNames;

    public string ImportSystemNewName
    {
      get { return NewName; }
    }

    public RenameImportedImportSystemDialog(List<string> existingNames)
      : base("")
    {
      _existingNames = existingNames;
      this.Text = "Importiertes Importsystem umbenennen";
      this.lblNewName.Text = "Der Name ist bereits vergeben. Neuer Name des Importsystems:";
      this.lblNewName.Size = new System.Drawing.Size(330, 13);
      this.txtNewName.EditValueChanged += txtNewName_EditValueChanged;
    }

    /// <summary>
    /// Shows the taken name and puts it into the new-name box as a starting point.
    /// </summary>
    public void SetOldName(string oldName)
    {
      this.txtOldName.Text = oldName;
      this.txtNewName.Text = oldName;
    }

    private void txtNewName_EditValueChanged(object sender, EventArgs e)
    {
      this.btnOk.Enabled = !_existingNames.Contains(this.txtNewName.Text);
    }
  }
}
