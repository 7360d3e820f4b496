/*
 * Collects the validation results for an import model as independent boolean flags and turns them
 * into a yes/no answer and a list of user-facing German messages. Most flags are plain properties
 * set by callers. The group check goes through AddBasicGroupFehler, which stores one message per
 * group key and raises ExportPluginAnzahlPflichtHeader; ClearBasicGroupFehler undoes only that
 * part. IsValid and BuildFehlerListe read the same flags separately, so a new flag must be added
 * to both. A typical pass is: clear the group errors, set flags while checking, call IsValid, and
 * on false show the entries of BuildFehlerListe.
 */
using System;
using System.Collections.Generic;

namespace AkteImporter.Helpers
{
    public class FehlerMeldungen
    {
        /// <summary>
        /// Maps a group key to its finished message. Each key appears at most once. Only
        /// AddBasicGroupFehler fills it and only ClearBasicGroupFehler empties it. BuildFehlerListe
        /// reads it only while ExportPluginAnzahlPflichtHeader is true.
        /// </summary>
        private Dictionary<string, string> _basicGroupFehler;

        /// <summary>
        /// Every flag starts as false and the dictionary starts empty, so a new instance reports
        /// IsValid() == true and an empty message list.
        /// </summary>
        public FehlerMeldungen()
        {
            _basicGroupFehler = new Dictionary<string, string>();
        }

        /// <summary>
        /// Set to true by AddBasicGroupFehler and to false by ClearBasicGroupFehler. Because the
        /// setter is public, setting it to true directly makes IsValid false while BuildFehlerListe
        /// lists only what the dictionary holds, which may be nothing.
        /// </summary>
        public bool ExportPluginAnzahlPflichtHeader { get; set; }

        /// <summary>
        /// Reported to the user as a predefined bank account that was entered without a bank code.
        /// </summary>
        public bool UmsatzTxtVordefKtoBlzFehlt { get; set; }

        /// <summary>
        /// Reported as an IBAN entry that is wrong.
        /// </summary>
        public bool UmsatzTxtVordefKtoIbanFalsch { get; set; }

        /// <summary>
        /// Reported as an IBAN entry whose check digits are wrong.
        /// </summary>
        public bool UmsatzTxtVordefKtoIbanPruefZifferFalsch { get; set; }

        /// <summary>
        /// Reported as a bank code without a bank account. The wording is the same as for
        /// UmsatzTxtBlzKtoFehlt.
        /// </summary>
        public bool UmsatzTxtVordefBlzKtoFehlt { get; set; }

        /// <summary>
        /// Reported as bank code values that contain non-digits. The message requires exactly eight
        /// digits.
        /// </summary>
        public bool UmsatzTxtVordefBlzNurZiffer { get; set; }

        /// <summary>
        /// Reported as a bank code with the wrong number of digits. The message requires exactly
        /// eight.
        /// </summary>
        public bool UmsatzTxtVordefBlzLaenge { get; set; }

        /// <summary>
        /// Reported as an assigned bank account column with no bank code column.
        /// </summary>
        public bool UmsatzTxtKtoBlzFehlt { get; set; }

        /// <summary>
        /// Reported as an assigned bank code column with no bank account column.
        /// </summary>
        public bool UmsatzTxtBlzKtoFehlt { get; set; }

        /// <summary>
        /// Reported as data that does not form a valid IBAN.
        /// </summary>
        public bool UmsatzTxtIbanCheckFail { get; set; }

        /// <summary>
        /// Reported as an IBAN whose checksum is not correct.
        /// </summary>
        public bool UmsatzTxtIbanChecksumFail { get; set; }

        /// <summary>
        /// Reported as an account entry longer than 10 digits.
        /// </summary>
        public bool UmsatzTxtVordefiniertesKtoLength { get; set; }

        /// <summary>
        /// Reported as an account entry that is not made up of at most 10 digits only.
        /// </summary>
        public bool UmsatzTxtVordefiniertesKtoZeichen { get; set; }

        /// <summary>
        /// Reported as an amount mapped only to the 'Belastung' column. The message tells the user
        /// to map a single column to 'Betrag' or to add 'Gutschrift'.
        /// </summary>
        public bool UmsatzTxtBelastungGutschriftFehlt { get; set; }

        /// <summary>
        /// Mirror case of UmsatzTxtBelastungGutschriftFehlt: only 'Gutschrift' is mapped, and the
        /// message asks for 'Betrag' or 'Belastung'.
        /// </summary>
        public bool UmsatzTxtGutschriftBelastungFehlt { get; set; }
        /// <summary>
        /// Reported as a predefined account longer than the 9-digit account length. The three flags
        /// that follow use the same wording for the contra, debit and credit accounts.
        /// </summary>
        public bool BuchungMtaVordefKontoFalsch { get; set; }

        public bool BuchungMtaVordefGegenKontoFalsch { get; set; }

        public bool BuchungMtaVordefSollKontoFalsch { get; set; }

        public bool BuchungMtaVordefHabenKontoFalsch { get; set; }

        /// <summary>
        /// Reported as an amount mapped only to 'Einnahmen' with no 'Ausgaben'.
        /// </summary>
        public bool BuchungMtaEinnahmenAusgabenFehlt { get; set; }

        /// <summary>
        /// Reported as an amount mapped only to 'Ausgaben' with no 'Einnahmen'.
        /// </summary>
        public bool BuchungMtaAusgabenEinnahmenFehlt { get; set; }

        /// <summary>
        /// Same as BuchungMtaEinnahmenAusgabenFehlt, but for the cent-valued columns.
        /// </summary>
        public bool BuchungMtaEinnahmenCentAusgabenCentFehlt { get; set; }

        /// <summary>
        /// Same as BuchungMtaAusgabenEinnahmenFehlt, but for the cent-valued columns.
        /// </summary>
        public bool BuchungMtaAusgabenCentEinnahmenCentFehlt { get; set; }

        /// <summary>
        /// Reported as euro and cent income/expense fields being mapped together.
        /// </summary>
        public bool BuchungMtaEinnahmenAusgabenCentMix { get; set; }

        /// <summary>
        /// Reported as two amount columns being mapped together with a debit/credit indicator
        /// field.
        /// </summary>
        public bool BuchungMtaAusgabenEinnahmenShKennz { get; set; }

        /// <summary>
        /// Reported as two-column income/expense fields being mixed with a single-column amount
        /// field.
        /// </summary>
        public bool BuchungMtaEinnahmenAusgabenBetragMix { get; set; }

        /// <summary>
        /// Reported as tax-key mappings derived from the data that are not complete.
        /// </summary>
        public bool UserDefininedDefinitionZuweisungFehlt { get; set; }

        /// <summary>
        /// Reported as tax-key mappings that contain a mapping of zero.
        /// </summary>
        public bool UserDefininedDefinitionZuweisungVonNull { get; set; }

        /// <summary>
        /// Reported as an OSS parameter that does not match the selected tax key or tax-key
        /// mapping. The message states that conversion cannot run.
        /// </summary>
        public bool OssStSchlKombinationUngueltig { get; set; }

        /// <summary>
        /// Reported as OSS parameters assigned without any matching tax key or tax-key mapping.
        /// </summary>
        public bool OssStSchlFehlt { get; set; }

        /// <summary>
        /// Reported as an OSS tax rate assigned without a country code.
        /// </summary>
        public bool OssStSchlOhneLaenderKZ { get; set; }

        /// <summary>
        /// Resets only the group-related state; every other flag keeps its value. Call it before
        /// re-running the group check, because AddBasicGroupFehler rejects a key that is already
        /// stored.
        /// </summary>
        public void ClearBasicGroupFehler()
        {
            this.ExportPluginAnzahlPflichtHeader = false;
            _basicGroupFehler.Clear();
        }

        public void AddBasicGroupFehler(string groupKey, string groupName)
        {
            // With a null or empty key nothing is recorded and the flag stays unchanged, so such a
            // call has no effect on IsValid.
            if (string.IsNullOrEmpty(groupKey))
            {
                return;
            }
            // For example, ("G1", "Bank") produces "Für die Gruppe Bank der verfügbaren Felder …"
            // stored under "G1".
            string errMsg = "Für die Gruppe " + groupName + " der verfügbaren Felder wurden nicht alle benötigten Spalten zugewiesen.";
            // A missing group name falls back to a generic sentence. The key is still required.
            if (string.IsNullOrEmpty(groupName))
            {
                errMsg = "Für eine Gruppe der verfügbaren Felder wurden nicht alle benötigten Spalten zugewiesen.";
            }

            // Dictionary.Add throws ArgumentException for a key that is already present. Because
            // the throw happens before the next line, a duplicate call leaves the flag as it was.
            _basicGroupFehler.Add(groupKey, errMsg);
            this.ExportPluginAnzahlPflichtHeader = true;
        }

        /// <summary>
        /// Returns false at the first flag that is true, so the order of the checks does not change
        /// the result. It looks only at the flags; the dictionary contents play no part.
        /// </summary>
        public bool IsValid()
        {
            if (this.ExportPluginAnzahlPflichtHeader)
            {
                return false;
            }
            if (this.UmsatzTxtVordefKtoBlzFehlt)
            {
                return false;
            }
            if (this.UmsatzTxtVordefKtoIbanFalsch)
            {
                return false;
            }
            if (this.UmsatzTxtVordefKtoIbanPruefZifferFalsch)
            {
                return false;
            }
            if (this.UmsatzTxtVordefBlzKtoFehlt)
            {
                return false;

            }
            if (this.UmsatzTxtVordefBlzNurZiffer)
            {
                return false;

            }
            if (this.UmsatzTxtVordefBlzLaenge)
            {
                return false;
            }
            if (this.UmsatzTxtKtoBlzFehlt)
            {
                return false;
            }
            if (this.UmsatzTxtBlzKtoFehlt)
            {
                return false;
            }
            if (this.UmsatzTxtIbanCheckFail)
            {
                return false;
            }
            if (this.UmsatzTxtIbanChecksumFail)
            {
                return false;
            }
            if (this.UmsatzTxtVordefiniertesKtoLength)
            {
                return false;
            }
            if (this.UmsatzTxtVordefiniertesKtoZeichen)
            {
                return false;
            }
            if (this.UmsatzTxtBelastungGutschriftFehlt)
            {
                return false;
            }
            if (this.UmsatzTxtGutschriftBelastungFehlt)
            {
                return false;
            }
            if (this.BuchungMtaVordefKontoFalsch)
            {
                return false;
            }

            if (this.BuchungMtaVordefGegenKontoFalsch)
            {
                return false;
            }

            if (this.BuchungMtaVordefSollKontoFalsch)
            {
                return false;
            }

            if (this.BuchungMtaVordefHabenKontoFalsch)
            {
                return false;
            }
            if (this.BuchungMtaEinnahmenAusgabenBetragMix)
            {
                return false;
            }
            if (this.BuchungMtaEinnahmenAusgabenFehlt)
            {
                return false;
            }
            if (this.BuchungMtaAusgabenEinnahmenFehlt)
            {
                return false;
            }
            if (this.BuchungMtaEinnahmenCentAusgabenCentFehlt)
            {
                return false;
            }
            if (this.BuchungMtaAusgabenCentEinnahmenCentFehlt)
            {
                return false;
            }
            if (this.BuchungMtaEinnahmenAusgabenCentMix)
            {
                return false;
            }
            if (this.BuchungMtaAusgabenEinnahmenShKennz)
            {
                return false;
            }

            if (this.UserDefininedDefinitionZuweisungFehlt)
            {
                return false;
            }
            if (this.UserDefininedDefinitionZuweisungVonNull)
            {
                return false;
            }
            if (this.OssStSchlKombinationUngueltig)
            {
                return false;
            }
            if (this.OssStSchlFehlt)
            {
                return false;
            }
            if (this.OssStSchlOhneLaenderKZ)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a new list with one entry per flag that is true; the group flag adds one entry
        /// per stored group. When IsValid is true the list is empty. The reverse does not hold when
        /// the group flag was set without any stored messages. An entry can span several lines
        /// through Environment.NewLine.
        /// </summary>
        public List<string> BuildFehlerListe()
        {
            List<string> result = new List<string>();
            // Reused by every branch. Each branch overwrites it completely before adding it, so no
            // text carries over between messages.
            string tempString = string.Empty;

            // Group messages come first. Entries still in the dictionary while the flag is false
            // are not listed.
            if (this.ExportPluginAnzahlPflichtHeader)
            {
                foreach (KeyValuePair<string, string> item in _basicGroupFehler)
                {
                    result.Add(item.Value);
                }
            }

            // The order of the list is fixed by the order of these blocks, not by IsValid. The
            // column-assignment messages for account and bank code come before the
            // predefined-account ones.
            if (this.UmsatzTxtKtoBlzFehlt)
            {
                tempString = "Sie haben ein Bankkonto aber keine Bankleitzahl zugewiesen." + Environment.NewLine +
                             "Bitte ergänzen sie ihre Eingabe.";
                result.Add(tempString);
            }
            if (this.UmsatzTxtBlzKtoFehlt)
            {
                tempString = "Sie haben eine Bankleitzahl aber kein Bankkonto zugewiesen." + Environment.NewLine +
                             "Bitte ergänzen sie ihre Eingabe.";
                result.Add(tempString);
            }
            if (this.UmsatzTxtVordefKtoBlzFehlt)
            {
                tempString = "Sie haben ein vordefiniertes Bankkonto aber keine Bankleitzahl angegeben." + Environment.NewLine +
                             "Bitte ergänzen sie ihre Eingabe.";
                result.Add(tempString);
            }
            if (this.UmsatzTxtVordefKtoIbanFalsch)
            {
                tempString = "Die eingetragene IBAN stimmt nicht." + Environment.NewLine +
                "Bitte korrigieren sie ihre Eingabe.";
                result.Add(tempString);
            }
            if (this.UmsatzTxtVordefKtoIbanPruefZifferFalsch)
            {
                tempString = "Die Prüfziffer der eingetragenen IBAN stimmt nicht." + Environment.NewLine +
                "Bitte prüfen sie ihre Eingabe.";
                result.Add(tempString);
            }
            if (this.UmsatzTxtVordefBlzKtoFehlt)
            {
                tempString = "Sie haben eine Bankleitzahl aber kein Bankkonto zugewiesen." + Environment.NewLine +
                             "Bitte ergänzen sie ihre Eingabe.";
                result.Add(tempString);
            }
            if (this.UmsatzTxtVordefBlzNurZiffer)
            {
                tempString = "Die angegebenen Werte enthalten nicht nur Ziffern. Die Bankleitzahl muss genau acht Ziffern enthalten." + Environment.NewLine +
                             "Bitte prüfen sie ihre Eingabe.";
                result.Add(tempString);
            }
            if (this.UmsatzTxtVordefBlzLaenge)
            {
                tempString = "Die Anzahl der Ziffern stimmt nicht. Die Bankleitzahl muss genau acht Ziffern enthalten." + Environment.NewLine +
                             "Bitte prüfen sie ihre Eingabe.";
                result.Add(tempString);
            }

            // These IBAN and account-length messages are single-line; the earlier ones append a
            // second line asking the user to fix the input.
            if (this.UmsatzTxtIbanCheckFail)
            {
                tempString = "Ihre Angaben entsprechen keiner gültigen IBAN. Bitte überprüfen sie die Eingabe.";
                result.Add(tempString);
            }

            if (this.UmsatzTxtIbanChecksumFail)
            {
                tempString = "Die Checksumme der IBAN ist nicht korrekt. Bitte überprüfen sie ihre Eingabe.";
                result.Add(tempString);
            }

            if (this.UmsatzTxtVordefiniertesKtoLength)
            {
                tempString = "Das angegebene Konto enthält mehr als 10 Stellen. Bitte überprüfen sie ihre Eingabe.";
                result.Add(tempString);
            }

            if (this.UmsatzTxtVordefiniertesKtoZeichen)
            {
                tempString = "Die Kontoangabe darf nur aus max. 10 Ziffern bestehen. Bitte überprüfen sie ihre Eingabe.";
                result.Add(tempString);
            }

            // Three-line guidance: the single mapped column should be 'Betrag', or the missing
            // counterpart column should be added to the import model.
            if (this.UmsatzTxtBelastungGutschriftFehlt)
            {
                tempString = "Sie haben für den Betrag nur die Spalte 'Belastung' zugeordnet." + Environment.NewLine +
                  "Wenn die Daten nur eine Spalte für den Betrag enthalten, ordnen sie dieser Datenspalte bitte das Feld 'Betrag' zu." + Environment.NewLine +
                  "Ansonsten ergänzen sie das Importmodell um das Feld 'Gutschrift'";
                result.Add(tempString);
            }

            if (this.UmsatzTxtGutschriftBelastungFehlt)
            {
                tempString = "Sie haben für den Betrag nur die Spalte 'Gutschrift' zugeordnet." + Environment.NewLine +
                  "Wenn die Daten nur eine Spalte für den Betrag enthalten, ordnen sie dieser Datenspalte bitte das Feld 'Betrag' zu." + Environment.NewLine +
                  "Ansonsten ergänzen sie das Importmodell um das Feld 'Belastung'";
                result.Add(tempString);
            }

            // The limits in these texts are fixed in the wording: 9 digits for booking accounts
            // here and 10 for the bank-statement account above. If a limit changes, the text must
            // change with it.
            if (this.BuchungMtaVordefKontoFalsch)
            {
                tempString = "Der eingetragene Wert des Kontos ist länger als die max. zulässige Kontenlänge von 9 Stellen." + Environment.NewLine +
                             "Bitte korrigieren sie ihre Eingabe.";
                result.Add(tempString);
            }
            if (this.BuchungMtaVordefGegenKontoFalsch)
            {
                tempString = "Der eingetragene Wert des Gegenkontos ist länger als die max. zulässige Kontenlänge von 9 Stellen." + Environment.NewLine +
                             "Bitte korrigieren sie ihre Eingabe.";
                result.Add(tempString);
            }

            if (this.BuchungMtaVordefSollKontoFalsch)
            {
                tempString = "Der eingetragene Wert des Soll-Kontos ist länger als die max. zulässige Kontenlänge von 9 Stellen." + Environment.NewLine +
                             "Bitte korrigieren sie ihre Eingabe.";
                result.Add(tempString);
            }

            if (this.BuchungMtaVordefHabenKontoFalsch)
            {
                tempString = "Der eingetragene Wert des Haben-Kontos ist länger als die max. zulässige Kontenlänge von 9 Stellen." + Environment.NewLine +
                             "Bitte korrigieren sie ihre Eingabe.";
                result.Add(tempString);
            }

            // The mix of one and two amount columns is listed before the single-sided
            // Einnahmen/Ausgaben messages, in the same order as in IsValid.
            if (this.BuchungMtaEinnahmenAusgabenBetragMix)
            {
                tempString = "Sie haben ein Feld für Einnahmen/Ausgaben (zwei Betragsspalten) und ein Betrags-Feld (eine Betragsspalte) zugeordnet." + Environment.NewLine +
                  "Sie können in einem Importmodell nur Felder für die gleiche Anzahl Betrgsspalten auswählen." + Environment.NewLine +
                  "Bitte ändern sie ihre Auswahl";
                result.Add(tempString);
            }

            if (this.BuchungMtaEinnahmenAusgabenFehlt)
            {
                tempString = "Sie haben für den Betrag nur die Spalte 'Einnahmen' zugeordnet." + Environment.NewLine +
                  "Wenn die Daten nur eine Spalte für den Betrag enthalten, ordnen sie dieser Datenspalte bitte das Feld 'Betrag' zu." + Environment.NewLine +
                  "Ansonsten ergänzen sie das Importmodell um das Feld 'Ausgaben'";
                result.Add(tempString);
            }

            if (this.BuchungMtaAusgabenEinnahmenFehlt)
            {
                tempString = "Sie haben für den Betrag nur die Spalte 'Ausgaben' zugeordnet." + Environment.NewLine +
                  "Wenn die Daten nur eine Spalte für den Betrag enthalten, ordnen sie dieser Datenspalte bitte das Feld 'Betrag' zu." + Environment.NewLine +
                  "Ansonsten ergänzen sie das Importmodell um das Feld 'Einnahmen'";
                result.Add(tempString);
            }

            if (this.BuchungMtaEinnahmenCentAusgabenCentFehlt)
            {
                tempString = "Sie haben für den Betrag nur die Spalte 'Einnahmen in Cent' zugeordnet." + Environment.NewLine +
                  "Wenn die Daten nur eine Spalte für den Betrag enthalten, ordnen sie dieser Datenspalte bitte das Feld 'Betrag in Cent' zu." + Environment.NewLine +
                  "Ansonsten ergänzen sie das Importmodell um das Feld 'Ausgaben in Cent'";
                result.Add(tempString);
            }

            if (this.BuchungMtaAusgabenCentEinnahmenCentFehlt)
            {
                tempString = "Sie haben für den Betrag nur die Spalte 'Ausgaben in Cent' zugeordnet." + Environment.NewLine +
                  "Wenn die Daten nur eine Spalte für den Betrag enthalten, ordnen sie dieser Datenspalte bitte das Feld 'Betrag in Cent' zu." + Environment.NewLine +
                  "Ansonsten ergänzen sie das Importmodell um das Feld 'Einnahmen in Cent'";
                result.Add(tempString);
            }

            if (this.BuchungMtaEinnahmenAusgabenCentMix)
            {
                tempString = "Sie haben ein Feld für Einnahmen/Ausgaben in Euro und ein Feld für Einnahmen/Ausgaben in Cent zugeordnet." + Environment.NewLine +
                  "Sie können nur Felder der gleichen Währungsform auswählen." + Environment.NewLine +
                  "Bitte ändern sie ihre Auswahl";
                result.Add(tempString);

            }

            if (this.BuchungMtaAusgabenEinnahmenShKennz)
            {
                tempString = "Sie haben ein Felder für Einnahmen/Ausgaben (zwei Betragsspalten) ein Feld für das Soll/Haben-Kennzeichen zugeordnet." + Environment.NewLine +
                   "Für den Import aus zwei Betragsspalten ist kein Soll/Haben-Kennzeichen nötig." + Environment.NewLine +
                   "Bitte ändern sie ihre Auswahl";
                result.Add(tempString);
            }

            // Both tax-key mapping messages ask the user to complete or correct the values derived
            // from the data.
            if (this.UserDefininedDefinitionZuweisungFehlt)
            {
                tempString = "Die Zuordnungen für Steuerschlüssel, die aus den Daten ermittlet wurden, sind nicht vollständig." + Environment.NewLine +
                             "Bitte ergänzen sie die fehlenden Werte.";
                result.Add(tempString);
            }
            if (this.UserDefininedDefinitionZuweisungVonNull)
            {
                tempString = "In den Zuordnungen für Steuerschlüssel, die aus den Daten ermittlet wurden, ist eine Zuweisung von Null (0) enthalten." + Environment.NewLine +
                             "Bitte ergänzen sie diese Werte mit gültigen Steuerschlüsseln.";
                result.Add(tempString);
            }

            // All three OSS messages end by saying that the conversion cannot be carried out.
            if (this.OssStSchlKombinationUngueltig)
            {
                tempString = "Ein zugewiesener OSS-Parameter passt nicht zu dem ausgewählten Steuerschlüssel/der ausgewählten Steuerschlüsselzuordnung (am Gegenkonto orientiert / am Konto orientiert / Skonto / Datev)." + Environment.NewLine +
                             "Bitte überprüfen sie die zugewiesenen Felder. Die Konvertierung kann nicht durchgeführt werden.";
                result.Add(tempString);
            }
            if (this.OssStSchlFehlt)
            {
                tempString = "Es wurden OSS-Parameter und kein entsprechender Steuerschlüssel/keine entsprechende Steuerschlüsselzuordnung (am Gegenkonto orientiert / am Konto orientiert / Skonto / Datev) zugewiesen. " +
                             "OSS-Parameter können nur mit entsprechendem Steuerschlüssel/entsprechender Steuerschlüsselzuordnung importiert werden." + Environment.NewLine +
                             "Bitte überprüfen sie die zugewiesenen Felder. Die Konvertierung kann nicht durchgeführt werden.";
                result.Add(tempString);
            }
            if (this.OssStSchlOhneLaenderKZ)
            {
                tempString = "Es wurde ein OSS-Steuersatz ohne ein entsprechendes Länderkennzeichen zugewiesen." + Environment.NewLine +
                             "Bitte überprüfen sie die zugewiesenen Felder. Die Konvertierung kann nicht durchgeführt werden.";
                result.Add(tempString);
            }
            // Each call returns a new list, so the caller may change it without affecting this
            // object.
            return result;
        }
    }
}
