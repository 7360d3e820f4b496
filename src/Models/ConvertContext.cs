/*
 * Holds the ordered list of export headers for one conversion and wraps every change to that list:
 * adding with a duplicate check, removing, moving a header one slot, and membership tests by
 * equality or by name. Copy builds a separate context by adding a copy of each header in order
 * through Add, so the copy keeps the same order and duplicate rule.
 */
using AkteImporter.Data.Types;
using AkteImporter.IO.Export;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AkteImporter.Models
{
    [Serializable]
    public class ConvertContext
    {
        #region public properties

        public ContentObservableCollection ExportHeaders { get; }

        #endregion public properties

        #region constructor

        public ConvertContext()
        {
            ExportHeaders = new ContentObservableCollection();
        }

        #endregion constructor

        #region public members

        /// <summary>
        /// A header that is already in the list raises ArgumentException unless its Name is
        /// "empty", so only "empty" placeholder headers may appear more than once.
        /// </summary>
        public void Add(ExportRecordHeader header)
        {
            if (ExportHeaders.Contains(header) && header.Name != "empty") {
                throw new ArgumentException("dieser Header ist bereits in der Auflistung enthalten");
            }

            ExportHeaders.Add(header);
        }

        public void Remove(ExportRecordHeader header)
        {
            ExportHeaders.Remove(header);
        }

        /// <summary>
        /// Moves the header one slot toward the front. For the first header the target index would
        /// be -1, which is the case CanMoveUp reports as false.
        /// </summary>
        public void MoveUp(ExportRecordHeader header)
        {
            int oldIdx = ExportHeaders.IndexOf(header);
            int newIdx = oldIdx - 1;

            ExportHeaders.Move(oldIdx, newIdx);
        }

        public void MoveDown(ExportRecordHeader header)
        {
            int oldIdx = ExportHeaders.IndexOf(header);
            int newIdx = oldIdx + 1;

            ExportHeaders.Move(oldIdx, newIdx);
        }

        public bool CanMoveDown(ExportRecordHeader header)
        {
            if (ExportHeaders.IndexOf(header) < ExportHeaders.Count - 1) {
                return true; }
            return false;
        }

        public bool CanMoveUp(ExportRecordHeader header)
        {
            if (ExportHeaders.IndexOf(header) > 0) {
                return true; }
            return false;
        }

        /// <summary>
        /// Checks collection equality first and then falls back to any header with the same Name,
        /// so a different instance with an equal name also counts as contained.
        /// </summary>
        public bool Contains(ExportRecordHeader header)
        {
            bool conatains = ExportHeaders.Contains(header);
            if (!conatains) {
                if (ExportHeaders.Where(h => h.Name == header.Name).FirstOrDefault() != null) { conatains = true; }
            }
            return conatains;
        }

        /// <summary>
        /// The name fallback also requires the stored header's HeaderDatenQuelle to equal the given
        /// source or contain it as a flag, so a header whose source has several flags set matches a
        /// query for any one of them.
        /// </summary>
        public bool Contains(ExportRecordHeader header, HeaderDatenHerkunft headerDatenHerkunft)
        {
            bool conatains = ExportHeaders.Contains(header);
            if (!conatains) {
                conatains = ExportHeaders.Where(h => h.Name == header.Name && (h.HeaderDatenQuelle == headerDatenHerkunft || h.HeaderDatenQuelle.HasFlag(headerDatenHerkunft))).FirstOrDefault() != null; }

            return conatains;
        }

        public ConvertContext Copy() {

            ConvertContext target = new ConvertContext();
            foreach (var header in ExportHeaders) {
                target.Add(header.Copy() as ExportRecordHeader);
            }

            return target;
        }

        #endregion public members
    }
}
