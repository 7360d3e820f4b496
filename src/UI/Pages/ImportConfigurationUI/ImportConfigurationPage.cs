/*
 * Page one of the wizard, for picking the source file and the import system. It builds its
 * controller on the shared AkteImporterDB and gives that controller to the view.
 */
using AkteImporter.Data;
using AkteImporter.UI.Base;

namespace AkteImporter.UI.Pages.ImportConfigurationUI {
	[PageInfo(1, "Importquelle und Importsystem", Description = "Wählen Sie eine Quelldatei und ein Importsystem aus, mit dem Sie die Daten konvertieren bzw. importieren wollen.")]
	public class ImportConfigurationPage : AppPage {

		public ImportConfigurationPage(AkteImporterDB api) : base(api) { 
			Controller = new ImportConfigurationController(api);
			View = new ImportConfigurationView(Controller as ImportConfigurationController); 
		}
		/// <summary>
		/// Refresh is empty; the controller reads its state from AkteImporterDB on demand.
		/// </summary>
		public override void Refresh() { 
			
		}

	}
}
