using System;

namespace AkteImporter.IO.MtaDocument
{
    /// <summary>
    /// Orgname:   CMtaBuchungssatz
    /// 
    /// </summary>
    public class MtaBuchungssatz
    {
        /// <summary>
        /// STartblock
        /// </summary>
        private const string StartBlock = "\r\n    [Buchungssatz]";

        /// <summary>
        /// Endblock
        /// </summary>
        private const string EndBlock = "\r\n    [END]";


        /// <summary>
        /// Länge des gesamten Blocks
        /// </summary>
        public int BlockLength { get; private set; }

        /// <summary>
        /// Startposition des Blocks in der XML-Zeichenfolge
        /// </summary>
        public int StartPosition { get; set; }

        /// <summary>
        /// Hat Offene Posten?
        /// </summary>
        public bool HatOffenePosten
        {
            get
            {
                if (OffenePosten == null)
                {
                    return false;
                }

                // Any non-null OffenePosten makes this a open-item booking; no field inside it is
                // checked.
                return true;
            }
        }


        /// <summary>
        /// Hat Kostenrechung?
        /// </summary>
        public bool HatKostenrechung
        {
            get
            {
                if (Kostenrechnung == null)
                {
                    return false;
                }

                return true;
            }
        }



        #region MTA-Data

        /// <summary>
        /// Hautpangaben
        /// </summary>
        public MtaGrundAngaben GrundAngaben { get; private set; }


        /// <summary>
        /// Offene Posten, wenn gesetzt 
        /// ist der Buchungssatz ein OP_Satz
        /// </summary>
        public MtaOffenePosten OffenePosten { get; set; }


        /// <summary>
        /// Kostenrechung-Angaben
        /// </summary>
        public MtaKostenRechnung Kostenrechnung { get; set; }


        /// <summary>
        /// MTA-Angaben für die Kurzbelegerfassung
        /// </summary>
        public string BelegeGesamt { get; set; }

        #endregion





        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="habenKonto"></param>
        /// <param name="sollKonto"></param>
        /// <param name="belegDatum"></param>
        /// <param name="betrag"></param>
        /// <param name="buchungsText"></param>
        public MtaBuchungssatz(uint habenKonto, uint sollKonto, bool sollHaben, DateTime belegDatum, decimal betrag, string buchungsText = "")
        {
            // Convert.ToByte(true) is 1 and false is 0, so the Haben flag is written as 1 or 0.
            this.GrundAngaben = new MtaGrundAngaben
            {
                KontoNrHaben = habenKonto,
                KontoNrSoll = sollKonto,
                Haben = Convert.ToByte(sollHaben),
                Betrag = betrag,
                Buchungstext = buchungsText,
                BelegDatum = belegDatum
            };
        }




        /// <summary>
        /// Erstellt eine OP-Posten buchung
        /// </summary>
        /// <param name="habenKonto"></param>
        /// <param name="sollKonto"></param>
        /// <param name="belegDatum"></param>
        /// <param name="betrag"></param>
        /// <param name="buchungsText"></param>
        /// <param name="sperrKennzeichen"></param>
        /// <param name="sktoProzSatz1"></param>
        public MtaBuchungssatz(uint habenKonto, uint sollKonto, bool sollHaben, DateTime belegDatum, decimal betrag, string buchungsText, byte sperrKennzeichen, byte sktoProzSatz1)
            : this(habenKonto, sollKonto, sollHaben, belegDatum, betrag, buchungsText)
        {
            // Beleg2 is still null at this point because the base constructor never sets it, so
            // OpNummer is copied as null; setting GrundAngaben.Beleg2 later does not update it.
            this.OffenePosten = new MtaOffenePosten
            {
                SperrKennzeichen = sperrKennzeichen,
                SkontoProzentsatz1 = sktoProzSatz1,
                SkontoFaehigerBetrag = GrundAngaben.Betrag,
                OpNummer = GrundAngaben.Beleg2,
                OpBuchungsText = GrundAngaben.Buchungstext,
                OpBelegDatum = belegDatum
            };
        }





        #region XML-Konvertierungen




        /// <summary>
        /// erzeugt die MTA-Daten für diesen Abschnitt
        /// </summary>
        /// <returns>
        ///   MTA-Datensatz</returns>
        public string GetData()
        {
            string Ret = string.Empty;
            Ret += StartBlock;
            // Order inside the block is fixed: base data, then the free BelegeGesamt text, then
            // open items, then cost accounting, each only when present.
            Ret += this.GrundAngaben.GetData();

            if (!string.IsNullOrEmpty(BelegeGesamt))
            {
                // BelegeGesamt is inserted verbatim; it must already carry its own block markers
                // and line breaks.
                Ret += this.BelegeGesamt;
            }



            if (HatOffenePosten)
            {
                Ret += this.OffenePosten.GetData();
            }


            if (HatKostenrechung)
            {
                Ret += this.Kostenrechnung.GetData();
            }

            Ret += EndBlock;
            // BlockLength is only valid after GetData has run; MtaFibBuchung reads it right after
            // calling GetData to place the block.
            this.BlockLength = Ret.Length;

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
            return this.GetData();
        }





        #endregion
    }
}
