/*
 * Tests registering an import system in the database and removing it again, and how ids are handed
 * out. Each test writes one import system file into a fresh TestUmgebung and reads it back through
 * AkteImporterDB. The first test adds and removes the system through
 * ImportConfigurationController, then checks the result in the database through
 * AkteDatabaseConnector and in the system's XML file, whose DbId element is rewritten on each
 * step. The second test calls the connector directly, twice, with the same info object.
 */
using System.IO;
using System.Linq;
using AkteImporter.Data;
using AkteImporter.Data.AkteDB;
using AkteImporter.UI.Pages.ImportConfigurationUI;
using Xunit;

namespace AkteImporter.Tests
{
    /// <summary>
    /// Registering an import system in the host's database (the SQLite stand-in, a fresh file per
    /// test), through ImportConfigurationController and AkteDatabaseConnector as the program joins them.
    /// </summary>
    public class DatenbankTests
    {
        [Fact]
        public void Bereitstellen_TraegtEinUndNimmtZurueck()
        {
            using (var umgebung = new TestUmgebung())
            {
                // The returned path is the import system's XML file, which is read again after the
                // add and after the remove to check its DbId element.
                var pfad = umgebung.Importsystem("buchung.xml", "Buchung", "Buchungen", "mta",
                    KonvertierungTests.BuchungHeader, KonvertierungTests.MitUeberschrift);
                var db = new AkteImporterDB();
                var controller = new ImportConfigurationController(db);
                // Single fails the test unless exactly one import system is found in the
                // environment's data folder.
                var meta = db.AvailableImportSystems.Single();
                controller.SelectImportSystem(meta);

                Assert.False(controller.CheckImportSystemNameExists("Test Buchungen"));
                controller.AddToDb(new ImportSystemDbInfo(meta));

                var id = db.CurrentImportSystem.DbId;
                Assert.True(id > 1);
                // AddToDb is expected to write the new id into the import system's XML file as
                // well as into the database.
                Assert.Contains("<DbId>" + id + "</DbId>", File.ReadAllText(pfad));
                Assert.True(controller.CheckImportSystemNameExists("Test Buchungen"));
                Assert.True(new AkteDatabaseConnector().CheckAkteImporterImportSystemExistsInDb(id));

                Assert.True(controller.RemoveFromDb(id));

                Assert.False(new AkteDatabaseConnector().CheckAkteImporterImportSystemExistsInDb(id));
                Assert.False(controller.CheckImportSystemNameExists("Test Buchungen"));
                // After the removal the file's DbId is set back to -1, and the name no longer
                // counts as taken.
                Assert.Contains("<DbId>-1</DbId>", File.ReadAllText(pfad));
            }
        }

        [Fact]
        public void Bereitstellen_VergibtJeweilsDieNaechsteId()
        {
            using (var umgebung = new TestUmgebung())
            {
                umgebung.Importsystem("buchung.xml", "Buchung", "Buchungen", "mta",
                    KonvertierungTests.BuchungHeader, KonvertierungTests.MitUeberschrift);
                // One ImportSystemDbInfo is used for both adds. Only its SystemName changes in
                // between, so the second row differs from the first by name alone.
                var info = new ImportSystemDbInfo(new AkteImporterDB().AvailableImportSystems.Single());

                var erste = new AkteDatabaseConnector().AddImportSystemToDataBase(info);
                info.SystemName = "Zweites System";
                var zweite = new AkteDatabaseConnector().AddImportSystemToDataBase(info);

                // The ids are consecutive even though each add goes through a fresh connector: if
                // the first add returns n, the second returns n + 1.
                Assert.Equal(erste + 1, zweite);
                Assert.True(new AkteDatabaseConnector().CheckAkteImporterImportSystemExistsInDb("Zweites System"));
            }
        }
    }
}
