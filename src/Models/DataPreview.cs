/*
 * Builds a DataTable preview of an import file and keeps it in step with the export headers of a
 * convert context. SetConvertContext hooks the header collection and header events, and each of
 * those events clears the table and rebuilds it. A rebuild runs GridPreviewRefresh, which calls
 * three steps in a fixed order. FillGridPreView loads up to 49 lines into columns named "Spalte
 * n". FillColumnsPreview adds header titles to those columns and inserts columns for predefined
 * headers. CreateDataDefinedHeaderDefinitons writes column values back into the headers'
 * definitions. The second step finds columns by their "Spalte n" names, so it must run after the
 * first.
 */
using AkteImporter.Data;
using AkteImporter.Data.Types;
using AkteImporter.Helpers;
using AkteImporter.IO;
using AkteImporter.IO.Export;
using AkteImporter.IO.Export.EventArguments;
using AkteImporter.IO.Import;

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;

namespace AkteImporter.Models;

public class DataPreview
{
	/// <summary>
	/// Rebuilt from nothing on every refresh: all rows and columns are dropped first, so anything
	/// added to the table from outside is lost.
	/// </summary>
	public DataTable Preview { get; set; }

	#region private members

	/// <summary>
	/// While this or the context is null, a rebuild leaves the table empty.
	/// </summary>
	private ImportFile _importer = null;
	private ConvertContext _convertContext = null;

	#endregion

	#region public defined

	public DataPreview()
	{
		Preview = new DataTable("Preview");
	}

	/// <summary>
	/// The context is set first because SetConvertContext does not refresh. SetImportFile then
	/// refreshes once, with both values present.
	/// </summary>
	public DataPreview(ImportFile importer, ConvertContext convertContext): this()
	{
		SetConvertContext(convertContext);
		SetImportFile(importer);
	}

	/// <summary>
	/// Refreshes and raises both events even when the same importer is passed again.
	/// </summary>
	public void SetImportFile(ImportFile importer)
	{
		_importer = importer;
		Refresh();
	}
	private void Initialize()
	{
	}

	/// <summary>
	/// Handlers are moved from the old context to the new one, so an old context no longer rebuilds
	/// this preview. PropertyChanged is hooked only on the headers present at this call.
	/// </summary>
	public void SetConvertContext(ConvertContext convertContext)
	{
		if(_convertContext == convertContext)
			return;
		if(_convertContext != null)
		{
			_convertContext.ExportHeaders.CollectionChanged -= ExportHeadersOnCollectionChanged;
			_convertContext.ExportHeaders.CollectionContentChanged -= ExportHeaders_CollectionContentChanged;
			_convertContext.ExportHeaders.CollectionContentMoved -= ExportHeaders_CollectionContentMoved;
			foreach(ExportRecordHeader exportRecordHeader in _convertContext.ExportHeaders)
			{
				exportRecordHeader.PropertyChanged -= HeaderOnPropertyChanged;
			}
		}
		_convertContext = convertContext;
		Initialize();
		if(_convertContext == null)
			return;
		_convertContext.ExportHeaders.CollectionChanged += ExportHeadersOnCollectionChanged;
		_convertContext.ExportHeaders.CollectionContentChanged += ExportHeaders_CollectionContentChanged;
		_convertContext.ExportHeaders.CollectionContentMoved += ExportHeaders_CollectionContentMoved;
		foreach(ExportRecordHeader exportRecordHeader in _convertContext.ExportHeaders)
		{
			exportRecordHeader.PropertyChanged += HeaderOnPropertyChanged;
		}
	}
	/// <summary>
	/// A move rebuilds the whole table and notifies subscribers with a Refresh action; the indices
	/// are not used.
	/// </summary>
	private void ExportHeaders_CollectionContentMoved(int oldIndex, int newIndex)
	{
		OnExportHeadersCollectionChanged(new ExportHeadersChangedEventArgs(null, ChangingAction.Refresh));
	}

	private void ExportHeaders_CollectionContentChanged(object sender)
	{
		HeaderOnContentLengthChanged();
	}

	/// <summary>
	/// Detaches from the context and empties the table without raising either event.
	/// </summary>
	public void Clear()
	{
		_importer = null;
		SetConvertContext(null);
		ClearPreview();
	}

	public event EventHandler<ExportHeadersChangedEventArgs> ExportHeadersCollectionChanged;
	public event EventHandler PreviewRefreshed;
	/// <summary>
	/// The table is rebuilt before subscribers are called, so they see the new columns.
	/// </summary>
	private void OnExportHeadersCollectionChanged(ExportHeadersChangedEventArgs args)
	{
		ClearPreview();
		GridPreviewRefresh();
		ExportHeadersCollectionChanged?.Invoke(this, args);
	}

	private void OnPreviewRefreshed()
	{
		PreviewRefreshed?.Invoke(this, new EventArgs());
	}

	#endregion

	#region events

	private void HeaderOnContentLengthChanged()
	{
		OnExportHeadersCollectionChanged(new ExportHeadersChangedEventArgs(null, ChangingAction.Refresh));
	}

	private void HeaderOnPropertyChanged(object sender, EventArgs eventArgs)
	{
		OnExportHeadersCollectionChanged(new ExportHeadersChangedEventArgs(null, ChangingAction.Refresh));
	}

	/// <summary>
	/// Rebuilds like the other handlers but, unlike them, raises no ExportHeadersCollectionChanged.
	/// </summary>
	private void ExportHeadersOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
	{
		ClearPreview();
		GridPreviewRefresh();
	}

	#endregion

	private void GridPreviewRefresh()
	{
		FillGridPreView();
		FillColumnsPreview();
		CreateDataDefinedHeaderDefinitons();
	}

	private void FillGridPreView()
	{
		ClearPreview();
		if(_importer == null || _convertContext == null)
			return;

		// The count rises before the check, so the 50th line breaks the loop and at most 49 rows
		// are added.
		int lineCount = 0;
		foreach(ImportFileLine decodedLine in _importer.GetLines())
		{
			lineCount++;
			if(lineCount >= 50)
				break;
			if(Preview.Columns.Count < decodedLine.LineResult.Count())
			{
				// Adds columns until the table is as wide as this line, skipping names already
				// taken. Shorter lines leave their trailing cells at the column default.
				for(int index = Preview.Columns.Count; Preview.Columns.Count < decodedLine.LineResult.Count(); index++)
				{
					while(Preview.Columns.Contains("Spalte " + index))
					{
						index++;
					}
					Preview.Columns.Add("Spalte " + index);
				}
			}
			object[] linedata = new object[decodedLine.LineResult.Length];
			decodedLine.LineResult.CopyTo(linedata, 0);
			Preview.Rows.Add(linedata);
		}

		if(_importer != null)
		{
			// Header names come from the file's header line or, for fixed-width settings, from the
			// column definitions. Names that fit existing columns only change the caption, so
			// those columns keep their "Spalte n" names.
			if(_importer.ImportFileSettings.HasColumnHeader || _importer.ImportFileSettings.ColumnLengths != null)
			{
				string[] columnNames;
				if(_importer.ImportFileSettings.HasColumnHeader)
				{
					columnNames = _importer.GetHeaderLine();
				}
				else
				{
					columnNames = _importer.GetFixedColumnsHeaderLine();
				}
				for(int i = 0; i < columnNames.Count(); i++)
				{
					if(i < Preview.Columns.Count)
					{
						Preview.Columns[i].Caption = columnNames[i];
					}
					else
					{
						// Each name beyond the data columns becomes a new column. While the
						// name clashes, the running count is appended: if "Konto" and "Konto1"
						// are taken, the result is "Konto12".
						string columnName = columnNames[i];
						int count = 0;
						while(Preview.ContainsColumnName(columnName))
						{
							count++;
							columnName += count;
						}
						DataColumn col = new DataColumn(columnName);
						col.Caption = columnNames[i];
						Preview.Columns.Add(col);
					}
				}
			}
		}
	}

	private void FillColumnsPreview()
	{
		if(_convertContext == null)
			return;
		if(_convertContext.ExportHeaders.Count == 0)
			return;

		// Counts the "Spalte n" columns already matched. It moves only when a column was found, so
		// headers beyond the data columns are dropped.
		int complexColumnPointer = 0;
		Dictionary<int, IExportRecordHeader> vordefinierteHeaderInUeberschuss = new Dictionary<int, IExportRecordHeader>();
		for(int i = 0; i < _convertContext.ExportHeaders.Count; i++)
		{
			IExportRecordHeader exportRecordHeader = _convertContext.ExportHeaders[i];
			if(exportRecordHeader.IstVordefiniert)
			{
				// A predefined header is keyed by its final ordinal: matched columns so far plus
				// predefined columns so far. For headers A, P, B (P predefined), A takes Spalte 0,
				// P gets key 1 and B takes Spalte 1, giving the order Spalte 0, P, Spalte 1.
				int pos = complexColumnPointer + vordefinierteHeaderInUeberschuss.Count;
				if(!vordefinierteHeaderInUeberschuss.ContainsKey(pos))
				{
					vordefinierteHeaderInUeberschuss.Add(pos, exportRecordHeader);
				}

				continue;
			}
			if(complexColumnPointer >= Preview.Columns.Count)
				continue;
			// DataColumnCollection returns null for an unknown name. If the column is missing, the
			// header is skipped and the pointer stays put.
			DataColumn previewColumn = Preview.Columns["Spalte " + complexColumnPointer];
			if(previewColumn != null)
			{
				previewColumn.Caption = previewColumn.Caption + "\r\n" + exportRecordHeader.Title;
				complexColumnPointer++;
			}
		}
		if(vordefinierteHeaderInUeberschuss.Count == 0)
			return;
		foreach(KeyValuePair<int, IExportRecordHeader> keyValuePair in vordefinierteHeaderInUeberschuss)
		{
			IExportRecordHeader header = keyValuePair.Value;
			if(header != null)
			{
				// SetOrdinal shifts later columns right, and the new column is then filled with
				// the header's fixed value on every row.
				Preview.Columns.Add(header.Title).SetOrdinal(keyValuePair.Key);
				FillVordefinierteWerte(keyValuePair.Key, header.VordefinierterWert);
			}

		}
	}

	/// <summary>
	/// An index outside the column range is ignored.
	/// </summary>
	private void FillVordefinierteWerte(int colIndex, string daten)
	{
		if(colIndex < 0)
			return;
		if(colIndex > Preview.Columns.Count - 1)
			return;
		foreach(DataRow dataRow in Preview.Rows)
			dataRow[colIndex] = daten;
	}
	private void ClearPreview()
	{
		Preview.Rows.Clear();
		Preview.Columns.Clear();
		Preview.Clear();
	}

	#region Dispose

	/// <summary>
	/// Disposes the preview table but leaves the context handlers attached; Clear or
	/// UnSetConvertContext removes them.
	/// </summary>
	private void Dispose(bool disposing)
	{
		if(disposing)
		{
			ClearPreview();
			Preview.Dispose();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion

	#region Refresh

	/// <summary>
	/// Rebuilds, raises ExportHeadersCollectionChanged with a Refresh action, then raises
	/// PreviewRefreshed.
	/// </summary>
	public void Refresh()
	{
		OnExportHeadersCollectionChanged(new ExportHeadersChangedEventArgs(null, ChangingAction.Refresh));
		OnPreviewRefreshed();
	}

	#endregion

	#region Unset

	public void UnSetConvertContext()
	{
		SetConvertContext(null);
	}

	#endregion

	#region private methods

	/// <summary>
	/// Header i reads field i of each line of the whole file, not only the 49 preview lines. Here i
	/// is the header's own index, predefined headers included.
	/// </summary>
	private void CreateDataDefinedHeaderDefinitons()
	{
		if(_importer == null || _convertContext == null)
			return;
		if(_convertContext.ExportHeaders.Count == 0)
			return;
		if(_convertContext.ExportHeaders.AnzHeaderWithDataDefinedDefinitions == 0)
			return;
		// Materialised once so every header reuses the same lines.
		List<ImportFileLine> decodedLines = _importer.GetLines().ToList();

		for(int i = 0; i < _convertContext.ExportHeaders.Count; i++)
		{
			ExportRecordHeader exportRecordHeader = _convertContext.ExportHeaders[i];
			if(exportRecordHeader.HasDataDefinedDefinitions())
			{
				exportRecordHeader.ClearDataDefinedDefinitions(false);
				foreach(ImportFileLine decodedLine in decodedLines)
				{
					// A line with fewer than i + 1 fields is skipped for this header; later
					// lines are still read.
					if(i >= decodedLine.LineResult.Length)
						continue;
					string colContent = decodedLine.LineResult[i];
					if(!String.IsNullOrEmpty(colContent))
					{
						bool insert = true;
						// A placeholder description is taken over by the value; a matching
						// description stops the insert. If Definitions holds only "Default" and
						// the column reads A, B, A, then A replaces Default, B is appended and the
						// second A is skipped.
						foreach(ExportRecordHeaderDefinition headerDefinition in exportRecordHeader.Definitions)
						{
							if(headerDefinition.Description == "Standard Def. StSchl. Gegenkonto" ||
							   headerDefinition.Description == "Standard Def. StSchl. Konto" ||
							   headerDefinition.Description == "Standard Def. StSchl. Skonto" ||
							   headerDefinition.Description == "Default")
							{
								headerDefinition.Description = colContent;
								headerDefinition.Value = "";
								headerDefinition.Condition = "";
								headerDefinition.IsTypeable = false;
								headerDefinition.DataDefinition = true;
								insert = false;
								break;
							}
							if(headerDefinition.Description == colContent)
							{
								insert = false;
								break;
							}
						}
						if(insert)
						{
							ExportRecordHeaderDefinition headerDefinition = new ExportRecordHeaderDefinition(colContent, "", false, true);
							exportRecordHeader.Definitions.Add(headerDefinition);
						}
					}
				}
			}
		}
	}
	#endregion
}
