namespace AkteImporter
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    using AkteImporter.Data;
    using AkteImporter.Enums;
    using AkteImporter.Modules;

    using DevExpress.LookAndFeel;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Exposed to COM; the fixed Guid must stay unchanged so registered COM clients keep finding
    /// this interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("D43FD4F8-E924-447C-90AE-D9F02F9CAE2F")]
    public interface IAkteImporterApp : IDisposable
    {
        #region [Functions]

        ImportSystem CurrentImportSystem { get; }

        /// <summary>
        /// Load an ImportSystem.
        /// </summary>
        /// <param name="importSystemPath">path of file</param>
        ImportSystem LoadImportSystem(string importSystemPath);

        /// <summary>
        /// Converts with CurrentImportSystem; pathToTxt is the source file, pathToMta the output.
        /// </summary>
        ConvertResult Convert(string pathToTxt, string pathToMta);

        /// <summary>
        /// Converts a file using the given import system.
        /// </summary>
        /// <param name="system">
        /// The ImportSystem used to convert.
        /// </param>
        /// <param name="pathToTxt">
        /// The path to TXT.
        /// </param>
        /// <param name="pathToMta">
        /// The path to MTA.
        /// </param>
        /// <returns>
        /// Result from converting.
        /// </returns>
        ConvertResult Convert(ImportSystem system, string pathToTxt, string pathToMta);

        void ShowUI();

        void HideUI();

        void Exit();

        /// <summary>
        /// Default Convert matches enum value 0.
        /// </summary>
        void SetUIMode(AkteImporterMode mode = AkteImporterMode.Convert);

        #endregion

        #region [Properties]

        bool UsePreDefinedExportPath { get; set; }

        string PreDefinedExportPath { get; set; }
        #endregion

        #region [EventHandlers]

        event ConvertCompletedEventHandler ConvertCompleted;

        #endregion
    }
}
