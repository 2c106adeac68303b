/*
 * Builds SQL text for data-quality checks on database tables: duplicate primary or unique key
 * values, foreign-key rows with no parent, tables whose storage skew passes a threshold, and
 * per-column statistics that show how far a column's type could be narrowed. Every method is
 * static and returns only a query string, usually a single count or a single row, and runs nothing
 * itself. Identifiers are quoted through SqlUtils or the table's FormatName, using the caller's
 * lower-case and case-sensitivity flags. The only shared state is the fixed culture used to print
 * decimals.
 */
using System;
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using static Nordemex.MPP.Common.DatabaseUtils;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Workbench.Analyzers
{
    public class AnalyzeQueries
    {
        /// <summary>
        /// Fixed culture so a double prints with '.' as the decimal mark: 0.5 becomes "0.5" and
        /// never "0,5", whatever the thread's culture is.
        /// </summary>
        private static CultureInfo ci = new CultureInfo("en-us");

        #region PKs

        /// <summary>
        /// The query returns how many distinct key tuples occur more than once, so 0 means the key
        /// holds. Column names go in exactly as stored, without quoting.
        /// </summary>
        public static string GetCheckPKScript(DBObjectInfo table, List<PKColumnInfo> pks, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            var colNames = new StringBuilder();
            // Separators go between names and not after the last one: [A, B] gives "A, B".
            for (int i = 0; i < pks.Count; i++)
            {
                colNames.Append(pks[i].ColumnName);
                if (i < pks.Count - 1)
                {
                    colNames.Append(", ");
                }
            }

            var cols = colNames.ToString();
            var result = string.Format(@"SELECT COUNT(*) FROM
(SELECT {0}, COUNT(*) AS CNT
  FROM {1}
 GROUP BY {0}
HAVING CNT > 1
) T;", cols, table.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem));

            return result;
        }

        /// <summary>
        /// Looks up the table's key columns by table.ID. A missing, null or empty entry yields an
        /// empty string instead of a query, so callers must treat "" as "nothing to check".
        /// </summary>
        public static string GetCheckPKScript(DBObjectInfo table, Dictionary<long, List<PKColumnInfo>> pksList, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            List<PKColumnInfo> pk = null;
            if (pksList.TryGetValue(table.ID, out pk) && pk != null && pk.Count > 0)
            {
                return GetCheckPKScript(table, pk, isLowerCaseSystem, isCaseSensitiveSystem);
            }

            return string.Empty;
        }
        #endregion

        #region FKs

        /// <summary>
        /// Returns the first column whose name matches with string.Compare, which is case-sensitive
        /// and uses the current culture, or null if there is none.
        /// </summary>
        public static ColumnInfo GetColumnByName(List<ColumnInfo> columns, string name)
        {
            foreach (var c in columns)
            {
                if (string.Compare(c.Name, name) == 0)
                {
                    return c;
                }
            }

            return null;
        }

        /// <summary>
        /// Produces a count of child rows whose key has no matching parent row. The LEFT JOIN
        /// leaves the parent columns NULL for those rows. fk.FkFields is indexed by the same
        /// positions as fk.PkFields, so it must be at least as long.
        /// </summary>
        public static string GetCheckFKScript(DBObjectInfo table, FKInfo fk, 
            List<ColumnInfo> parentColumns, List<ColumnInfo> childColumns, 
            bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // Keyed by field position. Both stay empty when either column list is null, and then
            // no side is cast.
            Dictionary<long, bool> parentFieldCasting = new Dictionary<long, bool>();
            Dictionary<long, bool> childFieldCasting = new Dictionary<long, bool>();

            // Find field(s) that need casting
            if (parentColumns != null && childColumns != null)
            {
                for (int i = 0; i < fk.PkFields.Count; i++)
                {
                    bool parentCasting = false;
                    bool childCasting = false;

                    ColumnInfo parentColumn = GetColumnByName(parentColumns, fk.PkFields[i]);
                    ColumnInfo childColumn = GetColumnByName(childColumns, fk.FkFields[i]);

                    // A field with no matching column on either side keeps both flags false and is
                    // compared uncast.
                    if (parentColumn != null && childColumn != null)
                    {
                        if (parentColumn.Type != childColumn.Type)
                        {
                            bool parentVarchar = DataTypesHelper.IsVarchar(parentColumn.Type);
                            bool childVarchar = DataTypesHelper.IsVarchar(childColumn.Type);
                            // A cast is only needed when exactly one side is varchar. The other
                            // side is then cast so the equality compares text with text. For
                            // example, parent INTEGER and child VARCHAR(10) give parentCasting =
                            // true and childCasting = false, producing CAST(PARENT.x AS
                            // VARCHAR(16000)) = CHILD.y. If both sides are non-varchar but of
                            // different types, no cast is added.
                            if (parentVarchar != childVarchar)
                            {
                                if (parentVarchar || childVarchar)
                                {
                                    parentCasting = childVarchar;
                                    childCasting = parentVarchar;
                                }
                            }
                        }
                    }

                    parentFieldCasting[i] = parentCasting;
                    childFieldCasting[i] = childCasting;
                }
            }

            // The parent table may sit in another database or schema, so it is named in three
            // parts (database.owner.table) from the FK metadata.
            var parentTable = string.Format("{0}.{1}.{2}",
                                            SqlUtils.GetQuotedIdentifier(fk.PkDB, false, isLowerCaseSystem, isCaseSensitiveSystem),
                                            SqlUtils.GetQuotedIdentifier(fk.PkOwner, false, isLowerCaseSystem, isCaseSensitiveSystem),
                                            SqlUtils.GetQuotedIdentifier(fk.PkTable, false, isLowerCaseSystem, isCaseSensitiveSystem));
            var join = new StringBuilder();
            var childFields = new StringBuilder();

            for (int i = 0; i < fk.PkFields.Count; i++)
            {
                var pk = string.Format(parentFieldCasting.ContainsKey(i) && parentFieldCasting[i] ? "CAST(PARENT.{0} AS VARCHAR(16000))" : "PARENT.{0}", SqlUtils.GetQuotedIdentifier(fk.PkFields[i], false, isLowerCaseSystem, isCaseSensitiveSystem));
                var fkField = string.Format(childFieldCasting.ContainsKey(i) && childFieldCasting[i] ? "CAST(CHILD.{0} AS VARCHAR(16000))" : "CHILD.{0}", SqlUtils.GetQuotedIdentifier(fk.FkFields[i], false, isLowerCaseSystem, isCaseSensitiveSystem));

                // Conditions are joined with AND, so a composite key matches only when every pair
                // of columns is equal.
                if (join.Length > 0)
                {
                    join.Append(" AND ");
                }
                join.AppendFormat("{0} = {1}", pk, fkField);

                if (childFields.Length > 0)
                {
                    childFields.Append(", ");
                }
                childFields.AppendFormat("CHILD.{0}", SqlUtils.GetQuotedIdentifier(fk.FkFields[0], false, isLowerCaseSystem, isCaseSensitiveSystem));
            }

            // Testing one parent key column for NULL is enough to find unmatched rows, because a
            // LEFT JOIN miss sets every parent column to NULL.
            var result = string.Format(@"SELECT COUNT(*)
FROM (
SELECT {0}
FROM {1} CHILD
LEFT JOIN {2} PARENT ON {4}
WHERE PARENT.{3} IS NULL) T;",
                childFields.ToString(),
                table.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem),
                parentTable,
                SqlUtils.GetQuotedIdentifier(fk.PkFields[0], false, isLowerCaseSystem, isCaseSensitiveSystem),
                join.ToString());

            return result;
        }

        #endregion FKs

        #region UKs

        /// <summary>
        /// Same duplicate-count shape as the primary-key check, but the columns come from the
        /// unique constraint. A result above 0 means the constraint is violated by that many
        /// distinct values.
        /// </summary>
        public static string GetCheckUKScript(DBObjectInfo table, UKColumnsInfo uk, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            var colNames = new StringBuilder();
            for (int i = 0; i < uk.Columns.Count; i++)
            {
                colNames.Append(uk.Columns[i].ColumnName);
                if (i < uk.Columns.Count - 1)
                {
                    colNames.Append(", ");
                }
            }

            var cols = colNames.ToString();
            var result = string.Format(@"SELECT COUNT(*) FROM
(SELECT {0}, COUNT(*) AS CNT
  FROM {1}
 GROUP BY {0}
HAVING CNT > 1
) T;", cols, table.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem));

            return result;
        }

        #endregion UKs

        #region Table skew

        /// <summary>
        /// Lists tables, not other object types, whose SKEW is at least skewMinValue and whose
        /// ALLOCATED_BYTES is at least skewMinTableSize. The object id is cast to INT and rows are
        /// ordered by table name, then owner.
        /// </summary>
        public static string GetCheckSkewScript(double skewMinValue, int skewMinTableSize)
        {
            var result = string.Format(@"
SELECT CAST(OBJID AS INT), ALLOCATED_BYTES, USED_BYTES, SKEW
  FROM _V_TABLE_STORAGE_STAT
 WHERE UPPER(OBJTYPE) = 'TABLE'
   AND SKEW >= {0}
   AND ALLOCATED_BYTES >= {1}
 ORDER BY TABLENAME, OWNER", skewMinValue.ToString(ci.NumberFormat), skewMinTableSize);

            return result;
        }

        #endregion Table skew

        #region Table data

        /// <summary>
        /// Returns the aggregate expressions for one column. Each alias ends in the column's
        /// AttNumber, so results map back to columns even when names repeat or need quoting. The
        /// type is classified in order (varchar, then integral, then other numeric), so each column
        /// gets at most one of the three type-based checks.
        /// </summary>
        private static List<string> GetAnalyzeTableDataColumnFields(
            ColumnInfo column, TableColumnsCheckKind checks, 
            bool isLowerCaseSystem, bool isCaseSensitiveSystem, DataProviderType providerType)
        {
            string field = string.Empty;
            string columnName = SqlUtils.GetQuotedIdentifier(column.Name, false, isLowerCaseSystem, isCaseSensitiveSystem);
            var fields = new List<string>();
            // Only nullable columns are counted. NVL2 gives 1 for each non-null value, so a
            // NOTNULL sum equal to TOTAL_RECORDS means the column could be declared NOT NULL.
            if (!column.IsNotNull && (checks & TableColumnsCheckKind.Nullability) == TableColumnsCheckKind.Nullability)
            {
                // here we need NULL able fields only
                // SUM(NVL2(field,1,0)) AS NOTNULL_fldname
                field = string.Format("SUM(NVL2({0},1,0)) AS NOTNULL_{1}", columnName, column.AttNumber);
                fields.Add(field);
            }

            var size = DataTypesHelper.GetDataTypeSize(column.Type, providerType);
            var minSize = DataTypesHelper.GetMinDataTypeSize(column.Type, providerType);

            var isVarchar = DataTypesHelper.IsVarchar(column.Type);
            var isIntegralDataType = !isVarchar && DataTypesHelper.IsIntegralType(column.Type);
            var isNumericDataType = !isVarchar && !isIntegralDataType && DataTypesHelper.IsNumericType(column.Type);
            var isPrecise = isNumericDataType && DataTypesHelper.IsPreciseNumericType(column.Type);
            // The size > minSize guard skips types already at their smallest size, because
            // narrowing cannot go lower. The TRIM variant shows how much of the length comes from
            // surrounding blanks.
            if (isVarchar && (checks & TableColumnsCheckKind.VarcharLength) == TableColumnsCheckKind.VarcharLength)
            {
                if (size > minSize)
                {
                    // MAX(LENGTH(field)) AS MAX_LEN_fldname
                    field = string.Format("MAX(LENGTH({0})) AS MAX_LEN_{1}", columnName, column.AttNumber);
                    fields.Add(field);

                    // MAX(LENGTH(TRIM(field))) AS MAX_LEN_TRIM_fldname
                    field = string.Format("MAX(LENGTH(TRIM({0}))) AS MAX_LEN_TRIM_{1}", columnName, column.AttNumber);
                    fields.Add(field);
                }
            }

            // MIN and MAX show the actual value range, so a smaller integer type can be chosen
            // when both fit.
            if (isIntegralDataType && (checks & TableColumnsCheckKind.IntegerData) == TableColumnsCheckKind.IntegerData)
            {
                if (size > minSize)
                {
                    // MIN(field) AS MIN_fldname
                    field = string.Format("MIN({0}) AS MIN_{1}", columnName, column.AttNumber);
                    fields.Add(field);

                    // MAX(field) AS MAX_fldname
                    field = string.Format("MAX({0}) AS MAX_{1}", columnName, column.AttNumber);
                    fields.Add(field);
                }
            }

            // Applies only to precise numeric types. The isPrecise flag already requires
            // isNumericDataType.
            if (isPrecise && (checks & TableColumnsCheckKind.NumericData) == TableColumnsCheckKind.NumericData)
            {
                if (size > minSize)
                {
                    if (isNumericDataType)
                    {
                        // MAX(LEN(TRIM(TRAILING '0' FROM field))) AS MAX_LEN_fldname
                        field = string.Format("MAX(LENGTH(TRIM(TRAILING '0' FROM {0}))) AS MAX_LEN_{1}", columnName, column.AttNumber);
                        fields.Add(field);

                        // MAX(LEN(TRIM(TRAILING '0' FROM field)) - POSITION('.' in TRIM(TRAILING '0' FROM field))) AS MAX_DEC_DIGITS_fldname
                        field = string.Format("MAX(LENGTH(TRIM(TRAILING '0' FROM {0})) - POSITION('.' in TRIM(TRAILING '0' FROM {0}))) as MAX_DEC_DIGITS_{1}", columnName, column.AttNumber);
                        fields.Add(field);
                    }

                    // MIN(field) AS MIN_fldname
                    field = string.Format("MIN({0}) AS MIN_{1}", columnName, column.AttNumber);
                    fields.Add(field);

                    // MAX(field) AS MAX_fldname
                    field = string.Format("MAX({0}) AS MAX_{1}", columnName, column.AttNumber);
                    fields.Add(field);
                }
            }

            return fields;
        }

        /// <summary>
        /// Joins the expressions for all columns into one SELECT that also returns TOTAL_RECORDS.
        /// tableName is inserted as given, so the caller supplies a formatted name.
        /// </summary>
        public static string GetAnalyzeTableDataScript(
            string tableName, List<ColumnInfo> columns, TableColumnsCheckKind checks, 
            bool isLowerCaseSystem, bool isCaseSensitiveSystem, DataProviderType providerType)
        {
            var sb = new StringBuilder();
            
            var fields = new List<string>();

            foreach (var c in columns)
            {
                fields.AddRange(GetAnalyzeTableDataColumnFields(c, checks, isLowerCaseSystem, isCaseSensitiveSystem, providerType));
            }

            // If no column produced an expression, the method returns an empty string and no
            // query, not a query holding only the row count.
            var analysis = fields.Count > 0 ? string.Join("," + Environment.NewLine, fields.ToArray()) : string.Empty;
            if (analysis.Length > 0)
            {
                sb.AppendFormat(@"
SELECT COUNT(*) AS TOTAL_RECORDS,
{0}
  FROM {1};", analysis, tableName);
            }

            return sb.ToString();
        }

        #endregion Table data
    }
}
