/*
 * Shows a Yes/No/Cancel question asking whether to save changes to the import system.
 */
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace AkteImporter.Helpers
{
    public static class MessageBoxHelpers
    {
        #region Dialogs
        public static DialogResult ImportSystemNotSavedMessage()
        {
            // Each call creates its own look-and-feel with a fixed skin, so the default skin of
            // the application is not used here.
            return XtraMessageBox.Show(
                    new UserLookAndFeel(new object()) { SkinName = "Visual Studio 2013 Light", UseDefaultLookAndFeel = false },
                    "Möchten Sie die am ImportSystem vorgenommenen Änderungen speichern ?",
                    "AkteImporter",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation
                    );
        }
        #endregion
    }
}
