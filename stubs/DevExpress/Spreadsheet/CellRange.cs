// Stand-in for DevExpress.Spreadsheet.CellRange: a block of cells given by 0-based row and column
// indexes. Only the members ExcelXlsImport uses.
namespace DevExpress.Spreadsheet
{
    public class CellRange
    {
        internal CellRange(int topRowIndex, int bottomRowIndex, int leftColumnIndex, int rightColumnIndex)
        {
            TopRowIndex = topRowIndex;
            BottomRowIndex = bottomRowIndex;
            LeftColumnIndex = leftColumnIndex;
            RightColumnIndex = rightColumnIndex;
        }

        public int TopRowIndex { get; private set; }
        public int BottomRowIndex { get; private set; }
        public int LeftColumnIndex { get; private set; }
        public int RightColumnIndex { get; private set; }

        public int RowCount
        {
            get { return BottomRowIndex - TopRowIndex + 1; }
        }

        public int ColumnCount
        {
            get { return RightColumnIndex - LeftColumnIndex + 1; }
        }
    }
}
