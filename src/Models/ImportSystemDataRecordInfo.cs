using AkteImporter.IO.Export;
using System.IO;

namespace AkteImporter.Models
{
    public class ImportSystemDataRecordInfo
    {
        public string ImportSystemName { get; set; }
        public string DefaultFileName { get; set; }
        public string AkteTitle { get; set; }
        public string FileFilter { get; set; }
        /// <summary>
        /// defaultFilePath um default-Export-Datei zu selektieren. Ist er leer, wird das Program so gesucht: Directory der Exe + Dateiname welcher sich aus importsystemname_exportPluginName zusammensetzt und das standardmäßige Dateiformat anhängt.
        /// </summary>
        public string DefaultFilePath { get; set; }

        public ImportSystemDataRecordInfo(Data.ImportSystem system)
        {
            this.ImportSystemName = system.Name;
            // E.g. system "X" with plugin "P" and extension "csv" gives "X_P.csv".
            this.DefaultFileName = system.Name + "_" + system.PluginInfo.PluginName +
                        "." + system.PluginInfo.PluginExtension;
            this.AkteTitle = system.Name;
            this.FileFilter = "Excel-Dateien (.xlsx, .xls, .csv, .txt)|*.xlsx;*.xls;*.csv;*.txt";
            // Left empty so the default file is searched for beside the exe under DefaultFileName.
            this.DefaultFilePath = "";
        }
    }  
}
