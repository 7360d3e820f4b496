/*
 * Sets up the application skins, builds the main wizard form with four pages that all share one
 * AkteImporterDB instance, and attaches a preview controller to that database's DataPreview. It
 * then listens to the database's ImportFileCreated and ImportSystemCreated events to feed the
 * preview and to enable the convert action only once both an import system and an import file
 * exist. Convert works out the output path before passing the work to the database.
 */
using AkteImporter.Data;
using AkteImporter.Enums;
using AkteImporter.Modules;
using System;
using System.IO;
using AkteImporter.UI.Forms.Controller;
using AkteImporter.UI.Base;
using DevExpress.UserSkins;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using AkteImporter.Data.AkteDB;
using AkteImporter.UI.Pages.ImportConfigurationUI;
using AkteImporter.UI.Pages.ImportSettingsUI;
using AkteImporter.UI.Pages.SelectColumnsUI;
using AkteImporter.UI.Pages.CustomizeColumnHeaderUI;
using AkteImporter.UI.Controls;


namespace AkteImporter.UI.Forms.Controller {
    public class AkteImporterEnvironment {

        #region Properties
        private AkteImporterDB akteImporterDB;
        public AkteImporterEnvironmentForm EnvironmentForm { get; private set; }
        public bool UsePreDefinedExportPath { get; set; } = false;
        public string PreDefinedExportPath { get; set; }
        /// <summary>
        /// False when there is no database or no memento history yet, so a fresh session never
        /// reports unsaved changes.
        /// </summary>
        public bool CurrentImportSystemHasChanges {
            get {
                if (akteImporterDB is null) return false;
                if (akteImporterDB.CurrentImportSystemMementi is null) return false;
                return !akteImporterDB.CurrentImportSystemMementi.CurrentStateIsSavedState();
            }
        }
        #endregion
        public AkteImporterEnvironment() : this(new AkteImporterDB()) { }
        /// <summary>
        /// The skin registration runs before the form is built so that the pages are created with
        /// the active skin.
        /// </summary>
        public AkteImporterEnvironment(AkteImporterDB api) {
            akteImporterDB = api;
            // Register Skins
            BonusSkins.Register(); // Install userskins!
            SkinManager.EnableFormSkins(); //Activate skins
            SkinManager.EnableMdiFormSkins();
            LookAndFeelHelper.ForceDefaultLookAndFeelChanged(); //this will force update all wizard pages and therefore the text elements, otherwise our skin is "corrupted"
            // Create all application pages
            EnvironmentForm = new AkteImporterEnvironmentForm(this,
                new ImportConfigurationPage(akteImporterDB),
                new ImportSettingsPage(akteImporterDB),
                new SelectColumnsPage(akteImporterDB),
                new CustomizeColumnHeaderPage(akteImporterDB));

            // The preview controller wraps the same DataPreview object that the event handlers
            // below update.
            DataPreviewController dpc = new DataPreviewController(akteImporterDB.DataPreview);
            this.EnvironmentForm.DataPreview.SetController(dpc);

            // Subscribing last means the handlers can safely use EnvironmentForm, which already
            // exists at this point.
            akteImporterDB.ImportFileCreated += akteImporterDB_ImportFileCreated;
            akteImporterDB.ImportSystemCreated += akteImporterDB_ImportSystemCreated;
            
        }
        

        /// <summary>
        /// The guard checks ImportSystemInfo, but the context itself is read from
        /// CurrentImportSystem.
        /// </summary>
        private void akteImporterDB_ImportSystemCreated(object sender, EventArgs e) {
            if (akteImporterDB.ImportSystemInfo != null) {
                akteImporterDB.DataPreview.SetConvertContext(akteImporterDB.CurrentImportSystem.ConvertContext);
            }
            else {
                akteImporterDB.DataPreview.UnSetConvertContext();
            }
            ToggleConvertButton();
        }

        private void akteImporterDB_ImportFileCreated(object sender, EventArgs e) {
            akteImporterDB.DataPreview.SetImportFile(akteImporterDB.ImportFile);
            ToggleConvertButton();
        }

        /// <summary>
        /// Converting is enabled only when both an import system and an import file are set, and
        /// disabled as soon as either one is null.
        /// </summary>
        private void ToggleConvertButton() {
            if (akteImporterDB.ImportSystemInfo is object && akteImporterDB.ImportFile is object) this.EnvironmentForm.EnableConverting();
            else this.EnvironmentForm.DisableConverting();
        }

        public void ChangeConvertMode(AkteImporterMode mode) {
            EnvironmentForm.ChangeConvertMode(mode);
        }
        /// <summary>
        /// A null path or UsePreDefinedExportPath switches to PreDefinedExportPath plus the
        /// plugin's default name, which is joined by plain string concatenation, so the prefix must
        /// already end with a separator.
        /// </summary>
        public ConvertResult Convert(string path=null) {
            if (path == null || UsePreDefinedExportPath) {
                path = PreDefinedExportPath + GetDefaultFileName();
                int i = 0;
                while (File.Exists(path)) {
                    // The default name must contain a dot, because fn[1] is read. If "out.csv"
                    // already exists, the loop tries "out_0.csv", then "out_1.csv", and so on
                    // until it finds a free name.
                    var fn = GetDefaultFileName().Split('.');
                    string fileName = fn[0];
                    string extension = fn[1];
                    path = PreDefinedExportPath + fileName + "_" + i.ToString() + "." + extension;
                    i += 1;
                }
            }
            return akteImporterDB.Convert(path);
        }
        public void SaveImportSystems() {
            akteImporterDB.SaveImportSystem();
        }

        public string GetExportPluginFilter() {
            return akteImporterDB.CurrentImportSystem.PluginInfo.PluginFilter;
        }

        public string GetDefaultFileName() {
            return akteImporterDB.CurrentExportPlugin.DefaultFileName;
        }

        public string GetPluginExtension() {
            return akteImporterDB.CurrentImportSystem.PluginInfo.PluginExtension;
        }
    }
}
