// Stand-in for Interop.srvExpApp (the export host's COM interop): the plug-in interfaces that
// AkteImporterDataExportClass implements, and the host's events, which are written down in a list
// and on the console so that a caller can see them.
using System;
using System.Collections.Generic;

namespace Interop.srvExpApp
{
    public interface _DataExportClass
    {
        bool pbFlag { get; set; }
        VBA.Collection pcolMetaFiles { get; }
        VBA.Collection pcolSourceFiles { get; }
        int plExportID { get; set; }
        int plObject { get; set; }
        int plPegasusID { get; set; }
        string psDataPath { get; set; }
        string psMetafilePath { get; set; }
        object pvParams { get; set; }
        void gActivate();
        void gInit(ExportEventsClass oExportEvents);
        void gStart();
        void gTerminate();
    }

    public interface DataExportClass : _DataExportClass
    {
    }

    /// <summary>
    /// The host's events. Each call is kept in <see cref="Events"/> as "name(arguments)".
    /// </summary>
    public class ExportEventsClass
    {
        public List<string> Events { get; } = new List<string>();

        public void gExpAppStart() { Write("gExpAppStart()"); }
        public void gExpAppExportInit() { Write("gExpAppExportInit()"); }
        public void gExpAppExportDone() { Write("gExpAppExportDone()"); }
        public void gExpAppExit() { Write("gExpAppExit()"); }
        public void gExpAppProgressFile(int file) { Write($"gExpAppProgressFile({file})"); }
        public void gExpAppError(int number, string source, string description)
        {
            Write($"gExpAppError({number}, {source}, {description})");
        }

        private void Write(string call)
        {
            Events.Add(call);
            Console.WriteLine(call);
        }
    }
}
