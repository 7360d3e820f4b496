/*
 * Pairs a 1-based import line number with that line's cell values, as ImportFile.GetLines yields
 * them.
 */
namespace AkteImporter.IO.Import
{
    public class ImportFileLine
    {
        public int LineNumber { get; private set; }
        public string[] LineResult { get; private set; }

        public ImportFileLine(int lineNumber, string[] lineResult)
        {
            LineNumber = lineNumber;
            LineResult = lineResult;
        }
    }
}
