/*
 * Base for import formats: stores the source path and leaves Dispose to each format.
 */
using System;

namespace AkteImporter.IO.Import.ImportFormats
{
    public abstract class ImportPlugin : IDisposable
    {
        public string Path { get; private set; }

        protected ImportPlugin(string path)
        {
            Path = path;
        }

        public abstract void Dispose();
    }
}
