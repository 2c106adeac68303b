/*
 * Generates schema-synchronisation SQL for a ParAccel-style target, appending it to a
 * StringBuilder the caller owns. Each override first checks IsPostgreSQL and, when it is true,
 * hands the call to the PostgreSQL base helper unchanged. Otherwise GetAlterTableScript chooses
 * among DROP, a full CREATE, an in-place alteration, or a copy through a temporary table, using
 * CanBeAlteredInPlace to decide and GetIntersectingColumns to map columns for the copy.
 * Constraint, function, duplicate-finding and identity scripts follow the same pattern, and
 * GetTablesRowCount reads counts from the catalog through DataProvider. The external table,
 * sequence, aggregate and window function overrides append nothing unless IsPostgreSQL is true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.ParAccel
{
    public partial class ParAccelSchemaHelper : PostgreSQL.PostgreSQLSchemaHelper
    {
        /// <summary>
        /// Maps each name in dstColumns to the SQL expression that reads it from srcColumns. That
        /// expression is the quoted source name, or CAST(&lt;quoted name&gt; AS &lt;dst type&gt;)
        /// when the types differ and are not both varchar, both temporal or both numeric.
        /// Destination columns with no source match are left out, so the result can be empty but is
        /// never null on this path. For example, if dst column qty has type INTEGER and its source
        /// has a type outside all three families, the entry is qty -&gt; CAST(&lt;quoted qty&gt; AS
        /// INTEGER).
        /// </summary>
        protected override Dictionary<string, string> GetIntersectingColumns(List<ColumnInfo> srcColumns, List<ColumnInfo> dstColumns, Dictionary<string, string> mappings, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (IsPostgreSQL)
                return base.GetIntersectingColumns(srcColumns, dstColumns, mappings, isLowerCaseSystem, isCaseSensitiveSystem);

            var mins = new Dictionary<string, string>();
            foreach (var dstColumn in dstColumns)
            {
                var dstName = dstColumn.Name;
                var srcName = string.Empty;

                // Mappings are keyed by destination name and give the source name to look for.
                // With null mappings or no entry, the source column is looked up by the same name.
                if (mappings != null && mappings.ContainsKey(dstName))
                    srcName = mappings[dstName];
                else
                    srcName = dstName;

                var srcColumn = LookupColumn(srcName, srcColumns);

                // When LookupColumn finds nothing, this destination column gets no entry in the
                // result.
                if (srcColumn != null)
                {
                    var cast = string.Empty;

                    // The type comparison ignores case, so spellings that differ only in case
                    // produce no CAST.
                    if (string.Compare(dstColumn.Type, srcColumn.Type, true) != 0)
                    {
                        bool isVarchar = Common.DataTypesHelper.IsVarchar(dstColumn.Type) && Common.DataTypesHelper.IsVarchar(srcColumn.Type);
                        bool isTemporal = Common.DataTypesHelper.IsTemporalType(dstColumn.Type, DataProvider.ProviderType) && Common.DataTypesHelper.IsTemporalType(srcColumn.Type, DataProvider.ProviderType);
                        bool isNumeric = Common.DataTypesHelper.IsNumericType(dstColumn.Type) && Common.DataTypesHelper.IsNumericType(srcColumn.Type);

                        // Pairs within one family are written without an explicit CAST; only a
                        // cross-family difference takes the destination type as the cast target.
                        if (!isVarchar && !isTemporal && !isNumeric)
                            cast = dstColumn.Type;
                    }

                    if (cast.Length == 0)
                        mins[dstName] = Common.SqlUtils.GetQuotedIdentifier(srcColumn.Name, false, isLowerCaseSystem, isCaseSensitiveSystem);
                    else
                        mins[dstName] = string.Format("CAST({0} AS {1})", Common.SqlUtils.GetQuotedIdentifier(srcColumn.Name, false, isLowerCaseSystem, isCaseSensitiveSystem), cast);
                }
            }

            return mins;
        }

        /// <summary>
        /// Returns true only when both lists have the same count and each pair at the same position
        /// matches on IsNotNull, DistribOnIndex, OrganizeOnIndex and type, with type compared
        /// case-insensitively. Names are not compared, so columns are paired by position alone.
        /// </summary>
        protected override bool CanBeAlteredInPlace(DBObjectInfo srcTable, List<ColumnInfo> srcColumns, DBObjectInfo dstTable, List<ColumnInfo> dstColumns)
        {
            if (IsPostgreSQL)
                return base.CanBeAlteredInPlace(srcTable, srcColumns, dstTable, dstColumns);

            // Any added or removed column makes the lists unequal in length and forces the rebuild
            // path in GetAlterTableScript.
            if (srcColumns.Count != dstColumns.Count) return false;

            for (var i = 0; i < srcColumns.Count; i++)
            {
                if (srcColumns[i].IsNotNull != dstColumns[i].IsNotNull) return false;
                if (srcColumns[i].DistribOnIndex != dstColumns[i].DistribOnIndex) return false;
                if (srcColumns[i].OrganizeOnIndex != dstColumns[i].OrganizeOnIndex) return false;
                if (string.Compare(srcColumns[i].Type, dstColumns[i].Type, true) != 0) return false;
            }

            return true;
        }

        /// <summary>
        /// The branches are tried in a fixed order. A table present only in the destination is
        /// dropped, and a table present only in the source is created in full. A table present on
        /// both sides is altered in place when CanBeAlteredInPlace allows it. Otherwise it is
        /// rebuilt, either by drop-and-create or by copying its rows through a newly named table.
        /// </summary>
        public override void GetAlterTableScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, bool showSchema, bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (IsPostgreSQL)
            {
                base.GetAlterTableScript(sb, srcTable, srcColumns, dstTable, dstColumns, showSchema, useQuotedIdentifiers, ignoreData, isLowerCaseSystem, isCaseSensitiveSystem);
                return;
            }

            // for drop we do not care
            if (srcTable == null)
            {
                // The DROP uses GetQualifiedName, so this branch ignores showSchema.
                sb.AppendFormat("DROP TABLE {0};", dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
                return;
            }

            // for create we send full script
            if (dstTable == null)
            {
                sb.Append(GetTableDDL(srcTable, srcColumns, null, null, null, null, null, null, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                return;
            }

            // at this point table need to be altered
            if (CanBeAlteredInPlace(srcTable, srcColumns, dstTable, dstColumns))
            {
                GetAlterTableInPlaceScript(sb, srcTable, srcColumns, dstTable, dstColumns, isLowerCaseSystem, isCaseSensitiveSystem);
                return;
            }

            // The source column list goes in as GetIntersectingColumns' first list and the
            // destination list as its second. The dictionary keys are therefore names from
            // srcColumns, and the values are expressions over matching dstColumns names, cast to
            // the srcColumns type where the families differ.
            var mins = GetIntersectingColumns(dstColumns, srcColumns, null, isLowerCaseSystem, isCaseSensitiveSystem);

            string tableDDL;

            // With nothing to copy, or when ignoreData is set, the existing table is dropped and
            // recreated under the same name, so its rows are not carried over.
            if (mins == null || mins.Count == 0 || ignoreData)
            {
                sb.AppendFormat("DROP TABLE {0};", dstTable.FormatName(showSchema, false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
                tableDDL = GetTableDDL(srcTable, srcColumns, null, null, null, null, null, null, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                sb.Append(tableDDL).AppendLine();

            }
            else
            {
                // Each name gets a GUID suffix with dashes removed (32 hex characters), e.g.
                // orders_<32 hex>, so the temporary and parked names are unlikely to clash with
                // existing tables or with each other.
                var newName = srcTable.Name + "_" + Guid.NewGuid().ToString().Replace("-", string.Empty);
                var oldName = srcTable.Name + "_" + Guid.NewGuid().ToString().Replace("-", string.Empty);

                // These DBObjectInfo instances exist only to format the two generated names in the
                // source's owner and schema.
                var newTableInfo = new DBObjectInfo(0, srcTable.Owner, srcTable.Schema, newName, string.Empty);
                var oldTableInfo = new DBObjectInfo(0, srcTable.Owner, srcTable.Schema, oldName, string.Empty);

                // create new table, with new name
                tableDDL = GetTableDDL(newTableInfo, srcColumns, null, null, null, null, null, null, showSchema, useQuotedIdentifiers, false, isLowerCaseSystem, isCaseSensitiveSystem);
                // The new table is built first and filled before the original is touched, so the
                // original keeps its rows until the copy statement has run.
                sb.Append(tableDDL).AppendLine();

                // insert into new table, with new name
                sb.AppendFormat("INSERT INTO {0} (", newTableInfo.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                // Dictionary Keys and Values enumerate in the same order, so each target column in
                // the INSERT list lines up with its source expression in the SELECT.
                var keys = new List<string>(mins.Keys);
                var values = new List<string>(mins.Values);
                Common.SqlUtils.JoinColumnsForSQL(sb, keys.ToArray(), true, isLowerCaseSystem, isCaseSensitiveSystem);
                sb.Append(")\r\nSELECT ");
                Common.SqlUtils.JoinColumnsForSQL(sb, values.ToArray(), false, isLowerCaseSystem, isCaseSensitiveSystem);
                sb.AppendLine().AppendFormat("  FROM {0};", srcTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();

                // rename original table
                sb.AppendFormat("ALTER TABLE {0} RENAME TO {1};", srcTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), oldTableInfo.FormatName(false, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();

                // rename new table to original table
                sb.AppendFormat("ALTER TABLE {0} RENAME TO {1};", newTableInfo.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), srcTable.FormatName(false, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();

                // drop old table
                sb.AppendFormat("DROP TABLE {0};", oldTableInfo.FormatName(showSchema, false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();

                // analyze
                sb.AppendFormat("ANALYZE {0};", srcTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
            }
        }

        /// <summary>
        /// The primary key is handled by exactly one of three cases: drop, create, or
        /// drop-and-recreate. Foreign keys and unique keys each take two passes. The first drops
        /// destination keys that have no same-named source key; the second creates missing keys and
        /// drops then recreates those that differ. Matching is by constraint name, null lists count
        /// as empty, and every ALTER TABLE names srcTable.
        /// </summary>
        protected override void GetAlterTableConstraintsScript(StringBuilder sb, DBObjectInfo srcTable, List<PKColumnInfo> srcPKeys, List<FKInfo> srcFKeys, List<UKColumnsInfo> srcUKeys, List<IndexInfo> srcIndexes, List<TriggerInfo> srcTriggers, List<CheckConstraintInfo> srcChecks, List<PKColumnInfo> dstPKeys, List<FKInfo> dstFKeys, List<UKColumnsInfo> dstUKeys, List<IndexInfo> dstIndexes, List<TriggerInfo> dstTriggers, List<CheckConstraintInfo> dstChecks, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (IsPostgreSQL)
            {
                base.GetAlterTableConstraintsScript(sb, srcTable, srcPKeys, srcFKeys, srcUKeys, srcIndexes, srcTriggers, srcChecks, dstPKeys, dstFKeys, dstUKeys, dstIndexes, dstTriggers, dstChecks, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
                return;
            }

            // src is empty, dst is not empty - drop pk in dst
            if ((srcPKeys == null || srcPKeys.Count == 0) && dstPKeys != null && dstPKeys.Count > 0)
            {
                // The constraint name is read from the first destination key column entry.
                sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1} CASCADE;", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), dstPKeys[0].PkName).AppendLine().AppendLine();
            }
            // src is not empty, dst is empty - create pk in dst
            else if (srcPKeys != null && srcPKeys.Count > 0 && (dstPKeys == null || dstPKeys.Count == 0))
            {
                GetPrimaryKeyDDL(sb, srcTable, srcPKeys, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                sb.AppendLine();
            }
            // pk changed - drop, create
            else if (Common.SqlUtils.PKsDiffer(srcPKeys, dstPKeys))
            {
                sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1} CASCADE;", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), dstPKeys[0].PkName).AppendLine();
                GetPrimaryKeyDDL(sb, srcTable, srcPKeys, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                sb.AppendLine();
            }

            // Drops run before creates, so a dropped foreign key does not linger beside the new
            // definitions.
            var count = dstFKeys == null ? 0 : dstFKeys.Count;

            // for every dst fkey
            for (var i = 0; i < count; i++)
            {
                // find matching src
                var dstKey = dstFKeys[i];
                var srcKey = srcFKeys == null ? null : LookupFKey(dstKey.FkName, srcFKeys);

                // if not found - drop fkey in dst
                if (srcKey == null)
                {
                    sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1} CASCADE;", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), dstKey.FkName).AppendLine().AppendLine();
                }
            }

            count = srcFKeys == null ? 0 : srcFKeys.Count;

            // for every src fkey
            for (var i = 0; i < count; i++)
            {
                // find matching dst
                var srcKey = srcFKeys[i];
                var dstKey = dstFKeys == null ? null : LookupFKey(srcKey.FkName, dstFKeys);

                // if not found - create fkey in dst
                if (dstKey == null)
                {
                    // GetForeignKeyDDL writes straight into sb, so no separate append is needed
                    // here.
                    GetForeignKeyDDL(sb, srcTable, srcKey, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                }
                else
                {
                    // found - if different - drop, create
                    if (Common.SqlUtils.FKsDiffer(srcKey, dstKey))
                    {
                        sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1} CASCADE;", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), dstKey.FkName).AppendLine();
                        GetForeignKeyDDL(sb, srcTable, srcKey, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                        sb.AppendLine();
                    }
                }
            }

            // Unique keys follow the same two-pass pattern as foreign keys, matched on Name
            // instead of FkName.
            count = dstUKeys == null ? 0 : dstUKeys.Count;

            // for every dst ukey
            for (var i = 0; i < count; i++)
            {
                // find matching src
                var dstKey = dstUKeys[i];
                var srcKey = srcUKeys == null ? null : LookupUKey(dstKey.Name, srcUKeys);

                // if not found - drop ukey in dst
                if (srcKey == null)
                {
                    sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1} CASCADE;", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), dstKey.Name).AppendLine().AppendLine();
                }
            }

            count = srcUKeys == null ? 0 : srcUKeys.Count;

            // for every src ukey
            for (var i = 0; i < count; i++)
            {
                // find matching dst
                var srcKey = srcUKeys[i];
                var dstKey = dstUKeys == null ? null : LookupUKey(srcKey.Name, dstUKeys);

                // if not found - create ukey in dst
                if (dstKey == null)
                {
                    GetUniqueKeyDDL(sb, srcTable, srcKey, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                }
                else
                {
                    // found - if different - drop, create
                    if (Common.SqlUtils.UKsDiffer(srcKey, dstKey))
                    {
                        sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1} CASCADE;", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), dstKey.Name).AppendLine();
                        GetUniqueKeyDDL(sb, srcTable, srcKey, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                        sb.AppendLine();
                    }
                }
            }
        }

        public override void GetAlterExtTableScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, ExtTableInfo srcInfo, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, ExtTableInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (IsPostgreSQL)
                base.GetAlterExtTableScript(sb, srcTable, srcColumns, srcInfo, dstTable, dstColumns, dstInfo, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
        }

        public override void GetAlterSequenceScript(StringBuilder sb, SequenceInfo srcSequence, SequenceInfo dstSequence, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (IsPostgreSQL)
                base.GetAlterSequenceScript(sb, srcSequence, dstSequence, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
        }

        /// <summary>
        /// A function counts as alterable in place only when Signature and Body are equal under a
        /// case-sensitive comparison. That leaves only schema, name and description to change.
        /// </summary>
        private bool CanBeAlteredInPlace(UDFInfo src, UDFInfo dst)
        {
            if (string.Compare(src.Signature, dst.Signature) != 0) return false;
            if (string.Compare(src.Body, dst.Body) != 0) return false;
            return true;
        }

        /// <summary>
        /// The steps depend on each other's effects. SET SCHEMA moves the destination function into
        /// the source schema first. The rename then addresses it as src.Schema plus dst.Name, and
        /// the COMMENT uses the final source name. The source argument list is appended to each
        /// function name to select the overload.
        /// </summary>
        private void GetAlterFunctionInPlaceScript(StringBuilder sb, UDFInfo src, UDFInfo dst, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // The schema difference is applied by emitting SET SCHEMA with the source schema name.
            if (string.Compare(src.Schema, dst.Schema, true) != 0)
            {
                sb.AppendFormat("ALTER FUNCTION {0}{2} SET SCHEMA {1};", dst.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), Common.SqlUtils.GetQuotedIdentifier(src.Schema, false, isLowerCaseSystem, isCaseSensitiveSystem), src.Arguments).AppendLine().AppendLine();
            }

            if (string.Compare(src.Name, dst.Name, true) != 0)
            {
                sb.AppendFormat("ALTER FUNCTION {0}{2} RENAME TO {1};", Common.SqlUtils.GetQualifiedName(src.Schema, dst.Name, false, isLowerCaseSystem, isCaseSensitiveSystem), Common.SqlUtils.GetQuotedIdentifier(src.Name, false, isLowerCaseSystem, isCaseSensitiveSystem), src.Arguments).AppendLine().AppendLine();
            }

            // Descriptions are compared case-sensitively. A null or empty source description
            // produces IS NULL; any other value is passed through DoubleStringQuotes and wrapped
            // in single quotes.
            if (string.Compare(src.Description, dst.Description, false) != 0)
            {
                sb.AppendFormat("COMMENT ON FUNCTION {0}{1} IS ", src.GetName(false, isLowerCaseSystem, isCaseSensitiveSystem), src.Arguments);
                if (string.IsNullOrEmpty(src.Description))
                {
                    sb.Append("NULL");
                }
                else
                {
                    sb.AppendFormat("'{0}'", Common.SqlUtils.DoubleStringQuotes(src.Description));
                }
                sb.Append(";").AppendLine().AppendLine();
            }
        }

        /// <summary>
        /// Mirrors GetAlterTableScript. A null source drops the function, a null destination
        /// creates it in full, and matching signature and body lead to in-place statements.
        /// Anything else becomes a drop followed by a full recreate.
        /// </summary>
        public override void GetAlterFunctionScript(StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (IsPostgreSQL)
            {
                base.GetAlterFunctionScript(sb, srcInfo, dstInfo, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
                return;
            }

            // for drop we do not care
            if (srcInfo == null)
            {
                sb.AppendFormat(GetDropUDFDDL(dstInfo, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
                return;
            }

            // for create we send full script
            if (dstInfo == null)
            {
                sb.Append(GetUDFDDL(srcInfo, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                return;
            }

            // at this point func need to be altered
            if (CanBeAlteredInPlace(srcInfo, dstInfo))
            {
                GetAlterFunctionInPlaceScript(sb, srcInfo, dstInfo, isLowerCaseSystem, isCaseSensitiveSystem);
                return;
            }

            // The drop is written before the new definition so that recreating the function under
            // the same name follows its removal in the script.
            sb.AppendFormat(GetDropUDFDDL(dstInfo, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
            var tableDDL = string.Empty;

            tableDDL = GetUDFDDL(srcInfo, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
            sb.Append(tableDDL).AppendLine();
        }

        public override void GetAlterAggregateScript(StringBuilder sb, AggregateInfo srcInfo, AggregateInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (IsPostgreSQL)
                base.GetAlterAggregateScript(sb, srcInfo, dstInfo, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
        }

        public override void GetAlterWindowFunctionScript(StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (IsPostgreSQL)
                base.GetAlterWindowFunctionScript(sb, srcInfo, dstInfo, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
        }

        /// <summary>
        /// Builds a query listing value combinations that occur more than once, most frequent
        /// first, limited to top rows. The columns dictionary is read by keys 1 to Count, so keys
        /// must be consecutive from 1; a missing key throws KeyNotFoundException. Example: columns
        /// {1:a, 2:b} and top 10 give SELECT a, b, COUNT(1) AS Cnt ... GROUP BY a, b HAVING
        /// COUNT(1) &gt; 1 ORDER BY COUNT(1) DESC LIMIT 10.
        /// </summary>
        public override string GetTopNDublicatesSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, Dictionary<long, string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool showWholeRecords)
        {
            if (IsPostgreSQL)
                return base.GetTopNDublicatesSelect(top, db, owner, name, includeSchema, useQuotes, columns, isLowerCaseServer, isCaseSensitiveServer, showWholeRecords);

            var cols = new StringBuilder();

            for (var i = 0; i < columns.Count; i++)
            {
                cols.Append(columns[(i + 1)]);
                if (i < columns.Count - 1) cols.Append(", ");
            }

            var colList = cols.ToString();
            // The true argument asks GetDBAndEntityName to include the database part independently
            // of includeSchema.
            var table = Common.SqlUtils.GetDBAndEntityName(db, owner, name, true, useQuotes, isLowerCaseServer, isCaseSensitiveServer);

            var select = string.Format("SELECT {0}, COUNT(1) AS Cnt\r\n  FROM {1}\r\n GROUP BY {0}\r\nHAVING COUNT(1) > 1\r\n ORDER BY COUNT(1) DESC\r\n LIMIT {2}", colList, table, top);

            // In this mode the grouped query becomes a derived table t, joined back to the table
            // on equality of every listed column. For the example above the join is o.a = t.a AND
            // o.b = t.b, and the outer LIMIT applies the same top value to the full rows.
            if (showWholeRecords)
            {
                cols = new StringBuilder();

                for (var i = 0; i < columns.Count; i++)
                {
                    cols.AppendFormat("o.{0} = t.{0}", columns[i + 1]);
                    if (i < columns.Count - 1) cols.AppendLine().Append("      AND ");
                }

                var joins = cols.ToString();

                return string.Format("select o.*\r\n  from ({2}) t\r\n  join {1} o on {3}\r\n LIMIT {0};", top, table, select, joins);
            }

            return select;
        }

        /// <summary>
        /// Returns a fragment with a leading space so it can follow a column type directly. Seed 1
        /// and step 1 give " IDENTITY"; seed 100 and step 10 give " IDENTITY(100, 10)". A column
        /// that is not auto-increment gives an empty string.
        /// </summary>
        public override string GetAutoincrementSpecification(ColumnInfo column)
        {
            if (IsPostgreSQL)
            {
                return base.GetAutoincrementSpecification(column);
            }

            var autoincrement = string.Empty;

            if(column.IsAutoIncrement)
            {
                if(column.AutoIncrementSeed == 1 && column.AutoIncrementStep == 1)
                {
                    autoincrement = " IDENTITY";
                }
                else
                {
                    autoincrement = string.Format(" IDENTITY({0}, {1})", column.AutoIncrementSeed, column.AutoIncrementStep);
                }
            }

            return autoincrement;
        }

        /// <summary>
        /// Builds a map from each ordinary table (relkind 'r') to its row count. Rows are summed
        /// per table id from stv_tbl_perm, and pg_class.reltuples is used when that join finds
        /// nothing. Keys are schema-qualified names formatted for the server's case rules, and a
        /// repeated key keeps the last value read.
        /// </summary>
        public override Dictionary<string, decimal> GetTablesRowCount()
        {
            if (IsPostgreSQL)
                return base.GetTablesRowCount();

            var sql = "\r\nselect s.nspname as TableSchema,\r\n       c.relname as TableName,\r\n       coalesce(t.row_count, c.reltuples::bigint)\r\n  from pg_catalog.pg_class c\r\n  join pg_catalog.pg_namespace s on s.oid = c.relnamespace\r\n  left join \r\n  (\r\n  \tselect id, sum(coalesce(rows, 0)) as row_count\r\n      from pg_catalog.stv_tbl_perm\r\n     group by id\r\n  ) t on t.id = c.oid\r\n where c.relkind = 'r'";

            var rows = new Dictionary<string, decimal>();

            // The using block disposes the reader even if reading a row throws.
            using (var rdr = DataProvider.ExecuteReader(sql, System.Data.CommandType.Text))
            {
                while (rdr.Read())
                {
                    var owner = Common.DatabaseUtils.GetString(rdr, 0, string.Empty);
                    var name = Common.DatabaseUtils.GetString(rdr, 1, string.Empty);
                    // The value read by GetLong is stored as a decimal; -1L is the default
                    // argument supplied to GetLong.
                    var count = Common.DatabaseUtils.GetLong(rdr, 2, -1L);

                    var full = Common.SqlUtils.GetQualifiedName(owner, name, true, IsLowerCaseServer(), IsCaseSensitiveServer());

                    rows[full] = count;
                }
            }

            return rows;
        }
    }
}
