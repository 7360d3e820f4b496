using System;
using System.IO;
using System.Text;

namespace AkteImporter.IO.MtaDocument
{
    /// <summary>
    /// MtaDocument-Schreibfunktion
    /// </summary>
    public class MtaDocumentWriter:IDisposable
    {

        /// <summary>
        /// Gibt an, ob die Datei beschrieben werden kann
        /// </summary>
        private bool _canUpdate;



        #region Properties


        /// <summary>
        /// Gibt an, ob das Dokument beschrieben werden kann.
        /// </summary>
        public bool CanUpdate
        {
            get
            {
                return _canUpdate;
            }
            set
            {
                this._canUpdate = value;
                this.RaiseCanUpdateChanged(this, new EventArgs());
            }
        }


        /// <summary>
        /// Gibt an, ob dieses Objekt wirklich disposed ist
        /// </summary>
        public Boolean IsDisposed { get; private set; }



        /// <summary>
        /// Pfad in dem das Dokument geschrieben werden soll.
        /// 
        /// Wie der Dateiname bemessen ist wird layoutabhängig
        /// bestimmt. Der Benutzer muss dann nur bestätigen oder auswählen.
        /// Pro Layout wird jeweils nur ein Pfad verwendet!
        /// 
        /// </summary>
        public string FilePath { get; private set; }





        /// <summary>
        /// MtaRoot-Objekt
        /// </summary>
        public MtaRoot MtaRootObject { get; private set; }





        #endregion




        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="path"></param>
        public MtaDocumentWriter(string path, MtaRoot mtaRoot)
        {
            this.FilePath = path;
            this.MtaRootObject = mtaRoot;
            // Goes through the setter, which raises CanUpdateChanged; no handler can be attached
            // yet, so nothing fires.
            this.CanUpdate = false;
            this.IsDisposed = false;
        }



        /// <summary>
        /// ZielDatei beschreiben
        /// </summary>
        public void WriteFile()
        {

            // FileMode.Create truncates an existing file, so each call replaces the whole document
            // instead of appending.
            using (StreamWriter  W = 
                new StreamWriter(
                   stream: new FileStream(this.FilePath,
                       mode:FileMode.Create,
                       access:FileAccess.ReadWrite,
                       share:FileShare.ReadWrite),encoding:Encoding.Default))
            {
               
                W.Write(this.MtaRootObject.GetData());
                // Flush is redundant with disposing the writer, which also flushes and closes the
                // FileStream.
                W.Flush();
            }
        }


        /// <summary>
        /// Datei freigeben
        /// </summary>
        public void ReleaseFile()
        {
            this.CanUpdate = false;

        }


        /// <summary>
        /// triggers the 'CanUpdateChanged'-Event 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void RaiseCanUpdateChanged(object sender, EventArgs eventArgs)
        {
            //if the event is subscribed
            if (this.CanUpdateChanged != null)
            {
                //trigger event
                this.CanUpdateChanged(sender, eventArgs);
            }
        }



        #region IDisposable

        /// <summary>
        /// Event-Handler
        /// </summary>
        private event EventHandler CanUpdateChanged;


        /// <summary>
        /// Datei freigeben und Objekt als disposed markieren
        /// </summary>
        public void Dispose()
        {
            // Dispose only resets CanUpdate; no stream is held between WriteFile calls, so nothing
            // else needs releasing.
            this.ReleaseFile();
            this.IsDisposed = true;
        }

        #endregion
    }
}
