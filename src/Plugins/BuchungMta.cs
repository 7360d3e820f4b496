/*
 * Exports converted data rows as bookings into an MTA file through an export plugin.
 * AddRecordGroups declares the mappable headers in groups, marking each required, default or
 * optional. Validate checks the amount-field mix and the predefined account values, recording
 * every result as flags on one shared FehlerMeldungen instance, which IsValid reads. WriteLines
 * refuses to run while that instance lists errors. Otherwise it derives amount, Soll/Haben side,
 * accounts, tax keys, OSS, open-item and cost data per row, groups the bookings by month under one
 * mandant and writes the file once after the loop. Rows lacking an account pair or an OSS country
 * raise a Yes/No dialog that skips the row or stops the run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using AkteImporter.Data.Types;
using AkteImporter.Helpers;
using AkteImporter.IO.Export;
using AkteImporter.IO.MtaDocument;
using AkteImporter.Plugins.Base;
using AkteImporter.Plugins.Base.Enums;
using AkteImporter.Plugins.Exceptions.Base;

namespace AkteImporter.Plugins
{
  /// <summary>
  /// Die Datenaustauschklasse für Buchungen im MTA-Austauschformat.
  /// </summary>
  [PluginInfo("Buchung", "Buchungen",
    PluginTitlePlural = "Buchungen",
    PluginVersion = 1.0,
    PluginExtension = "mta",
    ImportType = ImportType.Buchungen,
    PluginFilter = "[jalviren] - / cs:Plus Austauschformat (*.mta) | *.mta;"
  )]
  public sealed class BuchungMta : ExportPluginBase
  {
    /// <summary>
    /// Holt den Standarddateinamen in der UI der Plugins, welcher im <see cref="OpenFileDialog.FileName"/> oder <see cref="SaveFileDialog.FileName"/>
    /// steht.
    /// </summary>
    public override string DefaultFileName
    {
      get { return "Buchung_000.mta"; }
    }

    /// <summary>
    /// Single error-state object shared by every validation method in this class. Validate replaces
    /// it with the instance returned by base.Validate. All later checks then set flags on, and
    /// return, that same instance, so IsValid and WriteLines see the combined result.
    /// </summary>
    private FehlerMeldungen _fehlerMeldungen;

    public override bool IsValid
    {
      get
      {
        // Reflects whatever flags the latest Validate or IsValidExportRecordHeader call left on
        // the shared object. Before any validation it reads the empty instance created in the
        // constructor.
        return _fehlerMeldungen.IsValid();
      }
    }

    /// <summary>
    /// Überprüft ob der RecordHeader gültig ist
    /// </summary>
    /// <param name="header">The header.</param>
    /// <returns></returns>
    public override FehlerMeldungen IsValidExportRecordHeader(ExportRecordHeader header)
    {
      // Only a header whose current data source includes Vordefiniert is examined; a null or
      // non-predefined header leaves both the header and the flags untouched. Each path returns
      // the shared FehlerMeldungen, so callers receive the cumulative state rather than a
      // per-header result. For the four account keys, header.IsValid mirrors the CheckKonto flag
      // of that key after checking the header's predefined value.
      if (header == null)
      {
        return _fehlerMeldungen;
      }

      if (!header.HeaderDatenHerkunft.HasFlag(HeaderDatenHerkunft.Vordefiniert))
      {
        return _fehlerMeldungen;
      }

      // The header name doubles as the key that selects which account flag CheckKonto resets and
      // sets.
      var ktoKey = header.Name;
      var konto = header.VordefinierterWert;

      // Set before the switch, so a predefined header whose name is not one of the four account
      // keys simply ends up valid.
      header.IsValid = true;
      switch (ktoKey)
      {
        case "Kto":
          // CheckKonto first clears and then possibly sets the flag for this key, so the flag read
          // on the next line describes only this header's current value.
          CheckKonto(konto, ktoKey);
          if (_fehlerMeldungen.BuchungMtaVordefKontoFalsch)
          {
            header.IsValid = false;
          }

          break;

        case "GKto":
          // The Gegenkonto, Sollkonto and Habenkonto cases repeat the Kto pattern, each reading
          // its own flag from FehlerMeldungen.
          CheckKonto(konto, ktoKey);
          header.IsValid = true;
          if (_fehlerMeldungen.BuchungMtaVordefGegenKontoFalsch)
          {
            header.IsValid = false;
          }

          break;

        case "SKto":
          CheckKonto(konto, ktoKey);
          header.IsValid = true;
          if (_fehlerMeldungen.BuchungMtaVordefSollKontoFalsch)
          {
            header.IsValid = false;
          }

          break;

        case "HKto":
          CheckKonto(konto, ktoKey);
          header.IsValid = true;
          if (_fehlerMeldungen.BuchungMtaVordefHabenKontoFalsch)
          {
            header.IsValid = false;
          }
          break;
      }

      // The same shared instance is returned on every path, including after the switch matched
      // nothing.
      return _fehlerMeldungen;
    }

    public BuchungMta()
    {
      // Created here so that IsValid and IsValidExportRecordHeader have an object to read before
      // the first Validate call replaces it.
      _fehlerMeldungen = new FehlerMeldungen();
    }

    private void CheckKonto(string konto, string ktoKey)
    {
      // Resets the error flag belonging to ktoKey and sets it again only when the value fails the
      // format rule below; an unknown key touches no flag at all. Example: '1200' contains a digit
      // and has 4 characters, so it stays valid. 'Kasse' has no digit and '12345678901' has 11
      // characters, so both set the flag.
      switch (ktoKey)
      {
        case "Kto":
          _fehlerMeldungen.BuchungMtaVordefKontoFalsch = false;
          break;

        case "GKto":
          _fehlerMeldungen.BuchungMtaVordefGegenKontoFalsch = false;
          break;

        case "HKto":
          _fehlerMeldungen.BuchungMtaVordefHabenKontoFalsch = false;
          break;

        case "SKto":
          _fehlerMeldungen.BuchungMtaVordefSollKontoFalsch = false;
          break;
      }

      // An empty or null predefined value counts as valid; the flag stays cleared from the reset
      // above.
      if (string.IsNullOrEmpty(konto))
      {
        return;
      }

      var regex = new Regex(@"[\d]");
      // Passes when the value contains at least one digit anywhere and is at most 9 characters
      // long; everything else falls through to the switch that sets the flag.
      if (regex.Match(konto).Success && konto.Length < 10)
      {
        return;
      }

      // Same key-to-flag mapping as the reset switch at the top of the method; a new account key
      // has to be added to both switches and to IsValidExportRecordHeader.
      switch (ktoKey)
      {
        case "Kto":
          _fehlerMeldungen.BuchungMtaVordefKontoFalsch = true;
          break;

        case "GKto":
          _fehlerMeldungen.BuchungMtaVordefGegenKontoFalsch = true;
          break;

        case "HKto":
          _fehlerMeldungen.BuchungMtaVordefHabenKontoFalsch = true;
          break;

        case "SKto":
          _fehlerMeldungen.BuchungMtaVordefSollKontoFalsch = true;
          break;
      }
    }

    /// <summary>
    /// Indicates whether the plugin is valid or has incomplete data.
    /// </summary>
    /// <returns></returns>
    public override FehlerMeldungen Validate()
    {
      // The steps run in a fixed order: base checks, then the amount-field rules, then each
      // header's predefined account value. Every step writes into and returns the same
      // FehlerMeldungen object, so the flags of earlier steps are kept. Only the flags a step
      // resets itself are cleared.
      _fehlerMeldungen = base.Validate();

      //Einnahmen-Ausgaben
      _fehlerMeldungen = CheckHeaderEinnahmenAusgabenValidate();

      //Vordefinierte
      if (ExportHeaders == null)
      {
        // Without headers no per-header check runs; the amount-field flags were already reset and
        // left false by the call above.
        return _fehlerMeldungen;
      }

      foreach (var exportHeader in ExportHeaders)
      {
        // Reassigning is harmless because IsValidExportRecordHeader returns the shared object;
        // each account header updates only its own flag, so the loop order does not matter.
        _fehlerMeldungen = IsValidExportRecordHeader(exportHeader);
      }

      return _fehlerMeldungen;
    }

    /// <summary>
    /// Adds record groups.
    /// </summary>
    protected override void AddRecordGroups(RecordGroupCollection collection)
    {
      //Umsätze-Gruppe
      collection.Add(new RecordGroup("Umsatz", true, new IExportRecordHeader[] {
        new ExportRecordHeader(
          0,
          "Betrag",
          "Betrag",
          maxTextLen: 10,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Required),
        new ExportRecordHeader(
          41,
          "Einnahmen",
          "Einnahmen",
          maxTextLen: 10,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Required),
        new ExportRecordHeader(
          42,
          "Ausgaben",
          "Ausgaben",
          maxTextLen: 10,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Required),
        new ExportRecordHeader(
          1,
          "BetragCents",
          "Betrag in Cents",
          maxTextLen: 12,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Required),
        new ExportRecordHeader(
          43,
          "EinnahmenCents",
          "Einnahmen in Cents",
          maxTextLen: 12,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Required),
        new ExportRecordHeader(
          44,
          "AusgabenCents",
          "Ausgaben in Cents",
          maxTextLen: 12,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Required),
        new ExportRecordHeader(
          2,
          "BetragSHKz",
          "Betrag (mit Soll/Haben-Kennzeichen)",
          maxTextLen: 11,
          headerFormat: HeaderFormat.NumericAlphaNumeric,
          headerType: HeaderType.Required,
          dataBasedDefinitions: new[] {
            new ExportRecordHeaderDefinition("Kennzeichen für Haben", "H", true),
            new ExportRecordHeaderDefinition("Kennzeichen für Soll", "S", true)}),
        new ExportRecordHeader(
          3,
          "BetragSHKzCents",
          "Betrag in Cents (mit Soll/Haben-Kennzeichen)",
          maxTextLen: 13,
          headerFormat: HeaderFormat.NumericAlphaNumeric,
          headerType: HeaderType.Required,
          dataBasedDefinitions: new[] {
            new ExportRecordHeaderDefinition("Kennzeichen für Haben", "H", true),
            new ExportRecordHeaderDefinition("Kennzeichen für Soll", "S", true)}),
        new ExportRecordHeader(
          4,
          "SHKz",
          "Soll/Haben-Kennzeichen",
          maxTextLen: 1,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default,
          dataBasedDefinitions: new[] {
            new ExportRecordHeaderDefinition("Kennzeichen für Haben", "H"),
            new ExportRecordHeaderDefinition("Kennzeichen für Soll", "S")})
      }));

      //Berichtigungsschlüssel-Gruppe
      collection.Add(new RecordGroup("Berichtigungsschlüssel", active:false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          5,
          "buSchluessel",
          "Berichtigungsschlüssel",
          maxTextLen: 8,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Optional,
          dataBasedDefinitions: new[] {
            new ExportRecordHeaderDefinition("Kennzeichen für kein Storno", "0"),
            new ExportRecordHeaderDefinition("Kennzeichen für Stornobuchung", "2"),
            new ExportRecordHeaderDefinition("Kennzeichen für Aufhebung Steuerautomatik", "4"),
            new ExportRecordHeaderDefinition("Kennzeichen für Storno mit Aufhebung Steuerautomatik", "8")})
      }));

      //Steuerschlüssel-Gruppe
      collection.Add(new RecordGroup("Steuerschlüssel", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          7,
          "10itStSchlGKto",
          "10it Steuerschlüssel (am Gegenkonto orientiert)",
          maxTextLen: 8,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          8,
          "10itStSchlKto",
          "10it Steuerschlüssel (am Konto orientiert)",
          maxTextLen: 8,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          9,
          "DatevStSchl",
          "Datev Steuerschlüssel",
          maxTextLen: 8,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          10,
          "10itStSchlSkto",
          "10it Steuerschlüssel (Skonto)",
          maxTextLen: 8,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default)
      }));

      //Kontenfelder-Gruppe
      collection.Add(new RecordGroup("Konten", true, 2, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          11,
          "Kto",
          "Konto",
          maxTextLen: 4,
          HeaderDatenHerkunft.Importdaten|HeaderDatenHerkunft.Vordefiniert,
          HeaderFormat.Account,
          HeaderType.Required|HeaderType.PreDefined),
        new ExportRecordHeader(
          12,
          "GKto",
          "Gegenkonto",
          maxTextLen: 4,
          HeaderDatenHerkunft.Importdaten|HeaderDatenHerkunft.Vordefiniert,
          HeaderFormat.Account,
          HeaderType.Required|HeaderType.PreDefined),
        new ExportRecordHeader(
          13,
          "SKto",
          "Sollkonto",
          maxTextLen: 4,
          HeaderDatenHerkunft.Importdaten|HeaderDatenHerkunft.Vordefiniert,
          HeaderFormat.Account,
          HeaderType.Required|HeaderType.PreDefined),
        new ExportRecordHeader(
          14,
          "HKto",
          "Habenkonto",
          maxTextLen: 4,
          HeaderDatenHerkunft.Importdaten|HeaderDatenHerkunft.Vordefiniert,
          HeaderFormat.Account,
          HeaderType.Required|HeaderType.PreDefined)
      }));

      //Kontenbezeichnung-Gruppe
      collection.Add(new RecordGroup("Kontenbezeichnung", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          15,
          "KtoBez",
          "Kontobezeichnung",
          maxTextLen: 50,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          16,
          "GKtoBez",
          "Gegenkontobezeichnung",
          maxTextLen: 50,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          17,
          "HKtoBez",
          "Habenkontobezeichnung",
          maxTextLen: 50,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          18,
          "SKtoBez",
          "Sollkontobezeichnung",
          maxTextLen: 50,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default)
      }));

      //Buchungstext-Gruppe
      collection.Add(new RecordGroup("Buchungstext", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          19,
          "BuTxt",
          "Buchungstext",
          maxTextLen: 20,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          67,
          "Zusatzfeld1",
          "Zusatzfeld1",
          maxTextLen: 50,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default)
      }));

      //Belegdatum-Gruppe
      collection.Add(new RecordGroup("Belegdatum", true, new IExportRecordHeader[] {
        new ExportRecordHeader(
          20,
          "BelegDtm",
          "Belegdatum",
          maxTextLen: 10,
          headerFormat: HeaderFormat.Date,
          headerType: HeaderType.Required)
      }));

      //Belege-Gruppe
      collection.Add(new RecordGroup("Beleg", active:false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          21,
          "Beleg1",
          "Beleg 1",
          maxTextLen: 8,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          22,
          "Beleg2",
          "Beleg 2",
          maxTextLen: 8,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          23,
          "Beleg12",
          "Beleg 1 = Beleg 2",
          maxTextLen: 8,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default)
      }));

      //Umsatzsteuer-Identnummer-Gruppe
      collection.Add(new RecordGroup("Umsatzsteuer-Identnummer", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          24,
          "UStIdNr",
          "USt-IdNr",
          maxTextLen: 8,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          49,
          "UStIdentUrsprung",
          "USt-IdNr Ursprungsland",
          maxTextLen: 8,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default)
      }));

      //Skontobetrag-Gruppe
      collection.Add(new RecordGroup("Skontobetrag", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          25,
          "SktoBetrag",
          "Skontobetrag",
          maxTextLen: 10,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          26,
          "SktoBetragCents",
          "Skontobetrag in Cents",
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default)
      }));

      //Menge-Gruppe
      collection.Add(new RecordGroup("Menge", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          27,
          "Menge1",
          "Menge 1",
          maxTextLen: 6,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          28,
          "Menge2",
          "Menge 2",
          maxTextLen: 6,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          29,
          "Menge3",
          "Menge 3",
          maxTextLen: 6,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          30,
          "Menge1Nks",
          "Menge 1 (2 Nachkommastellen)",
          maxTextLen: 6,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          31,
          "Menge2Nks",
          "Menge 2 (2 Nachkommastellen)",
          maxTextLen: 6,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          32,
          "Menge3Nks",
          "Menge 3 (2 Nachkommastellen)",
          maxTextLen: 6,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default)
      }));

      //Fälligkeitsdatum-Gruppe
      collection.Add(new RecordGroup("Fälligkeitsdatum", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          33,
          "DtmFaelligkeit",
          "Fälligkeitsdatum",
          maxTextLen: 10,
          headerFormat: HeaderFormat.DateOptional,
          headerType: HeaderType.Default)
      }));

      //Nummer Kostenstelle Kostenkreis-Gruppe
      collection.Add(new RecordGroup("Nummer Kostenstelle Kostenkreis", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          34,
          "Kost1Nr",
          "Nummer Kostenstelle Kostenkreis 1",
          maxTextLen: 8,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          35,
          "Kost2Nr",
          "Nummer Kostenstelle Kostenkreis 2",
          maxTextLen: 8,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          36,
          "Kost3Nr",
          "Nummer Kostenstelle Kostenkreis 3",
          maxTextLen: 8,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default)
      }));

      //Bezeichnung Kostenstelle Kostenkreis-Gruppe
      collection.Add(new RecordGroup("Bezeichnung Kostenstelle Kostenkreis", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          37,
          "BezKost1",
          "Bezeichnung Kostenstelle Kostenkreis 1",
          maxTextLen: 20,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          38,
          "BezKost2",
          "Bezeichnung Kostenstelle Kostenkreis 2",
          maxTextLen: 20,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          39,
          "BezKost3",
          "Bezeichnung Kostenstelle Kostenkreis 3",
          maxTextLen: 20,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default)
      }));

      //Valutadatum-Gruppe
      collection.Add(new RecordGroup("Valutadatum", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          40,
          "DtmValuta",
          "Valutadatum",
          maxTextLen: 10,
          headerFormat: HeaderFormat.DateOptional,
          headerType: HeaderType.Default)
      }));

      //Fibu-Leistungsdatum-Gruppe
      collection.Add(new RecordGroup("Fibu-Leistungsdatum", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          45,
          "DtmLDatum",
          "Leistungsdatum",
          maxTextLen: 10,
          headerFormat: HeaderFormat.DateOptional,
          headerType: HeaderType.Default)
      }));

      //Steuerschlüsselzuordnung-Gruppe
      collection.Add(new RecordGroup("Steuerschlüsselzuordnung", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          46,
          "10itStSchlZuwGKto",
          "10it Steuerschlüsselzuordnung (am Gegenkonto orientiert)",
          maxTextLen: 8,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default,
          dataBasedDefinitions: new [] {
            new ExportRecordHeaderDefinition("Standard Def. StSchl. Gegenkonto", "Def.", false, true)
          }),
        new ExportRecordHeader(
          47,
          "10itStSchlZuwKto",
          "10it Steuerschlüsselzuordnung (am Konto orientiert)",
          maxTextLen: 8,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default,
          dataBasedDefinitions: new [] {
            new ExportRecordHeaderDefinition("Standard Def. StSchl. Konto", "Def.", false, true)
          }),
        new ExportRecordHeader(
          48,
          "10itStSchlZuwSkto",
          "10it Steuerschlüsselzuordnung (Skonto)",
          maxTextLen: 8,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default,
          dataBasedDefinitions: new [] {
            new ExportRecordHeaderDefinition("Standard Def. StSchl. Skonto", "Def.", false, true)
          })
      }));

      //OSS-Gruppe-Gegenkonto
      collection.Add(new RecordGroup("OSS (am Gegenkonto orientiert)", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          50,
          "OssISO2Land_ZuwGKto",
          "ISO2-Kennzeichen Land OSS-Sachverhalt (2-stellig, am Gegenkonto orientiert)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          51,
          "OssISO2StSatz_ZuwGKto",
          "Steuersatz OSS-Sachverhalt in Prozent (am Gegenkonto orientiert)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          52,
          "OssISO2LandUrspr_ZuwGKto",
          "Ursprungs-Land: ISO2-Kennzeichen OSS-Sachverhalt  (2-stellig, am Gegenkonto orientiert)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          53,
          "OssStSatzUrspr_ZuwGKto",
          "Ursprungs-Land: Steuersatz OSS-Sachverhalt in Prozent (am Gegenkonto orientiert)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default)
      }));

      //OSS-Gruppe-Geldkonto
      collection.Add(new RecordGroup("OSS (am Konto orientiert)", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          54,
          "OssISO2Land_ZuwKto",
          "ISO2-Kennzeichen Land  OSS-Sachverhalt (2-stellig, am Konto orientiert)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          55,
          "OssISO2StSatz_ZuwKto",
          "Steuersatz OSS-Sachverhalt in Prozent (am Konto orientiert)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          56,
          "OssISO2LandUrspr_ZuwKto",
          "Ursprungs-Land: ISO2-Kennzeichen Land OSS-Sachverhalt (2-stellig, am Konto orientiert)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          57,
          "OssStSatzUrspr_ZuwKto",
          "Ursprungs-Land: Steuersatz OSS-Sachverhalt in Prozent (am Konto orientiert)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default)
      }));

      //OSS-Gruppe-Skonto
      collection.Add(new RecordGroup("OSS (Skonto)", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          58,
          "OssISO2Land_Skonto",
          "Skonto ISO2-Kennzeichen Land (2-stellig, OSS-Sachverhalt)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          59,
          "OssISO2StSatz_Skonto",
          "Skonto Steuersatz in Prozent (OSS-Sachverhalt)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          60,
          "OssISO2LandUrspr_Skonto",
          "Ursprungs-Land: Skonto ISO2-Kennzeichen Land (2-stellig, OSS-Sachverhalt)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          61,
          "OssISO2StSatzUrspr_Skonto",
          "Ursprungs-Land: Skonto Steuersatz in Prozent (OSS-Sachverhalt)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default)
      }));

      //OSS-Gruppe-Datev
      collection.Add(new RecordGroup("OSS (Datev)", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          62,
          "OssISO2Land_Datev",
          "Datev: ISO2-Kennzeichen Land (2-stellig, OSS-Sachverhalt)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          63,
          "OssISO2StSatz_Datev",
          "Datev: Steuersatz in Prozent (OSS-Sachverhalt)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          64,
          "OssISO2LandUrspr_Datev",
          "Datev Ursprungs-Land: ISO2-Kennzeichen (2-stellig, OSS-Sachverhalt)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.AlphaNumeric,
          headerType: HeaderType.Default),
        new ExportRecordHeader(
          65,
          "OssISO2StSatzUrspr_Datev",
          "Datev Ursprungs-Land: Steuersatz in Prozent (OSS-Sachverhalt)",
          maxTextLen: 2,
          headerFormat: HeaderFormat.Numeric,
          headerType: HeaderType.Default)
      }));

      //Buchungsbeleg-Gruppe
      collection.Add(new RecordGroup("Buchungsbelege", active: false, fields: new IExportRecordHeader[] {
        new ExportRecordHeader(
          66,
          "Buchungsbeleg",
          "Buchungsbeleg(e)",
          maxTextLen: 50,
          headerFormat: HeaderFormat.Buchungsbeleg,
          headerType: HeaderType.Default)
      }));
    }

    /// <summary>
    /// Schreibt die Datenzeilen als Buchungen in die MTA-Datei.
    /// </summary>
    /// <param name="rows">Die Datenzeilen.</param>
    public override void WriteLines(IEnumerable<Models.ConvertedRecordDataRow> rows)
    {
      //Prüfen ob alle Definitionen gesetzt sind
      if (CheckHeaderUserDefinitionsValidate() != null)
      {
        // When BuildFehlerListe on the shared FehlerMeldungen returns any entries, the helper
        // returns that object. This method then ends silently before the writer is created, so no
        // file is written and the caller receives neither an exception nor a message.
        return;
      }

      // Each row is added to the root object inside the loop, and WriteFile runs only once, after
      // the loop. The root carries fixed program name, format version and remark text.
      var writer = new MtaDocumentWriter(FilePath, new MtaRoot("AkteImporter", "3.00", 0, "Mit dem AkteImporter erstellt", new MtaMandant()));
      // All bookings go under this one mandant; its FibBuchungs list groups them by booking year
      // and month further down.
      var mtaMandant = writer.MtaRootObject.Mandant;

      // One-based row number, used only in the dialog texts; it is incremented before any skip, so
      // skipped rows are counted too.
      int counter = 0;

      foreach (var line in rows)
      {
        counter++;

        //Standardwerte/Fallback Werte mit 0/n definieren
        decimal betrag = 0;

        // true stands for the H marker returned by ParseSollHabenKennzeichen. It decides which
        // input account becomes kto and which gKto, and to which side tax keys, labels and OSS
        // values go. Every branch of the amount chain below sets it. When the row has none of
        // those amount headers, it stays true and betrag stays 0.
        bool habenFlag = true;                //Standard ist Haben
        // kontoErweiterung travels with kto and subKto and ends up in UnterkontenArtHaben;
        // kontoErweiterung2 travels with gKto and gSubKto and ends up in UnterkontenArtSoll. Each
        // becomes 1 only when the account placed on its side has a sub-account.
        byte kontoErweiterung = 0;         //Standard 0
        byte kontoErweiterung2 = 0;        //Standard 0
        // Values follow the buSchluessel definitions 0, 2, 4 and 8. A negative Einnahmen/Ausgaben
        // amount sets it to 2, buSchluessel replaces it, and a DatevStSchl key can fill it while
        // it is still 0. Values 2 and 8 invert habenFlag just before the booking is built.
        byte storno = 0;                    //Standard ist kein Storno
        string kontoBezeichnung = null;     //Standard da nicht immer die Konten übertragen werden sind die Kontonamen optional
        string kontoBezeichnung2 = null;    //Standard da nicht immer die Konten übertragen werden sind die Kontonamen optional
        // Lock marker and lock date for the open item, taken from postSperre and mahnGesperrtBis;
        // both are written only when the row becomes an open item.
        byte debitorenPostenSperre = 0;
        DateTime? debitorenPostenSperrDatum = null;
        string belegFeld1 = null;
        string belegFeld2 = null;
        string zusatzfeld1 = null;
        int steuerschluesselNrHaben = 0;        //Standard 0
        int steuerschluesselNrSoll = 0;         //Standard 0
        int steuerschluesselNrSkonto = 0;       //Standard 0
        int datevSteuerschluesselNrHaben = -1;  //Standard -1 Da im MtaDocument kein Nullwert möglich ist.
        int datevSteuerschluesselNrSoll = -1;   //Standard -1 Da im MtaDocument kein Nullwert möglich ist.
        decimal skontoBetrag = 0;               //Standard 0,00
        decimal menge1 = 0;                     //Standard 0,00
        decimal menge2 = 0;                     //Standard 0,00
        decimal menge3 = 0;                     //Standard 0,00

        // Set by BuTxtOp, BelegDtmOP, Beleg2Op, DtmFaelligkeit, SktoDtm1, SktoDtm2 or DtmValuta.
        // It decides whether the open-item block is filled from the row or only gets the booking
        // date as Valuta.
        bool hatOPFlag = false;             //Standard false, es werden nur wenige Werte für die OP's benötigt, somit kann es ein "OpenPosten" ignoriert werden.
        byte opSkontoProzentSatz1 = 0;      //Standard 0
        byte opSkontoProzentsatz2 = 0;      //Standard 0
        decimal opSkontoFaehigerBetrag = 0; //Standard 0,00

        DateTime? fibuBelegDatum = null;           //Standard null
        DateTime? rechnungFaelligkeitsDatum = null;//Standard null
        DateTime? skontoDatum1 = null;             //Standard null
        DateTime? skontoDatum2 = null;             //Standard null
        DateTime? valutaDatum = null;              //Standard null
        DateTime? fibuLeistungsDatum = null;       //Standard null

        string belegNummer = null;          //Standard null
        string opBuchungsText = null;       //Standard null

        // Becomes true as soon as any of the six cost number or label fields holds non-blank text.
        bool hatKostRech = false;    //Standard false, ist nur wichtig wenn Kostenstelle/kreise vorhanden sind.
        string kostenStelle1 = null;        //Standard null
        string kostenStelle2 = null;        //Standard null
        string kostenStelle3 = null;        //Standard null
        string kostenStelle1Bez = null;     //Standard null
        string kostenStelle2Bez = null;     //Standard null
        string kostenStelle3Bez = null;     //Standard null

        // Only the first matching branch runs, in this order: Betrag with SHKz, BetragSHKz, Betrag
        // alone, BetragCents with SHKz, BetragCents alone, BetragSHKzCents, Ausgaben, Einnahmen,
        // AusgabenCents, EinnahmenCents. A row containing both Ausgaben and Einnahmen is therefore
        // read from Ausgaben; CheckHeaderEinnahmenAusgabenValidate flags header mixes before
        // export.
        if (line.Contains("Betrag") && line.Contains("SHKz"))
        {
          // Amounts parse in German number format, so '1.234,56' becomes 1234.56; text that is not
          // a number throws and ends WriteLines before the file is written.
          betrag = Convert.ToDecimal(line["Betrag"].Value, CultureInfo.GetCultureInfo("de-DE"));
          // The side comes from the mapped definition result; anything other than H or S throws a
          // PluginException out of WriteLines.
          habenFlag = ParseSollHabenKennzeichen(line["SHKz"].DefinitionResult);
        }
        else if (line.Contains("BetragSHKz"))
        {
          // The raw value still carries its marker, which
          // GetBetragFromBetragMitSollHabenKennzeichen strips before parsing; the side itself is
          // taken from the definition result, not from the text.
          betrag = GetBetragFromBetragMitSollHabenKennzeichen(line["BetragSHKz"].Value);
          habenFlag = ParseSollHabenKennzeichen(line["BetragSHKz"].DefinitionResult);
        }
        else if (line.Contains("Betrag"))
        {
          // Without any marker the amount is booked with habenFlag false, the S side.
          betrag = Convert.ToDecimal(line["Betrag"].Value, CultureInfo.GetCultureInfo("de-DE"));
          habenFlag = false;
        }
        else if (line.Contains("BetragCents") && line.Contains("SHKz"))
        {
          // Cent values are divided by 100: '12345' becomes 123.45.
          betrag = Convert.ToDecimal(line["BetragCents"].Value, CultureInfo.GetCultureInfo("de-DE")) / 100;
          habenFlag = ParseSollHabenKennzeichen(line["SHKz"].DefinitionResult);
        }
        else if (line.Contains("BetragCents"))
        {
          betrag = Convert.ToDecimal(line["BetragCents"].Value, CultureInfo.GetCultureInfo("de-DE")) / 100;
          habenFlag = false;
        }
        else if (line.Contains("BetragSHKzCents"))
        {
          betrag = GetBetragFromBetragMitSollHabenKennzeichen(line["BetragSHKzCents"].Value);
          // Division happens after the marker is stripped: '12345H' parses to 12345 and then
          // becomes 123.45.
          betrag = betrag / 100;
          habenFlag = ParseSollHabenKennzeichen(line["BetragSHKzCents"].DefinitionResult);
        }
        else if (line.Contains("Ausgaben"))
        {
          // Ausgaben books on the H side and Einnahmen on the S side; the sign stays in betrag.
          betrag = Convert.ToDecimal(line["Ausgaben"].Value, CultureInfo.GetCultureInfo("de-DE"));
          // A negative value, e.g. '-50,00', sets storno to 2, which later inverts habenFlag; a
          // buSchluessel field on the same row replaces this storno value.
          habenFlag = true;

          //Storno
          if (storno == 0 && betrag < 0)
          {
            //Storno Buchung
            storno = 2;
          }
        }
        else if (line.Contains("Einnahmen"))
        {
          betrag = Convert.ToDecimal(line["Einnahmen"].Value, CultureInfo.GetCultureInfo("de-DE"));
          habenFlag = false;

          //Storno
          if (storno == 0 && betrag < 0)
          {
            //Storno Buchung
            storno = 2;
          }
        }
        else if (line.Contains("AusgabenCents"))
        {
          betrag = Convert.ToDecimal(line["AusgabenCents"].Value, CultureInfo.GetCultureInfo("de-DE")) / 100;
          habenFlag = true;

          //Storno
          if (storno == 0 && betrag < 0)
          {
            //Storno Buchung
            storno = 2;
          }
        }
        else if (line.Contains("EinnahmenCents"))
        {
          betrag = Convert.ToDecimal(line["EinnahmenCents"].Value, CultureInfo.GetCultureInfo("de-DE")) / 100;
          habenFlag = false;

          //Storno
          if (storno == 0 && betrag < 0)
          {
            //Storno Buchung
            storno = 2;
          }
        }

        //Devisen ISO Code
        string devisenIso = null;
        // wkz and kurs are passed through unchanged as DevisenISO and DevisenKursFremd and stay
        // null when the row lacks them.
        if (line.Contains("wkz"))
        {
          devisenIso = line["wkz"].Value;
        }

        //Devisen Kurs
        string devisenKurs = null;
        if (line.Contains("kurs"))
        {
          devisenKurs = line["kurs"].Value;
        }
        else if (line.Contains("bUmsatz"))
        {
          Convert.ToDecimal(line["bUmsatz"].Value, CultureInfo.InvariantCulture);
        }

        // These stay null until an account pair is found; a row that ends with either kto or gKto
        // still null triggers the skip-or-stop dialog below.
        uint? gKto = null;
        uint? kto = null;
        uint? gSubKto = null;
        uint? subKto = null;

        //gKto, kto
        bool _ktoField = line.Contains("Kto");
        // Together with _soll and _haben further down, these presence flags only select the text
        // of the missing-account message; they do not pick accounts.
        bool _gKtoField = line.Contains("GKto");
        // Both Kto and GKto must be present; a single one leaves the pair unset. With H, GKto
        // becomes gKto and Kto becomes kto. With S the two swap, together with their sub-account
        // numbers and their kontoErweiterung markers.
        if (line.Contains("Kto") && line.Contains("GKto"))
        {
          var gKtoStr = line["GKto"].Value;
          var kontoStr = line["Kto"].Value;
          // Each parsed account supplies Number, HasSubAccount and SubAccountNumber, which are
          // distributed to the side variables below.
          var gKtoAccount = Account.ParseAndCreate(gKtoStr);
          var kontoAccount = Account.ParseAndCreate(kontoStr);

          kontoErweiterung = 0;
          kontoErweiterung2 = 0;
          if (habenFlag)
          {
            gKto = gKtoAccount.Number;
            kto = kontoAccount.Number;
            if (gKtoAccount.HasSubAccount)
            {
              gSubKto = gKtoAccount.SubAccountNumber;
              kontoErweiterung2 = 1;
            }
            if (kontoAccount.HasSubAccount)
            {
              subKto = kontoAccount.SubAccountNumber;
              kontoErweiterung = 1;
            }
          }
          else
          {
            //Konten müssen getauscht werden!
            kto = gKtoAccount.Number;
            gKto = kontoAccount.Number;
            if (gKtoAccount.HasSubAccount)
            {
              subKto = gKtoAccount.SubAccountNumber;
              kontoErweiterung = 1;
            }
            if (kontoAccount.HasSubAccount)
            {
              gSubKto = kontoAccount.SubAccountNumber;
              kontoErweiterung2 = 1;
            }
          }
        }

        //Soll- und Habenkonto
        bool _soll = line.Contains("SKto");
        bool _haben = line.Contains("HKto");
        // This pair is read after Kto/GKto and replaces kto and gKto when both SKto and HKto are
        // present. With H, HKto goes to gKto and SKto to kto; with S they swap. Example: SKto
        // '1200', HKto '8400' and marker S give kto 8400 and gKto 1200.
        if (line.Contains("SKto") && line.Contains("HKto"))
        {
          var habenStr = line["HKto"].Value;
          var sollStr = line["SKto"].Value;

          var habenAccount = Account.ParseAndCreate(habenStr);
          var sollAccount = Account.ParseAndCreate(sollStr);

          // The markers are reset so they reflect only this pair. A subKto or gSubKto set by the
          // Kto/GKto pair stays in place unless this pair's accounts carry their own sub-accounts.
          kontoErweiterung = 0;
          kontoErweiterung2 = 0;

          //habenFlag muss abgefragt werden
          if (habenFlag)
          {
            gKto = habenAccount.Number;
            kto = sollAccount.Number;
            if (habenAccount.HasSubAccount)
            {
              gSubKto = habenAccount.SubAccountNumber;
              kontoErweiterung2 = 1;
            }
            if (sollAccount.HasSubAccount)
            {
              subKto = sollAccount.SubAccountNumber;
              kontoErweiterung = 1;
            }
          }
          else
          {
            //Konten müssen getauscht werden!
            kto = habenAccount.Number;
            gKto = sollAccount.Number;
            if (sollAccount.HasSubAccount)
            {
              gSubKto = sollAccount.SubAccountNumber;
              kontoErweiterung2 = 1;
            }
            if (habenAccount.HasSubAccount)
            {
              subKto = habenAccount.SubAccountNumber;
              kontoErweiterung = 1;
            }
          }
        }

        // GesNr values replace the sub-account number on the side chosen by habenFlag, but leave
        // the UnterkontenArt markers unchanged. With H, GesNrKto and GesNrSkto go to subKto and
        // GesNrGkto and GesNrHkto go to gSubKto; with S each goes to the other side. Non-numeric
        // text throws from Convert.ToUInt32.
        if (line.Contains("GesNrKto"))
        {
          if (habenFlag)
          {
            subKto = Convert.ToUInt32(line["GesNrKto"].Value);
          }
          else
          {
            gSubKto = Convert.ToUInt32(line["GesNrKto"].Value);
          }
        }
        if (line.Contains("GesNrGkto"))
        {
          if (habenFlag)
          {
            gSubKto = Convert.ToUInt32(line["GesNrGkto"].Value);
          }
          else
          {
            subKto = Convert.ToUInt32(line["GesNrGkto"].Value);
          }
        }
        if (line.Contains("GesNrHkto"))
        {
          if (habenFlag)
          {
            gSubKto = Convert.ToUInt32(line["GesNrHkto"].Value);
          }
          else
          {
            subKto = Convert.ToUInt32(line["GesNrHkto"].Value);
          }
        }
        if (line.Contains("GesNrSkto"))
        {
          if (habenFlag)
          {
            subKto = Convert.ToUInt32(line["GesNrSkto"].Value);
          }
          else
          {
            gSubKto = Convert.ToUInt32(line["GesNrSkto"].Value);
          }
        }

        // Labels follow the side rule of the accounts. With H, KtoBez fills kontoBezeichnung,
        // written as KontoBezeichungHaben, and GKtoBez fills kontoBezeichnung2, written as
        // KontoBezeichnungSoll; with S they swap.
        if (line.Contains("KtoBez") || line.Contains("GKtoBez"))
        {
          if (habenFlag)
          {
            if (line.Contains("GKtoBez"))
            {
              kontoBezeichnung2 = line["GKtoBez"].Value;
            }
            if (line.Contains("KtoBez"))
            {
              kontoBezeichnung = line["KtoBez"].Value;
            }
          }
          else
          {
            if (line.Contains("KtoBez"))
            {
              kontoBezeichnung2 = line["KtoBez"].Value;
            }
            if (line.Contains("GKtoBez"))
            {
              kontoBezeichnung = line["GKtoBez"].Value;
            }
          }
        }

        // Runs after the Kto/GKto labels, so an HKtoBez or SKtoBez value replaces a label already
        // placed on the same variable above.
        if (line.Contains("HKtoBez") || line.Contains("SKtoBez"))
        {
          if (habenFlag)
          {
            if (line.Contains("HKtoBez"))
            {
              kontoBezeichnung2 = line["HKtoBez"].Value;
            }
            if (line.Contains("SKtoBez"))
            {
              kontoBezeichnung = line["SKtoBez"].Value;
            }
          }
          else
          {
            if (line.Contains("SKtoBez"))
            {
              kontoBezeichnung2 = line["SKtoBez"].Value;
            }
            if (line.Contains("HKtoBez"))
            {
              kontoBezeichnung = line["HKtoBez"].Value;
            }
          }
        }

        //Buchungstext
        var buchungsText = string.Empty;
        if (line.Contains("BuTxt"))
        {
          // Trim('"') removes only leading and trailing double quotes, e.g. '"Miete"' becomes
          // 'Miete'; inner quotes stay.
          buchungsText = line["BuTxt"].Value.Trim('"');
        }

        //BuchungstextFeld
        if (line.Contains("Zusatzfeld1"))
        {
          zusatzfeld1 = line["Zusatzfeld1"].Value.Trim('"');
        }

        //OP-Buchungstext
        if (line.Contains("BuTxtOp"))
        {
          // An OP booking text alone is enough to turn the row into an open item; it is written as
          // OpBuchungsText.
          opBuchungsText = line["BuTxtOp"].Value;
          hatOPFlag = true;
        }

        //PostenSperre
        if (line.Contains("postSperre"))
        {
          // The definition result must be numeric and fit a byte; only the value 11 additionally
          // reads mahnGesperrtBis as a lock date.
          debitorenPostenSperre = Convert.ToByte(line["postSperre"].DefinitionResult);
          //Mahnsperre bis Datum
          if (debitorenPostenSperre == 11 && line.Contains("mahnGesperrtBis"))
          {
            // DateTime.Parse uses the current culture, as do the other date fields read below; an
            // unparsable date throws out of WriteLines.
            debitorenPostenSperrDatum = DateTime.Parse(line["mahnGesperrtBis"].Value);
          }
        }

        //Buchungsdatum
        var buchungsDatum = DateTime.Parse(line["BelegDtm"].Value);

        //BelegOPDatum
        if (line.Contains("BelegDtmOP"))
        {
          // buchungsDatum, read from BelegDtm just above without a presence check, selects the
          // monthly FibBuchung group and serves as the Valuta fallback. BelegDtm belongs to the
          // active, required Belegdatum group.
          fibuBelegDatum = DateTime.Parse(line["BelegDtmOP"].Value);
          hatOPFlag = true;
        }

        //BelegFeld1/Belegfeld2
        if (line.Contains("Beleg12"))
        {
          // Beleg12 fills both fields first, then Beleg1 and Beleg2 replace either side
          // individually. Example: Beleg12 'R100' and Beleg2 'K7' give belegFeld1 'R100' and
          // belegFeld2 'K7'.
          belegFeld1 = belegFeld2 = line["Beleg12"].Value;
        }
        if (line.Contains("Beleg1"))
        {
          belegFeld1 = line["Beleg1"].Value;
        }
        if (line.Contains("Beleg2"))
        {
          belegFeld2 = line["Beleg2"].Value;
        }

        //BelegOP
        if (line.Contains("Beleg2Op"))
        {
          // Becomes OpNummer of the open item and also marks the row as one.
          belegNummer = line["Beleg2Op"].Value;
          hatOPFlag = true;
        }

        //Umsatzsteuer-Identnummer USt-IdNr
        string umsatzSteuerIdNummer = null;
        if (line.Contains("UStIdNr"))
        {
          // Both USt-IdNr values are passed through unchanged; missing fields leave them null.
          umsatzSteuerIdNummer = line["UStIdNr"].Value;
        }

        //UStIdentUrsprung USt-IdNr. Ursprungsland
        string ustIdentUrsprung = null;
        if (line.Contains("UStIdentUrsprung"))
        {
          ustIdentUrsprung = line["UStIdentUrsprung"].Value;
        }

        //Buchungsbeleg(e)
        bool hatBuchungsBeleg = false;
        if (line.Contains("Buchungsbeleg"))
        {
          // True only when the header's MtaBelege list holds at least one entry; the entries are
          // read from the header, not from the row value, when the booking is built.
          hatBuchungsBeleg = line["Buchungsbeleg"].ExportHeader.MtaBelege.BelegListe.Count > 0;
        }

        /*
         * 10it-Steuerschlüssel
         */
        if (line.Contains("10itStSchlNrHaben"))
        {
          // These direct key fields can be replaced by the 10itStSchl and 10itStSchlZuw
          // assignments further down, which run later.
          steuerschluesselNrHaben = Convert.ToInt32(line["10itStSchlNrHaben"].Value);
        }
        if (line.Contains("10itStSchlNrSoll"))
        {
          steuerschluesselNrSoll = Convert.ToInt32(line["10itStSchlNrSoll"].Value);
        }
        if (line.Contains("10itStSchlNrSkonto"))
        {
          steuerschluesselNrSkonto = Convert.ToInt32(line["10itStSchlNrSkonto"].Value);
        }

        //Mengen

        if (line.Contains("Menge1"))
        {
          // Plain quantities parse in German number format, e.g. '2,5' becomes 2.5.
          menge1 = Convert.ToDecimal(line["Menge1"].Value, CultureInfo.GetCultureInfo("de-DE"));
        }
        if (line.Contains("Menge2"))
        {
          menge2 = Convert.ToDecimal(line["Menge2"].Value, CultureInfo.GetCultureInfo("de-DE"));
        }
        if (line.Contains("Menge3"))
        {
          menge3 = Convert.ToDecimal(line["Menge3"].Value, CultureInfo.GetCultureInfo("de-DE"));
        }

        if (line.Contains("Menge1Nks"))
        {
          // Nks fields hold whole hundredths in invariant format and override the plain quantity
          // read above: '150' becomes 1.50.
          menge1 = Convert.ToDecimal(line["Menge1Nks"].Value, CultureInfo.InvariantCulture) / 100;
        }
        if (line.Contains("Menge2Nks"))
        {
          menge2 = Convert.ToDecimal(line["Menge2Nks"].Value, CultureInfo.InvariantCulture) / 100;
        }
        if (line.Contains("Menge3Nks"))
        {
          menge3 = Convert.ToDecimal(line["Menge3Nks"].Value, CultureInfo.InvariantCulture) / 100;
        }

        if (line.Contains("DtmFaelligkeit"))
        {
          // A due date also marks the row as an open item and becomes FaelligkeitsDatum.
          rechnungFaelligkeitsDatum = DateTime.Parse(line["DtmFaelligkeit"].Value);
          hatOPFlag = true;
        }

        //SkontoDatum-Verwaltung
        if (line.Contains("SktoDtm1"))
        {
          skontoDatum1 = DateTime.Parse(line["sktoDtm1"].Value);
          hatOPFlag = true;
        }
        if (line.Contains("SktoDtm2"))
        {
          skontoDatum2 = DateTime.Parse(line["sktoDtm2"].Value);
          hatOPFlag = true;
        }

        // A Valuta date counts as open-item data; without it the open item's Valuta falls back to
        // the booking date.
        if (line.Contains("DtmValuta"))
        {
          valutaDatum = DateTime.Parse(line["DtmValuta"].Value);
          hatOPFlag = true;
        }

        // Values that are empty or only whitespace are ignored, so blank cells do not create a
        // cost-accounting block; non-blank values are kept untrimmed.
        if (line.Contains("Kost1Nr") && line["Kost1Nr"].Value.Trim() != string.Empty)
        {
          kostenStelle1 = line["Kost1Nr"].Value;
          hatKostRech = true;
        }
        if (line.Contains("Kost2Nr") && line["Kost2Nr"].Value.Trim() != string.Empty)
        {
          kostenStelle2 = line["Kost2Nr"].Value;
          hatKostRech = true;
        }
        if (line.Contains("Kost3Nr") && line["Kost3Nr"].Value.Trim() != string.Empty)
        {
          kostenStelle3 = line["Kost3Nr"].Value;
          hatKostRech = true;
        }
        if (line.Contains("BezKost1") && line["BezKost1"].Value.Trim() != string.Empty)
        {
          kostenStelle1Bez = line["BezKost1"].Value;
          hatKostRech = true;
        }
        if (line.Contains("BezKost2") && line["BezKost2"].Value.Trim() != string.Empty)
        {
          kostenStelle2Bez = line["BezKost2"].Value;
          hatKostRech = true;
        }
        if (line.Contains("BezKost3") && line["BezKost3"].Value.Trim() != string.Empty)
        {
          kostenStelle3Bez = line["BezKost3"].Value;
          hatKostRech = true;
        }

        //Storno
        if (line.Contains("buSchluessel"))
        {
          // buSchluessel replaces any storno set from a negative amount. An empty value clears it
          // to 0; otherwise the mapped definition result, one of 0, 2, 4 or 8, must parse as a
          // byte.
          if (string.IsNullOrEmpty(line["buSchluessel"].Value))
          {
            storno = 0;
          }
          else
          {
            storno = Convert.ToByte(line["buSchluessel"].DefinitionResult);
          }
        }

        //Steuerschluesselzuordnung
        if (line.Contains("10itStSchlGKto") || line.Contains("10itStSchlKto"))
        {
          // With H, 10itStSchlGKto goes to the Soll key and 10itStSchlKto to the Haben key; with S
          // they swap. A missing or empty field sets its key to 0, replacing any value from the
          // 10itStSchlNr fields above.
          if (habenFlag)
          {
            steuerschluesselNrSoll = line.Contains("10itStSchlGKto") && !string.IsNullOrEmpty(line["10itStSchlGKto"].Value) ? Convert.ToInt32(line["10itStSchlGKto"].Value) : 0;
            steuerschluesselNrHaben = line.Contains("10itStSchlKto") && !string.IsNullOrEmpty(line["10itStSchlKto"].Value) ? Convert.ToInt32(line["10itStSchlKto"].Value) : 0;
          }
          else
          {
            steuerschluesselNrHaben = line.Contains("10itStSchlGKto") && !string.IsNullOrEmpty(line["10itStSchlGKto"].Value) ? Convert.ToInt32(line["10itStSchlGKto"].Value) : 0;
            steuerschluesselNrSoll = line.Contains("10itStSchlKto") && !string.IsNullOrEmpty(line["10itStSchlKto"].Value) ? Convert.ToInt32(line["10itStSchlKto"].Value) : 0;
          }
        }

        if (line.Contains("DatevStSchl"))
        {
          // Stays 2 when the key maps to an internal number; the unknown-key branch sets it to 0.
          byte steuerAutomatik = 2;
          int stSchluesselNr;

          int datevStSchluesselNr = Convert.ToInt32(line["DatevStSchl"].Value);
          // Translates the DatevStSchl number into stSchluesselNr by fixed arithmetic. Traces: 40
          // gives 4, 25 gives 5, 75 gives 55, 35 gives 95, 65 gives 15 and 84 gives 44. Any other
          // value, e.g. 12, is kept as 12 with steuerAutomatik 0.
          switch (datevStSchluesselNr)
          {
            case 20:
            case 40:
            case 80:
              stSchluesselNr = datevStSchluesselNr / 10;
              break;

            default:
              if (
                (datevStSchluesselNr >= 21 && datevStSchluesselNr <= 29) ||
                (datevStSchluesselNr >= 70 && datevStSchluesselNr <= 79)
              )
              {
                stSchluesselNr = datevStSchluesselNr - 20;
              }
              else if (datevStSchluesselNr >= 30 && datevStSchluesselNr <= 39)
              {
                stSchluesselNr = datevStSchluesselNr + 60;
              }
              else if (datevStSchluesselNr >= 60 && datevStSchluesselNr <= 69)
              {
                stSchluesselNr = datevStSchluesselNr - 50;
              }
              else if (
                datevStSchluesselNr == 84
                || datevStSchluesselNr == 86
                || datevStSchluesselNr == 87
                || datevStSchluesselNr == 89
              )
              {
                stSchluesselNr = datevStSchluesselNr - 40;
              }
              else
              {
                //Unbekannter Schlüssel: ohne Steuerautomatik übernehmen
                steuerAutomatik = 0;
                stSchluesselNr = datevStSchluesselNr;
              }
              break;
          }

          // Only one side receives the translated key: Soll with H, Haben with S. The other side
          // stays at -1.
          if (habenFlag)
          {
            datevSteuerschluesselNrSoll = stSchluesselNr;
          }
          else
          {
            datevSteuerschluesselNrHaben = stSchluesselNr;
          }

          // Only an unset storno takes the automatic value, so a mapped key on a row without
          // buSchluessel and without a negative amount yields storno 2. The inversion step before
          // output then acts on that value as well.
          if (storno == 0)
          {
            storno = steuerAutomatik;
          }
        }
        if (line.Contains("10itStSchlSkto"))
        {
          // 10itStSchlSkto is read first; a 10itStSchlZuwSkto definition result then replaces it,
          // with an empty result meaning 0.
          steuerschluesselNrSkonto = Convert.ToInt32(line["10itStSchlSkto"].Value);
        }
        if (line.Contains("10itStSchlZuwSkto"))
        {
          steuerschluesselNrSkonto = string.IsNullOrEmpty(line["10itStSchlZuwSkto"].DefinitionResult) ? 0 : Convert.ToInt32(line["10itStSchlZuwSkto"].DefinitionResult);
        }

        //Steuerschluesselzuordnung
        if (line.Contains("10itStSchlZuwGKto") || line.Contains("10itStSchlZuwKto"))
        {
          // Same side rule as the 10itStSchl fields, but read from DefinitionResult. When either
          // Zuw header is present, both keys are reassigned, so these win over all earlier key
          // sources.
          if (habenFlag)
          {
            steuerschluesselNrSoll = line.Contains("10itStSchlZuwGKto") && !string.IsNullOrEmpty(line["10itStSchlZuwGKto"].DefinitionResult) ? Convert.ToInt32(line["10itStSchlZuwGKto"].DefinitionResult) : 0;
            steuerschluesselNrHaben = line.Contains("10itStSchlZuwKto") && !string.IsNullOrEmpty(line["10itStSchlZuwKto"].DefinitionResult) ? Convert.ToInt32(line["10itStSchlZuwKto"].DefinitionResult) : 0;
          }
          else
          {
            steuerschluesselNrHaben = line.Contains("10itStSchlZuwGKto") && !string.IsNullOrEmpty(line["10itStSchlZuwGKto"].DefinitionResult) ? Convert.ToInt32(line["10itStSchlZuwGKto"].DefinitionResult) : 0;
            steuerschluesselNrSoll = line.Contains("10itStSchlZuwKto") && !string.IsNullOrEmpty(line["10itStSchlZuwKto"].DefinitionResult) ? Convert.ToInt32(line["10itStSchlZuwKto"].DefinitionResult) : 0;
          }
        }


        // The Skonto key becomes 2 only when no key was given and the Skonto amount is non-zero,
        // e.g. '12,50' without a key gives key 2. SktoBetragCents is read after SktoBetrag and
        // replaces it.
        if (line.Contains("SktoBetrag"))
        {
          skontoBetrag = Convert.ToDecimal(line["SktoBetrag"].Value, CultureInfo.GetCultureInfo("de-DE"));
          if (steuerschluesselNrSkonto == 0 && skontoBetrag != 0)
          {
            //10it-Steuerschlüssel auf 2 setzen wenn der Wert leer ist und ein SKontobetrag da ist
            steuerschluesselNrSkonto = 2;
          }
        }
        if (line.Contains("SktoBetragCents"))
        {
          skontoBetrag = Convert.ToDecimal(line["SktoBetragCents"].Value, CultureInfo.GetCultureInfo("de-DE")) / 100;
          if (steuerschluesselNrSkonto == 0 && skontoBetrag != 0)
          {
            //10it-Steuerschlüssel auf 2 setzen wenn der Wert leer ist und ein SKontobetrag da ist
            steuerschluesselNrSkonto = 2;
          }
        }
        if (line.Contains("DtmLDatum"))
        {
          // Passed through as FibuLeistungsdatum; it does not mark the row as an open item.
          fibuLeistungsDatum = DateTime.Parse(line["DtmLDatum"].Value);
        }

        //Bestimmungsland bei OOS-Sachverhalt
        var flagOssISO2Land_Soll = false;
        var flagOssISO2Land_Haben = false;
        string ossISO2Land_Soll = null;
        string ossISO2Land_Haben = null;
        // Countries count only when exactly two characters long. The flags are named by input
        // field, not by side: a ZuwGKto value sets a _Haben flag and a ZuwKto value a _Soll flag,
        // matching the 'am Gegenkonto' and 'am Konto' messages below. The value itself goes to the
        // Soll or Haben variable according to habenFlag.
        if (line.Contains("OssISO2Land_ZuwGKto") || line.Contains("OssISO2Land_ZuwKto"))
        {
          if (habenFlag)
          {
            ossISO2Land_Soll = line.Contains("OssISO2Land_ZuwGKto") && !string.IsNullOrEmpty(line["OssISO2Land_ZuwGKto"].Value) ? line["OssISO2Land_ZuwGKto"].Value : null;
            if (!((ossISO2Land_Soll == null) || (ossISO2Land_Soll.Length != 2)))
            {
              flagOssISO2Land_Haben = true;
            }
            ossISO2Land_Haben = line.Contains("OssISO2Land_ZuwKto") && !string.IsNullOrEmpty(line["OssISO2Land_ZuwKto"].Value) ? line["OssISO2Land_ZuwKto"].Value : null;
            if (!((ossISO2Land_Haben == null) || (ossISO2Land_Haben.Length != 2)))
            {
              flagOssISO2Land_Soll = true;
            }
          }
          else
          {
            ossISO2Land_Haben = line.Contains("OssISO2Land_ZuwGKto") && !string.IsNullOrEmpty(line["OssISO2Land_ZuwGKto"].Value) ? line["OssISO2Land_ZuwGKto"].Value : null;
            if (!((ossISO2Land_Haben == null) || (ossISO2Land_Haben.Length != 2)))
            {
              flagOssISO2Land_Haben = true;
            }
            ossISO2Land_Soll = line.Contains("OssISO2Land_ZuwKto") && !string.IsNullOrEmpty(line["OssISO2Land_ZuwKto"].Value) ? line["OssISO2Land_ZuwKto"].Value : null;
            if (!((ossISO2Land_Soll == null) || (ossISO2Land_Soll.Length != 2)))
            {
              flagOssISO2Land_Soll = true;
            }
          }
        }

        //Steuersatz in Prozent am Gegen-bzw. Konto
        var flagOssStSatz_Soll = false;
        var flagOssStSatz_Haben = false;
        decimal ossStSatz_Soll = 0;
        decimal ossStSatz_Haben = 0;
        // Rates parse with Convert.ToDecimal in the current culture and follow the same side and
        // flag naming as the countries above. Only a value above 0 sets a flag, so a rate of 0
        // never asks for a country.
        if (line.Contains("OssISO2StSatz_ZuwGKto") || line.Contains("OssISO2StSatz_ZuwKto"))
        {
          if (habenFlag)
          {
            ossStSatz_Soll = line.Contains("OssISO2StSatz_ZuwGKto") && !string.IsNullOrEmpty(line["OssISO2StSatz_ZuwGKto"].Value) ? Convert.ToDecimal(line["OssISO2StSatz_ZuwGKto"].Value) : 0;
            if (ossStSatz_Soll > 0)
            {
              flagOssStSatz_Haben = true;
            }
            ossStSatz_Haben = line.Contains("OssISO2StSatz_ZuwKto") && !string.IsNullOrEmpty(line["OssISO2StSatz_ZuwKto"].Value) ? Convert.ToDecimal(line["OssISO2StSatz_ZuwKto"].Value) : 0;
            if (ossStSatz_Haben > 0)
            {
              flagOssStSatz_Soll = true;
            }
          }
          else
          {
            ossStSatz_Haben = line.Contains("OssISO2StSatz_ZuwGKto") && !string.IsNullOrEmpty(line["OssISO2StSatz_ZuwGKto"].Value) ? Convert.ToDecimal(line["OssISO2StSatz_ZuwGKto"].Value) : 0;
            if (ossStSatz_Haben > 0)
            {
              flagOssStSatz_Haben = true;
            }
            ossStSatz_Soll = line.Contains("OssISO2StSatz_ZuwKto") && !string.IsNullOrEmpty(line["OssISO2StSatz_ZuwKto"].Value) ? Convert.ToDecimal(line["OssISO2StSatz_ZuwKto"].Value) : 0;
            if (ossStSatz_Soll > 0)
            {
              flagOssStSatz_Soll = true;
            }
          }
        }

        //Skonto Bestimmungsland
        var flagOssISO2Land_Skonto = false;
        string ossISO2Land_Skonto = null;
        // The Skonto and Datev OSS fields do not depend on the side: no habenFlag switch, but the
        // same two-character rule for countries.
        if (line.Contains("OssISO2Land_Skonto") && line["OssISO2Land_Skonto"].Value.Trim() != string.Empty)
        {
          ossISO2Land_Skonto = line["OssISO2Land_Skonto"].Value;
          if (ossISO2Land_Skonto.Length == 2)
          {
            flagOssISO2Land_Skonto = true;
          }
        }

        //Skonto Steuersatz
        var flagOssISO2StSatz_Skonto = false;
        decimal ossISO2StSatz_Skonto = 0;
        // A rate of 0 is treated as absent.
        if (line.Contains("OssISO2StSatz_Skonto") && Convert.ToDecimal(line["OssISO2StSatz_Skonto"].Value) != 0)
        {
          ossISO2StSatz_Skonto = Convert.ToDecimal(line["OssISO2StSatz_Skonto"].Value);
          flagOssISO2StSatz_Skonto = true;
        }

        //Ursprungsland bei OOS-Sachverhalt
        var flagOssISO2LandUrspr_Soll = false;
        var flagOssISO2LandUrspr_Haben = false;
        string ossISO2LandUrspr_Soll = null;
        string ossISO2LandUrspr_Haben = null;
        // Origin-country values use the same side rule, flag naming and two-character check as the
        // destination countries above.
        if (line.Contains("OssISO2LandUrspr_ZuwGKto") || line.Contains("OssISO2LandUrspr_ZuwKto"))
        {
          if (habenFlag)
          {
            ossISO2LandUrspr_Soll = line.Contains("OssISO2LandUrspr_ZuwGKto") && !string.IsNullOrEmpty(line["OssISO2LandUrspr_ZuwGKto"].Value) ? line["OssISO2LandUrspr_ZuwGKto"].Value : null;
            if (!((ossISO2LandUrspr_Soll == null) || (ossISO2LandUrspr_Soll.Length != 2)))
            {
              flagOssISO2LandUrspr_Haben = true;
            }
            ossISO2LandUrspr_Haben = line.Contains("OssISO2LandUrspr_ZuwKto") && !string.IsNullOrEmpty(line["OssISO2LandUrspr_ZuwKto"].Value) ? line["OssISO2LandUrspr_ZuwKto"].Value : null;
            if (!((ossISO2LandUrspr_Haben == null) || (ossISO2LandUrspr_Haben.Length != 2)))
            {
              flagOssISO2LandUrspr_Soll = true;
            }
          }
          else
          {
            ossISO2LandUrspr_Haben = line.Contains("OssISO2LandUrspr_ZuwGKto") && !string.IsNullOrEmpty(line["OssISO2LandUrspr_ZuwGKto"].Value) ? line["OssISO2LandUrspr_ZuwGKto"].Value : null;
            if (!((ossISO2LandUrspr_Haben == null) || (ossISO2LandUrspr_Haben.Length != 2)))
            {
              flagOssISO2LandUrspr_Haben = true;
            }
            ossISO2LandUrspr_Soll = line.Contains("OssISO2LandUrspr_ZuwKto") && !string.IsNullOrEmpty(line["OssISO2LandUrspr_ZuwKto"].Value) ? line["OssISO2LandUrspr_ZuwKto"].Value : null;
            if (!((ossISO2LandUrspr_Soll == null) || (ossISO2LandUrspr_Soll.Length != 2)))
            {
              flagOssISO2LandUrspr_Soll = true;
            }
          }
        }

        //Steuersatz in Prozent am Gegen-bzw. Kontofür Ursprungsland
        var flagOssStSatzUrspr_Soll = false;
        var flagOssStSatzUrspr_Haben = false;
        decimal ossStSatzUrspr_Soll = 0;
        decimal ossStSatzUrspr_Haben = 0;
        // Origin rates are handled like the destination rates: the value goes to a side by
        // habenFlag, and a value above 0 sets the flag named after the input field.
        if (line.Contains("OssStSatzUrspr_ZuwGKto") || line.Contains("OssStSatzUrspr_ZuwKto"))
        {
          if (habenFlag)
          {
            ossStSatzUrspr_Soll = line.Contains("OssStSatzUrspr_ZuwGKto") && !string.IsNullOrEmpty(line["OssStSatzUrspr_ZuwGKto"].Value) ? Convert.ToDecimal(line["OssStSatzUrspr_ZuwGKto"].Value) : 0;
            if (ossStSatzUrspr_Soll > 0)
            {
              flagOssStSatzUrspr_Haben = true;
            }
            ossStSatzUrspr_Haben = line.Contains("OssStSatzUrspr_ZuwKto") && !string.IsNullOrEmpty(line["OssStSatzUrspr_ZuwKto"].Value) ? Convert.ToDecimal(line["OssStSatzUrspr_ZuwKto"].Value) : 0;
            if (ossStSatzUrspr_Haben > 0)
            {
              flagOssStSatzUrspr_Soll = true;
            }
          }
          else
          {
            ossStSatzUrspr_Haben = line.Contains("OssStSatzUrspr_ZuwGKto") && !string.IsNullOrEmpty(line["OssStSatzUrspr_ZuwGKto"].Value) ? Convert.ToDecimal(line["OssStSatzUrspr_ZuwGKto"].Value) : 0;
            if (ossStSatzUrspr_Haben > 0)
            {
              flagOssStSatzUrspr_Haben = true;
            }
            ossStSatzUrspr_Soll = line.Contains("OssStSatzUrspr_ZuwKto") && !string.IsNullOrEmpty(line["OssStSatzUrspr_ZuwKto"].Value) ? Convert.ToDecimal(line["OssStSatzUrspr_ZuwKto"].Value) : 0;
            if (ossStSatzUrspr_Soll > 0)
            {
              flagOssStSatzUrspr_Soll = true;
            }
          }
        }

        //Skonto Uesrpungsland
        var flagOssISO2LandUrspr_Skonto = false;
        string ossISO2LandUrspr_Skonto = null;
        if (line.Contains("OssISO2LandUrspr_Skonto") && line["OssISO2LandUrspr_Skonto"].Value.Trim() != string.Empty)
        {
          ossISO2LandUrspr_Skonto = line["OssISO2LandUrspr_Skonto"].Value;
          if (ossISO2LandUrspr_Skonto.Length == 2)
          {
            flagOssISO2LandUrspr_Skonto = true;
          }
        }

        //Skonto Steuersatz
        var flagOssISO2StSatzUrspr_Skonto = false;
        decimal ossISO2StSatzUrspr_Skonto = 0;
        if (line.Contains("OssISO2StSatzUrspr_Skonto") && Convert.ToDecimal(line["OssISO2StSatzUrspr_Skonto"].Value) != 0)
        {
          ossISO2StSatzUrspr_Skonto = Convert.ToDecimal(line["OssISO2StSatzUrspr_Skonto"].Value);
          flagOssISO2StSatzUrspr_Skonto = true;
        }

        //Datev Bestimmungsland
        var flagDatev_ISO2Land = false;
        string datev_ISO2Land = null;
        // Datev OSS country, read without a side switch and valid only when exactly two characters
        // long.
        if (line.Contains("OssISO2Land_Datev") && line["OssISO2Land_Datev"].Value.Trim() != string.Empty)
        {
          datev_ISO2Land = line["OssISO2Land_Datev"].Value;
          if (datev_ISO2Land.Length == 2)
          {
            flagDatev_ISO2Land = true;
          }
        }

        //Datev Steuersatz
        var flagDatev_EUStSatz = false;
        decimal datev_EUStSatz = 0;
        // Unlike the side-based rates, any non-zero value sets the flag here, a negative one
        // included; the same holds for the two Skonto rates above.
        if (line.Contains("OssISO2StSatz_Datev") && Convert.ToDecimal(line["OssISO2StSatz_Datev"].Value) != 0)
        {
          datev_EUStSatz = Convert.ToDecimal(line["OssISO2StSatz_Datev"].Value);
          flagDatev_EUStSatz = true;
        }

        //Datev Uesrpungsland
        var flagDatev_ISO2Land_Urspr = false;
        string datev_ISO2Land_Urspr = null;
        if (line.Contains("OssISO2LandUrspr_Datev") && line["OssISO2LandUrspr_Datev"].Value.Trim() != string.Empty)
        {
          datev_ISO2Land_Urspr = line["OssISO2LandUrspr_Datev"].Value;
          if (datev_ISO2Land_Urspr.Length == 2)
          {
            flagDatev_ISO2Land_Urspr = true;
          }
        }

        //Datev Steuersatz
        var flagDatev_EUStSatz_Urspr = false;
        decimal datev_EUStSatz_Urspr = 0;
        if (line.Contains("OssISO2StSatzUrspr_Datev") && Convert.ToDecimal(line["OssISO2StSatzUrspr_Datev"].Value) != 0)
        {
          datev_EUStSatz_Urspr = Convert.ToDecimal(line["OssISO2StSatzUrspr_Datev"].Value);
          flagDatev_EUStSatz_Urspr = true;
        }


        //den Sache ggf. stornieren:
        if (storno == 2 || storno == 8)
        {
          // Runs after every side-dependent assignment, so accounts, labels, keys and OSS values
          // keep the placement chosen by the original marker. Only the habenFlag handed to
          // MtaBuchungssatz is inverted, for storno 2 and 8.
          habenFlag = !habenFlag;
        }

        //Fehlerausgabe einer ungültigen Datenzeile / Validierung der Sätze und Ausgabe der Fehlermeldung
        if (!(kto.HasValue && gKto.HasValue))
        {
          // Reached when either account is still null. Later checks overwrite earlier ones, so
          // with both pairs partly mapped the Soll/Haben text wins, and if no pattern matches only
          // the list of further values is shown. Yes skips the row; No ends the method before
          // WriteFile, so nothing is written.
          string meldungAnfang = $"In Datensatz Nr. {counter} fehlt das ";
          string kontoMeldung = "";
          if (_ktoField && !_gKtoField)
          {
            kontoMeldung = meldungAnfang + "Gegenkonto.";
          }
          if (!_ktoField && _gKtoField)
          {
            kontoMeldung = meldungAnfang + "Konto.";
          }
          if (_soll && !_haben)
          {
            kontoMeldung = meldungAnfang + "Habenkonto.";
          }
          if (!_soll && _haben)
          {
            kontoMeldung = meldungAnfang + "Sollkonto.";
          }
          // ToShortDateString uses the current culture; null Beleg fields appear as empty quotes
          // because string concatenation treats null as empty.
          string weitereWerte = "Weitere Werte des Datensatzes: \n Buchungsdatum:\t \"" + buchungsDatum.Date.ToShortDateString() + "\" \n Belegfeld1:\t \"" + belegFeld1 + "\" \n Belegfeld2:\t \"" + belegFeld2 + "\" \n Buchungstext:\t \"" + buchungsText + "\" \n\n Möchten sie mit der Konvertierung fortfahren?";
          if (MessageBox.Show(kontoMeldung + weitereWerte, "Buchungen konvertieren", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
          {
            continue;
          }
          return;
        }

        //Validierung 2 OSS-Felder
        string ossMeldung = "";
        // Each rate without its two-letter country adds one line; all lines appear together in one
        // dialog, and Yes or No skips the row or stops the run, as in the account dialog.
        if (flagOssStSatz_Soll && !flagOssISO2Land_Soll)
        {
          ossMeldung = "OSS-Bestimmungsland am Konto:" + Environment.NewLine;
        }
        if (flagOssStSatz_Haben && !flagOssISO2Land_Haben)
        {
          ossMeldung = ossMeldung + "OSS-Bestimmungsland am Gegenkonto:" + Environment.NewLine;
        }
        if (flagOssStSatzUrspr_Soll && !flagOssISO2LandUrspr_Soll)
        {
          ossMeldung = ossMeldung + "OSS-Ursprungsland am Konto:" + Environment.NewLine;
        }
        if (flagOssStSatzUrspr_Haben && !flagOssISO2LandUrspr_Haben)
        {
          ossMeldung = ossMeldung + "OSS-Ursprungsland am Gegenkonto:" + Environment.NewLine;
        }
        if (flagDatev_EUStSatz && !flagDatev_ISO2Land)
        {
          ossMeldung = ossMeldung + "OSS-Bestimmungsland Datev:" + Environment.NewLine;
        }
        if (flagDatev_EUStSatz_Urspr && !flagDatev_ISO2Land_Urspr)
        {
          ossMeldung = ossMeldung + "OSS-Ursprungsland Datev:" + Environment.NewLine;
        }
        if (flagOssISO2StSatz_Skonto && !flagOssISO2Land_Skonto)
        {
          ossMeldung = ossMeldung + "OSS-Bestimmungsland Skonto:" + Environment.NewLine;
        }
        if (flagOssISO2StSatzUrspr_Skonto && !flagOssISO2LandUrspr_Skonto)
        {
          ossMeldung = ossMeldung + "OSS-Ursprungsland Skonto:" + Environment.NewLine;
        }
        if (ossMeldung != "")
        {
          ossMeldung = ossMeldung + $"In Datensatz Nr. {counter} fehlt das ISO2-Kennzeichen." + Environment.NewLine + "Ein Import dieses Datensatzes ist nicht möglich. Soll die Konvertierung fortgesetzt werden?";
          if (MessageBox.Show(ossMeldung, "Buchungen konvertieren", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
          {
            continue;
          }
          return;
        }

        // Bookings are grouped by calendar month: the first FibBuchung with the same year and
        // month is reused, so two rows from one month share a group.
        var fibuBuchung = mtaMandant.FibBuchungs
          .Where(fb => fb.BuchungsZeitraum.Year == buchungsDatum.Year && fb.BuchungsZeitraum.Month == buchungsDatum.Month)
          .FirstOrDefault();

        if (fibuBuchung == null)
        {
          // New group for a month not seen yet, created with NeuOhneAbfrage set; it joins the
          // mandant list only after its first booking is added below.
          fibuBuchung = new MtaFibBuchung(buchungsDatum.Year, buchungsDatum.Month, 0)
          {
            NeuOhneAbfrage = true
          };
        }

        // kto and gKto are non-null here because of the check above. kto, subKto, kontoErweiterung
        // and kontoBezeichnung reach the Haben-named properties; gKto, gSubKto, kontoErweiterung2
        // and kontoBezeichnung2 reach the Soll-named ones. SteuerSchluesselAutomatik is set to 1
        // for each booking.
        var buchungsSatz = new MtaBuchungssatz(kto.Value, gKto.Value, habenFlag, buchungsDatum, betrag, buchungsText)
        {
          GrundAngaben =
          {
            SteuerSchluesselAutomatik = 1,
            Beleg1 = belegFeld1,
            Beleg2 = belegFeld2,
            Zusatzfeld1 = zusatzfeld1,
            KontoBezeichungHaben = kontoBezeichnung,
            KontoBezeichnungSoll = kontoBezeichnung2,
            Storno = storno,
            SteuerSchluesselNummerHaben = steuerschluesselNrHaben,
            SteuerSchluesselNummerSoll = steuerschluesselNrSoll,
            DatevSteuerSchluesselNrHaben = datevSteuerschluesselNrHaben,
            DatevSteuerSchluesselNrSoll = datevSteuerschluesselNrSoll,
            SteuerSchluesselNummerSkonto = steuerschluesselNrSkonto,
            Menge1 = menge1,
            Menge2 = menge2,
            Menge3 = menge3,
            DevisenISO = devisenIso,
            DevisenKursFremd = devisenKurs,
            SepaMandatsReferenz = null,
            KontonummerErweiterungSoll = gSubKto,
            KontonummerErweiterungHaben = subKto,
            UnterkontenArtHaben = kontoErweiterung,
            UnterkontenArtSoll = kontoErweiterung2,
            UmsatzSteuerIdNummer = umsatzSteuerIdNummer,
            FibuLeistungsdatum = fibuLeistungsDatum,
            OssISO2Land_Soll = ossISO2Land_Soll,
            OssISO2Land_Haben = ossISO2Land_Haben,
            OssISO2Land_Skonto = ossISO2Land_Skonto,
            OssStSatz_Soll = ossStSatz_Soll,
            OssStSatz_Haben = ossStSatz_Haben,
            OssStSatz_Skonto = ossISO2StSatz_Skonto,
            UStIdentUrsprung = ustIdentUrsprung,
            OssISO2LandUrspr_Soll = ossISO2LandUrspr_Soll,
            OssISO2LandUrspr_Haben = ossISO2LandUrspr_Haben,
            OssISO2LandUrspr_Skonto = ossISO2LandUrspr_Skonto,
            OssStSatzUrspr_Soll = ossStSatzUrspr_Soll,
            OssStSatzUrspr_Haben = ossStSatzUrspr_Haben,
            OssStSatzUrspr_Skonto = ossISO2StSatzUrspr_Skonto,
            DatevISO2Land = datev_ISO2Land,
            DatevEUStSatz = datev_EUStSatz,
            DatevISO2LandUrspr = datev_ISO2Land_Urspr,
            DatevEUStSatzUrspr = datev_EUStSatz_Urspr
          }
        };

        // A zero Skonto amount leaves BetragSkonto unassigned.
        if (skontoBetrag != 0)
        {
          buchungsSatz.GrundAngaben.BetragSkonto = skontoBetrag;
        }

        //Buchungsbelege
        if (hatBuchungsBeleg)
        {
          // The document list comes from the header's MtaBelege object, not from the row value.
          var belege = line["Buchungsbeleg"].ExportHeader.MtaBelege.GetData();
          buchungsSatz.BelegeGesamt = belege;
        }

        //Offene-Posten
        if (hatOPFlag)
        {
          // Only the lock marker, the lock date and the optional dates come from the row; each
          // optional date is copied only when present.
          buchungsSatz.OffenePosten = new MtaOffenePosten
          {
            SkontoProzentsatz1 = opSkontoProzentSatz1,
            SkontoProzentsatz2 = opSkontoProzentsatz2,
            SkontoFaehigerBetrag = opSkontoFaehigerBetrag,
            SperrKennzeichen = debitorenPostenSperre,
            GesperrtBis = debitorenPostenSperrDatum
          };

          if (fibuBelegDatum.HasValue)
          {
            buchungsSatz.OffenePosten.OpBelegDatum = fibuBelegDatum.Value;
          }

          if (rechnungFaelligkeitsDatum.HasValue)
          {
            buchungsSatz.OffenePosten.FaelligkeitsDatum = rechnungFaelligkeitsDatum.Value;
          }

          if (skontoDatum1.HasValue)
          {
            buchungsSatz.OffenePosten.SkontoDatum1 = skontoDatum1.Value;
          }

          if (skontoDatum2.HasValue)
          {
            buchungsSatz.OffenePosten.SkontoDatum2 = skontoDatum2.Value;
          }

          //Fallbackmechanismus für das ValutaDatum
          buchungsSatz.OffenePosten.ValutaDatum = valutaDatum.GetValueOrDefault(buchungsDatum);
          // OpNummer comes from Beleg2Op and OpBuchungsText from BuTxtOp; either can be null when
          // another field triggered the open item.
          buchungsSatz.OffenePosten.OpNummer = belegNummer;
          buchungsSatz.OffenePosten.OpBuchungsText = opBuchungsText;
        }
        else
        {
          //Hat kein OP
          buchungsSatz.OffenePosten = new MtaOffenePosten();
          // Even without open-item data each booking gets an OffenePosten object, carrying only
          // the booking date as Valuta.
          buchungsSatz.OffenePosten.ValutaDatum = buchungsDatum;
        }

        //Kostenrechnung
        if (hatKostRech)
        {
          // Created only when at least one cost number or label is non-blank; the missing ones are
          // passed as null.
          buchungsSatz.Kostenrechnung = new MtaKostenRechnung(
            kostenStelle1, kostenStelle1Bez,
            kostenStelle2, kostenStelle2Bez,
            kostenStelle3, kostenStelle3Bez);
        }

        fibuBuchung.Buchungssaetze.Add(buchungsSatz);
        // Contains keeps a reused month group from being added twice; a new group is added once,
        // after its first booking.
        if (!mtaMandant.FibBuchungs.Contains(fibuBuchung))
        {
          mtaMandant.FibBuchungs.Add(fibuBuchung);
        }
      }

      // The file is written once, after all rows. A row that throws, for example on an unparsable
      // number or date, ends the method before this call.
      writer.WriteFile();
      writer.Dispose();
    }

    /// <summary>
    /// Parses the soll haben kennzeichen.
    /// </summary>
    /// <param name="sHKz">The s h kz.</param>
    /// <exception cref="AkteImporter.Plugins.Exceptions.Base.PluginException">Das Soll/Haben Kennzeichen wurde nicht erkannt.
    /// Stellen Sie sicher, dass die Definition korrekt ist!</exception>
    private bool ParseSollHabenKennzeichen(string sHKz)
    {
      // Case-insensitive single-letter match: 'H' or 'h' returns true, 'S' or 's' returns false.
      // Any other text, including an empty string or ' H' with a space, throws a PluginException
      // carrying the rejected value.
      switch (sHKz.ToLower())
      {
        case "h":
          return true;

        case "s":
          return false;

        default:
          throw new PluginException("Das Soll/Haben Kennzeichen wurde nicht erkannt.\r\nStellen Sie sicher, dass die Definition korrekt ist!")
          {
            AffectedValue = sHKz,
            AffectedRecordHeader = "Soll/Haben Kennzeichen"
          };
      }
    }

    /// <summary>
    /// Holt nur den Betragswert ohne SHK.
    /// </summary>
    /// <param name="input">Der Eingabewert.</param>
    private decimal GetBetragFromBetragMitSollHabenKennzeichen(string input)
    {
      //Entfernt die Zahlen und . so kann man Beispielsweise ein C oder S oder eine Zahl herausfiltern.
      string sollHabenKz = Regex.Replace(input, @"[0-9,\.]*", string.Empty);
      // Strips every digit, comma and dot to isolate the marker text, then removes that text from
      // the input and parses the rest in German format. Example: '1.234,50 H' leaves ' H', trimmed
      // to 'H'; removing it gives '1.234,50 ', which parses to 1234.50. A value without a marker
      // is parsed as it is.
      sollHabenKz = sollHabenKz.Trim();

      string betrag = input;
      // Replace removes every occurrence of the marker text in the input, not only a trailing one.
      if (!string.IsNullOrEmpty(sollHabenKz))
      {
        //Entfernt Beispielsweise ein C oder S aus dem String
        betrag = input.Replace(sollHabenKz, string.Empty);
      }

      return Convert.ToDecimal(betrag, CultureInfo.GetCultureInfo("de-DE"));
    }

    /// <summary>
    /// Überpüft Header ob alle Pflichtsaugaben ausgefüllt sind.
    /// </summary>
    private FehlerMeldungen CheckHeaderEinnahmenAusgabenValidate()
    {
      // Scans the mapped headers and sets seven flags: a Betrag variant mixed with
      // Einnahmen/Ausgaben headers, SHKz mixed with them, Euro mixed with Cent variants, and an
      // Einnahmen or Ausgaben header, Euro or Cent, without its counterpart. Example: mapping
      // Einnahmen and SHKz without Ausgaben sets both the SHKz-mix flag and
      // BuchungMtaEinnahmenAusgabenFehlt.
      ExportRecordHeader einnahmenField = null;
      ExportRecordHeader ausgabenField = null;
      ExportRecordHeader einnahmenCentsField = null;
      ExportRecordHeader ausgabenCentsField = null;
      ExportRecordHeader shkzField = null;
      ExportRecordHeader betragField = null;

      // All seven flags are reset first, so a corrected mapping clears errors left by an earlier
      // Validate call.
      _fehlerMeldungen.BuchungMtaEinnahmenAusgabenFehlt = false;
      _fehlerMeldungen.BuchungMtaAusgabenEinnahmenFehlt = false;
      _fehlerMeldungen.BuchungMtaEinnahmenCentAusgabenCentFehlt = false;
      _fehlerMeldungen.BuchungMtaAusgabenCentEinnahmenCentFehlt = false;
      _fehlerMeldungen.BuchungMtaEinnahmenAusgabenCentMix = false;
      _fehlerMeldungen.BuchungMtaEinnahmenAusgabenBetragMix = false;
      _fehlerMeldungen.BuchungMtaAusgabenEinnahmenShKennz = false;

      if (ExportHeaders == null)
      {
        // With no headers every flag stays false.
        return _fehlerMeldungen;
      }

      foreach (var header in ExportHeaders)
      {
        switch (header.Name)
        {
          case "Ausgaben":
            ausgabenField = header;
            break;

          case "Einnahmen":
            einnahmenField = header;
            break;

          case "AusgabenCents":
            ausgabenCentsField = header;
            break;

          case "EinnahmenCents":
            einnahmenCentsField = header;
            break;

          case "SHKz":
            shkzField = header;
            break;

          case "Betrag":
          case "BetragCents":
          case "BetragSHKzCents":
          case "BetragSHKz":
            // Any of the four Betrag variants counts as the same amount field; with several mapped
            // only the last one seen is kept, which is enough for the null checks below.
            betragField = header;
            break;
          default:
            // continue acts on the foreach; all other headers are ignored.
            continue;
        }
      }

      // The mix checks test only presence. A Betrag variant together with any Einnahmen or
      // Ausgaben header, Euro or Cent, sets the flag.
      if (betragField != null)
      {
        if (einnahmenField != null || ausgabenField != null || einnahmenCentsField != null || ausgabenCentsField != null)
        {
          _fehlerMeldungen.BuchungMtaEinnahmenAusgabenBetragMix = true;
        }
      }

      if (shkzField != null)
      {
        if (einnahmenField != null || ausgabenField != null || einnahmenCentsField != null || ausgabenCentsField != null)
        {
          _fehlerMeldungen.BuchungMtaAusgabenEinnahmenShKennz = true;
        }
      }

      if ((einnahmenField != null || ausgabenField != null))
      {
        if (einnahmenCentsField != null || ausgabenCentsField != null)
        {
          _fehlerMeldungen.BuchungMtaEinnahmenAusgabenCentMix = true;
        }
      }

      // Euro and Cent pairs are checked separately; mapping only EinnahmenCents sets the Cent
      // flag, not the Euro one.
      if (einnahmenField != null && ausgabenField == null)
      {
        _fehlerMeldungen.BuchungMtaEinnahmenAusgabenFehlt = true;
      }

      if (einnahmenField == null && ausgabenField != null)
      {
        _fehlerMeldungen.BuchungMtaAusgabenEinnahmenFehlt = true;
      }

      if (einnahmenCentsField != null && ausgabenCentsField == null)
      {
        _fehlerMeldungen.BuchungMtaEinnahmenCentAusgabenCentFehlt = true;
      }

      if (einnahmenCentsField == null && ausgabenCentsField != null)
      {
        _fehlerMeldungen.BuchungMtaAusgabenCentEinnahmenCentFehlt = true;
      }

      return _fehlerMeldungen;
    }

    /// <summary>
    /// Checks the header user definitions.
    /// </summary>
    private FehlerMeldungen CheckHeaderUserDefinitionsValidate()
    {
      // Clears the definition flag, then sets it if any header with data-defined definitions fails
      // CheckDataDefinedHeaderDefinitions. Returns the shared object whenever BuildFehlerListe
      // yields any entry, whichever flag produced it, and null otherwise. WriteLines treats any
      // non-null result as a reason not to export.
      _fehlerMeldungen.UserDefininedDefinitionZuweisungFehlt = false;

      foreach (var header in ExportHeaders)
      {
        //Prüft ob Definitionen vorhanden sind
        if (!header.HasDataDefinedDefinitions())
        {
          // Headers without data-defined definitions have nothing to assign and are skipped.
          continue;
        }

        //Header enthält Definitionen und muss überprüft werden
        if (!header.CheckDataDefinedHeaderDefinitions())
        {
          _fehlerMeldungen.UserDefininedDefinitionZuweisungFehlt = true;
        }
      }


      if (_fehlerMeldungen.BuildFehlerListe().Count != 0)
      {
        return _fehlerMeldungen;
      }

      return null;
    }

    /// <summary>
    /// Called when [Dispose].
    /// </summary>
    /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      // Only forwards to the base class; the MtaDocumentWriter is a local of WriteLines and is
      // disposed there after WriteFile.
      base.Dispose(disposing);
    }
  }
}
