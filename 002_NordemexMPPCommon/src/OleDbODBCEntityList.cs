using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Text;
using System.Security;
using System.Data;
using System.Web;

#pragma warning disable 618
namespace Nordemex.MPP.Common
{
	public class OleDbODBCEntityList : List<OleDbODBCEntity>
	{
        public OleDbODBCEntityList(DataTable table, OnCreateEntity onCreate)
        {
            // Both a table and a factory are needed; if either is null the constructor leaves the
            // list empty instead of throwing.
            if (table != null && onCreate != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    OleDbODBCEntity entity = onCreate(row);
                    // A factory that returns null drops that row, so the list can be shorter than
                    // the table; for example, 10 rows with 3 rejected gives 7 entities.
                    if (entity != null)
                        this.Add(entity);
                }
            }
        }

        /// <summary>
        /// The factory receives one DataRow and returns the entity for it, or null to have the
        /// constructor skip that row.
        /// </summary>
        public delegate OleDbODBCEntity OnCreateEntity(DataRow row);
	}

    public class OleDbODBCDataType
    {
        public string Name { get; private set; }
        public string Type { get; private set; }
        public long Size { get; private set; }
        public int MinScale { get; private set; }
        public int MaxScale { get; private set; }
        public bool Nullable { get; private set; }
        public int ProviderDbType { get; private set; }
        public string CreateFormat { get; private set; }
        public string CreateParameters { get; private set; }
        public bool IsAutoIncrementable { get; private set; }
        public bool IsBestMatch { get; private set; }
        public bool IsCaseSensitive { get; private set; }
        public bool IsFixedLength { get; private set; }
        public bool IsFixedPrecisionScale { get; private set; }
        public bool IsLong { get; private set; }
        public bool IsSearchable { get; private set; }
        public bool IsSearchableWithLike { get; private set; }
        public bool IsUnsigned { get; private set; }
        public bool IsConcurrencyType { get; private set; }
        public bool IsLiteralSupported { get; private set; }
        public string LiteralPrefix { get; private set; }
        public string LiteralSuffix { get; private set; }
        public int SQLType { get; private set; }

        /// <summary>
        /// Each property is read by column name, and the third argument passed to DatabaseUtils is
        /// the fallback value: -1 for numbers, false for most flags, true for IsNullable and an
        /// empty string for text.
        /// </summary>
        public OleDbODBCDataType(DataRow row)
        {
            // With a null row nothing is assigned, so strings stay null rather than empty and
            // numbers stay 0 rather than -1.
            if (row != null)
            {
                this.Name = DatabaseUtils.GetString(row, "TypeName", string.Empty);
                this.Type = DatabaseUtils.GetString(row, "DataType", string.Empty);
                // Size is declared as a long but is filled through the int getter, so it only ever
                // holds values within the int range.
                this.Size = DatabaseUtils.GetInt(row, "ColumnSize", -1);
                this.MaxScale = DatabaseUtils.GetInt(row, "MaximumScale", -1);
                this.MinScale = DatabaseUtils.GetInt(row, "MinimumScale", -1);
                this.Nullable = DatabaseUtils.GetBool(row, "IsNullable", true);
                this.ProviderDbType = DatabaseUtils.GetInt(row, "ProviderDbType", -1);
                this.CreateFormat = DatabaseUtils.GetString(row, "CreateFormat", string.Empty);
                this.CreateParameters = DatabaseUtils.GetString(row, "CreateParameters", string.Empty);
                this.IsAutoIncrementable = DatabaseUtils.GetBool(row, "IsAutoIncrementable", false);
                this.IsBestMatch = DatabaseUtils.GetBool(row, "IsBestMatch", false);
                this.IsCaseSensitive = DatabaseUtils.GetBool(row, "IsCaseSensitive", false);
                this.IsFixedLength = DatabaseUtils.GetBool(row, "IsFixedLength", false);
                this.IsFixedPrecisionScale = DatabaseUtils.GetBool(row, "IsFixedPrecisionScale", false);
                this.IsLong = DatabaseUtils.GetBool(row, "IsLong", false);
                this.IsSearchable = DatabaseUtils.GetBool(row, "IsSearchable", false);
                this.IsSearchableWithLike = DatabaseUtils.GetBool(row, "IsSearchableWithLike", false);
                this.IsUnsigned = DatabaseUtils.GetBool(row, "IsUnsigned", false);
                this.IsConcurrencyType = DatabaseUtils.GetBool(row, "IsConcurrencyType", false);
                this.IsLiteralSupported = DatabaseUtils.GetBool(row, "IsLiteralSupported", false);
                this.LiteralPrefix = DatabaseUtils.GetString(row, "LiteralPrefix", string.Empty);
                this.LiteralSuffix = DatabaseUtils.GetString(row, "LiteralSuffix", string.Empty);
                this.SQLType = DatabaseUtils.GetInt(row, "SQLType", -1);
            }
        }
    }

    public class OleDbODBCDataTypeList : List<OleDbODBCDataType>
    {
        public OleDbODBCDataTypeList(DataTable table)
        {
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    // Every row is added with no filtering, because a constructor cannot return
                    // null, so the count always equals table.Rows.Count.
                    this.Add(new OleDbODBCDataType(row));
                }
            }
        }
    }
}
#pragma warning restore 618
