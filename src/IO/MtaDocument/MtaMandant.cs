/*
 * Builds the "[Mandant]" text section of an MTA export, which holds the booking blocks, and tracks
 * the section's length and absolute offset so that later additions can be reported as insertions
 * into text already produced. GetData writes the header lines and every booking, sets each
 * booking's StartPosition and stores the total BlockLength. Afterwards, bookings added to
 * FibBuchungs raise FibBuchungAdded, and sub-blocks added inside a booking raise
 * FibBuchungSubBlockAdded, each with offset, length and text; MtaRoot forwards both events. The
 * reported offsets are meaningful only after StartPosition has been set and GetData has run.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace AkteImporter.IO.MtaDocument
{
    public class MtaMandant
    {
        #region fields

        /// <summary>
        /// Both markers start with "\r\n". EndBlock is 7 characters long, and that length is used
        /// to place new bookings directly before the closing marker.
        /// </summary>
        private const string StartBlock = "\r\n[Mandant]";
        private const string EndBlock = "\r\n[END]";

        #endregion

        #region properties

        /// <summary>
        /// Mandantenummer
        /// </summary>
        public int MandantenNummer { get; set; }

        /// <summary>
        /// 1 bis 6
        /// </summary>
        public byte DefaultWaehrung { get; set; }

        public string FremdsystemKontenRahmenBezeichnung { get; set; }

        public bool Buchungskreis { get; set; }

        public bool MitFremdKonten { get; set; }

        public bool DevisenBuchhaltung { get; set; }

        public bool BelegDatumPruefung { get; set; }

        /// <summary>
        /// Stays 0 until GetData runs. GetData then sets it to the full section length, and it
        /// grows with every reported addition.
        /// </summary>
        public int BlockLength { get; private set; }

        /// <summary>
        /// Startposition innerhalb des Gesamtdocuments
        /// </summary>
        public int StartPosition { get; set; }


        /// <summary>
        /// The setter is private, so the collection instance never changes and its
        /// CollectionChanged subscription stays in place.
        /// </summary>
        public ObservableCollection<MtaFibBuchung> FibBuchungs { get; private set; }

        #endregion

        #region constructor

        /// <summary>
        /// Each shorter constructor forwards to the full one. The defaults are currency 1, no
        /// chart-of-accounts name and all switches off.
        /// </summary>
        public MtaMandant(params MtaFibBuchung[] fibBuchungs)
            : this(0, 1, null, false, false, false, false, fibBuchungs)
        {
        }

        public MtaMandant(int mandantenNummer, params MtaFibBuchung[] fibBuchungs)
            : this(mandantenNummer, 1, null, false, false, false, false, fibBuchungs)
        {
        }

        public MtaMandant(int mandantenNummer, byte defaultWaehrung, params MtaFibBuchung[] fibBuchungs)
            : this(mandantenNummer, defaultWaehrung, null, false, false, false, false, fibBuchungs)
        {
        }

        public MtaMandant(int mandantenNummer, byte defaultWaehrung, string fremdKontenRahmenBezeichung,
            params MtaFibBuchung[] fibBuchungs)
            : this(mandantenNummer, defaultWaehrung, fremdKontenRahmenBezeichung, false, false, false, false, fibBuchungs)
        {
        }

        public MtaMandant(int mandantenNummer, byte defaultWaehrung, string fremdKontenRahmenBezeichung,
            bool buchungskreis, params MtaFibBuchung[] fibBuchungs)
            : this(mandantenNummer, defaultWaehrung, fremdKontenRahmenBezeichung, buchungskreis, false, false, false,
                fibBuchungs)
        {
        }

        public MtaMandant(int mandantenNummer, byte defaultWaehrung, string fremdKontenRahmenBezeichung,
            bool buchungskreis, bool mitFremdKonten, params MtaFibBuchung[] fibBuchungs)
            : this(mandantenNummer, defaultWaehrung, fremdKontenRahmenBezeichung, buchungskreis, mitFremdKonten, false,
                false, fibBuchungs)
        {
        }

        public MtaMandant(int mandantenNummer, byte defaultWaehrung, string fremdKontenRahmenBezeichung,
            bool buchungskreis, bool mitFremdKonten, bool devisenBuchhaltung, params MtaFibBuchung[] fibBuchungs)
            : this(mandantenNummer, defaultWaehrung, fremdKontenRahmenBezeichung, buchungskreis, mitFremdKonten,
                devisenBuchhaltung, false, fibBuchungs)
        {
        }

        public MtaMandant(int mandantenNummer, byte defaultWaehrung, string fremdKontenRahmenBezeichung,
            bool buchungskreis, bool mitFremdKonten, bool devisenBuchhaltung, bool belegDatumPruefung,
            params MtaFibBuchung[] fibBuchungs)
        {
            MandantenNummer = mandantenNummer;
            DefaultWaehrung = defaultWaehrung;
            FremdsystemKontenRahmenBezeichnung = fremdKontenRahmenBezeichung;
            Buchungskreis = buchungskreis;
            MitFremdKonten = mitFremdKonten;
            DevisenBuchhaltung = devisenBuchhaltung;
            BelegDatumPruefung = belegDatumPruefung;

            FibBuchungs = new ObservableCollection<MtaFibBuchung>();
            // Bookings passed in here are subscribed before the CollectionChanged handler is
            // attached, so they raise no FibBuchungAdded. Their text appears the next time GetData
            // runs.
            foreach (var t in fibBuchungs)
            {
                t.BuchungssatzAdded += FibBuchungOnBuchungssatzAdded;
                FibBuchungs.Add(t);
            }

            FibBuchungs.CollectionChanged += FibBuchungsOnCollectionChanged;
        }

        /// <summary>
        /// Behandelt das Hinzufügen einer neuen Buchung.
        /// </summary>
        /// <param name="sender">Das Objekt, welches das Ereignis defeniert hat.</param>
        /// <param name="notifyCollectionChangedEventArgs">Eventargument</param>
        private void FibBuchungsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            // Only additions are handled. Other actions do not change BlockLength or raise an
            // event.
            if (notifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (MtaFibBuchung newBuchung in notifyCollectionChangedEventArgs.NewItems)
                {
                    newBuchung.BuchungssatzAdded += FibBuchungOnBuchungssatzAdded;
                    string content = newBuchung.GetData();
                    int length = newBuchung.BlockLength;
                    // The new booking goes just before "\r\n[END]". For example, with
                    // StartPosition 100 and BlockLength 60 it starts at 100 + 60 - 7 = 153.
                    int startposi = StartPosition + BlockLength - EndBlock.Length;
                    newBuchung.StartPosition = startposi;
                    // Growing the length moves the insertion point, so the next added booking
                    // lands after this one.
                    BlockLength += length;
                    RaiseFibBuchungAdded(startposi, length, content);
                }
            }
        }

        /// <summary>
        /// Behandelt das Hinzufügen eines neuen Subblocks.
        /// </summary>
        /// <param name="startPosition">Die Startposition des neuen Feld im Gesamtstring.</param>
        /// <param name="blockLength">Die Länge des hinzukommenen Strings.</param>
        /// <param name="valueAdded">Der hinzukommende String.</param>
        private void FibBuchungOnBuchungssatzAdded(int startPosition, int blockLength, string valueAdded)
        {
            // A sub-block arrives with its position already worked out, so only the section length
            // grows before the event is passed on.
            BlockLength += blockLength;
            RaiseFibBuchungSubBlockAdded(startPosition, blockLength, valueAdded);
        }

        /// <summary>
        /// Veröffentlicht den Eventhandler für die Eventhandler, die zuvor Registriert wurden.
        /// </summary>
        /// <param name="startPosi">Die Startposition des neuen Feld im Gesamtstring.</param>
        /// <param name="length">Die Länge des hinzukommenen Strings.</param>
        /// <param name="value">Der hinzukommende String.</param>
        private void RaiseFibBuchungSubBlockAdded(int startPosi, int length, string value)
        {
            FibBuchungSubBlockAdded?.Invoke(startPosi, length, value); 
        }

        /// <summary>
        /// Veröffentlicht den Eventhandler für die Eventhandler, die zuvor Registriert wurden.
        /// </summary>
        /// <param name="startPosi">Die Startposition des neuen Feld im Gesamtstring.</param>
        /// <param name="length">Die Länge des hinzukommenen Strings.</param>
        /// <param name="value">Der hinzukommende String.</param>
        private void RaiseFibBuchungAdded(int startPosi, int length, string value)
        {
            FibBuchungAdded?.Invoke(startPosi, length, value);
        }
        #endregion

        #region events

        public event BlockAddedEventHandler FibBuchungAdded;

        public event BlockAddedEventHandler FibBuchungSubBlockAdded;

        #endregion

        public override string ToString()
        {
            return GetData();
        }

        /// <summary>
        /// Builds the section as text and stores its length in BlockLength. Each booking's
        /// StartPosition is set to its offset within the whole file.
        /// </summary>
        public string GetData()
        {
            string result = string.Empty;


            result += StartBlock;

            // The client number is written always, even when it is 0; every other header line is
            // optional.
            result += "\r\n  plManNr=" + MandantenNummer;



            // Only 0 suppresses this line. The constructors default it to 1, so it is normally
            // written.
            if (DefaultWaehrung != 0)
            {
                result += "\r\n  pbyDefaultWaehrung=" + DefaultWaehrung;
            }
            if (FremdsystemKontenRahmenBezeichnung != null)
            {
                result += "\r\n  psKontenRahmen=" + FremdsystemKontenRahmenBezeichnung;
            }
            if (Buchungskreis)
            {
                // String concatenation of a bool yields "True". Since these lines are written only
                // when the flag is set, the value always reads True.
                result += "\r\n  pbBuchungskreis=" + Buchungskreis;
            }
            if (MitFremdKonten)
            {
                result += "\r\n  pbMitFremdKonten=" + MitFremdKonten;
            }
            if (DevisenBuchhaltung)
            {
                result += "\r\n  pbDevisenBuchhaltung=" + DevisenBuchhaltung;
            }
            if (BelegDatumPruefung)
            {
                result += "\r\n  pbBelegDatumPruefung=" + BelegDatumPruefung;
            }

            foreach (MtaFibBuchung fibBuchung in FibBuchungs)
            {
                // The offset of the booking's first character in the whole file is set before the
                // booking's text is appended.
                fibBuchung.StartPosition = StartPosition + result.Length;
                result += fibBuchung.GetData();
            }

            result += EndBlock;

            // This overwrites any length that was built up from earlier events with the exact
            // length of the text just produced.
            BlockLength = result.Length;
            return result;
        }
    }
}
