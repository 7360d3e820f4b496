using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AkteImporter.Data;
using AkteImporter.UI.Forms.Controller;
using AkteImporter.Enums;
using AkteImporter.Plugins.Base.Enums;
using AkteImporter.Modules;

namespace AkteImporter
{
  /// <summary>
  /// Anwendungsklasse für die Nutzung des AkteImporters über COM-Interop
  /// </summary>
  [ComVisible(true)]
  [Guid("058E773D-4BF4-44F3-93CC-01E24BE22383")]
  public class AkteImporterApp : IAkteImporterApp, IDisposable
  {
    #region Felder

    /// <summary>
    /// Referenz auf die API-Klasse
    /// </summary>
    private AkteImporterDB _aiApi;
    /// <summary>
    /// Die AkteImporter-Umgebung
    /// </summary>
    private AkteImporterEnvironment _aiEnvironment;

    #endregion

    #region Properties


    public ImportSystem CurrentImportSystem
    {
        get { return _aiApi.CurrentImportSystem; }
    }

    public bool UsePreDefinedExportPath
    {
        get
        {
            return _aiEnvironment.UsePreDefinedExportPath;
        }
        set
        {
            _aiEnvironment.UsePreDefinedExportPath = value;
        }
    }

    public string PreDefinedExportPath
    {
        get
        {
            return _aiEnvironment.PreDefinedExportPath;
        }
        set
        {
            _aiEnvironment.PreDefinedExportPath = value;
        }
    }
    /// <summary>
    /// Die aktuelle AkteImporter-Instanz
    /// </summary>
    public static IAkteImporterApp AkteImporterAppCurrentInstance { get; private set; }

    #endregion

    #region Konstruktor

    /// <summary>
    /// Throws if a current instance is already set. Otherwise constructs a new one. Pass false when
    /// running as a standalone application and true when loaded by another application.
    /// </summary>
    public static IAkteImporterApp CreateAkteImporterApp(bool calledByApp, ImportType filterPlugins = ImportType.NONE)
    {
        if (AkteImporterAppCurrentInstance == null)
            return new AkteImporterApp(calledByApp, filterPlugins);
        else
            throw new Exception("Instanz vom Typ AkteImporterApp kann nur einmal erstellt werden");
    }


    /// <summary>
    /// Erzeugt den AkteImporter
    /// </summary>
    /// <param name="calledByApp">Wenn true wird der AkteImporter als COM-Addin (Plugin) geladen - ansonsten 
    /// als Application</param>
    private AkteImporterApp(bool calledByApp, ImportType filterPlugins)
    {
        // Visual styles and text rendering are process-wide settings. They are set only when this
        // code owns the application, so a host's own settings are left alone.
        if (!calledByApp)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false); 
        }
        _aiApi = new AkteImporterDB();
        // The filter is applied before the environment is built, so the environment only sees
        // plugins of the chosen import type. ImportType.NONE is the default.
        _aiApi.SetPluginFilter(filterPlugins);
        _aiEnvironment = new AkteImporterEnvironment(_aiApi);
        AkteImporterAppCurrentInstance = this;
    }

    #endregion

    #region Methoden
    /// <summary>
    /// Lädt ein Importsystem anhand der übergebenen xml-Datei
    /// </summary>
    /// <param name="importSystemPath">Pfad und Dateiname des Importsystems</param>
    /// <returns>Das geladene Importsystem</returns>
    public ImportSystem LoadImportSystem(string importSystemPath)
    {
        return _aiApi.LoadImportSystem(importSystemPath);
    }

    public ConvertResult Convert(string pathToTxt, string pathToMta)
    {
      // Uses whichever system was last loaded with LoadImportSystem.
      return Convert(CurrentImportSystem, pathToTxt, pathToMta);
    }

    public ConvertResult Convert(ImportSystem system, string pathToTxt, string pathToMta)
    {
        // A system other than the loaded one is loaded first, so the file is read and converted
        // with its settings, headers and plugin.
        if (system != null && system != CurrentImportSystem)
            _aiApi.LoadImportSystem(system);
        // The text file is loaded first, because the conversion works on the most recently loaded
        // import file.
        _aiApi.LoadImportFile(pathToTxt);
        return _aiApi.Convert(pathToMta);
    }


    /// <summary>
    /// Ändert den Umwandlungsmodus des AkteImporter
    /// </summary>
    /// <param name="mode">Der neue Umwandlungsmodus</param>
    public void SetUIMode(AkteImporterMode mode = AkteImporterMode.Convert)
    {
      _aiEnvironment.ChangeConvertMode(mode);
    }

    /// <summary>
    /// Starten Sie den AkteImporter, öffnet das Formular modal
    /// </summary>
    public void ShowUI()
    {
        // Blocks the caller until the dialog is closed, because the form is shown modally.
        _aiEnvironment.EnvironmentForm.ShowDialog();
    }

    /// <summary>
    /// Blendet das Formular des AkteImporters aus
    /// </summary>
    public void HideUI()
    {
        _aiEnvironment.EnvironmentForm.Hide();
    }

    public void Exit()
    {
        Application.Exit();
    }

    #endregion

    #region Events

    /// <summary>
    /// Handlers are attached directly to the data layer's event, so subscribers are notified when
    /// that layer raises ConvertCompleted.
    /// </summary>
    public event ConvertCompletedEventHandler ConvertCompleted
    {
        add
        {
            _aiApi.ConvertCompleted += value;
        }
        remove
        {
            _aiApi.ConvertCompleted -= value;
        }
    }

    #endregion

    #region IDispose-Member

    public void Dispose()
    {
        _aiApi = null;
        // The form is disposed while the environment reference is still valid. Clearing the
        // environment first would make this line throw.
        _aiEnvironment.EnvironmentForm.Dispose();
        _aiEnvironment = null;
        AkteImporterAppCurrentInstance = null;
    }

    #endregion
  }
}
