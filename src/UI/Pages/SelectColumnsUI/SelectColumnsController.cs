/*
 * Drives the page where export columns are picked: it wraps the ConvertContext model and an export
 * plugin, passes column edits through to the model, and reports validity. On construction, the
 * plugin checks each header already in the model. Reading IsValid pushes the current headers into
 * the plugin, validates them, rebuilds ErrorMessage and raises IsValidChanged only when the result
 * flips.
 */
using AkteImporter.Data.Types;
using AkteImporter.IO.Export;
using AkteImporter.IO.Import;
using AkteImporter.Models;
using AkteImporter.Plugins.Base;
using AkteImporter.UI.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AkteImporter.UI.Pages.SelectColumnsUI
{
    public class SelectColumnsController : Controller<ConvertContext>
    {
        private ExportPluginBase _exportPlugin;
        private bool _isValid;
        private string _errorMessage;

        /// <summary>
        /// Reading this property has side effects: it overwrites ErrorMessage and may fire
        /// IsValidChanged, and it needs a non-null plugin. Headers are assigned before Validate
        /// runs, so the check sees the current selection.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                _errorMessage = "";
                _exportPlugin.ExportHeaders = this.ExportHeaders;
                var errors = _exportPlugin.Validate().BuildFehlerListe();

                var newValue = this.ExportPlugin.IsValid;
                // Each error is followed by a CRLF, so three errors give three lines; on a valid
                // result the message stays empty.
                if (!newValue)
                {
                    foreach (var error in errors)
                    {
                        _errorMessage += error + "\r\n";
                    }
                }
                // _isValid starts false, so the first read that yields true fires the event, while
                // a first invalid read fires nothing.
                if (_isValid != newValue)
                {
                    _isValid = newValue;
                    OnIsValidChanged(newValue);
                }
                return newValue;
            }
        }
        public override string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
            }
        }

        public ContentObservableCollection ExportHeaders
        {
            get
            {
                if (Model == null)
                    return null;
                return Model.ExportHeaders;
            }
        }
        public RecordGroupCollection RecordGroups
        {
            get
            {
                if (_exportPlugin == null)
                    return null;
                return _exportPlugin.RecordGroups;
            }
        }
        public ImportFile Importer { get; set; }
        public ExportPluginBase ExportPlugin
        {
            get { return _exportPlugin; }
            set
            {
                if (this._exportPlugin == value)
                    return;
                this._exportPlugin = value;
                OnPropertyChanged("ExportPlugin");
            }
        }

        /// <summary>
        /// If the context has no model, the plugin is stored but no header is checked.
        /// </summary>
        public SelectColumnsController(ExportPluginBase exportPlugin, ConvertContext context)
            : base(context)
        {
            this.ExportPlugin = exportPlugin;
            if (Model == null)
                return;

            foreach (var header in Model.ExportHeaders)
            {
                if (exportPlugin != null)
                {
                    exportPlugin.CheckExportHeader(header);
                }
            }
        }

        public void Add(ExportRecordHeader header)
        {
            Model.Add(header);
        }

        /// <summary>
        /// Passes the current Importer and the model to the plugin's AutoBindColumns.
        /// </summary>
        public void AddAllAutomaticly()
        {
            _exportPlugin.AutoBindColumns(Importer, Model);
        }

        public void Remove(ExportRecordHeader header)
        {
            Model.Remove(header);
        }

        /// <summary>
        /// Copies one edited field to another header with the same Title. Only the first header
        /// whose value differs receives the copy, and the edited header itself never matches
        /// because its value equals its own. Example: two headers titled Name with origins A and B.
        /// Setting the first to B finds nothing; setting it to C updates the second to C. Other
        /// property names are ignored.
        /// </summary>
        public void Update(ExportRecordHeader header, string propertyChanged)
        {
            if (String.IsNullOrEmpty(propertyChanged))
                return;

            if (propertyChanged == "HeaderDatenHerkunft")
            {
                var h = Model.ExportHeaders
                    .FirstOrDefault(c => c.Title == header.Title && c.HeaderDatenHerkunft != header.HeaderDatenHerkunft);
                if (h != null)
                {
                    h.HeaderDatenHerkunft = header.HeaderDatenHerkunft;
                    // The notification is raised only when another header was actually updated.
                    OnPropertyChanged("HeaderDatenHerkunft");
                }
                
                return;

            }
            if (propertyChanged == "VordefinierterWert")
            {
                var h = Model.ExportHeaders
                    .FirstOrDefault(c => c.Title == header.Title && c.VordefinierterWert != header.VordefinierterWert);
                if (h != null)
                {
                    h.VordefinierterWert = header.VordefinierterWert;
                    OnPropertyChanged("VordefinierterWert");
                }
                
                return;
            }
        }

        public void MoveUp(ExportRecordHeader header)
        {
            Model.MoveUp(header);
        }

        public bool CanMoveUp(ExportRecordHeader header)
        {
            return Model.CanMoveUp(header);
        }

        public bool CanMoveDown(ExportRecordHeader header)
        {
            return Model.CanMoveDown(header);
        }

        public void MoveDown(ExportRecordHeader header)
        {
            Model.MoveDown(header);
        }

        public bool Contains(ExportRecordHeader header)
        {
            return Model.Contains(header);
        }
        public bool Contains(ExportRecordHeader header, HeaderDatenHerkunft headerDatenHerkunft)
        {
            return Model.Contains(header, headerDatenHerkunft);
        }

        #region IDisposable Support
        private void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region IsValidChanged
        /// <summary>
        /// Raised from the IsValid getter with the new validity whenever it differs from the last
        /// value seen.
        /// </summary>
        public event ValidationChanged IsValidChanged;
        private void OnIsValidChanged(bool isValid)
        {
            IsValidChanged?.Invoke(this, isValid);
        }
        #endregion
    }
}
