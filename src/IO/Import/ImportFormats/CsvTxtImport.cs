using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using AkteImporter.IO.Import.Attributes;

namespace AkteImporter.IO.Import.ImportFormats
{
    [ImportInformation(true, true, true)]
    public class CsvTxtImport : ImportPlugin
    {
        private StreamReader _streamReader;

        public CsvTxtImport(string path) : base(path)
        {
            // Encoding.Default is the machine's ANSI code page, so a UTF-8 file may show wrong
            // umlauts.
            _streamReader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read), Encoding.Default);
        }

        public IEnumerable<string> ReadLine()
        {
            // Every pass starts at the beginning of the file, also after a pass stopped early;
            // dropping buffered data keeps the reader in step with the stream after the seek.
            _streamReader.BaseStream.Seek(0, SeekOrigin.Begin);
            _streamReader.DiscardBufferedData();

            String line;
            while ((line = _streamReader.ReadLine()) != null)
            {
                _streamReader.BaseStream.Flush();
                yield return line;
            }
        }

        public sealed override void Dispose()
        {
            _streamReader.Close();
        }
    }
}
