namespace AkteImporter.IO.Export
{
    /// <summary>
    /// Describes what the definition of the Export Record Header is.
    /// </summary>
    public enum DefinitionType
    {
        /// <summary>
        /// The definition it describes what the complete parsed content shall be.
        /// </summary>
        Is,

        /// <summary>
        /// The definition describes something the content contains.
        /// </summary>
        Contains,

        /// <summary>
        /// Content must begin with the definition value.
        /// </summary>
        StartsWith,

        /// <summary>
        /// Content must end with the definition value.
        /// </summary>
        EndsWith,

        /// <summary>
        /// Content must be a positive value.
        /// </summary>
        IsPositive,

        /// <summary>
        /// Content must be a negative value.
        /// </summary>
        IsNegative,
    }
}
