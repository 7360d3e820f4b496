/*
 * Describes one column header of an export record: its position, name, title, format, type, data
 * origin, optional predefined value and a list of definitions. Several setters depend on other
 * properties, so the order of assignment matters. HeaderType must be set before
 * HeaderDatenHerkunft, and HeaderDatenHerkunft before VordefinierterWert and IsValid. HeaderFormat
 * must be set before the Buchungsbeleg fields. Every public constructor chains to the
 * five-argument one, which sets format and type first. Copy rebuilds a header through the fullest
 * constructor and clones each definition, but the Buchungsbeleg fields, MtaBelege and IsValid keep
 * their defaults in the copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

using AkteImporter.Annotations;
using AkteImporter.IO.MtaDocument;

namespace AkteImporter.IO.Export
{
	[Serializable]
	public class ExportRecordHeader : IExportRecordHeader, INotifyPropertyChanged
	{
		#region Properties

		public int Position { get; set; }
		public string Name { get; set; }
		public string Title { get; set; }
		public List<ExportRecordHeaderDefinition> Definitions { get; set; }
		private int _contentLength;
		public int ContentLength
		{
			get { return _contentLength; }
			set
			{
				// The event fires only on a real change, so assigning the current value again
				// raises nothing.
				if (_contentLength == value) return;
				_contentLength = value;
				OnContentLengthChanged(this, new EventArgs());
			}
		}
		public HeaderFormat HeaderFormat { get; set; }
		public string QualifiedHeaderFormat
		{
			// Returns a German display label. Any origin without the Importdaten flag yields
			// "Vordefiniert" whatever the format, and a format not listed in the switch yields
			// null. Date and DateOptional both map to "Datum".
			get
			{
				if (HeaderDatenHerkunft.HasFlag(HeaderDatenHerkunft.Importdaten))
				{
					switch (HeaderFormat)
					{
					case HeaderFormat.AlphaNumeric:
					case HeaderFormat.NumericAlphaNumeric:
					{
						return "Alphanumerisch";
					}
					case HeaderFormat.Date:
					case HeaderFormat.DateOptional:
					{
						return "Datum";
					}
					case HeaderFormat.Empty:
					{
						return "Leer";
					}
					case HeaderFormat.Numeric:
					{
						return "Numerisch";
					}
					case HeaderFormat.Account:
					{
						return "Buchungskonto";
					}
					case HeaderFormat.Buchungsbeleg:
						{
							return "Buchungsbeleg";
						}
					}
				}
				else
				{
					return "Vordefiniert";
				}

				return null;
			}
		}
		public HeaderType HeaderType { get; set; }


		private HeaderDatenHerkunft _headerDatenHerkunft = HeaderDatenHerkunft.Importdaten;
		public HeaderDatenHerkunft HeaderDatenHerkunft
		{
			get { return _headerDatenHerkunft; }
			set
			{
				// A value carrying the Importdaten flag together with other flags collapses to
				// plain Importdaten.
				if (value.HasFlag(HeaderDatenHerkunft.Importdaten)) value = HeaderDatenHerkunft.Importdaten;
				// For headers whose HeaderType lacks PreDefined, the origin is forced to
				// Importdaten whatever was passed, so HeaderType has to be set first.
				if (!HeaderType.HasFlag(HeaderType.PreDefined))
				{
					_headerDatenHerkunft = HeaderDatenHerkunft.Importdaten;
					return;
				}
				
				if (_headerDatenHerkunft == value) return;
				_headerDatenHerkunft = value;
			}
		}
		/// <summary>
		/// This is a plain property with no guard; the constructors apply the PreDefined check
		/// themselves before assigning it.
		/// </summary>
		public HeaderDatenHerkunft HeaderDatenQuelle { get; set; }

		private string _vordefinierterWert;
		public string VordefinierterWert
		{
			get { return _vordefinierterWert; }
			set
			{
				// A value is kept only while the origin has the Vordefiniert flag. Otherwise the
				// field is cleared to "" and a notification is raised even when it was already
				// empty.
				if (HeaderDatenHerkunft.HasFlag(HeaderDatenHerkunft.Vordefiniert))
				{
					// The check uses an invariant-culture comparison, so an identical string is
					// neither stored nor announced again.
					if (string.Equals(_vordefinierterWert, value, StringComparison.InvariantCulture)) return;
					_vordefinierterWert = value;
					OnPropertyChanged(nameof(VordefinierterWert));
				}
				else
				{
					_vordefinierterWert = "";
					OnPropertyChanged(nameof(VordefinierterWert));
				}
			}
		}
		/// <summary>
		/// Both null and "" count as not predefined.
		/// </summary>
		public bool IstVordefiniert => !string.IsNullOrEmpty(_vordefinierterWert);

		private bool _isValid;
		public bool IsValid
		{
			get { return _isValid; }
			set
			{
				// Only predefined headers store the given flag; all others are forced to valid
				// whatever is assigned.
				if (HeaderDatenHerkunft.HasFlag(HeaderDatenHerkunft.Vordefiniert))
				{
					if (_isValid == value) return;
					_isValid = value;
				}
				else
				{
					_isValid = true;
				}
			}
		}

		private MtaBelege _mtaBelege;
		public MtaBelege MtaBelege
		{
			get { return _mtaBelege; }
			set
			{
				// The value is dropped unless the format is Buchungsbeleg at assignment time.
				// Changing HeaderFormat afterwards does not clear a value already stored, and the
				// same holds for the three path and extension fields and the separator below.
				if (HeaderFormat != HeaderFormat.Buchungsbeleg)
				{
					_mtaBelege = null;
					return;
				}
				_mtaBelege = value;
			}
		}

		private string _BuchBelegPfad;
		public string BuchBelegPfad
		{
			get { return _BuchBelegPfad; }
			set
			{
				if (HeaderFormat != HeaderFormat.Buchungsbeleg)
				{
					// Non-Buchungsbeleg headers end up with "" here, not null, while the separator
					// below becomes null instead.
					_BuchBelegPfad = "";
					return;
				}
				_BuchBelegPfad = value;
			}
		}

		private string _QuelldatenPfad;
		public string QuelldatenPfad
		{
			get { return _QuelldatenPfad; }
			set
			{
				if (HeaderFormat != HeaderFormat.Buchungsbeleg)
				{
					_QuelldatenPfad = "";
					return;
				}
				_QuelldatenPfad = value;
			}
		}

		private string _BuchBelegExtension;
		public string BuchBelegExtension
		{
			get { return _BuchBelegExtension; }
			set
			{
				if (HeaderFormat != HeaderFormat.Buchungsbeleg)
				{
					_BuchBelegExtension = "";
					return;
				}
				_BuchBelegExtension = value;
			}
		}

		private char? _BuchBelegSeparator;
		public char? BuchBelegSeparator
		{
			get { return _BuchBelegSeparator; }
			set
			{
				if (HeaderFormat != HeaderFormat.Buchungsbeleg)
				{
					_BuchBelegSeparator = null;
					return;
				}
				_BuchBelegSeparator = value;
			}
		}
		#endregion
		#region Constructors
		/// <summary>
		/// Leaves Definitions null, which HasDefinitions and HasDataDefinedDefinitions guard
		/// against but CompareDefinitions and Copy do not.
		/// </summary>
		private ExportRecordHeader()
		{
		}
		public ExportRecordHeader(
			int position
			, string name
			, string title
			, HeaderFormat headerFormat = HeaderFormat.AlphaNumeric
			, HeaderType headerType = HeaderType.Default
		)
		{
			// Format and type are set here, before any chained constructor body runs, so the later
			// guarded setters see them. HeaderDatenHerkunft stays at its field default of
			// Importdaten.
			Definitions = new List<ExportRecordHeaderDefinition>();
			Position = position;
			Name = name;
			Title = title;

			
			HeaderFormat = headerFormat;
			HeaderType = headerType;
		}
		public ExportRecordHeader(
			int position
			, string name
			, string title
			, HeaderFormat headerFormat = HeaderFormat.AlphaNumeric
			, HeaderType headerType = HeaderType.Default
			, params ExportRecordHeaderDefinition[] definitions
		)
			: this(position, name, title, headerFormat, headerType)
		{
			// Replaces the list the chained constructor created and fills it with the params
			// array.
			Definitions = new List<ExportRecordHeaderDefinition>();
			Definitions.AddRange(definitions);
		}
		public ExportRecordHeader(
			int position
			, string name
			, string title
			, int maxTextLen
			, HeaderFormat headerFormat = HeaderFormat.AlphaNumeric
			, HeaderType headerType = HeaderType.Default
		) : this(position, name, title, headerFormat, headerType)
		{
			ContentLength = maxTextLen;
		}
		public ExportRecordHeader(
			int position
			, string name
			, string title
			, int maxTextLen
			, HeaderFormat headerFormat = HeaderFormat.AlphaNumeric
			, HeaderType headerType = HeaderType.Default
			, params ExportRecordHeaderDefinition[] dataBasedDefinitions
		)
			: this(position, name, title, headerFormat, headerType, dataBasedDefinitions)
		{
			ContentLength = maxTextLen;
		}
		public ExportRecordHeader(
			int position
			, string name
			, string title
			, int maxTextLen
			, HeaderDatenHerkunft headerDatenQuelle = HeaderDatenHerkunft.Importdaten
			, HeaderFormat headerFormat = HeaderFormat.AlphaNumeric
			, HeaderType headerType = HeaderType.Default
			, params ExportRecordHeaderDefinition[] definitions
		)
			: this(position, name, title, headerFormat, headerType, definitions)
		{
			ContentLength = maxTextLen;
			// The requested source is kept only for PreDefined types; every other type gets
			// Importdaten.
			HeaderDatenQuelle = HeaderType.HasFlag(HeaderType.PreDefined) ? headerDatenQuelle : HeaderDatenHerkunft.Importdaten;
		}
		public ExportRecordHeader(
			int position
			, string name
			, string title
			, int maxTextLen
			, HeaderDatenHerkunft headerDatenQuelle = HeaderDatenHerkunft.Importdaten
			, HeaderDatenHerkunft headerDatenHerkunft = HeaderDatenHerkunft.Importdaten
			, HeaderFormat headerFormat = HeaderFormat.AlphaNumeric
			, HeaderType headerType = HeaderType.Default
			, params ExportRecordHeaderDefinition[] definitions
		)
			: this(position, name, title, headerFormat, headerType, definitions)
		{
			ContentLength = maxTextLen;
			// The assignment goes through the guarded setter, so for a Default type the result is
			// Importdaten whatever was requested.
			HeaderDatenHerkunft = headerDatenHerkunft;
			HeaderDatenQuelle = HeaderType.HasFlag(HeaderType.PreDefined) ? headerDatenQuelle : HeaderDatenHerkunft.Importdaten;
		}
		public ExportRecordHeader(
			int position
			, string name
			, string title
			, 
			int maxTextLen
			, string vordefiniert
			, HeaderDatenHerkunft headerDatenQuelle = HeaderDatenHerkunft.Importdaten
			, HeaderDatenHerkunft headerDatenHerkunft = HeaderDatenHerkunft.Importdaten
			, HeaderFormat headerFormat = HeaderFormat.AlphaNumeric
			, HeaderType headerType = HeaderType.Default
			, params ExportRecordHeaderDefinition[] definitions
		)
			: this(position, name, title, headerFormat, headerType, definitions)
		{
			ContentLength = maxTextLen;
			HeaderDatenHerkunft = headerDatenHerkunft;
			HeaderDatenQuelle = HeaderType.HasFlag(HeaderType.PreDefined) ? headerDatenQuelle : HeaderDatenHerkunft.Importdaten;
			// The value is reset first and then filled only when the origin equals Vordefiniert
			// exactly. For example, a Default type with headerDatenHerkunft Vordefiniert is forced
			// to Importdaten at the line above, so the supplied text is ignored and the value
			// stays "".
			VordefinierterWert = "";
			if (HeaderDatenHerkunft == HeaderDatenHerkunft.Vordefiniert)
			{
				VordefinierterWert = vordefiniert;
			}
		}
		#endregion
		#region Methods
		public IExportRecordHeader Copy()
		{
			// Uses the constructor with the predefined value, so the copy passes through the same
			// guards as a new header.
			var rh = new ExportRecordHeader(Position, Name, Title, ContentLength, VordefinierterWert, HeaderDatenQuelle,
											HeaderDatenHerkunft, HeaderFormat, HeaderType);
			foreach (ExportRecordHeaderDefinition exportRecordHeaderDefinition in Definitions)
			{
				// For the three sign headers, matched by case-sensitive name, the values are
				// normalized on this header's own definitions before cloning. A "Kennzeichen für
				// Haben" entry holding "X" becomes "H" in both the original and the copy.
				if (Name == "BetragSHKz" || Name == "BetragSHKzCents" || Name == "SHKz")
				{
					switch (exportRecordHeaderDefinition.Description)
					{
					case "Kennzeichen für Haben":
						{
							if (exportRecordHeaderDefinition.Value != "H") exportRecordHeaderDefinition.Value = "H";
							break;
						}
					case "Kennzeichen für Soll":
						{
							if (exportRecordHeaderDefinition.Value != "S") exportRecordHeaderDefinition.Value = "S";
							break;
						}
					}
				}

				ExportRecordHeaderDefinition headerDefinition = exportRecordHeaderDefinition.Clone();
				rh.Definitions.Add(headerDefinition);
			}
			return rh;
		}
		public bool HasDefinitions()
		{
			// Returns false for a null list as well as an empty one.
			return Definitions != null && Definitions.Count() != 0;
		}
		public bool HasDataDefinedDefinitions()
		{
			if (Definitions == null || !Definitions.Any())
				return false;
			foreach (ExportRecordHeaderDefinition dd in Definitions)
			{
				if (dd.DataDefinition) return true;
			}
			return false;
		}
		/// <summary>
		/// Removes the data defined definitions that are invalid (or all of them),
		/// or resets the last remaining definition to its default values.
		/// </summary>
		/// <param name="bAll">If <see langword="True"/> all data defined definitions are handled, 
		/// if not only the invalid ones.</param>
		public void ClearDataDefinedDefinitions(bool bAll)
		{
			// Also returns early for a null or empty list.
			if (!HasDataDefinedDefinitions())
				return;
			// collect the definitions to handle
			var definitions = new List<ExportRecordHeaderDefinition>();
			// Matches are collected first because removing from Definitions while enumerating it
			// would throw InvalidOperationException.
			foreach (ExportRecordHeaderDefinition dd in Definitions)
			{
				if (dd.DataDefinition)
				{
					if (!dd.DataDefinitionIsValid || bAll)
					{
						definitions.Add(dd);
					}
				}
			}
			// clear or remove the definition(s) found
			foreach (ExportRecordHeaderDefinition dd in definitions)
			{
				// The last remaining definition is never removed. With a single entry it must be
				// the collected one still in the list, so it is reset in place instead. Example:
				// with two invalid entries, the first is removed, then the second is renamed to
				// "Default" with value "Def.".
				if (Definitions.Count > 1)
				{
					Definitions.Remove(dd);
				}
				else
				{
					Definitions[0].Description = "Default";
					Definitions[0].Value = "Def.";
				}
			}
		}
		#endregion
		#region Events Invoke
		/// <summary>
		/// The attribute targets the backing field so that subscribers are excluded from
		/// serialization of the header.
		/// </summary>
		[field: NonSerialized] public event EventHandler ContentLengthChanged;

		private void OnContentLengthChanged(object sender, EventArgs e)
		{
			ContentLengthChanged?.Invoke(sender, e);
		}
		#endregion
		#region INotifyPropertyChanged implementation
		[field: NonSerialized] public event PropertyChangedEventHandler PropertyChanged;

		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// With no argument, CallerMemberName supplies the calling property's name.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		/// <summary>
		/// The header argument and both lists must be non-null. Entries are compared pairwise by
		/// index on DefinitionType and Value only, so the same entries in a different order compare
		/// unequal, and descriptions are ignored.
		/// </summary>
		public bool CompareDefinitions(ExportRecordHeader header)
		{
			// Lists of different length are never equal.
			if (Definitions.Count != header.Definitions.Count)
				return false;
			var i = 0;
			foreach (var definition in Definitions)
			{
				// Definitions are matched by position and compare only type and value.
				var headerDefinition = header.Definitions[i];
				if (definition.DefinitionType != headerDefinition.DefinitionType
					|| definition.Value != headerDefinition.Value)
					return false;
				i++;
			}
			return true;
		}
	}
}
