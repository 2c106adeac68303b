/*
 * Holds the schema objects that OleDbODBCMetaData produces: columns, tables, views, procedures and
 * procedure parameters, each filled from one row of a schema table with ODBC-style column names.
 * OleDbODBCEntity reads the shared TABLE_* fields. OleDbODBCTable and its subclass OleDbODBCView
 * add an initially empty column list. OleDbODBCProcedure overwrites the shared fields with
 * PROCEDURE_* values and adds a parameter list. These lists start empty and are filled afterwards
 * by AssignColumns and AssignProcedureParameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Nordemex.MPP.Common
{
    public class OleDbODBCColumn
    {
        public string Name { get; private set; }
        public string Type { get; private set; }
        public Int32 Size { get; private set; }
        public Int32 DecimalDigits { get; private set; }
        public Int32 PrecisionRadix { get; private set; }
        public bool Nullable { get; private set; }
        public string Description { get; private set; }
        public string DefaultValue { get; private set; }
        public Int32 CharOctetLength { get; private set; }
        public Int32 DistribIndex { get; private set; }
        public Int32 OrganizeIndex { get; private set; }

        /// <summary>
        /// A null row leaves every property at its type default (null strings, 0 and false), not at
        /// the fallbacks used below such as -1 and true.
        /// </summary>
        public OleDbODBCColumn(DataRow row)
        {
            if (row != null)
            {
                Name = DatabaseUtils.GetString(row, "COLUMN_NAME", string.Empty);
                Type = DatabaseUtils.GetString(row, "TYPE_NAME", string.Empty);
                Size = DatabaseUtils.GetInt(row, "COLUMN_SIZE", -1);
                DecimalDigits = DatabaseUtils.GetInt(row, "DECIMAL_DIGITS", -1);
                PrecisionRadix = DatabaseUtils.GetInt(row, "NUM_PREC_RADIX", -1);
                // Nullable falls back to true, the opposite of the false left when the row is
                // null.
                Nullable = DatabaseUtils.GetBool(row, "NULLABLE", true);
                Description = DatabaseUtils.GetString(row, "REMARKS", string.Empty);
                DefaultValue = DatabaseUtils.GetString(row, "COLUMN_DEF", string.Empty);
                CharOctetLength = DatabaseUtils.GetInt(row, "CHAR_OCTET_LENGTH", -1);
                DistribIndex = DatabaseUtils.GetInt(row, "DISTSEQNO", -1);
                OrganizeIndex = DatabaseUtils.GetInt(row, "ORGSEQNO", -1);
            }
        }
    }

    public class OleDbODBCColumnList : List<OleDbODBCColumn>
    {
        public OleDbODBCColumnList()
        { }
    }

    public class OleDbODBCEntity
    {
        public string Catalog { get; protected set; }
        public string Schema { get; protected set; }
        public string Name { get; protected set; }
        public string Type { get; protected set; }
        public string Description { get; protected set; }

        /// <summary>
        /// Reads the TABLE_* names used in tables schema rows. A null row leaves all five strings
        /// null.
        /// </summary>
        public OleDbODBCEntity(DataRow row)
        {
            if (row != null)
            {
                Catalog = DatabaseUtils.GetString(row, "TABLE_CAT", string.Empty);
                Schema = DatabaseUtils.GetString(row, "TABLE_SCHEM", string.Empty);
                Name = DatabaseUtils.GetString(row, "TABLE_NAME", string.Empty);
                Type = DatabaseUtils.GetString(row, "TABLE_TYPE", string.Empty);
                Description = DatabaseUtils.GetString(row, "REMARKS", string.Empty);
            }
        }
    }

    public class OleDbODBCTable : OleDbODBCEntity
    {
        public bool IsSystem { get; protected set; }
        public OleDbODBCColumnList Columns { get; private set; }

        /// <summary>
        /// The base constructor has already read Type, so IsSystem can be set from it: "SYSTEM
        /// TABLE" gives true and "TABLE" gives false, ignoring case.
        /// </summary>
        public OleDbODBCTable(DataRow row)
            : base(row)
        {
            IsSystem = Type.StartsWith("SYSTEM", StringComparison.InvariantCultureIgnoreCase);
            // Starts empty, and AssignColumns only fills lists that are still empty.
            Columns = new OleDbODBCColumnList();
        }
    }

    /// <summary>
    /// Adds no members; it has the same IsSystem test and column list as OleDbODBCTable.
    /// </summary>
    public class OleDbODBCView : OleDbODBCTable
    {
        public OleDbODBCView(DataRow row)
            : base(row)
        { }
    }

    public class OleDbODBCProcedureParam
    {
        public string Name { get; private set; }
        public string Type { get; private set; }
        public Int32 Size { get; private set; }
        public Int32 DecimalDigits { get; private set; }
        public Int32 PrecisionRadix { get; private set; }
        public bool Nullable { get; private set; }
        public string Description { get; private set; }
        public string DefaultValue { get; private set; }
        public Int32 CharOctetLength { get; private set; }

        /// <summary>
        /// Reads the same fields as OleDbODBCColumn except DISTSEQNO and ORGSEQNO, with the same -1
        /// and true fallbacks. A null row leaves type defaults.
        /// </summary>
        public OleDbODBCProcedureParam(DataRow row)
        {
            if (row != null)
            {
                Name = DatabaseUtils.GetString(row, "COLUMN_NAME", string.Empty);
                Type = DatabaseUtils.GetString(row, "TYPE_NAME", string.Empty);
                Size = DatabaseUtils.GetInt(row, "COLUMN_SIZE", -1);
                DecimalDigits = DatabaseUtils.GetInt(row, "DECIMAL_DIGITS", -1);
                PrecisionRadix = DatabaseUtils.GetInt(row, "NUM_PREC_RADIX", -1);
                Nullable = DatabaseUtils.GetBool(row, "NULLABLE", true);
                Description = DatabaseUtils.GetString(row, "REMARKS", string.Empty);
                DefaultValue = DatabaseUtils.GetString(row, "COLUMN_DEF", string.Empty);
                CharOctetLength = DatabaseUtils.GetInt(row, "CHAR_OCTET_LENGTH", -1);
            }
        }
    }

    public class OleDbODBCProcedureParamList : List<OleDbODBCProcedureParam>
    {
        public OleDbODBCProcedureParamList()
        { }
    }

    public class OleDbODBCProcedure : OleDbODBCEntity
    {
        public Int32 InputParamCount { get; protected set; }
        public Int32 OutputParamCount { get; protected set; }
        public Int32 ResultSetCount { get; protected set; }
        public OleDbODBCProcedureParamList Parameters { get; protected set; }

        /// <summary>
        /// The base constructor first reads the TABLE_* columns. This body then replaces Catalog,
        /// Schema, Name, Type and Description with the PROCEDURE_* values, which the filters in
        /// AssignProcedureParameters compare against. Parameters is created only when the row is
        /// not null.
        /// </summary>
        public OleDbODBCProcedure(DataRow row)
            : base(row)
        {
            if (row != null)
            {
                Catalog = DatabaseUtils.GetString(row, "PROCEDURE_CAT", string.Empty);
                Schema = DatabaseUtils.GetString(row, "PROCEDURE_SCHEM", string.Empty);
                Name = DatabaseUtils.GetString(row, "PROCEDURE_NAME", string.Empty);
                Type = DatabaseUtils.GetString(row, "PROCEDURE_TYPE", string.Empty);
                Description = DatabaseUtils.GetString(row, "REMARKS", string.Empty);
                InputParamCount = DatabaseUtils.GetInt(row, "NUM_INPUT_PARAMS", 0);
                OutputParamCount = DatabaseUtils.GetInt(row, "NUM_OUTPUT_PARAMS", 0);
                ResultSetCount = DatabaseUtils.GetInt(row, "NUM_RESULT_SETS", 0);
                Parameters = new OleDbODBCProcedureParamList();
            }
        }
    }
}
