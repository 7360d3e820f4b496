/*
 * Chooses an import plugin from a file path's extension, compared in lower case: .csv and .txt go
 * to CsvTxtImport, and .xls and .xlsx go to ExcelXlsImport.
 */
using System.IO;
using System.Windows.Forms;
using AkteImporter.IO.Import.ImportFormats;

namespace AkteImporter.IO.Import
{
    /// <summary>
    /// Liefert ein entsprechendes ImportPlugin zurück
    /// </summary>
    public class ImportFormatFactory
    {           
        /// <summary>
        /// Erstellt ein Import-Plugin anhand einer übergebenen Dateiendung 
        /// </summary>
        /// <param name="filePath">Der zu importierende Dateiname inklusive Endung.</param>
        /// <returns>Erstelltes Import-Plugin</returns>
        public static ImportPlugin CreateImportFormat(string filePath)
        {

            ImportPlugin importPlugin = null;

            var fi = new FileInfo(filePath);
            var ext = fi.Extension.ToLower();

            // A path without an extension is read as text, so a file named daten is handled by
            // CsvTxtImport.
            if (string.IsNullOrEmpty(ext))
            {
                ext = ".txt";
            }

            if (ext == ".csv" || ext == ".txt")
            {
                importPlugin = new CsvTxtImport(filePath);
            }
            else if (ext == ".xls" || ext == ".xlsx")
            {
                importPlugin = new ExcelXlsImport(filePath);
            } else
            {
                // For any other extension the user sees a message box listing the accepted
                // formats, and null is returned, so callers must check the result.
                MessageBox.Show(string.Format("Das Dateiformat '{0}' konnte keinem Importsystem zugeordnet werden.\n" +
                    "Gültige Dateiformate: '{1}', '{2}', '{3}' und '{4}'.", ext, ".txt", ".csv", ".xls", ".xlsx"),
                    "Auswahl Importquelle");
            }

            return importPlugin;
        }
    }
}
