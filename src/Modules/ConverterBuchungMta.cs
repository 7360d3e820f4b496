/*
 * Converts booking rows for export and checks the paired income and expense columns cell by cell.
 * CheckCell runs once per cell. It keeps the first money value of a row in a field, and the next
 * money column in that row is checked against that value. The nextRow argument clears the field,
 * so cells must arrive in row order. In each pair, exactly one column may hold something other
 * than empty or "0"; otherwise a double-value or missing-value exception is thrown.
 * CheckPflichtfeld rejects empty required fields and names both columns of a pair in its message.
 */
using AkteImporter.IO.Export;
using AkteImporter.IO.Import;
using AkteImporter.Models;
using AkteImporter.Plugins.Base;
using AkteImporter.Plugins.Exceptions.Base;
using System.Globalization;

namespace AkteImporter.Modules
{
	public class ConverterBuchungMta : Converter
	{
		/// <summary>
		/// Formatted value of the first of the four money columns met in the current row, null
		/// until one is seen. All four columns share it, so the second money column of a row is
		/// compared with whichever came first.
		/// </summary>
		private string _ausgabenEinnahmen;
		public ConverterBuchungMta(ImportFile importfile, ExportPluginBase exportPlugin, ConvertContext context)
			: base(importfile, exportPlugin, context)
		{
			// Gives the export plugin the context's header set, so it works with the same headers
			// as the context.
			exportPlugin.ExportHeaders = context.ExportHeaders;
		}


		public override string CheckCell(string aktCell, IExportRecordHeader header, bool nextRow)
		{
			// A new row drops the value kept from the previous row's money column.
			if (nextRow) _ausgabenEinnahmen = null;
			string format;
			switch (header.Name)
			{
				case "Ausgaben":
					// The first money column of a row is only stored, and it gets the same decimal
					// normalisation as the others below.
					if (_ausgabenEinnahmen == null)
					{
						format = PreParseFormat(aktCell, header, false);
						_ausgabenEinnahmen = format;
						break;
					}
					// True when the earlier column held no value (empty or exactly "0"), so this
					// column must hold one. The flag is also passed on to PreParseFormat.
					var ausgaben = _ausgabenEinnahmen == "0" || string.IsNullOrEmpty(_ausgabenEinnahmen);
					format = PreParseFormat(aktCell, header, ausgaben);
					if (!ausgaben)
					{
						// Both columns filled, e.g. a stored "20" with "5" here, is rejected. A
						// "0" or empty value here is accepted.
						if (!string.IsNullOrEmpty(format) && format != "0")
						{
							throw new PluginDoubleValueException($"Doppelte Werte in den Spalten Einnahmen: {_ausgabenEinnahmen} und Ausgaben: {format} gefunden.\r\nEs kann nur in einer der beiden Spalten ein Wert <> 0 angegeben werden.");
						}
					}
					else if (format == "0" || string.IsNullOrEmpty(format))
					{
						throw new PluginMissingValueException("Fehlende Werte in den Spalten Einnahmen und Ausgaben gefunden.\r\nIn einer der beiden Spalten muss ein Wert <> 0 angegeben werden.");
					}

					break;
				case "Einnahmen":
					if (_ausgabenEinnahmen == null)
					{
						format = PreParseFormat(aktCell, header, false);
						_ausgabenEinnahmen = format;
						break;
					}
					var einnahmen = _ausgabenEinnahmen == "0" || string.IsNullOrEmpty(_ausgabenEinnahmen);
					format = PreParseFormat(aktCell, header, einnahmen);
					if (!einnahmen)
					{
						if (!string.IsNullOrEmpty(format) && format != "0")
						{
							throw new PluginDoubleValueException($"Doppelte Werte in den Spalten Einnahmen: {format} und Ausgaben: {_ausgabenEinnahmen} gefunden.\r\nEs kann nur in einer der beiden Spalten ein Wert <> 0 angegeben werden.");
						}
					}
					else if (format == "0" || string.IsNullOrEmpty(format))
					{
						throw new PluginMissingValueException("Fehlende Werte in den Spalten Einnahmen und Ausgaben gefunden.\r\nIn einer der beiden Spalten muss ein Wert <> 0 angegeben werden.");
					}

					break;
				case "AusgabenCents":
					if (_ausgabenEinnahmen == null)
					{
						format = PreParseFormat(aktCell, header, false);
						_ausgabenEinnahmen = format;
						break;
					}
					var ausgabenCents = _ausgabenEinnahmen == "0" || string.IsNullOrEmpty(_ausgabenEinnahmen);
					format = PreParseFormat(aktCell, header, ausgabenCents);
					if (!ausgabenCents)
					{
						if (!string.IsNullOrEmpty(format) && format != "0")
						{
							throw new PluginDoubleValueException($"Doppelte Werte in den Spalten EinnahmenCents: {_ausgabenEinnahmen} und AusgabenCents: {format} gefunden.\r\nEs kann nur in einer der beiden Spalten ein Wert <> 0 angegeben werden.");
						}
					}
					else if (format == "0" || string.IsNullOrEmpty(format))
					{
						throw new PluginMissingValueException("Fehlende Werte in den Spalten EinnahmenCents und AusgabenCents gefunden.\r\nIn einer der beiden Spalten muss ein Wert <> 0 angegeben werden.");
					}

					break;
				case "EinnahmenCents":
					if (_ausgabenEinnahmen == null)
					{
						format = PreParseFormat(aktCell, header, false);
						_ausgabenEinnahmen = format;
						break;
					}
					var einnahmenCents = _ausgabenEinnahmen == "0" || string.IsNullOrEmpty(_ausgabenEinnahmen);
					format = PreParseFormat(aktCell, header, einnahmenCents);
					if (!einnahmenCents)
					{
						if (!string.IsNullOrEmpty(format) && format != "0")
						{
							throw new PluginDoubleValueException($"Doppelte Werte in den Spalten EinnahmenCents: {format} und AusgabenCents: {_ausgabenEinnahmen} gefunden.\r\nEs kann nur in einer der beiden Spalten ein Wert <> 0 angegeben werden.");
						}
					}
					else if (format == "0" || string.IsNullOrEmpty(format))
					{
						throw new PluginMissingValueException("Fehlende Werte in den Spalten EinnahmenCents und AusgabenCents gefunden.\r\nIn einer der beiden Spalten muss ein Wert <> 0 angegeben werden.");
					}

					break;
				default:
					// Non-money columns return straight after PreParseFormat and skip the decimal
					// normalisation below.
					format = PreParseFormat(aktCell, header, true);
					return format;
			}
			// Parses and writes back with the current culture, so "007" becomes "7". A result
			// whose text is exactly "0" becomes null, while "0,00" under a German culture keeps
			// its scale and stays. The stored pair value is not changed here.
			if (decimal.TryParse(format, out var dec_Value))
			{
				format = dec_Value.ToString(CultureInfo.CurrentCulture);
				if (format == "0")
				{
					format = null;
				}
			}
			return format;
		}

		internal override void CheckPflichtfeld(string format, IExportRecordHeader header)
		{
			// Only required headers with a null or empty value fail; everything else returns
			// silently.
			if (header.HeaderType != HeaderType.Required) return;
			if (!string.IsNullOrEmpty(format)) return;

			string msg;
			// Both columns of a pair share one message, since either one may be the empty one.
			switch (header.Name)
			{
				case "Einnahmen":
				case "Ausgaben":
					msg = "Fehlender Wert für die Pflichtfelder Einnahmen und Ausgaben ";
					break;
				case "EinnahmenCents":
				case "AusgabenCents":
					msg = "Fehlender Wert für die Pflichtfelder EinnahmenCents und AusgabenCents ";
					break;
				default:
					msg = "Fehlender Wert für das Pflichtfeld " + header.Name + " ";
					break;
			}
			throw new Plugins.Exceptions.Base.PluginException(msg);
		}
	}
}
