// Stand-in for the export host: loads AkteImporterDataExportClass as the host does (gInit, the
// properties, gStart, pcolMetaFiles, gTerminate). The host's events are printed by the stand-in
// ExportEventsClass of stubs/Interop.srvExpApp.
using System;
using System.IO;
using Interop.srvExpApp;

namespace ExportHost
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            var export = new AkteImporter.AkteImporterDataExportClass();
            export.gInit(new ExportEventsClass());

            if (args.Length == 5 && args[0] == "auto")
            {
                // auto <system.xml> <source> <outdir> <archivedir>
                export.psDataPath = args[1];
                export.psMetafilePath = Ordner(args[3]);
                export.pvParams = new object[]
                {
                    new object[] { "Auto-Import", "" },
                    new object[] { "Quelldatei", args[2] },
                    new object[] { "Zieldatei", "Buchung_000.mta" },
                    new object[] { "Archiv", args[4] },
                    new object[] { "Vorlage", "" }
                };
            }
            else if (args.Length == 4 && args[0] == "ask")
            {
                // ask <system.xml> <outdir> <name.ext>
                export.psDataPath = args[1];
                export.psMetafilePath = Ordner(args[2]);
                export.pvParams = new object[]
                {
                    new object[] { "Dialog", "" },
                    new object[] { "Quelldatei", "" },
                    new object[] { "Zieldatei", "" },
                    new object[] { "Archiv", "" },
                    new object[] { "Vorlage", args[3] }
                };
            }
            else if (args.Length == 1)
            {
                // <outdir>: no import system, the main window opens in Import mode
                export.psDataPath = "";
                export.psMetafilePath = Ordner(args[0]);
            }
            else
            {
                Console.WriteLine("ExportHost auto <system.xml> <source> <outdir> <archivedir>");
                Console.WriteLine("ExportHost ask <system.xml> <outdir> <name.ext>");
                Console.WriteLine("ExportHost <outdir>");
                return 2;
            }

            export.gStart();
            foreach (var file in export.pcolMetaFiles)
                Console.WriteLine("pcolMetaFiles: " + file);
            export.gTerminate();
            return 0;
        }

        /// <summary>
        /// The class joins psMetafilePath and a file name by concatenation, so it ends in a separator.
        /// </summary>
        private static string Ordner(string path)
        {
            return Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }
    }
}
