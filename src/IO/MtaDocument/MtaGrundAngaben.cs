/*
 * Holds the basic data of one booking and renders it as the "[Grundangaben]" text block, which
 * MtaBuchungssatz.GetData places first inside its "[Buchungssatz]" block. GetData writes one
 * key=value pair per line, each starting with CRLF and eight spaces, between the start and end
 * markers. Six keys are always written: the Haben flag, Erfassung, amount, document date and both
 * account numbers. Every other key is written only when its value differs from a "not set" marker:
 * zero, null, an empty string, -1, or the default the constructor assigns. Constructor defaults
 * and GetData's skip tests therefore come in pairs. Changing one side alone makes that default
 * appear in the output or vanish from it.
 */
using System;

namespace AkteImporter.IO.MtaDocument
{
    /// <summary>
    /// Orgname:   CMtaGrundAngaben
    /// </summary>
    public class MtaGrundAngaben
    {
        /// <summary>
        /// STartblock
        /// </summary>
        private const string StartBlock = "\r\n      [Grundangaben]";

        /// <summary>
        /// Endblock
        /// </summary>
        private const string EndBlock = "\r\n      [END]";



        /// <summary>
        /// Primary-Key
        /// 
        /// </summary>
        public int BuchungsNummer { get; set; }

        /// <summary>
        /// Laufende Nummer 
        /// </summary>
        public int LaufendeNummer { get; set; }


        /// <summary>
        /// Typ der Buchung
        /// 
        /// 1 = Buchung (E-Bilanz Satzart 40)
        /// 2 = Periodensummenbuchung
        /// 
        /// </summary>
        public byte Typ { get; set; }

        /// <summary>
        /// Offene Posten bei diesem Buchungssatz
        /// 
        /// 1 = Offene Posten; vgl. MTA-Angaben
        /// </summary>
        public int OffenePosten { get; set; }

        /// <summary>
        /// Herkunft
        /// 
        /// 4. Std. Journal
        /// </summary>
        public byte Herkunft { get; set; }

        /// <summary>
        /// Kreis
        /// 
        /// 0 = Finanzbuchhaltung
        /// </summary>
        public byte Buchungskreis { get; set; }

        /// <summary>
        /// Transfer
        /// 
        /// 1 = ?  probe;transfer=qABuchung
        /// </summary>
        public byte Transfer { get; set; }

        /// <summary>
        /// Soll/Haben-kennzeichen
        /// </summary>
        public byte Haben { get; set; }

        /// <summary>
        /// Erfassungsvorgang der Buchung
        /// 
        /// 1 = nicht kontrolliert
        /// 2 = Auf Vollständigkeit, Richtigkeit und Plausibilität geprüft.
        ///     (Status vorkontrolliert wird unter Erfassung im Zusatzfeld
        ///       1 ausgewiesen; vgl. MTA-Angaben)
        /// 3 = kontrolliert
        /// 4 = Per HBCI/FinTS erfasst
        /// 5 = Vollständige Übernahmekontrolle
        /// 6 = Lernendes System
        /// 
        /// </summary>  
        public byte Erfassung { get; set; }

        /// <summary>
        /// Stornokennzeichen
        /// </summary>
        public byte Storno { get; set; }

        /// <summary>
        /// Buchungsbetrag
        /// </summary>
        public decimal Betrag { get; set; }

        /// <summary>
        /// Belegdatum
        /// </summary>
        public DateTime BelegDatum { get; set; }


        /// <summary>
        /// Belegdatum StSchl
        /// </summary>
        public Nullable<DateTime> BelegDatumSteuerschluessel { get; set; }


        /// <summary>
        /// Kontonummer Haben
        /// </summary>
        public uint KontoNrHaben { get; set; }

        /// <summary>
        /// Name des Haben Kontos
        /// </summary>
        public string KontoBezeichungHaben { get; set; }


        /// <summary>
        /// Kontonummer Soll
        /// </summary>
        public uint KontoNrSoll { get; set; }


        /// <summary>
        /// Name des Soll-Kontos
        /// </summary>
        public string KontoBezeichnungSoll { get; set; }

        /// <summary>
        /// Beleg1-Belegnumer (Rechnung o.ä.)
        /// </summary>
        public string Beleg1 { get; set; }

        /// <summary>
        /// Beleg2-Belegnummer (2.Belegnummer) 
        /// </summary>
        public string Beleg2 { get; set; }

        /// <summary>
        /// Buchungstext
        /// </summary>
        public string Buchungstext { get; set; }

        /// <summary>
        /// Has no doc comment and is not set by the constructor, so it starts null. GetData writes
        /// it as psBusZusatzfeld1 only when it is non-empty.
        /// </summary>
        public string Zusatzfeld1 { get; set; }

        /// <summary>
        /// Steuerschlüsselnummer - Haben
        /// </summary>
        public int SteuerSchluesselNummerHaben { get; set; }


        /// <summary>
        /// Steuerschlüsselnummer - Soll
        /// </summary>
        public int SteuerSchluesselNummerSoll { get; set; }

        /// <summary>
        /// Steuerart Haben (für KOR)
        /// </summary>
        public byte SteuerArtHaben { get; set; }


        /// <summary>
        /// Steuerart - Soll (für KOR)
        /// </summary>
        public byte SteuerArtSoll { get; set; }

        /// <summary>
        /// UsT-Ident
        /// </summary>
        public string UmsatzSteuerIdNummer { get; set; }


        /// <summary>
        /// Skontobetrag
        /// </summary>
        public decimal BetragSkonto { get; set; }


        /// <summary>
        /// nummer im Skonto
        /// </summary>
        public int SteuerSchluesselNummerSkonto { get; set; }


        /// <summary>
        /// Steuerart im Skonto
        /// </summary>
        public byte SteuerArtSkonto { get; set; }


        /// <summary>
        /// Steuerschlüssel Soll
        /// </summary>
        public byte SteuerSchluesselArtFremdSystemSoll { get; set; }


        /// <summary>
        /// Steuerschlüssel-Haben
        /// </summary>
        public byte SteuerSchluesselArtFremdSystemHaben { get; set; }


        /// <summary>
        /// Steuerschlüssel-Skonto
        /// </summary>
        public byte SteuerSchluesselArtFremdSystemSkonto { get; set; }


        /// <summary>
        /// Stshl-Nummer Soll
        /// </summary>
        public int SteuerSchluesselNummerFremdSystemSoll { get; set; }


        /// <summary>
        /// Stshl-Nummer Haben
        /// </summary>
        public int SteuerSchluesselNummerFremdSystemHaben { get; set; }


        /// <summary>
        /// Stshl-Nummer Skonto
        /// </summary>
        public int SteuerSchluesselNummerFremdSystemSkonto { get; set; }


        /// <summary>
        /// Steuerart wird nicht angegeben (für KOR auf false setzen)
        /// 
        /// true = Steuer wird nicht angegeben
        /// false = Steuer wird angegeben
        /// </summary>
        public bool OhneSteuerArt { get; set; }


        /// <summary>
        /// Steuerschlüssel automatisch verwenden
        /// 
        /// 0 = wird durch dieSoftware bestimmt
        /// 1 = veränderbaar
        /// 2 = Fest
        /// </summary>
        public byte SteuerSchluesselAutomatik { get; set; }

        /// <summary>
        /// Datevsteuer
        /// Soll
        /// </summary>
        public int DatevSteuerSchluesselNrSoll { get; set; }

        /// <summary>
        /// DatevSteuer
        /// HAben
        /// </summary>
        public int DatevSteuerSchluesselNrHaben { get; set; }



        /// <summary>
        /// Menge 1
        /// </summary>
        public decimal Menge1 { get; set; }


        /// <summary>
        /// Menge 2
        /// </summary>
        public decimal Menge2 { get; set; }

        /// <summary>
        /// Menge 3
        /// </summary>
        public decimal Menge3 { get; set; }


        /// <summary>
        /// Buchungskreisnummer
        /// </summary>
        public int BuchungskreisNummer { get; set; }


        /// <summary>
        /// Fremdkonto Soll
        /// </summary>
        public Nullable<int> FremdKontoSoll { get; set; }


        /// <summary>
        /// Fremkonto Haben
        /// </summary>
        public Nullable<int> FremdKontoHaben { get; set; }


        /// <summary>
        /// Brutto/Netto-Kennzeichen(aus Steuer-Sicht)
        /// 
        /// 0 Nichts angeben
        /// 1 Brutto
        /// 2 Netto
        /// </summary>
        public byte BruttoNetto { get; set; }

        /// <summary>
        /// Kontonummer-Erweiterung Soll
        /// </summary>
        public Nullable<uint> KontonummerErweiterungSoll { get; set; }

        /// <summary>
        /// Kontonumemrn-erweiterung Haben
        /// </summary>
        public Nullable<uint> KontonummerErweiterungHaben { get; set; }


        /// <summary>
        /// Unterkonten-Art
        /// 
        /// 0 = Sachkonto
        /// 1 = Debitor / Kreditor
        /// 2 = Potentieller Debitor / Kreditor
        /// 3 = Öffentlicher Kunde
        /// 4 = Intern
        /// 5 = Potentieller Debitor / Kreditor des Buchungskreises
        /// </summary>
        public byte UnterkontenArtSoll { get; set; }


        /// <summary>
        /// Haben-Seie
        /// </summary>
        public byte UnterkontenArtHaben { get; set; }


        /// <summary>
        /// Folgebuchungsnummer
        /// </summary>
        public int FolgebuchungsNummer { get; set; }


        /// <summary>
        /// Abweichendes Skontokonto
        /// </summary>
        public Nullable<int> AbweichendesSkontoKonto { get; set; }


        /// <summary>
        /// Devisen-Code
        /// </summary>
        public string DevisenISO { get; set; }


        /// <summary>
        /// Art der Eingabe des Devisenurs
        /// 
        /// 1 = In EURO
        /// 2 = In Fremdwährung       /// 
        /// </summary>
        public byte KursTyp { get; set; }


        /// <summary>
        /// Kurs in Euro
        /// </summary>
        public string DevisenKurs { get; set; }


        /// <summary>
        /// Kurs in Fremdwährung
        /// </summary>
        public string DevisenKursFremd { get; set; }



        /// <summary>
        /// Basisbetrag
        /// </summary>
        public Nullable<decimal> BasisBetrag { get; set; }

        /// <summary>
        /// KategorieId
        /// </summary>
        public Nullable<int> KategorieID { get; set; }

        /// <summary>
        /// Mandatsreferenz
        /// </summary>
        public string SepaMandatsReferenz { get; set; }


        /// <summary>
        /// valutadatum
        /// </summary>
        public Nullable<DateTime> FibuLeistungsdatum { get; set; }

        /// <summary>
        /// 2-Buchstabiges Kürzel für das UStIdent-Soll
        /// </summary>
        public string OssISO2Land_Soll { get; set; }

        /// <summary>
        /// 2-Buchstabiges Kürzel für das UStIdent-Haben
        /// </summary>
        public string OssISO2Land_Haben { get; set; }


        /// <summary>
        /// 2-Buchstabiges Kürzel für das UStIdent-Skonto
        /// </summary>
        public string OssISO2Land_Skonto { get; set; }


        /// <summary>
        /// §06.12.01 Steuersatz Soll
        /// </summary>        
        public decimal OssStSatz_Soll { get; set; }


        /// <summary>
        /// Steuersatz Haben
        /// </summary>
        public decimal OssStSatz_Haben { get; set; }

        /// <summary>
        /// Steuersatz Skonto
        /// </summary>
        public decimal OssStSatz_Skonto { get; set; }

        /// <summary>
        /// Ursprungland für die USt-IdentNR.
        /// </summary>
        public string UStIdentUrsprung { get; set; }


        /// <summary>
        /// 2-Buchstabiges Kürzel für das UStIdent-Soll (Ursprungland)
        /// </summary>
        public string OssISO2LandUrspr_Soll { get; set; }

        /// <summary>
        /// 2-Buchstabiges Kürzel für das UStIdent-Haben (Originalland)
        /// </summary>
        public string OssISO2LandUrspr_Haben { get; set; }

        /// <summary>
        /// 2-Buchstabiges Kürzel für das UStident Haben (Originalland)
        /// </summary>
        public string OssISO2LandUrspr_Skonto { get; set; }

        /// <summary>
        /// Ursprungs-Steuersatz für die USTIdent nr.
        /// </summary>
        public decimal OssStSatzUrspr_Soll { get; set; }

        /// <summary>
        /// USt für die Origninal UstIDENT-Nr
        /// </summary>
        public decimal OssStSatzUrspr_Haben { get; set; }

        /// <summary>
        /// USt für die Originale UstIdent-nr
        /// </summary>
        public decimal OssStSatzUrspr_Skonto { get; set; }

        /// <summary>
        /// §40000 2-Buchstabiges Kürzel für die UstIdent.-Nr-Soll-Seite
        /// </summary>
        public string DatevISO2Land { get; set; }


        /// <summary>
        /// §40001 USt für ergänzenden Beleg
        /// </summary>
        public decimal DatevEUStSatz { get; set; }


        /// <summary>
        /// §40002 Herkunftsland für die UstIdent-nr (ergänzender Beleg)
        /// </summary>
        public string DatevISO2LandUrspr { get; set; }


        /// <summary>
        /// §40003 Originaler USt-Satz der UstIdStNr
        /// </summary>
        public decimal DatevEUStSatzUrspr { get; set; }




        /// <summary>
        /// Default-Konstruktor
        /// </summary>
        public MtaGrundAngaben()
        {

            // Both numbers are written only when greater than 0, so these zeros keep plNr and
            // plLfdNr out of the output.
            this.BuchungsNummer = 0;
            this.LaufendeNummer = 0;
            // Typ 1, Herkunft 3 and Transfer 1 are exactly the values GetData omits. A freshly
            // built object therefore writes none of pbyTyp, pbyHerkunft or pyTransfer.
            this.Typ = 1;
            this.Herkunft = 3;
            this.Buchungskreis = 0;
            this.Transfer = 1;
            this.Storno = 0;


            // Betrag, BelegDatum, Haben and both account numbers are not assigned here. BelegDatum
            // keeps DateTime.MinValue unless a caller sets it, and GetData still writes it,
            // because that key is unconditional.
            this.BelegDatumSteuerschluessel = null;

            // Null, not an empty string, is the marker GetData tests for these labels.
            this.KontoBezeichungHaben = null ;
            this.KontoBezeichnungSoll = null;

            this.Beleg1 = null;
            this.Beleg2 = null;

            // A zero discount amount keeps pcBetragSkonto out of the block.
            this.BetragSkonto = 0.0M;


            this.SteuerSchluesselNummerHaben = 0;
            this.SteuerSchluesselNummerSoll = 0;

            // Type 0 is the default that GetData leaves out for both sides.
            this.UnterkontenArtHaben = 0;
            this.UnterkontenArtSoll = 0;

            this.FolgebuchungsNummer = 0;

            // -1 marks the DATEV tax key numbers as unset. GetData compares against -1 rather than
            // 0, so 0 is treated as a real key and is written.
            this.DatevSteuerSchluesselNrHaben = -1;
            this.DatevSteuerSchluesselNrSoll = -1;

            // Erfassung starts at 1 and, unlike most fields, is written even at its default. Every
            // block therefore carries pbyErfassung=1 unless a caller changes it.
            this.Erfassung = 1;
            this.UmsatzSteuerIdNummer = null ;

            // Satzart 2

            this.FibuLeistungsdatum = null;

            // All OSS country codes and rates start null or 0, so none of the psOss or pcOss keys
            // appear until a caller fills them.
            this.OssISO2Land_Soll = null;
            this.OssISO2Land_Haben = null;
            this.OssISO2Land_Skonto = null;

            this.OssStSatz_Soll = 0.0M;
            this.OssStSatz_Haben = 0.0M;
            this.OssStSatz_Skonto = 0.0M;

            this.UStIdentUrsprung = null;
            this.OssISO2LandUrspr_Soll = null;
            this.OssISO2LandUrspr_Haben = null;
            this.OssISO2LandUrspr_Skonto = null;

            this.OssStSatzUrspr_Soll = 0.0M;

            this.OssStSatzUrspr_Haben = 0.0M;

            this.OssStSatzUrspr_Skonto = 0.0M;

            // The DATEV EU fields follow the same scheme: null strings and zero rates are not
            // written.
            this.DatevISO2Land = null;

            this.DatevEUStSatz = 0.0M;

            this.DatevISO2LandUrspr = null;

            this.DatevEUStSatzUrspr = 0.0M;


        }






      

        /// <summary>
        /// erzeugt die MTA-Daten für diesen Abschnitt
        /// </summary>
        /// <returns>MTA-Datensatz</returns>
        public string GetData()
        {
            //--- T ist für Formatierungszwecke
            string T = "\r\n        ";
            // Ret is built by appending in a fixed sequence; the order of the checks below is the
            // order of keys in the output.
            string Ret = string.Empty;


            // StartBlock begins with CRLF, so the block starts on a new line directly after
            // whatever the caller has already written.
            Ret += StartBlock;
            // Only positive numbers are written; 0 and negative values are both left out.
            if (this.BuchungsNummer > 0)
            {
                Ret += T + "plNr=" + this.BuchungsNummer.ToString();

            }

            


            if (this.LaufendeNummer > 0)
            {
                Ret += T + "plLfdNr=" + this.LaufendeNummer.ToString();

            }


            // Typ, Herkunft and Transfer are skipped when equal to their constructor default. For
            // example, Typ=2 yields the line pbyTyp=2, while Typ=1 yields nothing.
            if (this.Typ != 1)
            {
                Ret += T + "pbyTyp=" + Typ.ToString();
            }


            if (this.Herkunft != 3)
            {
                Ret += T + "pbyHerkunft=" + this.Herkunft.ToString();

            }

            if (this.Buchungskreis != 0)
            {
                Ret += T + "pbyKreis=" + this.Buchungskreis.ToString();

            }


            if (this.Transfer != 1)
            {
                Ret += T + "pyTransfer=" + this.Transfer.ToString();

            }

            // Written unconditionally. Haben is a byte, so it appears as a number such as
            // pbHaben=1, not True/False like the bool keys further down.
            Ret += T + "pbHaben=" + this.Haben.ToString();
            Ret += T + "pbyErfassung=" + this.Erfassung.ToString();

            if (this.Storno != 0)
            {
                Ret += T + "pbyStorno=" + this.Storno.ToString();
            }



            // {0:n} formats with the current culture's group separator and two decimals. 1234.5
            // becomes 1,234.50 under en-US and 1.234,50 under de-DE, so the text depends on the
            // thread culture.
            Ret += T + string.Format("pcBetrag={0:n}", this.Betrag);
            // ToShortDateString is culture dependent as well, and this key is written even when
            // BelegDatum was never assigned.
            Ret += T + "pdtDatum_Beleg=" + this.BelegDatum.ToShortDateString();


            // Belegdatum stschlr
            if (this.BelegDatumSteuerschluessel.HasValue)
            {
                // The tax-key date is nullable and written only when it holds a value.
                Ret += T + "pdtBelegDatumStSchl=" + this.BelegDatumSteuerschluessel.Value.ToShortDateString();

            }
            Ret += T + "plSkNr_Haben=" + this.KontoNrHaben.ToString();


            // Account labels are tested only against null, so an empty string still writes
            // "psSkBez_Haben=" with nothing after it. Beleg1, Beleg2, the text and Zusatzfeld1
            // below use IsNullOrEmpty and drop empty values.
            if (this.KontoBezeichungHaben != null)
            {

                Ret += T + "psSkBez_Haben=" + this.KontoBezeichungHaben;

            }

            Ret += T + "plSkNr_Soll=" + this.KontoNrSoll.ToString();

            if (this.KontoBezeichnungSoll != null)
            {
                Ret += T + "psSkBez_Soll=" + this.KontoBezeichnungSoll;

            }

            if (!string.IsNullOrEmpty(this.Beleg1))
            {
                Ret += T + "psBeleg1=" + this.Beleg1;
            }

            if (!string.IsNullOrEmpty(this.Beleg2))
            {
                // Beleg2 is a string; it is appended as is, with no number formatting.
                Ret += T + "plBeleg2=" + this.Beleg2;
            }


            if ( !string.IsNullOrEmpty(this.Buchungstext))                
            {
                Ret += T + "psText=" + this.Buchungstext;
            }

            if (!string.IsNullOrEmpty(this.Zusatzfeld1))
            {
                Ret += T + "psBusZusatzfeld1=" + this.Zusatzfeld1;
            }

            // Tax key numbers are written whenever they are non-zero, so negative values do
            // appear.
            if (this.SteuerSchluesselNummerHaben != 0)
            {
                Ret += T + "plStschlNr_Haben=" + this.SteuerSchluesselNummerHaben.ToString();
            }


            if (this.SteuerSchluesselNummerSoll != 0)            
            {
                Ret += T + "plStschlNr_Soll=" + this.SteuerSchluesselNummerSoll.ToString();
            }


            if (this.SteuerArtHaben != 0)
            {
                Ret += T + "pbyStArt_Haben=" + this.SteuerArtHaben.ToString();
            }


            if (this.SteuerArtSoll != 0)
            {
                Ret += T + "pbyStArt_Soll=" + this.SteuerArtSoll.ToString();
            }

            // Null suppresses the key, but an empty identifier still writes "psUStIdent=".
            if (this.UmsatzSteuerIdNummer != null)
            {
                Ret += T + "psUStIdent=" + this.UmsatzSteuerIdNummer;
            }


            // Uses the same culture-dependent {0:n} format as Betrag and is written for any
            // non-zero amount, negative included.
            if (this.BetragSkonto != 0.0M)
            {
                Ret += T + string.Format("pcBetragSkonto={0:n}", this.BetragSkonto);
            }

            if (this.SteuerSchluesselNummerSkonto != 0)
            {
                Ret += T + "plStschlNr_Skonto=" + this.SteuerSchluesselNummerSkonto.ToString();
            }

            if (this.SteuerArtSkonto != 0)
            {
                Ret += T + "pbyStArt_Skonto=" + this.SteuerArtSkonto.ToString();
            }




            // The three tax key kinds are written whenever they are non-zero.
            if (this.SteuerSchluesselArtFremdSystemSoll != 0 )
            {
                Ret += T + "plFremdStSchlArt_Soll=" + this.SteuerSchluesselArtFremdSystemSoll.ToString();
            }


            if (this.SteuerSchluesselArtFremdSystemHaben != 0)
            {
                Ret += T + "plFremdStSchlArt_Haben=" + this.SteuerSchluesselArtFremdSystemHaben.ToString();
            }


            if (this.SteuerSchluesselArtFremdSystemSkonto != 0)
            {
                Ret += T + "plFremdStSchlArt_Skonto=" + this.SteuerSchluesselArtFremdSystemSkonto.ToString();
            }



            // The three tax key numbers are tested with > 0, not != 0 as the kinds above are, so
            // negative numbers are dropped here.
            if (this.SteuerSchluesselNummerFremdSystemSoll > 0)
            {
                Ret += T + "plFremdStSchlNr_Soll=" + this.SteuerSchluesselNummerFremdSystemSoll.ToString();
            }


            if (this.SteuerSchluesselNummerFremdSystemHaben > 0)
            {
                Ret += T + "plFremdStSchlNr_Haben=" + this.SteuerSchluesselNummerFremdSystemHaben.ToString();
            }

            if (this.SteuerSchluesselNummerFremdSystemSkonto > 0)
            {
                Ret += T + "plFremdStSchlNr_Skonto=" + this.SteuerSchluesselNummerFremdSystemSkonto.ToString();
            }

            // Written only when true, and then as "True" from bool.ToString; the output never
            // contains pbOhneSteuerArt=False.
            if (this.OhneSteuerArt)
            {
                Ret += T + "pbOhneSteuerArt=" + this.OhneSteuerArt.ToString();
            }

            if (this.SteuerSchluesselAutomatik != 0)
            {
                Ret += T + "plStSchlAutomatik=" + this.SteuerSchluesselAutomatik.ToString();
            }

            // Any value other than -1 is written, including 0, which gives plDatevStschlNr_Soll=0.
            if (this.DatevSteuerSchluesselNrSoll != -1)
            {
                Ret += T + "plDatevStschlNr_Soll=" + this.DatevSteuerSchluesselNrSoll.ToString();
            }


            if (this.DatevSteuerSchluesselNrHaben != -1)
            {
                Ret += T + "plDatevStschlNr_Haben=" + this.DatevSteuerSchluesselNrHaben.ToString();
            }


            // Only positive quantities are written. The plain decimal.ToString keeps the scale and
            // uses the culture's decimal separator, so 2.50M gives "2.50" under en-US.
            if (this.Menge1 > 0.0M)
            {
                Ret += T + "pcMenge1=" + this.Menge1.ToString();
            }

            if (this.Menge2 > 0.0M)
            {
                Ret += T + "pcMenge2=" + this.Menge2.ToString();
            }

            if (this.Menge3 > 0.0M)
            {
                Ret += T + "pcMenge3=" + this.Menge3.ToString();
            }

            // Positive numbers only, matching the default of 0 that the property starts with.
            if (this.BuchungskreisNummer > 0)
            {
                Ret += T + "plNrBuchungskreis=" + this.BuchungskreisNummer.ToString();
            }


            // Once HasValue is checked, ToString on the nullable gives the plain number; these int
            // accounts go out under ps-prefixed keys.
            if (this.FremdKontoSoll.HasValue)
            {
                Ret += T + "psKontoNrSollFremd=" + this.FremdKontoSoll.ToString();
            }

            if (this.FremdKontoHaben.HasValue)
            {
                Ret += T + "psKontoNrHabenFremd=" + this.FremdKontoHaben.ToString();
            }

            // 0 means nothing to state and is left out.
            if (this.BruttoNetto != 0)
            {
                Ret += T + "plBruttoNetto=" + this.BruttoNetto.ToString();
            }


            // Account number extensions are written whenever they hold a value, including 0.
            if (this.KontonummerErweiterungSoll.HasValue)
            {
                Ret += T + "psGesFiBuEndNrSoll=" + this.KontonummerErweiterungSoll.Value.ToString();
            }

            if (this.KontonummerErweiterungHaben.HasValue)
            {
                Ret += T + "psGesFiBuEndNrHaben=" + this.KontonummerErweiterungHaben.Value.ToString();
            }


            // Type 0 is skipped; any other byte value is written.
            if (this.UnterkontenArtSoll != 0)
            {
                Ret += T + "plUkArtSoll=" + this.UnterkontenArtSoll.ToString();
                
            }

            if (this.UnterkontenArtHaben != 0 )
            {
                Ret += T + "plUkArtHaben=" + this.UnterkontenArtHaben.ToString();
            }


            // Only positive follow-up booking numbers are written.
            if (this.FolgebuchungsNummer > 0)
            {
                Ret += T + "plFolBuNr=" + this.FolgebuchungsNummer.ToString();
            }


            // Written whenever a value is present, including 0.
            if (this.AbweichendesSkontoKonto.HasValue)
            {
                Ret += T + "plAbwSKonto=" + this.AbweichendesSkontoKonto.ToString();
            }

            // Null-tested only, so an empty currency code still produces the key.
            if (this.DevisenISO != null)
            {

                Ret += T + "psDevisenISO=" + this.DevisenISO;
            }


            // Byte values above 0 are written; 0 means no rate type is given.
            if (this.KursTyp > 0)
            {
                Ret += T + "pbyKursTyp=" + this.KursTyp.ToString();
            }

            // Exchange rates are strings passed through verbatim, so the caller decides their
            // separator and precision.
            if (this.DevisenKurs != null)
            {
                Ret += T + "pvDevisenkursEUR=" + this.DevisenKurs;
            }

            if (this.DevisenKursFremd != null)
            {
                Ret += T + "pvDevisenkursFremd=" + this.DevisenKursFremd;
            }


            // Uses plain ToString, unlike Betrag's {0:n}: 1234.5 gives "1234.5" here but
            // "1,234.50" for pcBetrag under en-US.
            if (this.BasisBetrag.HasValue)
            {
                Ret += T + "pcBasisBetrag=" + this.BasisBetrag.Value.ToString();
            }


            // Written whenever present, with no range check.
            if (this.KategorieID.HasValue)
            {
                Ret += T + "plKategorieID=" + this.KategorieID.Value.ToString();
            }

            // Empty and null references are both skipped.
            if (!string.IsNullOrEmpty(this.SepaMandatsReferenz))
            {
                Ret += T + "psMandatsreferenz=" + this.SepaMandatsReferenz;
            }

            // Written with the same culture-dependent short date format as the document date.
            if (this.FibuLeistungsdatum.HasValue)
            {
                Ret += T + "pdtFibuLeistungsDatum=" + this.FibuLeistungsdatum.Value.ToShortDateString();
            }


            // OSS country codes are tested against null only.
            if (this.OssISO2Land_Soll != null)
            {
                Ret += T + "psOssISO2Land_Soll=" + this.OssISO2Land_Soll;
            }

            if (this.OssISO2Land_Haben != null)
            {
                Ret += T + "psOssISO2Land_Haben=" + this.OssISO2Land_Haben;
            }


            if (this.OssISO2Land_Skonto != null)
            {
                Ret += T + "psOssISO2Land_Skonto=" + this.OssISO2Land_Skonto;
            }

            // OSS rates are written when non-zero, using plain culture-dependent ToString.
            if (this.OssStSatz_Soll != 0.0M)
            {

                Ret += T + "pcOssStSatz_Soll=" + this.OssStSatz_Soll.ToString();
            }


            if (this.OssStSatz_Haben != 0.0M)
            {
                Ret += T + "pcOssStSatz_Haben=" + this.OssStSatz_Haben.ToString();
            }

            if (this.OssStSatz_Skonto != 0.0M)
            {
                Ret += T + "pcOssStSatz_Skonto=" + this.OssStSatz_Skonto.ToString();
            }


            // The origin fields mirror the OSS fields above: null strings and zero rates are
            // skipped.
            if (this.UStIdentUrsprung != null)
            {
                Ret += T + "psUStIdentUrsprung=" + this.UStIdentUrsprung;

            }

            if (this.OssISO2LandUrspr_Soll != null)
            {
                Ret += T + "psOssISO2LandUrspr_Soll=" + this.OssISO2LandUrspr_Soll;
            }

            if (this.OssISO2LandUrspr_Haben != null)
            {
                Ret += T + "psOssISO2LandUrspr_Haben=" + this.OssISO2LandUrspr_Haben;
            }


            if (this.OssISO2LandUrspr_Skonto != null)
            {
                Ret += T + "psOssISO2LandUrspr_Skonto=" + this.OssISO2LandUrspr_Skonto;
            }


            // Origin rates are written for any non-zero value, negative included.
            if (this.OssStSatzUrspr_Soll != 0.0M)
            {
                Ret += T + "pcOssStSatzUrspr_Soll=" + this.OssStSatzUrspr_Soll.ToString();
            }


            if (this.OssStSatzUrspr_Haben != 0.0M)
            {
                Ret += T + "pcOssStSatzUrspr_Haben=" + this.OssStSatzUrspr_Haben.ToString();
            }

            if (this.OssStSatzUrspr_Skonto != 0.0M)
            {
                Ret += T + "pcOssStSatzUrspr_Skonto=" + this.OssStSatzUrspr_Skonto.ToString();
            }


            // The DATEV EU keys come last in the block.
            if (this.DatevISO2Land != null)
            {
                Ret += T + "psDatevISO2Land=" + this.DatevISO2Land;
            }


            if (this.DatevEUStSatz != 0.0M)
            {
                Ret += T + "pcDatevEUStSatz=" + this.DatevEUStSatz.ToString();
            }

            if (this.DatevISO2LandUrspr != null)
            {
                Ret += T + "psDatevISO2LandUrspr=" + this.DatevISO2LandUrspr;
            }


            if (this.DatevEUStSatzUrspr != 0.0M)
            {
                Ret += T + "pcDatevEUStSatzUrspr=" + this.DatevEUStSatzUrspr.ToString();
            }

            // The end marker carries the same six-space indent as StartBlock. Nothing follows it,
            // and the caller appends any further blocks.
            Ret += EndBlock;
            return Ret;
        }




        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Every call rebuilds the complete block text, so printing the object shows exactly
            // what GetData would write.
            return this.GetData();
        }


    }
}
