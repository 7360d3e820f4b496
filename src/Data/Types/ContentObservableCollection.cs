/*
 * Keeps a list of export headers, counts predefined headers, data headers and headers with
 * data-defined definitions, and raises its own change and move events. The add, insert, set and
 * remove methods subscribe or unsubscribe each header's PropertyChanged, and an edit inside a
 * header recounts and raises CollectionContentChanged with that header as sender. Members are
 * hidden with new rather than overridden, so these steps happen only when the collection is used
 * through this type.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using AkteImporter.IO.Export;

namespace AkteImporter.Data.Types
{
    public class ContentObservableCollection : ObservableCollection<ExportRecordHeader>
    {
        #region Private Fields
        #endregion

        #region Events
        public delegate void CollectionContentChangedEventHandler(object sender);
        public event CollectionContentChangedEventHandler CollectionContentChanged;

        public delegate void CollectionContentMovedEventHandler(int oldIndex, int newIndex);
        public event CollectionContentMovedEventHandler CollectionContentMoved;
        #endregion

        #region Public Properties

        /// <summary>
        /// All three counts are rebuilt from scratch by AnzHeaderErmitteln, not kept incrementally.
        /// </summary>
        public int AnzDatenHeader { get; private set; }
        public int AnzVordefinierteHeader { get; private set; }
        public int AnzHeaderWithDataDefinedDefinitions { get; private set; }
        public List<ExportRecordHeader> ExportHeaders
        {
            // Returns a new List on each read, so changing that list does not change the
            // collection.
            get { return this.Items.ToList(); }
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Only Add and Remove raise CollectionContentChanged; the insert, set, clear and
        /// index-based remove methods only recount.
        /// </summary>
        public new void Add(ExportRecordHeader exportHeader)
        {
            base.Add(exportHeader);
            exportHeader.PropertyChanged += ExportHeader_PropertyChanged;
            OnCollectionContentChanged(ExportHeaders);
        }

        public new void Insert(int index, ExportRecordHeader exportHeader)
        {
            base.Insert(index, exportHeader);
            AnzHeaderErmitteln();
            exportHeader.PropertyChanged += ExportHeader_PropertyChanged;
        }

        public new void InsertItem(int index, ExportRecordHeader exportHeader)
        {
            base.InsertItem(index, exportHeader);
            AnzHeaderErmitteln();
            exportHeader.PropertyChanged += ExportHeader_PropertyChanged;
        }

        public new void Remove(ExportRecordHeader exportHeader)
        {
            base.Remove(exportHeader);
            AnzHeaderErmitteln();
            OnCollectionContentChanged(ExportHeaders);
            exportHeader.PropertyChanged -= ExportHeader_PropertyChanged;
        }

        public new void Clear()
        {
            // Counts are zeroed and handlers detached before clearing, so cleared headers no
            // longer trigger recounts.
            AnzDatenHeader = 0;
            AnzVordefinierteHeader = 0;
            AnzHeaderWithDataDefinedDefinitions = 0;
            try
            {
                foreach (ExportRecordHeader header in this.Items)
                {
                    header.PropertyChanged -= ExportHeader_PropertyChanged;
                }
                base.Clear();
                AnzHeaderErmitteln();
            }
            catch (Exception)
            {

                // If clearing fails, the counts are rebuilt from whatever items remain, so they
                // still match the collection, and the error is passed on to the caller.
                AnzHeaderErmitteln();
                throw;
            }

        }

        public new void ClearItems()
        {
            foreach (ExportRecordHeader header in this.Items)
            {
                header.PropertyChanged -= ExportHeader_PropertyChanged;
            }
            base.ClearItems();
            AnzHeaderErmitteln();
        }

        public new void RemoveAt(int index)
        {
            // The header is read before removal so its handler can be detached; an out-of-range
            // index throws here, before anything changes.
            ExportRecordHeader curHeader = this[index];
            if (curHeader != null)
            {
                curHeader.PropertyChanged -= ExportHeader_PropertyChanged;
            }
            base.RemoveAt(index);
            AnzHeaderErmitteln();
        }

        public new void RemoveItem(int index)
        {
            ExportRecordHeader curHeader = this.Items[index];
            if (curHeader != null)
            {
                curHeader.PropertyChanged -= ExportHeader_PropertyChanged;
            }
            base.RemoveItem(index);
            AnzHeaderErmitteln();
        }

        public new void Move(int oldIndex, int newIndex)
        {
            // Equal indexes return early, so a no-op move raises no event; counts are not
            // recalculated because moving does not change them.
            if (oldIndex == newIndex)
            {
                return;
            }
            base.Move(oldIndex, newIndex);
            OnCollectionContendMoved(oldIndex, newIndex);
        }

        public new void MoveItem(int oldIndex, int newIndex)
        {
            if (oldIndex == newIndex)
            {
                return;
            }
            base.MoveItem(oldIndex, newIndex);
            OnCollectionContendMoved(oldIndex, newIndex);
        }
        public new void SetItem(int index, ExportRecordHeader newHeader)
        {
            // A null header is ignored, and the old item stays in place and subscribed.
            if (newHeader == null)
            {
                return;
            }
            ExportRecordHeader oldHeader = this.Items[index];
            if (oldHeader != null)
            {
                oldHeader.PropertyChanged -= ExportHeader_PropertyChanged;
            }
            base.SetItem(index, newHeader);
            AnzHeaderErmitteln();
            newHeader.PropertyChanged += ExportHeader_PropertyChanged;
        }
        #endregion

        #region Private Methods

        private void ExportHeader_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A VordefinierterWert change triggers a recount here, and OnCollectionContentChanged
            // recounts again before raising the event.
            if (e.PropertyName == "VordefinierterWert")
            {
                AnzHeaderErmitteln();
            }
            OnCollectionContentChanged(sender);
        }

        private void OnCollectionContentChanged(object sender)
        {
            AnzHeaderErmitteln();
            CollectionContentChanged?.Invoke(sender);
        }

        private void OnCollectionContendMoved(int oldIndex, int newIndex)
        {
            CollectionContentMoved?.Invoke(oldIndex, newIndex);
        }

        /// <summary>
        /// Example: three headers, two predefined and one not, of which one has data-defined
        /// definitions, give AnzVordefinierteHeader 2, AnzDatenHeader 1 and
        /// AnzHeaderWithDataDefinedDefinitions 1; the first two always sum to the item count.
        /// </summary>
        private void AnzHeaderErmitteln()
        {
            AnzDatenHeader = 0;
            AnzVordefinierteHeader = 0;
            AnzHeaderWithDataDefinedDefinitions = 0;
            foreach (ExportRecordHeader exportRecordHeader in this.Items)
            {
                if (exportRecordHeader.IstVordefiniert)
                {
                    AnzVordefinierteHeader += 1;
                }
                else
                {
                    AnzDatenHeader += 1;
                }
                if (exportRecordHeader.HasDataDefinedDefinitions())
                {
                    AnzHeaderWithDataDefinedDefinitions += 1;
                }
            }
        }
        #endregion
    }

}
