/*
 * Drives the import program's main window, pages, controllers and dialogs against import-system
 * XML files written into a fresh data folder, and checks what the user would see and what gets
 * saved. Each test opens a TestUmgebung first, because AkteImporterDB and the forms pick up the
 * data folder and culture it sets, then writes the import systems and any source files it needs.
 * Most tests then load a system and a source file into one AkteImporterDB and watch the controls
 * or the ConvertContext headers follow. Modal dialogs are answered by a DialogBeantworter that
 * stays active for the whole using block.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AkteImporter.Data;
using AkteImporter.Data.Types;
using AkteImporter.IO.Export;
using AkteImporter.Models;
using AkteImporter.Plugins.Base.Enums;
using AkteImporter.UI.Forms;
using AkteImporter.UI.Forms.Controller;
using AkteImporter.UI.Pages.CustomizeColumnHeaderUI;
using AkteImporter.UI.Pages.ImportConfigurationUI;
using AkteImporter.UI.Pages.ImportSettingsUI;
using AkteImporter.UI.Pages.SelectColumnsUI;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Xunit;

namespace AkteImporter.Tests
{
    /// <summary>
    /// The main window and its pages as AkteImporterApp joins them: AkteImporterDB with the plugin
    /// filter, then AkteImporterEnvironment.
    /// </summary>
    public class OberflaecheTests
    {
        /// <summary>
        /// The filter is applied to the database before the environment is built on it; the
        /// main-window test passes ImportType.UmsatzTXT here and expects only the Bankumsätze
        /// branch in the tree.
        /// </summary>
        private static AkteImporterEnvironment Umgebung(AkteImporterDB db, ImportType filter = ImportType.NONE)
        {
            db.SetPluginFilter(filter);
            return new AkteImporterEnvironment(db);
        }

        /// <summary>
        /// Searches all nested child controls. Single throws unless exactly one control has the
        /// name, and the cast throws if that control is not a T.
        /// </summary>
        private static T Finde<T>(Control wurzel, string name) where T : Control
        {
            return (T)wurzel.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Turns each top-level tree node into its text followed by its children's texts in
        /// brackets, e.g. "Buchungen[Test Buchungen]", so a whole tree can be compared with one
        /// array.
        /// </summary>
        private static string[] Baum(AkteImporterEnvironment umgebung)
        {
            return Finde<TreeView>(umgebung.EnvironmentForm, "treeListImportSystems").Nodes.Cast<TreeNode>()
                .Select(n => n.Text + "[" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(k => k.Text)) + "]").ToArray();
        }

        /// <summary>
        /// Writes two import systems: buchung.xml for the Buchung plugin with the booking headers,
        /// and umsatz.xml for UmsatzTXT with no headers. Both include the header-line setting, and
        /// their display names become "Test Buchungen" and "Test Bankumsätze".
        /// </summary>
        private static void Importsysteme(TestUmgebung umgebung)
        {
            umgebung.Importsystem("buchung.xml", "Buchung", "Buchungen", "mta", KonvertierungTests.BuchungHeader, KonvertierungTests.MitUeberschrift);
            umgebung.Importsystem("umsatz.xml", "UmsatzTXT", "Bankumsätze", "txt", "", KonvertierungTests.MitUeberschrift);
        }

        [Fact]
        public void Hauptfenster_ZeigtDiePluginsMitIhrenImportsystemen()
        {
            using (var umgebung = new TestUmgebung())
            {
                Importsysteme(umgebung);
                // The version as written in invariant form, as XmlSerializer reads it too.
                var umsatz = Path.Combine(umgebung.DatenOrdner, "umsatz.xml");
                File.WriteAllText(umsatz, File.ReadAllText(umsatz).Replace("<PluginVersion>1<", "<PluginVersion>1.0<"));

                // Without a filter, both plugins appear as parents, each with its one import
                // system as a child.
                Assert.Equal(new[] { "Buchungen[Test Buchungen]", "Bankumsätze[Test Bankumsätze]" }, Baum(Umgebung(new AkteImporterDB())));
                Assert.Equal(new[] { "Bankumsätze[Test Bankumsätze]" }, Baum(Umgebung(new AkteImporterDB(), ImportType.UmsatzTXT)));
            }
        }

        [Fact]
        public void Verwaltungsmenue_FolgtDemFokussiertenKnoten()
        {
            using (var umgebung = new TestUmgebung())
            {
                // Only one system is written, so the first top-level node has a single child for
                // the focus step below.
                umgebung.Importsystem("buchung.xml", "Buchung", "Buchungen", "mta", KonvertierungTests.BuchungHeader, KonvertierungTests.MitUeberschrift);
                var fenster = Umgebung(new AkteImporterDB()).EnvironmentForm;
                var menue = (DXPopupMenu)Finde<DropDownButton>(fenster, "ddbtnManageImportSystems").DropDownControl;
                var baum = Finde<TreeList>(fenster, "treeListImportSystems");

                // With no import-system node focused, only the first and seventh of the eight menu
                // entries are enabled.
                Assert.Equal(new[] { true, false, false, false, false, false, true, false }, menue.Items.Select(i => i.Enabled));

                // Focusing the Test Buchungen node enables every entry except the sixth.
                baum.FocusedNode = baum.Nodes.First().Nodes.Single();
                Assert.Equal(new[] { true, true, true, true, true, false, true, true }, menue.Items.Select(i => i.Enabled));
            }
        }

        [Fact]
        public void Vorschau_FolgtQuelldateiUndZuordnung()
        {
            using (var umgebung = new TestUmgebung())
            {
                Importsysteme(umgebung);
                var db = new AkteImporterDB();
                // The form is disposed at the end of the block. Loading below already fills the
                // preview before the form is ever shown.
                using (var fenster = Umgebung(db).EnvironmentForm)
                {
                    db.LoadImportSystem(Path.Combine(umgebung.DatenOrdner, "buchung.xml"));
                    db.LoadImportFile(umgebung.Datei("buchung.csv", KonvertierungTests.BuchungCsv));

                    var vorschau = Finde<DataGridView>(fenster, "grdPreview");
                    // One grid row is expected per record of the booking CSV, with the booking
                    // text "Rechnung 4711" in the fifth cell of the first row.
                    Assert.Equal(3, vorschau.Rows.Count);
                    Assert.Equal("Rechnung 4711", vorschau.Rows[0].Cells[4].Value);
                    // A header text has two lines: the source column name on top and the export
                    // header bound at that position below.
                    Assert.EndsWith("\r\nBelegDtm", vorschau.Columns[0].HeaderText);

                    // The grid is checked again after Application.DoEvents, so any update queued
                    // on the message loop while the form is shown has run before the assertion.
                    fenster.Show();
                    var header = db.CurrentImportSystem.ConvertContext.ExportHeaders;
                    // Worked example: the headers BelegDtm, Betrag, Kto, GKto, BuTxt lose Betrag,
                    // and Move(3, 0) then puts BuTxt first, giving BuTxt, BelegDtm, Kto, GKto. The
                    // source columns keep their order, so the fifth column has no export header
                    // left and shows only "BuTxt".
                    header.Remove(header[1]);
                    header.Move(3, 0);
                    Application.DoEvents();
                    Assert.Equal(new[] { "BelegDtm\r\nBuTxt", "Betrag\r\nBelegDtm", "Kto\r\nKto", "GKto\r\nGKto", "BuTxt" },
                        vorschau.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                }
            }
        }

        [Fact]
        public void AutomatischZuordnen_GibtJederSpalteEinenHeader()
        {
            using (var umgebung = new TestUmgebung())
            {
                // No export headers are defined here, so every header name asserted below comes
                // from automatic binding.
                umgebung.Importsystem("buchung.xml", "Buchung", "Buchungen", "mta", "", KonvertierungTests.MitUeberschrift);
                umgebung.Importsystem("umsatz.xml", "UmsatzTXT", "Bankumsätze", "txt", "", KonvertierungTests.MitUeberschrift);
                var db = new AkteImporterDB();
                var quelle = umgebung.Datei("daten.csv", "BelegDtm;Sonstiges;Betrag;Kontonummer\r\n15.01.2024;x;119,00;1200\r\n");

                db.LoadImportSystem(Path.Combine(umgebung.DatenOrdner, "buchung.xml"));
                db.LoadImportFile(quelle);
                // Source columns BelegDtm, Sonstiges, Betrag, Kontonummer bind to BelegDtm, empty,
                // Betrag, empty for Buchung: each unmatched column still gets a header, named
                // "empty".
                db.CurrentExportPlugin.AutoBindColumns(db.ImportFile, db.CurrentImportSystem.ConvertContext);
                Assert.Equal(new[] { "BelegDtm", "empty", "Betrag", "empty" },
                    db.CurrentImportSystem.ConvertContext.ExportHeaders.Select(h => h.Name));

                // The source file stays loaded while the import system changes. Binding the same
                // columns for UmsatzTXT matches Kontonummer to KtoNr but no longer matches
                // BelegDtm.
                db.LoadImportSystem(Path.Combine(umgebung.DatenOrdner, "umsatz.xml"));
                db.CurrentExportPlugin.AutoBindColumns(db.ImportFile, db.CurrentImportSystem.ConvertContext);
                Assert.Equal(new[] { "empty", "empty", "Betrag", "KtoNr" },
                    db.CurrentImportSystem.ConvertContext.ExportHeaders.Select(h => h.Name));

                umgebung.Importsystem("kst.xml", "KostBuchung", "KostBuchung", "xml", "", KonvertierungTests.MitUeberschrift);
                // A fresh database with the KostBuchung filter is used for the cost-booking
                // system. There, Kreis, Stelle, Datum and "Betrag in €" bind to ABGKreis,
                // ABGKostenstelle, BelDat and Eurobetrag.
                db = new AkteImporterDB();
                db.SetPluginFilter(ImportType.KostBuchung);
                db.LoadImportSystem(Path.Combine(umgebung.DatenOrdner, "kst.xml"));
                db.LoadImportFile(umgebung.Datei("kst.csv", "Kreis;Stelle;Datum;Sonstiges;Betrag in €\r\n1;4000;15.01.2024;x;119\r\n"));
                db.CurrentExportPlugin.AutoBindColumns(db.ImportFile, db.CurrentImportSystem.ConvertContext);
                Assert.Equal(new[] { "ABGKreis", "ABGKostenstelle", "BelDat", "empty", "Eurobetrag" },
                    db.CurrentImportSystem.ConvertContext.ExportHeaders.Select(h => h.Name));
            }
        }

        [Fact]
        public void Speichern_SchreibtDasXmlUndBeendetDieAenderungen()
        {
            using (var umgebung = new TestUmgebung())
            {
                Importsysteme(umgebung);
                var db = new AkteImporterDB();
                var programm = Umgebung(db);
                db.LoadImportSystem(Path.Combine(umgebung.DatenOrdner, "buchung.xml"));
                // A system that has just been loaded reports no pending changes. Editing a setting
                // sets the flag, and saving clears it again.
                Assert.False(programm.CurrentImportSystemHasChanges);

                db.CurrentImportSystem.ImportSettings.Separator = ',';
                Assert.True(programm.CurrentImportSystemHasChanges);

                programm.SaveImportSystems();
                Assert.False(programm.CurrentImportSystemHasChanges);
                var gespeichert = new XmlDocument();
                gespeichert.Load(Path.Combine(umgebung.DatenOrdner, "buchung.xml"));
                // The separator is stored as its character code, so ',' is written as "44".
                Assert.Equal(((int)',').ToString(), gespeichert.SelectSingleNode("//ImportSettings/Separator").InnerText);
            }
        }

        [Fact]
        public void VerwerfenUndSpeichern_UmfassenSpaltenbreitenUndDbId()
        {
            using (var umgebung = new TestUmgebung())
            {
                // This file has a fixed-width layout with one column length (BelegDtm, 10). The
                // next line rewrites DbId from -1 to 7 so the test can check that discarding
                // restores the stored id.
                var pfad = umgebung.Importsystem("buchung.xml", "Buchung", "Buchungen", "mta", KonvertierungTests.BuchungHeader,
                    "<HasSeparator>false</HasSeparator><ColumnLengths><ColumnLengthInfo><ColumnName>BelegDtm</ColumnName>"
                    + "<ColumnLength>10</ColumnLength></ColumnLengthInfo></ColumnLengths>");
                File.WriteAllText(pfad, File.ReadAllText(pfad).Replace("<DbId>-1</DbId>", "<DbId>7</DbId>"));
                var db = new AkteImporterDB();
                var programm = Umgebung(db);
                db.LoadImportSystem(pfad);

                db.CurrentImportSystem.ImportSettings.ColumnLengths = new ColumnLengthInfo[0];
                using (DialogBeantworter.Mit(DialogResult.No))
                {
                    // With the unsaved-changes warning answered No, the call returns true and the
                    // in-memory system is reloaded from the file. That restores the column length
                    // of 10 and DbId 7 that the edit above had cleared.
                    Assert.True(new ImportConfigurationController(db).ImportSystemNotSavedWarning());
                }
                Assert.Equal(10, db.CurrentImportSystem.ImportSettings.ColumnLengths.Single().ColumnLength);
                Assert.Equal(7, db.CurrentImportSystem.DbId);

                // The same edit followed by a save leaves no pending changes either.
                db.CurrentImportSystem.ImportSettings.ColumnLengths = new ColumnLengthInfo[0];
                programm.SaveImportSystems();
                Assert.False(programm.CurrentImportSystemHasChanges);
            }
        }

        [Fact]
        public void KostBuchung_XmlHaeltDieWerteDesDialogs()
        {
            using (var umgebung = new TestUmgebung())
            {
                // The six cost-booking headers use positions 8, 9, 11, 14, 15 and 13. Source
                // column order, not position, decides the binding, and BelNr is required.
                umgebung.Importsystem("kst.xml", "KostBuchung", "KostBuchung", "xml",
                    TestUmgebung.Header(8, "ABGKreis", "Numeric", "Required")
                    + TestUmgebung.Header(9, "ABGKostenstelle", "Numeric", "Required")
                    + TestUmgebung.Header(11, "ABGKostenart", "Numeric", "Optional")
                    + TestUmgebung.Header(14, "BelDat", "Date", "Required")
                    + TestUmgebung.Header(15, "BelNr", "Numeric", "Required")
                    + TestUmgebung.Header(13, "Betrag", "Numeric", "Optional"),
                    KonvertierungTests.MitUeberschrift);
                // The second record carries "-59,5", a decimal comma that the de-DE culture set by
                // TestUmgebung reads as -59.5.
                var quelle = umgebung.Datei("kst.csv", "Kreis;Stelle;Art;Datum;Nr;Betrag\r\n1;4000;4711;15.01.2024;1001;119\r\n1;4100;4712;16.01.2024;1002;-59,5\r\n");
                var ziel = Path.Combine(umgebung.Ordner, "Kostbuchungen_000.Xml");
                var db = new AkteImporterDB();
                db.SetPluginFilter(ImportType.KostBuchung);
                db.LoadImportSystem(Path.Combine(umgebung.DatenOrdner, "kst.xml"));
                db.LoadImportFile(quelle);

                // The handler fills client number 100, month 01, year 2024 and frame number 7 into
                // the conversion dialog and accepts it. It stays active for both conversions
                // below.
                using (new DialogBeantworter(dialog =>
                {
                    Finde<Control>(dialog, "txtBoxMandantNr").Text = "100";
                    Finde<Control>(dialog, "txtBoxMonat").Text = "01";
                    Finde<Control>(dialog, "txtBoxJahr").Text = "2024";
                    Finde<Control>(dialog, "txtBoxKstArtRahNr").Text = "7";
                    ((Button)dialog.AcceptButton).PerformClick();
                }))
                {
                    Assert.False(db.Convert(ziel).HasError);

                    // a required field after the first one left empty
                    db.LoadImportFile(umgebung.Datei("ohneNr.csv", "Kreis;Stelle;Art;Datum;Nr;Betrag\r\n1;4000;4711;15.01.2024;;119\r\n"));
                    // The conversion reports its error through HasError and ErrorInfo, naming the
                    // missing required field, and no output file is left behind.
                    var fehler = db.Convert(Path.Combine(umgebung.Ordner, "ohneNr.xml"));
                    Assert.True(fehler.HasError);
                    Assert.Contains("Pflichtfeld BelNr", fehler.ErrorInfo.Message);
                    Assert.False(File.Exists(Path.Combine(umgebung.Ordner, "ohneNr.xml")));
                }

                var xml = new XmlDocument();
                xml.Load(ziel);
                // The dialog values end up in the metadata block, and the frame number 7 is copied
                // into each booking as well.
                Assert.Equal("100", xml.SelectSingleNode("//EIKOSTKBUMETA_MANDANT").InnerText);
                Assert.Equal("2024", xml.SelectSingleNode("//EIKOSTKBUMETA_KALENDERJAHR").InnerText);
                Assert.Equal("7", xml.SelectSingleNode("//EIKOSTKBUMETA_KOSTENARTENRAHMEN").InnerText);
                var buchungen = xml.SelectNodes("//KOSTBUCHUNG");
                Assert.Equal(2, buchungen.Count);
                Assert.Equal("7", buchungen[0].SelectSingleNode("KOSTBUCHUNG_ABGKOSTENRAHMEN").InnerText);
                // The second booking has a negative amount (-59,5) and is written with sign
                // indicator -1.
                Assert.Equal("-1", buchungen[1].SelectSingleNode("KOSTBUCHUNG_SHKZ").InnerText);
            }
        }

        [Fact]
        public void Importsysteme_AnlegenKopierenExportierenImportierenLoeschen()
        {
            using (var umgebung = new TestUmgebung())
            {
                Importsysteme(umgebung);
                var db = new AkteImporterDB();
                var seite = new ImportConfigurationController(db);
                // The separator of the new system is taken from this comma-separated source file,
                // not from a default.
                seite.ImportPath = umgebung.Datei("komma.csv", "BelegDtm,Betrag\r\n15.01.2024,119\r\n");
                seite.CreateImportSystem("Neu", db.AvailableExportPlugins.First(p => p.PluginName == "Buchung"));
                Assert.Equal(',', db.CurrentImportSystem.ImportSettings.Separator);

                seite.SelectImportSystem(db.AvailableImportSystems.First(m => m.Name == "Test Buchungen"));
                var export = Path.Combine(umgebung.Ordner, "export.xml");

                // Copies and imports are saved in the data folder as "ImportSystem_" plus the new
                // name plus ".xml". The export keeps the source system's own name, "Test
                // Buchungen".
                var kopie = seite.CopyImportSystem(db.CurrentImportSystem, "Kopie", "zum Testen");
                seite.ExportImportSystem(db.CurrentImportSystem, export);
                var importiert = seite.ImportImportSystem(export, "Importiert");

                Assert.Equal(Path.Combine(umgebung.DatenOrdner, "ImportSystem_Kopie.xml"), kopie.FileName);
                Assert.Contains("<Description>zum Testen</Description>", File.ReadAllText(kopie.FileName));
                Assert.Equal(Path.Combine(umgebung.DatenOrdner, "ImportSystem_Importiert.xml"), importiert.FileName);
                Assert.Contains("<Name>Test Buchungen</Name>", File.ReadAllText(export));

                // Deleting by file name removes the XML and leaves no current import system.
                seite.DeleteImportSystem(kopie.FileName);
                Assert.False(File.Exists(kopie.FileName));
                Assert.Null(db.CurrentImportSystem);
            }
        }

        [Fact]
        public void Importeinstellungen_FolgenDemGeladenenSystem()
        {
            using (var umgebung = new TestUmgebung())
            {
                Importsysteme(umgebung);
                var db = new AkteImporterDB();
                var seite = new ImportSettingsPage(db);
                using (var fenster = new Form())
                {
                    // The page view is hosted in a shown form, so its controls are created before
                    // the checkbox is read and changed.
                    fenster.Controls.Add(seite.View);
                    fenster.Show();
                    var kopfzeile = Finde<CheckBox>(seite.View, "chkFirstLineIsHeader");

                    db.LoadImportSystem(Path.Combine(umgebung.DatenOrdner, "buchung.xml"));
                    // After each load, Refresh is what brings the checkbox in line with the
                    // system's header-line setting. Unchecking it writes straight through to
                    // HasColumnHeader.
                    seite.Refresh();
                    Assert.True(kopfzeile.Checked);
                    kopfzeile.Checked = false;
                    Assert.False(db.CurrentImportSystem.ImportSettings.HasColumnHeader);

                    db.LoadImportSystem(Path.Combine(umgebung.DatenOrdner, "umsatz.xml"));
                    seite.Refresh();
                    Assert.True(kopfzeile.Checked);
                }
            }
        }

        [Fact]
        public void Definitionen_WerdenImDialogBearbeitet()
        {
            // Nothing is written to disk here; the environment is opened only for its culture and
            // environment variables.
            using (new TestUmgebung())
            {
                // The header carries one definition with an empty value, and that is enough to
                // make the controller report it as invalid.
                var header = new ExportRecordHeader(46, "10itStSchlZuwGKto", "Steuerschlüsselzuordnung", 8,
                    HeaderFormat.AlphaNumeric, HeaderType.Default,
                    new ExportRecordHeaderDefinition("Standard Def. StSchl. Gegenkonto", "Def.", false, true));
                var seite = new CustomizeColumnHeaderController(new ContentObservableCollection { header });
                Assert.False(seite.IsValid);

                using (new DialogBeantworter(dialog =>
                {
                    var tabelle = Finde<DataGridView>(dialog, "grdDefinitions");
                    // Setting the third cell of the first definition row and accepting stores the
                    // value on the header's definition, which makes the controller valid.
                    tabelle.Rows[0].Cells[2].Value = "9";
                    ((Button)dialog.AcceptButton).PerformClick();
                }))
                {
                    seite.ShowDefinitionWindow(header);
                }

                Assert.Equal("9", header.Definitions[0].Value);
                Assert.True(seite.IsValid);
            }
        }

        [Fact]
        public void SpaltenZuordnen_VerschiebenUndEntfernen()
        {
            using (var umgebung = new TestUmgebung())
            {
                Importsysteme(umgebung);
                var db = new AkteImporterDB();
                var seite = new SelectColumnsPage(db);
                using (var fenster = new Form())
                {
                    fenster.Controls.Add(seite.View);
                    fenster.Show();
                    db.LoadImportSystem(Path.Combine(umgebung.DatenOrdner, "buchung.xml"));
                    seite.Refresh();
                    var tabelle = Finde<DataGridView>(seite.View, "grdChoosedFields");
                    var header = db.CurrentImportSystem.ConvertContext.ExportHeaders;

                    // Worked example: the rows start as BelegDtm, Betrag, Kto, GKto, BuTxt. Moving
                    // row 4 (BuTxt) up swaps it with GKto in the ConvertContext headers
                    // themselves.
                    tabelle.CurrentCell = tabelle.Rows[4].Cells[0];
                    Finde<Button>(seite.View, "btnUp").PerformClick();
                    Assert.Equal(new[] { "BelegDtm", "Betrag", "Kto", "BuTxt", "GKto" }, header.Select(h => h.Name));

                    // Row 4 is now GKto. Removing it shrinks both the header collection and the
                    // grid to four.
                    tabelle.CurrentCell = tabelle.Rows[4].Cells[0];
                    Finde<Button>(seite.View, "btnRemove").PerformClick();
                    Assert.Equal(new[] { "BelegDtm", "Betrag", "Kto", "BuTxt" }, header.Select(h => h.Name));
                    Assert.Equal(4, tabelle.Rows.Count);

                    // The predefined-value cell of row 2 (Kto) rejects "ABC": EndEdit returns
                    // false. After CancelEdit, the header still takes its data from the import
                    // file.
                    tabelle.CurrentCell = tabelle.Rows[2].Cells["grdPreDefined"];
                    tabelle.BeginEdit(true);
                    tabelle.EditingControl.Text = "ABC";
                    Assert.False(tabelle.EndEdit());
                    tabelle.CancelEdit();
                    Assert.Equal(HeaderDatenHerkunft.Importdaten, header[2].HeaderDatenHerkunft);

                    Finde<Button>(seite.View, "btnRemoveAll").PerformClick();
                    Assert.Empty(header);
                }
            }
        }
    }
}
