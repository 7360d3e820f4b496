/*
 * Exports converted cost-booking rows as one XML file. WriteLines first asks the user for header
 * values in a modal dialog. It then builds an XmlDocument with a fixed root, a meta element
 * holding those values and one KOSTBUCHUNG element per row, and saves it to FilePath.
 * AddRecordGroups declares the target columns by group and name, and AutoBindColumns maps the
 * import file's header texts onto those columns by substring tests. The header names declared
 * there are the keys that WriteLines reads from each row and that AutoBindColumns looks up, so
 * renaming one means changing all three places. Cancelling the dialog writes no file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AkteImporter.Plugins;
using AkteImporter.Helpers;
using AkteImporter.IO.Import;
using AkteImporter.Models;
using AkteImporter.Plugins.Base;
using AkteImporter.Plugins.Base.Enums;
using AkteImporter.IO.Export;
using AkteImporter.UI.Controls;
using AkteImporter.UI.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace AkteImporter.Plugins
{
    /// <summary>
    /// Registers the plugin for the KostBuchung import type with an xml extension and file filter,
    /// so the saved file matches the XML that WriteLines produces.
    /// </summary>
    [PluginInfo("KostBuchung", "KostBuchung", PluginTitlePlural = "KostBuchungen",
        PluginVersion = 1.0, PluginExtension = "xml", ImportType = AkteImporter.Plugins.Base.Enums.ImportType.KostBuchung,
        PluginFilter = "xml - Dateien (*.xml) | *.xml;")]
    public sealed class KstBuchungImportXlsx : ExportPluginBase
    {
        /// <summary>
        /// Reports the plugin as valid unconditionally; there is no state or configuration here
        /// that could make it invalid.
        /// </summary>
        public override bool IsValid => true;

        /// <summary>
        /// Accepts every header: it returns a newly created FehlerMeldungen with nothing added to
        /// it, so header validation never reports a problem for this plugin.
        /// </summary>
        public override FehlerMeldungen IsValidExportRecordHeader(ExportRecordHeader header)
        {
            return new FehlerMeldungen();
        }

        /// <summary>
        /// Default output name offered for the export; it only sets the file name, and WriteLines
        /// writes to whatever FilePath holds.
        /// </summary>
        public override string DefaultFileName => @"Kostbuchungen_000.Xml";

        /// <summary>
        /// Builds and saves the whole export in one pass: dialog for the header values, root and
        /// meta elements, one KOSTBUCHUNG per row, then a single Save at the end, so nothing is
        /// written if the dialog is cancelled.
        /// </summary>
        public override void WriteLines(IEnumerable<ConvertedRecordDataRow> rows)
        {
            // def. Stammdaten für Kopfzeile holen
            bool blnCanceled = false;
            // Slot order is fixed and used by index below: 0 Mandant, 1 month, 2 year, 3
            // Kostenartenrahmen, 4 Rahmenherkunft, 5 Rahmenerweiterung, 6 Herkunft fallback, 7
            // Umbuchung fallback. The initial texts are overwritten only on OK, and a cancel skips
            // the output, so they never reach the file.
            string[] sKopfDaten = { "Mandant", "Kalendermonat", "Kalenderjahr", "Kostenartenrahmen", "RahmenHerkunft",  "Rahmenerweiterung", "Herkunft", "Umbuchung" };
            using KstImportXlsxDialog kstDialog = new KstImportXlsxDialog();
            // Decides the EIKOSTKBUMETA_MITBUCHUNGSKREIS flag; it is set from the first row only,
            // further down.
            bool hasquarterData = false;
            // Pre-fills the dialog with the current month and year, for example March 2024 gives
            // "03" and "2024"; the user can overwrite both.
            string sMonth = DateTime.Now.ToString("MM");
            string sYear = DateTime.Now.ToString("yyyy");
            kstDialog.txtBoxMonat.Text = sMonth;
            kstDialog.txtBoxJahr.Text = sYear;

            // Only an OK result fills the header values; any other dialog result falls through to
            // the cancel message.
            if (kstDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                sKopfDaten[0] = kstDialog.txtBoxMandantNr.Text;
                sKopfDaten[1] = kstDialog.txtBoxMonat.Text;
                sKopfDaten[2] = kstDialog.txtBoxJahr.Text;              
                sKopfDaten[3] = kstDialog.txtBoxKstArtRahNr.Text;                
                sKopfDaten[4] = kstDialog.txtBoxRahmenHerkunft.Text;
                sKopfDaten[5] = kstDialog.txtBoxTextboxRahmenErweiterung.Text;
                sKopfDaten[6] = kstDialog.comboBox1.Text;
                sKopfDaten[7] = kstDialog.comboBox2.Text;
            }
            else
            {
                // Cancelling sets blnCanceled, which skips the whole XML build, so no file is
                // created or overwritten.
                XtraMessageBox.Show("Der Vorgang wurde abgebrochen, weil Sie die\r\nergänzenden Daten nicht angegeben haben", "Vorgang abgebrochen");
                blnCanceled = true;
            }
            
            // ok geklickt

            if (!blnCanceled)
            {
                // XML mit Encoding ISO

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // The declaration is created without an encoding, and ISO-8859-1 is then set on
                // it. XmlDocument.Save writes the file in the encoding named by the declaration,
                // so this line decides the file's byte encoding.
                var decl = doc.CreateXmlDeclaration("1.0", null, null);
                decl.Encoding = "ISO-8859-1";

                System.Xml.XmlNode Tsenit = doc.CreateElement("Tsenit");
                doc.AppendChild(Tsenit);
                // The declaration has to come before the root element, so it is inserted ahead of
                // Tsenit after the root has been appended.
                doc.InsertBefore(decl, Tsenit);

                // The root attributes are fixed texts, except Created, which is the export time.
                System.Xml.XmlAttribute TsenitExportedSystem = doc.CreateAttribute("ExportedSystem");
                TsenitExportedSystem.InnerText = "[tse:nit]";
                Tsenit.Attributes.Append(TsenitExportedSystem);

                System.Xml.XmlAttribute TsenitLangVer = doc.CreateAttribute("LangVer");
                TsenitLangVer.InnerText = "XML";
                Tsenit.Attributes.Append(TsenitLangVer);

                System.Xml.XmlAttribute TsenitWSID = doc.CreateAttribute("WorkstationID");
                TsenitWSID.InnerText = "0";
                Tsenit.Attributes.Append(TsenitWSID);

                System.Xml.XmlAttribute TsenitCodePage = doc.CreateAttribute("CodePage");
                TsenitCodePage.InnerText = "ANSI";
                Tsenit.Attributes.Append(TsenitCodePage);

                System.Xml.XmlAttribute TsenitCreated = doc.CreateAttribute("Created");
                // Uses local time in the current culture's default format, so the text differs
                // between machines with different regional settings.
                TsenitCreated.InnerText = DateTime.Now.ToString();
                Tsenit.Attributes.Append(TsenitCreated);

                System.Xml.XmlAttribute TsenitComment = doc.CreateAttribute("Comment");
                TsenitComment.InnerText = "";
                Tsenit.Attributes.Append(TsenitComment);

                // Wrapper around the single meta object; its ObjectNr is always "1", unlike the
                // inner meta object, which carries the Mandant number.
                System.Xml.XmlNode EIKOSTKBUMETA1N = doc.CreateElement("EIKOSTKBUMETA1N");
                Tsenit.AppendChild(EIKOSTKBUMETA1N);

                System.Xml.XmlAttribute EIKOSTKBUMETA1N1 = doc.CreateAttribute("Art");
                EIKOSTKBUMETA1N1.InnerText = "Obj";
                EIKOSTKBUMETA1N.Attributes.Append(EIKOSTKBUMETA1N1);

                System.Xml.XmlAttribute EIKOSTKBUMETA1N2 = doc.CreateAttribute("ObjectNr");
                EIKOSTKBUMETA1N2.InnerText = "1";
                EIKOSTKBUMETA1N.Attributes.Append(EIKOSTKBUMETA1N2);

                System.Xml.XmlNode EIKOSTKBUMETA = doc.CreateElement("EIKOSTKBUMETA");
                EIKOSTKBUMETA1N.AppendChild(EIKOSTKBUMETA);


                System.Xml.XmlAttribute EIKOSTKBUMETAArt = doc.CreateAttribute("Art");
                EIKOSTKBUMETAArt.InnerText = "Obj";
                EIKOSTKBUMETA.Attributes.Append(EIKOSTKBUMETAArt);

                System.Xml.XmlAttribute EIKOSTKBUMETAObjNr = doc.CreateAttribute("ObjectNr");
                // The Mandant number entered in the dialog serves as the meta object's ObjectNr.
                // It is also the prefix of every booking's ObjectNr further down.
                EIKOSTKBUMETAObjNr.InnerText = sKopfDaten[0];
                EIKOSTKBUMETA.Attributes.Append(EIKOSTKBUMETAObjNr);

                System.Xml.XmlNode EIKOSTKBUMETA_SCHEMA = doc.CreateElement("EIKOSTKBUMETA_SCHEMA");
                EIKOSTKBUMETA_SCHEMA.InnerText = "EIKOSTKBUMETA";
                EIKOSTKBUMETA.AppendChild(EIKOSTKBUMETA_SCHEMA);

                // Mandant, month and year are written exactly as typed in the dialog, with no
                // numeric check or padding here.
                System.Xml.XmlNode EIKOSTKBUMETA_MANDANT = doc.CreateElement("EIKOSTKBUMETA_MANDANT");
                EIKOSTKBUMETA_MANDANT.InnerText = sKopfDaten[0];
                EIKOSTKBUMETA.AppendChild(EIKOSTKBUMETA_MANDANT);

                System.Xml.XmlNode EIKOSTKBUMETA_MONAT = doc.CreateElement("EIKOSTKBUMETA_KALENDERMONAT");
                EIKOSTKBUMETA_MONAT.InnerText = sKopfDaten[1];
                EIKOSTKBUMETA.AppendChild(EIKOSTKBUMETA_MONAT);

                System.Xml.XmlNode EIKOSTKBUMETA_JAHR = doc.CreateElement("EIKOSTKBUMETA_KALENDERJAHR");
                EIKOSTKBUMETA_JAHR.InnerText = sKopfDaten[2];
                EIKOSTKBUMETA.AppendChild(EIKOSTKBUMETA_JAHR);


                System.Xml.XmlNode EIKOSTKBUMETA_BUCHUNGSKREIS = doc.CreateElement("EIKOSTKBUMETA_MITBUCHUNGSKREIS");
                // Materialises the rows once, because they are read again for the first-row check
                // and for the loop; an existing array is reused as it is.
                AkteImporter.Models.ConvertedRecordDataRow[] da = rows as AkteImporter.Models.ConvertedRecordDataRow[] ?? rows.ToArray();
                if (da.Count() != 0)
                {
                    // Only the first row is checked. With no rows the flag stays false and the
                    // value is "0", no KOSTBUCHUNG is added, and a file holding only the header
                    // part is still saved.
                    hasquarterData = (da[0].Contains("Buchungskreisnummer"));
                }
                if (hasquarterData)
                {
                    EIKOSTKBUMETA_BUCHUNGSKREIS.InnerText = "1";
                }
                else
                {
                    EIKOSTKBUMETA_BUCHUNGSKREIS.InnerText = "0";
                }
                EIKOSTKBUMETA.AppendChild(EIKOSTKBUMETA_BUCHUNGSKREIS);


                // The three framework values come from dialog slots 3 to 5. Slot 3 is also copied
                // into every booking's KOSTBUCHUNG_ABGKOSTENRAHMEN.
                System.Xml.XmlNode EIKOSTKBUMETA_KSTRAHMEN = doc.CreateElement("EIKOSTKBUMETA_KOSTENARTENRAHMEN");
                EIKOSTKBUMETA_KSTRAHMEN.InnerText = sKopfDaten[3];
                EIKOSTKBUMETA.AppendChild(EIKOSTKBUMETA_KSTRAHMEN);

                System.Xml.XmlNode EIKOSTKBUMETA_RAHMENHERKUNFT = doc.CreateElement("EIKOSTKBUMETA_RAHMENHERKUNFT");
                EIKOSTKBUMETA_RAHMENHERKUNFT.InnerText = sKopfDaten[4];
                EIKOSTKBUMETA.AppendChild(EIKOSTKBUMETA_RAHMENHERKUNFT);

                System.Xml.XmlNode EIKOSTKBUMETA_RAHMENERWEITERUNG = doc.CreateElement("EIKOSTKBUMETA_RAHMENERWEITERUNG");
                EIKOSTKBUMETA_RAHMENERWEITERUNG.InnerText = sKopfDaten[5];
                EIKOSTKBUMETA.AppendChild(EIKOSTKBUMETA_RAHMENERWEITERUNG);

                
                // Per-booking sequence number, starting at 1 and increased once at the end of each
                // loop pass.
                int EIKOSTKBUMETAObjNrCounter = 1;


                // rows ist die übergebene liste, die den datenbestand übergibt.
                // es werden hier die Werte aus rows in einen xml knoten gelegt.
                foreach (AkteImporter.Models.ConvertedRecordDataRow row in da)
                {
                    // Each element variable is created new on every pass before it is used, so no
                    // node is shared between bookings.
                    System.Xml.XmlNode KOSTBUCHUNG = null;
                    System.Xml.XmlNode KOSTBUCHUNG_HERKUNFT = null;
                    System.Xml.XmlNode KOSTBUCHUNG_ABGKREIS = null;
                    System.Xml.XmlNode KOSTBUCHUNG_ABGKOSTENSTELLE = null;
                    System.Xml.XmlNode KOSTBUCHUNG_ABGKOSTENRAHMEN = null;
                    System.Xml.XmlNode KOSTBUCHUNG_ABGKOSTENART = null;
                    System.Xml.XmlNode KOSTBUCHUNG_EMPFKREIS = null;
                    System.Xml.XmlNode KOSTBUCHUNG_EMPFKOSTENSTELLE = null;
                    System.Xml.XmlNode KOSTBUCHUNG_EMPFKOSTENRAHMEN = null;
                    System.Xml.XmlNode KOSTBUCHUNG_EMPFKOSTENART = null;
                    System.Xml.XmlNode KOSTBUCHUNG_SHKZ = null;
                    System.Xml.XmlNode KOSTBUCHUNG_BETRAG = null;
                    System.Xml.XmlNode KOSTBUCHUNG_BELDAT = null;
                    System.Xml.XmlNode KOSTBUCHUNG_BELNR = null;
                    System.Xml.XmlNode KOSTBUCHUNG_BELART = null;
                    System.Xml.XmlNode KOSTBUCHUNG_BELTEXT = null;
                    System.Xml.XmlNode KOSTBUCHUNG_MITARBEITER = null;
                    System.Xml.XmlNode KOSTBUCHUNG_UMBUCHUNG = null;
                    System.Xml.XmlNode KOSTBUCHUNG_BUCHUNGSKREISNR = null;
                    System.Xml.XmlNode KOSTBUCHUNG_LMENGE = null;
                    System.Xml.XmlNode KOSTBUCHUNG_VPREIS = null;
                    System.Xml.XmlNode KOSTBUCHUNG_EUROBETRAG = null;
                    System.Xml.XmlNode KOSTBUCHUNG_BASISKZ = null;

                    // KOSTBUCHUNGEN begin
                    System.Xml.XmlAttribute KOSTBUCHUNG1 = doc.CreateAttribute("Art");
                    System.Xml.XmlAttribute KOSTBUCHUNG2 = doc.CreateAttribute("ObjectNr");
                    // String concatenation, not addition: with Mandant "100" the first booking
                    // gets ObjectNr "1001" and the twelfth gets "10012".
                    KOSTBUCHUNG2.InnerText = sKopfDaten[0] + EIKOSTKBUMETAObjNrCounter;
                    KOSTBUCHUNG1.InnerText = "Obj";
                    KOSTBUCHUNG = doc.CreateElement("KOSTBUCHUNG");
                    KOSTBUCHUNG.Attributes.Append(KOSTBUCHUNG1);
                    KOSTBUCHUNG.Attributes.Append(KOSTBUCHUNG2);
                    // The booking node is attached to the meta object straight away, and its child
                    // elements are appended later; the attach order does not change the output.
                    EIKOSTKBUMETA.AppendChild(KOSTBUCHUNG);

                    // HERKUNFT
                    if (row.Contains("Herkunft"))
                    {
                        KOSTBUCHUNG_HERKUNFT = doc.CreateElement("KOSTBUCHUNG_HERKUNFT");
                        KOSTBUCHUNG_HERKUNFT.InnerText = row["Herkunft"].Value;
                    }
                    else
                    {
                        KOSTBUCHUNG_HERKUNFT = doc.CreateElement("KOSTBUCHUNG_HERKUNFT");
                        // Takes the text before the first space of the combo box entry, for
                        // example "5 Beispiel" gives "5". An empty selection gives an empty
                        // string.
                        KOSTBUCHUNG_HERKUNFT.InnerText = sKopfDaten[6].Split(' ')[0];
                    }


                    // ABGKREIS
                    KOSTBUCHUNG_ABGKREIS = doc.CreateElement("KOSTBUCHUNG_ABGKREIS");
                    // The element is always appended; it stays empty when the column is missing or
                    // holds only whitespace.
                    if (row.Contains("ABGKreis") && !string.IsNullOrWhiteSpace(row["ABGKreis"].Value))
                        KOSTBUCHUNG_ABGKREIS.InnerText = row["ABGKreis"].Value;

                    // ABGKOSTENSTELLE
                    KOSTBUCHUNG_ABGKOSTENSTELLE = doc.CreateElement("KOSTBUCHUNG_ABGKOSTENSTELLE");
                    if (row.Contains("ABGKostenstelle") && !string.IsNullOrWhiteSpace(row["ABGKostenstelle"].Value))
                        KOSTBUCHUNG_ABGKOSTENSTELLE.InnerText = row["ABGKostenstelle"].Value;

                    // ABGKOSTENRAHMEN
                    KOSTBUCHUNG_ABGKOSTENRAHMEN = doc.CreateElement("KOSTBUCHUNG_ABGKOSTENRAHMEN");
                    // Filled from the dialog's Kostenartenrahmen box for every booking, not from
                    // the row, which is why the matching header in AddRecordGroups is NotVisible.
                    KOSTBUCHUNG_ABGKOSTENRAHMEN.InnerText = kstDialog.txtBoxKstArtRahNr.Text;


                    // ABGKOSTENART
                    KOSTBUCHUNG_ABGKOSTENART = doc.CreateElement("KOSTBUCHUNG_ABGKOSTENART");
                    if (row.Contains("ABGKostenart") && !string.IsNullOrWhiteSpace(row["ABGKostenart"].Value))  
                        KOSTBUCHUNG_ABGKOSTENART.InnerText = row["ABGKostenart"].Value;

                    // EMPFKREIS
                    KOSTBUCHUNG_EMPFKREIS = doc.CreateElement("KOSTBUCHUNG_EMPFKREIS");
                    // Receiver elements are created for every row but appended only when the row
                    // has the column (see the append block below). A present but blank cell is
                    // written as an empty element.
                    if (row.Contains("EmpfKreis"))                    
                        KOSTBUCHUNG_EMPFKREIS.InnerText = row["EmpfKreis"].Value;

                    // EMPFKOSTENSTELLE
                    KOSTBUCHUNG_EMPFKOSTENSTELLE = doc.CreateElement("KOSTBUCHUNG_EMPFKOSTENSTELLE");
                    if (row.Contains("EmpfKostenstelle"))
                        KOSTBUCHUNG_EMPFKOSTENSTELLE.InnerText = row["EmpfKostenstelle"].Value;

                    // EMPFKOSTENRAHMEN
                    KOSTBUCHUNG_EMPFKOSTENRAHMEN = doc.CreateElement("KOSTBUCHUNG_EMPFKOSTENRAHMEN");
                    if (row.Contains("EmpfKostenrahmen"))                    
                        KOSTBUCHUNG_EMPFKOSTENRAHMEN.InnerText = row["EmpfKostenrahmen"].Value;

                    // EMPFKOSTENART
                    KOSTBUCHUNG_EMPFKOSTENART = doc.CreateElement("KOSTBUCHUNG_EMPFKOSTENART");
                    if (row.Contains("EmpfKostenart"))                    
                        KOSTBUCHUNG_EMPFKOSTENART.InnerText = row["EmpfKostenart"].Value;

                    // BASISKZ

                    KOSTBUCHUNG_BASISKZ = doc.CreateElement("KOSTBUCHUNG_BASISKZ");
                    

                    // SHKZ - SOLLHABEN
                    KOSTBUCHUNG_SHKZ = doc.CreateElement("KOSTBUCHUNG_SHKZ");

                    // Betrag
                    KOSTBUCHUNG_BETRAG = doc.CreateElement("KOSTBUCHUNG_BETRAG");

                    // Euro
                    KOSTBUCHUNG_EUROBETRAG = doc.CreateElement("KOSTBUCHUNG_EUROBETRAG");

                    // Eurobetrag takes precedence over Betrag: if the row has Eurobetrag, Betrag
                    // is ignored completely, even when it is present as well.
                    if (row.Contains("Eurobetrag"))
                    {

                        KOSTBUCHUNG_EUROBETRAG.InnerText = row["Eurobetrag"].Value;
                        decimal sollhaben;
                        // decimal.TryParse uses the current culture. Under German settings
                        // "-12,50" gives -12.50, so SHKZ becomes "-1", and "0" or positive values
                        // give "0". Text that does not parse leaves SHKZ empty, but the element is
                        // still written.
                        if (decimal.TryParse(row["Eurobetrag"].Value, out sollhaben))
                        {
                            KOSTBUCHUNG_SHKZ.InnerText = ((sollhaben < 0) ? "-1" : "0");
                        }
                        // BASISKZ records which amount element is output: "1" for EUROBETRAG, "0"
                        // for BETRAG. If both amount columns are missing it stays empty, so
                        // neither amount element is appended.
                        KOSTBUCHUNG_BASISKZ.InnerText = "1";                      
                    }
                    else
                    {
                        KOSTBUCHUNG_BETRAG.InnerText = "0.0";
                        if (row.Contains("Betrag"))
                        {
                            KOSTBUCHUNG_BETRAG.InnerText = row["Betrag"].Value;
                            decimal sollhaben;
                            // Same sign rule as for Eurobetrag, applied to the raw Betrag text.
                            if (decimal.TryParse(row["Betrag"].Value, out sollhaben))
                            {
                                KOSTBUCHUNG_SHKZ.InnerText = ((sollhaben < 0) ? "-1" : "0");
                            }
                            KOSTBUCHUNG_BASISKZ.InnerText = "0";
                        }                        
                    }

                    // BELDAT
                    KOSTBUCHUNG_BELDAT = doc.CreateElement("KOSTBUCHUNG_BELDAT");
                    // The date is copied as raw text; no date parsing or reformatting is done
                    // here.
                    if (row.Contains("BelDat") && !string.IsNullOrWhiteSpace(row["BelDat"].Value))
                        KOSTBUCHUNG_BELDAT.InnerText = row["BelDat"].Value;

                    // BELNR
                    KOSTBUCHUNG_BELNR = doc.CreateElement("KOSTBUCHUNG_BELNR");
                    if (row.Contains("BelNr") && !string.IsNullOrWhiteSpace(row["BelNr"].Value))
                        KOSTBUCHUNG_BELNR.InnerText = row["BelNr"].Value;

                    // BELART
                    KOSTBUCHUNG_BELART = doc.CreateElement("KOSTBUCHUNG_BELART");
                    if (row.Contains("BelArt") && !string.IsNullOrWhiteSpace(row["BelArt"].Value))
                        KOSTBUCHUNG_BELART.InnerText = row["BelArt"].Value;


                    // BELTEXT
                    KOSTBUCHUNG_BELTEXT = doc.CreateElement("KOSTBUCHUNG_BELTEXT");
                    if (row.Contains("BelText") && !string.IsNullOrWhiteSpace(row["BelText"].Value))
                        KOSTBUCHUNG_BELTEXT.InnerText = row["BelText"].Value;


                    // MITARB

                    KOSTBUCHUNG_MITARBEITER = doc.CreateElement("KOSTBUCHUNG_MITARBEITER");
                    if (row.Contains("Mitarbeiter"))                    
                        KOSTBUCHUNG_MITARBEITER.InnerText = row["Mitarbeiter"].Value;

                    // UMBUCHUNG                   
                    if (row.Contains("Umbuchung"))
                    {
                        KOSTBUCHUNG_UMBUCHUNG = doc.CreateElement("KOSTBUCHUNG_UMBUCHUNG");
                        KOSTBUCHUNG_UMBUCHUNG.InnerText = row["Umbuchung"].Value;
                    }
                    else
                    {
                        KOSTBUCHUNG_UMBUCHUNG = doc.CreateElement("KOSTBUCHUNG_UMBUCHUNG");
                        KOSTBUCHUNG_UMBUCHUNG.InnerText = sKopfDaten[7].Split(' ')[0];
                    }


                    // BUCHUNGSKREISNUMMER
                    KOSTBUCHUNG_BUCHUNGSKREISNR = doc.CreateElement("KOSTBUCHUNG_BUCHUNGSKREISNR");
                    // Added only when the row has the column. The row-level value is independent
                    // of the meta-level flag, which looks at the first row only.
                    if (row.Contains("Buchungskreisnummer"))
                        KOSTBUCHUNG_BUCHUNGSKREISNR.InnerText = row["Buchungskreisnummer"].Value;

                    // LMENGE
                    KOSTBUCHUNG_LMENGE = doc.CreateElement("KOSTBUCHUNG_LMENGE");
                    if (row.Contains("LMenge"))
                        KOSTBUCHUNG_LMENGE.InnerText = row["LMenge"].Value;

                    // VPREIS
                    KOSTBUCHUNG_VPREIS = doc.CreateElement("KOSTBUCHUNG_VPREIS");
                    if (row.Contains("VPreis"))
                        KOSTBUCHUNG_VPREIS.InnerText = row["VPreis"].Value;

                    // dann innerhalb der KOSTBUCHUNG alle arbeiten..
                    KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_HERKUNFT);
                    KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_ABGKREIS);
                    KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_ABGKOSTENSTELLE);
                    KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_ABGKOSTENRAHMEN);
                    KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_ABGKOSTENART);
                    if (row.Contains("EmpfKreis"))
                    {
                        KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_EMPFKREIS);
                    }
                    if (row.Contains("EmpfKostenstelle"))
                    {
                        KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_EMPFKOSTENSTELLE);
                    }
                    if (row.Contains("EmpfKostenrahmen"))
                    {
                        KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_EMPFKOSTENRAHMEN);
                    }
                    if (row.Contains("EmpfKostenart"))
                    {
                        KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_EMPFKOSTENART);
                    }

                    // SHKZ is always appended, so it appears even when empty because no amount was
                    // present or the amount did not parse.
                    KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_SHKZ);        
                
                    // BETRAG is written only in the Betrag case and sits before the document
                    // fields; EUROBETRAG is written only in the Eurobetrag case and sits after
                    // them.
                    if(KOSTBUCHUNG_BASISKZ.InnerText.Equals("0"))
                    {
                        KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_BETRAG);                        
                    } 
                        
                    KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_BELDAT);
                    KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_BELNR);
                    // Belegart and Belegtext are appended only when their columns exist, while
                    // BelDat and BelNr are always appended, empty if necessary.
                    if (row.Contains("BelArt"))
                    {
                        KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_BELART);
                    }
                    if (row.Contains("BelText"))
                    {
                        KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_BELTEXT);
                    }             
                    
                    if(KOSTBUCHUNG_BASISKZ.InnerText.Equals("1"))
                    {
                        KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_EUROBETRAG);
                    }
                    // BASISKZ is appended in every case, after the amount element, and can be
                    // empty when the row had no amount column at all.
                    KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_BASISKZ);


                    if (row.Contains("Mitarbeiter")) 
                    {                        
                        KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_MITARBEITER);                       
                    }
                    KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_UMBUCHUNG);

                    if (row.Contains("Buchungskreisnummer"))
                    {
                        KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_BUCHUNGSKREISNR);
                    }
                    if (row.Contains("LMenge"))
                    {
                        KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_LMENGE);
                    }
                    if (row.Contains("VPreis"))
                    {
                        KOSTBUCHUNG.AppendChild(KOSTBUCHUNG_VPREIS);
                    }

                    // Increased only here, at the end of the loop body, so ObjectNr suffixes run
                    // 1, 2, 3 in row order with no gaps.
                    EIKOSTKBUMETAObjNrCounter++;
                }

                // Writes the complete document in one call at the end; an exception while building
                // a booking leaves no partial file from this method.
                doc.Save(FilePath);

            }
        }

        /// <summary>
        /// Declares the target columns in named groups. Each ExportRecordHeader gets a number, the
        /// name that rows and AutoBindColumns use as a key, a display caption, mostly a length, a
        /// format and a header type.
        /// </summary>
        protected override void AddRecordGroups(RecordGroupCollection collection)
        {
            // Header values; in WriteLines these are taken from the dialog, not from row columns.
            collection.Add(new RecordGroup("Eigenschaften", false,
                new ExportRecordHeader(00, "Mandant", "Mandantennummer", 9, HeaderFormat.Numeric, HeaderType.Default),
                new ExportRecordHeader(01, "Kalendermonat", "Kalendermonat", 2,  HeaderFormat.Numeric, HeaderType.Default),
                new ExportRecordHeader(02, "Kalenderjahr", "Kalenderjahr", 4, HeaderFormat.Numeric, HeaderType.Default), 
                new ExportRecordHeader(04, "Kostenartenrahmen", "Kostenartenrahmen-Nummer", 9,HeaderFormat.Numeric, HeaderType.Default),
                new ExportRecordHeader(05, "Rahmenherkunft", "Rahmenherkunft-Nummer", 3, HeaderFormat.Numeric, HeaderType.Default),
                new ExportRecordHeader(06, "Rahmenerweiterung", "Kostenartenrahmen-Erweiterung", 1, HeaderFormat.Numeric, HeaderType.Default))
                
                );
            
            // Both amount columns are optional here. WriteLines uses Eurobetrag if the row has it
            // and Betrag otherwise.
            collection.Add(new RecordGroup("Betrag", true, 1,
                new ExportRecordHeader(13, "Betrag", "Betrag", 10, HeaderFormat.Numeric, HeaderType.Optional),
                new ExportRecordHeader(18, "Eurobetrag", "Betrag in €", 10, HeaderFormat.Numeric, HeaderType.Optional)   
                ));

            // Extra columns. WriteLines appends each of them only when the row contains the
            // column, except Umbuchung, which falls back to the dialog's combo box.
            collection.Add(new RecordGroup("Zusatz", false,
                new ExportRecordHeader(21, "Umbuchung", "Einseitige/erste/zweite Buchung", 1, HeaderFormat.Numeric, HeaderType.Default),
                new ExportRecordHeader(22, "Buchungskreisnummer", "Buchungskreisnummer", 3, HeaderFormat.Numeric, HeaderType.Default),
                new ExportRecordHeader(23, "LMenge", "Leistungsmenge", 13, HeaderFormat.Numeric, HeaderType.Default),
                new ExportRecordHeader(24, "VPreis", "Leistungspreis", 12, HeaderFormat.Numeric, HeaderType.Default),
                new ExportRecordHeader(20, "Mitarbeiter", "Mitarbeiternummer", 5, HeaderFormat.Numeric, HeaderType.Default)
                ));
            
            // The group name "10it" is the key that AutoBindColumns uses for these lookups.
            // AbgKostenrahmen is NotVisible because WriteLines fills that field from the dialog.
            collection.Add(new RecordGroup("10it", true,
                new ExportRecordHeader(08, "ABGKreis", "Kostenkreisnummer", 5, HeaderFormat.Numeric, HeaderType.Required),
                new ExportRecordHeader(09, "ABGKostenstelle", "Kostenstelle", 16, HeaderFormat.Numeric, HeaderType.Required),
                new ExportRecordHeader(11, "ABGKostenart", "Kostenart", 9, HeaderFormat.Numeric, HeaderType.Optional),
                new ExportRecordHeader(10, "AbgKostenrahmen", "Kostenrahmen", 5, HeaderFormat.Numeric, 
                    HeaderType.NotVisible)
                ));


            // This header is given without a length argument. The row value overrides the dialog's
            // Herkunft choice.
            collection.Add(new RecordGroup("Herkunft", false,
                new ExportRecordHeader(07, "Herkunft", "Herkunft", HeaderFormat.Numeric, HeaderType.Default)));

            // BelDat and BelNr are required. In WriteLines they are always appended and filled
            // only when not blank.
            collection.Add(new RecordGroup("Beleg", true,
                new ExportRecordHeader(14, "BelDat", "Belegdatum", HeaderFormat.Date, HeaderType.Required),
                new ExportRecordHeader(15, "BelNr", "Belegnummer", 15, HeaderFormat.Numeric, HeaderType.Required),
                new ExportRecordHeader(16, "BelArt", "Belegart", 2, HeaderFormat.Numeric, HeaderType.Optional),
                new ExportRecordHeader(17, "BelText", "Belegtext", 250, HeaderFormat.AlphaNumeric, HeaderType.Optional)
                ));

            // Receiver columns with Default type. WriteLines appends each of them only when the
            // row has that column.
            collection.Add(new RecordGroup("Empfänger", false,
                new ExportRecordHeader(25, "EmpfKreis", "Empf. Kreis", 5, HeaderFormat.Numeric, HeaderType.Default),
                new ExportRecordHeader(26, "EmpfKostenstelle", "Empf. Kostenstelle", 16, HeaderFormat.Numeric, HeaderType.Default),
                new ExportRecordHeader(27, "EmpfKostenrahmen", "Empf. Kostenrahmen", 5, HeaderFormat.Numeric, HeaderType.Default),
                new ExportRecordHeader(28, "EmpfKostenart", "Empf. Kostenart", 9, HeaderFormat.Numeric, HeaderType.Default)
                ));    
        }

        // sehr aufwändig ;) anstatt im Converter die Kontext Tabelle voll Strings zu schreiben
        // werden hier direkt die Spalte referenzen verknüpft
        // man kann sich auch dazu entscheiden, die Tabelle nochmal zum zuordnen zu
        // akzeptieren
        public override void AutoBindColumns(ImportFile importer, ConvertContext context)
        {
            // Adds exactly one context entry per header of the import file, in header order,
            // including a placeholder entry for headers that match no rule.
            foreach (var h in importer.GetHeaderLine())
            {
                // Lower-casing makes every substring test below case-insensitive.
                var hl = h.ToLower();

                // The tests run top to bottom and the first match wins, so the order decides
                // ambiguous headers. "Belegdatum" fails every earlier test and lands on BelDat,
                // while "Eurobetrag" skips the Betrag test because it contains "eur" and is bound
                // to Eurobetrag.
                if (hl.Contains("man"))
                    context.Add(RecordGroups["Eigenschaften"]["Mandant"] as ExportRecordHeader);
                else if (hl.Contains("monat"))
                    context.Add(RecordGroups["Eigenschaften"]["Kalendermonat"] as ExportRecordHeader);
                else if (hl.Contains("jahr"))
                    context.Add(RecordGroups["Eigenschaften"]["Kalenderjahr"] as ExportRecordHeader);
                else if ((hl.Contains("kst") || hl.Contains("kosten")))
                    context.Add(RecordGroups["Eigenschaften"]["Kostenartenrahmen"] as ExportRecordHeader);
                else if (hl.Contains("rahmen") && hl.Contains("herkunft"))
                    context.Add(RecordGroups["Eigenschaften"]["Rahmenherkunft"] as ExportRecordHeader);
                else if (hl.Contains("rahmen") && hl.Contains("erw"))
                    context.Add(RecordGroups["Eigenschaften"]["Rahmenerweiterung"] as ExportRecordHeader);
                else if (hl.Contains("betrag") && !hl.Contains("€") && !hl.Contains("eur"))
                    context.Add(RecordGroups["Betrag"]["Betrag"] as ExportRecordHeader);
                else if (hl.Contains("betrag") && (hl.Contains("€") || hl.Contains("eur")))
                    context.Add(RecordGroups["Betrag"]["Eurobetrag"] as ExportRecordHeader);
                else if (hl.Contains("umbuchung"))
                    context.Add(RecordGroups["Zusatz"]["Umbuchung"] as ExportRecordHeader);
                else if (hl.Contains("buchung") && hl.Contains("kreis"))
                    context.Add(RecordGroups["Zusatz"]["Buchungskreisnummer"] as ExportRecordHeader);
                else if (hl.Contains("l") && hl.Contains("menge"))
                    context.Add(RecordGroups["Zusatz"]["LMenge"] as ExportRecordHeader);
                else if (hl.Contains("v") && hl.Contains("preis"))
                    context.Add(RecordGroups["Zusatz"]["VPreis"] as ExportRecordHeader);
                else if (hl.Contains("arbeiter"))
                    context.Add(RecordGroups["Zusatz"]["Mitarbeiter"] as ExportRecordHeader);
                else if (hl.Contains("kreis") && (!hl.Contains("emp")))
                    context.Add(RecordGroups["10it"]["ABGKreis"] as ExportRecordHeader);
                else if (hl.Contains("stelle") && (!hl.Contains("emp")))
                    context.Add(RecordGroups["10it"]["ABGKostenstelle"] as ExportRecordHeader);
                else if (hl.Contains("art") && (!hl.Contains("emp")))
                    context.Add(RecordGroups["10it"]["ABGKostenart"] as ExportRecordHeader);
                else if (hl.Contains("rahmen") && (!hl.Contains("emp")))
                    context.Add(RecordGroups["10it"]["AbgKostenrahmen"] as ExportRecordHeader);
                else if (hl.Contains("herkunft"))
                    context.Add(RecordGroups["Herkunft"]["Herkunft"] as ExportRecordHeader);
                else if ((hl.Contains("bel") && hl.Contains("nummer")) || hl.Contains("nr"))
                    context.Add(RecordGroups["Beleg"]["BelNr"] as ExportRecordHeader);
                else if (hl.Contains("datum"))
                    context.Add(RecordGroups["Beleg"]["BelDat"] as ExportRecordHeader);
                else if (hl.Contains("bel") && hl.Contains("art"))
                    context.Add(RecordGroups["Beleg"]["BelArt"] as ExportRecordHeader);
                else if (hl.Contains("text") || hl.Contains("beschreibung"))
                    context.Add(RecordGroups["Beleg"]["BelText"] as ExportRecordHeader);
                else if (hl.Contains("emp") && hl.Contains("kreis"))
                    context.Add(RecordGroups["Empfänger"]["EmpfKreis"] as ExportRecordHeader);
                else if (hl.Contains("emp") && hl.Contains("stelle"))
                    context.Add(RecordGroups["Empfänger"]["EmpfKostenstelle"] as ExportRecordHeader);
                else if (hl.Contains("emp") && hl.Contains("rahmen"))
                    context.Add(RecordGroups["Empfänger"]["EmpfKostenrahmen"] as ExportRecordHeader);
                else if (hl.Contains("emp") && hl.Contains("art"))
                    context.Add(RecordGroups["Empfänger"]["EmpfKostenart"] as ExportRecordHeader);
                else
                    context.Add(RecordGroups["<Keine Zuordnung>"]["empty"] as ExportRecordHeader);
            }
        }
    }
}
