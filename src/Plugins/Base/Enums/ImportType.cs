namespace AkteImporter.Plugins.Base.Enums
{
    /// <summary>
    /// A list of flags for the type of import. An import can have more than one type.
    /// </summary>
    public enum ImportType
    {
        /// <summary>
        /// No filter: every import type.
        /// </summary>
        NONE = 0,

        /// <summary>
        /// Describes an accounting log.
        /// </summary>
        Buchungen = 1, 

        /// <summary>
        /// Describes a text file in umsatz format.
        /// </summary>
        UmsatzTXT = 2, 

        /// <summary>
        /// Describes an import of Cost data.
        /// </summary>
        KostBuchung = 4
    }
}
