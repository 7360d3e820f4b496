/*
 * Backs the page for choosing the import source and the import system. Most members forward to the
 * shared AkteImporterDB, which holds the loaded import file and the current import system. The
 * controller can create, copy, rename, delete, export and import import systems, and it can
 * register them in the Akte database. SelectImportSystem is the only place that sets
 * SelectedImportSystemMetaData, and AddToDb and RemoveFromDb rely on it. Switching systems first
 * runs the unsaved-changes prompt, which can save, roll back or cancel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using AkteImporter.Data;
using AkteImporter.Data.AkteDB;
using AkteImporter.Data.ImportSystems;
using AkteImporter.Helpers;
using AkteImporter.IO.Import;
using AkteImporter.Models;
using AkteImporter.Plugins.Base;
using AkteImporter.UI.Base;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace AkteImporter.UI.Pages.ImportConfigurationUI {
	public class ImportConfigurationController : Controller {
		string _errorMessage;
		string _importPath;
		readonly AkteImporterDB _api;

		public ImportFile ImportFile => _api.ImportFile;

		/// <summary>
		/// Checks run in order: first the export plugin and the import system, then the path. Only
		/// the first failure writes its text to _errorMessage. A valid result leaves any earlier
		/// message in place.
		/// </summary>
		public override bool IsValid
		{
			get
			{
				if (SelectedExportPlugin == null || SelectedImportSystem == null) {
					_errorMessage = "Es wurde kein ImportSystem ausgewählt ! \r\nBitte wählen Sie ein ImportSystem aus oder erstellen Sie ein neues!";
					return false;
				}
				if (string.IsNullOrEmpty(ImportPath)) {
					_errorMessage = "Es wurde keine Quelldatei ausgewählt.\r\nBitte wählen Sie eine Quelldatei aus.";
					return false;
				}
				return true;
			}
		}
		public override string ErrorMessage { 
			get 
			{ 
				return _errorMessage; 
			}
			set 
			{ 
				_errorMessage = value; 
			} 
		}

		public string ImportPath
		{
			get
			{
				return _importPath;
			}
			set
			{
				// Setting the same value returns early, so no change notification is raised.
				if (_importPath == value) {
					return;
				}
				_importPath = value;
				OnPropertyChanged(nameof(ImportPath));
			}
		}

		/// <summary>
		/// The list is sorted by Name again each time it is enumerated.
		/// </summary>
		public IEnumerable<ImportSystemMetaData> ImportSystems { get => _api.AvailableImportSystems.OrderBy(o => o.Name); }
		public ImportSystem SelectedImportSystem { get => _api.CurrentImportSystem; }
		public ImportSystemMetaData SelectedImportSystemMetaData { get; private set; }
		public string SelectedImportSystemMetaDataPath => _api.ImportSystemInfo.Item1;
		public ExportPluginBase SelectedExportPlugin => _api.CurrentExportPlugin;
		public IEnumerable<PluginInfoAttribute> AvailableExportPlugins => _api.AvailableExportPlugins;

		public ImportConfigurationController(AkteImporterDB api) {
			_api = api;
		}

		/// <summary>
		/// An empty path and a missing file each show an error dialog and return. Only a path to an
		/// existing file reaches LoadImportFile.
		/// </summary>
		public void Import()
		{
			if (string.IsNullOrEmpty(ImportPath)) {
				XtraMessageBox.Show(new UserLookAndFeel(this)
				{
					SkinName = "Visual Studio 2013 Light",
					UseDefaultLookAndFeel = false
				}, "Dieser Pfad ist ungültig, bitte geben Sie einen gültigen Pfad an", "Pfad ungültig,", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (!File.Exists(ImportPath)) {
				XtraMessageBox.Show(new UserLookAndFeel(this)
				{
					SkinName = "Visual Studio 2013 Light",
					UseDefaultLookAndFeel = false
				}, "Diese Datei konnte nicht gefunden werden!. Stellen Sie sicher, dass der Pfad korrekt geschrieben wurde", "Datei konnte nicht gefunden werden,",  MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			CreateImportFile();
		}

		private void CreateImportFile() {
			_api.LoadImportFile(ImportPath);
		}

		public ImportSystemMetaData CreateImportSystem(string name, PluginInfoAttribute pluginInfo, string description = null) {
			ImportSettings settings;
			// Settings from an import file that is already loaded win. For example, with nothing
			// loaded, an existing "data.csv" is auto-configured, while "data.XLSX" becomes ".xlsx"
			// after ToLower and gets blank settings.
			if (_api.ImportFile != null)
				settings = _api.ImportFile.ImportFileSettings;
			else {
				// As in LoadImportFile, an existing source that is not an Excel file is
				// auto-configured from its path; otherwise the settings are created blank.
				if (string.IsNullOrEmpty(ImportPath) || !File.Exists(ImportPath)
				    || new[] { ".xls", ".xlsx" }.Contains(Path.GetExtension(ImportPath).ToLower()))
					settings = ImportSettings.CreateImportSettings();
				else
					settings = ImportSettings.CreateAndAutoConfigureImportSettings(ImportPath);
			}

			return _api.CreateNewImportSystem(name, pluginInfo, settings, description);
		}
		public ImportSystemMetaData CopyImportSystem(ImportSystem templateSystem, string nameOfCopy, string descriptionOfCopy = null) {
			return _api.CopyImportSystem(templateSystem, nameOfCopy, descriptionOfCopy);
		}

		/// <summary>
		/// The system object is renamed in place and saved. The list is then refreshed so the
		/// sorted ImportSystems show the new name.
		/// </summary>
		public void RenameImportSystem(ImportSystem affectingSystem, string newName) {
			affectingSystem.Name = newName;
			_api.SaveImportSystem();
			_api.RefreshImportSystems();
		}

		/// <summary>
		/// After the named system is removed, the current system is unloaded and the preview
		/// refreshed. This happens whichever system was deleted.
		/// </summary>
		public void DeleteImportSystem(string deletingSystem) {
			_api.RemoveImportSystem(deletingSystem);
			_api.UnLoadImportSystem();
			_api.DataPreview.Refresh();
		}

		/// <summary>
		/// Needs SelectedImportSystemMetaData set by SelectImportSystem. The id the database
		/// returns is stored in DbId, and the system is saved so the link persists.
		/// </summary>
		public void AddToDb(ImportSystemDbInfo importSystemInfo) {
			var connector = new AkteDatabaseConnector();
			var id = connector.AddImportSystemToDataBase(importSystemInfo);
			SelectedImportSystemMetaData.IsInDb = true;
			SelectedImportSystem.DbId = id;
			_api.SaveImportSystem();
		}

		/// <summary>
		/// If the id is not found in the database, the user is asked whether to reset the flag, and
		/// No returns false with nothing changed. Both other paths clear IsInDb, set DbId to -1 and
		/// save.
		/// </summary>
		public bool RemoveFromDb(int impInfoId) {
			var connector = new AkteDatabaseConnector();
			if (!connector.CheckAkteImporterImportSystemExistsInDb(impInfoId)) {
				var dialogResult = MessageBox.Show("Das ausgewählte Importsystem konnte in der Datenbank nicht gefunden werden." + Environment.NewLine +
					"Soll das Kennzeichen des Importsystems zurückgestzt werden?", "Bereitstellung eines Importsystems", MessageBoxButtons.YesNo);

				if (dialogResult == DialogResult.No)
					return false;

				SelectedImportSystemMetaData.IsInDb = false;
				SelectedImportSystem.DbId = -1;
				_api.SaveImportSystem();
				return true;
			} else {
				connector.RemoveImportSystemFromDataBase(impInfoId);
				SelectedImportSystemMetaData.IsInDb = false;
				SelectedImportSystem.DbId = -1;
				_api.SaveImportSystem();
				return true;
			}
		}

		public void ExportImportSystem(ImportSystem system, string path) {
			// The result of Copy, with the same ID and Name, is serialized instead of the passed
			// instance. FileMode.Create overwrites an existing file.
			system = system.Copy(system.ID, system.Name, null);
			using (var fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite)) {
				XmlSerializer xml = new XmlSerializer(typeof(ImportSystem));
				xml.Serialize(fs, system);
			}
		}

		/// <summary>
		/// A missing file throws before anything is opened. The deserialized system and the
		/// optional new name are then handed to AkteImporterDB, which returns the metadata.
		/// </summary>
		public ImportSystemMetaData ImportImportSystem(string path, string newName = null) {
			if (!File.Exists(path))
				throw new FileNotFoundException();

			using (var fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite)) {
				XmlSerializer xml = new XmlSerializer(typeof(ImportSystem));
				ImportSystem system = xml.Deserialize(fs) as ImportSystem;

				return _api.ImportImportSystem(system, newName);
			}
		}

		/// <summary>
		/// If the user cancels the unsaved-changes prompt, the current selection stays as it is.
		/// The metadata is set only after the load.
		/// </summary>
		public void SelectImportSystem(ImportSystemMetaData system) {
			if (!ImportSystemNotSavedWarning())
				return;
			_api.LoadImportSystem(system.FileName);
			SelectedImportSystemMetaData = system;
			_api.DataPreview.Refresh();
		}

		/// <summary>
		/// Returns true when nothing is loaded, there is no memento, or the state matches the saved
		/// one. Yes saves and No rolls back, and both let the caller go on. Cancel or any other
		/// result returns false.
		/// </summary>
		public bool ImportSystemNotSavedWarning() {
			if (_api.ImportSystemInfo == null)
				return true;
			if (_api.CurrentImportSystemMementi == null)
				return true;

			if (!_api.CurrentImportSystemMementi.CurrentStateIsSavedState()) {
				switch (MessageBoxHelpers.ImportSystemNotSavedMessage()) {
					case DialogResult.Yes:
						_api.SaveImportSystem();
						return true;
					case DialogResult.No:
						_api.RollBackImportSystem();
						return true;
					case DialogResult.Cancel:
						return false;
					default:
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// An empty name returns false without opening a database connection. Otherwise only the
		/// database is checked, not the local list of import systems.
		/// </summary>
		public bool CheckImportSystemNameExists(string importSystemName)
		{
			if (string.IsNullOrEmpty(importSystemName))
				return false;
			var connector = new AkteDatabaseConnector();
			return connector.CheckAkteImporterImportSystemExistsInDb(importSystemName);
		}

		public void Dispose() 
		{
		}
	}
}
