/*
 * Exports rows to a text file in which each row becomes one line of 36 fields, each field followed
 * by a backslash, and checks predefined account, bank code and IBAN values before export.
 * AddRecordGroups declares the groups and headers a user can map, AutoBindColumns maps import
 * columns onto them by name, Validate runs the checks, and WriteLines writes the file. Every check
 * records its outcome as flags on one shared FehlerMeldungen object, which IsValid reads, and the
 * predefined-value checks also set each header's own IsValid.
 */
using AkteImporter.Helpers;
using AkteImporter.IO.Export;
using AkteImporter.IO.Import;
using AkteImporter.Models;
using AkteImporter.Plugins.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AkteImporter.Plugins
{
    [Serializable, PluginInfo("UmsatzTXT", "Bankumsätze",
        PluginTitlePlural = "Bankumsätze",
        PluginVersion = 1.0,
        PluginExtension = "txt",
        ImportType = Plugins.Base.Enums.ImportType.UmsatzTXT,
        PluginFilter = "UmsatzTXT - Dateien (*.txt) | *.txt;")]
     public sealed class UmsatzTXT : ExportPluginBase
    {
        #region Fields
        /// <summary>
        /// Set by WriteLines once two consecutive rows differ in field 0 or field 1. Nothing resets
        /// it, so it stays true across later WriteLines calls on this instance.
        /// </summary>
        private bool _defaultFileNameMulti = false;
        /// <summary>
        /// Fields of the last row compared in WriteLines, updated only while _defaultFileNameMulti
        /// is false. It is kept across calls, so the first row of a later call is compared with the
        /// last row of the previous one.
        /// </summary>
        private List<string> _previousLine;

        /// <summary>
        /// Shared error flags; Validate replaces this with the object base.Validate returns, and
        /// every check in this class then sets flags on whichever object the field holds at that
        /// moment.
        /// </summary>
        private FehlerMeldungen _fehlerMeldungen;

        // Char nach dem jede Zeile geschrieben wird.
        //
        // StarMoney möchte am Ende jeder Zeile ein \ haben
        private const char BuchungSeparator = '\\';
        #endregion

        #region Properties
        /// <summary>
        /// Reads only the flags on the current object, so it reports the state left by the last
        /// Validate or check that ran.
        /// </summary>
        public override bool IsValid { get => _fehlerMeldungen.IsValid(); }
        #endregion

        #region Constructors
        public UmsatzTXT() : base()
        {
            // Created here so IsValid and the check methods have an object to work on before
            // Validate first runs.
            this._fehlerMeldungen = new FehlerMeldungen();
        }
        #endregion

        #region Methods

        public override string DefaultFileName
        {
            get
            {
                // Date and time without separators in any culture: eight digits "ddMMyyyy" and four
                // "HHmm".
                return $"BA_Mutli_Banking_{DateTime.Now.ToString("ddMMyyyy")}_{DateTime.Now.ToString("HHmm")}.txt";
            }
        }

        /// <summary>
        /// Each header's first argument is a number from 0 to 35, the same range as the 36 fields
        /// WriteLines reads per row; Betrag, Belastung and Gutschrift all use 10. The groups whose
        /// second argument is true are exactly those holding a header flagged Required.
        /// </summary>
        protected override void AddRecordGroups(RecordGroupCollection collection)
        {
            // Blz, KtoNr and iban carry the Vordefiniert flag, which is what lets
            // IsValidExportRecordHeader check their predefined values; AgBlz and AgKtoNr lack it
            // and are never checked.
            collection.Add(
                 new RecordGroup("Bankleitzahl", false, (HeaderDatenHerkunft.Importdaten | HeaderDatenHerkunft.Vordefiniert), 1,
                     new ExportRecordHeader(0, "Blz", "Bankleitzahl", 8, HeaderDatenHerkunft.Importdaten | HeaderDatenHerkunft.Vordefiniert,
                         HeaderFormat.Numeric, HeaderType.PreDefined),
                     new ExportRecordHeader(31, "AgBlz", "AG Bankleitzahl", 8, HeaderFormat.AlphaNumeric, HeaderType.Default)));
            collection.Add(
                new RecordGroup("Kontonummer/IBAN", true, (HeaderDatenHerkunft.Importdaten | HeaderDatenHerkunft.Vordefiniert), 1,
                    new ExportRecordHeader(1, "KtoNr", "Kontonummer", 9, (HeaderDatenHerkunft.Importdaten | HeaderDatenHerkunft.Vordefiniert),
                        HeaderFormat.AlphaNumeric, HeaderType.Required | HeaderType.PreDefined),
                    new ExportRecordHeader(35, "iban", "IBAN", 18, (HeaderDatenHerkunft.Importdaten | HeaderDatenHerkunft.Vordefiniert),
                       HeaderFormat.AlphaNumeric, HeaderType.Required | HeaderType.PreDefined),
                    new ExportRecordHeader(32, "AgKtoNr", "AG Kontonummer", 9, HeaderFormat.AlphaNumeric, HeaderType.Default)));
            collection.Add(
                new RecordGroup("Auszugsnummer", false,
                    new ExportRecordHeader(2, "AuszugsNr", "Auszugsnummer", HeaderFormat.Numeric, HeaderType.Default)));
            collection.Add(
                new RecordGroup("Valuta (Auszugsdatum)", true, 1,
                    new ExportRecordHeader(3, "Valuta", "Valuta (Auszugsdatum)", HeaderFormat.Date, HeaderType.Required)));
            collection.Add(
                new RecordGroup("Primanota", false,
                    new ExportRecordHeader(4, "Primanota", "Primanota", HeaderFormat.Numeric, HeaderType.Default)));
            collection.Add(
                new RecordGroup("Verwendungszweck", false,
                    new ExportRecordHeader(5, "VwZwck1", "Verwendungszweck (Zeile 1)", HeaderFormat.AlphaNumeric, HeaderType.Default),
                    new ExportRecordHeader(16, "VwZwck2", "Verwendungszweck (Zeile 2)", HeaderFormat.AlphaNumeric, HeaderType.Default),
                    new ExportRecordHeader(17, "VwZwck3", "Verwendungszweck (Zeile 3)", HeaderFormat.AlphaNumeric, HeaderType.Default),
                    new ExportRecordHeader(18, "VwZwck4", "Verwendungszweck (Zeile 4)", HeaderFormat.AlphaNumeric, HeaderType.Default),
                    new ExportRecordHeader(19, "VwZwck5", "Verwendungszweck (Zeile 5)", HeaderFormat.AlphaNumeric, HeaderType.Default),
                    new ExportRecordHeader(20, "VwZwck6", "Verwendungszweck (Zeile 6)", HeaderFormat.AlphaNumeric, HeaderType.Default),
                    new ExportRecordHeader(21, "VwZwck7", "Verwendungszweck (Zeile 7)", HeaderFormat.AlphaNumeric, HeaderType.Default),
                    new ExportRecordHeader(22, "VwZwck8", "Verwendungszweck (Zeile 8)", HeaderFormat.AlphaNumeric, HeaderType.Default),
                    new ExportRecordHeader(23, "VwZwck9", "Verwendungszweck (Zeile 9)", HeaderFormat.AlphaNumeric, HeaderType.Default),
                    new ExportRecordHeader(24, "VwZwck10", "Verwendungszweck (Zeile 10)", HeaderFormat.AlphaNumeric, HeaderType.Default),
                    new ExportRecordHeader(25, "VwZwck11", "Verwendungszweck (Zeile 11)", HeaderFormat.AlphaNumeric, HeaderType.Default),
                    new ExportRecordHeader(26, "VwZwck12", "Verwendungszweck (Zeile 12)", HeaderFormat.AlphaNumeric, HeaderType.Default),
                    new ExportRecordHeader(27, "VwZwck13", "Verwendungszweck (Zeile 13)", HeaderFormat.AlphaNumeric, HeaderType.Default),
                    new ExportRecordHeader(28, "VwZwck14", "Verwendungszweck (Zeile 14)", HeaderFormat.AlphaNumeric, HeaderType.Default)));
            collection.Add(
                new RecordGroup("Buchungstext", false,
                    new ExportRecordHeader(6, "BuText", "Buchungstext", HeaderFormat.AlphaNumeric, HeaderType.Default)));
            collection.Add(
                new RecordGroup("Textschlüssel", false,
                    new ExportRecordHeader(8, "TxtSchl", "Textschlüssel", HeaderFormat.AlphaNumeric, HeaderType.Default)));
            collection.Add(
                new RecordGroup("Kundenref./Schecknummer", false,
                    new ExportRecordHeader(9, "KdeRefScheckNr", "Kundenref./Schecknummer", HeaderFormat.AlphaNumeric, HeaderType.Default)));
            // CheckBelastungGutschriftValidate sets a flag when only one of Belastung and
            // Gutschrift is mapped.
            collection.Add(
                new RecordGroup("Betrag", true, 1,
                    new ExportRecordHeader(10, "Betrag", "Betrag", HeaderFormat.Numeric, HeaderType.Required),
                    new ExportRecordHeader(10, "Belastung", "Belastung", HeaderFormat.Numeric, HeaderType.Required),
                    new ExportRecordHeader(10, "Gutschrift", "Gutschrift", HeaderFormat.Numeric, HeaderType.Required)));
            collection.Add(
                new RecordGroup("Anzahl Umsätze", false,
                    new ExportRecordHeader(12, "AnzUmsaetze", "Anzahl Umsätze", HeaderFormat.Numeric, HeaderType.Default)));
            collection.Add(
                new RecordGroup("Buchungstag", true, 1,
                    new ExportRecordHeader(13, "BuTag", "Buchungstag", HeaderFormat.Date, HeaderType.Required)));
            collection.Add(
                new RecordGroup("Auftraggeberzeile", false,
                    new ExportRecordHeader(29, "AuftrgGeber1", "Auftraggeberzeile 1", HeaderFormat.AlphaNumeric, HeaderType.Default),
                    new ExportRecordHeader(30, "AuftrgGeber2", "Auftraggeberzeile 2", HeaderFormat.AlphaNumeric, HeaderType.Default)));
            collection.Add(
                new RecordGroup("GVC", false,
                    new ExportRecordHeader(33, "Gvc", "GVC", HeaderFormat.AlphaNumeric, HeaderType.Default)));
        }

        /// <summary>
        /// FileMode.Create makes a new file or truncates an existing one at FilePath, then one line
        /// per row is written in the given order with ExportWriteEncoding.
        /// </summary>
        public override void WriteLines(IEnumerable<ConvertedRecordDataRow> rows)
        {
            using var sw = new StreamWriter(new FileStream(this.FilePath, FileMode.Create,
                FileAccess.Write), this.ExportWriteEncoding);

            foreach (var row in rows)
            {
                // Each row is read at indexes 0 to 35, however many headers are mapped.
                var convertedRow = new string[36];
                for (int i = 0; i < 36; i++)
                {
                    // Convert.ToString turns a null cell into an empty string, so a missing value
                    // still yields an empty field and the line keeps all 36 separators.
                    convertedRow[i] = Convert.ToString(row[i]);
                }

                var line = string.Empty;
                foreach (var convertedRecord in convertedRow)
                {
                    // The separator follows every field including the last, so fields "A" and "B"
                    // followed by 34 empty ones give "A\B\" plus 34 more backslashes.
                    line = line + convertedRecord + BuchungSeparator;
                }
                sw.WriteLine(line);

                // Once the flag is true no more comparisons are made and _previousLine stops
                // updating.
                if (_defaultFileNameMulti == false)
                {
                    if (_previousLine != null)
                    {
                        // Example: rows whose fields 0 and 1 are (100, 7), (100, 7) and then (100,
                        // 8) set the flag at the third row; as long as every pair is equal the
                        // flag stays false.
                        if (convertedRow[0] != _previousLine[0] || convertedRow[1] != _previousLine[1])
                        {
                            _defaultFileNameMulti = true;
                        }
                    }
                    _previousLine = convertedRow.ToList();
                }
            }
            sw.Close();
        }

        /// <summary>
        /// base.Validate supplies the object, and CheckBelastungGutschriftValidate and
        /// IsValidExportRecordHeader set flags on that same object and hand it back. The later
        /// assignments therefore keep earlier results rather than discard them.
        /// </summary>
        public override FehlerMeldungen Validate()
        {
            _fehlerMeldungen = base.Validate();

            _fehlerMeldungen = CheckBelastungGutschriftValidate();

            // Headers are checked in ExportHeaders order. CheckIban, CheckKonto and CheckBlz clear
            // their flags before checking, so after the loop the account, IBAN and bank code flags
            // describe only the last header of that kind checked, while each header keeps its own
            // result in IsValid.
            foreach (ExportRecordHeader header in this.ExportHeaders)
            {
                _fehlerMeldungen = IsValidExportRecordHeader(header);
            }
            return _fehlerMeldungen;
        }

        /// <summary>
        /// Checks one header's predefined value, records the outcome in the header's IsValid and in
        /// the shared flags, and returns the shared object.
        /// </summary>
        public override FehlerMeldungen IsValidExportRecordHeader(ExportRecordHeader header)
        {
            // A null header, or one without the Vordefiniert flag, is left untouched and its
            // IsValid is not changed.
            if (header == null)
            {
                return (_fehlerMeldungen);
            }
            if (!(header.HeaderDatenHerkunft.HasFlag(HeaderDatenHerkunft.Vordefiniert)))
            {
                return (_fehlerMeldungen);
            }

            string name = header.Name;
            var vordefWert = header.VordefinierterWert;

            // Matching is case-insensitive, so "KtoNr" and "KTONR" take the same branch; any other
            // name falls to default and is not checked.
            switch (name.ToLower())
            {
                case "ktonr":
                    header.IsValid = true;
                    // The prefix test is case-sensitive: "DE…" is checked as an IBAN, while "de…"
                    // goes to the account branch and fails its digit test.
                    if (vordefWert.StartsWith("DE"))
                    {
                        // Either a format failure or a checksum failure marks the header invalid.
                        CheckIban(vordefWert);

                        if (_fehlerMeldungen.UmsatzTxtIbanCheckFail == true)
                        {
                            header.IsValid = false;
                        }
                        if (_fehlerMeldungen.UmsatzTxtIbanChecksumFail == true)
                        {
                            header.IsValid = false;
                        }
                    }
                    else
                    {
                        header.IsValid = true;
                        // CheckKonto may return a zero-padded copy; for example "4711" becomes
                        // "0000004711", which is written back into the header's predefined value.
                        CheckKonto(vordefWert, out string kontoNeu);
                        if (!string.Equals(vordefWert, kontoNeu))
                        {
                            vordefWert = kontoNeu;
                            header.VordefinierterWert = vordefWert;
                        }

                        // A value longer than 10 digits or one with non-digits marks the header
                        // invalid and is not written back.
                        if (_fehlerMeldungen.UmsatzTxtVordefiniertesKtoLength == true)
                        {
                            header.IsValid = false;
                        }
                        if (_fehlerMeldungen.UmsatzTxtVordefiniertesKtoZeichen == true)
                        {
                            header.IsValid = false;
                        }
                    }
                    break;

                case "blz":
                    // A null or empty bank code sets no flag, so the header stays valid.
                    CheckBlz(vordefWert);
                    header.IsValid = true;
                    if (_fehlerMeldungen.UmsatzTxtVordefBlzNurZiffer == true)
                    {
                        header.IsValid = false;
                    }
                    if (_fehlerMeldungen.UmsatzTxtVordefBlzLaenge == true)
                    {
                        header.IsValid = false;
                    }
                    break;
                case "iban":
                    // As with the account, a null or empty IBAN sets no flag and the header stays
                    // valid.
                    CheckIban(vordefWert);
                    header.IsValid = true;
                    if (_fehlerMeldungen.UmsatzTxtIbanCheckFail == true)
                    {
                        header.IsValid = false;
                    }
                    if (_fehlerMeldungen.UmsatzTxtIbanChecksumFail == true)
                    {
                        header.IsValid = false;
                    }
                    break;

                default:
                    break;
            }
            return _fehlerMeldungen;
        }

        /// <summary>
        /// Adds no cleanup of its own and passes disposal to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each entry of the import header line adds exactly one header to the context. Keys are
        /// lowercased and tried against the branches top to bottom; the first branch whose equality
        /// or substring test matches wins, and any unmatched key gets the "&lt;Keine Zuordnung&gt;"
        /// placeholder.
        /// </summary>
        public override void AutoBindColumns(ImportFile importer, ConvertContext context)
        {
            foreach (var headerKey in importer.GetHeaderLine())
            {
                string key = headerKey.ToLower();

                // The substring tests make branch order matter: "Kontonummer BLZ" contains "blz"
                // and so maps to Blz, not KtoNr.
                if (key == "blz" || key == "bankleitzahl" || key.Contains("blz") || key.Contains("bankleitzahl"))
                {
                    context.Add(this.RecordGroups["Bankleitzahl"]["Blz"] as ExportRecordHeader);
                }
                else if (key == "ktonr" || key == "kontonummer" || key == "ktonummer" || key == "kontonr" ||
                        key.Contains("ktonr") || key.Contains("kontonummer") || key.Contains("ktonummer") || key.Contains("kontonr"))
                {
                    // Only the account header is bound here, and no branch matches "iban", so a
                    // column named "IBAN" gets the placeholder.
                    context.Add(this.RecordGroups["Kontonummer/IBAN"]["KtoNr"] as ExportRecordHeader);
                }
                else if (key == "auszugsnummer" || key == "auszugsnr" ||
                        key.Contains("auszugsnummer") || key.Contains("auszugsnr"))
                {
                    context.Add(this.RecordGroups["Auszugsnummer"]["AuszugsNr"] as ExportRecordHeader);
                }
                else if (key == "valuta" || key == "auszugsdatum" || key == "auszdatum" ||
                        key.Contains("valuta") || key.Contains("auszugsdatum") || key.Contains("auszdatum"))
                {
                    context.Add(this.RecordGroups["Valuta (Auszugsdatum)"]["Valuta"] as ExportRecordHeader);
                }
                else if (key == "primanota" || key.Contains("primanota"))
                {
                    context.Add(this.RecordGroups["Primanota"]["Primanota"] as ExportRecordHeader);
                }
                else if (key == "verwendungszweck" || key == "vwzweck" || key == "vwzwck" ||
                        key.Contains("verwendungszweck") || key.Contains("vwzweck") || key.Contains("vwzwck"))
                {
                    // Each purpose column takes the next unused purpose line, 1 to 14. Once all 14
                    // are taken, the column gets the "<Keine Zuordnung>" placeholder.
                    var zugeordnet = false;
                    foreach (IExportRecordHeader groupHeader in this.RecordGroups["Verwendungszweck"].GroupHeaders)
                    {
                        if (!context.ExportHeaders.Contains(groupHeader))
                        {
                            context.Add(groupHeader as ExportRecordHeader);
                            zugeordnet = true;
                            // nur den ersten Treffer nehmen
                            break;
                        }
                    }
                    if (!zugeordnet)
                    {
                        context.Add(this.RecordGroups["<Keine Zuordnung>"]["empty"] as ExportRecordHeader);
                    }
                }
                else if (key == "buchungstext" || key == "butext" ||
                        key.Contains("buchungstext") || key.Contains("butext"))
                {
                    context.Add(this.RecordGroups["Buchungstext"]["BuText"] as ExportRecordHeader);
                }
                else if (key == "textschlüssel" || key == "textschluessel" || key == "txtschluessel" || key == "txtschl" ||
                        key.Contains("textschlüssel") || key.Contains("textschluessel") || key.Contains("txtschluessel") || key.Contains("txtschl"))
                {
                    context.Add(this.RecordGroups["Textschlüssel"]["TxtSchl"] as ExportRecordHeader);
                }
                else if (key == "kundenref./schecknummer" || key == "kundenrefnr" || key == "schecknr" || key == "schecknummer")
                {
                    // This branch has exact matches only, so "Kundenreferenz" falls through every
                    // later test and gets the placeholder.
                    context.Add(this.RecordGroups["Kundenref./Schecknummer"]["KdeRefScheckNr"] as ExportRecordHeader);
                }
                else if (key == "betrag" || key.Contains("betrag"))
                {
                    // Only Betrag is ever bound; Belastung and Gutschrift are never chosen here,
                    // so a column "Belastungsbetrag" maps to Betrag because it contains "betrag".
                    context.Add(this.RecordGroups["Betrag"]["Betrag"] as ExportRecordHeader);
                }
                else
                {
                    context.Add(this.RecordGroups["<Keine Zuordnung>"]["empty"] as ExportRecordHeader);
                }
            }
        }

        /// <summary>
        /// Clears both IBAN flags and both account flags first, so a call reflects only the value
        /// passed in; a null or empty value counts as valid.
        /// </summary>
        private void CheckIban(string iban)
        {
            this._fehlerMeldungen.UmsatzTxtIbanCheckFail = false;
            this._fehlerMeldungen.UmsatzTxtIbanChecksumFail = false;
            this._fehlerMeldungen.UmsatzTxtVordefiniertesKtoLength = false;
            this._fehlerMeldungen.UmsatzTxtVordefiniertesKtoZeichen = false;

            if (string.IsNullOrEmpty(iban))
            {
                return;
            }

            // Accepts uppercase "DE" plus 20 digits, written either unbroken or as "DE" and 2
            // digits followed by groups of 4, 4, 4, 4 and 2 digits, each group preceded by one
            // whitespace character. For example, "DE12 3456 7890 1234 5678 90" passes, while "DE12
            // 3456 7890 1234 5678 9" fails.
            System.Text.RegularExpressions.Regex ibanPattern =
                new System.Text.RegularExpressions.Regex(@"^DE\d{2}\s\d{4}\s\d{4}\s\d{4}\s\d{4}\s\d{2}$|^DE\d{20}$");

            if (ibanPattern.Match(iban).Success == false)
            {
                this._fehlerMeldungen.UmsatzTxtIbanCheckFail = true;
                return;
            }

            // The checksum runs only on input that passed the format test, so a call sets at most
            // one of the two IBAN flags.
            if (Validators.ValidateIbanChecksum(iban) == false)
            {
                this._fehlerMeldungen.UmsatzTxtIbanChecksumFail = true;
            }

            return;
        }

        // kontoNeu: kann identisch zu konto sein, wenn keine Manipulation am "Konto" vorgenommen werden musste
        private void CheckKonto(string konto, out string kontoNeu)
        {
            kontoNeu = konto;

            // The IBAN flags are cleared here as well, so an account check that follows an IBAN
            // check removes that IBAN result from the shared object.
            this._fehlerMeldungen.UmsatzTxtIbanCheckFail = false;
            this._fehlerMeldungen.UmsatzTxtIbanChecksumFail = false;
            this._fehlerMeldungen.UmsatzTxtVordefiniertesKtoLength = false;
            this._fehlerMeldungen.UmsatzTxtVordefiniertesKtoZeichen = false;

            if (string.IsNullOrEmpty(konto))
            {
                return;
            }

            // Char.IsDigit also accepts Unicode decimal digits other than 0 to 9. An all-digit
            // value must come out exactly 10 long: a shorter one is left-padded with zeros, and a
            // longer one is flagged and left unchanged.
            if (konto.All(Char.IsDigit))
            {
                if (konto.Length == 10)
                {
                    return;
                }
                else if (konto.Length < 10)
                {
                    kontoNeu = konto.PadLeft(10, '0');
                    return;
                }
                else if (konto.Length > 10)
                {
                    this._fehlerMeldungen.UmsatzTxtVordefiniertesKtoLength = true;
                    return;
                }
            }
            else
            {
                // Any non-digit, such as the space in "1234 5678", sets the character flag, and
                // the length is then not checked.
                this._fehlerMeldungen.UmsatzTxtVordefiniertesKtoZeichen = true;
                return;
            }
        }

        /// <summary>
        /// Clears only its own two flags, and a null or empty value passes. The digit test runs
        /// before the length test, so "12A" sets only the digit flag, "1234567" sets only the
        /// length flag, and exactly 8 digits pass.
        /// </summary>
        private void CheckBlz(string blz)
        {
            this._fehlerMeldungen.UmsatzTxtVordefBlzNurZiffer = false;
            this._fehlerMeldungen.UmsatzTxtVordefBlzLaenge = false;

            if (string.IsNullOrEmpty(blz))
            {
                return;
            }

            if (!blz.All(Char.IsDigit))
            {
                this._fehlerMeldungen.UmsatzTxtVordefBlzNurZiffer = true;
                return;
            }
            if (blz.Length != 8)
            {
                this._fehlerMeldungen.UmsatzTxtVordefBlzLaenge = true;
                return;
            }
        }

        /// <summary>
        /// Finds Belastung and Gutschrift among the mapped headers by exact, case-sensitive name
        /// and sets a flag when only one of the two is present; having both or neither leaves both
        /// flags clear, and Betrag is not considered.
        /// </summary>
        private FehlerMeldungen CheckBelastungGutschriftValidate()
        {
            ExportRecordHeader belastung = null;
            ExportRecordHeader gutschrift = null;
            this._fehlerMeldungen.UmsatzTxtBelastungGutschriftFehlt = false;
            this._fehlerMeldungen.UmsatzTxtGutschriftBelastungFehlt = false;

            foreach (ExportRecordHeader header in this.ExportHeaders)
            {
                // If a name occurs more than once the last match is kept, which does not change
                // the outcome because only presence is tested.
                switch (header.Name)
                {
                    case "Belastung":
                        belastung = header;
                        break;
                    case "Gutschrift":
                        gutschrift = header;
                        break;
                }
            }

            if ((belastung != null) && (gutschrift == null))
            {
                this._fehlerMeldungen.UmsatzTxtBelastungGutschriftFehlt = true;
            }
            if ((belastung == null) && (gutschrift != null))
            {
                this._fehlerMeldungen.UmsatzTxtGutschriftBelastungFehlt = true;
            }

            return _fehlerMeldungen;
        }
        #endregion
    }
}
