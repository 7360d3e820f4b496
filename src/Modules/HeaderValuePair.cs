/*
 * Pairs an export header with a cell value and a definition result; only Value can change after
 * construction.
 */
using AkteImporter.IO.Export;

namespace AkteImporter.Modules
{
    public class HeaderValuePair
    {
        public IExportRecordHeader ExportHeader { get; private set; }
        public string Value { get; set; }
        public string DefinitionResult { get; private set; }

        /// <summary>
        /// Leaves DefinitionResult null.
        /// </summary>
        public HeaderValuePair(IExportRecordHeader header, string value)
            : this(header, value, null)
        {
        }

        public HeaderValuePair(IExportRecordHeader header, string value, string definition)
        {
            ExportHeader = header;
            Value = value;
            DefinitionResult = definition;
        }
    }
}
