using System.Data;
using AkteImporter.Models;

namespace AkteImporter.UI.Controls
{
    /// <summary>
    /// Hands the preview table of the data preview to the DataPreviewControl and tells it when the
    /// table was rebuilt.
    /// </summary>
    public class DataPreviewController : AkteImporter.UI.Base.Controller<DataPreview>
    {
        public DataPreviewController(DataPreview dataPreview) : base(dataPreview)
        {
            dataPreview.PreviewRefreshed += (sender, e) => OnPropertyChanged(nameof(Preview));
        }

        public DataTable Preview => Model.Preview;

        public override bool IsValid => true;

        public override string ErrorMessage { get; set; }
    }
}
