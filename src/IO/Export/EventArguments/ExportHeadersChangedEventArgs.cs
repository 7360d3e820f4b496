/*
 * Carries the header that was affected by a change and the kind of change; the constructor sets
 * both, and handlers can only read them.
 */
using System;

namespace AkteImporter.IO.Export.EventArguments
{
    public class ExportHeadersChangedEventArgs : EventArgs
    {
        public IExportRecordHeader AffectedExportRecordHeader { get; private set; }
        public ChangingAction Action { get; private set; }

        public ExportHeadersChangedEventArgs(IExportRecordHeader header, ChangingAction action)
        {
            AffectedExportRecordHeader = header;
            Action = action;
        }
    }
}
