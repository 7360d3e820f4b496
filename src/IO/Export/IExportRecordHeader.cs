namespace AkteImporter.IO.Export
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using AkteImporter.IO.MtaDocument;

    /// <summary>
    /// Interface for an Export Record Header.
    /// </summary>
    public interface IExportRecordHeader : INotifyPropertyChanged
    {
        #region [Properties]

        /// <summary>
        /// Gets Position.
        /// </summary>
        int Position { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the title.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Gets a list of Definitions.
        /// </summary>
        List<ExportRecordHeaderDefinition> Definitions { get; }

        /// <summary>
        /// Gets or sets the content length.
        /// </summary>
        int ContentLength { get; set; }
        
        /// <summary>
        /// Gets the header format.
        /// </summary>
        HeaderFormat HeaderFormat { get; }

        /// <summary>
        /// Gets the qualified header format.
        /// </summary>
        string QualifiedHeaderFormat { get; }

        /// <summary>
        /// Gets the header type.
        /// </summary>
        HeaderType HeaderType { get; }

        /// <summary>
        /// Gets or sets the header data origin.
        /// </summary>
        HeaderDatenHerkunft HeaderDatenHerkunft { get; set; }

        /// <summary>
        /// Gets or sets Kopf Datenquelle.
        /// </summary>
        HeaderDatenHerkunft HeaderDatenQuelle { get; set; }

        /// <summary>
        /// Gets or sets Vordefinierter Wert.
        /// </summary>
        string VordefinierterWert { get; set; }

        /// <summary>
        /// Gets a value indicating whether Ist Vordefiniert.
        /// </summary>
        bool IstVordefiniert { get; }

        /// <summary>
        /// Gets or sets a value indicating whether Is Valid.
        /// </summary>
        bool IsValid { get; set; }

        /// <summary>
        /// Creates a copy of this header.
        /// </summary>
        /// <returns>The copied header.</returns>
        IExportRecordHeader Copy();

        /// <summary>
        /// Gets a value indicating whether it has Definitions.
        /// </summary>
        /// <returns>True if it has than else false.</returns>
        bool HasDefinitions();

        /// <summary>
        /// Checks only definitions that depend on the parsed data, unlike HasDefinitions which
        /// checks for any.
        /// </summary>
        bool HasDataDefinedDefinitions();


        /// <summary>
        /// Ereignis, welches durch das Ändern der Inhaltslänge ausgelöst wird.
        /// </summary>
        event EventHandler ContentLengthChanged;

        /// <summary>
        /// Compares this headers <see cref="DefinitionType.Is"/> <see cref="ExportRecordHeaderDefinition"/> with the parameter <paramref name="header"/> and returns true if they are equal.
        /// </summary>
        /// <param name="header">Another header that is compared with this header instance.</param>
        /// <returns>True if <paramref name="header"/> equals this instance else false.</returns>
        bool CompareDefinitions(ExportRecordHeader header);
        #region AkteImporter MTA Extensions

        /// <summary>
        /// Gets or sets the Document <see cref="MtaBelege"/> to be used to parse Document information.
        /// </summary>
        MtaBelege MtaBelege { get; set; }

        /// <summary>
        /// Gets or sets the path to the Accounting document. Can be a network location.
        /// </summary>
        string BuchBelegPfad { get; set; }

        /// <summary>
        /// Gets or sets the path to the information data file.
        /// </summary>
        string QuelldatenPfad { get; set; }

        /// <summary>
        /// Gets or sets the file extension of the accounting document.
        /// </summary>
        string BuchBelegExtension { get; set; }

        /// <summary>
        /// Gets or sets the separator of the accounting document.
        /// </summary>
        char? BuchBelegSeparator { get; set; }
        #endregion
        #endregion
    }
}
