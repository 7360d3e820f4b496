// Stand-in for DevExpress.Spreadsheet.CellValueType: the kinds of value a cell holds here.
// ExcelDataReader gives no error values (an error cell reads as empty), so there is no Error.
namespace DevExpress.Spreadsheet
{
    public enum CellValueType
    {
        None,
        Boolean,
        Numeric,
        DateTime,
        Text
    }
}
