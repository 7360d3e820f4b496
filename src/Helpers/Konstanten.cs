/*
 * Holds the fixed field names for the UMS, MTA and DEF sections as string constants, so the rest
 * of the program refers to the same spellings.
 */
namespace AkteImporter.Helpers
{
    /// <summary>
    /// Contains only constants and no instance members. Because they are const, their values are
    /// copied into each calling assembly at compile time, so changing one means rebuilding every
    /// assembly that uses it.
    /// </summary>
    public class Konstanten
    {
        #region Standardfelder Umsatzdatei (UMS)
        /// <summary>
        /// UMS field names; the exact spelling and case of each value matter wherever strings are
        /// compared ordinally.
        /// </summary>
        public const string UmsatzTxtBlz = "Blz";
        public const string UmsatzTxtAgBlz = "AgBlz";
        public const string UmsatzTxtKtoNr = "KtoNr";
        public const string UmsatzTxtAgKtoNr = "AgKtoNr";
        /// <summary>
        /// This value is all lowercase, unlike the neighbouring values.
        /// </summary>
        public const string UmsatzTxtIban = "iban";
        public const string UmsatzTxtAuszugsNr = "AuszugsNr";
        public const string UmsatzTxtValuta = "Valuta";
        public const string UmsatzTxtPrimanota = "Primanota";
        
        /// <summary>
        /// A numbered series from 1 to 14, where only the number changes.
        /// </summary>
        public const string UmsatzTxtVwZwck1 = "VwZwck1";
        public const string UmsatzTxtVwZwck2 = "VwZwck2";
        public const string UmsatzTxtVwZwck3 = "VwZwck3";
        public const string UmsatzTxtVwZwck4 = "VwZwck4";
        public const string UmsatzTxtVwZwck5 = "VwZwck5";
        public const string UmsatzTxtVwZwck6 = "VwZwck6";
        public const string UmsatzTxtVwZwck7 = "VwZwck7";
        public const string UmsatzTxtVwZwck8 = "VwZwck8";
        public const string UmsatzTxtVwZwck9 = "VwZwck9";
        public const string UmsatzTxtVwZwck10 = "VwZwck10";
        public const string UmsatzTxtVwZwck11 = "VwZwck11";
        public const string UmsatzTxtVwZwck12 = "VwZwck12";
        public const string UmsatzTxtVwZwck13 = "VwZwck13";
        public const string UmsatzTxtVwZwck14 = "VwZwck14";
        
        /// <summary>
        /// These two values differ only in their text, so a typo in one would not affect the other.
        /// </summary>
        public const string UmsatzTxtBuText = "BuText";
        public const string UmsatzTxtTxtSchl = "TxtSchl";
        
        public const string UmsatzTxtKdeRefScheckNr = "KdeRefScheckNr";
        /// <summary>
        /// "Betrag" is also the value of BuchungMtaBetrag, so these two constants are equal as
        /// strings, even though they belong to different sections.
        /// </summary>
        public const string UmsatzTxtBetrag = "Betrag";
        public const string UmsatzTxtBelastung = "Belastung";
        public const string UmsatzTxtGutschrift = "Gutschrift";
        public const string UmsatzTxtAnzUmsaetze = "AnzUmsaetze";
        public const string UmsatzTxtBuTag = "BuTag";
        public const string UmsatzTxtAuftrgGeber1 = "AuftrgGeber1";
        public const string UmsatzTxtAuftrgGeber2 = "AuftrgGeber2";
        public const string UmsatzTxtGvc = "Gvc";
        #endregion Standardfelder Umsatzdatei (UMS)

        #region Standardfelder Belegtext auf Positionsebene (MTA)
        /// <summary>
        /// MTA field names. Several values come in pairs, with and without "Cents", and the two
        /// forms are separate strings.
        /// </summary>
        public const string BuchungMtaBetrag = "Betrag";
        public const string BuchungMtaBetragCents = "BetragCents";
        public const string BuchungMtaBetragShKz = "BetragSHKz";
        public const string BuchungMtaBetragShKzCents = "BetragSHKzCents";
        public const string BuchungMtaShKz = "SHKz";
        public const string BuchungMtaEinnahmen = "Einnahmen";
        public const string BuchungMtaAusgaben = "Ausgaben";
        public const string BuchungMtaEinnahmenCents = "EinnahmenCents";
        public const string BuchungMtaAusgabenCents = "AusgabenCents";
        /// <summary>
        /// The value starts with a lowercase letter, although the constant name does not.
        /// </summary>
        public const string BuchungMtaBuSchluessel = "buSchluessel";
        /// <summary>
        /// Values in this group start with "10it" in lowercase, which differs from the "10It" in
        /// the constant names.
        /// </summary>
        public const string BuchungMta10ItStSchlGKto = "10itStSchlGKto";
        public const string BuchungMta10ItStSchlKto = "10itStSchlKto";
        public const string BuchungMtaDatevStSchl = "DatevStSchl";
        public const string BuchungMta10ItStSchlSkto = "10itStSchlSkto";
        public const string BuchungMtaKto = "Kto";
        public const string BuchungMtaGKto = "GKto";
        public const string BuchungMtaSKto = "SKto";
        public const string BuchungMtaHKto = "HKto";
        public const string BuchungMtaKtoBez = "KtoBez";
        public const string BuchungMtaGKtoBez = "GKtoBez";
        public const string BuchungMtaHKtoBez = "HKtoBez";
        public const string BuchungMtaSKtoBez = "SKtoBez";
        public const string BuchungMtaBuTxt = "BuTxt";
        public const string BuchungMtaZusatzfeld1 = "Zusatzfeld1";
        public const string BuchungMtaBelegDtm = "BelegDtm";
        public const string BuchungMtaBeleg1 = "Beleg1";
        public const string BuchungMtaBeleg2 = "Beleg2";
        public const string BuchungMtaBeleg12 = "Beleg12";
        public const string BuchungMtaUStIdNr = "UStIdNr";
        public const string BuchungMtaSktoBetrag = "SktoBetrag";
        public const string BuchungMtaSktoBetragCents = "SktoBetragCents";
        public const string BuchungMtaMenge1 = "Menge1";
        public const string BuchungMtaMenge2 = "Menge2";
        public const string BuchungMtaMenge3 = "Menge3";
        public const string BuchungMtaMenge1Nks = "Menge1Nks";
        public const string BuchungMtaMenge2Nks = "Menge2Nks";
        public const string BuchungMtaMenge3Nks = "Menge3Nks";
        public const string BuchungMtaDtmFaelligkeit = "DtmFaelligkeit";
        public const string BuchungMtaKost1Nr = "Kost1Nr";
        public const string BuchungMtaKost2Nr = "Kost2Nr";
        public const string BuchungMtaKost3Nr = "Kost3Nr";
        public const string BuchungMtaBezKost1 = "BezKost1";
        public const string BuchungMtaBezKost2 = "BezKost2";
        public const string BuchungMtaBezKost3 = "BezKost3";
        public const string BuchungMtaDtmValuta = "DtmValuta";
        public const string BuchungMtaDtmLDatum = "DtmLDatum";
        public const string BuchungMta10ItStSchlZuwGKto = "10itStSchlZuwGKto";
        public const string BuchungMta10ItStSchlZuwKto = "10itStSchlZuwKto";
        /// <summary>
        /// The constant name ends in "Skonto", but the value ends in "Skto"; code that uses this
        /// field relies on the value.
        /// </summary>
        public const string BuchungMta10ItStSchlZuwSkonto = "10itStSchlZuwSkto";
        public const string BuchungMtaUStIdentUrsprung = "UStIdentUrsprung";
        public const string BuchungMtaOssISO2Land_ZuwGKto = "OssISO2Land_ZuwGKto";
        /// <summary>
        /// The value contains "OssISO2StSatz" while the name has "OssStSatz"; in this block the
        /// name and value do not always follow the same pattern.
        /// </summary>
        public const string BuchungMtaOssStSatz_ZuwGKto = "OssISO2StSatz_ZuwGKto";
        public const string BuchungMtaOssISO2Land_ZuwKto = "OssISO2Land_ZuwKto";
        public const string BuchungMtaOssStSatz_ZuwKto = "OssISO2StSatz_ZuwKto";
        public const string BuchungMtaOssISO2Land_Datev = "OssISO2Land_Datev";
        public const string BuchungMtaOssStSatz_Datev = "OssISO2StSatz_Datev";
        public const string BuchungMtaOssISO2Land_Skonto = "OssISO2Land_Skonto";
        public const string BuchungMtaOssStSatz_Skonto = "OssISO2StSatz_Skonto";
        public const string BuchungMtaOssISO2LandUrspr_ZuwGKto = "OssISO2LandUrspr_ZuwGKto";
        /// <summary>
        /// Unlike the entries just above, this value has no "ISO2".
        /// </summary>
        public const string BuchungMtaOssStSatzUrspr_ZuwGKto = "OssStSatzUrspr_ZuwGKto";
        public const string BuchungMtaOssISO2LandUrspr_ZuwKto = "OssISO2LandUrspr_ZuwKto";
        public const string BuchungMtaOssStSatzUrspr_ZuwKto = "OssStSatzUrspr_ZuwKto";
        /// <summary>
        /// In this name "Urspr" comes before "Land", but in the value it comes after.
        /// </summary>
        public const string BuchungMtaOssISO2UrsprLand_Datev = "OssISO2LandUrspr_Datev";
        public const string BuchungMtaOssStSatzUrspr_Datev = "OssISO2StSatzUrspr_Datev";
        public const string BuchungMtaOssISO2LandUrspr_Skonto = "OssISO2LandUrspr_Skonto";
        public const string BuchungMtaOssStSatzUrspr_Skonto = "OssISO2StSatzUrspr_Skonto";
        /// <summary>
        /// Soll and Haben entries come in pairs with matching value patterns.
        /// </summary>
        public const string BuchungMtaOssISO2Land_Soll = "OssISO2Land_Soll";
        public const string BuchungMtaOssISO2Land_Haben = "OssISO2Land_Haben";
        public const string BuchungMtaOssStSatz_Soll = "OssStSatz_Soll";
        public const string BuchungMtaOssStSatz_Haben = "OssStSatz_Haben";
        public const string BuchungMtaOssISO2LandUrspr_Soll = "OssISO2LandUrspr_Soll";
        public const string BuchungMtaOssISO2LandUrspr_Haben = "OssISO2LandUrspr_Haben";
        public const string BuchungMtaOssStSatzUrspr_Soll = "OssStSatzUrspr_Soll";
        public const string BuchungMtaOssStSatzUrspr_Haben = "OssStSatzUrspr_Haben";
        /// <summary>
        /// "Buchungsbeleg" is also the spelling used by the HeaderFormat member that GetBuchBelege
        /// checks.
        /// </summary>
        public const string BuchungMtaBuchungsbeleg = "Buchungsbeleg";
        #endregion Standardfelder Belegtext auf Positionsebene (MTA)

        #region Standardfelder im Defaultabschnitt (DEF)
        /// <summary>
        /// DEF values are readable labels with spaces and an umlaut, so a change to their text
        /// changes the key itself.
        /// </summary>
        public const string BuchungMtaDefKennzHaben = "Kennzeichen für Haben";
        public const string BuchungMtaDefKennzSoll = "Kennzeichen für Soll";
        public const string BuchungMtaDefKennzKeinStorno = "Kennzeichen für kein Storno";
        public const string BuchungMtaDefKennzStorno = "Kennzeichen für Stornobuchung";
        public const string BuchungMtaDefKennzAufhStAuto = "Kennzeichen für Aufhebung Steuerautomatik";
        public const string BuchungMtaDefKennzStornoMitAufhStAuto = "Kennzeichen für Storno mit Aufhebung Steuerautomatik";
        public const string BuchungMtaDefKennzStSchlGKto = "Standard Def. StSchl. Gegenkonto";
        public const string BuchungMtaDefKennzStSchlKto = "Standard Def. StSchl. Konto";
        public const string BuchungMtaDefKennzStSchlSkonto = "Standard Def. StSchl. Skonto";
        #endregion Standardfelder im Defaultabschnitt (DEF)
    }
}
