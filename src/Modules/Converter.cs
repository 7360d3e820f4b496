/*
 * Converts the rows of an ImportFile into ConvertedRecordDataRow records, hands them to an export
 * plugin, and reports the outcome as a ConvertResult. Convert first checks the column definitions
 * and the OSS column combinations. It then passes the lazy sequence from ProcessConverting to the
 * plugin's WriteLines, so rows are read, checked and converted only as the plugin enumerates them.
 * ProcessConverting maps import cells onto the export headers of the ConvertContext and runs each
 * cell through CheckCell, PreParseFormat and the format conversion. On the first failure it stores
 * an error result in a shared field and stops, and Convert saves the file only when that field
 * holds a result without an error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AkteImporter.Data.Types;
using AkteImporter.Helpers;
using AkteImporter.IO.Export;
using AkteImporter.IO.Import;
using AkteImporter.Models;
using AkteImporter.Plugins;
using AkteImporter.Plugins.Base;
using AkteImporter.Plugins.Exceptions.Base;

namespace AkteImporter.Modules
{
    public class Converter
    {
        /// <summary>
        /// Outcome of the row conversion. ProcessConverting sets it on success or on failure, and
        /// Convert treats a value that is still null as a cancelled run.
        /// </summary>
        private ConvertResult _convertResult;
        /// <summary>
        /// Holds the error from the two definition checks, which run before any row is read;
        /// Convert returns it when either check fails.
        /// </summary>
        private ConvertResult _dataDefinitionResult;

        public ConvertContext ConvertContext { get; private set; }

        /// <summary>
        /// ImportFile in das die Daten importiert werden sollen
        /// </summary>
        public ImportFile ImportFile { get; private set; }

        /// <summary>
        /// Plugin welches die Daten exportiert
        /// </summary>
        public ExportPluginBase ExportPlugin { get; private set; }

        /// <summary>
        /// Neue instanz von Converter
        /// </summary>
        /// <param name="importFile">ImportFile in das die Daten importiert werden sollen</param>
        /// <param name="exportPlugin">Plugin welches die Daten exportiert</param>
        /// <param name="context">Convert Context Objekt</param>
        public Converter(ImportFile importFile, ExportPluginBase exportPlugin, ConvertContext context)
        {
            ConvertContext = context;
            ImportFile = importFile;
            ExportPlugin = exportPlugin;
            // UTF-8 is the default, and the switch below replaces it only for the setting values
            // "UTF8" and "Unicode" (UTF-16). Any other value keeps UTF-8.
            ExportPlugin.ExportWriteEncoding = Encoding.UTF8;
            
            switch (importFile.ImportFileSettings.ExportWriteEncoding)
            {
                case "UTF8":
                    ExportPlugin.ExportWriteEncoding = Encoding.UTF8;
                    break;
                case "Unicode":
                    ExportPlugin.ExportWriteEncoding = Encoding.Unicode;
                    break;
            }
            
            // The type test is exact, so only BuchungMta itself, and not a subclass, receives the
            // document settings.
            if (ExportPlugin.GetType() == typeof(BuchungMta))
            {
                ExportPlugin.WithDocs = importFile.ImportFileSettings.WithDocs;
                ExportPlugin.DocSeparator = importFile.ImportFileSettings.DocSeparator;
                ExportPlugin.DocPath = importFile.ImportFileSettings.DocPath;
                ExportPlugin.FileExtension = importFile.ImportFileSettings.FileExtension;
            }
        }

        /// <summary>
        /// Startet den vorher definierten Vorgang (Konverieren)
        /// </summary>
        /// <param name="path">Importdatei Pfad</param>
        /// <returns>ConvertResult Ergebnisobjekt</returns>
        public ConvertResult Convert(string path)
        {
            // Both checks look only at the header definitions, so a faulty setup is reported
            // before any import line is read or anything is written.
            if (!CheckHeaderDataDefinitionIsValid())
            {
                return _dataDefinitionResult;
            }

            if (!CheckOssZuweisungen())
            {
                return _dataDefinitionResult;
            }

            try
            {
                // WriteLines drives the enumeration of ProcessConverting. Most conversion errors
                // are stored in _convertResult and end the sequence, while a PluginException
                // thrown out of it (a user abort or incomplete definitions) lands in the catch
                // below.
                ExportPlugin.WriteLines(ProcessConverting(path));
            }
            catch (PluginException ex)
            {
                _convertResult = new ConvertResult(path, ex.Message, 1, ex.AffectedRecordHeader, ex.AffectedValue);
            }

            // Only an error-free result is saved; an error result is returned without saving.
            if (_convertResult != null && !_convertResult.HasError)
            {
                ExportPlugin.SaveFile(path);
            }
            else if (_convertResult == null)
            {
                // A null result means ProcessConverting neither finished nor recorded an error,
                // which is reported as a cancellation with line -1.
                _convertResult = new ConvertResult(path, "Der Vorgang wurde abgebrochen", -1, "", "");
            }

            return _convertResult;
        }

        /// <summary>
        /// Lazy iterator: each record is built only when WriteLines asks for it, and the success
        /// result is set only after the last line has been enumerated.
        /// </summary>
        private IEnumerable<ConvertedRecordDataRow> ProcessConverting(string path)
        {
            var fileHasColumnHeader = ImportFile.ImportFileSettings.HasColumnHeader;

            foreach (var importFileLine in ImportFile.GetLines())
            {
                var fileLine = importFileLine.LineNumber;
                if (fileHasColumnHeader)
                {
                    fileLine = importFileLine.LineNumber - 1;
                }

                // Lines whose cells are all null or empty produce no record and skip the column
                // count check.
                if (CheckIfLineEmpty(importFileLine.LineResult))
                {
                    continue;
                }

                var convertedRecord = new ConvertedRecordDataRow();

                //Wobei LineResult beinhaltet die Werte der Datenzeile
                string[] columns = importFileLine.LineResult;


                // A line with fewer cells than AnzDatenHeader prompts the user. Yes aborts the
                // whole run, and No skips the line, in which case no record is yielded for it.
                if (columns.Length < ConvertContext.ExportHeaders.AnzDatenHeader)
                {
                    var strMsgWarning = $"Die Anzahl gelesener Spalten ({columns.Length}) in Zeile {importFileLine.LineNumber} der Importdaten ";
                    strMsgWarning += $"ist kleiner als die Anzahl definierter Spalten ({ConvertContext.ExportHeaders.AnzDatenHeader}).";
                    strMsgWarning += "\r\n Soll der Import abgebrochen werden\t \"Ja\" \r\n oder soll die Zeile überlesen werden\t \"Nein\".";
                    const string strCaption = "Datenfehler";
                    const MessageBoxButtons msgBoxBut = MessageBoxButtons.YesNo;
                    if (MessageBox.Show(strMsgWarning, strCaption, msgBoxBut) == DialogResult.Yes)
                    {
                        _convertResult = new ConvertResult(path, "Der Vorgang wurde abgebrochen", -1, "", "");
                        throw new PluginException("Der Vorgang wurde abgebrochen") { AffectedRecordHeader = "", AffectedValue = "" };
                    }
                }
                else //Schleife über alle Datenfelder der Exportformat-Definition.
                {
                    // nColumns is the index of the next import cell, kept apart from i because
                    // predefined headers take no cell and "empty" headers consume one without
                    // output. Example: headers A, empty, predefined P and B over cells x, y, z
                    // give A=x, skip y, give P its fixed value and give B=z.
                    int nColumns = 0;
                    // Marks the first cell read on a line, so that subclasses can reset their
                    // per-line state; after one successful CheckCell the flag is false for the
                    // rest of the line.
                    var nextRow = true;
                    for (int i = 0; i < ConvertContext.ExportHeaders.Count; i++)
                    {
                        var exportHeader = ConvertContext.ExportHeaders[i];
                        // An "empty" header skips one import column and adds nothing to the
                        // record.
                        if (exportHeader.Name == "empty")
                        {
                            nColumns++;
                            continue;
                        }
                        string cellValue;

                        // A predefined header takes its fixed value without reading or checking an
                        // import cell, and nColumns does not advance.
                        if (exportHeader.IstVordefiniert)
                        {
                            cellValue = exportHeader.VordefinierterWert;
                        }
                        else
                        {
                            // When the line runs out of cells, the remaining headers get null and
                            // are left out of the record.
                            var importNext = nColumns < columns.Count();
                            if (importNext)
                            {
                                try
                                {
                                    cellValue = CheckCell(columns[nColumns], exportHeader, nextRow);
                                    // Only reached when CheckCell did not throw, so the flag
                                    // stays set until a cell succeeds.
                                    nextRow = false;
                                }
                                catch (FormatException)
                                {
                                    // A FormatException comes from the format conversion, and the
                                    // message depends on the header's format, so an Account
                                    // failure gets the generic text. The result stores the line
                                    // number, the header title and the raw cell value, and the
                                    // sequence ends.
                                    string message;
                                    switch (exportHeader.HeaderFormat)
                                    {
                                        case HeaderFormat.Numeric:
                                            message = "Der zu konvertierende Wert ist keine Zahl!";
                                            break;

                                        case HeaderFormat.Date:
                                            message = "Der zu konvertierende Wert ist kein gültiges Datum!" +
                                                      "\r\nEs kann sein, dass Sie ein falsches Datumsformat in den Importeinstellungen gewählt haben.";
                                            break;

                                        default:
                                            message = "Es ist ein unbekannter Formatfehler aufgetreten";
                                            break;
                                    }

                                    _convertResult = new ConvertResult(path, message, importFileLine.LineNumber, exportHeader.Title,
                                        columns[nColumns]);
                                    yield break;
                                }
                                catch (PluginException ex)
                                {
                                    // A PluginException here comes from CheckCell, for example a
                                    // missing required field. Unlike the catch in Convert, it
                                    // keeps the real line number, header title and cell value.
                                    var message = $"Fehler in Datenzeile {fileLine}:\r\n{ex.Message}\r\nDer Import wurde abgebrochen.";
                                    _convertResult = new ConvertResult(path, message,
                                        importFileLine.LineNumber, exportHeader.Title, columns[nColumns]);
                                    yield break;
                                }
                                catch (PluginDoubleValueException ex)
                                {
                                    // This exception and the one below are reported with a message
                                    // only, so their result has no line, column or value.
                                    var message = $"Fehler in Datenzeile {fileLine}:\r\n{ex.Message}\r\nDer Import wurde abgebrochen.";
                                    _convertResult = new ConvertResult(path, message);
                                    yield break;
                                }
                                catch (PluginMissingValueException ex)
                                {
                                    var message = $"Fehler in Datenzeile {fileLine}:\r\n{ex.Message}\r\nDer Import wurde abgebrochen.";
                                    _convertResult = new ConvertResult(path, message);
                                    yield break;
                                }
                                //only next Cell if there was no exception (may be PluginMissingValueException)
                                nColumns++;
                            }
                            else
                            {
                                cellValue = null;
                            }
                        }

                        // Null or empty values add no entry to the record; this includes an empty
                        // DateOptional result and an empty Numeric result. Other values are
                        // trimmed after conversion and before they are stored.
                        if (!string.IsNullOrEmpty(cellValue))
                        {
                            cellValue = cellValue.Trim();

                            // Datenwert ist als MTA-Belegname, die Belegdateien werden gesucht und ausgegeben
                            if (exportHeader.HeaderFormat == HeaderFormat.Buchungsbeleg &&
                                ImportFile.ImportFileSettings.WithDocs)
                            {
                                // The document lookup runs only for Buchungsbeleg headers when
                                // WithDocs is set, and the document path is copied onto the header
                                // for every such cell.
                                exportHeader.BuchBelegPfad = ImportFile.ImportFileSettings.DocPath;
                                // Without a document path, the header falls back to a source path.
                                // It comes from the QuellDatenPfad setting or, if that is empty,
                                // from the directory of the path given to Convert, and a source
                                // path already on the header is kept.
                                if (exportHeader.BuchBelegPfad == null || exportHeader.BuchBelegPfad.Trim() == string.Empty)
                                {
                                    if (exportHeader.QuelldatenPfad == null || exportHeader.QuelldatenPfad == string.Empty)
                                    {
                                        if (ImportFile.ImportFileSettings.QuellDatenPfad == null || ImportFile.ImportFileSettings.QuellDatenPfad == string.Empty)
                                        {
                                            exportHeader.QuelldatenPfad = Path.GetDirectoryName(path).ToString();
                                        }
                                        else
                                        {
                                            exportHeader.QuelldatenPfad = ImportFile.ImportFileSettings.QuellDatenPfad;
                                        }
                                    }
                                }

                                exportHeader.BuchBelegExtension = ImportFile.ImportFileSettings.FileExtension;
                                exportHeader.BuchBelegSeparator = ImportFile.ImportFileSettings.DocSeparator;
                                // The document collection is created on first use and then reused
                                // on the header for later lines.
                                if (exportHeader.MtaBelege == null)
                                {
                                    exportHeader.MtaBelege = new IO.MtaDocument.MtaBelege();
                                }

                                try
                                {
                                    // GetBuchBelege receives the trimmed cell value. The record
                                    // then gets this header with a null value and a null
                                    // correction, and continue skips the normal entry below.
                                    exportHeader.GetBuchBelege(cellValue);
                                    convertedRecord.Add(
                                        exportHeader,
                                        null,
                                        null);

                                    continue;
                                }
                                catch (Exception e)
                                {
                                    // Any failure in the document lookup ends the conversion with
                                    // a message-only result and clears the header's document
                                    // collection.
                                    var message = $"Fehler in Datenzeile {fileLine} bei der Verarbeitung von Belegdokumenten.\r\n + " +
                                                  "für diesen Datensatz werden keine Belegdokumente ausgegeben. Fehlermeldung:\r\n" + e.Message + "\r\n.";
                                    _convertResult = new ConvertResult(path, message);
                                    exportHeader.MtaBelege = null;
                                    yield break;
                                }
                            }

                            string correctVal = null;
                            //Overwrite cellValue if there is an entry in Definitions and correct it
                            if (exportHeader.HasDefinitions())
                            {
                                // Incomplete data-defined definitions throw here, outside the
                                // CheckCell try block. The exception therefore leaves the iterator
                                // and is reported by the catch in Convert, with the column name
                                // and the unassigned values.
                                if (exportHeader.HasDataDefinedDefinitions() && !exportHeader.CheckDataDefinedHeaderDefinitions())
                                {
                                    throw new PluginException("Nicht allen ermittelten Werten der Spalte " + exportHeader.Name + " wurde ein Wert zugewiesen.")
                                    {
                                        AffectedRecordHeader = exportHeader.Name,
                                        AffectedValue = exportHeader.GetInvalidDataDefinedHeaderDefinitions()
                                    };
                                }

                                // correctVal starts as the cell value and is replaced only when a
                                // definition matches; a header without definitions stores null as
                                // its correction.
                                correctVal = cellValue;
                                var exportRecordHeaderDefinition = exportHeader.Definitions.GetCorrectDefinition(cellValue);
                                if (exportRecordHeaderDefinition != null)
                                {
                                    correctVal = exportRecordHeaderDefinition.Value;
                                }
                            }

                            convertedRecord.Add(
                                exportHeader,
                                cellValue,
                                correctVal);
                        }
                    }

                    // Every line that passes the column count check yields a record, even one with
                    // no entries when all its cells were empty or skipped.
                    yield return convertedRecord;
                }
            }

            // Reached only after every line has been enumerated without an error, so this success
            // result marks a complete run.
            _convertResult = new ConvertResult(path);
        }

        /// <summary>
        /// Virtual so subclasses can replace the cell check; the default runs the required-field
        /// check on every cell and then the format conversion.
        /// </summary>
        public virtual string CheckCell(string aktCell, IExportRecordHeader header, bool nextRow)
        {
            // nextRow is not used here, and the required-field check always runs.
            return PreParseFormat(aktCell, header, true);
        }

        /// <summary>
        /// Überprüft eine Zeile auf leere Werte
        /// wird kein Wert ausgewertet wird true zurückgegeben
        /// </summary>
        /// <param name="line">Datenzeile, die ausgewertet werden soll</param>
        /// <returns>gibt true wenn die uebergebene Zeile ausschließlich leere Werte enthält</returns>
        private bool CheckIfLineEmpty(string[] line)
        {
            // All returns true for an array with no elements, so a line without cells counts as
            // empty.
            return line.All(string.IsNullOrEmpty);
        }

        /// <summary>
        /// Konvertiert ungültige Datumsformate
        /// </summary>
        /// <param name="format">zu konvertierendes Datum</param>
        /// <param name="header"></param>
        /// <param name="pflichtfeldPruefung"></param>
        /// <returns>Datumswert als String</returns>
        internal virtual string PreParseFormat(string format, IExportRecordHeader header, bool pflichtfeldPruefung)
        {
            // The required-field check runs before the conversion, so an empty required cell
            // raises a PluginException rather than a FormatException.
            if (pflichtfeldPruefung)
            {
                CheckPflichtfeld(format, header);
            }
            return PreParseHeaderFormat(format, header);
        }

        /// <summary>
        /// Converts a raw cell according to the header's format and returns the text to store.
        /// Formats not handled below return null, which leaves the cell out of the record.
        /// </summary>
        protected string PreParseHeaderFormat(string format, IExportRecordHeader header)
        {
            switch (header.HeaderFormat)
            {
                case HeaderFormat.AlphaNumeric:
                    return format;
                case HeaderFormat.Date:
                    {
                        // The short setting forms dmmyy, dmmyyyy and dmm, compared without case,
                        // are widened to two-digit day and month patterns. A value that is one
                        // character short is then padded with a leading zero.
                        var dateStrFormat = ImportFile.ImportFileSettings.DateFormat;

                        if (dateStrFormat.ToLower() == "dmmyy")
                        {
                            dateStrFormat = "ddMMyy";
                        }
                        if (dateStrFormat.ToLower() == "dmmyyyy")
                        {
                            dateStrFormat = "ddMMyyyy";
                        }

                        // Example: "10524" under dmmyy becomes "010524" and is parsed as ddMMyy,
                        // giving day 01, month 05 and year 24.
                        if (dateStrFormat.ToLower() == "ddmmyy" && format.Length == 5)
                        {
                            format = "0" + format;
                        }
                        if (dateStrFormat.ToLower() == "ddmmyyyy" && format.Length == 7)
                        {
                            format = "0" + format;
                        }

                        // Example: "105" under dmm becomes "0105" with the pattern ddMM.
                        if (dateStrFormat.ToLower() == "dmm")
                        {
                            dateStrFormat = "ddMM";
                            if (format.Length == 3)
                            { 
                                format = "0" + format;
                            }
                        }

                        //falls kein Jahr angegeben ist aber gültiges Datum: Fehler nach unnötigerweise erfolgtem Korrekturversuch vermeiden 
                        if (!dateStrFormat.ToLower().Contains("y"))
                        {
                            // A pattern without a year gets "yyyy", and the value gets
                            // AlternativeYear appended. So "0105" with AlternativeYear 2023 is
                            // parsed as "01052023" with ddMMyyyy.
                            dateStrFormat = dateStrFormat + "yyyy";
                            format = format + ImportFile.ImportFileSettings.AlternativeYear.ToString();
                        }

                        // The exact parse uses the invariant culture; if it fails, a free parse in
                        // the current culture is tried. The date is returned as the current
                        // culture's short date.
                        if (DateTime.TryParseExact(format, dateStrFormat, CultureInfo.InvariantCulture,
                                                   DateTimeStyles.RoundtripKind, out var resultDateTime))
                        {
                            return resultDateTime.ToShortDateString();
                        }

                        if (DateTime.TryParse(format, out var result))
                        {
                            return result.ToShortDateString();
                        }

                        // ProcessConverting reports this FormatException with its date-specific
                        // message.
                        throw new FormatException("Kein gültiges DateTime Format");
                    }
                case HeaderFormat.DateOptional:
                    {
                        // An empty optional date yields null, so no entry is stored; a non-empty
                        // value goes through the same normalization as Date.
                        if (format == string.Empty)
                        {
                            return null;
                        }

                        var dateStrFormat = ImportFile.ImportFileSettings.DateFormat;

                        if (dateStrFormat.ToLower() == "dmmyy")
                        {
                            dateStrFormat = "ddMMyy";
                        }
                        if (dateStrFormat.ToLower() == "dmmyyyy")
                        {
                            dateStrFormat = "ddMMyyyy";
                        }
                        
                        if (dateStrFormat.ToLower() == "ddmmyy" && format.Length == 5)
                        {
                            format = "0" + format;
                        }
                        if (dateStrFormat.ToLower() == "ddmmyyyy" && format.Length == 7)
                        {
                            format = "0" + format;
                        }
                        if (dateStrFormat.ToLower() == "dmm")
                        {
                            dateStrFormat = "ddMM";
                            if (format.Length == 3)
                            { 
                                format = "0" + format;
                            }
                        }

                        //falls kein Jahr angegeben ist aber gültiges Datum: Fehler nach unnötigerweise erfolgtem Korrekturversuch vermeiden
                        if (!dateStrFormat.ToLower().Contains("y"))
                        {
                            dateStrFormat = dateStrFormat + "yyyy";
                            format = format + ImportFile.ImportFileSettings.AlternativeYear.ToString();
                        }

                        // A null format provider makes this exact parse use the current culture,
                        // unlike the invariant culture used in the Date case.
                        if (DateTime.TryParseExact(format, dateStrFormat, null,
                                                   DateTimeStyles.RoundtripKind, out var resultDateTime))
                        {
                            return resultDateTime.ToShortDateString();
                        }

                        if (DateTime.TryParse(format, out var result))
                        {
                            return result.ToShortDateString();
                        }

                        throw new FormatException("Kein gültiges DateTime Format");
                    }
                case HeaderFormat.Empty:
                    return format;
                case HeaderFormat.Numeric:
                    // Example: "1.234,50" with decimal ',' and thousands '.' becomes "1234,50",
                    // parses to 1234.5 and is returned as "1234,5".
                    format = FormatNumeric(format);
                    // A cell that is empty after normalization is returned as it is, so an empty
                    // numeric cell is not an error here.
                    if (format== string.Empty)
                    {
                        return format;
                    }
                    // The value now has a comma as decimal separator, so it is parsed with de-DE
                    // whatever the machine's culture.
                    if (!double.TryParse(format, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.GetCultureInfo("de-DE"), out var num))
                    {
                        throw new FormatException("Kein gültiges numerisches Format!");
                    }
                    return num.ToString(CultureInfo.GetCultureInfo("de-DE"));
                case HeaderFormat.NumericAlphaNumeric:
                    // Uses the same separator normalization as Numeric but without parsing, so
                    // text that is not a number passes through.
                    format = FormatNumeric(format);               
                    return format;
                case HeaderFormat.Account:
                    // An accepted account value is returned unchanged. A rejection raises a
                    // FormatException, which ProcessConverting reports with the generic format
                    // message.
                    if (Account.IsAccountString(format))
                    {
                        return format;
                    }
                    throw new FormatException("Daten enthalten ungültige Zeichen. Erlaubt sind die Zahlen 0-9 und der Punkt (.)!");
                case HeaderFormat.Buchungsbeleg:
                    return format;
            }
            return null;
        }

        /// <summary>
        /// Swaps in a placeholder ('\0', which no text cell holds) first so the decimal separator
        /// cannot be removed when it equals the thousands separator, then drops thousands
        /// separators and turns the decimal into a comma: "1.234,56" with ',' and '.' becomes
        /// "1234,56".
        /// </summary>
        private string FormatNumeric(string format)
        {
            // Both separator settings are optional, and a null setting leaves that character
            // untouched.
            if (ImportFile.ImportFileSettings.DecimalSeparator != null)
            {
                format = format.Replace(ImportFile.ImportFileSettings.DecimalSeparator.Value, '\0');
            }

            if (ImportFile.ImportFileSettings.ThousandsSeparator != null)
            {
                format = format.Replace(ImportFile.ImportFileSettings.ThousandsSeparator.Value.ToString(), "");
            }

            format = format.Replace('\0', ',');
            return format;
        }

        internal virtual void CheckPflichtfeld(string format, IExportRecordHeader header)
        {
            // Only Required headers are checked, and any value that is neither null nor empty
            // passes, including whitespace.
            if (header.HeaderType != HeaderType.Required) return;
            if (!string.IsNullOrEmpty(format)) return;

            // ProcessConverting catches this exception and reports it with the line, the header
            // title and the cell value.
            throw new PluginException("Fehlender Wert für das Pflichtfeld " + header.Name + " ");
        }

        /// <summary>
        /// Stops at the first header whose data-defined definitions are not all assigned, and
        /// reports that header's name in front of the FehlerMeldungen list. A missing context or an
        /// empty header list passes.
        /// </summary>
        private bool CheckHeaderDataDefinitionIsValid()
        {
            if (ConvertContext == null) return true;
            if (ConvertContext.ExportHeaders.Count == 0) return true;
            
            // Each entry must be an ExportRecordHeader, because foreach casts it to that type.
            foreach(ExportRecordHeader header in ConvertContext.ExportHeaders)
            {
                if (header.HasDataDefinedDefinitions() && !header.CheckDataDefinedHeaderDefinitions())
                {
                    FehlerMeldungen fm = new FehlerMeldungen();
                    fm.UserDefininedDefinitionZuweisungFehlt = true;
                    var strFehlerListe = String.Join(Environment.NewLine, fm.BuildFehlerListe());

                    var strFehlerText = strFehlerListe;
                    var strFehlerHeader = "Spalte " + header.Name + ": ";
                    strFehlerText = strFehlerHeader + strFehlerText;

                    _dataDefinitionResult = new ConvertResult("", strFehlerText);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the combination of tax key columns and OSS columns over four booking sides (GKto,
        /// Kto, Skonto, Datev) by header name only, and collects the result in three
        /// FehlerMeldungen flags.
        /// </summary>
        private bool CheckOssZuweisungen()
        {

            bool strOssGKto = false;
            bool strFoundStSchl = false;
            bool strOssKto = false;
            bool strOssSkonto = false;
            bool strOssDatev = false;
            bool strFoundGKtoSt = false;
            bool strFoundKtoSt = false;
            bool strFoundSkontoSt = false;
            bool strFoundDatevSt = false;
            bool strFoundGKtoLand = false;
            bool strFoundGKtoStSatz = false;
            bool strFoundGKtoLandUrspr = false;
            bool strFoundGKtoStSatzUrspr = false;
            bool strFoundKtoLand = false;
            bool strFoundKtoStSatz = false;
            bool strFoundKtoLandUrspr = false;
            bool strFoundKtoStSatzUrspr = false;
            bool strFoundSkontoLand = false;
            bool strFoundSkontoStSatz = false;
            bool strFoundSkontoLandUrspr = false;
            bool strFoundSkontoStSatzUrspr = false;
            bool strFoundDatevLand = false;
            bool strFoundDatevStSatz = false;
            bool strFoundDatevLandUrspr = false;
            bool strFoundDatevStSatzUrspr = false;
            // strRequireBestSt is set when any tax key column is present, and strFoundStSchl is
            // set when any OSS column is present.
            bool strRequireBestSt = false;

            FehlerMeldungen fm = new FehlerMeldungen();
            fm.OssStSchlFehlt = false;
            fm.OssStSchlKombinationUngueltig = false;
            fm.OssStSchlOhneLaenderKZ = false;

            string headerName = "";
            foreach (ExportRecordHeader header in ConvertContext.ExportHeaders)
            {
                headerName = header.Name;

                switch (headerName)
                {
                    // Tax key columns, in their plain or Zuw form, mark their side as having a tax
                    // key and set strRequireBestSt.
                    case "10itStSchlGKto":
                    case "10itStSchlZuwGKto":
                        {
                            strFoundGKtoSt = true;
                            strRequireBestSt = true;
                            break;
                        }
                    case "10itStSchlKto":
                    case "10itStSchlZuwKto":
                        {
                            strFoundKtoSt = true;
                            strRequireBestSt = true;
                            break;
                        }
                    case "DatevStSchl":
                        {
                            strFoundDatevSt = true;
                            strRequireBestSt = true;
                            break;
                        }
                    case "10itStSchlSkto":
                    case "10itStSchlZuwSkto":
                        {
                            strFoundSkontoSt = true;
                            strRequireBestSt = true;
                            break;
                        }
                    // OSS columns mark that an OSS column exists and that their side uses OSS;
                    // they also record which country or rate column was found.
                    case "OssISO2Land_ZuwGKto":
                        {
                            strFoundGKtoLand = true;
                            strFoundStSchl = true;
                            strOssGKto = true;
                            break;
                        }
                    case "OssISO2StSatz_ZuwGKto":
                        {
                            strFoundGKtoStSatz = true;
                            strFoundStSchl = true;
                            strOssGKto = true;
                            break;
                        }
                    case "OssISO2LandUrspr_ZuwGKto":
                        {
                            strFoundGKtoLandUrspr = true;
                            strFoundStSchl = true;
                            strOssGKto = true;
                            break;
                        }
                    case "OssStSatzUrspr_ZuwGKto":
                        {
                            strFoundGKtoStSatzUrspr = true;
                            strFoundStSchl = true;
                            strOssGKto = true;
                            break;
                        }
                    case "OssISO2Land_ZuwKto":
                        {
                            strFoundKtoLand = true;
                            strFoundStSchl = true;
                            strOssKto = true;
                            break;
                        }
                    case "OssISO2StSatz_ZuwKto":
                        {
                            strFoundKtoStSatz = true;
                            strFoundStSchl = true;
                            strOssKto = true;
                            break;
                        }
                    case "OssISO2LandUrspr_ZuwKto":
                        {
                            strFoundKtoLandUrspr = true;
                            strFoundStSchl = true;
                            strOssKto = true;
                            break;
                        }
                    case "OssStSatzUrspr_ZuwKto":
                        {
                            strFoundKtoStSatzUrspr = true;
                            strFoundStSchl = true;
                            strOssKto = true;
                            break;
                        }
                    case "OssISO2Land_Skonto":
                        {
                            strFoundSkontoLand = true;
                            strFoundStSchl = true;
                            strOssSkonto = true;
                            break;
                        }
                    case "OssISO2StSatz_Skonto":
                        {
                            strFoundSkontoStSatz = true;
                            strFoundStSchl = true;
                            strOssSkonto = true;
                            break;
                        }
                    case "OssISO2LandUrspr_Skonto":
                        {
                            strFoundSkontoLandUrspr = true;
                            strFoundStSchl = true;
                            strOssSkonto = true;
                            break;
                        }
                    case "OssISO2StSatzUrspr_Skonto":
                        {
                            strFoundSkontoStSatzUrspr = true;
                            strFoundStSchl = true;
                            strOssSkonto = true;
                            break;
                        }
                    case "OssISO2Land_Datev":
                        {
                            strFoundDatevLand = false;
                            strFoundStSchl = true;
                            strOssDatev = true;
                            break;
                        }
                    case "OssISO2StSatz_Datev":
                        {
                            strFoundDatevStSatz = false;
                            strFoundStSchl = true;
                            strOssDatev = true;
                            break;
                        }
                    case "OssISO2LandUrspr_Datev":
                        {
                            strFoundDatevLandUrspr = false;
                            strFoundStSchl = true;
                            strOssDatev = true;
                            break;
                        }
                    case "OssISO2StSatzUrspr_Datev":
                        {
                            strFoundDatevStSatzUrspr = false;
                            strFoundStSchl = true;
                            strOssDatev = true;
                            break;
                        }
                }
            }
            
            // When tax key columns exist, a side with OSS columns needs its own tax key column.
            // For example, OSS columns for Kto with a tax key only for GKto make an invalid
            // combination.
            if (strRequireBestSt)
            {
                if ((strOssGKto && !strFoundGKtoSt) ||
                    (strOssKto && !strFoundKtoSt) ||
                    (strOssSkonto && !strFoundSkontoSt) ||
                    (strOssDatev && !strFoundDatevSt))
                {
                    fm.OssStSchlKombinationUngueltig = true;
                }
            }

            // OSS columns without any tax key column are reported as a missing tax key.
            if (strFoundStSchl && !strRequireBestSt)
            {
                fm.OssStSchlFehlt = true;
            }

            // A rate column needs the matching country column, and an original-rate column needs
            // the matching original-country column.
            if ((strFoundGKtoStSatz && !strFoundGKtoLand) ||
                (strFoundGKtoStSatzUrspr && !strFoundGKtoLandUrspr) ||
                (strFoundKtoStSatz && !strFoundKtoLand) ||
                (strFoundKtoStSatzUrspr && !strFoundKtoLandUrspr) ||
                (strFoundSkontoStSatz && !strFoundSkontoLand) ||
                (strFoundSkontoStSatzUrspr && !strFoundSkontoLandUrspr) ||
                (strFoundDatevStSatz && !strFoundDatevLand) ||
                (strFoundDatevStSatzUrspr && !strFoundDatevLandUrspr))
            {
                fm.OssStSchlOhneLaenderKZ = true;
            }

            // The number of messages is passed as Count, and the path is empty because no file is
            // involved yet.
            if (fm.BuildFehlerListe().Count > 0)
            {
                var strFehlerListe = String.Join(Environment.NewLine, fm.BuildFehlerListe());
                _dataDefinitionResult = new ConvertResult("", strFehlerListe, fm.BuildFehlerListe().Count);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Importiert die Importdaten in die Vorschautabellen
        /// </summary>
        /// <returns>Importiertes DataTable - im Momentan funktionslos</returns>
        public DataTable Preview()
        {
            return null;
        }
    }
}
