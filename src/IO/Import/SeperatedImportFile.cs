/*
 * Turns raw text rows into a trimmed table of fields for the base ImportFile. Each row is split
 * either at the configured separator or by fixed column lengths. The table is rebuilt from the
 * stored rows in the constructor and again before each GetLines or GetHeaderLine call, so changes
 * to the import settings made after construction take effect on the next read.
 */
using System.Collections.Generic;
using System.Linq;
using AkteImporter.Helpers;
using AkteImporter.Models;

namespace AkteImporter.IO.Import
{
    public class SeperatedImportFile : ImportFile
    {
        private string[] rows;

        public SeperatedImportFile(string[] rows, ImportSettings settings)
            : base(settings)
        {
            this.rows = rows;
            configureFile();
        }

        public override IEnumerable<ImportFileLine> GetLines()
        {
            configureFile();

            foreach (var line in base.GetLines())
            {
                yield return line;
            }
        }

        public override string[] GetHeaderLine()
        {
            configureFile();
            return base.GetHeaderLine();
        }

        private void configureFile()
        {
            var rowCount = rows.Count();

            fileStructure = new string[rowCount][];

            for (var i = 0; i < rowCount; i++)
            {
                if (ImportFileSettings.HasValidSeparator)
                {
                    fileStructure[i] = rows[i].SplitWithDelimiter(ImportFileSettings.Separator.Value, '"');
                }
                else
                {
                    fileStructure[i] = rows[i].SplitByLength(ImportFileSettings.ColumnLengths);
                }

                for (var j = 0; j < fileStructure[i].Count(); j++)
                {
                    // Quotes are removed only after splitting, and surrounding whitespace is
                    // trimmed next, so a field ' "abc" ' becomes abc.
                    fileStructure[i][j] = fileStructure[i][j].Replace("\"", ""); //Anführungszeichen werden generell aus Dateien beim Import entfernt
                    fileStructure[i][j] = fileStructure[i][j].Trim();
                }
            }
        }
    }
}
