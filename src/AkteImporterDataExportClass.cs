/*
 * Connects the converter app to a host export interface that is driven through gInit, gStart and
 * gTerminate, and reports each stage back through the stored export events object. gInit must run
 * first, because it creates the converter, the result collection and the completion handler that
 * the other members use. gStart chooses a path from psDataPath: with no path it shows the
 * converter's own UI; otherwise it loads that import system and converts either unattended from
 * pvParams or from a file picked in a dialog.
 */
using AkteImporter.Enums;
using AkteImporter.Helpers;
using AkteImporter.Modules;
using AkteImporter.Plugins.Base.Enums;
using System;
using System.IO;
using System.Windows.Forms;
using VBA;

namespace AkteImporter
{
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [global::System.Runtime.InteropServices.Guid("77B9136D-3482-47B3-BE9E-55A794139D58")]
    public class AkteImporterDataExportClass : Interop.srvExpApp.DataExportClass, Interop.srvExpApp._DataExportClass
    {
        private IAkteImporterApp _aiApp;
        private Interop.srvExpApp.ExportEventsClass _events;
        /// <summary>
        /// Holds destination paths of successful conversions and is exposed as pcolMetaFiles; it
        /// stays null until gInit runs.
        /// </summary>
        private VBA.Collection _mtaFiles;
        /// <summary>
        /// Set by the completion handler and read by StartUi to decide whether export stages are
        /// reported.
        /// </summary>
        private bool _hasConverted;

        /// <summary>Wird bei Konvertierung ausgelöst - Füllt Collection _mtaFiles</summary>
        /// <param name="sender">Object</param>
        /// <param name="result">Konvertierungsergebnisses</param>
        private void _AiApp_ConvertCompleted(object sender, ConvertResult result)
        {
            // Failed conversions are neither recorded nor counted as converted.
            if (result.HasError)
                return;

            _mtaFiles.Add(result.DestinationFilePath);
            _hasConverted = true;
        }

        public bool pbFlag { get; set; }

        public VBA.Collection pcolMetaFiles => _mtaFiles;

        public VBA.Collection pcolSourceFiles => throw new NotImplementedException();

        public int plExportID { get; set; }
        public int plObject { get; set; }
        public int plPegasusID { get; set; }
        public string psDataPath { get; set; }
        public string psMetafilePath { get; set; }
        public object pvParams { get; set; }

        public void gActivate() { }

        /// <summary>
        /// Initializes the export with the specified export events handler.
        /// Sets up necessary components and event handlers for converting files.
        /// </summary>
        /// <param name="oExportEvents">The export events handler for managing export lifecycle events</param>
        public void gInit(Interop.srvExpApp.ExportEventsClass oExportEvents)
        {            
            this._events = oExportEvents;

            this._aiApp = AkteImporterApp.CreateAkteImporterApp(true, ImportType.Buchungen);
            this._aiApp.SetUIMode(AkteImporterMode.Import);
            this._aiApp.UsePreDefinedExportPath = true;

            this._mtaFiles = new Helpers.VBACollection();

            this._aiApp.ConvertCompleted += _AiApp_ConvertCompleted;
            this._hasConverted = false;
        }

        public void gStart()
        {
            // A null or empty data path means no import system is named, so the user works in the
            // converter's UI.
            if (String.IsNullOrEmpty(this.psDataPath))
            {
                this.StartUi();
            }
            else
            {
                this.ConvertFromImportSystem();
            }
        }

        private void StartUi()
        {
            this._events.gExpAppStart();
            this._aiApp.PreDefinedExportPath = this.psMetafilePath;
            this._aiApp.ShowUI();

            // Export init and done are reported only if the completion handler saw at least one
            // successful conversion; exit is reported either way.
            if (this._hasConverted)
            {
                this._events.gExpAppExportInit();
                this._events.gExpAppExportDone();
            }
            this._events.gExpAppExit();
        }

        private void ConvertFromImportSystem()
        {
            this._events.gExpAppStart();

            // Quelldateien ermitteln

            System.Windows.Forms.OpenFileDialog ofd;

            // If loading the import system named by psDataPath returns null, the run stops with
            // error 2000 before exit.
            if (this._aiApp.LoadImportSystem(this.psDataPath) == null)
            {
                this._events.gExpAppError(2000, "LoadImportSystem", "Initialisierung fehlgeschlagen!");
                this._events.gExpAppExit();
                return;
            }

            // pvParams is read as nested arrays: [0][0] selects the mode, and in auto mode [1][1]
            // is the source file, [2][1] the target file name and [3][1] the archive folder.
            if (((dynamic)this.pvParams)[0][0] == "Auto-Import")
            {
                string targetFile = Path.Combine(this.psMetafilePath, ((dynamic)this.pvParams)[2][1]);
                targetFile = targetFile.GetUniqueFileName();
                string sourceFile = ((dynamic)this.pvParams)[1][1];

                var result = this._aiApp.Convert(sourceFile, targetFile);
                if (result.HasError)
                {
                    // Error 2001 carries the failing column and message, and the source file is
                    // left where it was.
                    this._events.gExpAppError(2001, result.ErrorInfo.Column, result.ErrorInfo.Message);
                    this._events.gExpAppExit();
                    return;
                }
                else
                {
                    if (File.Exists(targetFile))
                        targetFile.MakeFileReadableForEveryone(this._events);

                    if (File.Exists(sourceFile))
                    {
                        var filename = Path.GetFileNameWithoutExtension(sourceFile);
                        var extension = Path.GetExtension(sourceFile);

                        // The archived name is the current local time in yyyyMMdd_HHmmss form,
                        // then an underscore and the original file name; for example, "data.csv"
                        // becomes something like "yyyyMMdd_HHmmss_data.csv".
                        string archiveFile = Path.Combine(((dynamic)this.pvParams)[3][1], $"{DateTime.Now.ToString("yyyyMMdd_HHmmss")}_{filename}{extension}");
                        archiveFile = archiveFile.GetUniqueFileName();

                        // The source is moved only after a successful conversion, so a failed run
                        // leaves it in place.
                        File.Move(sourceFile, archiveFile);
                    }
                   
                    this._events.gExpAppExportInit();
                    this._events.gExpAppExportDone();
                    this._events.gExpAppExit();
                    return;
                }
            }

            // This is reached outside auto mode; if the dialog is cancelled, no conversion runs
            // and only exit is reported.
            using (ofd = new OpenFileDialog
            {
                Title = "Quelldatei auswählen",
                Multiselect = false
            })
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Quelldatei(en) ermittelt
                string[] files = ofd.FileNames;
                int count = 0;

                // $Params: Parameter für Konvertierung
                string paramValue = ((dynamic)this.pvParams)[4][1].ToString();
                // [4][1] must contain a dot, and only the parts before and after the first dot are
                // used, so "a.b.c" gives "a" and "b".
                string[] sTmp = paramValue.Split('.');
                string targetFile = sTmp[0];
                string extension = sTmp[1];

                foreach (string file in files)
                {
                    count = count + 1;
                    
                    this._events.gExpAppProgressFile(count);
                    
                    // The metafile folder is joined without a separator. For the first file,
                    // "C:\out\" with "buch.csv" gives "C:\out\buch_1.csv".
                    var newMetafilePath = this.psMetafilePath + targetFile + "_" + count.ToString() + "." + extension;                    
                    ConvertResult result = this._aiApp.Convert(file, newMetafilePath);

                    // The first failing file ends the run with error 1000 and a message box,
                    // without reporting export done.
                    if (result.HasError)
                    {
                        this._events.gExpAppError(1000, result.ErrorInfo.Column, result.ErrorInfo.Message);
                        System.Windows.Forms.MessageBox.Show("Es ist ein Fehler aufgetreten");
                        this._events.gExpAppExit();
                        return;
                    }
                }

                this._events.gExpAppExportInit();
                this._events.gExpAppExportDone();
            }
            // Exit is reported both after success and after a cancelled dialog.
            this._events.gExpAppExit();
        }

        public void gTerminate()
        {
            // With the flag reset and the converter nulled, a later gInit starts fresh, and a
            // second gTerminate skips the cleanup.
            this._hasConverted = false;
            if (this._aiApp != null)
            {
                // The handler is unhooked before disposal, so the converter no longer holds a
                // reference to this object.
                this._aiApp.ConvertCompleted -= _AiApp_ConvertCompleted;
                this._aiApp.Dispose();
                this._aiApp = null;
            }
        }
    }
}
