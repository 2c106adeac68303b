/*
 * Holds the settings of an import wizard: the source reader (`Importer`), the page and cell range
 * to read, the column schema, the CSV output options and the target table options. Changing
 * `PageIndex`, `FieldDelimiter` or the number of `FieldWidths` asks the importer for the page
 * bounds again through `UpdatePageRange`, which keeps Start/End row and column inside Min/Max.
 * Columns flow from `AllColumns` to `SelectedColumns`, then through `CreatePhysicalColumnsDataset`
 * into `PhysicalColumns`, whose rows carry the original `ColumnInfo` in `COLINFO`.
 * `ExtractColumnsFromPhysical` turns those edited rows back into column definitions for the
 * export, enumeration and reader calls, which all start one row below `StartRow` when the first
 * row is a header. `SaveState` and `RestoreState` copy everything to and from a keyed dictionary,
 * and restoring needs an `Importer` already assigned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.FixedWidthFile;
using Nordemex.MPP.Common.Import;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Workbench.ImportWizard
{
   /// <summary>
   /// Most properties are plain storage; only the importer-backed ones and the Min/Max setters have
   /// side effects on other values.
   /// </summary>
   public class ImportOptions
   {
      /// <summary>
      /// Carries one flag, fixed by the constructor, telling `Changed` listeners whether the data
      /// itself must be reloaded.
      /// </summary>
      public class ChangedEventArgs : EventArgs
      {
	 public bool RefreshData
	 {
	    get;
	    private set;
	 }

	 public ChangedEventArgs(bool refreshData)
	 {
	    RefreshData = refreshData;
	 }
      }
      public delegate void ChangedDelegate(object sender, ChangedEventArgs e);

      /// <summary>
      /// Owned by this object: the `Importer` setter disposes an instance when another replaces it.
      /// </summary>
      private Common.Import.ImportHelperBase importer = null;
      public event ImportOptions.ChangedDelegate Changed;
      /// <summary>
      /// A value of -1 means "not yet known"; while `pageIndex` is -1, the delimiter, width and
      /// page setters skip `UpdatePageRange`.
      /// </summary>
      private int pageIndex = -1;
      private int minColumn = -1;
      private int minRow = -1;
      private int maxColumn = -1;
      private int maxRow = -1;
      /// <summary>
      /// While true, `FireChanged` raises nothing, so a caller can make several changes without
      /// each one notifying listeners.
      /// </summary>
      public bool IsManualUpdate
      {
	 get;
	 set;
      }

      public ImportOptions(DatabaseUtils.DataProviderType providerType)
      {
	 IsManualUpdate = false;
	 this.AllColumns = (List<SchemaEntities.ColumnInfo>) null;
	 this.LastSelectedColumnsSQL = string.Empty;
	 this.ProviderType = providerType;
	 this.FirstRowIsHeader = true;
	 // Caps how many rows `GetPreviewData` asks the importer for.
	 this.PreviewRowCount = 100;
	 this.OutputFileName = string.Empty;
	 this.OutputFieldDelimiter = ',';
	 this.OutputNullValue = string.Empty;
	 this.OutputAddHeaders = false;
	 this.OutputIgnoreEmptyLines = true;
	 this.TargetDB = string.Empty;
	 this.TargetTable = string.Empty;
	 this.TargetCreate = true;
	 this.TargetDrop = false;
	 this.TargetTruncate = false;
	 this.TargetColumnMappings = (Dictionary<string, string>) null;
	 this.VarcharOverrideLength = 0;
	 this.OutputWritePreamble = false;
      }
      /// <summary>
      /// Assigning a different instance disposes the current one first, and assigning null just
      /// disposes it. Assigning the same instance does nothing, so an importer still in use is
      /// never disposed by a repeated assignment.
      /// </summary>
      public Common.Import.ImportHelperBase Importer
      {
	 get
	 {
	    return importer;
	 }
	 set
	 {
	    if (!ReferenceEquals(importer, value))
	    {
	       DisposeImporter();
	       importer = value;
	    }
	 }
      }

      /// <summary>
      /// A change to a page of 0 or above reads that page's bounds and resets the selection to the
      /// whole page. Setting -1, or the same value, leaves the range alone.
      /// </summary>
      public int PageIndex
      {
	 get
	 {
	    return pageIndex;
	 }
	 set
	 {
	    if (pageIndex != value)
	    {
	       pageIndex = value;
	       if (pageIndex > -1)
	       {
		  UpdatePageRange(true);
	       }
	    }
	 }
      }

      /// <summary>
      /// Without an importer, the getter reports ',' and the setter drops the value. A real change
      /// re-reads the page bounds with a reset, since the page is split differently.
      /// </summary>
      public char FieldDelimiter
      {
	 get
	 {
	    if (this.Importer != null)
	    {
	       return this.Importer.FieldDelimiter;
	    }
	    return ',';
	 }
	 set
	 {
	    if (this.Importer != null && this.Importer.FieldDelimiter != value)
	    {
	       this.Importer.FieldDelimiter = value;
	       if (pageIndex > -1)
	       {
		  UpdatePageRange(true);
	       }
	    }
	 }
      }

      /// <summary>
      /// The getter returns the importer's own list, or null without an importer; the setter does
      /// nothing when there is no importer.
      /// </summary>
      public List<Nordemex.MPP.Common.FixedWidthFile.FieldInfo> FieldWidths
      {
	 get
	 {
	    if (this.Importer != null)
	    {
	       return this.Importer.FieldWidths;
	    }
	    return (List<Nordemex.MPP.Common.FixedWidthFile.FieldInfo>) null;
	 }
	 set
	 {
	    if (this.Importer != null)
	    {
	       if (this.Importer.FieldWidths == null)
	       {
		  this.Importer.FieldWidths = new List<Nordemex.MPP.Common.FixedWidthFile.FieldInfo>();
	       }
	       var count = this.Importer.FieldWidths.Count;
	       // The incoming list is copied before the importer's list is cleared. Otherwise, passing
	       // in the importer's own list (as `RestoreState` may do with a list saved by reference)
	       // would empty it before `AddRange` read it.
	       if (value != null) value = new List<Nordemex.MPP.Common.FixedWidthFile.FieldInfo>(value);
	       this.Importer.FieldWidths.Clear();
	       if (value != null)
	       {
		  importer.FieldWidths.AddRange(value);
		  // The range is reset only when the number of fields changes: going from 3 widths to 4
		  // resets it, while editing 3 widths in place does not. A null value leaves the list
		  // empty and the range untouched.
		  if (value.Count != count && pageIndex > -1)
		  {
		     UpdatePageRange(true);
		  }
	       }
	    }
	 }
      }

      /// <summary>
      /// Start/End row and column are plain auto-properties. They are pulled into bounds only when
      /// a Min/Max setter or `UpdatePageRange` runs.
      /// </summary>
      public int StartColumn
      {
	 get;
	 set;
      }

      public int StartRow
      {
	 get;
	 set;
      }

      public int EndColumn
      {
	 get;
	 set;
      }

      public int EndRow
      {
	 get;
	 set;
      }

      /// <summary>
      /// Raises both `StartColumn` and `EndColumn` to at least the new minimum. For example,
      /// minimum 3 with Start 1 and End 2 gives Start 3 and End 3. It is not checked against
      /// `MaxColumn`.
      /// </summary>
      public int MinColumn
      {
	 get
	 {
	    return minColumn;
	 }
	 set
	 {
	    minColumn = value;
	    if (StartColumn < minColumn)
	    {
	       StartColumn = minColumn;
	    }
	    if (EndColumn < minColumn)
	    {
	       EndColumn = minColumn;
	    }
	 }
      }

      /// <summary>
      /// Same rule as `MinColumn`, applied to `StartRow` and `EndRow`.
      /// </summary>
      public int MinRow
      {
	 get
	 {
	    return minRow;
	 }
	 set
	 {
	    minRow = value;
	    if (StartRow < value)
	    {
	       StartRow = value;
	    }
	    if (EndRow < value)
	    {
	       EndRow = value;
	    }
	 }
      }

      /// <summary>
      /// Lowers `StartColumn` and `EndColumn` to at most the new maximum. For example, maximum 10
      /// with Start 4 and End 12 gives Start 4 and End 10.
      /// </summary>
      public int MaxColumn
      {
	 get
	 {
	    return maxColumn;
	 }
	 set
	 {
	    maxColumn = value;
	    if (StartColumn > value)
	    {
	       StartColumn = value;
	    }
	    if (EndColumn > value)
	    {
	       EndColumn = value;
	    }
	 }
      }

      /// <summary>
      /// Same rule as `MaxColumn`, applied to `StartRow` and `EndRow`.
      /// </summary>
      public int MaxRow
      {
	 get
	 {
	    return maxRow;
	 }
	 set
	 {
	    maxRow = value;
	    if (StartRow > value)
	    {
	       StartRow = value;
	    }
	    if (EndRow > value)
	    {
	       EndRow = value;
	    }
	 }
      }

      public bool FirstRowIsHeader
      {
	 get;
	 set;
      }

      public int PreviewRowCount
      {
	 get;
	 set;
      }

      private List<SchemaEntities.ColumnInfo> allColumns;
      public List<SchemaEntities.ColumnInfo> AllColumns
      {
	 get
	 {
	    return allColumns;
	 }
	 // Rebuilds `SelectedColumns` in place from the new list, matching by `AttNumber`. The
	 // selection keeps its ids but takes the new objects, in the new list's order. For example,
	 // selected ids {5, 2} against a new list 1, 2, 3 leaves just column 2, and id 5 is dropped.
	 // Other references to the same `SelectedColumns` list see the change.
	 set
	 {
	    allColumns = value;
	    if (SelectedColumns != null && value != null)
	    {
	       // The ids are copied into a list first because the `Select` query is lazy and would
	       // otherwise read the list after `Clear` had emptied it.
	       List<int> ids = new List<int>(SelectedColumns.Select(c => c.AttNumber));
	       SelectedColumns.Clear();
	       SelectedColumns.AddRange(from c in value
					join sa in ids on c.AttNumber equals sa
					select c);
	    }
	 }
      }

      public List<SchemaEntities.ColumnInfo> SelectedColumns
      {
	 get;
	 set;
      }

      public string CurrentSelectedColumnsSQL
      {
	 get;
	 set;
      }

      public string LastSelectedColumnsSQL
      {
	 get;
	 set;
      }

      public bool AllColumnsAreVarchars
      {
	 get;
	 set;
      }

      public int VarcharOverrideLength
      {
	 get;
	 set;
      }

      /// <summary>
      /// Set at construction and changed again only by `RestoreState`. It picks the data type
      /// mapping for physical columns and is passed to every importer call that reads typed data.
      /// </summary>
      public DatabaseUtils.DataProviderType ProviderType
      {
	 get;
	 private set;
      }

      /// <summary>
      /// Editable final column definitions, one row per selected column, built by
      /// `CreatePhysicalColumnsDataset`. The file overload of `ExportCSV` and `SaveState` read it.
      /// </summary>
      public ColumnsDataSet PhysicalColumns
      {
	 get;
	 set;
      }

      /// <summary>
      /// The field is cleared before `Dispose` is called, so even if `Dispose` throws, the field no
      /// longer points at the disposed instance.
      /// </summary>
      private void DisposeImporter()
      {
	 if (importer != null)
	 {
	    var importerToDispose = importer;
	    importer = null;
	    importerToDispose.Dispose();
	 }
      }

      public void FireChanged(bool refreshData)
      {
	 // The handler is copied to a local so that an unsubscribe between the null check and the call
	 // cannot leave a null delegate to invoke.
	 var handler = Changed;
	 if (!IsManualUpdate && handler != null)
	 {
	    ChangedEventArgs e = new ChangedEventArgs(refreshData);
	    handler(this, e);
	 }
      }

      /// <summary>
      /// Keeps the current Start/End selection and only pulls it into the page's bounds.
      /// </summary>
      public void UpdatePageRange()
      {
	 UpdatePageRange(false);
      }

      /// <summary>
      /// Reads the bounds of `PageIndex` from the importer (rows come before columns in the out
      /// arguments), so an importer must be set. Without `resetRange`, the old selection survives
      /// but is clamped by the Min/Max setters. With it, all four ends span the whole page.
      /// </summary>
      protected void UpdatePageRange(bool resetRange)
      {
	 int firstColumn;
	 int firstRow;
	 int lastColumn;
	 int lastRow;
	 firstColumn = (firstRow = (lastColumn = (lastRow = 1)));
	 importer.GetPageRange(PageIndex, 0, out firstRow, out firstColumn, out lastRow, out lastColumn);

	 // The minimums are set before the maximums. Each setter clamps Start and End, and the
	 // explicit checks repeat that clamp for the columns.
	 MinColumn = firstColumn;
	 if (StartColumn < MinColumn)
	 {
	    StartColumn = firstColumn;
	 }
	 MaxColumn = lastColumn;
	 if (EndColumn > lastColumn)
	 {
	    EndColumn = lastColumn;
	 }
	 MinRow = firstRow;
	 MaxRow = lastRow;
	 if (resetRange)
	 {
	    StartRow = MinRow;
	    EndRow = MaxRow;

	    StartColumn = MinColumn;
	    EndColumn = MaxColumn;
	 }
      }

      /// <summary>
      /// Builds the binding source for fixed-width editing: an empty `widths` table of Position,
      /// Width and Trim, plus a `trims` lookup table that maps trim codes 0 to 3 to display names.
      /// </summary>
      public DataSet CreateFixedColumnsDataset()
      {
	 DataSet dataSet = new DataSet();
	 DataTable dataTable = new DataTable("widths");
	 dataSet.Tables.Add(dataTable);
	 DataTable dataTable2 = new DataTable("trims");
	 dataSet.Tables.Add(dataTable2);
	 DataColumn column = new DataColumn("Position", typeof(int));
	 column.AllowDBNull = false;
	 dataTable.Columns.Add(column);
	 column = new DataColumn("Width", typeof(int));
	 column.AllowDBNull = false;
	 dataTable.Columns.Add(column);
	 column = new DataColumn("Trim", typeof(int));
	 column.AllowDBNull = false;
	 dataTable.Columns.Add(column);

	 column = new DataColumn("Trim", typeof(int));
	 column.AllowDBNull = false;
	 dataTable2.Columns.Add(column);
	 column = new DataColumn("Name", typeof(string));
	 column.AllowDBNull = false;
	 dataTable2.Columns.Add(column);

	 dataTable2.Rows.Add(new object[] {
					     0,
					     "None"
					  });
	 dataTable2.Rows.Add(new object[] {
					     1,
					     "Leading"
					  });
	 dataTable2.Rows.Add(new object[] {
					     2,
					     "Trailing"
					  });
	 dataTable2.Rows.Add(new object[] {
					     3,
					     "Both"
					  });
	 return dataSet;
      }

      /// <summary>
      /// Adds one row per column, numbered from 1. Each type string is split into a base name,
      /// precision and scale, and the base name is mapped to the provider's data type index. The
      /// name keeps only identifier characters, and nullability is the inverse of `IsNotNull`.
      /// </summary>
      public ColumnsDataSet CreatePhysicalColumnsDataset(List<SchemaEntities.ColumnInfo> columnsForPhysical)
      {
	 ColumnsDataSet columnsDataSet = ColumnsDataSet.CreateWithDataTypes(false, false, ProviderType);
	 int num = 1;
	 // `COLINFO` is added after the schema columns, so it comes last in each row array. Its stored
	 // original `ColumnInfo` lets later steps recover `AttNumber`.
	 columnsDataSet.Columns.Columns.Add(new DataColumn("COLINFO", typeof(object)));
	 // Load mode is ended in the `finally` block even if a row fails. `AcceptChanges` then marks
	 // every loaded row unchanged, so only later user edits count as changes.
	 columnsDataSet.Columns.BeginLoadData();
	 try
	 {
	    foreach (var column in columnsForPhysical)
	    {
	       string text = string.Empty;
	       int precision = -1;
	       int scale = -1;
	       DataTypesHelper.ExtractPrecionsAndScale(column.Type, out precision, out scale, out text);
	       DataTypesHelper.DataTypeInfo dataType = DataTypesHelper.GetDataType(text, ProviderType);
	       var columnName = SqlUtils.RemoveNonIdentifierChars(column.name);
	       columnsDataSet.Columns.Rows.Add(new object[] { num++, columnName, dataType.Index, precision, scale, !column.IsNotNull, false, string.Empty, string.Empty, column });
	    }
	 }
	 finally
	 {
	    columnsDataSet.Columns.EndLoadData();
	    columnsDataSet.AcceptChanges();
	 }
	 return columnsDataSet;
      }

      /// <summary>
      /// Passes the current page, the row and column range, the header flag and the all-varchar
      /// flag to the importer to infer column definitions.
      /// </summary>
      public List<SchemaEntities.ColumnInfo> GetColumnsData()
      {
	 return this.Importer.GetColumnsData(PageIndex,
					      ProviderType,
					      StartRow,
					      StartColumn,
					      EndRow,
					      EndColumn,
					      FirstRowIsHeader,
					      AllColumnsAreVarchars);
      }

      /// <summary>
      /// Skips the header row and caps the end at `MaxRow`. For example, `StartRow` 1 with a header
      /// and `PreviewRowCount` 100 asks for rows 2 to 102, or 2 to 50 when `MaxRow` is 50.
      /// </summary>
      public List<List<object>> GetPreviewData()
      {
	 int startWithRow = StartRow + (FirstRowIsHeader ? 1 : 0);
	 return this.Importer.GetPreviewData(PageIndex, startWithRow, StartColumn, Math.Min(startWithRow + PreviewRowCount, MaxRow), EndColumn);
      }

      /// <summary>
      /// Turns each grid row back into a column definition in row order. It takes the edited name,
      /// a type string formatted from `DataTypeID`, precision and scale, and the nullability. Every
      /// row needs the `COLINFO` object set by `CreatePhysicalColumnsDataset`, since `AttNumber`
      /// comes from it.
      /// </summary>
      public List<SchemaEntities.ColumnInfo> ExtractColumnsFromPhysical(ColumnsDataSet physicalColumns)
      {
	 var columns = new List<SchemaEntities.ColumnInfo>();

	 foreach (var row in physicalColumns.Columns)
	 {
	    var originalColumn = (SchemaEntities.ColumnInfo) row["COLINFO"];
	    string dataTypeDef = DataTypesHelper.FormatDataType(row.DataTypeID, row.Precision, row.Scale, false,
								ProviderType);
	    columns.Add(new SchemaEntities.ColumnInfo()
	    {
	       Name = row.Name,
	       AttNumber = originalColumn.AttNumber,
	       Type = dataTypeDef,
	       IsNotNull = !row.IsNullable
	    });
	 }
	 return columns;
      }

      /// <summary>
      /// Reads straight from the importer, so one must be assigned.
      /// </summary>
      public Dictionary<int, string> PageNames
      {
	 get
	 {
	    return this.Importer.PageNames;
	 }
      }

      /// <summary>
      /// The getter falls back to "utf-8" when there is no importer, but the setter always writes
      /// through to the importer.
      /// </summary>
      public string FileEncoding
      {
	 get
	 {
	    if (this.Importer != null)
	    {
	       return this.Importer.FileEncoding;
	    }
	    return "utf-8";
	 }
	 set
	 {
	    this.Importer.FileEncoding = value;
	 }
      }
      /// <summary>
      /// These capability checks query the importer directly and need it assigned.
      /// </summary>
      public bool CanReadWholeFile
      {
	 get
	 {
	    return this.Importer.HasCapabilities(Common.Import.ImportHelperBase.ImportCapabilities.ReadWholeFile);
	 }
      }

      public bool SupportsFieldDelimiter
      {
	 get
	 {
	    return this.Importer.HasCapabilities(Common.Import.ImportHelperBase.ImportCapabilities.FieldDelimiter);
	 }
      }

      public bool SupportsFieldWidths
      {
	 get
	 {
	    return this.Importer.HasCapabilities(Common.Import.ImportHelperBase.ImportCapabilities.FieldWidths);
	 }
      }

      public bool SupportsFileEncoding
      {
	 get
	 {
	    return this.Importer.HasCapabilities(Common.Import.ImportHelperBase.ImportCapabilities.FileEncoding);
	 }
      }

      public string OutputFileName
      {
	 get;
	 set;
      }

      public char OutputFieldDelimiter
      {
	 get;
	 set;
      }

      public string OutputNullValue
      {
	 get;
	 set;
      }

      public bool OutputAddHeaders
      {
	 get;
	 set;
      }

      public bool OutputIgnoreEmptyLines
      {
	 get;
	 set;
      }

      public string OutputLineEndings
      {
	 get;
	 set;
      }

      public string OutputFileEncoding
      {
	 get;
	 set;
      }

      public bool OutputWritePreamble
      {
	 get;
	 set;
      }

      /// <summary>
      /// Creates or overwrites `OutputFileName` and exports with the stored output settings and
      /// `PhysicalColumns`. The writer is disposed inside the stream's `using` block, so buffered
      /// text is flushed before the file closes.
      /// </summary>
      public void ExportCSV(StatusDelegate statusDelegate, char escapeChar, out long rowsWritten)
      {
	 using (var stream = File.Create(OutputFileName))
	 {
	    Encoding encoding = null;

	    // With no encoding name, `StreamWriter` uses its default UTF-8 without a byte order mark.
	    // A named encoding that would write a mark is swapped for a mark-free variant unless
	    // `OutputWritePreamble` is set.
	    if (!string.IsNullOrEmpty(OutputFileEncoding))
	    {
	       encoding = Encoding.GetEncoding(OutputFileEncoding);
	       if (!OutputWritePreamble && StringUtils.HasBOM(encoding))
	       {
		  encoding = StringUtils.GetEncodingWithoutBOM(encoding);
	       }
	    }

	    using (var writer = (encoding == null) ? new StreamWriter(stream) : new StreamWriter(stream, encoding))
	    {
	       ExportCSV(statusDelegate, writer, PhysicalColumns, OutputFieldDelimiter, OutputNullValue,
			 OutputAddHeaders, OutputIgnoreEmptyLines,
			 escapeChar,
			 OutputLineEndings, out rowsWritten);
	    }
	 }
      }

      /// <summary>
      /// Takes its columns from the `physicalColumns` argument rather than the `PhysicalColumns`
      /// property, and reads from the header-adjusted start row to `EndRow`.
      /// </summary>
      public void EnumerateCSV(StatusDelegate statusDelegate, ImportHelperBase.EnumerateCSVDelegate rowAvailableDelegate, ColumnsDataSet physicalColumns,
	char fieldDelimiter, string nullValue, char escapeChar, bool ignoreEmptyLines,
	out long rowsWritten)
      {
	 int startWithRow;
	 List<SchemaEntities.ColumnInfo> columns = null;

	 PrepareEnumParameters(physicalColumns, out startWithRow, out columns);

	 this.Importer.EnumerateCSV(PageIndex, columns, startWithRow, StartColumn, EndRow, fieldDelimiter, nullValue,
				    ignoreEmptyLines, escapeChar, ProviderType, null, -1, statusDelegate, rowAvailableDelegate, out rowsWritten);
      }

      /// <summary>
      /// Wraps the importer's row enumeration in an `IDataReader` that uses the extracted column
      /// definitions. The status callback is attached only when the enumerator also implements
      /// `IStatusProvider`.
      /// </summary>
      public System.Data.IDataReader EnumerateReader(StatusDelegate statusDelegate, ColumnsDataSet physicalColumns,
	char fieldDelimiter, string nullValue, char escapeChar, bool ignoreEmptyLines)
      {
	 int startWithRow;
	 List<SchemaEntities.ColumnInfo> columns = null;

	 PrepareEnumParameters(physicalColumns, out startWithRow, out columns);

	 var enu = this.Importer.GetEnumerator(PageIndex, startWithRow, StartColumn, EndRow, null, -1);

	 if (statusDelegate != null && enu is Common.Import.IStatusProvider)
	    (enu as Common.Import.IStatusProvider).StatusChanged += statusDelegate;

	 return new ImportDataReader(enu.GetEnumerator(), columns, ProviderType);
      }

      /// <summary>
      /// The caller owns `writer`; it is written to but not disposed here.
      /// </summary>
      public void ExportCSV(StatusDelegate statusDelegate, TextWriter writer, ColumnsDataSet physicalColumns,
		    char fieldDelimiter, string nullValue, bool addHeaders,
		    bool ignoreEmptyLines,
		    char escapeChar,
		    string lineEndings,
		    out long rowsWritten)
      {
	 int startWithRow;
	 List<SchemaEntities.ColumnInfo> columns = null;

	 PrepareEnumParameters(physicalColumns, out startWithRow, out columns);

	 this.Importer.ExportCSV(PageIndex, writer, columns, startWithRow, StartColumn, EndRow, fieldDelimiter, nullValue,
				 addHeaders, ignoreEmptyLines, lineEndings, escapeChar, ProviderType, null, -1, statusDelegate, out rowsWritten);
      }

      /// <summary>
      /// Shared by the export, enumerate and reader calls. For example, `StartRow` 1 with
      /// `FirstRowIsHeader` true gives `startWithRow` 2.
      /// </summary>
      private void PrepareEnumParameters(ColumnsDataSet physicalColumns, out int startWithRow, out List<SchemaEntities.ColumnInfo> columns)
      {
	 startWithRow = StartRow + (FirstRowIsHeader ? 1 : 0);
	 columns = ExtractColumnsFromPhysical(physicalColumns);
      }

      /// <summary>
      /// Every key has an "o." prefix. List values are stored by reference, so edits to those lists
      /// after saving show up in the saved state.
      /// </summary>
      public void SaveState(Dictionary<string, object> state)
      {
	 state["o.FieldDelimiter"] = FieldDelimiter;
	 state["o.FieldWidths"] = FieldWidths;
	 state["o.FileEncoding"] = FileEncoding;
	 state["o.pageIndex"] = pageIndex;
	 // Without an importer, `ChildFileKind` stays Unknown and `SourceName` stays empty.
	 state["o.ChildFileKind"] = ImportHelperBase.FileKind.Unknown;
	 state["o.SourceName"] = string.Empty;
	 if (this.Importer != null)
	 {
	    if (this.Importer is CompressedContainer)
	    {
	       state["o.ChildFileKind"] = ((this.Importer as CompressedContainer).ChildFileKind);
	    }
	    state["o.SourceName"] = this.Importer.SourceName;
	 }
	 state["o.minColumn"] = minColumn;
	 state["o.minRow"] = minRow;
	 state["o.maxColumn"] = maxColumn;
	 state["o.maxRow"] = maxRow;
	 state["o.AllColumns"] = AllColumns;
	 state["o.SelectedColumns"] = SelectedColumns;
	 state["o.CurrentSelectedColumnsSQL"] = CurrentSelectedColumnsSQL;
	 state["o.LastSelectedColumnsSQL"] = LastSelectedColumnsSQL;
	 state["o.AllColumnsAreVarchars"] = AllColumnsAreVarchars;
	 state["o.VarcharOverrideLength"] = VarcharOverrideLength;
	 state["o.ProviderType"] = ProviderType;
	 state["o.StartColumn"] = StartColumn;
	 state["o.StartRow"] = StartRow;
	 state["o.EndColumn"] = EndColumn;
	 state["o.EndRow"] = EndRow;
	 state["o.FirstRowIsHeader"] = FirstRowIsHeader;
	 state["o.PreviewRowCount"] = PreviewRowCount;
	 // The `DataSet` itself is not stored. Each row is flattened into a `ColumnInfo` whose `Tag`
	 // holds `DataTypeID`, which `RestoreState` reads back. A null `IsNullable` counts as
	 // nullable, so `IsNotNull` is true only for an explicit false.
	 state["o.PhysicalColumns"] = null;
	 if (PhysicalColumns != null)
	 {
	    List<SchemaEntities.ColumnInfo> columns = new List<SchemaEntities.ColumnInfo>();
	    foreach (ColumnsDataSet.ColumnsRow row in PhysicalColumns.Columns.Rows)
	    {
	       SchemaEntities.ColumnInfo item = new SchemaEntities.ColumnInfo();
	       item.AttNumber = ((SchemaEntities.ColumnInfo) row["COLINFO"]).AttNumber;
	       item.Name = row.Name;
	       item.IsNotNull = (!row.IsIsNullableNull() && !row.IsNullable);
	       item.Type = DataTypesHelper.FormatDataType(row.DataTypeID, row.Precision, row.Scale, false,
							  ProviderType);
	       item.Tag = row.DataTypeID;
	       columns.Add(item);
	    }
	    state["o.PhysicalColumns"] = columns;
	 }
	 state["o.OutputFileName"] = OutputFileName;
	 state["o.OutputFieldDelimiter"] = OutputFieldDelimiter;
	 state["o.OutputNullValue"] = OutputNullValue;
	 state["o.OutputAddHeaders"] = OutputAddHeaders;
	 state["o.OutputIgnoreEmptyLines"] = OutputIgnoreEmptyLines;
	 state["o.OutputLineEndings"] = OutputLineEndings;
	 state["o.OutputFileEncoding"] = OutputFileEncoding;
	 state["o.OutputWritePreamble"] = OutputWritePreamble;
	 state["o.TargetDB"] = TargetDB;
	 state["o.TargetTable"] = TargetTable;
	 state["o.TargetCreate"] = TargetCreate;
	 state["o.TargetDrop"] = TargetDrop;
	 state["o.TargetTruncate"] = TargetTruncate;
	 state["o.TargetColumnMappings"] = TargetColumnMappings;
      }

      /// <summary>
      /// Needs an `Importer` already assigned, and every key written by `SaveState`. Only
      /// `o.ChildFileKind` is checked for presence, so any other missing key makes the dictionary
      /// indexer throw.
      /// </summary>
      public void RestoreState(Dictionary<string, object> state)
      {
	 FileEncoding = (string) state["o.FileEncoding"];
	 if (this.Importer is CompressedContainer && state.ContainsKey("o.ChildFileKind"))
	 {
	    (this.Importer as CompressedContainer).ChildFileKind = (ImportHelperBase.FileKind) (state["o.ChildFileKind"]);
	 }
	 this.Importer.SourceName = (string) (state["o.SourceName"]);
	 // The backing fields are written directly so that the page and bounds are restored without
	 // calling `UpdatePageRange`.
	 pageIndex = (int) state["o.pageIndex"];
	 minColumn = (int) state["o.minColumn"];
	 minRow = (int) state["o.minRow"];
	 maxColumn = (int) state["o.maxColumn"];
	 maxRow = (int) state["o.maxRow"];
	 // `AllColumns` is assigned before `SelectedColumns`, so the setter's remapping works on the
	 // old selection, which is then replaced by the saved one.
	 AllColumns = (List<SchemaEntities.ColumnInfo>) state["o.AllColumns"];
	 SelectedColumns = (List<SchemaEntities.ColumnInfo>) (state["o.SelectedColumns"]);
	 CurrentSelectedColumnsSQL = (string) state["o.CurrentSelectedColumnsSQL"];
	 LastSelectedColumnsSQL = (string) state["o.LastSelectedColumnsSQL"];
	 AllColumnsAreVarchars = (bool) state["o.AllColumnsAreVarchars"];
	 VarcharOverrideLength = (int) state["o.VarcharOverrideLength"];
	 ProviderType = (DatabaseUtils.DataProviderType) state["o.ProviderType"];
	 StartColumn = (int) state["o.StartColumn"];
	 StartRow = (int) state["o.StartRow"];
	 EndColumn = (int) state["o.EndColumn"];
	 EndRow = (int) state["o.EndRow"];
	 FirstRowIsHeader = (bool) state["o.FirstRowIsHeader"];
	 PreviewRowCount = (int) state["o.PreviewRowCount"];
	 // `pageIndex` is already restored at this point. A delimiter, or a number of widths, that
	 // differs from the importer's current one therefore triggers `UpdatePageRange(true)`, which
	 // resets the just-restored Start/End values to the whole page.
	 FieldDelimiter = (char) state["o.FieldDelimiter"];
	 FieldWidths = (List<Nordemex.MPP.Common.FixedWidthFile.FieldInfo>) state["o.FieldWidths"];
	 // The grid is rebuilt from `SelectedColumns` with default types, and the saved edits are then
	 // laid over it by `AttNumber`. Rows with no saved match keep their defaults.
	 PhysicalColumns = CreatePhysicalColumnsDataset(SelectedColumns);
	 if (state["o.PhysicalColumns"] != null && state["o.PhysicalColumns"] is List<SchemaEntities.ColumnInfo>)
	 {
	    var columns = state["o.PhysicalColumns"] as List<SchemaEntities.ColumnInfo>;
	    foreach (var row in PhysicalColumns.Columns)
	    {
	       var existing = (SchemaEntities.ColumnInfo) row["COLINFO"];
	       var column = columns.FirstOrDefault(c => c.AttNumber == existing.AttNumber);
	       if (column != null)
	       {
		  row.Name = column.Name;
		  row.IsNullable = !column.IsNotNull;
		  // `Tag` must hold the int `DataTypeID` that `SaveState` stored.
		  row.DataTypeID = (int) column.Tag;

		  var precision = -1;
		  var scale = -1;

		  DataTypesHelper.ExtractPrecionsAndScale(column.Type, out scale, out precision);

		  // A parsed value replaces the row's value only when it is greater than zero, so the -1
		  // left when nothing is parsed keeps what `CreatePhysicalColumnsDataset` set.
		  if (scale > 0)
		     row.Precision = scale;

		  if (precision > 0)
		     row.Scale = precision;
	       }
	    }
	 }

	 OutputFileName = (string) state["o.OutputFileName"];
	 OutputFieldDelimiter = (char) state["o.OutputFieldDelimiter"];
	 OutputNullValue = (string) state["o.OutputNullValue"];
	 OutputAddHeaders = (bool) state["o.OutputAddHeaders"];
	 OutputIgnoreEmptyLines = (bool) state["o.OutputIgnoreEmptyLines"];
	 OutputLineEndings = (string) state["o.OutputLineEndings"];
	 OutputFileEncoding = (string) state["o.OutputFileEncoding"];
	 OutputWritePreamble = (bool) state["o.OutputWritePreamble"];
	 TargetDB = (string) state["o.TargetDB"];
	 TargetTable = (string) state["o.TargetTable"];
	 TargetCreate = (bool) state["o.TargetCreate"];
	 TargetDrop = (bool) state["o.TargetDrop"];
	 TargetTruncate = (bool) state["o.TargetTruncate"];
	 TargetColumnMappings = (Dictionary<string, string>) state["o.TargetColumnMappings"];
      }

      private string targetDB;
      /// <summary>
      /// The target settings are plain stored values with no side effects. They are copied by
      /// `SaveState` and `RestoreState` along with the output settings.
      /// </summary>
      public string TargetDB
      {
	  get
	  {
	      return targetDB;
	  }
	  set
	  {
	      targetDB = value;
	  }
      }

      private string targetTable;
      public string TargetTable
      {
	  get
	  {
	      return targetTable;
	  }
	  set
	  {
	      targetTable = value;
	  }
      }

      private string targetTableDistribution;
      public string TargetTableDistribution
      {
	  get
	  {
	      return targetTableDistribution;
	  }
	  set
	  {
	      targetTableDistribution = value;
	  }
      }

      private bool targetCreate;
      public bool TargetCreate
      {
	  get
	  {
	      return targetCreate;
	  }
	  set
	  {
	      targetCreate = value;
	  }
      }

      private bool targetDrop;
      public bool TargetDrop
      {
	  get
	  {
	      return targetDrop;
	  }
	  set
	  {
	      targetDrop = value;
	  }
      }

      private bool targetTruncate;
      public bool TargetTruncate
      {
	  get
	  {
	      return targetTruncate;
	  }
	  set
	  {
	      targetTruncate = value;
	  }
      }

      private Dictionary<string, string> targetColumnMappings;
      public Dictionary<string, string> TargetColumnMappings
      {
	  get
	  {
	      return targetColumnMappings;
	  }
	  set
	  {
	      targetColumnMappings = value;
	  }
      }
   }
}
