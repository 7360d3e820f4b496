/*
 * Coordinates one import session: AkteImporterDB holds at most one loaded import file and one
 * loaded import system. It reads files through a format plugin picked by ImportFormatFactory, then
 * hands the file to a Converter along with the export plugin that PluginLoader creates for the
 * system. Import systems are stored and listed through ImportSystemDB, and each create, copy,
 * save, delete or filter change refreshes the metadata list. A loaded system is wrapped in
 * ImportSystemMementi, which keeps a snapshot copy so edits can be committed on save, rolled back,
 * or checked for unsaved changes. InitializeImportSystem runs after every load or unload and keeps
 * the plugin and the file's settings in step with the system.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

using AkteImporter.Models;
using AkteImporter.Helpers;
using AkteImporter.IO.Import;
using AkteImporter.Modules;
using AkteImporter.IO.Export;
using AkteImporter.Plugins;
using AkteImporter.Plugins.Base;
using AkteImporter.Plugins.Base.Enums;
using AkteImporter.IO.Import.ImportFormats;
using AkteImporter.Data.ImportSystems;

using WAC.Configuration;

namespace AkteImporter.Data
{

    #region Delegates EventHandler
    #endregion
    /// <summary>
    /// AkteImporterDB Served as GateKeeper to Loaded Import Systems
    /// </summary>
    public class AkteImporterDB
    {
        /// <summary>
        /// Storage for import system files in the Data folder, created once in the constructor and
        /// used for every list, load, create, copy, save and delete.
        /// </summary>
        private ImportSystemDB _ImportSystemDB;
        /// <summary>
        /// Holds the export plugin instance for the loaded system; CurrentExportPlugin and
        /// AvailableExportPlugins read from it, and InitializeImportSystem creates or unloads the
        /// instance.
        /// </summary>
        private PluginLoader pluginLoader;

        #region Private Properties
        /// <summary>
        /// Null whenever no system is loaded; RollBackImportSystem and SaveImportSystem use this
        /// null as their no-op guard.
        /// </summary>
        public ImportSystemMementi CurrentImportSystemMementi
        {
            get
            {
                if (ImportSystemInfo != null)
                {
                    return ImportSystemInfo.Item2;
                }
                return null;
            }
        }
        #endregion

        #region IO
        /// <summary>
        /// Informations about Path to file and Process Results
        /// </summary>
        public Tuple<string, ImportSystemMementi> ImportSystemInfo { get; private set; }
        /// <summary>
        /// The Current Import System (Can be null if no Import System is Loaded)
        /// </summary>
        public ImportSystem CurrentImportSystem
        {
            get
            {
                if (ImportSystemInfo == null)
                {
                    return null;
                }
                else
                {
                    // Returns the live, editable system held by the mementi, not its saved
                    // snapshot, so edits made through this property count as unsaved until
                    // SaveImportSystem commits them.
                    return ImportSystemInfo.Item2.CurrentImportSystemState;
                }
            }
        }
        /// <summary>
        /// The Current Import File (Can be null if no Import File is Loaded)
        /// </summary>
        public ImportFile ImportFile { get; private set; }
        /// <summary>
        /// The Current Export Plugin based on Loaded Import System (Can be null if no Import System is Loaded)
        /// </summary>
        public ExportPluginBase CurrentExportPlugin
        {
            get
            {
                // The loader's value is nullable; its inner Value is the plugin instance, and no
                // value means no plugin was created or it was unloaded.
                var info = pluginLoader.LoadedExportInstanceInfos;
                if (info.HasValue)
                {
                    return info.Value.Value;
                }
                else
                {
                    return null;
                }
            }

        }
        public IEnumerable<PluginInfoAttribute> AvailableExportPlugins
        {
            get
            {
                return pluginLoader.AvailablePlugins;
            }
        }
        /// <summary>
        /// Filled with ToList in RefreshImportSystems, so it is a snapshot that changes only when a
        /// refresh runs.
        /// </summary>
        public IEnumerable<ImportSystemMetaData> AvailableImportSystems { get; private set; }
        /// <summary>
        /// Created once and kept for the object's lifetime; InitializeImportSystem clears its
        /// convert context when the system is unloaded.
        /// </summary>
        public DataPreview DataPreview { get; private set; }
        #endregion

        /// <summary>
        /// Storage and plugin helpers are built first because RefreshImportSystems at the end
        /// already reads the stored systems; no file or system is loaded yet, so both start as
        /// null.
        /// </summary>
        public AkteImporterDB()
        {
            string importSystemStoragePath = Globals.GetPath(FolderName.Data);
            _ImportSystemDB = new ImportSystemDB(importSystemStoragePath);
            pluginLoader = new PluginLoader();
            DataPreview = new DataPreview();
            RefreshImportSystems();
        }



        #region Public Methods
        /// <summary>
        /// Refresh Available Import Systems
        /// </summary>
        public void RefreshImportSystems()
        {
            AvailableImportSystems = _ImportSystemDB.GetImportSystemsMetaData().ToList();
        }


        /// <summary>
        /// Loads Import File to AkteImporterDB
        /// </summary>
        /// <param name="pathToFile">Complete Path to File</param>
        public void LoadImportFile(string pathToFile)
        {
            ImportSettings importSettings;
            ImportFile importFile = null;

            //Get a Import Plugin to read the file
            ImportPlugin importPlugin = ImportFormatFactory.CreateImportFormat(pathToFile);

            // An unrecognized path gives no plugin; the method then returns without changing the
            // current ImportFile or raising ImportFileCreated.
            if (importPlugin == null)
                return;

            //IF No ImportSystem is loaded then configure specifically to Import File else use Configuration from loaded Import System
            if (ImportSystemInfo == null)
            {
                //if excel load normaly else try autoconfig the import
                if (importPlugin is ExcelXlsImport)
                {
                    // Excel input gets default settings; other formats get settings configured
                    // from the file at pathToFile.
                    importSettings = ImportSettings.CreateImportSettings();
                }
                else
                {
                    importSettings = ImportSettings.CreateAndAutoConfigureImportSettings(pathToFile);
                }
            }
            else
            {
                // This is the loaded system's own ImportSettings object, so the QuellDatenPfad
                // assignment below for text files changes the system's settings as well.
                importSettings = CurrentImportSystem.ImportSettings;
            }


            try
            {
                //Determine plugin type and create appropriat ImportFile Type
                if (importPlugin is CsvTxtImport)
                {
                    // Lines are materialized with ToArray before the plugin is disposed in
                    // finally; only this format stores the file's directory as QuellDatenPfad.
                    importFile = new SeperatedImportFile(
                        (importPlugin as CsvTxtImport).ReadLine().ToArray(),
                        importSettings);
                    importSettings.QuellDatenPfad = Path.GetDirectoryName(pathToFile);
                }
                else if (importPlugin is ExcelXlsImport)
                {
                    // Records are read with GetRecords into a plain ImportFile and QuellDatenPfad
                    // is not set. A plugin of neither type leaves importFile null, which clears
                    // ImportFile below.
                    importFile = new ImportFile(
                        (importPlugin as ExcelXlsImport).GetRecords().ToArray(),
                        importSettings);
                }
            }
            finally
            {
                //Free the Import Plugin, also when reading the records throws
                importPlugin.Dispose();
            }

            // Assigned only after reading succeeds; if reading throws, the exception passes
            // through the finally, and the previous ImportFile stays in place with no event
            // raised.
            ImportFile = importFile;
            OnImportFileCreated();
        }

        /// <summary>
        /// Loads Import System to AkteImporterDB
        /// </summary>
        /// <param name="path">Complete Path to Import System</param>
        public ImportSystem LoadImportSystem(string path)
        {
            // Overwritten before the null check, so a failed load also clears any previously
            // loaded system, and InitializeImportSystem releases its plugin and preview context.
            ImportSystemInfo = _ImportSystemDB.LoadImportSystem(path);

            if (ImportSystemInfo == null)
            {
                InitializeImportSystem();
                return null;
            }
            InitializeImportSystem();

            // Runs after InitializeImportSystem because it compares against CurrentExportPlugin,
            // which that call creates; if any header type is updated, the system is saved back to
            // the file it came from.
            CheckExportHeaderSystemPlugin();


            return CurrentImportSystem;
        }
        /// <summary>
        /// Loads an import system that is already in memory, as Convert of the API gets it. It has
        /// no file path here, so it is for converting, not for saving.
        /// </summary>
        public ImportSystem LoadImportSystem(ImportSystem system)
        {
            // Unlike the path overload, header types are not checked against the export plugin
            // here; the mementi snapshot is taken from the given object, so later edits to it
            // count as unsaved.
            ImportSystemInfo = new Tuple<string, ImportSystemMementi>(null, new ImportSystemMementi(system));
            InitializeImportSystem();
            return CurrentImportSystem;
        }
        public void UnLoadImportSystem()
        {
            // Clearing the info makes InitializeImportSystem take its unload path; the loaded
            // ImportFile is kept with the settings it last received.
            ImportSystemInfo = null;
            InitializeImportSystem();
        }
        public ConvertResult Convert(string path)
        {

            Converter converter = null;
            // The converter class is chosen by the export plugin's runtime type: UmsatzTXT and
            // BuchungMta have dedicated converters, and any other plugin uses the base Converter.
            // All three read the loaded ImportFile and the system's ConvertContext, so a file and
            // a system must both be loaded first.
            if (CurrentExportPlugin is UmsatzTXT)
            {
                converter = new ConverterUmsatzTxt(ImportFile, CurrentExportPlugin, CurrentImportSystem.ConvertContext);
            }
            else if (CurrentExportPlugin is BuchungMta)
            {
                converter = new ConverterBuchungMta(ImportFile, CurrentExportPlugin, CurrentImportSystem.ConvertContext);
            }
            else
            {
                converter = new Converter(ImportFile, CurrentExportPlugin, CurrentImportSystem.ConvertContext);
            }


            var convertResult = converter.Convert(path);
            // ConvertCompleted carries the same result that is returned, raised once converting
            // has finished.
            OnConvertCompleted(convertResult);
            return convertResult;
        }
        public ImportSystemMetaData CreateNewImportSystem(string name, PluginInfoAttribute exportPluginInfo, ImportSettings settings, string description = null)
        {
            // The list is refreshed before loading, so the new entry is already in
            // AvailableImportSystems when ImportSystemCreated fires; the system is then loaded
            // from the FileName the storage returned.
            ImportSystemMetaData newImportSystemMetaData = _ImportSystemDB.CreateImportSystem(name, exportPluginInfo, settings, description);
            RefreshImportSystems();
            LoadImportSystem(newImportSystemMetaData.FileName);
            InitializeImportSystem();
            return newImportSystemMetaData;
        }
        public ImportSystemMetaData CopyImportSystem(ImportSystem templateSystem, string nameOfCopy, string descriptionOfCopy)
        {
            // The copy is only stored and listed; the currently loaded system stays loaded.
            ImportSystemMetaData copiedImportSystemMetaData = _ImportSystemDB.CopyImportSystem(templateSystem, nameOfCopy, descriptionOfCopy);
            RefreshImportSystems();
            return copiedImportSystemMetaData;
        }
        public void SaveImportSystem()
        {
            if (ImportSystemInfo == null)
            {
                return;
            }

            if (CurrentImportSystemMementi == null)
            {
                return;
            }
            // Writes the live system to the path it was loaded from, kept in Item1 of
            // ImportSystemInfo.
            _ImportSystemDB.SaveImportSystem(ImportSystemInfo.Item1, CurrentImportSystem);
            // The snapshot is committed only after writing to disk, so a failed write leaves the
            // changes marked as unsaved.
            CurrentImportSystemMementi.Commit();
            // Refreshed afterwards so the listed metadata matches what was just written.
            RefreshImportSystems();
        }
        public void RollBackImportSystem()
        {
            if (CurrentImportSystemMementi == null)
            {
                return;
            }
            // Restores the live system in place from the snapshot; the stored file is not touched,
            // and the refresh only rereads the stored list.
            CurrentImportSystemMementi.RollBack();
            RefreshImportSystems();
        }
        public void RemoveImportSystem(string pathToSystem)
        {
            // Deletes by path without checking whether it is the loaded system; ImportSystemInfo
            // is left as it is.
            _ImportSystemDB.DeleteImportSystem(pathToSystem);
            RefreshImportSystems();
        }
        public void SetPluginFilter(ImportType importType)
        {
            // Only the plugin loader is filtered by importType; the following refresh rereads the
            // stored systems list.
            pluginLoader.SetPluginFilter(importType);
            RefreshImportSystems();
        }

        /// <summary>
        /// Imports File to Database
        /// </summary>
        /// <param name="newName">New Description of imported ImportSystem</param>
        /// <returns>The Imported ImportSystem as ImportSystemMetaData</returns>
        public ImportSystemMetaData ImportImportSystem(ImportSystem system, string newName = null)
        {
            // Unlike the create and copy methods, this does not refresh AvailableImportSystems, so
            // the new entry shows up only after a later refresh.
            return _ImportSystemDB.CreateImportSystem(system, newName);
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// With a system loaded, it creates the export plugin named by the system's PluginInfo,
        /// moves any loaded ImportFile onto the system's settings and raises ImportSystemCreated.
        /// With none loaded, it clears the preview context and unloads the plugin without raising
        /// an event.
        /// </summary>
        private void InitializeImportSystem()
        {
            if (ImportSystemInfo != null)
            {
                pluginLoader.CreateExportPluginInstance(CurrentImportSystem.PluginInfo);
            }
            else
            {
                DataPreview.UnSetConvertContext();

                pluginLoader.UnLoadPlugin();
                return;
            }

            if (ImportFile != null)
            {
                // Saved before SetImportFileSettings and written back after it, so the directory
                // of the file actually loaded survives the switch to the system's settings.
                string pfad = "";
                pfad = ImportFile.ImportFileSettings.QuellDatenPfad;
                ImportFile.SetImportFileSettings(CurrentImportSystem.ImportSettings);
                ImportFile.ImportFileSettings.QuellDatenPfad = pfad;
            }

            OnImportSystemCreated();
        }
        #endregion

        #region Events
        public event EventHandler ImportFileCreated;
        /// <summary>
        /// Raised at the end of LoadImportFile, also when the new ImportFile is null because the
        /// plugin type matched no branch.
        /// </summary>
        private void OnImportFileCreated()
        {
            if (ImportFileCreated != null)
            {
                ImportFileCreated(this, new EventArgs());
            }
        }

        public event EventHandler ImportSystemCreated;
        /// <summary>
        /// Raised only from the loaded branch of InitializeImportSystem, after the plugin exists
        /// and the file's settings are switched, so handlers can read both.
        /// </summary>
        private void OnImportSystemCreated()
        {
            if (ImportSystemCreated != null)
            {
                ImportSystemCreated(this, new EventArgs());
            }
        }

        public event ConvertCompletedEventHandler ConvertCompleted;
        private void OnConvertCompleted(ConvertResult result)
        {
            ConvertCompleted?.Invoke(this, result);
        }
        #endregion

        /// <summary>
        /// Check if plugin naming has changed
        /// </summary>
        private void CheckExportHeaderSystemPlugin()
        {
            bool wasChanged = false;
            if (CurrentImportSystem == null)
                return;
            if (CurrentExportPlugin == null)
                return;

            // For each stored header, the plugin header of the same name is looked up; when the
            // stored HeaderType lacks any flag of the plugin's type, the plugin's type replaces
            // it. Example: stored A with plugin A|B lacks B, so it becomes A|B; stored A|B with
            // plugin A already has every flag and is kept.
            foreach (var header in CurrentImportSystem.ConvertContext.ExportHeaders)
            {
                ExportRecordHeader pluginHeader = (ExportRecordHeader)CurrentExportPlugin.GetExportHeaderFromHeaderGroup(header.Name);

                if (pluginHeader != null)
                    if (pluginHeader.Name == header.Name)
                        if (!header.HeaderType.HasFlag(pluginHeader.HeaderType))
                        {
                            header.HeaderType = pluginHeader.HeaderType;
                            wasChanged = true;
                        }
            }

            // Saves at most once, after all headers are checked; SaveImportSystem also commits, so
            // these updates do not show as unsaved.
            if (wasChanged)
                SaveImportSystem();
        }
    }

    /// <summary>
    /// The AkteImporter Object Composite of all ImportFile Info
    /// </summary>
    [Serializable]
    public class ImportSystem
    {
        #region backing Fields
        PluginInfoAttribute _pluginInfo;
        ConvertContext _convertContext;
        ImportSettings _importSettings;
        string _name;
        string _description;
        #endregion

        public int ID { get; set; }
        public int DbId { get; set; }
        /// <summary>
        /// Derived from DbId, so it is left out of XML serialization.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsInDB
        {
            get
            {
                // DbId -1, set by the parameterless constructor, means not stored in the database;
                // any value of zero or more counts as stored.
                if (DbId < 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        public PluginInfoAttribute PluginInfo
        {
            get
            {
                return _pluginInfo;
            }
            set
            {
                _pluginInfo = value;
            }
        }
        public ConvertContext ConvertContext
        {
            get
            {
                return _convertContext;
            }
            set
            {
                _convertContext = value;
            }
        }
        public ImportSettings ImportSettings
        {
            get
            {
                return _importSettings;
            }
            set
            {
                _importSettings = value;
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name == value) return;

                _name = value;
            }
        }
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (_description == value) return;

                _description = value;
            }
        }

        /// <summary>
        /// Every public construction chains through here, so each new system starts with DbId -1.
        /// </summary>
        ImportSystem()
        {
            DbId = -1;
        }

        public ImportSystem(int id, string name, PluginInfoAttribute pluginInfo, ConvertContext convertContext, ImportSettings importSettings) : this()
        {
            ID = id;
            PluginInfo = pluginInfo;
            ConvertContext = convertContext;
            ImportSettings = importSettings;
            Name = name;
        }

        public ImportSystem Copy(int nextID, string newName, string newDescription = null)
        {
            // ConvertContext and ImportSettings are copied through their own Copy methods, while
            // PluginInfo is the same attribute object in both; the copy gets DbId -1 from the
            // constructor chain.
            var copyPluginInfo = this.PluginInfo;
            var copyConvertContext = this.ConvertContext.Copy();
            var copyImportSettings = this.ImportSettings.Copy();

            var copy = new ImportSystem(nextID, newName, copyPluginInfo, copyConvertContext, copyImportSettings);
            copy.Description = newDescription;
            return copy;
        }
    }

    /// <summary>
    /// Ensures If there are any unsaved changes
    /// </summary>
    public class ImportSystemMementi
    {
        /// <summary>
        /// Last committed state, used only as the source for RollBack, the target of Commit and the
        /// reference for comparison.
        /// </summary>
        private ImportSystem SavedImportSystemState { get; set; }
        /// <summary>
        /// The object callers edit; RollBack and Commit copy fields between it and the snapshot
        /// instead of swapping objects, so outside references to it stay valid.
        /// </summary>
        public ImportSystem CurrentImportSystemState { get; private set; }

        public ImportSystemMementi(ImportSystem importSystemToManage)
        {
            // The snapshot keeps the same ID, DbId, name and description as the live system; Copy
            // itself gives a DbId of -1.
            this.SavedImportSystemState = importSystemToManage.Copy(importSystemToManage.ID, importSystemToManage.Name, importSystemToManage.Description);
            this.SavedImportSystemState.DbId = importSystemToManage.DbId;
            this.CurrentImportSystemState = importSystemToManage;
        }

        /// <summary>
        /// Sets Current ImportSystem Back To Old State
        /// </summary>
        public void RollBack()
        {
            // Restores field by field rather than replacing objects, so anything holding the live
            // ConvertContext or ImportSettings sees the restored values.
            CurrentImportSystemState.Name = SavedImportSystemState.Name;
            CurrentImportSystemState.Description = SavedImportSystemState.Description;
            CurrentImportSystemState.PluginInfo = SavedImportSystemState.PluginInfo;
            CurrentImportSystemState.DbId = SavedImportSystemState.DbId;

            // Each header is cloned with Copy, so the restored headers are separate objects from
            // those in the snapshot.
            CurrentImportSystemState.ConvertContext.ExportHeaders.Clear();
            foreach (ExportRecordHeader header in SavedImportSystemState.ConvertContext.ExportHeaders)
            {
                CurrentImportSystemState.ConvertContext.Add(header.Copy() as ExportRecordHeader);
            }

            // QuellDatenPfad is not among the restored settings, so the source directory set by
            // LoadImportFile is kept.
            CurrentImportSystemState.ImportSettings.DateFormat = SavedImportSystemState.ImportSettings.DateFormat;
            CurrentImportSystemState.ImportSettings.DecimalSeparator = SavedImportSystemState.ImportSettings.DecimalSeparator;
            CurrentImportSystemState.ImportSettings.HasColumnHeader = SavedImportSystemState.ImportSettings.HasColumnHeader;
            CurrentImportSystemState.ImportSettings.HasSeparator = SavedImportSystemState.ImportSettings.HasSeparator;
            CurrentImportSystemState.ImportSettings.ExportWriteEncoding = SavedImportSystemState.ImportSettings.ExportWriteEncoding;
            CurrentImportSystemState.ImportSettings.ReadFrom = SavedImportSystemState.ImportSettings.ReadFrom;
            CurrentImportSystemState.ImportSettings.ReadCount = SavedImportSystemState.ImportSettings.ReadCount;
            CurrentImportSystemState.ImportSettings.Separator = SavedImportSystemState.ImportSettings.Separator;
            CurrentImportSystemState.ImportSettings.TextDelimiter = SavedImportSystemState.ImportSettings.TextDelimiter;
            CurrentImportSystemState.ImportSettings.ThousandsSeparator = SavedImportSystemState.ImportSettings.ThousandsSeparator;
            CurrentImportSystemState.ImportSettings.WithDocs = SavedImportSystemState.ImportSettings.WithDocs;
            CurrentImportSystemState.ImportSettings.DocPath = SavedImportSystemState.ImportSettings.DocPath;
            CurrentImportSystemState.ImportSettings.DocSeparatorSel = SavedImportSystemState.ImportSettings.DocSeparatorSel;
            CurrentImportSystemState.ImportSettings.DocSeparator = SavedImportSystemState.ImportSettings.DocSeparator;
            CurrentImportSystemState.ImportSettings.ColumnLengths = SavedImportSystemState.ImportSettings.ColumnLengths;

            CurrentImportSystemState.ImportSettings.FileExtension = SavedImportSystemState.ImportSettings.FileExtension;
        }
        /// <summary>
        /// Sets SavedImportSystemState To Current Import System
        /// </summary>
        public void Commit()
        {
            // Mirrors RollBack in the other direction, field for field; a field added to one of
            // the two must also be added to the other and to CurrentStateIsSavedState.
            SavedImportSystemState.Name = CurrentImportSystemState.Name;
            SavedImportSystemState.Description = CurrentImportSystemState.Description;
            SavedImportSystemState.PluginInfo = CurrentImportSystemState.PluginInfo;
            SavedImportSystemState.DbId = CurrentImportSystemState.DbId;

            SavedImportSystemState.ConvertContext.ExportHeaders.Clear();
            foreach (ExportRecordHeader header in CurrentImportSystemState.ConvertContext.ExportHeaders)
            {
                SavedImportSystemState.ConvertContext.Add(header.Copy() as ExportRecordHeader);
            }

            SavedImportSystemState.ImportSettings.DateFormat = CurrentImportSystemState.ImportSettings.DateFormat;
            SavedImportSystemState.ImportSettings.DecimalSeparator = CurrentImportSystemState.ImportSettings.DecimalSeparator;
            SavedImportSystemState.ImportSettings.HasColumnHeader = CurrentImportSystemState.ImportSettings.HasColumnHeader;
            SavedImportSystemState.ImportSettings.HasSeparator = CurrentImportSystemState.ImportSettings.HasSeparator;
            SavedImportSystemState.ImportSettings.ExportWriteEncoding = CurrentImportSystemState.ImportSettings.ExportWriteEncoding;
            SavedImportSystemState.ImportSettings.ReadFrom = CurrentImportSystemState.ImportSettings.ReadFrom;
            SavedImportSystemState.ImportSettings.ReadCount = CurrentImportSystemState.ImportSettings.ReadCount;
            SavedImportSystemState.ImportSettings.Separator = CurrentImportSystemState.ImportSettings.Separator;
            SavedImportSystemState.ImportSettings.TextDelimiter = CurrentImportSystemState.ImportSettings.TextDelimiter;
            SavedImportSystemState.ImportSettings.ThousandsSeparator = CurrentImportSystemState.ImportSettings.ThousandsSeparator;
            SavedImportSystemState.ImportSettings.WithDocs = CurrentImportSystemState.ImportSettings.WithDocs;
            SavedImportSystemState.ImportSettings.DocPath = CurrentImportSystemState.ImportSettings.DocPath;
            SavedImportSystemState.ImportSettings.DocSeparatorSel = CurrentImportSystemState.ImportSettings.DocSeparatorSel;
            SavedImportSystemState.ImportSettings.DocSeparator = CurrentImportSystemState.ImportSettings.DocSeparator;
            SavedImportSystemState.ImportSettings.ColumnLengths = CurrentImportSystemState.ImportSettings.ColumnLengths;

            SavedImportSystemState.ImportSettings.FileExtension = CurrentImportSystemState.ImportSettings.FileExtension;
        }
        /// <summary>
        /// Returns false at the first difference. FileExtension is copied by Commit and RollBack
        /// but not compared here, so a change to it alone still reads as saved.
        /// </summary>
        public bool CurrentStateIsSavedState()
        {
            if (CurrentImportSystemState.Name != SavedImportSystemState.Name)
                return false;
            if (CurrentImportSystemState.Description != SavedImportSystemState.Description)
                return false;
            if (!object.Equals(CurrentImportSystemState.PluginInfo, SavedImportSystemState.PluginInfo))
                return false;
            if (!Extensions.ContentsAreIdentical(CurrentImportSystemState.ConvertContext.ExportHeaders, SavedImportSystemState.ConvertContext.ExportHeaders))
                return false;
            if (CurrentImportSystemState.ImportSettings.HasColumnHeader != SavedImportSystemState.ImportSettings.HasColumnHeader)
                return false;
            if (CurrentImportSystemState.ImportSettings.HasSeparator != SavedImportSystemState.ImportSettings.HasSeparator)
                return false;
            if (CurrentImportSystemState.ImportSettings.DateFormat != SavedImportSystemState.ImportSettings.DateFormat)
                return false;
            if (CurrentImportSystemState.ImportSettings.DecimalSeparator != SavedImportSystemState.ImportSettings.DecimalSeparator)
                return false;
            if (CurrentImportSystemState.ImportSettings.ReadFrom != SavedImportSystemState.ImportSettings.ReadFrom)
                return false;
            if (CurrentImportSystemState.ImportSettings.ReadCount != SavedImportSystemState.ImportSettings.ReadCount)
                return false;
            if (CurrentImportSystemState.ImportSettings.Separator != SavedImportSystemState.ImportSettings.Separator)
                return false;
            if (CurrentImportSystemState.ImportSettings.TextDelimiter != SavedImportSystemState.ImportSettings.TextDelimiter)
                return false;
            if (CurrentImportSystemState.ImportSettings.ThousandsSeparator != SavedImportSystemState.ImportSettings.ThousandsSeparator)
                return false;
            if (CurrentImportSystemState.ImportSettings.ColumnLengths != SavedImportSystemState.ImportSettings.ColumnLengths)
                return false;
            if (!object.Equals(SavedImportSystemState.ImportSettings.ExportWriteEncoding, CurrentImportSystemState.ImportSettings.ExportWriteEncoding))
                return false;
            if (!object.Equals(SavedImportSystemState.ImportSettings.WithDocs, CurrentImportSystemState.ImportSettings.WithDocs))
                return false;
            if (!object.Equals(SavedImportSystemState.ImportSettings.DocPath, CurrentImportSystemState.ImportSettings.DocPath))
                return false;
            if (!object.Equals(SavedImportSystemState.ImportSettings.DocSeparatorSel, CurrentImportSystemState.ImportSettings.DocSeparatorSel))
                return false;
            if (!object.Equals(SavedImportSystemState.ImportSettings.DocSeparator, CurrentImportSystemState.ImportSettings.DocSeparator))
                return false;

            return true;
        }

    }
}
