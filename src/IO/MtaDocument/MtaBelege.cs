/*
 * Collects further document entries (MtaBeleg) and renders them as a "[Belege]" block. The block
 * holds an optional header with the document count and a reference flag, then each entry's own
 * GetData text, then the end marker. The count is always read from BelegListe, so the list is the
 * only real store. The flag string is recomputed on every GetData call.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AkteImporter.IO.MtaDocument
{
    /// <summary>
    /// Container mit weiteren Belegen (optional)
    /// </summary>
    public class MtaBelege
    {
        /// <summary>
        /// STartblock
        /// </summary>
        private const string StartBlock = "\r\n      [Belege]";

        /// <summary>
        /// Endblock
        /// </summary>
        private const string EndBlock = "\r\n      [END]";

        /// <summary>
        /// field
        /// </summary>
        private int _AnzahlDokumente;

        #region Properties

        /// <summary>
        /// Liste der Belege
        /// </summary>
        public List<MtaBeleg> BelegListe { get; set; }


        /// <summary>
        /// Anzahl der Dokumente
        /// </summary>        
        public int AnzahlDokumente
        {
            get
            {
                // Every read refreshes the field from the list, so a value assigned through the
                // setter is replaced on the next read. Null entries are counted too.
                this._AnzahlDokumente = BelegListe.Count;
                return _AnzahlDokumente;
            }

            set
            {
                _AnzahlDokumente = value;
            }
        }

        /// <summary>
        /// Dokumente vorhanden
        /// </summary>
        public string BelegVorhanden { get; set; }

        #endregion




        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public MtaBelege()
        {
            BelegListe = new List<MtaBeleg>();
            AnzahlDokumente = BelegListe.Count;
            // The list has just been created, so this always yields "0"; GetData recomputes the
            // flag later.
            this.BelegVorhanden = BelegListe.Count == 0 ? "0" : "1";

        }


        /// <summary>
        /// Erzeugt die MTA-Daten für diesen Abschnitt
        /// </summary>
        /// <returns>MTA-Datensatz</returns>
        public string GetData()
        {
            string T = "\r\n        ";
            string Ret = string.Empty;
            this.BelegVorhanden = BelegListe.Count == 0 ? "0" : "1";

            Ret += StartBlock;
            // Header keys appear only when the list has entries, and in that case BelegVorhanden
            // is always "1". An empty list gives just the start and end markers.
            if (this.AnzahlDokumente > 0)
            {
                Ret += T + "plAnzDok=" + this.AnzahlDokumente.ToString();
            }


            if (this.AnzahlDokumente > 0)
            {
                Ret += T + "pbyDokVerweisArt=" + this.BelegVorhanden;
            }


            // Null entries are skipped here, although they still count in plAnzDok.
            foreach (MtaBeleg bel in this.BelegListe)
            {
                if (bel != null)
                {
                    Ret += bel.GetData();
                }
            }

            Ret += EndBlock;

            return Ret;
        }


    }
}
