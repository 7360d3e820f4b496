// Stand-in for DevExpress.Spreadsheet.Workbook: reads .xls and .xlsx workbooks through
// ExcelDataReader. Only the members ExcelXlsImport uses.
using System;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace DevExpress.Spreadsheet
{
    public class Workbook : IDisposable
    {
        private readonly List<Worksheet> _worksheets = new List<Worksheet>();

        /// <summary>
        /// The sheets in workbook order, empty ones included; empty until LoadDocument.
        /// </summary>
        public IReadOnlyList<Worksheet> Worksheets
        {
            get { return _worksheets; }
        }

        /// <summary>
        /// Reads every sheet's cell values into memory; the format (.xls or .xlsx) follows from the
        /// file's content. The file is closed again before this returns.
        /// </summary>
        public void LoadDocument(string path)
        {
            var content = new MemoryStream();
            using (var file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                file.CopyTo(content);
            }
            content.Position = 0;

            _worksheets.Clear();
            using (var reader = ExcelReaderFactory.CreateReader(content))
            {
                do
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        for (var column = 0; column < row.Length; column++)
                        {
                            row[column] = reader.GetValue(column);
                        }
                        rows.Add(row);
                    }
                    _worksheets.Add(new Worksheet(reader.Name, rows));
                }
                while (reader.NextResult());
            }
        }

        public void Dispose()
        {
            _worksheets.Clear();
        }
    }
}
