/*
 * Page four of the wizard, for configuring the columns. Its view and controller are built once in
 * the constructor, and each Refresh passes the current import system's export headers to that
 * controller.
 */
using AkteImporter.Data;
using AkteImporter.UI.Base;
using AkteImporter.Views;

namespace AkteImporter.UI.Pages.CustomizeColumnHeaderUI {
	[PageInfo(4, "Spalten anpassen", Description = "Hier können Sie die Spalten zum Abschluss genauer konfigurieren")]
	public class CustomizeColumnHeaderPage : AppPage {
		public CustomizeColumnHeaderPage(AkteImporterDB api) : base(api) {
			this.Controller = new CustomizeColumnHeaderController(null);
			this.View = new CustomizeColumnHeaderView(this.Controller as CustomizeColumnHeaderController); 
		}
		public override void Refresh() { 
			var ctlr = this.Controller as CustomizeColumnHeaderController;
			// With no import system loaded, the headers are set to null so the controller does not
			// keep those of an earlier system.
			if (Api.CurrentImportSystem != null) {
				ctlr.ExportRecordHeaders = Api.CurrentImportSystem.ConvertContext.ExportHeaders;
			} else {
				ctlr.ExportRecordHeaders = null;
			}

		}
	}
}
