/*
 * Starts the importer as a standalone application: the first argument picks the plugin filter,
 * then the app is created, its form is shown modally, and the application exits once the form
 * closes.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AkteImporter.Data;
using AkteImporter.Enums;
using AkteImporter.Plugins.Base.Enums;

namespace AkteImporter
{
    /// <summary>
    /// Die Hauptklasse der Anwendung
    /// </summary>
    [ComVisible(true)]
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
      static void Main(string[] args)
        {
            var ueberschrift = "all";
            if (args.Length >= 1)
                ueberschrift = args[0];

            IAkteImporterApp app;
            // The match ignores case, and any other argument leaves the filter at ImportType.NONE.
            if (ueberschrift.ToLower() == "umsatztxt")
                app = AkteImporterApp.CreateAkteImporterApp(false, ImportType.UmsatzTXT);
            else
                app = AkteImporterApp.CreateAkteImporterApp(false);
            // ShowDialog blocks until the user closes the form.
            app.ShowUI();
            app.HideUI();

            app.Exit();
        }
    }
}
