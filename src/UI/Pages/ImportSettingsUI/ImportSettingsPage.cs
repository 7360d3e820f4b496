/*
 * Hosts the import settings page: a controller holds the settings model, a view is bound to that
 * controller, and the page re-renders the shared data preview whenever a setting that shapes the
 * parsed file changes. Refresh swaps in the current import system's settings or clears them.
 */
using AkteImporter.Data;
using System.ComponentModel;
using AkteImporter.UI.Base;

namespace AkteImporter.UI.Pages.ImportSettingsUI
{
    [PageInfo(2, "Importeinstellungen", Description = "Konfigurieren Sie Ihre Importdatei. Über die Dateivorschau wird das Ergebnis Ihrer Einstellung angezeigt.")]
    public class ImportSettingsPage : AppPage
    {
        public ImportSettingsPage(AkteImporterDB api) : base(api)
        {
            // The controller starts without a model; one is only assigned when Refresh runs.
            Controller = new ImportSettingsController(null);
            View = new ImportSettingsView(Controller as ImportSettingsController);
            Controller.PropertyChanged += Controller_PropertyChanged;
        }

        private void Controller_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these six settings affect how the file is read, so only they refresh the
            // preview; other property changes are ignored.
            switch (e.PropertyName)
            {
                case nameof(ImportSettingsController.Separator):
                case nameof(ImportSettingsController.HasSeparator):
                case nameof(ImportSettingsController.HasColumnHeader):
                case nameof(ImportSettingsController.ReadFrom):
                case nameof(ImportSettingsController.ReadCount):
                case nameof(ImportSettingsController.ColumnLengths):
                    Api.DataPreview.Refresh();
                    break;
            };
        }

        public override void Refresh()
        {
            ImportSettingsController controller = Controller as ImportSettingsController;
            // With no import system info available, the model is cleared so the controller shows
            // no stale settings.
            if (Api.ImportSystemInfo != null)
            {
                controller.Model = Api.CurrentImportSystem.ImportSettings;
            }
            else
            {
                controller.Model = null;
            }
        }
    }
}
