/*
 * Tests converting CSV sources into the host's formats with import systems written by
 * TestUmgebung. The shared BuchungHeader, MitUeberschrift and BuchungCsv describe a booking system
 * and a three-row source with a header line. Each test writes a system file and a source into a
 * fresh environment, then runs LoadImportSystem, LoadImportFile and Convert on one AkteImporterDB.
 * It checks either the written file or the ErrorInfo of the result. Buchung output is read as code
 * page 1252, and UmsatzTXT output as backslash-separated lines.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using AkteImporter.Data;
using Xunit;

namespace AkteImporter.Tests
{
    /// <summary>
    /// Converting a source file with an import system, through AkteImporterDB as the program joins it.
    /// </summary>
    public class KonvertierungTests
    {
        /// <summary>
        /// Each Header call gives one column: a field number, then the name, the format, the type
        /// and, for PreDefined columns, an extra text. In the UmsatzTxt test the field number is
        /// the position in the output line. Kto and GKto are required predefined accounts, and
        /// BuTxt is optional text.
        /// </summary>
        internal static string BuchungHeader =
            TestUmgebung.Header(20, "BelegDtm", "Date", "Required")
            + TestUmgebung.Header(0, "Betrag", "Numeric", "Required")
            + TestUmgebung.Header(11, "Kto", "Account", "Required PreDefined", "Importdaten Vordefiniert")
            + TestUmgebung.Header(12, "GKto", "Account", "Required PreDefined", "Importdaten Vordefiniert")
            + TestUmgebung.Header(19, "BuTxt", "AlphaNumeric", "Default");

        /// <summary>
        /// Both flags are spliced into the system file: the fields are separated, and the first
        /// source line is a header line rather than data.
        /// </summary>
        internal const string MitUeberschrift = "<HasSeparator>true</HasSeparator><HasColumnHeader>true</HasColumnHeader>";

        /// <summary>
        /// Three bookings, two in January and one in February, in German number format: a comma as
        /// the decimal separator and a point between thousands.
        /// </summary>
        internal const string BuchungCsv =
            "BelegDtm;Betrag;Kto;GKto;BuTxt\r\n"
            + "15.01.2024;119,00;1200;8400;Rechnung 4711\r\n"
            + "16.01.2024;59,50;1200;8400;Gutschrift Bürobedarf\r\n"
            + "20.02.2024;1.000,00;1000;1200;Bareinzahlung\r\n";

        [Fact]
        public void BuchungMta_SchreibtJeMonatEineFibBuchung()
        {
            using (var umgebung = new TestUmgebung())
            {
                var system = umgebung.Importsystem("buchung.xml", "Buchung", "Buchungen", "mta",
                    BuchungHeader + TestUmgebung.Header(27, "Menge1", "Numeric", "Default"), MitUeberschrift);
                // Every line end gets ;2,5 added in front of it, and then the header line's added
                // cell is renamed to Menge. For example, a data line becomes ...;Rechnung
                // 4711;2,5, while the header line ends with BuTxt;Menge.
                var quelle = umgebung.Datei("buchung.csv", BuchungCsv.Replace("\r\n", ";2,5\r\n").Replace("BuTxt;2,5", "BuTxt;Menge"));
                var ziel = Path.Combine(umgebung.Ordner, "Buchung_000.mta");

                var db = new AkteImporterDB();
                // A non-null result from LoadImportSystem shows that the system file was accepted.
                Assert.NotNull(db.LoadImportSystem(system));
                db.LoadImportFile(quelle);
                var ergebnis = db.Convert(ziel);

                Assert.False(ergebnis.HasError, ergebnis.ErrorInfo?.Message);
                // Reading the file as code page 1252 lets text with umlauts, such as Bürobedarf,
                // compare as written.
                var mta = File.ReadAllText(ziel, Encoding.GetEncoding(1252));
                // The three rows fall in two months, so two [FibBuchung] sections are expected.
                // Each section's Buchzeitraum is the first day of its month.
                Assert.Equal(2, Regex.Matches(mta, @"\[FibBuchung\]").Count);
                Assert.Contains("pdtBuchzeitraum=01.01.2024", mta);
                Assert.Contains("pdtBuchzeitraum=01.02.2024", mta);
                Assert.Contains("pcBetrag=119,00", mta);
                Assert.Contains("pcBetrag=1.000,00", mta);
                Assert.Contains("pdtDatum_Beleg=15.01.2024", mta);
                // Kto 1200 is written as the Soll account and GKto 8400 as the Haben account.
                Assert.Contains("plSkNr_Haben=8400", mta);
                Assert.Contains("plSkNr_Soll=1200", mta);
                Assert.Contains("psText=Rechnung 4711", mta);
                Assert.Contains("psText=Gutschrift Bürobedarf", mta);
                // No column maps to Valuta, yet the February row's document date is expected as
                // pdtValuta.
                Assert.Contains("pdtValuta=20.02.2024", mta);
                Assert.Contains("pcMenge1=2,5", mta);
                // The file must end with the END_OF_FILE marker once trailing whitespace is
                // trimmed.
                Assert.EndsWith("END_OF_FILE", mta.TrimEnd());

                // an OSS Skonto rate with a fractional part, and one left empty
                system = umgebung.Importsystem("oss.xml", "Buchung", "Buchungen", "mta",
                    BuchungHeader + TestUmgebung.Header(48, "10itStSchlZuwSkto", "AlphaNumeric", "Default")
                    + TestUmgebung.Header(58, "OssISO2Land_Skonto", "AlphaNumeric", "Default")
                    + TestUmgebung.Header(59, "OssISO2StSatz_Skonto", "Numeric", "Default"), MitUeberschrift);
                db = new AkteImporterDB();
                db.LoadImportSystem(system);
                // The source names differ from the header names (StSchl, Land and Satz against
                // 10itStSchlZuwSkto, OssISO2Land_Skonto and OssISO2StSatz_Skonto). The tests here
                // rely on the columns pairing with the headers in order.
                db.LoadImportFile(umgebung.Datei("oss.csv", "BelegDtm;Betrag;Kto;GKto;BuTxt;StSchl;Land;Satz\r\n"
                    + "15.01.2024;119,00;1200;8400;Rechnung 4711;;FR;5,5\r\n16.01.2024;59,50;1200;8400;Gutschrift;;;\r\n"));
                ergebnis = db.Convert(ziel);

                Assert.False(ergebnis.HasError, ergebnis.ErrorInfo?.Message);
                // Only the first row has a rate, 5,5. Exactly one pcOssStSatz_Skonto=5,5 means the
                // fraction is kept and the second row, whose OSS cells are empty, does not write
                // that value.
                Assert.Single(Regex.Matches(File.ReadAllText(ziel, Encoding.GetEncoding(1252)), "pcOssStSatz_Skonto=5,5"));
            }
        }

        [Fact]
        public void BuchungMta_SchreibtDieBelegeDerZeile()
        {
            using (var umgebung = new TestUmgebung())
            {
                var belege = Path.Combine(umgebung.Ordner, "Belege");
                // WithDocs enables document paths. Each Buchungsbeleg cell is split at
                // DocSeparator, given as the character code of the comma. Each part becomes
                // DocPath plus the part plus .pdf.
                var system = umgebung.Importsystem("buchung.xml", "Buchung", "Buchungen", "mta",
                    BuchungHeader + TestUmgebung.Header(66, "Buchungsbeleg", "Buchungsbeleg", "Default"),
                    MitUeberschrift + $"<WithDocs>true</WithDocs><DocPath>{belege}</DocPath><FileExtension>pdf</FileExtension><DocSeparator>{(int)','}</DocSeparator>");
                var quelle = umgebung.Datei("buchung.csv", "BelegDtm;Betrag;Kto;GKto;BuTxt;Belege\r\n15.01.2024;119,00;1200;8400;Rechnung 4711;R1,R2,\r\n");
                var ziel = Path.Combine(umgebung.Ordner, "Buchung_000.mta");

                var db = new AkteImporterDB();
                db.LoadImportSystem(system);
                db.LoadImportFile(quelle);
                var ergebnis = db.Convert(ziel);

                Assert.False(ergebnis.HasError, ergebnis.ErrorInfo?.Message);
                var mta = File.ReadAllText(ziel, Encoding.GetEncoding(1252));
                // The cell R1,R2, gives three parts, but the trailing empty one is not counted, so
                // two documents are expected.
                Assert.Contains("plAnzDok=2", mta);
                // The capture stops at \r because the mta lines end in CR LF.
                Assert.Equal(new[] { Path.Combine(belege, "R1.pdf"), Path.Combine(belege, "R2.pdf") },
                    Regex.Matches(mta, @"psDokPfadName=(.*)\r").Cast<Match>().Select(m => m.Groups[1].Value));
            }
        }

        [Fact]
        public void BuchungMta_LiestBetraegeUnabhaengigVonKulturUndText()
        {
            using (var umgebung = new TestUmgebung())
            {
                var system = umgebung.Importsystem("buchung.xml", "Buchung", "Buchungen", "mta", BuchungHeader, MitUeberschrift);
                var ziel = Path.Combine(umgebung.Ordner, "englisch.mta");
                var db = new AkteImporterDB();
                db.LoadImportSystem(system);
                // The source is loaded while the culture is still German; only Convert runs under
                // en-US.
                db.LoadImportFile(umgebung.Datei("buchung.csv", BuchungCsv));
                // a machine whose culture has the point as decimal separator
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // The German amounts are still read correctly, but they are written in the current
                // culture: 119,00 becomes 119.00 and 1.000,00 becomes 1,000.00.
                var ergebnis = db.Convert(ziel);
                // The culture is set back to de-DE right after the call, so the later conversion
                // here writes German formats again.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");

                Assert.False(ergebnis.HasError, ergebnis.ErrorInfo?.Message);
                var mta = File.ReadAllText(ziel, Encoding.GetEncoding(1252));
                Assert.Contains("pcBetrag=119.00", mta);
                Assert.Contains("pcBetrag=1,000.00", mta);

                // an amount with the Soll/Haben flag spelt out
                var kennzeichen = "<Definitions>"
                    + "<ExportRecordHeaderDefinition><Description>Kennzeichen für Haben</Description><Condition>Haben</Condition><Value>H</Value><IsTypeable>true</IsTypeable><DefinitionType>Contains</DefinitionType></ExportRecordHeaderDefinition>"
                    + "<ExportRecordHeaderDefinition><Description>Kennzeichen für Soll</Description><Condition>Soll</Condition><Value>S</Value><IsTypeable>true</IsTypeable><DefinitionType>Contains</DefinitionType></ExportRecordHeaderDefinition>"
                    + "</Definitions></ExportRecordHeader>";
                // The Betrag header is replaced by BetragSHKz in NumericAlphaNumeric format, with
                // two definitions: text containing Haben maps to H and text containing Soll maps
                // to S. The replaced text includes the header's closing tag, which kennzeichen
                // supplies again after its Definitions.
                system = umgebung.Importsystem("shkz.xml", "Buchung", "Buchungen", "mta",
                    BuchungHeader.Replace("<Name>Betrag</Name><Title>Betrag</Title><HeaderFormat>Numeric</HeaderFormat><HeaderType>Required</HeaderType></ExportRecordHeader>",
                        "<Name>BetragSHKz</Name><Title>BetragSHKz</Title><HeaderFormat>NumericAlphaNumeric</HeaderFormat><HeaderType>Required</HeaderType>" + kennzeichen),
                    MitUeberschrift);
                ziel = Path.Combine(umgebung.Ordner, "shkz.mta");
                db = new AkteImporterDB();
                db.LoadImportSystem(system);
                db.LoadImportFile(umgebung.Datei("shkz.csv", "BelegDtm;Betrag;Kto;GKto;BuTxt\r\n15.01.2024;119,00 Haben;1200;8400;Rechnung 4711\r\n"));
                ergebnis = db.Convert(ziel);

                Assert.False(ergebnis.HasError, ergebnis.ErrorInfo?.Message);
                mta = File.ReadAllText(ziel, Encoding.GetEncoding(1252));
                Assert.Contains("pcBetrag=119,00", mta);
                // The value 119,00 Haben gives the amount 119,00 and turns the accounts around.
                // Kto 1200 is now in plSkNr_Haben, where the plain Betrag test had GKto 8400.
                Assert.Contains("plSkNr_Haben=1200", mta);
            }
        }

        [Fact]
        public void UmsatzTxt_SchreibtFelderAnIhrenPositionen()
        {
            using (var umgebung = new TestUmgebung())
            {
                // The field numbers are the positions in the output line: Blz 0, KtoNr 1, Valuta
                // 3, VwZwck1 5, Betrag 10 and BuTag 13.
                var header = TestUmgebung.Header(0, "Blz", "Numeric", "PreDefined", "Importdaten Vordefiniert")
                             + TestUmgebung.Header(1, "KtoNr", "AlphaNumeric", "Required PreDefined", "Importdaten Vordefiniert")
                             + TestUmgebung.Header(3, "Valuta", "Date", "Required")
                             + TestUmgebung.Header(13, "BuTag", "Date", "Required")
                             + TestUmgebung.Header(10, "Betrag", "Numeric", "Required")
                             + TestUmgebung.Header(5, "VwZwck1", "AlphaNumeric", "Default");
                var system = umgebung.Importsystem("umsatz.xml", "UmsatzTXT", "Bankumsätze", "txt", header, MitUeberschrift);
                var quelle = umgebung.Datei("umsatz.csv",
                    "Blz;KtoNr;Valuta;BuTag;Betrag;VwZweck\r\n"
                    + "37040044;0123456789;15.01.2024;15.01.2024;-119,00;Rechnung 4711\r\n"
                    + "37040044;0123456789;16.01.2024;16.01.2024;59,50;Gutschrift 12\r\n"
                    + "37040044;0123456789;20.02.2024;20.02.2024;1.000,00;Einzahlung\r\n");
                var ziel = Path.Combine(umgebung.Ordner, "umsatz.txt");

                var db = new AkteImporterDB();
                db.LoadImportSystem(system);
                db.LoadImportFile(quelle);
                var ergebnis = db.Convert(ziel);

                Assert.False(ergebnis.HasError, ergebnis.ErrorInfo?.Message);
                // Blank lines are dropped before counting. Three lines remain, one per data row,
                // so the header line is not written.
                var zeilen = File.ReadAllLines(ziel).Where(z => z.Length > 0).ToArray();
                Assert.Equal(3, zeilen.Length);
                var felder = zeilen[0].Split('\\');
                // Each line has 37 backslash-separated fields, far more than the six that are
                // mapped.
                Assert.Equal(37, felder.Length);
                Assert.Equal("37040044", felder[0]);
                // The account number keeps its leading zero.
                Assert.Equal("0123456789", felder[1]);
                Assert.Equal("15.01.2024", felder[3]);
                Assert.Equal("Rechnung 4711", felder[5]);
                // Amounts lose the point between thousands and any trailing zeros: -119,00 becomes
                // -119, 59,50 becomes 59,5, and 1.000,00 becomes 1000.
                Assert.Equal("-119", felder[10]);
                Assert.Equal("15.01.2024", felder[13]);
                Assert.Equal("59,5", zeilen[1].Split('\\')[10]);
                Assert.Equal("1000", zeilen[2].Split('\\')[10]);
            }
        }

        [Fact]
        public void UmsatzTxt_GutschriftUndBelastungOhneWert_GibtFehler()
        {
            using (var umgebung = new TestUmgebung())
            {
                // Gutschrift and Belastung both map to position 10.
                var header = TestUmgebung.Header(1, "KtoNr", "AlphaNumeric", "Required PreDefined", "Importdaten Vordefiniert")
                             + TestUmgebung.Header(3, "Valuta", "Date", "Required")
                             + TestUmgebung.Header(13, "BuTag", "Date", "Required")
                             + TestUmgebung.Header(10, "Gutschrift", "Numeric", "Required")
                             + TestUmgebung.Header(10, "Belastung", "Numeric", "Required");
                var system = umgebung.Importsystem("umsatz.xml", "UmsatzTXT", "Bankumsätze", "txt", header, MitUeberschrift);
                // The first row has Belastung 119,00, but the second row has 0 in both columns,
                // which leaves no amount for position 10.
                var quelle = umgebung.Datei("umsatz.csv",
                    "KtoNr;Valuta;BuTag;Gutschrift;Belastung\r\n"
                    + "0123456789;15.01.2024;15.01.2024;0;119,00\r\n"
                    + "0123456789;16.01.2024;16.01.2024;0;0\r\n");
                var ziel = Path.Combine(umgebung.Ordner, "umsatz.txt");

                var db = new AkteImporterDB();
                db.LoadImportSystem(system);
                db.LoadImportFile(quelle);
                var ergebnis = db.Convert(ziel);

                // One faulty row fails the whole conversion: no target file is written, not even
                // for the valid first row.
                Assert.True(ergebnis.HasError);
                Assert.Contains("Fehlende Werte in den Spalten Gutschrift und Belastung", ergebnis.ErrorInfo.Message);
                Assert.False(File.Exists(ziel));
            }
        }

        [Fact]
        public void FalschesDatum_GibtFehlerMitZeileUndSpalte()
        {
            using (var umgebung = new TestUmgebung())
            {
                var system = umgebung.Importsystem("buchung.xml", "Buchung", "Buchungen", "mta", BuchungHeader, MitUeberschrift);
                // Month 13 makes the second booking's date invalid.
                var quelle = umgebung.Datei("buchung.csv", BuchungCsv.Replace("16.01.2024", "16.13.2024"));
                var ziel = Path.Combine(umgebung.Ordner, "falsch.mta");

                var db = new AkteImporterDB();
                db.LoadImportSystem(system);
                db.LoadImportFile(quelle);
                var ergebnis = db.Convert(ziel);

                Assert.True(ergebnis.HasError);
                // physical line 3 of the file: the header line, then the second booking
                Assert.Equal(3, ergebnis.ErrorInfo.Line);
                // The error names the column by its header name and carries the unchanged cell
                // text.
                Assert.Equal("BelegDtm", ergebnis.ErrorInfo.Column);
                Assert.Equal("16.13.2024", ergebnis.ErrorInfo.ErrorValue);
                Assert.False(File.Exists(ziel));
            }
        }
    }
}
