/*
 * Keeps an observable list of export column header definitions and reports them valid only when
 * every definition flagged as a data definition is itself valid. Each validity check also updates
 * a FehlerMeldungen flag, and ErrorMessage joins that object's current error list with ";".
 */
using AkteImporter.Helpers;
using AkteImporter.IO.Export;
using AkteImporter.UI.Base;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace AkteImporter.UI.Forms.Controller {
    public class ColumnDefinitionController : AkteImporter.UI.Base.Controller {
        private ObservableCollection<ExportRecordHeaderDefinition> _definitions;
        private readonly FehlerMeldungen _fehlerMeldungen;
        /// <summary>
        /// Reading IsValid has a side effect: it refreshes the error flag, so ErrorMessage reflects
        /// the most recent IsValid read.
        /// </summary>
        public override bool IsValid => HeaderUserDefinitionsIsValid();
        public override string ErrorMessage {
            get {
                if (_fehlerMeldungen.BuildFehlerListe().Count > 0) return string.Join(";", _fehlerMeldungen.BuildFehlerListe());
                return null;
            }

            // Assignments are ignored, because the message is always rebuilt from
            // _fehlerMeldungen.
            set { }
        }

        public ObservableCollection<ExportRecordHeaderDefinition> ColumnDefinitions {
            get => _definitions;
            set {
                // Assigning the same collection reference raises no PropertyChanged.
                if (_definitions == value)
                    return;

                _definitions = value;
                OnPropertyChanged(nameof(ColumnDefinitions));
            }
        }
        public ColumnDefinitionController(IEnumerable<ExportRecordHeaderDefinition> headerDefinitions) {
            _fehlerMeldungen = new FehlerMeldungen();
            ColumnDefinitions = new ObservableCollection<ExportRecordHeaderDefinition>();
            // A null source leaves an empty but non-null collection.
            if (headerDefinitions == null) return;
            foreach (var definition in headerDefinitions) {
                this.ColumnDefinitions.Add(definition);
            }
        }
        public ColumnDefinitionController(IExportRecordHeader header) {
            _fehlerMeldungen = new FehlerMeldungen();
            this.ColumnDefinitions = new ObservableCollection<ExportRecordHeaderDefinition>();
            // A null header or null Definitions also yields an empty collection.
            if (header?.Definitions == null) return;
            foreach (var definition in header.Definitions) {
                this.ColumnDefinitions.Add(definition);
            }
        }
        private bool HeaderUserDefinitionsIsValid() {
            var isValid = true;
            foreach (ExportRecordHeaderDefinition item in _definitions) {
                // DataDefinition is tested with != true, so null and false both pass. After the
                // first failure isValid stays false for the rest of the loop.
                if (isValid) isValid = item.DataDefinition != true || item.DataDefinitionIsValid;
            }
            UserDefinitionFehlerMeldungen(isValid);
            return isValid;
        }

        private void UserDefinitionFehlerMeldungen(bool isValid) {
            _fehlerMeldungen.UserDefininedDefinitionZuweisungFehlt = !isValid;
        }
    }
}
