/*
 * Sets up an isolated environment for one test. Construction sets the de-DE culture for the
 * current thread and as the default for threads started later, creates a uniquely named temp
 * folder with a Data subfolder, and points the two process-wide environment variables at them.
 * Datei and Importsystem write source files and import-system XML into those folders. Dispose
 * clears the variables and deletes the folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace AkteImporter.Tests
{
    /// <summary>
    /// A fresh data folder (AKTEIMPORTER_DATA), database file (AKTEIMPORTER_DB) and the de-DE culture
    /// for one test.
    /// </summary>
    public sealed class TestUmgebung : IDisposable
    {
        public string Ordner { get; }
        public string DatenOrdner { get; }

        public TestUmgebung()
        {
            // The tests rely on German formats such as "15.01.2024" and "-59,5", so the culture is
            // set both for the current thread and as the default for new threads.
            var kultur = new CultureInfo("de-DE");
            CultureInfo.DefaultThreadCurrentCulture = kultur;
            CultureInfo.DefaultThreadCurrentUICulture = kultur;
            Thread.CurrentThread.CurrentCulture = kultur;
            Thread.CurrentThread.CurrentUICulture = kultur;

            // The "N" format gives 32 hex digits without hyphens, so each test gets its own
            // folder.
            Ordner = Path.Combine(Path.GetTempPath(), "AkteImporterTest_" + Guid.NewGuid().ToString("N"));
            DatenOrdner = Path.Combine(Ordner, "Data");
            Directory.CreateDirectory(DatenOrdner);
            Environment.SetEnvironmentVariable("AKTEIMPORTER_DATA", DatenOrdner);
            Environment.SetEnvironmentVariable("AKTEIMPORTER_DB", Path.Combine(Ordner, "AkteDb.sqlite"));
        }

        /// <summary>
        /// Writes an ANSI (Windows-1252) text file into the test folder and gives its path.
        /// </summary>
        public string Datei(string name, string inhalt)
        {
            var pfad = Path.Combine(Ordner, name);
            // Source files are written in code page 1252, so a character like "€" in a column name
            // takes a single byte.
            File.WriteAllText(pfad, inhalt, Encoding.GetEncoding(1252));
            return pfad;
        }

        /// <summary>
        /// Writes an import-system XML with the given headers and settings into the data folder.
        /// </summary>
        public string Importsystem(string dateiname, string plugin, string titel, string erweiterung, string header, string einstellungen)
        {
            var pfad = Path.Combine(DatenOrdner, dateiname);
            File.WriteAllText(pfad,
                "<?xml version=\"1.0\"?><ImportSystem><ID>-1</ID><DbId>-1</DbId>"
                + $"<PluginInfo><PluginName>{plugin}</PluginName><PluginTitle>{titel}</PluginTitle><PluginVersion>1</PluginVersion>"
                + $"<PluginExtension>{erweiterung}</PluginExtension></PluginInfo>"
                + $"<ConvertContext><ExportHeaders>{header}</ExportHeaders></ConvertContext>"
                + $"<ImportSettings>{einstellungen}</ImportSettings><Name>Test {titel}</Name></ImportSystem>",
                Encoding.UTF8);
            return pfad;
        }

        /// <summary>
        /// Builds one ExportRecordHeader fragment whose Title equals its Name. The
        /// HeaderDatenQuelle element is written only when quelle is given. For example, Header(8,
        /// "ABGKreis", "Numeric", "Required") yields position 8 with format Numeric and type
        /// Required.
        /// </summary>
        public static string Header(int position, string name, string format, string typ, string quelle = null)
        {
            return $"<ExportRecordHeader><Position>{position}</Position><Name>{name}</Name><Title>{name}</Title>"
                   + $"<HeaderFormat>{format}</HeaderFormat><HeaderType>{typ}</HeaderType>"
                   + (quelle == null ? "" : $"<HeaderDatenQuelle>{quelle}</HeaderDatenQuelle>")
                   + "</ExportRecordHeader>";
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("AKTEIMPORTER_DATA", null);
            Environment.SetEnvironmentVariable("AKTEIMPORTER_DB", null);
            // Only IOException is ignored, for example a file still held open. Any other exception
            // from the delete propagates out of Dispose.
            try { Directory.Delete(Ordner, true); } catch (IOException) { }
        }
    }
}
