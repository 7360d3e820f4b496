/*
 * Keeps import systems as XML files in one directory. It scans those files for summary metadata,
 * loads and saves whole systems with XmlSerializer, and creates, copies and deletes the files. The
 * scan reads each file's elements by hand with XmlDocument instead of deserializing it, so
 * malformed or unrelated XML files are skipped rather than stopping the scan. Creating a system
 * picks a free file name in DBPath, saves through SaveImportSystem and returns
 * ImportSystemMetaData holding that path for later loading or deleting. Loading first resolves the
 * given path against DBPath, and every failure is shown to the user in a message box and answered
 * with null.
 */
namespace AkteImporter.Data.ImportSystems
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;

    using AkteImporter.Plugins.Base;

    /// <summary>
    /// Holds no cache: every scan, load and save goes straight to the files under DBPath.
    /// </summary>
    public class ImportSystemDB
    {
        /// <summary>
        /// Directory used by scans and for new files; set once in the constructor, and also the
        /// preferred location when LoadImportSystem resolves a path.
        /// </summary>
        public string DBPath { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportSystemDB"/> class.
        /// </summary>
        /// <param name="importSystemsPath">
        /// The import systems path.
        /// </param>
        public ImportSystemDB(string importSystemsPath)
        {
            this.DBPath = importSystemsPath;
        }

        /// <summary>
        /// Lazy iterator: nothing is read until enumeration starts, and each new enumeration
        /// rescans the directory, so files added or removed in between are picked up.
        /// </summary>
        public IEnumerable<ImportSystemMetaData> GetImportSystemsMetaData()
        {
            var importSystemDirectory = new DirectoryInfo(this.DBPath);

            // If the path did not resolve, we should create it.
            if (importSystemDirectory.Exists == false)
            {
                // Creating the directory lets a first run yield nothing instead of throwing
                // DirectoryNotFoundException when the files are listed below.
                Directory.CreateDirectory(this.DBPath);
            }

            // Only files with the .xml extension directly in DBPath are considered; subdirectories
            // are not searched.
            var files = importSystemDirectory.EnumerateFiles("*.xml");
            foreach (var file in files)
            {
                // These are reset for each file, so an element missing from one file leaves null,
                // 0 or false rather than a value left over from the previous file.
                string pluginName = null;
                string pluginTitle = null;
                string pluginFilter = null;
                string pluginExtension = null;
                string systemName = null;
                double pluginVersion = 0;
                bool systemIsInDb = false;
                // FileShare.ReadWrite lets the scan read files another user or process holds open
                // for writing. CloseInput makes the reader close the file when it is disposed.
                using (XmlReader reader =
                    XmlReader.Create(new FileStream(file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), new XmlReaderSettings { CloseInput = true }))
                {
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        doc.Load(reader);
                    }
                    catch (XmlException)
                    {
                        // Files that are not well-formed XML are skipped without a message;
                        // continue inside the using still disposes the reader, which closes the
                        // file.
                        continue;
                    }

                    var importSystemElement = doc.DocumentElement;
                    // Since this is not the actual type the document may not produce any error message.
                    if (importSystemElement.Name != "ImportSystem")
                    {
                        continue;
                    }

                    foreach (XmlNode childNode in importSystemElement.ChildNodes)
                    {
                        // Element names are matched case-sensitively and unknown elements are
                        // ignored; if an element appears twice, the later one wins.
                        switch (childNode.Name)
                        {
                            case "Name":
                                systemName = childNode.InnerText;
                                break;
                            case "DbId":
                                // Text that is not an integer makes Convert.ToInt32 throw
                                // FormatException, which is not caught here and ends the
                                // enumeration at the caller.
                                var dbId = Convert.ToInt32(childNode.InnerText);
                                // Any value of 0 or more marks the system as in the database; a
                                // negative value such as -1 marks it as not registered.
                                if (dbId >= 0)
                                {
                                    systemIsInDb = true;
                                    break;
                                }

                                systemIsInDb = false;
                                break;
                            case "PluginInfo":
                                foreach (XmlNode infoNode in childNode.ChildNodes)
                                {
                                    switch (infoNode.Name)
                                    {
                                        case "PluginName":
                                            pluginName = infoNode.InnerText;
                                            break;
                                        case "PluginTitle":
                                            pluginTitle = infoNode.InnerText;
                                            break;
                                        case "PluginVersion":
                                            // Read as XmlSerializer writes it, whatever the culture.
                                            pluginVersion = XmlConvert.ToDouble(infoNode.InnerText);
                                            break;
                                        case "PluginFilter":
                                            pluginFilter = infoNode.InnerText;
                                            break;
                                        case "PluginExtension":
                                            pluginExtension = infoNode.InnerText;
                                            break;
                                    }
                                }

                                break;
                        }
                    }

                    reader.Close();
                }

                var fileName = file.FullName;
                // A file with the right root yields metadata even when Name or PluginInfo is
                // absent, so consumers can receive a null Name or PluginName.
                yield return new ImportSystemMetaData(
                    systemName,
                    fileName,
                    systemIsInDb,
                    new PluginInfoAttribute(pluginName, pluginTitle)
                        {
                            PluginVersion = pluginVersion,
                            PluginFilter = pluginFilter,
                            PluginExtension = pluginExtension
                        });
            }
        }

        /// <summary>
        /// Filters the full scan by exact, case-sensitive plugin name; it is lazy too and rescans
        /// the directory on each enumeration.
        /// </summary>
        public IEnumerable<ImportSystemMetaData> GetImportSystemsMetaData(string pluginName)
        {
            return
                this.GetImportSystemsMetaData().Where(
                    system => system.ExportPlugin.PluginName == pluginName);
        }

        /// <summary>
        /// Returns the path exactly as passed, paired with a memento of the deserialized system, or
        /// null after an error box when the path is null, has no file name, cannot be found or
        /// cannot be read.
        /// </summary>
        public Tuple<string, ImportSystemMementi> LoadImportSystem(string path)
        {
            string pathToSet = path;
            // Path.GetDirectoryName and GetFileName return null for a null path without throwing,
            // so these calls can come before the null check below.
            var directoryName = Path.GetDirectoryName(path);
            var fileName = Path.GetFileName(path);
            string errorMessage;
            if (path == null)
            {
                errorMessage = "Das Importsystem konnte nicht ermittelt werden.";
                MessageBox.Show(errorMessage, "Akteimporter: Laden des Importsystems", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // A bare file name gives an empty directory and a root such as C:\ gives null; both
            // are handled as having no directory.
            if (directoryName == null)
            {
                directoryName = string.Empty;
            }

            // A path that ends in a separator has an empty file name and takes the else branch
            // below.
            if (fileName != string.Empty)
            {
                // Built before resolution so it lists DBPath, the directory of the given path and
                // the raw path; the catch below reuses it.
                errorMessage = "Das Importsystem " + fileName + " konnte nicht gefunden werden." + Environment.NewLine
                               + "Folgende Pfade wurden berücksichtigt:" + Environment.NewLine + "Pfad der Ini-Datei:"
                               + Environment.NewLine + this.DBPath + Environment.NewLine + "Pfad der Freigabe:"
                               + Environment.NewLine + directoryName + Environment.NewLine
                               + "Datenbankeintrag des Importsystems:" + Environment.NewLine + path;
                // Resolution order: a bare name is looked up in DBPath; a path in another
                // directory prefers a file of the same name in DBPath and falls back to the given
                // path; a path already in DBPath (compared case-insensitively as text) is used
                // unchanged. Example: DBPath C:\Systems and path \\srv\share\A.xml tries
                // C:\Systems\A.xml first, then the share path.
                if (directoryName.Length == 0)
                {
                    pathToSet = Path.Combine(this.DBPath, fileName);
                }
                else if (!string.Equals(directoryName, this.DBPath, StringComparison.CurrentCultureIgnoreCase))
                {
                    pathToSet = Path.Combine(this.DBPath, fileName);
                    if (!File.Exists(pathToSet))
                    {
                        pathToSet = path;
                    }
                }

                if (!File.Exists(pathToSet))
                {
                    MessageBox.Show(
                        errorMessage,
                        "Akteimporter: Laden des Importsystems",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return null;
                }
            }
            else
            {
                errorMessage = "Der Dateiname des Importsystems konnte nicht ermittelt werden." + Environment.NewLine
                               + "Datenbankeintrag des Importsystems:" + Environment.NewLine + path;
                MessageBox.Show(errorMessage, "Akteimporter: Laden des Importsystems", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            if (pathToSet == null)
            {
                errorMessage = "Das Importsystem konnte nicht ermittelt werden." + Environment.NewLine
                                              + "Datenbankeintrag des Importsystems:" + Environment.NewLine + path;
                MessageBox.Show(errorMessage, "Akteimporter: Laden des Importsystems", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            try
            {
                using (var stream = new FileStream(pathToSet, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read))
                {
                    var importSystemSerializer = new XmlSerializer(typeof(ImportSystem));
                    // Deserialize throws InvalidOperationException when the XML does not match
                    // ImportSystem, which lands in the catch below.
                    var system = importSystemSerializer.Deserialize(stream) as ImportSystem;
                    stream.Close();

                    // The tuple keeps the caller's path, not the resolved pathToSet, so a system
                    // found through DBPath is still identified by its original entry.
                    return new Tuple<string, ImportSystemMementi>(path, new ImportSystemMementi(system));
                }
            }
            catch (Exception exception)
            {
                // Appends the exception text to the not-found message built above, so the box also
                // shows the paths that were searched.
                errorMessage += Environment.NewLine + "Fehler: " + exception.Message;
                MessageBox.Show(errorMessage, "Akteimporter: Laden des Importsystems", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Replaces the whole file with the serialized system; the file is created if missing, but
        /// its directory must already exist.
        /// </summary>
        public void SaveImportSystem(string filePath, ImportSystem system)
        {
            // OpenOrCreate does not truncate, hence SetLength(0) below; without it, shorter XML
            // would leave the tail of the old content and the file would no longer parse.
            using (var stream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                // Delete everything important into the file.
                stream.SetLength(0);
                var importSystemSerializer = new XmlSerializer(typeof(ImportSystem));
                importSystemSerializer.Serialize(stream, system);
            }
        }

        /// <summary>
        /// A non-empty newName renames the passed system object itself before saving; null or empty
        /// keeps its current name.
        /// </summary>
        public ImportSystemMetaData CreateImportSystem(ImportSystem importSystem, string newName = null)
        {
            return this.CreateAndSaveNewImportSystem(importSystem, newName);
        }

        public ImportSystemMetaData CreateImportSystem(
            string name,
            PluginInfoAttribute exportPluginInfo,
            Models.ImportSettings settings,
            string description)
        {
            // The new system gets an empty ConvertContext, the same -1 first argument that
            // CopyImportSystem passes, and the description set after construction.
            var newImportSystem = new ImportSystem(-1, name, exportPluginInfo, new Models.ConvertContext(), settings)
                          {
                              Description = description
                          };

            return this.CreateImportSystem(newImportSystem);
        }

        public ImportSystemMetaData CopyImportSystem(ImportSystem system, string newName, string description = null)
        {
            // The copy is saved to a new file chosen from newName; the source system's file is not
            // touched here.
            var newSystem = system.Copy(-1, newName, description);
            return this.CreateAndSaveNewImportSystem(newSystem);
        }

        /// <summary>
        /// Shared by both creation paths; the loop below means an existing file is not overwritten.
        /// </summary>
        private ImportSystemMetaData CreateAndSaveNewImportSystem(ImportSystem importSystem, string newName = null)
        {
            if (!string.IsNullOrEmpty(newName))
            {
                importSystem.Name = newName;
            }

           // The name goes into the file name with characters invalid there (such as path
           // separators) replaced by '_', so the file stays in DBPath; a clash adds a counter, e.g.
           // ImportSystem_Foo.xml, then ImportSystem_1_Foo.xml, ImportSystem_2_Foo.xml.
           var fileName = string.Join("_", (importSystem.Name ?? string.Empty).Split(Path.GetInvalidFileNameChars()));
           var path = Path.Combine(this.DBPath, "ImportSystem_" + fileName + ".xml");
           var i = 0;

            while (File.Exists(path))
            {
                i += 1;
                path = Path.Combine(this.DBPath, "ImportSystem_" + i + "_" + fileName + ".xml");
            }

            // IsInDb and the plugin info are taken from the system object, so the metadata matches
            // what SaveImportSystem writes next.
            var metaData = new ImportSystemMetaData(importSystem.Name, path, importSystem.IsInDB, importSystem.PluginInfo);

            this.SaveImportSystem(metaData.FileName, importSystem);

            return metaData;
        }

        public void DeleteImportSystem(string pathToSystem)
        {
            // File.Delete does not throw when the file is missing, but does throw for an invalid
            // path or a file that is in use.
            File.Delete(pathToSystem);
        }

        public Tuple<string, ImportSystemMementi> UnloadSystem()
        {
            // Not yet fully implemented.
            return null;
        }
    }

    /// <summary>
    /// Meta data  of an Import System.
    /// </summary>
    public class ImportSystemMetaData
    {
        /// <summary>
        /// Gets Name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the Plugin for used for that system.
        /// </summary>
        public PluginInfoAttribute ExportPlugin { get; private set; }

        /// <summary>
        /// Gets the filename for saving/loading the system using the <see cref="ImportSystemDB"/>.
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// The only property with a public setter; the scan fills it from whether DbId is 0 or
        /// more.
        /// </summary>
        public bool IsInDb { get; set; }

        /// <summary>
        /// path is stored as FileName, the full path ImportSystemDB uses to save, load or delete
        /// the file.
        /// </summary>
        public ImportSystemMetaData(
            string name,
            string path,
            bool isInDb,
            PluginInfoAttribute pluginInfo)
        {
            this.Name = name;
            this.FileName = path;
            this.IsInDb = isInDb;
            this.ExportPlugin = pluginInfo;
        }
    }
}
