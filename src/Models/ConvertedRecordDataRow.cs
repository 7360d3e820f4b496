/*
 * Represents one converted output row as a list of header/value cells that can be looked up by the
 * header's Position or by its Name.
 */
using AkteImporter.Modules;
using System.Collections.Generic;
using System.Linq;
namespace AkteImporter.Models
{
    public class ConvertedRecordDataRow
    {
        #region Public Properties
        public IList<HeaderValuePair> Cells { get; private set; }

        #endregion

        #region Construtor and Initializing
        public ConvertedRecordDataRow()
        {
            Cells = new List<HeaderValuePair>();
        }
        #endregion Construtor

        /// <summary>
        /// Returns the Value of the first cell whose header has this Position, or null when no cell
        /// matches.
        /// </summary>
        public string this[int position] {
            get {
                return Cells.Where(ci => ci.ExportHeader.Position == position).Select(ci => ci.Value).FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns the first cell whose header has this name, or null; Contains relies on that null
        /// to report that the name is absent.
        /// </summary>
        public HeaderValuePair this[string headerName] {
            get {
                return 
                Cells.Where(cn => cn.ExportHeader.Name == headerName).FirstOrDefault();
            }
        }

        #region Public Members

        public void Add(HeaderValuePair pair) { Cells.Add(pair); }
        public void Add(IO.Export.IExportRecordHeader header, string value)
        {
            // The definition value is left null.
            this.Add(header, value, null);
        }
        public void Add(IO.Export.IExportRecordHeader header, string value, string definitionValue)
        {
            this.Add(new HeaderValuePair(header, value, definitionValue));
        }
        public bool Contains(string headerName)
        {
            if (this[headerName] == null) { return false; }
            return true;
        }

        #endregion
    }
}
