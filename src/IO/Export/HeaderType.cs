namespace AkteImporter.IO.Export
{
    using System;

    /// <summary>
    /// Enumeration of HeaderTypes
    /// </summary>
    [Serializable]
    [Flags]
    public enum HeaderType
    {
        /// <summary>
        /// Describes a header not being optional nor require, nor is not visible nor predefined.
        /// </summary>
        Default = 0, 

        /// <summary>
        /// Describes an optional header.
        /// </summary>
        Optional = 1, 

        /// <summary>
        /// Describes a required header.
        /// </summary>
        Required = 2, 

        /// <summary>
        /// Describes a not visible header
        /// </summary>
        NotVisible = 4, 

        /// <summary>
        /// Describes a predefined header.
        /// </summary>
        PreDefined = 8,
    }
}
