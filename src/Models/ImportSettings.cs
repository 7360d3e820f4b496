/*
 * Holds the settings for reading a delimited or fixed-width text file into records, and lets a UI
 * bind to them through change notification. Instances come only from the static factories, because
 * the constructor is private and sets German-style defaults. CreateAndAutoConfigureImportSettings
 * then inspects the file: FindSeparator counts candidate characters in the first lines, and if it
 * finds one, FindIfHasColumnHeaders uses that separator to test the first line for a header row.
 * Every notifying setter skips unchanged values, and Copy starts a new instance from the defaults
 * and then overwrites most settings.
 */
using AkteImporter.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;

namespace AkteImporter.Models
{
    /// <summary>
    /// Binary serialization covers all fields, while the PropertyChanged event's backing field is
    /// excluded below so that subscribers are not serialized with the settings.
    /// </summary>
    [Serializable()]
    public class ImportSettings : INotifyPropertyChanged
    {
        private int _readFrom;
        private int _readCount;
        private bool _hasSeparator;
        private bool _WithDocs;
        private string _DocPath;
        private string _FileExtension;

        private int _DocSeparatorSel;
        private char? _DocSeparator;

        private string _QuellDatenPfad;

        private char? _separator;
        private char _textDelimiter;
        private char? _decimalSeparator;
        private char? _thousandsSeparator;
        private string _dateFormat;
        private int? _alternativeYear;

        private bool _hasColumnHeader;
        private string _exportWritEncoding;

        private ColumnLengthInfo[] _columnLengths;

        #region public Properties

        public int ReadFrom    // Beginn Datensätze
        {
            get { return _readFrom; }
            set
            {
                // Returning early on an equal value means bound views get no notification when
                // nothing changed; the same check guards every notifying setter.
                if (_readFrom == value)
                    return;
                _readFrom = value;
                OnPropertyChanged("ReadFrom");
            }
        }

        public int ReadCount   // Anzahl Datensätze
        {
            get { return _readCount; }
            set
            {
                if (_readCount == value)
                    return;
                _readCount = value;
                OnPropertyChanged("ReadCount");
            }
        }

        public bool HasSeparator // gibt an, ob es ein Trennzeichen gibt - statt Spaltenbreite
        {
            get { return _hasSeparator; }
            set
            {
                if (_hasSeparator == value)
                    return;
                _hasSeparator = value;
                OnPropertyChanged("HasSeparator");
            }
        }

        public bool WithDocs
        {
            get { return _WithDocs; }
            set
            {
                if (_WithDocs == value)
                    return;
                _WithDocs = value;
                OnPropertyChanged("WithDocs");
            }
        }

        public string DocPath
        {
            get { return _DocPath; }
            set
            {
                if (_DocPath == value)
                    return;
                _DocPath = value;
                OnPropertyChanged("DocPath");
            }
        }

        public string FileExtension
        {
            get { return _FileExtension; }
            set
            {
                if (_FileExtension == value)
                    return;
                _FileExtension = value;
                OnPropertyChanged("FileExtension");
            }
        }

        public int DocSeparatorSel
        {
            get { return _DocSeparatorSel; }
            set
            {
                if (_DocSeparatorSel == value)
                    return;
                _DocSeparatorSel = value;
                OnPropertyChanged("DocSeparatorSel");
            }
        }

        public char? DocSeparator
        {
            get { return _DocSeparator; }
            set
            {
                if (_DocSeparator == value)
                    return;
                _DocSeparator = value;
                OnPropertyChanged("DocSeparator");
            }
        }

        /// <summary>
        /// Unlike the other properties, this one raises no PropertyChanged, so views bound to it
        /// are not refreshed when it is set.
        /// </summary>
        public string QuellDatenPfad
        {
            get { return _QuellDatenPfad; }
            set
            {
                _QuellDatenPfad = value;
            }
        }
        public string ExportWriteEncoding
        {
            get { return _exportWritEncoding; }
            set
            {
                if (_exportWritEncoding == value)
                    return;
                _exportWritEncoding = value;
                OnPropertyChanged("ExportWriteEncoding");
            }
        }
        /// <summary>
        /// True only when separated mode is on and a separator character is set. The constructor
        /// sets Separator to ';' but leaves HasSeparator false, so a fresh instance reports false
        /// here.
        /// </summary>
        public bool HasValidSeparator
        {
            get
            {
                if (!HasSeparator)
                    return false;
                if (!Separator.HasValue)
                    return false;
                return true;
            }
        }
        public char? Separator
        {
            get { return _separator; }
            set
            {
                if (_separator == value)
                    return;
                _separator = value;
                OnPropertyChanged("Separator");
            }
        }


        public char TextDelimiter
        {
            get { return _textDelimiter; }
            set
            {
                if (_textDelimiter == value)
                    return;
                _textDelimiter = value;
                OnPropertyChanged("TextDelimiter");
            }
        }

        public char? DecimalSeparator
        {
            get { return _decimalSeparator; }
            set
            {
                if (_decimalSeparator == value)
                    return;
                _decimalSeparator = value;
                OnPropertyChanged("DecimalSeparator");
            }
        }

        public char? ThousandsSeparator
        {
            get { return _thousandsSeparator; }
            set
            {
                if (_thousandsSeparator == value)
                    return;
                _thousandsSeparator = value;
                OnPropertyChanged("ThousandsSeparator");
            }
        }

        public string DateFormat
        {
            get { return _dateFormat; }
            set
            {
                if (_dateFormat == value)
                    return;
                _dateFormat = value;
                OnPropertyChanged("DateFormat");
            }
        }

        public int? AlternativeYear
        {
            get { return _alternativeYear; }
            set
            {
                if (_alternativeYear == value)
                    return;
                _alternativeYear = value;
                OnPropertyChanged("AlternativeYear");
            }
        }

        public bool HasColumnHeader
        {
            get { return _hasColumnHeader; }
            set
            {
                if (_hasColumnHeader == value)
                    return;
                _hasColumnHeader = value;
                OnPropertyChanged("HasColumnHeader");
            }
        }

        /// <summary>
        /// Fixed-width column widths. While HasSeparator is true the getter returns null, but the
        /// field keeps its value, and the widths show again once HasSeparator turns false.
        /// </summary>
        public ColumnLengthInfo[] ColumnLengths
        {
            get
            {
                if (_hasSeparator)
                    return null;
                return _columnLengths;
            }
            set
            {
                // Unlike the other setters, this one raises PropertyChanged even when the same
                // array is assigned again.
                _columnLengths = value;
                OnPropertyChanged("ColumnLengths");
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// PropertyChanged has no subscribers yet, so these setter calls only store the defaults.
        /// ExportWriteEncoding keeps the encoding's display name, not a code page number.
        /// </summary>
        private ImportSettings()
        {
            DateFormat = "dd.MM.yyyy";
            DecimalSeparator = ',';
            ThousandsSeparator = '.';
            ExportWriteEncoding = Encoding.UTF8.EncodingName;
            Separator = ';';
            ReadFrom = 1;
            ReadCount = 0;
        }

        public static ImportSettings CreateImportSettings()
        {
            return new ImportSettings();
        }
        /// <summary>
        /// Returns settings whose separator and header flags match the given file; all other fields
        /// keep the constructor defaults.
        /// </summary>
        public static ImportSettings CreateAndAutoConfigureImportSettings(string filePath)
        {
            var settings = CreateImportSettings();
            settings.AutoReConfigureImportSettings(filePath);
            return settings;
        }
        #endregion

        #region Methods

        private char? FindSeparator(string filePath)
        {
            char[] sign = { ';', ',', ':', '.', '/', '\\', '\t' };
            Dictionary<char, int> keyValuePairs = new Dictionary<char, int>();


            // File.ReadLines streams lines lazily, so Take(50) stops reading after fifty lines
            // even for large files.
            foreach (var item in File.ReadLines(filePath).Take(50))
            {
                if (item == null)
                    break;

                foreach (Char c in item)
                {
                    if (sign.Contains(c))
                    {
                        if (keyValuePairs.ContainsKey(c))
                        {
                            var value = keyValuePairs[c];
                            value++;
                            keyValuePairs[c] = value;
                        }
                        else
                        {
                            keyValuePairs.Add(c, 1);
                        }
                    }
                }
                // The counts accumulate, so this check can only succeed after the first line. If
                // that line holds no candidate character, the method returns null without reading
                // further.
                if (keyValuePairs.Keys.Count < 1)
                    return null;
            }

            if (keyValuePairs.Keys.Count < 1)
                return null;

            // Picks the key with the highest count; the dictionary is non-empty here, so First
            // cannot throw.
            var topValuePair = keyValuePairs.OrderByDescending(d => d.Value).First();
            return topValuePair.Key;

        }

        /// <summary>
        /// Treats the first line as a header row when none of its cells, split by Separator, is
        /// numeric according to IsNumeric. Example with ';': Name;Betrag gives true, Meier;12 gives
        /// false. An empty file makes First throw InvalidOperationException.
        /// </summary>
        private bool FindIfHasColumnHeaders(string filePath)
        {
            if (Separator.HasValue)
            {
                return File.ReadLines(filePath).First().Split(Separator.Value).All(c => !c.IsNumeric());
            }
            return false;
        }
        /// <summary>
        /// Separator must be assigned before FindIfHasColumnHeaders runs, because that method
        /// splits by the Separator property, not by the value just found. When no separator is
        /// found, Separator keeps its previous value, but HasSeparator false switches to
        /// fixed-width mode and makes ColumnLengths visible again.
        /// </summary>
        public void AutoReConfigureImportSettings(string filePath)
        {
            var separator = FindSeparator(filePath);
            if (separator != null)
            {
                HasSeparator = true;
                Separator = separator;
                HasColumnHeader = (FindIfHasColumnHeaders(filePath));
            }
            else
            {
                HasSeparator = false;
                HasColumnHeader = false;
            }
        }

        /// <summary>
        /// Members not listed here keep the constructor defaults.
        /// </summary>
        public ImportSettings Copy()
        {
            // The private constructor runs first and sets its defaults, then the initializer
            // overwrites them. _columnLengths is assigned through the field, so the widths are
            // copied even while the ColumnLengths getter hides them; the array reference is
            // shared, not cloned.
            return new ImportSettings
            {
                DateFormat = this.DateFormat,
                AlternativeYear = this.AlternativeYear,
                DecimalSeparator = this.DecimalSeparator,
                HasColumnHeader = this.HasColumnHeader,
                HasSeparator = this.HasSeparator,
                ExportWriteEncoding = this.ExportWriteEncoding,
                ReadFrom = this.ReadFrom,
                ReadCount = this.ReadCount,
                Separator = this.Separator,
                TextDelimiter = this.TextDelimiter,
                ThousandsSeparator = this.ThousandsSeparator,
                _columnLengths = this._columnLengths,

                WithDocs = this.WithDocs,
                DocPath = this.DocPath,
                DocSeparatorSel = this.DocSeparatorSel,
                DocSeparator = this.DocSeparator,
                FileExtension = this.FileExtension
            };
        }
        #endregion
        #region INotifyPropertyChanged

        /// <summary>
        /// The field: target applies NonSerialized to the event's delegate field, which keeps
        /// handlers out of serialized data.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns quietly when nobody is subscribed, which is the case during construction and
        /// inside Copy's initializer.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
                return;
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
