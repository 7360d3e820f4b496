using AkteImporter.Data.Types;
using AkteImporter.Helpers;
using AkteImporter.IO.Export;
using AkteImporter.IO.Import;
using AkteImporter.Models;
using DevExpress.XtraEditors;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AkteImporter.Plugins.Base
{
    /// <summary>
    /// Base for export plugins. It holds the record groups a target system offers, the headers
    /// chosen for export and a temporary output file that SaveFile moves to its final place.
    /// </summary>
    public abstract class ExportPluginBase : IDisposable
    {
        public FehlerMeldungen FehlerMeldungen { get; set; }
        public RecordGroupCollection RecordGroups { get; private set; }
        public string FilePath { get; private set; }
        public Encoding ExportWriteEncoding { get; set; }
        public bool WithDocs { get; set; }
        public string DocPath { get; set; }
        /// <summary>
        /// Definiert die Dateierweiterung des zu schreibenden Zielsystems.
        /// </summary>
        public string FileExtension { get; set; }
        /// <summary>
        /// Definiert einen Trenner gefolgt von Zahlen begonnen mit 0, der die Position des Trenners zeigt.<br />Dieser wird benutzt, wenn ein Dokumentenname generiert wird und zeigt die Position,
        /// an der sich Schlüsselvariablen für, zum Beispiel GUID, BatchId, o.ä. befinden kann.<br />
        /// Zum Beispiel im Falle des Systems easy ist das so:<br />'ED 0 1998-10-01 0' wo OA.REF[0] der Auftrag(BatchId) ist und OA.ORDERS[1] der Schlüssel, wenn genau diese Headers für den Export vorgesehen sind.</summary>
        public int? DocSeparatorSel { get; set; }
        /// <summary>
        /// Definiert den Trenner, der in den Original-Dateinamen geschrieben wird.<br />z.B.: bestellung10000-IY45_982.pdf - das Trennzeichen ist in diesem Fall der Unterstrich '_'
        /// </summary>
        public char? DocSeparator { get; set; }
        public ContentObservableCollection ExportHeaders { get; set; }
        protected ExportPluginBase()
        {
            // The "<Keine Zuordnung>" group is always first, so name searches over RecordGroups
            // check it before any plugin group, and lookups by that name always find it.
            RecordGroups = new RecordGroupCollection();
            RecordGroups.Add(new RecordGroup("<Keine Zuordnung>", false,
                new IExportRecordHeader[] { new ExportRecordHeader(-1, "empty", "<Keine Zuordnung>", HeaderFormat.AlphaNumeric, HeaderType.Default) }));
            // AddRecordGroups runs inside the base constructor, before the derived constructor
            // body, so overrides must not rely on fields the derived class sets there.
            AddRecordGroups(RecordGroups);
            // Path.GetTempFileName already returns a full path and creates an empty file there, so
            // Path.Combine yields that path unchanged.
            FilePath = Path.Combine(Path.GetTempPath(), Path.GetTempFileName());
        }
        public virtual void AutoBindColumns(ImportFile importer, ConvertContext context)
        {
            // Binding needs a header line; without one no column is bound.
            if (importer.ImportFileSettings.HasColumnHeader)
            {
                foreach (var s in importer.GetHeaderLine())
                {
                    var matched = false;
                    foreach (var group in RecordGroups)
                    {
                        foreach (var header in group.GroupHeaders)
                        {
                            if (s == header.Name && s.Contains(header.Name))
                            {
                                context.Add(header as ExportRecordHeader);
                                matched = true;
                                // The break only leaves the current group, so same-named headers
                                // from later groups are added as well.
                                break;
                            }
                        }
                    }
                    // A column that no header matched gets the placeholder, so the mapping stays
                    // aligned with the source columns.
                    if (!matched)
                        context.Add(RecordGroups["<Keine Zuordnung>"].GroupHeaders[0] as ExportRecordHeader);
                }
            }
        }
        /// <summary>
        /// Prüft die Exportheader, auf eine passende Header-Datenquelle.<br />
        /// Wird ein Passender Header gefunden, so übernimmt dieser seinerseits die Header-Datenquelle des Exportheaders.
        /// </summary>
        /// <param name="header"></param>
        public virtual void CheckExportHeader(ExportRecordHeader header)
        {
            if (!RecordGroups.Any())
            {
                return;
            }
            // With only the placeholder group there is no source to take over.
            if (RecordGroups.Count() == 1
                && RecordGroups["<Keine Zuordnung>"].GroupName == "<Keine Zuordnung>")
            {
                return;
            }
            if (header.Name == "<Keine Zuordnung>")
            {
                return;
            }
            // A source already set on the header is kept; only Default is replaced.
            if (header.HeaderDatenQuelle != HeaderDatenHerkunft.Default)
            {
                return;
            }
            foreach (var group in RecordGroups)
            {
                foreach (var h in group.GroupHeaders)
                {
                    // There is no break here, so when several groups hold the name, the source of
                    // the last one wins.
                    if (h.Name == header.Name)
                    {
                        header.HeaderDatenQuelle = h.HeaderDatenQuelle;
                    }
                }
            }
        }
        /// <summary>
        /// Starts a fresh FehlerMeldungen on every call and reports one error per required group
        /// whose mapped Required headers fall short of RequiredCount. Example: with RequiredCount 2
        /// and only one Required header of the group in ExportHeaders, that group gets an error.
        /// </summary>
        public virtual FehlerMeldungen Validate()
        {
            FehlerMeldungen = new FehlerMeldungen();
            // die verfügbaren Record-Gruppen, prüfen!
            if (!RecordGroups.Any()) { return FehlerMeldungen; }
            foreach (var group in RecordGroups)
            {
                // handelt es sich um eine Record-Gruppen mit muss Felder
                if (!group.IsRequired) { continue; }
                // gibt es in dieser Gruppe, nur mit MUSS-Feldern, paare ohne die Mindestverlangte Anzahl an Pflichtfeldern?
                var requiredCount = group.RequiredCount;
                var exitsCount = 0;
                foreach (var header in group.GroupHeaders)
                {
                    if (!header.HeaderType.HasFlag(HeaderType.Required)) { continue; }
                    // Matching is by Name only; with ExportHeaders null or empty the count stays
                    // 0.
                    if (ExportHeadersContains((ExportRecordHeader)header))
                    {
                        exitsCount++;
                    }
                }
                if (exitsCount < requiredCount)
                {
                    // Fehler -> weiter
                    FehlerMeldungen.AddBasicGroupFehler(group.GroupName, group.GroupName);
                    continue;
                }
            }
            return FehlerMeldungen;
        }
        protected virtual bool ExportHeadersContains(ExportRecordHeader exportHeader)
        {
            if (ExportHeaders == null) { return false; }
            if (!ExportHeaders.Any()) { return false; }
            return ExportHeaders.Where(h => h.Name == exportHeader.Name).FirstOrDefault() != null;
        }
        protected virtual bool ExportHeadersContains(string exportHeaderName)
        {
            if (ExportHeaders == null) { return false; }
            if (!ExportHeaders.Any()) { return false; }
            return ExportHeaders.Where(h => h.Name == exportHeaderName).FirstOrDefault() != null;
        }
        /// <summary>Retrieves the specified Export-Record-Header object from the list of available Header-Groups.<br />The parameter specified represents the Export-Record-Header Name.</summary>
        /// <remarks>If the parameter is null or empty, null will be returned, otherwise a search will be performed for the Export-Record-Header.</remarks>
        /// <param name="exportHeaderName"></param>
        /// <returns>Type IExportRecordHeader</returns>
        protected virtual IExportRecordHeader GetExportRecordHeaderFromHeaderGroup(string exportHeaderName)
        {
            if (string.IsNullOrEmpty(exportHeaderName)) { return null; }
            if (!RecordGroups.Any()) { return null; }
            foreach (var group in RecordGroups)
            {
                foreach (var header in group.GroupHeaders)
                {
                    if (header.Name == exportHeaderName) { return header; }
                }
            }
            return null;
        }
        /// <summary>Retrieves the specified Export-Record-Header object from the list of available Header-Groups.<br />The parameter specified represents the Export-Record-Header Name.</summary>
        /// <remarks>If the parameter is null or empty, null will be returned, otherwise a search will be performed for the Export-Record-Header.<br />This function wraps the core function.</remarks>
        /// <param name="exportHeaderName"></param>
        /// <returns></returns>
        public IExportRecordHeader GetExportHeaderFromHeaderGroup(string exportHeaderName)
        {
            // Whitespace-only names are rejected here, while the core method only rejects null or
            // empty.
            if (string.IsNullOrWhiteSpace(exportHeaderName)) { return null; }
            return GetExportRecordHeaderFromHeaderGroup(exportHeaderName);
        }
        /// <summary>Retrieves the specified Export-Record-Header object from the list of available Export-Record-Header objects.<br />The parameter specified represents the Export-Record-Header Name.</summary>
        /// <remarks>If nothing could be found, null will be returned, otherwise the IExportRecordHeader object found.</remarks>
        /// <param name="exportHeaderName"></param>
        /// <returns></returns>
        protected virtual IExportRecordHeader GetHeaderFromExportHeaders(string exportHeaderName)
        {
            // Unlike ExportHeadersContains there is no null check, so ExportHeaders must be set
            // before this is called.
            return ExportHeaders.Where(h => h.Name == exportHeaderName).FirstOrDefault() as IExportRecordHeader;
        }
        public abstract string DefaultFileName { get; }
        public abstract bool IsValid { get; }
        protected abstract void AddRecordGroups(RecordGroupCollection collection);
        public abstract void WriteLines(IEnumerable<ConvertedRecordDataRow> rows);
        /// <summary>Prüft, ob eine Exportheader Instanz der Klasse "ExportRecordHeader" (automatisch gültige Instanz)
        /// oder "&lt;Keine Zuordnung&gt;" ist. Danach wird der aktuelle Exportheader geprüft, entsprechend des Interface der konkreten Plugins.</summary>
        /// <remarks>Dies ist elementar notwendig, um zu prüfen, ob ein entsprechender Tag-Attribut vorhanden ist. Denn nur dadurch wird erlaubt, dass
        /// bestimmte Values innerhalb von Felder entsprechend formatiert werden.</remarks>
        /// <param name="header"></param>
        /// <returns></returns>
        public abstract FehlerMeldungen IsValidExportRecordHeader(ExportRecordHeader header);
        /// <summary>
        /// Hook for derived plugins to release their own resources; the base deletes the temporary
        /// output file unless SaveFile has moved it away.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (File.Exists(FilePath)) { File.Delete(FilePath); }
        }
        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        public void SaveFile(string path)
        {
            // File.Move fails when the target exists, so an existing file is deleted first.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            // After the move FilePath no longer exists, so a second call fails.
            File.Move(FilePath, path);
        }
    }
}
