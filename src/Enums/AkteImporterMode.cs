namespace AkteImporter.Enums
{
    /// <summary>
    /// Eine Aufzählung über die Form des Akteimporter.
    /// </summary>
    public enum AkteImporterMode
    {
        /// <summary>
        /// Value 0, the default for SetUIMode.
        /// </summary>
        Convert = 0,

        /// <summary>
        /// Value 1.
        /// </summary>
        Import = 1,
    }
}
