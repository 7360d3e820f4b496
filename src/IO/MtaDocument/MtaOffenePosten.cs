/*
 * Renders one open item as an indented "[OffenerPosten]" text block. Only fields that differ from
 * their neutral value are written, each as an indented key=value line between the start and end
 * markers. ToString returns the same text as GetData.
 */
using System;

namespace AkteImporter.IO.MtaDocument
{
    public class MtaOffenePosten
    {
        #region fields

        private const string StartBlock = "\r\n      [OffenerPosten]";
        private const string EndBlock = "\r\n      [END]";

        /// <summary>
        /// The line break plus eight-space indent placed before every key=value line, two spaces
        /// deeper than the block markers.
        /// </summary>
        private string _qualification = "\r\n        ";

        #endregion

        #region properties

        /// <summary>
        /// 9=Absolute Sperre
        /// </summary>
        public byte SperrKennzeichen { get; set; }

        /// <summary>
        /// property muss sein wenn sperre aktiv ist
        /// </summary>
        public DateTime? GesperrtBis { get; set; }

        public byte SkontoProzentsatz1 { get; set; }

        public byte SkontoProzentsatz2 { get; set; }

        public decimal SkontoFaehigerBetrag { get; set; }

        public DateTime? OpBelegDatum { get; set; }

        public DateTime? FaelligkeitsDatum { get; set; }

        public DateTime? SkontoDatum1 { get; set; }

        public DateTime? SkontoDatum2 { get; set; }

        public DateTime? ValutaDatum { get; set; }

        /// <summary>
        /// wenn keine op nummer vorhanden, dann zb rechnungsbeleg nummer|erstmal leer lassen beim import
        /// 1-9999999
        /// </summary>
        public string OpNummer { get; set; }

        /// <summary>
        /// 1-30
        /// </summary>
        public string OpBuchungsText { get; set; }

        /// <summary>
        /// 1=Forderung, 2=Verbindlichkeit
        /// Muss mit erzeugt auf verrechungskonto|mandant aus, konto ist!
        /// </summary>
        public byte OpTyp { get; set; }


        public byte Lastschrift { get; set; }

        #endregion

        #region constructor

        /// <summary>
        /// All fields start at zero or null, so GetData on a new instance returns only the start
        /// and end markers.
        /// </summary>
        public MtaOffenePosten()
        {
            SperrKennzeichen = 0;
            GesperrtBis = null;
            SkontoProzentsatz1 = 0;
            SkontoProzentsatz2 = 0;
            SkontoFaehigerBetrag = 0;

            OpBelegDatum = null;
            FaelligkeitsDatum = null;
            SkontoDatum1 = null;
            SkontoDatum2 = null;
            ValutaDatum = null;
            OpNummer = null;
            OpBuchungsText = null;
            OpTyp = 0;
            Lastschrift = 0;
        }

        public string GetData()
        {
            string result = string.Empty;

            result += StartBlock;

            // A block code of 0 writes no line.
            if (SperrKennzeichen != 0)
            {
                result += _qualification + "pbySperr_Kz=" + SperrKennzeichen;
            }

            // Only the value 11 writes the blocked-until date. GesperrtBis must then have a value,
            // because .Value on an empty nullable throws InvalidOperationException.
            if (SperrKennzeichen == 11)
            {
                result += _qualification + "pdtGesperrtBis=" + GesperrtBis.Value.ToShortDateString();
            }

            if (SkontoProzentsatz1 != 0)
            {
                result += _qualification + "pcSkto_Proz1=" + SkontoProzentsatz1;
            }

            if (SkontoProzentsatz2 != 0)
            {
                result += _qualification + "pcSkto_Proz2=" + SkontoProzentsatz2;
            }


            // The amount eligible for cash discount is written only when at least one discount
            // percentage is set, even if the amount is 0. The decimal is formatted with the
            // current culture.
            if (SkontoProzentsatz1 != 0 || SkontoProzentsatz2 != 0)
            {
                result += _qualification + "pcSktofaehig=" + SkontoFaehigerBetrag;
            }

            if (OpBelegDatum != null)
            {
                // A date in year 1, for example default(DateTime), counts as unset and writes no
                // line. Dates use the current culture's short date format.
                if (OpBelegDatum.Value.Year != 1)//avoid invalid date configuration
                {
                    result += _qualification + "pdtDatum_Beleg_OP=" + OpBelegDatum.Value.ToShortDateString();
                }
            }

            if (FaelligkeitsDatum != null)
            {
                if (FaelligkeitsDatum.Value.Year != 1)//avoid invalid date configuration
                {
                    result += _qualification + "pdtFaelligkeit=" + FaelligkeitsDatum.Value.ToShortDateString();
                }
            }

            if (SkontoDatum1 != null)
            {
                if (SkontoDatum1.Value.Year != 1)//avoid invalid date configuration
                {
                    result += _qualification + "pdtSkto_Datum1=" + SkontoDatum1.Value.ToShortDateString();
                }
            }

            if (SkontoDatum2 != null)
            {
                if (SkontoDatum2.Value.Year != 1)//avoid invalid date configuration
                {
                    result += _qualification + "pdtSkto_Datum2=" + SkontoDatum2.Value.ToShortDateString();
                }
            }

            if (ValutaDatum != null)
            {
                if (ValutaDatum.Value.Year != 1)//avoid invalid date configuration
                {
                    result += _qualification + "pdtValuta=" + ValutaDatum.Value.ToShortDateString();
                }
            }

            // Only null is skipped here, so an empty OpNummer writes "plBeleg2_OP=" with no value.
            // The booking text below skips both null and empty.
            if (OpNummer != null)
            {
                result += _qualification + "plBeleg2_OP=" + OpNummer;
            }

            if (!string.IsNullOrEmpty(OpBuchungsText))
            {
                result += _qualification + "psText_OP=" + OpBuchungsText;
            }

            // Open-item type and direct-debit values of 0 are left out. Any other byte value is
            // written as it stands.
            if (OpTyp != 0)
            {
                result += _qualification + "piOPTyp=" + OpTyp;
            }
            if (Lastschrift != 0)
            {
                result += _qualification + "pbyLastschrift=" + Lastschrift;
            }

            result += EndBlock;

            return result;
        }

        #endregion

        #region Overried: Object

        /// <summary>
        /// Gibt eine String zurück der aus <see cref="T:System.Object"/> ind die jeweilige Assembly formatiert ist.
        /// </summary>
        /// <returns>
        /// Gibt eine <see cref="T:System.String"/> object, der <see cref="T:System.Object"/> repräsentiert.
        /// </returns>
        public override string ToString()
        {
            return GetData();
        }

        #endregion
    }
}
