// Stand-in for WAC.Configuration (the host's configuration library): only Globals.GetPath(FolderName.Data),
// which gives the folder the import systems are kept in.
using System;
using System.IO;

namespace WAC.Configuration
{
    /// <summary>
    /// Folders the configuration knows.
    /// </summary>
    public enum FolderName
    {
        /// <summary>
        /// The folder of the import systems.
        /// </summary>
        Data
    }

    public static class Globals
    {
        /// <summary>
        /// The setting that names the data folder.
        /// </summary>
        public const string DataFolderVariable = "AKTEIMPORTER_DATA";

        /// <summary>
        /// Gives the folder that the environment variable AKTEIMPORTER_DATA names, else the folder
        /// "Data" beside the program.
        /// </summary>
        public static string GetPath(FolderName folder)
        {
            string path = Environment.GetEnvironmentVariable(DataFolderVariable);
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder.ToString());
            return path;
        }
    }
}
