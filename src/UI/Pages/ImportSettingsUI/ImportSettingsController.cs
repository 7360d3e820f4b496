/*
 * Wraps an ImportSettings model for data binding and checks whether it is complete enough to run
 * an import. Nearly every property reads and writes a field of the base class's Model and raises a
 * property-change notice only when the value really changes. Two values live only here: the import
 * information attribute and the stored upper bound for ReadCount. IsValid runs the checks in a
 * fixed order and leaves the text of the first failure in the field that ErrorMessage returns.
 */
namespace AkteImporter.UI.Pages.ImportSettingsUI
{
    public class ImportSettingsController : Base.Controller<Models.ImportSettings>
    {
        /// <summary>
        /// Holds the text of the last failed check. IsValid and the ErrorMessage setter write it,
        /// and a passing check does not clear it.
        /// </summary>
        private string _errorMessage;

        /// <summary>
        /// Raw bound as set through ReadCountMaxValue. The getter never returns it directly but
        /// subtracts ReadFrom first.
        /// </summary>
        private int _readCountMaxValue;

        //
        // ---- Public Methods ---
        //
        public override bool IsValid
        {
            // The getter sets the error text as a side effect. A missing model is checked first
            // because every later check reads through Model.
            get
            {
                if (Model == null)
                {
                    _errorMessage = "Es wurden keine Import-Einstellungen gefunden";
                    return false;
                }

                // A date format with no year part, in either case, needs AlternativeYear to supply
                // the year. For example, "dd.MM" with no AlternativeYear fails here, while
                // "dd.MM.yyyy" skips the check.
                if(!DateFormat.ToLower().Contains("y"))
                {
                    if (AlternativeYear is null)
                    {
                        _errorMessage = "Es wurde keine Jahreszahl für das Datumsformat angegeben." +
                            "\r\nBitte geben sie eine Jahreszahl an.";
                        return false;
                    }
                    
                }

                // Separated data ends validation here, pass or fail, so the column-length check
                // below applies only when HasSeparator is false.
                if (HasSeparator)
                {
                    if (HasValidSeparator)
                    {
                        return true;
                    }

                    _errorMessage = "Es wurde kein Trennzeichen für die Importdaten angegeben." +
                                    "\r\nBitte geben sie ein Trennzeichen für die Importdaten an.";
                    return false;
                }

                // Fixed-width data needs at least one column length. Both a null array and an
                // empty array fail.
                if (ColumnLengths == null || ColumnLengths.GetLength(0) == 0)
                {
                    _errorMessage = "Es wurde keine Definition für die Spaltenlängen des Datenmodells angegeben." +
                                    "\r\nBitte definieren sie die Spaltenlängen der Daten.";
                    return false;
                }

                // Reached only for fixed-width data that has a year source and column lengths.
                return true;
            }
        }


        /// <summary>
        /// Callers can overwrite the message that IsValid produced, and the next IsValid call can
        /// replace it again.
        /// </summary>
        public override string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
            }
        }


        private IO.Import.Attributes.ImportInformationAttribute _importInfos;
        /// <summary>
        /// Stored on the controller rather than the model. It is not checked by IsValid.
        /// </summary>
        public IO.Import.Attributes.ImportInformationAttribute ImportInformation
        {
            get
            {
                return _importInfos;
            }
            set
            {
                // The casts force a reference comparison. A different instance with equal contents
                // still counts as a change and raises a notice.
                if ((object)_importInfos == (object)value)
                {
                    return;
                }
                _importInfos = value;
                OnPropertyChanged("ImportInformation");
            }
        }

        /// <summary>
        /// Like the other model-backed properties, this reads Model without a null check, so it
        /// needs a model to be present. Only IsValid guards against a missing one.
        /// </summary>
        public int  ReadFrom
        {
            get { return Model.ReadFrom; }
            set
            {
                if (Model.ReadFrom == value)
                {
                    return;
                }
                Model.ReadFrom = value;
                OnPropertyChanged("ReadFrom");
                // ReadCountMaxValue is computed from ReadFrom, so bound views are told to read it
                // again.
                OnPropertyChanged("ReadCountMaxValue");
            }
        }

        /// <summary>
        /// ReadCount is not clamped here to ReadCountMaxValue. Any bound is enforced only by
        /// whatever reads that value.
        /// </summary>
        public int ReadCount
        {
            get { return Model.ReadCount; }
            set
            {
                if (Model.ReadCount == value)
                {
                    return;
                }
                Model.ReadCount = value;
                OnPropertyChanged("ReadCount");
            }
        }

        public bool HasSeparator
        {
            get { return Model.HasSeparator; }
            set
            {
                if (Model.HasSeparator == value)
                {
                    return;
                }
                Model.HasSeparator = value;
                OnPropertyChanged("HasSeparator");
            }
        }

        public bool WithDocs
        {
            get { return Model.WithDocs; }
            set
            {
                if (Model.WithDocs == value)
                {
                    return;
                }
                Model.WithDocs = value;
                OnPropertyChanged("WithDocs");
            }
        }

        public string DocPath
        {
            get { return Model.DocPath; }
            set
            {
                if (Model.DocPath == value)
                {
                    return;
                }
                Model.DocPath = value;
                OnPropertyChanged("DocPath");
            }
        }

        public string FileExtension
        {
            get { return Model.FileExtension; }
            set
            {
                if (Model.FileExtension == value)
                {
                    return;
                }
                Model.FileExtension = value;
                OnPropertyChanged("FileExtension");
            }
        }

        /// <summary>
        /// Equality on nullable chars treats two nulls as equal, so setting null over null raises
        /// no notice.
        /// </summary>
        public char? DocSeparator
        {
            get { return Model.DocSeparator; }
            set
            {
                if (Model.DocSeparator == value)
                {
                    return;
                }
                Model.DocSeparator = value;
                OnPropertyChanged("DocSeparator");
            }
        }

        public int DocSeparatorSel
        {
            get { return Model.DocSeparatorSel; }
            set
            {
                if (Model.DocSeparatorSel == value)
                {
                    return;
                }
                Model.DocSeparatorSel = value;
                OnPropertyChanged("DocSeparatorSel");
            }
        }

        /// <summary>
        /// Read-only and passed straight through from the model. No notice is raised for it, even
        /// when Separator changes.
        /// </summary>
        public bool HasValidSeparator => Model.HasValidSeparator;


        public char? Separator
        {
            get { return Model.Separator; }
            set
            {
                if (Model.Separator == value)
                {
                    return;
                }
                Model.Separator = value;
                OnPropertyChanged("Separator");
            }
        }

        public char TextDelimiter
        {
            get { return Model.TextDelimiter; }
            set
            {
                if (Model.TextDelimiter == value)
                {
                    return;
                }
                Model.TextDelimiter = value;
                OnPropertyChanged("TextDelimiter");
            }
        }

        public char? DecimalSeparator
        {
            get { return Model.DecimalSeparator; }
            set
            {
                if (Model.DecimalSeparator == value)
                {
                    return;
                }
                Model.DecimalSeparator = value;
                OnPropertyChanged("DecimalSeparator");
            }
        }

        public char? ThousandsSeparator
        {
            get { return Model.ThousandsSeparator; }
            set
            {
                if (Model.ThousandsSeparator == value)
                {
                    return;
                }
                Model.ThousandsSeparator = value;
                OnPropertyChanged("ThousandsSeparator");
            }
        }

        /// <summary>
        /// The model stores the encoding as a string, and this property converts it in both
        /// directions.
        /// </summary>
        public System.Text.Encoding ExportWriteEncoding
        {
            get { 

                // Only the strings "UTF8" and "Unicode" select an encoding. "Unicode" maps to
                // UTF-16 little-endian.
                switch (Model.ExportWriteEncoding)
                {
                    case "UTF8":
                        return System.Text.Encoding.UTF8;
                    case "Unicode":
                        return System.Text.Encoding.Unicode;
                    // Any other stored string, including null, falls back to UTF-8.
                    default:
                        return System.Text.Encoding.UTF8;
                }
                
            }
            // The incoming encoding is stored by its EncodingName and compared by that name. A
            // null value would throw when its name is read.
            set
            {
                if (Model.ExportWriteEncoding == value.EncodingName)
                {
                    return;
                }
                Model.ExportWriteEncoding = value.EncodingName;
                OnPropertyChanged("ExportWriteEncoding");
            }
        }

        public string DateFormat
        {
            get { return Model.DateFormat; }
            set
            {
                if (Model.DateFormat == value)
                {
                    return;
                }
                Model.DateFormat = value;
                OnPropertyChanged("DateFormat");
            }
        }


        /// <summary>
        /// Null means no fallback year. IsValid rejects a null here only when DateFormat has no
        /// year part.
        /// </summary>
        public int? AlternativeYear
        {
            get { return Model.AlternativeYear; }
            set
            {
                if (Model.AlternativeYear == value)
                {
                    return;
                }
                Model.AlternativeYear = value;
                OnPropertyChanged("AlternativeYear");
            }
        }


        public bool HasColumnHeader
        {
            get { return Model.HasColumnHeader; }
            set
            {
                if (Model.HasColumnHeader == value)
                {
                    return;
                }
                Model.HasColumnHeader = value;
                OnPropertyChanged("HasColumnHeader");
            }
        }

        public int ReadCountMaxValue
        {
            // The stored maximum is reduced by ReadFrom, so a stored 100 with ReadFrom 10 reads
            // back as 90. Changing ReadFrom raises a notice for this property too.
            get { return _readCountMaxValue-ReadFrom; }
            set
            {
                if (_readCountMaxValue == value)
                {
                    return;
                }
                _readCountMaxValue = value;
                OnPropertyChanged("ReadCountMaxValue");
            }
        }

        /// <summary>
        /// The array is shared with the model as is, so changes made to its elements raise no
        /// notice.
        /// </summary>
        public Models.ColumnLengthInfo[] ColumnLengths
        {
            get { return Model.ColumnLengths; }
            set
            {
                // Unlike the other setters, this one has no equality check, so every assignment
                // raises a notice, even one that assigns the same array again.
                Model.ColumnLengths = value;
                OnPropertyChanged("ColumnLengths");
            }
        }

        /// <summary>
        /// All state lives in the model handed to the base class. The controller adds nothing at
        /// construction, so _readCountMaxValue starts at zero and ReadCountMaxValue first reads
        /// back as minus ReadFrom.
        /// </summary>
        public ImportSettingsController(Models.ImportSettings importSettings) :base (importSettings)
        {
            
        }


        private void Dispose(bool disposing)
        {
            
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization has an effect only if a finalizer is defined higher up the
            // class chain.
            System.GC.SuppressFinalize(this);
        }
    }
}
