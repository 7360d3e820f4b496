/*
 * Opens a workbook with DevExpress and exposes the rows of one selected worksheet as string
 * arrays. The constructor records the sheet count, maps the 1-based numbers of non-empty sheets to
 * their names and selects the first sheet. SelectWorkSheet switches sheets by the same 1-based
 * numbering before GetRecords is enumerated. Each row spans the sheet's used range, with every
 * cell converted to text, and Dispose releases the workbook.
 */
using System;
using System.Collections.Generic;
using DevExpress.Spreadsheet;
using AkteImporter.IO.Import.Attributes;

namespace AkteImporter.IO.Import.ImportFormats
{
    [ImportInformation(false, false, true)]
    public class ExcelXlsImport : ImportPlugin
    {
        private Workbook _workbook;
        private Worksheet _worksheet;

        public int WorkSheetCount { get; private set; }
        public Dictionary<int, string> IndexWorkSheetNameDictionary { get; private set; }

        public ExcelXlsImport(string path) : base(path)
        {
            _workbook = new Workbook();
            _workbook.LoadDocument(path);

            WorkSheetCount = _workbook.Worksheets.Count;
            IndexWorkSheetNameDictionary = new Dictionary<int, string>();

            for (var i = 0; i < WorkSheetCount; i++)
            {
                var currentSheet = _workbook.Worksheets[i];
                if (WorksheetHasContent(currentSheet))
                {
                    // Keys are 1-based to match SelectWorkSheet; empty sheets are skipped, so keys
                    // can have gaps, for example 1 and 3 when the second sheet is empty.
                    IndexWorkSheetNameDictionary.Add(i + 1, currentSheet.Name);
                }
            }

            _worksheet = _workbook.Worksheets[0];
        }

        public void SelectWorkSheet(int worksheetNum)
        {
            // Accepts 1 to WorkSheetCount, including empty sheets that the name dictionary leaves
            // out; 0 or a larger number throws.
            if ((worksheetNum < 1) || (worksheetNum > WorkSheetCount))
            {
                throw new IndexOutOfRangeException("Es gibt kein WorkSheet mit diesem Index");
            }

            _worksheet = _workbook.Worksheets[worksheetNum - 1];
        }

        /// <summary>
        /// Iterate through all Lines
        /// </summary>
        public IEnumerable<string[]> GetRecords()
        {
            foreach (var line in ReadLine())
            {
                yield return line;
            }
        }

        /// <summary>
        /// Creates a string Array consisting of all Cells in a specific Row
        /// </summary>
        private IEnumerable<string[]> ReadLine()
        {
            // Only the used range is read, and every row has the same width from LeftColumnIndex
            // to RightColumnIndex; blank cells become empty strings so the columns stay aligned.
            var range = _worksheet.GetUsedRange();

            for (var i = range.TopRowIndex; i <= range.BottomRowIndex; i++)
            {
                var cellList = new List<string>();

                for (var j = range.LeftColumnIndex; j <= range.RightColumnIndex; j++)
                {
                    var cell = _worksheet.Cells[i, j];

                    if (cell.Value.IsEmpty)
                    {
                        cellList.Add("");
                    }
                    else if (cell.Value.Type == CellValueType.DateTime)
                    {
                        // Dates are rendered as dd.MM.yyyy rather than in the cell's display
                        // format, and numbers use the raw value formatted with the current
                        // culture.
                        cellList.Add(cell.Value.DateTimeValue.ToString("dd.MM.yyyy"));
                    }
                    else if (cell.Value.Type == CellValueType.Numeric)
                    {
                        cellList.Add(cell.Value.NumericValue.ToString());
                    }
                    else
                    {
                        cellList.Add(cell.DisplayText);
                    }
                }

                yield return cellList.ToArray();
            }
        }

        private bool WorksheetHasContent(Worksheet sheet)
        {
            var usedRange = sheet.GetUsedRange();
            return (usedRange.RowCount > 0) && (usedRange.ColumnCount > 0);
        }

        public sealed override void Dispose()
        {
            _worksheet = null;

            if (_workbook != null)
            {
                _workbook.Dispose();
                _workbook = null;
            }
        }
    }
}
