using System;

namespace AkteImporter.IO.MtaDocument
{
    /// <summary>
    /// The whole transfer file: a quoted header, the block opening marker, one client section and
    /// the end-of-file marker. Offset events from the client are passed on to subscribers.
    /// </summary>
    public class MtaRoot
    {
        #region fields

        private readonly string StartBlock;
        private const string EndBlock = "<END>\r\nEND_OF_FILE";


        #endregion

        #region properties

        public string ExportedSystem { get; private set; }

        public string LangVer { get; private set; }

        /// <summary>
        /// 1-64
        /// </summary>
        public int WorkstationID { get; private set; }

        /// <summary>
        /// max 30
        /// </summary>
        public string Comment { get; set; }

        public DateTime CreationTime { get; private set; }

        public MtaMandant Mandant { get; private set; }

        #endregion

        #region constructor

        /// <summary>
        /// Uses the language version "3.00" and an empty comment.
        /// </summary>
        public MtaRoot(string exportedSystem, int workstationID, MtaMandant mandant)
            : this(exportedSystem, "3.00", workstationID, string.Empty, mandant)
        {
        }

        public MtaRoot(string exportedSystem, string langVer, int workstationID, string comment, MtaMandant mandant)
        {
            ExportedSystem = exportedSystem;
            LangVer = langVer;
            WorkstationID = workstationID;
            Comment = comment;
            Mandant = mandant;
            CreationTime = DateTime.Now;
            // The creation time is fixed once here, so the block marker and the Created header
            // show the same value on every GetData call. Its text follows the current culture.
            StartBlock = "<Block," + CreationTime + ">";

            // The client must not be null. Both kinds of client events are passed on through the
            // single MandantSubBlockAdded event.
            Mandant.FibBuchungSubBlockAdded += MandantOnFibBuchungSubBlockAdded;
            Mandant.FibBuchungAdded += MandantOnFibBuchungAdded;
        }

        /// <summary>
        /// Behandelt Das Ereignis des Hinzufügen einer neuen Buchung im Mandant.
        /// </summary>
        /// <param name="startPosition">Die Startposition, an dem die Buchung eingefügt wird.</param>
        /// <param name="blockLength">Die Länge des Neuzufügenden Buchungstrings.</param>
        /// <param name="valueAdded">Der neuzufügende String, welches einer Buchung entähllt.</param>
        private void MandantOnFibBuchungAdded(int startPosition, int blockLength, string valueAdded)
        {
            RaiseMandantSubBlockAdded(startPosition, blockLength, valueAdded);
        }

        /// <summary>
        /// Behandelt das Ereignis des Hinzufügen im Mandanten einer neuen Buchung.
        /// </summary>
        /// <param name="startPosition">Die Startposition, an dem die Buchung eingefügt wird.</param>
        /// <param name="blockLength">Die Länge des Neuzufügenden Buchungstrings.</param>
        /// <param name="valueAdded">Der neuzufügende String, welches einer Buchung entähllt.</param>
        private void MandantOnFibBuchungSubBlockAdded(int startPosition, int blockLength, string valueAdded)
        {
            RaiseMandantSubBlockAdded(startPosition, blockLength, valueAdded);
        }

        /// <summary>
        /// Raises the MandantSubBlockAdded on which other event are subscribend.
        /// </summary>
        /// <param name="startposi">The Startpostion where a block is added.</param>
        /// <param name="length">the length of the added Block</param>
        /// <param name="value">The added block</param>
        private void RaiseMandantSubBlockAdded(int startposi, int length, string value)
        {
            MandantSubBlockAdded?.Invoke(startposi, length, value);
        }
        #endregion

        #region events
        public event BlockAddedEventHandler MandantSubBlockAdded;
        #endregion

        public string GetData()
        {
            string result = string.Empty;
            string nextline = "\r\n";

            #region header part
            result += "ExportedSystem=\"" + ExportedSystem + "\"";
            result += nextline + "LangVer=\"" + LangVer + "\"";
            result += nextline + "WorkstationID=\"" + WorkstationID + "\"";
            result += nextline + "CodePage=\"ANSI\"";
            result += nextline + "Created=\"" + CreationTime + "\"";
            result += nextline + "Comment=\"" + Comment + "\"";

            result += nextline + StartBlock;
            #endregion

            // Gives the client its offset in the whole file. The client uses this offset to report
            // where inserted bookings land, so the header text has to be complete before this
            // line.
            Mandant.StartPosition = result.Length;

            result += Mandant.GetData();

            result += nextline + EndBlock;

            return result;
        }


        public override string ToString()
        {
            return GetData();
        }
    }
}
