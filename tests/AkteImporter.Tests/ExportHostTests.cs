/*
 * Tests AkteImporterDataExportClass driven the way the export host drives it, and the
 * AkteImporterApp API. The Export helper wires a plug-in to an ExportEventsClass, points
 * psDataPath at the import system and psMetafilePath at an output folder, and passes source,
 * target name and archive folder as name-value pairs in pvParams. gStart then runs the import. The
 * tests check the files written, the pcolMetaFiles collection and the recorded event sequence. The
 * API test uses Convert and its ConvertCompleted event.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AkteImporter.Modules;
using Interop.srvExpApp;
using Xunit;

namespace AkteImporter.Tests
{
    /// <summary>
    /// AkteImporterDataExportClass as the export host calls it, and the .NET API.
    /// </summary>
    public class ExportHostTests
    {
        /// <summary>
        /// gInit is called first with the recorder, so the events of every later gStart land in its
        /// Events list. Each pvParams entry is a two-element array holding a parameter name and its
        /// value.
        /// </summary>
        private static AkteImporterDataExportClass Export(TestUmgebung umgebung, ExportEventsClass events, string system, string quelle)
        {
            var export = new AkteImporterDataExportClass();
            export.gInit(events);
            export.psDataPath = system;
            export.psMetafilePath = Path.Combine(umgebung.Ordner, "aus") + Path.DirectorySeparatorChar;
            export.pvParams = new object[]
            {
                new object[] { "Auto-Import", "" },
                new object[] { "Quelldatei", quelle },
                new object[] { "Zieldatei", "Buchung_000.mta" },
                new object[] { "Archiv", Path.Combine(umgebung.Ordner, "archiv") },
                new object[] { "Vorlage", "" }
            };
            // Both the output folder and the archive folder are created here, before any gStart
            // runs.
            Directory.CreateDirectory(export.psMetafilePath);
            Directory.CreateDirectory(Path.Combine(umgebung.Ordner, "archiv"));
            return export;
        }

        [Fact]
        public void AutoImport_KonvertiertUndArchiviertDieQuelle()
        {
            using (var umgebung = new TestUmgebung())
            {
                var system = umgebung.Importsystem("buchung.xml", "Buchung", "Buchungen", "mta",
                    KonvertierungTests.BuchungHeader, KonvertierungTests.MitUeberschrift);
                var quelle = umgebung.Datei("daten.csv", KonvertierungTests.BuchungCsv);
                var events = new ExportEventsClass();
                var export = Export(umgebung, events, system, quelle);
                // A file with the target name already exists, and the test expects the output
                // under Buchung_000_1.mta rather than in place of the old file.
                File.WriteAllText(Path.Combine(umgebung.Ordner, "aus", "Buchung_000.mta"), "alt");

                export.gStart();

                var ziel = Path.Combine(umgebung.Ordner, "aus", "Buchung_000_1.mta");
                Assert.Contains("[FibBuchung]", File.ReadAllText(ziel));
                // Item and Remove take the index as a boxed short, and index 1 is the first
                // collected file.
                object erste = (short)1;
                Assert.Equal(1, export.pcolMetaFiles.Count());
                Assert.Equal(ziel, export.pcolMetaFiles.Item(ref erste));
                // After a successful run the source is gone from its folder. The archive holds it
                // renamed with eight digits, an underscore, six digits and an underscore in front
                // of the original name.
                Assert.False(File.Exists(quelle));
                Assert.Matches(@"^\d{8}_\d{6}_daten\.csv$", Path.GetFileName(Directory.GetFiles(Path.Combine(umgebung.Ordner, "archiv")).Single()));
                // Events that start with error number 3003 are left out first. What remains must
                // be exactly start, init, done and exit, in that order.
                var ohneRechte = events.Events.Where(e => !e.StartsWith("gExpAppError(3003")).ToArray();
                Assert.Equal(new[] { "gExpAppStart()", "gExpAppExportInit()", "gExpAppExportDone()", "gExpAppExit()" }, ohneRechte);

                // The host removes the first file; later files are still collected.
                umgebung.Datei("daten.csv", KonvertierungTests.BuchungCsv);
                export.gStart();
                export.pcolMetaFiles.Remove(ref erste);
                umgebung.Datei("daten.csv", KonvertierungTests.BuchungCsv);
                export.gStart();
                // The second run gives _2 and the third gives _3. After the removal of index 1
                // (the _1 file), only these two names remain in the collection.
                Assert.Equal(new[] { "Buchung_000_2.mta", "Buchung_000_3.mta" },
                    ((System.Collections.IEnumerable)export.pcolMetaFiles).Cast<string>().Select(Path.GetFileName).OrderBy(n => n));
                export.gTerminate();
            }
        }

        [Fact]
        public void AutoImport_MeldetFehlerUndLaesstDieQuelleLiegen()
        {
            using (var umgebung = new TestUmgebung())
            {
                var system = umgebung.Importsystem("buchung.xml", "Buchung", "Buchungen", "mta",
                    KonvertierungTests.BuchungHeader, KonvertierungTests.MitUeberschrift);
                // Replacing 59,50 with x makes one amount non-numeric, so the run reports error
                // 2001 for the Betrag column.
                var quelle = umgebung.Datei("daten.csv", KonvertierungTests.BuchungCsv.Replace("59,50", "x"));

                var events = new ExportEventsClass();
                var export = Export(umgebung, events, system, quelle);
                export.gStart();
                // The error is the event right after gExpAppStart, and the run still ends with
                // gExpAppExit.
                Assert.StartsWith("gExpAppError(2001, Betrag", events.Events[1]);
                Assert.Equal("gExpAppExit()", events.Events.Last());
                // A failed run leaves the source file in place and collects no output file.
                Assert.True(File.Exists(quelle));
                Assert.Equal(0, export.pcolMetaFiles.Count());
                export.gTerminate();

                events = new ExportEventsClass();
                // An import system path that does not exist makes loading fail. The plug-in shows
                // a modal dialog, which DialogBeantworter records and closes with OK, and reports
                // error 2000 from LoadImportSystem.
                export = Export(umgebung, events, Path.Combine(umgebung.DatenOrdner, "fehlt.xml"), quelle);
                using (var antwort = DialogBeantworter.Mit(DialogResult.OK))
                {
                    export.gStart();
                    Assert.NotEmpty(antwort.Titel);
                }
                Assert.Equal(new[] { "gExpAppStart()", "gExpAppError(2000, LoadImportSystem, Initialisierung fehlgeschlagen!)", "gExpAppExit()" }, events.Events);
                export.gTerminate();
            }
        }

        [Fact]
        public void Api_ConvertMeldetConvertCompleted()
        {
            using (var umgebung = new TestUmgebung())
            {
                var system = umgebung.Importsystem("buchung.xml", "Buchung", "Buchungen", "mta",
                    KonvertierungTests.BuchungHeader, KonvertierungTests.MitUeberschrift);
                var quelle = umgebung.Datei("daten.csv", KonvertierungTests.BuchungCsv);
                var ziel = Path.Combine(umgebung.Ordner, "api.mta");
                ConvertResult gemeldet = null;

                // The app is cast to AkteImporterApp to reach ConvertCompleted. It is disposed in
                // the finally block, so it is released even when an assertion fails.
                var app = (AkteImporterApp)AkteImporterApp.CreateAkteImporterApp(true);
                try
                {
                    app.ConvertCompleted += (sender, ergebnis) => gemeldet = ergebnis;
                    Assert.NotNull(app.LoadImportSystem(system));
                    var ergebnis = app.Convert(quelle, ziel);

                    // The event hands over the very ConvertResult object that Convert returns.
                    Assert.Same(ergebnis, gemeldet);
                    Assert.Equal(ziel, gemeldet.DestinationFilePath);
                    Assert.True(File.Exists(ziel));

                    // The first system is kept before ohne.xml is loaded. ohne.xml has no
                    // HasColumnHeader, yet converting the source with its header line still
                    // succeeds when the kept system is passed explicitly.
                    var mitKopfzeile = app.CurrentImportSystem;
                    app.LoadImportSystem(umgebung.Importsystem("ohne.xml", "Buchung", "Buchungen", "mta",
                        KonvertierungTests.BuchungHeader, "<HasSeparator>true</HasSeparator>"));
                    Assert.False(app.Convert(mitKopfzeile, quelle, ziel).HasError);
                }
                finally
                {
                    app.Dispose();
                }
            }
        }
    }
}
