/*
 * Builds the column-mapping wizard page, where a SelectColumnsController drives a
 * SelectColumnsView. Refresh loads the current export plugin, the current import system's convert
 * context and the import file into the controller, then lets the plugin check each export header.
 * Validate then reports the controller's validity and error message.
 */
using AkteImporter.Data;
using AkteImporter.UI.Base;

namespace AkteImporter.UI.Pages.SelectColumnsUI
{
    [PageInfo(pageIndex: 3, caption: "Spalten zuordnen", Description = "Hier ordnen Sie die Felder den Spalten zu")]
    public class SelectColumnsPage : AppPage
    {
        public SelectColumnsPage(AkteImporterDB api) : base(api)
        {
            Controller = new SelectColumnsController(null, null);
            SelectColumnsController controller = Controller as SelectColumnsController;
            controller.Importer = api.ImportFile;
            controller.PropertyChanged += OnPropertyChanged;
            View = new SelectColumnsView(controller);
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        public override void Refresh()
        {
            // Werte aus der Datenbank holen
            SelectColumnsController controller = Controller as SelectColumnsController;
            if (controller == null) { return; }

            // These values are set again on every refresh, so the page follows whichever import
            // system is current. The header checks run only when both the plugin and the model are
            // present.
            controller.ExportPlugin = Api.CurrentExportPlugin;
            controller.Model = Api.CurrentImportSystem?.ConvertContext;
            controller.Importer = Api.ImportFile;
            if (controller.ExportPlugin == null) { return; }
            if (controller.Model == null) { return; }

            foreach (var item in controller.Model.ExportHeaders) {
                controller.ExportPlugin?.CheckExportHeader(item);
            }

        }
        public override bool Validate()
        {
            SelectColumnsController controller = this.Controller as SelectColumnsController;
            if (controller == null) { return false; }
            // A missing export plugin fails validation before the base checks run, with a message
            // that not all required columns were assigned.
            if (controller.ExportPlugin == null) {
                this.Controller.ErrorMessage = "Es wurden nicht alle benötigten Spalten zugeordnet !\r\n";
                return false; }

            if (!base.Validate()) { return false; }
            bool isValid = controller.IsValid;
            Controller.ErrorMessage = controller.ErrorMessage;
            return isValid;
        }
    }
}
