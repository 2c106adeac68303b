/*
 * Presents rows from an enumerator of object lists as an IDataReader, with column metadata taken
 * from a list of ColumnInfo. Read only advances the enumerator. Every typed getter reads the
 * current list by index and converts the value with Convert. Schema answers are derived from each
 * column's type string through DataTypesHelper, with providerType deciding how temporal and
 * boolean types are recognised. Dispose clears source, and IsClosed and Depth are based on that.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Nordemex.MPP.Common.Import
{
    /// <summary>
    /// Describes a data reader that reads data from an IEnumerator 
    /// as provided by an IImportFile instance { IEnumerator<List<object>> enm }
    /// with column definitions from the same IImportFile { List<ColumnInfo> cols }
    /// </summary>
    public class ImportDataReader
        : IDataReader
    {
        /// <summary>
        /// The reader keeps the given enumerator and disposes it on Close or Dispose, so the caller
        /// should not reuse it afterwards.
        /// </summary>
        public ImportDataReader(IEnumerator<List<object>> source, List<SchemaEntities.ColumnInfo> columns, DatabaseUtils.DataProviderType providerType)
        {
            this.source = source;
            this.columns = columns;
            this.providerType = providerType;
        }

        #region IDataReader interface implementation

        public void Close()
        {
            this.Dispose();
        }
        public int Depth
        {
            get { return this.IsClosed ? 0 : 1; }
        }
        public DataTable GetSchemaTable()
        {
            // An empty DataTableReader over a one-column table yields the standard schema-table
            // layout; its row is then cleared so only the column layout remains to be filled
            // below.
            DataTable oSchemaTable = new DataTable();
            oSchemaTable.Columns.Add();
            using (DataTableReader dtReader = oSchemaTable.CreateDataReader())
            {
                oSchemaTable = dtReader.GetSchemaTable();
            }
            oSchemaTable.Clear();
            
            // Column ordinals here start at 0, matching GetValue, while GetOrdinal returns AttNumber minus 1.
            int currOrdinal = 0;
            foreach (SchemaEntities.ColumnInfo col in columns)
            {
                DataRow drow = oSchemaTable.NewRow();
                drow["ColumnName"] = col.Name;
                drow["ColumnOrdinal"] = currOrdinal; currOrdinal++;
                int colWidth = 0;
                int colPrecision = 0;
                int colScale = 0;
                string colType = string.Empty;
                // Fills colPrecision, colScale and colType from col.Type; colType is what all
                // later type checks use.
                DataTypesHelper.ExtractPrecionsAndScale(col.Type, out colPrecision, out colScale, out colType);
                bool isNumeric = DataTypesHelper.IsNumericType(colType);
                bool isIntegral = isNumeric && DataTypesHelper.IsIntegralType(colType);
                // Temporal is checked only for non-numeric types, so a type seen as numeric never
                // maps to DateTime.
                bool isTemporal = !isNumeric && DataTypesHelper.IsTemporalType(colType, providerType);
                bool isBool = DataTypesHelper.IsBooleanType(colType, providerType);
                // Fixed-size categories take their width from GetMaxDataTypeSize; integral columns
                // get scale -1 so NumericScale is left unset for them.
                if (isIntegral || isNumeric || isTemporal || isBool)
                {
                    colWidth = DataTypesHelper.GetMaxDataTypeSize(colType, providerType);
                    if (isIntegral)
                        colScale = -1;
                }
                // A positive fixed width becomes both ColumnSize and NumericPrecision; otherwise,
                // as for strings, ColumnSize is the precision parsed from the type and
                // NumericPrecision stays unset.
                if (colWidth > 0)
                {
                    drow["ColumnSize"] = colWidth;
                    drow["NumericPrecision"] = colWidth;
                }
                else
                    drow["ColumnSize"] = colPrecision;
                
                if (colScale > -1)
                    drow["NumericScale"] = colScale;
                if (isIntegral)
                {
                    // Integral CLR type is picked by byte width: 4 gives Int32, 2 Int16, 1 Byte,
                    // and any other width, such as 8, Int64.
                    switch (colWidth)
                    {
                        case 4: drow["DataType"] = typeof(Int32); break;
                        case 2: drow["DataType"] = typeof(Int16); break;
                        case 1: drow["DataType"] = typeof(Byte); break;
                        default: drow["DataType"] = typeof(Int64); break;
                    }
                }
                else if (isNumeric)
                    drow["DataType"] = typeof(Double);
                else if (isTemporal)
                    drow["DataType"] = typeof(DateTime);
                else if (isBool)
                    drow["DataType"] = typeof(bool);
                else
                    drow["DataType"] = typeof(string);

                // ProviderType follows the same category and width branches as DataType, so both
                // switches must change together when a width or category is added.
                if (isIntegral)
                {
                    switch (colWidth)
                    {
                        case 4: drow["ProviderType"] = 11 /*int*/; break;
                        case 2: drow["ProviderType"] = 10 /*short*/; break;
                        case 1: drow["ProviderType"] = 2 /*byte*/; break;
                        default: drow["ProviderType"] = 12 /*long*/; break;
                    }
                }
                else if (isNumeric)
                    drow["ProviderType"] = 8 /*double*/;
                else if (isTemporal)
                    drow["ProviderType"] = 6 /*DateTime*/;
                else if (isBool)
                    drow["ProviderType"] = 3 /*boolean*/;
                else
                    drow["ProviderType"] = 16 /*string*/;

                // Every column is reported as nullable, read-only, not long, not unique, not a key
                // and not auto-increment.
                drow["IsLong"] = false;
                drow["AllowDBNull"] = true;
                drow["IsReadOnly"] = true;
                drow["IsUnique"] = false;
                drow["IsKey"] = false;
                drow["IsAutoIncrement"] = false;
                
                oSchemaTable.Rows.Add(drow);
            }
            return oSchemaTable;
        }
        public bool IsClosed
        {
            get { return source == null; }
        }
        public bool NextResult()
        {
            return false;
        }
        /// <summary>
        /// Returns false once the enumerator is exhausted; there is only one result set, as
        /// NextResult shows.
        /// </summary>
        public bool Read()
        {
            return source.MoveNext();
        }
        public int RecordsAffected
        {
            get { return -1; }
        }
        #endregion

        #region IDispouse interface implementation

        /// <summary>
        /// source is cleared before the enumerator is disposed, so IsClosed turns true and a second
        /// Close or Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (null != source)
            {
                IEnumerator<List<object>> temp = source;
                source = null;
                temp.Dispose();
            }
        }

        #endregion

        #region IDataRecord interface implementation

        public int FieldCount
        {
            get { return columns.Count; }
        }
        public bool GetBoolean(int i)
        {
            return Convert.ToBoolean(GetValue(i));
        }
        public byte GetByte(int i)
        {
            return Convert.ToByte(GetValue(i));
        }
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            return 0;
        }
        public char GetChar(int i)
        {
            return Convert.ToChar(GetValue(i));
        }
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            return 0;
        }
        public IDataReader GetData(int i)
        {
            return null;
        }
        /// <summary>
        /// Returns only the base type name parsed from the column type, without precision or scale.
        /// </summary>
        public string GetDataTypeName(int i)
        {
            int colPrecision = 0;
            int colScale = 0;
            string colType = string.Empty;
            DataTypesHelper.ExtractPrecionsAndScale(columns[i].Type, out colPrecision, out colScale, out colType);
            return colType;
        }
        public DateTime GetDateTime(int i)
        {
            return Convert.ToDateTime(GetValue(i));
        }
        public decimal GetDecimal(int i)
        {
            return Convert.ToDecimal(GetValue(i));
        }
        public double GetDouble(int i)
        {
            return Convert.ToDouble(GetValue(i));
        }
        /// <summary>
        /// Unlike GetSchemaTable, every integral type maps to long here regardless of its byte
        /// width.
        /// </summary>
        public Type GetFieldType(int i)
        {
            string colType = GetDataTypeName(i);
            bool isNumeric = DataTypesHelper.IsNumericType(colType);
            bool isIntegral = isNumeric && DataTypesHelper.IsIntegralType(colType);
            bool isTemporal = !isNumeric && DataTypesHelper.IsTemporalType(colType, providerType);
            bool isBool = DataTypesHelper.IsBooleanType(colType, providerType);
            if (isIntegral)
                return typeof(long);
            else if (isNumeric)
                return typeof(double);
            else if (isTemporal)
                return typeof(DateTime);
            else if (isBool)
                return typeof(bool);
            else
                return typeof(string);
        }
        public float GetFloat(int i)
        {
            return (float)Convert.ToDouble(GetValue(i));
        }
        public Guid GetGuid(int i)
        {
            // The value is turned into a string first and then parsed by the Guid constructor,
            // which throws on a malformed value.
            return new Guid(GetString(i));
        }
        public short GetInt16(int i)
        {
            return Convert.ToInt16(GetValue(i));
        }
        public int GetInt32(int i)
        {
            return Convert.ToInt32(GetValue(i));
        }
        public long GetInt64(int i)
        {
            return Convert.ToInt64(GetValue(i));
        }
        public string GetName(int i)
        {
            return columns[i].Name;
        }
        public int GetOrdinal(string name)
        {
            // Matching ignores case and converts AttNumber to a 0-based ordinal; a name with no
            // match leaves FirstOrDefault null, so reading AttNumber throws
            // NullReferenceException.
            return columns.FirstOrDefault(c => string.Compare(name, c.Name, true) == 0).AttNumber - 1;
        }
        public string GetString(int i)
        {
            return Convert.ToString(GetValue(i));
        }
        public object GetValue(int i)
        {
            // Index i addresses the current row list directly, so it must be below that row's
            // Count, and Read must have returned true first.
            return source.Current[i];
        }
        public int GetValues(object[] values)
        {
            // Copies as many values as both the row and the array can hold, e.g. a 5-field row
            // into a 3-slot array copies 3 and returns 3.
            int maxCount = Math.Min(source.Current.Count, values.Length);
            for (int fldIndex = 0; fldIndex < maxCount; fldIndex++)
                values[fldIndex] = source.Current[fldIndex];
            return maxCount;
        }
        public bool IsDBNull(int i)
        {
            // Both a null element and DBNull.Value count as database null.
            object currVal = GetValue(i);
            return null == currVal || DBNull.Value == currVal;
        }
        public object this[string name]
        {
            get { return this.GetValue(this.GetOrdinal(name)); }
        }
        public object this[int i]
        {
            get { return this.GetValue(i); }
        }
        #endregion

        /// <summary>
        /// Enumerator (with pointers) InDatabaseSource to read data from
        /// </summary>
        IEnumerator<List<object>> source;
        /// <summary>
        /// Columns meta data
        /// </summary>
        List<SchemaEntities.ColumnInfo> columns;
        /// <summary>
        /// The data type of destination, which determines many things, shuch as: dates parsing etc.
        /// </summary>
        DatabaseUtils.DataProviderType providerType;
    }
}
