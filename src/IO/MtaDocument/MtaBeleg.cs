/*
 * Builds one [Beleg] text block holding a document type and a path, indented and closed by [END].
 */
namespace AkteImporter.IO.MtaDocument
{
    public class MtaBeleg
    {
        private const string StartBlock = "\r\n        [Beleg]";
        private const string EndBlock = "\r\n        [END]";

        public byte DokumentTyp { get; set; }
        public string PfadDateiName { get; set; }

        // Standard-Konstruktor
        public MtaBeleg()
        {
            DokumentTyp = 3;
            PfadDateiName = null;
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor above rather than this
        /// one, and both set DokumentTyp to 3.
        /// </summary>
        public MtaBeleg(byte DokTyp = 3, string DateiName = null)
        {
            DokumentTyp = DokTyp;
            PfadDateiName = DateiName;
        }

        public string GetData()
        {
            string strDatenAusgabeBlockY = "\r\n          ";
            string strBlock = string.Empty;
            strBlock += StartBlock;
            // 0- und leere Felder weglassen!
            if (DokumentTyp != 0)
            {
                // With DokumentTyp 3 and a null path, the block holds the start marker, one
                // pbyDokTyp=3 line and the end marker; an empty path, unlike null, is still
                // written.
                strBlock += strDatenAusgabeBlockY + "pbyDokTyp=" + DokumentTyp.ToString();
            }

            if (PfadDateiName != null)
            {
                strBlock += strDatenAusgabeBlockY + "psDokPfadName=" + PfadDateiName;
            }

            strBlock += EndBlock;

            return strBlock;
        }
    }
}
