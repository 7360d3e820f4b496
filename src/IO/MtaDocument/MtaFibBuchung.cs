using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace AkteImporter.IO.MtaDocument
{
    /// <summary>
    /// Container für die Importbuchungen
    /// </summary>
    public class MtaFibBuchung
    {

     
        #region BlockExtension Interface

        /// <summary>
        /// STartblock
        /// </summary>
        private const string StartBlock = "\r\n  [FibBuchung]";

        /// <summary>
        /// Endblock
        /// </summary>
        private const string EndBlock = "\r\n  [END]";


        #endregion






        /// <summary>
        /// Monat/wann die Buchung erfasst wurde
        /// </summary>
        public int Monat { get; set; }

        /// <summary>
        /// Datum ab welchem gebucht werden soll
        /// </summary>
        /// <remarks>Entspricht i.d.R. dem ersten Tag im Monat</remarks>
        public DateTime BuchungsZeitraum { get; set; }


        /// <summary>
        /// Kurz bzw. Langform
        /// 
        /// 0 = Kurzform
        /// 1= Langform
        /// </summary>
        public int StrukturForm { get; set; }


        /// <summary>
        /// Automatische (Ust)Folgebuchungen true/false
        /// </summary>
        public bool AutoFolgeBuchung { get; set; }

        /// <summary>
        /// Folgebuchung USt.
        /// </summary>
        public Nullable<bool> AutoFolgeBuchungUst { get; set; }

        /// <summary>
        /// Folgebuchung Allg.
        /// </summary>
        public Nullable<bool> FolgeBuchungAllg { get; set; }


        /// <summary>
        /// neue CMtaSKListe erstellen ?
        /// </summary>
        public bool NeuOhneAbfrage { get; set; }

        /// <summary>
        /// Länge des gesamten Blocks
        /// </summary>
        public int BlockLength { get; private set; }

        /// <summary>
        /// Startposition des BLocks in der XML-Zeichenfolge
        /// </summary>
        public int StartPosition { get; set; }

        #region MtaData

        /// <summary>
        /// Buchungssaetze
        /// </summary>
        public ObservableCollection<MtaBuchungssatz> Buchungssaetze { get; private set; }

        #endregion



        /// <summary>
        /// Default-/Überladungskonstruktor
        /// </summary>
        /// <param name="buchungsJahr"></param>
        /// <param name="buchungsMonat"></param>
        /// <param name="strukturForm"></param>
        /// <param name="buSaetze"></param>
        public MtaFibBuchung(int buchungsJahr, int buchungsMonat, int strukturForm, params MtaBuchungssatz[] buSaetze)
        {
            
            // Defaults
            Monat = 0;
            // Always the first day of the given month; invalid year or month values throw
            // ArgumentOutOfRangeException here.
            this.BuchungsZeitraum = new DateTime(buchungsJahr, buchungsMonat, 01);
            this.StrukturForm = strukturForm;
            this.AutoFolgeBuchung = true;
            this.AutoFolgeBuchungUst = true;
            this.FolgeBuchungAllg = true;
            this.Buchungssaetze = new ObservableCollection<MtaBuchungssatz>();
            
            // Initial bookings are added before the CollectionChanged handler is attached, so they
            // raise no BuchungssatzAdded event.
            foreach (MtaBuchungssatz gs in buSaetze)
            {
                this.Buchungssaetze.Add(gs);
            }

            this.Buchungssaetze.CollectionChanged += this.BuchungssaetzeOnCollectionChanged;
        }




        #region Events



        #region GrInterals Interface

        /// <summary>
        /// Gibt an, dass das MTA_Dokument aktualisiert werden soll
        /// </summary>
        public event BlockAddedEventHandler BuchungssatzAdded;

        #endregion




        #endregion



        /// <summary>
        /// Meldet neu hinzugefügte Buchungssätze
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="notifyCollectionChangedEventArgs"></param>
        private void BuchungssaetzeOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {


            switch (notifyCollectionChangedEventArgs.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add: 
                        {
                            foreach (MtaBuchungssatz gs in notifyCollectionChangedEventArgs.NewItems)
                            {
                                
                                // GetData must run first because it sets gs.BlockLength, which is
                                // read on the next line.
                                string dirty = gs.GetData();
                                int newLength = gs.BlockLength;
                                
                                // die neue Startposition ist die Position vor dem Endblock
                                int newStartPosition = this.StartPosition + this.BlockLength - EndBlock.Length;
                                gs.StartPosition = newStartPosition;
                                // BlockLength grows so that a later added booking is placed after
                                // this one; it is only correct if GetData ran before the first
                                // add.
                                this.BlockLength += newLength;
                                this.RaiseBuchungssatzAdded(gs.StartPosition, newLength, dirty);
                            }
                        }
                    // Remove, Replace, Move and Reset are ignored, so positions and lengths go
                    // stale after any of those.
                    break;
            }


        }

        /// <summary>
        /// RaisEventHandler
        /// </summary>
        /// <param name="startPosi"></param>
        /// <param name="length"></param>
        /// <param name="value"></param>
        private void RaiseBuchungssatzAdded(int startPosi, int length, string value)
        {
            if (this.BuchungssatzAdded != null)
            {
                this.BuchungssatzAdded(startPosi, length, value);
            }
        }







        /// <summary>
        /// Erzeugt die MTA-Daten für diesen Abschnitt
        /// </summary>
        /// <returns></returns>
        public string GetData()
        {
            string T = "\r\n    ";
            string Ret = string.Empty;

            Ret += StartBlock;
            
            // Monat 0 means "not set" and is omitted.
            if (this.Monat != 0)
                Ret += T + "pbyMonat=" + Monat.ToString();

            // ToShortDateString uses the current culture, so the date format in the file depends
            // on the user's regional settings.
            Ret += T + "pdtBuchzeitraum=" + this.BuchungsZeitraum.ToShortDateString();
            Ret += T + "plStrukturForm=" + this.StrukturForm.ToString();
            Ret += T + "pbAutoFolgeBuchung=" + this.AutoFolgeBuchung.ToString();

            // The follow-up flags are only written when they differ from AutoFolgeBuchung; a null
            // value always differs and is written as an empty value.
            if (this.AutoFolgeBuchungUst != this.AutoFolgeBuchung)
                Ret += T + "pbFolgeBuchungUSt=" + this.AutoFolgeBuchungUst.ToString();
            
            if (this.FolgeBuchungAllg != this.AutoFolgeBuchung)
                Ret += T + "pbFolgebuchungAllg=" + this.FolgeBuchungAllg.ToString();
            
            if (this.NeuOhneAbfrage)
                Ret += T + "pbSkNeuohneAbfrage=" + this.NeuOhneAbfrage.ToString();

            foreach (MtaBuchungssatz gs in this.Buchungssaetze)
            {
                // Positions are offsets into the whole document, as in the CollectionChanged
                // handler, so this block's StartPosition is added.
                gs.StartPosition = this.StartPosition + Ret.Length;
                Ret += gs.GetData();
            }
            
            Ret += EndBlock;
            // Recalculated on every call, so it also resets any length accumulated by the
            // CollectionChanged handler.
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

    }
}
