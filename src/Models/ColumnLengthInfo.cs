using System;

namespace AkteImporter.Models
{
    /// <summary>
    /// One column of a fixed-width source file: its name and its length in characters.
    /// </summary>
    [Serializable]
    public class ColumnLengthInfo
    {
        public string ColumnName { get; set; }
        public int ColumnLength { get; set; }
    }
}
