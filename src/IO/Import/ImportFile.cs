using System.Collections.Generic;
using System.Linq;
using AkteImporter.Models;

namespace AkteImporter.IO.Import
{
    /// <summary>
    /// Import data held as rows of cell strings; ReadFrom is a 1-based line number.
    /// </summary>
    public class ImportFile
    {
        protected string[][] fileStructure;

        /// <summary>
        /// Importeinstellungen
        /// </summary>
        public ImportSettings ImportFileSettings { get; protected set; }

        /// <summary>
        /// Neue Instanz der ImportFile Klasse
        /// </summary>
        /// <param name="settings">ImportSettings</param>
        protected ImportFile(ImportSettings settings)
        {
            SetImportFileSettings(settings);
        }


        /// <summary>
        /// Neue Instanz der ImportFile-Klasse
        /// </summary>
        /// <param name="structure">Geladene Import Rohdaten</param>
        /// <param name="settings">Importeinstellungen</param>
        public ImportFile(string[][] structure, ImportSettings settings)
            : this(settings)
        {
            fileStructure = structure;
        }

        /// <summary>
        /// Setzt die Importeinstellungen
        /// </summary>
        /// <param name="settings">Importeinstellungen</param>
        public virtual void SetImportFileSettings(ImportSettings settings)
        {
            ImportFileSettings = settings;
        }

        /// <summary>
        /// Ermittelt die Spaltennamen
        ///
        /// Wenn leere headerzeile angegeben ist, werden die Spaltennamen des Importformates
        /// auf "Spalte1", "Spalte2" ff gesetzt.
        /// </summary>
        /// <returns>Array mit Spaltennamen</returns>
        public virtual string[] GetHeaderLine()
        {
            // The header line is the row at ReadFrom, whether or not it really holds column names.
            string[] headerResult = fileStructure[ImportFileSettings.ReadFrom - 1];

            if (ImportFileSettings.HasColumnHeader)
            {
                return headerResult;
            }

            var count = headerResult.Count();

            var columnNames = new string[count];

            for (int i = 0; i < count; i++)
            {
                columnNames[i] = "Spalte" + (i + 1);
            }

            return columnNames;
        }

        /// <summary>
        /// Ermittelt die Spaltennamen aus den definierten Spaltenlängen
        /// </summary>
        /// <returns>Array mit Spaltennamen</returns>
        public virtual string[] GetFixedColumnsHeaderLine()
        {
            List<string> names = new List<string>();

            foreach (var info in ImportFileSettings.ColumnLengths)
            {
                names.Add(info.ColumnName);
            }

            return names.ToArray();
        }

        /// <summary>
        /// Ermittelt die nichtleere Zeilen des zu ladenden Datenbestandes
        /// des aktuell angegebenen Importformates
        /// </summary>
        /// <returns>Gibt das erste Array des Importformates zurück</returns>
        public virtual IEnumerable<ImportFileLine> GetLines()
        {
            int importCount = fileStructure.Count();
            // ReadCount acts as the last line number to read, not as a number of lines; 0 or a
            // value past the end reads to the last line.
            int readTo = (ImportFileSettings.ReadCount >= importCount) || (ImportFileSettings.ReadCount == 0) ? importCount : ImportFileSettings.ReadCount;
            for (int i = ImportFileSettings.ReadFrom; i <= readTo; i++)
            {
                if (ImportFileSettings.HasColumnHeader
                    && i == ImportFileSettings.ReadFrom)
                {
                    // With a column header the first read line is skipped, so data starts at
                    // ReadFrom + 1.
                    continue;
                }

                // The reported line number is 1-based, so row i sits at index i - 1.
                yield return new ImportFileLine(i, fileStructure[i - 1]);
            }
        }
    }
}
