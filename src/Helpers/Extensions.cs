/*
 * Extension helpers that cut raw records into field values, test strings against allowed character
 * sets, and pick the header definition whose condition matches a field value. Other helpers
 * compare header collections by name, check and report invalid data-defined definitions, and turn
 * a receipt field value into resolved file paths stored in the header's MtaBelege list. For output
 * files, one helper finds a free file name by adding a number, and another grants read access to
 * everyone. Errors while changing file permissions go to the export event object and are not
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AkteImporter.Data.Types;
using AkteImporter.IO;
using AkteImporter.IO.Export;
using AkteImporter.IO.MtaDocument;
using AkteImporter.Models;
using DevExpress.Spreadsheet;
using Interop.srvExpApp;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace AkteImporter.Helpers
{
    public static class Extensions
    {
        /// <summary>
        /// Cuts s into consecutive fixed-width pieces, one per entry in lengths, and stops at the
        /// first width that is longer than the text left. Any text left over becomes one final
        /// element. Example: "ABCDEFG" with widths 3 and 2 gives "ABC", "DE", "FG". With widths 3
        /// and 5 it gives "ABC", "DEFG". With null lengths the whole string is the only element,
        /// and an empty string gives an empty array.
        /// </summary>
        internal static string[] SplitByLength(this string s, params ColumnLengthInfo[] lengths)
        {
            IList<string> result = new List<string>();
            string rest = s;
            if (lengths != null)
            {
                foreach (ColumnLengthInfo info in lengths)
                {
                    // Take is deferred, but it holds the string that rest points to at this
                    // moment, so reassigning rest on the next lines does not change the characters
                    // enumerated below.
                    IEnumerable<char> chars = rest.Take(info.ColumnLength);
                    if (rest.Count() < info.ColumnLength)
                        break;
                    rest = rest.Remove(0, info.ColumnLength);
                    System.Text.StringBuilder builder = new System.Text.StringBuilder();
                    foreach (char c in chars)
                    {
                        builder.Append(c);
                    }
                    result.Add(builder.ToString());
                }
            }
            if (!string.IsNullOrEmpty(rest))
                result.Add(rest);

            return result.ToArray();
        }

        /// <summary>
        /// Splits on separator only outside delimiter-quoted parts, and drops the delimiter
        /// characters themselves. Example: a;"b;c";d with ';' and '"' gives a, b;c, d. The result
        /// always has at least one element: an empty record gives one empty string, and a trailing
        /// separator gives a trailing empty string.
        /// </summary>
        internal static string[] SplitWithDelimiter(this string record, char separator, char delimiter)
        {
            bool inDelimiters = false;
            List<string> values = new List<string>();
            string temp = String.Empty;
            foreach (char c in record)
            {
                if (c == delimiter)
                {
                    // Delimiters Flag in u.Ä. Zeichenkette umschalten
                    inDelimiters = !inDelimiters;
                }
                // In Delimiter
                else if (c == separator && !inDelimiters)
                {
                    values.Add(temp);
                    temp = String.Empty;
                }
                // Wert anhängen
                else temp += c;
            }
            // Adds the last value, which no separator follows.
            values.Add(temp);
            return values.ToArray();
        }

        /// <summary>
        /// Checks only the character set, not the format, so "-,-" passes, and an empty string
        /// returns true.
        /// </summary>
        internal static bool IsNumeric(this string s)
        {
            const string numericChars = "0123456789-+,.\"/";
            return ContainsOnly(s, numericChars);
        }

        internal static bool IsInt(this string s)
        {
            const string validChars = "0123456789";
            return ContainsOnly(s, validChars);
        }

        internal static bool IsDouble(this string s)
        {
            const string validChars = "0123456789,.";
            return ContainsOnly(s, validChars);
        }

        /// <summary>
        /// Solution of check authorized chars
        /// </summary>
        /// <param name="source"></param>
        /// <param name="contains"></param>
        /// <returns></returns>
        private static bool ContainsOnly(string source, string contains)
        {
            // An empty source never enters the loop and counts as valid.
            foreach (char c in source)
            {
                if (!contains.Contains(c))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Definitions are tried in list order and the first match wins; null means no definition
        /// matched.
        /// </summary>
        internal static ExportRecordHeaderDefinition GetCorrectDefinition(this List<ExportRecordHeaderDefinition> list, string value)
        {
            foreach (ExportRecordHeaderDefinition def in list)
                if (ConditionPositive(value, def))
                    return def;

            return null;
        }

        /// <summary>
        /// Condition is split on commas, and the value matches if any part matches. Every
        /// comparison is case-insensitive through ToLower.
        /// </summary>
        private static bool ConditionPositive(string value, ExportRecordHeaderDefinition definition)
        {
            string[] definitionValues = definition.Condition.Split(',');
            DefinitionType type = definition.DefinitionType;
            foreach (string conValue in definitionValues)
            {
                // Typed comparisons run only for typeable definitions; the equality test below
                // runs in every case, so an exact match always counts.
                if (definition.IsTypeable)
                    switch (type)
                    {
                        case DefinitionType.Is:
                            if (value.ToLower() == conValue.ToLower())
                                return true;
                            break;
                        case DefinitionType.Contains:
                            if (value.ToLower().Contains(conValue.ToLower()))
                                return true;
                            break;
                        case DefinitionType.StartsWith:
                            if (value.ToLower().StartsWith(conValue.ToLower()))
                                return true;
                            break;
                        case DefinitionType.EndsWith:
                            if (value.ToLower().EndsWith(conValue.ToLower()))
                                return true;
                            break;
                        case DefinitionType.IsPositive:
                            // Zero counts as positive. TryParse uses the current culture, so what
                            // counts as a decimal separator depends on it.
                            if (double.TryParse(value, out double d) && d >= 0)
                                return true;
                            break;
                        case DefinitionType.IsNegative:
                            if (double.TryParse(value, out double c) && c < 0)
                                return true;
                            break;
                    }

                // For data-defined definitions the value is compared with Description instead of
                // the condition part, once for each part.
                if (definition.DataDefinition)
                {
                    if (value.ToLower() == definition.Description.ToLower())
                        return true;
                }
                else
                {
                    if (value.ToLower() == conValue.ToLower())
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when both collections have the same count and every Name in items also occurs in
        /// items2, in any order. Example: names A,B against B,A gives true.
        /// </summary>
        public static bool ContentsAreIdentical(this ContentObservableCollection items, ContentObservableCollection items2)
        {
            if (items.Count != items2.Count)
                return false;

            bool exists = true;

            foreach (IExportRecordHeader header in items)
            {
                foreach (IExportRecordHeader header2 in items2)
                {
                    // exists is reset for each header and ends true only if a matching name was
                    // found before the inner loop ends.
                    if (header.Name != header2.Name)
                        exists = false;
                    else
                    {
                        exists = true;
                        break;
                    }
                }
                if(!exists)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Column names are compared with ordinal, case-sensitive string equality.
        /// </summary>
        internal static bool ContainsColumnName(this DataTable table, string columnName)
        {
            foreach (DataColumn dc in table.Columns)
                if (dc.ColumnName == columnName)
                    return true;
            
            return false;
        }

        /// <summary>
        /// Prüft ob für jede Selektionsmethode werte zugeordnet sind
        /// und beim nötigen Datenabschnitt von einem Datenfeld gefüllt sind
        /// </summary>
        public static bool CheckDataDefinedHeaderDefinitions(this IExportRecordHeader header)
        {
            // A null header, a header without definitions and a header without data-defined
            // definitions all count as valid.
            if (header == null)
                return true;
            if (!header.HasDefinitions())
                return true;
            if (!header.HasDataDefinedDefinitions())
                return true;

            foreach (ExportRecordHeaderDefinition def in header.Definitions)
            {
                if (!def.DataDefinitionIsValid)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the Descriptions of all invalid data-defined definitions, joined with ", ", or
        /// null if there are none.
        /// </summary>
        public static string GetInvalidDataDefinedHeaderDefinitions(this IExportRecordHeader header)
        {
            string result = null;
            if (!header.HasDefinitions())
                return null;
            if (!header.HasDataDefinedDefinitions())
                return null;

            foreach (ExportRecordHeaderDefinition def in header.Definitions)
            {
                if (!def.DataDefinitionIsValid)
                    result = string.IsNullOrEmpty(result) ? def.Description : result + ", " + def.Description;
            }
            return result;
        }

        /// <summary>
        /// Resolves the receipt file names in value into full paths and stores them in
        /// header.MtaBelege.BelegListe. A bare file name is placed in BuchBelegPfad, or in
        /// QuelldatenPfad if BuchBelegPfad is empty. A name that has a directory keeps it unless
        /// BuchBelegPfad is set, in which case that directory is replaced. Example: value "r1" with
        /// BuchBelegPfad "C:\B" and extension "pdf" gives "C:\B\r1.pdf".
        /// </summary>
        public static void GetBuchBelege(this IExportRecordHeader header, string value)
        {
            string strTemp = "";
            string[] strBelege;

            // Wenn HeaderFormat nicht Buchungsbeleg -> Zuweisung nicht nötig
            if (header.HeaderFormat != HeaderFormat.Buchungsbeleg)
                return;

            // Wenn Wert des Felds nicht vorbelegt ist -> Zuweisung nicht nötig
            if (value == null)
                return;

            if (value.Length == 0)
                return;

            List<MtaBeleg> blst = new List<MtaBeleg>();
            char sep;
            // Einzelbelegablage
            if (!header.BuchBelegSeparator.HasValue)
            {
                MtaBeleg temp = new MtaBeleg();

                if ((header.BuchBelegPfad == null || header.BuchBelegPfad.ToString() == string.Empty))
                {
                    if (Path.GetDirectoryName(value).ToString() == string.Empty)
                    {
                        strTemp = Path.Combine(header.QuelldatenPfad, value);
                    }
                    else
                    {
                        strTemp = value;
                    }
                }
                else
                {
                    if (Path.GetDirectoryName(value).ToString() == string.Empty)
                    {
                        strTemp = Path.Combine(header.BuchBelegPfad, value);
                    }
                    else
                    {
                        // Replace swaps every occurrence of the directory text within the value,
                        // not just the leading one.
                        strTemp = value.Replace(Path.GetDirectoryName(value).ToString(), header.BuchBelegPfad);
                    }
                }

                // The configured extension is added only when the path has none, so "r1.pdf" stays
                // unchanged.
                if ((header.BuchBelegExtension != null && header.BuchBelegExtension.ToString() != string.Empty) && Path.GetExtension(strTemp).ToString() == string.Empty)
                {
                    strTemp = strTemp + "." + header.BuchBelegExtension;
                }

                temp.PfadDateiName = strTemp;
                blst.Add(temp);
                header.MtaBelege.BelegListe = blst;
                return;
            }

            // Belegablage mit Separator
            sep = ' ';
            // This check always holds here, because the case without a separator has already
            // returned.
            if (header.BuchBelegSeparator.HasValue)
                sep = header.BuchBelegSeparator.Value;
            // Quotes let a file name contain the separator; SplitWithDelimiter removes the quotes.
            strBelege = value.SplitWithDelimiter(sep, '"');
            header.MtaBelege.BelegListe = null;
            foreach (string strBeleg in strBelege)
            {
                // An empty part, e.g. after a trailing separator, names no receipt.
                if (strBeleg.Trim() == string.Empty)
                    continue;
                MtaBeleg temp = new MtaBeleg();
                if ((header.BuchBelegPfad == null || header.BuchBelegPfad.ToString() == string.Empty))
                {
                    if (Path.GetDirectoryName(strBeleg).ToString() == string.Empty)
                    {
                        strTemp = Path.Combine(header.QuelldatenPfad, strBeleg.Trim());
                    }
                    else
                    {
                        strTemp = strBeleg.Trim();
                    }
                }
                else
                {
                    if (Path.GetDirectoryName(strBeleg).ToString() == string.Empty)
                    {
                        strTemp = Path.Combine(header.BuchBelegPfad, strBeleg.Trim());
                    }
                    else
                    {
                        strTemp = strBeleg.Trim().Replace(Path.GetDirectoryName(strBeleg.Trim()).ToString(), header.BuchBelegPfad);
                    }
                }

                if ((header.BuchBelegExtension != null && header.BuchBelegExtension.ToString() != string.Empty) && Path.GetExtension(strTemp).ToString() == string.Empty)
                {
                    strTemp = strTemp + "." + header.BuchBelegExtension;
                }

                temp.PfadDateiName = strTemp;

                if (header.MtaBelege == null)
                {
                    header.MtaBelege.BelegListe = new List<MtaBeleg> { temp };
                    temp = null;
                }
                blst.Add(temp);
                temp = null;
            }
            // The list is built anew on every call, so earlier receipts of the header are
            // replaced, not kept.
            header.MtaBelege.BelegListe = blst;

        }

        /// <summary>
        /// Adds _1, _2 and so on before the extension until a name is free. Example: if report.csv
        /// and report_1.csv exist, the result is report_2.csv. Counting starts at 1 on every call.
        /// </summary>
        internal static string GetUniqueFileName(this string fullPath)
        {
            if (!File.Exists(fullPath))
                return fullPath;

            string filename = Path.GetFileNameWithoutExtension(fullPath);
            string extension = Path.GetExtension(fullPath);
            string path = Path.GetDirectoryName(fullPath);
            int number = 1;
            string result = fullPath;
            while (File.Exists(result))
            {
                result = $"{filename}_{number}{extension}";
                result = Path.Combine(path, result);
                ++number;
            }
            return result;
        }

        internal static void MakeFileReadableForEveryone(this string filePath, ExportEventsClass exportEventsClass)
        {
            try
            {
                var fileInfo = new FileInfo(filePath);
                FileSecurity fileSecurity = fileInfo.GetAccessControl();
                // A read-only allow rule for the World SID, with no inheritance or propagation,
                // since it applies to a single file.
                var accessRule = new FileSystemAccessRule(
                                                            new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                                                            FileSystemRights.Read,
                                                            InheritanceFlags.None,
                                                            PropagationFlags.None,
                                                            AccessControlType.Allow);

                // AddAccessRule changes only the in-memory copy; the following SetAccessControl
                // writes it to the file.
                fileSecurity.AddAccessRule(accessRule);

                // Anwenden der Zugriffsrechte
                fileInfo.SetAccessControl(fileSecurity);
            }
            catch (Exception ex)
            {
                // The error is passed on with code 3003 and the exception source, and the method
                // returns normally.
                exportEventsClass.gExpAppError(3003, ex.Source, "Fehler beim Anpassen der Dateiberechtigungen: " + ex.Message);
            }
        }
    }
}
