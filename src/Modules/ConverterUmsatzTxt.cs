/*
 * Converts the cells of a transaction row for export and treats the Belastung and Gutschrift
 * columns as a pair in which exactly one must be nonzero. CheckCell is called once per cell, and
 * nextRow marks the start of a new row. Whichever pair column comes first stores its preformatted
 * value in _belastungGutschrift. The second column is then checked against that value and throws a
 * double-value or missing-value exception if the pair breaks the rule. Belastung is then made
 * negative and Gutschrift positive, with a plain zero cleared to null, and BuText is cut to 27
 * characters.
 */
using System;
using System.Globalization;
using AkteImporter.IO.Export;
using AkteImporter.IO.Import;
using AkteImporter.Models;
using AkteImporter.Plugins.Base;
using AkteImporter.Plugins.Exceptions.Base;

namespace AkteImporter.Modules
{
    public class ConverterUmsatzTxt : Converter
    {
        /// <summary>
        /// Holds the preformatted value of whichever pair column was read first in the current row;
        /// null means neither column of the pair has been read yet.
        /// </summary>
        private string _belastungGutschrift = null;
        public ConverterUmsatzTxt(ImportFile importFile, ExportPluginBase exportPlugin, ConvertContext context)
            : base(importFile, exportPlugin, context) { }

        public override string CheckCell(string aktCell, IExportRecordHeader header, bool nextRow)
        {
            // The reset comes before the switch so that the first pair column of a new row takes
            // the "first read" branch rather than being checked against the previous row.
            if (nextRow)
            {
                _belastungGutschrift = null;
            }
            string returnValue;
            string preparsed;

            switch (header.Name)
            {
                case "Belastung":
                    if (_belastungGutschrift == null)
                    {
                        preparsed = PreParseFormat(aktCell, header, false);
                        // The raw value is kept here, including "0", so that the second column can
                        // tell whether the first one carried an amount.
                        _belastungGutschrift = preparsed;
                    }
                    else
                    {
                        // The earlier column counts as empty when it is "0" or empty, and in that
                        // case this column has to supply the amount.
                        var isBelastung = _belastungGutschrift == "0" || string.IsNullOrEmpty(_belastungGutschrift);
                        preparsed = PreParseFormat(aktCell, header, isBelastung);
                        if (!isBelastung)
                        {
                            // Both columns are nonzero here; for example, Gutschrift "10" read
                            // first and Belastung "5" now raises PluginDoubleValueException.
                            if (!string.IsNullOrEmpty(preparsed) && preparsed != "0")
                            {
                                throw new PluginDoubleValueException("Doppelte Werte in den Spalten " +
                                    $"Gutschrift: {_belastungGutschrift} und Belastung: {preparsed} gefunden.");
                            }
                        }
                        else
                        {
                            // Both columns are zero or empty, so the row has no amount at all.
                            if (preparsed == "0" || string.IsNullOrEmpty(preparsed))
                            {
                                throw new PluginMissingValueException(
                                    "Fehlende Werte in den Spalten Gutschrift und Belastung gefunden.\r\n" +
                                    "In einer der beiden Spalten muss ein Wert <> 0 angegeben werden.");
                            }
                        }
                    }
                    // Bei der Spalte Belastung muss das Vorzeichen umgekehrt werden, wenn es größer als 0 ist (0.4.23)
                    if (decimal.TryParse(preparsed, out decimal belastung))
                    {
                        // The value is parsed with the current culture; for example, "5" becomes
                        // -5 and is written as "-5", while "-3" stays "-3".
                        if (belastung > 0)
                        {
                            belastung *= -1;
                        }
                        preparsed = belastung.ToString(CultureInfo.CurrentCulture);
                        // Only a zero without decimals formats as "0" and is cleared to null; a
                        // decimal such as 0.00 keeps its scale and formats as "0.00" or "0,00".
                        if (preparsed == "0")
                            preparsed = null;
                    }
                    returnValue = preparsed;
                    break;
                case "Gutschrift":
                    // Wird die Gutschrift als erstes geparsed, und ist sie 0, wird "null" gesetzt (0.4.23)
                    if (_belastungGutschrift == null)
                    {
                        preparsed = PreParseFormat(aktCell, header, false);
                        // The value is stored before a "0" is cleared to null, because null
                        // means that neither column of the pair has been read yet.
                        _belastungGutschrift = preparsed;
                        if (preparsed == "0") preparsed = null;
                    }
                    else
                    {
                        var isBelastung = _belastungGutschrift == "0" || string.IsNullOrEmpty(_belastungGutschrift);
                        preparsed = PreParseFormat(aktCell, header, isBelastung);
                        if (!isBelastung)
                        {
                            if (!string.IsNullOrEmpty(preparsed) && preparsed != "0")
                            {
                                throw new PluginDoubleValueException("Doppelte Werte in den Spalten " +
                                    $"Gutschrift: {preparsed} und Belastung: {_belastungGutschrift} gefunden..\r\n" +
                                    "In einer der beiden Spalten muss ein Wert = 0 angegeben werden.");
                            }
                        }
                        else
                        {
                            if (preparsed == "0" || string.IsNullOrEmpty(preparsed))
                            {
                                throw new PluginMissingValueException(
                                    "Fehlende Werte in den Spalten Gutschrift und Belastung gefunden.\r\n" +
                                    "In einer der beiden Spalten muss ein Wert <> 0 angegeben werden.");
                            }
                        }
                    }
                    // Bei der Spalte Gutschrift muss das Vorzeichen umgekehrt werden, wenn es kleiner als 0 ist (0.4.23)
                    if (decimal.TryParse(preparsed, out decimal gutschrift))
                    {
                        // The sign is forced positive; for example, "-7" becomes "7", while "7"
                        // stays "7".
                        if (gutschrift < 0 )
                        {
                            gutschrift *= -1;
                        }
                        preparsed = gutschrift.ToString(CultureInfo.CurrentCulture);
                        if (preparsed == "0")
                            preparsed = null;
                    }
                    returnValue = preparsed;
                    break;
                case "BuText":
                    var maxEntries = 27;
                    // BuText and all other columns are passed to PreParseFormat with true as the
                    // third argument, whatever the pair state.
                    var buText = PreParseFormat(aktCell, header, true);
                    // Text longer than 27 characters keeps only its first 27; for example, a
                    // 30-character text loses its last 3 characters.
                    returnValue = buText.Length > maxEntries ? buText.Substring(0, maxEntries) : buText;
                    break;
                default:
                    returnValue = PreParseFormat(aktCell, header, true);
                    break;
            }

            return returnValue;
        }

        internal override void CheckPflichtfeld(string format, IExportRecordHeader header)
        {
            // An error is raised only for a Required header whose formatted value is null or
            // empty; every other case returns silently.
            if (header.HeaderType != HeaderType.Required) return;
            if (!string.IsNullOrEmpty(format)) return;

            string errMsg;
            switch (header.Name)
            {
                // Both pair columns share one message, because either of them may hold the amount.
                case "Gutschrift":
                case "Belastung":
                    errMsg = $"Fehlender Wert für die Pflichtfelder Gutschrift und Belastung ";
                    break;
                default:
                    errMsg = $"Fehlender Wert für das Pflichtfeld {header.Name} ";
                    break;
            }
            throw new PluginException(errMsg);
        }
    }
}
