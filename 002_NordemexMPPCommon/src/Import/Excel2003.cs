using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Data.OleDb;
using System.Data;
using System.Collections;
using Excel;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Common.Import
{
	/// <summary>
	/// Handler for a pre-2007 excel.
	/// </summary>
	public class Excel2003 : ImportHelperBase
	{
		/// <summary>
		/// Loads a whole binary .xls workbook into a DataSet, one DataTable per sheet. Page indexes
		/// are 1-based.
		/// </summary>
		internal Excel2003()
		{
		}

		public override ImportCapabilities Capabilities
		{
			get
			{
				return base.Capabilities | ImportCapabilities.ReadWholeFile
					| ImportCapabilities.SupportMultiTable;
			}
		}

		internal override void LoadFile(string fileName)
		{
			using (FileStream fs = File.OpenRead(fileName))
			{
				// Reading from a binary Excel file ('97-2003 format; *.xls)
				using (IExcelDataReader excelReader = ExcelReaderFactory.CreateBinaryReader(fs))
				{
					// Header rows are left as data, so the caller's firstRowIsHeader decides
					// naming later.
					excelReader.IsFirstRowAsColumnNames = false;

					// 3. DataSet - The result of each spreadsheet will be created in the result.Tables
					DataSet newSheet = excelReader.AsDataSet();
					DisposeDataset();
					ds = newSheet;

					if (ds == null)
						throw new ApplicationException("The file is either corrupt or not an Microsoft Excel file.");

					foreach (DataTable dt in ds.Tables)
					{
						// Filter out empty columns at the end.
						int columnsToRemove = dt.Columns.Count - 1;
						// Scans from the last column down to the first one that has a non-empty
						// value and drops every column after it. Column 0 is never removed. If
						// only column 0 has data, nothing is dropped.
						while (columnsToRemove > 0)
						{
							DataRow dr = dt.AsEnumerable().FirstOrDefault(r => !r.IsNull(columnsToRemove) && r[columnsToRemove].ToString().Length > 0);
							if (dr != null)
							{
								if (columnsToRemove < dt.Columns.Count - 1)
								{
									for (int i = dt.Columns.Count - 1; i > columnsToRemove; i--)
										dt.Columns.Remove(dt.Columns[i]);
								}
								break;
							}
							columnsToRemove--;
						}
					}
					// have to clean up the flags, becaue otherwise it appears as updated on first .Update()
					ds.AcceptChanges();

					AddUIDColumn(ds);
				}
			}
		}

		/// <summary>
		/// A GUID name cannot clash with sheet columns, which come back named Column1, Column2 and
		/// so on because headers are off.
		/// </summary>
		private string uidColumnName = Guid.NewGuid().ToString();

		protected void AddUIDColumn(DataSet ds)
		{

			foreach (DataTable dt in ds.Tables)
			{
				// we'll be updating DataTable to add a UID column because DataSet cannot be enumerated, and its parts cannot be selected with order.
				// According to documented behavior, a DataColumn object cannot be specified for both an expression and a default value or a constraint.
				// http://msdn.microsoft.com/en-us/library/system.data.datacolumn.expression.aspx
				// Though documentation says "cannot", this exception is thrown: "AutoIncrement and AllowDBNull cannot both be true." Why?
				DataColumn newColumn = new DataColumn(uidColumnName, typeof(int), string.Empty, System.Data.MappingType.Hidden);
				newColumn.AllowDBNull = false;
				dt.Columns.Add(newColumn);
				dt.BeginLoadData();
				int idCounter = 1;
				foreach (DataRow dr in dt.Rows)
				{
					dr[newColumn] = idCounter++;
				}
				dt.EndLoadData();
				dt.AcceptChanges();
			}
		}

		#region Data Source Helpers

		public override Dictionary<int, string> PageNames
		{
			get
			{
				Dictionary<int, string> newList = new Dictionary<int, string>();
				int i = 0;
				foreach (DataTable t in ds.Tables)
					newList[++i] = t.TableName;
				return newList;
			}
		}

		protected DataTable GetTable(int index)
		{
			return ds.Tables[index - 1];
		}

		public override object GetPage(int pageIndex)
		{
			return GetTable(pageIndex);
		}

		public override void GetPageRange(int worksheetIndex, int startRow, out int minRow, out int minColumn, out int maxRow, out int maxColumn)
		{
			DataTable table = GetTable(worksheetIndex);
			minColumn = 1; // assume that all data are in first column.
			minRow = 1;
			maxColumn = table.Columns.Count - 1;
			maxRow = table.Rows.Count;
		}

		public override List<ColumnInfo> GetColumnsData(
			int worksheetIndex,
			DatabaseUtils.DataProviderType providerType,
			int startRow,
			int startColumn,
			int endRow,
			int endColumn,
            bool firstRowIsHeader,
			bool allVarchars  )
		{
			DataTable table = GetTable(worksheetIndex);

			List<ColumnInfo> columns = new List<ColumnInfo>();
			// With a header the data starts one row lower. For example, with startRow 3 the header
			// is row 3 and data starts at row 4.
			int rowToStartWith = startRow + (firstRowIsHeader ? 1 : 0);
			EnumerableRowCollection<DataRow> rows = table.AsEnumerable();
			rows = rows.Where(r => (int)r[uidColumnName] >= rowToStartWith && (int)r[uidColumnName] <= endRow);
			for (int i = startColumn - 1; i < endColumn; i++)
			{
				string colName = firstRowIsHeader ? StringUtils.Coalesce(table.Rows[startRow - 1][i], string.Empty).ToString().Trim() : string.Empty;
				colName = string.IsNullOrEmpty(colName) ? string.Format("Column_{0}", i + 1) : colName;
				string uniqueName = colName;

				int tryToCreateUniqueName = 1;
				// Names are compared case-insensitively, so a second "Id" after "ID" becomes
				// "Id_1", then "Id_2".
				while (columns.FirstOrDefault(c => string.Compare(c.Name, uniqueName, true) == 0) != null)
				{
					uniqueName = string.Format("{0}_{1}", colName, tryToCreateUniqueName);
					tryToCreateUniqueName++;
				}
				colName = uniqueName;
				DataRow firstNotNull = rows.FirstOrDefault(r => !Convert.IsDBNull(r[i]));
				object notNullItem = null;
				if (firstNotNull != null)
					notNullItem = firstNotNull[i];
				string dataType = "VARCHAR"; // Varchar is the largest and default type
				int varcharLength = -1; // when only integers are found
				bool allowsNulls = true;
				bool typeResolved = false;
				if (notNullItem != null)
				{
					if (!allVarchars)
					{
						// Get data type
						Type currentType = typeof(string);
						double dbl;
						long lng;
						DateTime dt;
						// double is tried before long, so every integral string resolves as double
						// and the long branch is not taken.
						if (double.TryParse(notNullItem.ToString(), out dbl))
							currentType = typeof(double);
						else if (long.TryParse(notNullItem.ToString(), out lng))
							currentType = typeof(long);
						else if (DateTime.TryParse(notNullItem.ToString(), out dt))
							currentType = typeof(DateTime);

						if (DataTypesHelper.SysIsNumericType(currentType))
						{
							if (DataTypesHelper.SysIsIntegralType(currentType))
							{
								firstNotNull = rows.FirstOrDefault(s => !Convert.IsDBNull(s[i]) && !long.TryParse(s[i].ToString(), out lng));
								if (firstNotNull == null)
								{
									typeResolved = true;
									double maxValueByModule = rows.Where(s => !Convert.IsDBNull(s[i])).Select(s => Math.Abs(Convert.ToDouble(s[i]))).Max();
									dataType = GetIntegralDataType(maxValueByModule, providerType);
								}
							}
							else
							{
								firstNotNull = rows.FirstOrDefault(s => !Convert.IsDBNull(s[i]) && !double.TryParse(s[i].ToString(), out dbl));
								if (firstNotNull == null)
								{
									typeResolved = true;
									// Measures the digits before the point. For example, "123.45"
									// gives 3, and with the point and two digits after it the type is
									// NUMERIC(6,2).
									int maxRight = rows.Where(s => !Convert.IsDBNull(s[i])).Select(s => Convert.ToDouble(s[i]).ToString(CultureInfo.InvariantCulture).IndexOf('.')).Max();
									int maxInt = rows.Where(s => !Convert.IsDBNull(s[i])).Select(s => IntegralDigits(s[i])).Max();
									int maxFraction = rows.Where(s => !Convert.IsDBNull(s[i])).Select(s => FractionDigits(s[i])).Max();
									double maxVal = rows.Where(s => !Convert.IsDBNull(s[i])).Select(s => Math.Abs(Convert.ToDouble(s[i]))).Max();

									if (maxRight <= 0)
										dataType = GetIntegralDataType(maxVal, providerType);
									else
										dataType = string.Format("NUMERIC({0},{1})", maxInt + maxFraction + 1, maxFraction);
								}
							}
						}
						else if (currentType == typeof(DateTime))
						{
							firstNotNull = rows.FirstOrDefault(s => !Convert.IsDBNull(s[i]) && !DateTime.TryParse(s[i].ToString(), out dt));
							if (firstNotNull == null)
							{
								typeResolved = true;
								// check whether only date, or only time, or both.
								firstNotNull = rows.FirstOrDefault(d => !Convert.IsDBNull(d[i]) && d[i].ToString().IndexOf(':') > -1); // says that there is time information: therefore it is either a date and time, or only time
								if (firstNotNull == null)
									dataType = "DATE";
								else
									dataType = GetTimestampDataType(providerType);
							}
						}
					}

					if (!typeResolved)
					{
						firstNotNull = rows.FirstOrDefault(s => !Convert.IsDBNull(s[i]));
						if (firstNotNull != null)
							// Get width left to decimal if varchar - 
							varcharLength = rows.Where(s => !Convert.IsDBNull(s[i])).Select(s => s[i].ToString().Length).Max();
					}

					firstNotNull = rows.FirstOrDefault(d => Convert.IsDBNull(d[i]));
					allowsNulls = firstNotNull != null;
				}
				else
				{
					// A column with no values in range becomes VARCHAR(1), which stays nullable.
					varcharLength = 1;
				}
				// This applies only to unresolved or forced VARCHAR. Resolved types keep length -1
				// and get no suffix.
				if (varcharLength > 0)
				{
					// Write out required length
					dataType += string.Format("({0})", varcharLength);
				}
				columns.Add(
					new SchemaEntities.ColumnInfo()
					{
						Name = colName,
						AttNumber = i + 1,
						Type = dataType,
						IsNotNull = allowsNulls == false
					});
			}

			return columns;
		}

		public override List<List<object>> GetPreviewData(int worksheetIndex, int startRow, int startColumn, int endRow, int endColumn)
		{
			DataTable table = GetTable(worksheetIndex);


			List<List<object>> dataToPreview = new List<List<object>>();

			// Get data
			for (int i = startRow - 1; i < endRow; i++)
			{
				List<object> listOfStrings = new List<object>();
				for (int j = startColumn - 1; j < endColumn; j++)
				{
					listOfStrings.Add(table.Rows[i][j]);
				}
				dataToPreview.Add(listOfStrings);
			}
			return dataToPreview;
		}

		public override IEnumerable<List<object>> GetEnumerator(int worksheetIndex, int startRow, int startColumn, int endRow, Stream documentStream, long streamSize)
		{
			DataTable table = GetTable(worksheetIndex);
			ExcelEnumerable ee = new ExcelEnumerable(table, startRow, startColumn, endRow);
			ee.GetRow += new GetRowFromExcelDelegate(GetRow);
			return ee;
		}

		private void GetRow(object sender, GetRowFromExcelEventArgs e)
		{
			e.Objects = new List<object>();
			DataTable table = e.Worksheet as DataTable;
			// Reads every column from StartColumn up to but not including the hidden UID column,
			// so any endColumn is ignored here.
			for (int i = e.StartColumn - 1; i < table.Columns.Count - 1; i++)
			{
				e.Objects.Add(table.Rows[e.RowIndex - 1][i]);
			}
		}

		protected void DisposeDataset()
		{
			if (ds != null)
			{
				IDisposable d = ds;
				ds = null;
				d.Dispose();
			}
		}
		public override void Dispose()
		{
			DisposeDataset();
			base.Dispose();
		}

		#endregion

		protected DataSet ds;
	}
}
