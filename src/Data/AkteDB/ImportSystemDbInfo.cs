namespace AkteImporter.Data.AkteDB
{
    /// <summary>
    /// Allgemeine Informationen, welche der AkteImporter zu einem Konvertiersystem in der
    /// Datenbank benötigt.
    /// Diese werden ermittelt über den Dateinamen des Konvertiersystems, den vom Konvertiersystem zu kommenden PluginNamen, SystemNamen.
    /// </summary>
    public class ImportSystemDbInfo
    {
        /// <summary>
        /// Gibt den Namen des Konvertiersystems zurück.
        /// </summary>
        public string SystemName { get; set; }

        /// <summary>
        /// Gibt den Dateinamen des Konvertiersystems zurück.
        /// </summary>
        public string SkriptName { get; set; }

        /// <summary>
        /// Gibt den Importdateinamen aus dem aktuellen Import System zurück.
        /// </summary>
        public string ImportFileName { get; set; }

        /// <summary>
        /// Gibt den Import Titel des aktullen Import Systems zurück.
        /// </summary>
        public string ImportTitle { get; set; }

        /// <summary>
        /// Gibt den Import Filter des aktuellen Import Systems zurück.
        /// </summary>
        public string ImportFilter { get; set; }

        /// <summary>
        /// Konstruktor zum anlegen eines Konvertiersystems für die Datenbank.
        /// Die Informationen werden hier ermittelt über den zum Konvertiersystem gehörenden Dateinamen wie Plugins etc.
        /// </summary>
        /// <param name="importSystemInfo">Allgemeine Informationen zum Importsystem</param>
        public ImportSystemDbInfo(Data.ImportSystems.ImportSystemMetaData importSystemInfo)
        {
            this.SystemName = importSystemInfo.Name;
            this.SkriptName = importSystemInfo.FileName;
            // The extension comes from the plugin, e.g. "csv" gives Buchung_TxT_000.csv.
            this.ImportFileName = "Buchung_TxT_000." + importSystemInfo.ExportPlugin.PluginExtension;
            this.ImportTitle = "Import von " + importSystemInfo.ExportPlugin.PluginTitlePlural + " aus Text-Dateien";
            // Windows file dialog filter: pairs of caption and pattern separated by "|".
            this.ImportFilter = "Textdatei(*.csv;*.txt)|*.csv;*.txt;|Alle(*.*)|*.*";
        }
    }

}
