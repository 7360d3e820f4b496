/*
 * Tests that Excel sources are read and converted like text sources, through AkteImporterDB. The
 * first test builds an .xlsx with XlsxDatei, starting one row down and one column in, and also
 * reads an .xls kept beside the test binaries. It checks that both give the same formatted cell
 * strings. The second test converts an .xlsx through a Buchung import system into an mta file and
 * checks the fields written.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using AkteImporter.Data;
using Xunit;

namespace AkteImporter.Tests
{
    /// <summary>
    /// Excel source files, read through AkteImporterDB.LoadImportFile as the program joins it.
    /// </summary>
    public class ExcelTests
    {
        [Fact]
        public void XlsxUndXls_GebenDieZellenFormatiert()
        {
            using (var umgebung = new TestUmgebung())
            {
                var xlsx = Path.Combine(umgebung.Ordner, "daten.xlsx");
                XlsxDatei.Schreiben(xlsx,
                    new object[] { null },
                    new object[] { null, "Datum", "Betrag", "Name", "Leer" },
                    new object[] { null, new DateTime(2021, 3, 5), 119.5, "Meier", null });
                // The .xls comes from a Daten folder beside the test binaries. The loop checks it
                // against the same expectations as the generated .xlsx.
                var xls = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Daten", "zellen.xls");

                foreach (var pfad in new[] { xlsx, xls })
                {
                    var db = new AkteImporterDB();
                    db.LoadImportFile(pfad);

                    var zeilen = db.ImportFile.GetLines().Select(l => l.LineResult).ToArray();
                    Assert.Equal(new[] { "Datum", "Betrag", "Name", "Leer" }, zeilen[0].Take(4));
                    // A DateTime cell comes out as day.month.year, the double 119.5 as 119,5 with
                    // a comma, and an empty cell as an empty string.
                    Assert.Equal("05.03.2021", zeilen[1][0]);
                    Assert.Equal("119,5", zeilen[1][1]);
                    Assert.Equal("", zeilen[1][3]);
                }
            }
        }

        [Fact]
        public void Xlsx_WirdZuMtaKonvertiert()
        {
            using (var umgebung = new TestUmgebung())
            {
                var system = umgebung.Importsystem("buchung.xml", "Buchung", "Buchungen", "mta",
                    KonvertierungTests.BuchungHeader, KonvertierungTests.MitUeberschrift);
                var quelle = Path.Combine(umgebung.Ordner, "buchung.xlsx");
                XlsxDatei.Schreiben(quelle,
                    new object[] { "BelegDtm", "Betrag", "Kto", "GKto", "BuTxt" },
                    new object[] { new DateTime(2024, 1, 15), 119, 1200, 8400, "Rechnung 4711" },
                    new object[] { new DateTime(2024, 2, 20), 1000.5, 1000, 1200, "Bareinzahlung" });
                var ziel = Path.Combine(umgebung.Ordner, "buchung.mta");

                var db = new AkteImporterDB();
                db.LoadImportSystem(system);
                db.LoadImportFile(quelle);
                var ergebnis = db.Convert(ziel);

                Assert.False(ergebnis.HasError, ergebnis.ErrorInfo?.Message);
                var mta = File.ReadAllText(ziel, Encoding.Default);
                // Numbers from the sheet are written with two decimals and a point between
                // thousands: 119 becomes 119,00 and 1000.5 becomes 1.000,50.
                Assert.Contains("pcBetrag=119,00", mta);
                Assert.Contains("pcBetrag=1.000,50", mta);
                Assert.Contains("pdtDatum_Beleg=15.01.2024", mta);
                Assert.Contains("plSkNr_Haben=8400", mta);
                Assert.Contains("psText=Bareinzahlung", mta);
            }
        }
    }
}
