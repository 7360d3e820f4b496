// Stand-in for DevExpress.Spreadsheet.Cell and CellValue: a cell's value as ExcelDataReader gives
// it (DateTime, double, string, bool or nothing). Only the members ExcelXlsImport uses.
using System;
using System.Globalization;

namespace DevExpress.Spreadsheet
{
    public class Cell
    {
        internal Cell(CellValue value)
        {
            Value = value;
        }

        public CellValue Value { get; private set; }

        /// <summary>
        /// The value as shown: text as it is, TRUE or FALSE, numbers and dates in the current
        /// culture, "" for an empty cell.
        /// </summary>
        public string DisplayText
        {
            get { return Value.ToString(); }
        }
    }

    public class CellValue
    {
        private readonly object _value;

        private CellValue(object value, CellValueType type)
        {
            _value = value;
            Type = type;
        }

        public CellValueType Type { get; private set; }

        public bool IsEmpty
        {
            get { return Type == CellValueType.None; }
        }

        public DateTime DateTimeValue
        {
            get { return (Type == CellValueType.DateTime) ? (DateTime)_value : DateTime.MinValue; }
        }

        public double NumericValue
        {
            get { return (Type == CellValueType.Numeric) ? (double)_value : 0; }
        }

        /// <summary>
        /// Sorts a value from ExcelDataReader by kind; null and "" count as empty, any other
        /// number type becomes a double.
        /// </summary>
        internal static CellValue FromObject(object value)
        {
            if ((value == null) || (value is DBNull) || ((value is string text) && (text.Length == 0)))
            {
                return new CellValue(null, CellValueType.None);
            }
            if (value is DateTime)
            {
                return new CellValue(value, CellValueType.DateTime);
            }
            if (value is bool)
            {
                return new CellValue(value, CellValueType.Boolean);
            }
            if (value is string)
            {
                return new CellValue(value, CellValueType.Text);
            }
            if (value is IConvertible)
            {
                return new CellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture), CellValueType.Numeric);
            }
            return new CellValue(value.ToString(), CellValueType.Text);
        }

        public override string ToString()
        {
            switch (Type)
            {
                case CellValueType.None:
                    return "";
                case CellValueType.Boolean:
                    return (bool)_value ? "TRUE" : "FALSE";
                default:
                    return Convert.ToString(_value, CultureInfo.CurrentCulture);
            }
        }
    }
}
