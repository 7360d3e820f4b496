/*
 * Builds a single-sheet .xlsx package by hand as a ZIP of six XML parts. The sheet data is
 * generated first: one row element per inner array, one cell element per non-null value. The data
 * is then combined with fixed parts for content types, relationships, the workbook and a two-entry
 * style table. Date cells reference the second style entry, which carries a built-in date format,
 * so a reader sees dates rather than bare serial numbers.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace AkteImporter.Tests
{
    /// <summary>
    /// Writes a minimal .xlsx with one sheet: DateTime cells get a date format, numbers are numeric
    /// cells, strings inline text, null leaves the cell out.
    /// </summary>
    internal static class XlsxDatei
    {
        private const string Ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private const string Rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        public static void Schreiben(string pfad, params object[][] zeilen)
        {
            var daten = new StringBuilder();
            for (var z = 0; z < zeilen.Length; z++)
            {
                // Row and cell references are 1-based, so the first array becomes row 1.
                daten.Append($"<row r=\"{z + 1}\">");
                for (var s = 0; s < zeilen[z].Length; s++)
                {
                    // The column letter is a single character computed from the cell index, so a
                    // row can hold up to 26 cells (A to Z). A null cell is skipped, but the cells
                    // after it keep their letters, e.g. index 2 in the first row is always "C1".
                    var r = $"{(char)('A' + s)}{z + 1}";
                    switch (zeilen[z][s])
                    {
                        case null: break;
                        // Text is inserted as an inline string without escaping, so it must not
                        // contain markup characters.
                        case string text: daten.Append($"<c r=\"{r}\" t=\"inlineStr\"><is><t>{text}</t></is></c>"); break;
                        // A date becomes its OLE Automation serial in invariant format, e.g. 15
                        // January 2024 becomes 45306. Style index 1 picks the cellXfs entry with
                        // numFmtId 14.
                        case DateTime datum: daten.Append($"<c r=\"{r}\" s=\"1\"><v>{datum.ToOADate().ToString(CultureInfo.InvariantCulture)}</v></c>"); break;
                        default: daten.Append($"<c r=\"{r}\"><v>{Convert.ToDouble(zeilen[z][s]).ToString(CultureInfo.InvariantCulture)}</v></c>"); break;
                    }
                }
                daten.Append("</row>");
            }
            // Ids tie the parts together: the package relationship points to the workbook, the
            // sheet's r:id rId1 resolves through the workbook relationships to sheet1.xml, and
            // rId2 names styles.xml.
            var teile = new[]
            {
                ("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                    + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                    + "<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>"
                    + "<Override PartName=\"/xl/styles.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml\"/>"
                    + "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>"),
                ("_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + $"<Relationship Id=\"rId1\" Type=\"{Rel}/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>"),
                ("xl/workbook.xml", $"<workbook xmlns=\"{Ns}\" xmlns:r=\"{Rel}\"><sheets><sheet name=\"Daten\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>"),
                ("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + $"<Relationship Id=\"rId1\" Type=\"{Rel}/worksheet\" Target=\"worksheets/sheet1.xml\"/>"
                    + $"<Relationship Id=\"rId2\" Type=\"{Rel}/styles\" Target=\"styles.xml\"/></Relationships>"),
                ("xl/styles.xml", $"<styleSheet xmlns=\"{Ns}\"><fonts count=\"1\"><font/></fonts><fills count=\"1\"><fill/></fills>"
                    + "<borders count=\"1\"><border/></borders><cellStyleXfs count=\"1\"><xf/></cellStyleXfs>"
                    + "<cellXfs count=\"2\"><xf numFmtId=\"0\"/><xf numFmtId=\"14\" applyNumberFormat=\"1\"/></cellXfs></styleSheet>"),
                ("xl/worksheets/sheet1.xml", $"<worksheet xmlns=\"{Ns}\"><sheetData>{daten}</sheetData></worksheet>"),
            };
            // Create mode makes a new archive and fails if the file already exists.
            using (var zip = ZipFile.Open(pfad, ZipArchiveMode.Create))
            {
                foreach (var (name, xml) in teile)
                {
                    // The entries are UTF-8 without a byte order mark. Each entry stream is closed
                    // by its writer before the next entry is created, since an archive in Create
                    // mode allows only one open entry at a time.
                    using (var writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                        writer.Write(xml);
                }
            }
        }
    }
}
