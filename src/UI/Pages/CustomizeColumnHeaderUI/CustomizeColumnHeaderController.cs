using System.Linq;
using AkteImporter.Data.Types;
using AkteImporter.Helpers;
using AkteImporter.IO.Export;
using AkteImporter.UI.Base;
using AkteImporter.UI.Forms;
using AkteImporter.UI.Forms.Controller;

namespace AkteImporter.UI.Pages.CustomizeColumnHeaderUI {
	/// <summary>
	/// Page 4: the mapped export headers and the dialog for a header's definitions. The page is
	/// valid while every data-defined definition has a valid value.
	/// </summary>
	public class CustomizeColumnHeaderController : Controller {
		private ContentObservableCollection _exportRecordHeaders;

		public ContentObservableCollection ExportRecordHeaders {
			get { return _exportRecordHeaders; }
			set {
				_exportRecordHeaders = value;
				OnPropertyChanged(nameof(ExportRecordHeaders));
			}
		}

		public override bool IsValid {
			get {
				var invalid = ExportRecordHeaders?.Where(h => !h.CheckDataDefinedHeaderDefinitions())
					.Select(h => h.Title + ": " + h.GetInvalidDataDefinedHeaderDefinitions()).ToList();
				ErrorMessage = invalid == null || invalid.Count == 0 ? null
					: "Folgende Definitionen haben keinen gültigen Wert:\r\n" + string.Join("\r\n", invalid);
				return ErrorMessage == null;
			}
		}

		public override string ErrorMessage { get; set; }

		public CustomizeColumnHeaderController(ContentObservableCollection exportRecordHeaders) {
			_exportRecordHeaders = exportRecordHeaders;
		}

		/// <summary>
		/// Opens the dialog that edits the header's definitions.
		/// </summary>
		public void ShowDefinitionWindow(IExportRecordHeader header) {
			if (header == null)
				return;
			using (var form = new ColumnDefinitionForm(new ColumnDefinitionController(header))) {
				if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					OnPropertyChanged(nameof(ExportRecordHeaders));
			}
		}
	}
}
