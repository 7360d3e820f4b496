// Stand-in for DevExpress.Spreadsheet.Worksheet and its cell collection: one sheet's cell values
// as read by Workbook.LoadDocument. Only the members ExcelXlsImport uses.
using System.Collections.Generic;

namespace DevExpress.Spreadsheet
{
    public class Worksheet
    {
        private readonly IList<object[]> _rows;

        internal Worksheet(string name, IList<object[]> rows)
        {
            Name = name;
            _rows = rows;
            Cells = new CellCollection(this);
        }

        public string Name { get; private set; }

        /// <summary>
        /// Cells by 0-based row and column; cells outside the data are empty.
        /// </summary>
        public CellCollection Cells { get; private set; }

        /// <summary>
        /// The smallest range holding every cell with a value. A sheet without values gives a range
        /// with RowCount and ColumnCount 0 (bottom above top, right left of left).
        /// </summary>
        public CellRange GetUsedRange()
        {
            int top = -1, bottom = -1, left = -1, right = -1;
            for (var row = 0; row < _rows.Count; row++)
            {
                for (var column = 0; column < _rows[row].Length; column++)
                {
                    if (CellValue.FromObject(_rows[row][column]).IsEmpty)
                    {
                        continue;
                    }
                    if (top < 0)
                    {
                        top = row;
                    }
                    bottom = row;
                    if ((left < 0) || (column < left))
                    {
                        left = column;
                    }
                    if (column > right)
                    {
                        right = column;
                    }
                }
            }

            return (top < 0) ? new CellRange(0, -1, 0, -1) : new CellRange(top, bottom, left, right);
        }

        internal object GetRawValue(int row, int column)
        {
            if ((row < 0) || (row >= _rows.Count) || (column < 0) || (column >= _rows[row].Length))
            {
                return null;
            }
            return _rows[row][column];
        }
    }

    public class CellCollection
    {
        private readonly Worksheet _worksheet;

        internal CellCollection(Worksheet worksheet)
        {
            _worksheet = worksheet;
        }

        public Cell this[int rowIndex, int columnIndex]
        {
            get { return new Cell(CellValue.FromObject(_worksheet.GetRawValue(rowIndex, columnIndex))); }
        }
    }
}
