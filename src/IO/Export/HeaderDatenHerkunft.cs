namespace AkteImporter.IO.Export
{
    using System;

    /// <summary>
    /// Describes the source of the business info this header represents.<br />
    /// </summary>
    [Serializable]
    [Flags]
    public enum HeaderDatenHerkunft
    {
        /// <summary>
        /// No source has been set for this header yet.
        /// </summary>
        Default = 0,

        /// <summary>
        /// This header represents a field from the account system.
        /// </summary>
        Importdaten = 1, 

        /// <summary>
        /// This header represents a predefined value.
        /// </summary>
        Vordefiniert = 2,

        /// <summary>
        /// The standard source: a field from the account system, the same as Importdaten.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        Standard = Importdaten
    }
}
