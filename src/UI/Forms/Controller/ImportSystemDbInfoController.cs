/*
 * Exposes five string fields of an ImportSystemDbInfo model for binding, with each getter and
 * setter reading or writing the model directly and holding no copy. The controller always reports
 * itself valid and never supplies an error message.
 */
using AkteImporter.Data.AkteDB;
using AkteImporter.UI.Base;

namespace AkteImporter.UI.Forms.Controller {
    public class ImportSystemDbInfoController : AkteImporter.UI.Base.Controller<ImportSystemDbInfo> {
        public string SystemName {
            get => Model.SystemName;
            set => Model.SystemName = value;
        }
        public string SkriptName {
            get => Model.SkriptName;
            set => Model.SkriptName = value;
        }
        public string ImportFileName {
            get => Model.ImportFileName;
            set => Model.ImportFileName = value;
        }

        public string ImportTitle {
            get => Model.ImportTitle;
            set => Model.ImportTitle = value;
        }

        public string ImportFilter {
            get => Model.ImportFilter;
            set => Model.ImportFilter = value;
        }

        

        /// <summary>
        /// The model is handed to the base controller, and every property reads it through Model.
        /// </summary>
        public ImportSystemDbInfoController(ImportSystemDbInfo model) : base(model) {
        }

        public override bool IsValid => CheckIfIsValid();

        public override string ErrorMessage {
            get => null;
            set { }
        }

        private bool CheckIfIsValid() {
            return true;
        }
    }
}
