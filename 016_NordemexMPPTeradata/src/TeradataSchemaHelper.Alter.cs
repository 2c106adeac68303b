/*
 * Builds one schema-compare script by walking each list of compared pairs in a DiffContainer and
 * appending each statement to a shared StringBuilder, so the order of the loops is the order of
 * the script. Tables go through two passes: first column changes for every pair, then key changes
 * for pairs present on both sides. Views use REPLACE VIEW. Procedures and functions go through
 * AlterByRecreate, which drops and creates them again when their texts differ. Aggregates, window
 * functions and table functions go through the function and scalar-function paths. Dictionary data
 * is rewritten in full.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Teradata
{
    /// <summary>
    /// Schema compare: scripts that turn the "dst" side of each compared pair into the "src"
    /// side. Teradata objects with no alter form are dropped and created again.
    /// </summary>
    public partial class TeradataSchemaHelper
    {
        /// <summary>
        /// Tables first, then their keys (after every table has its columns), views, procedures,
        /// functions and dictionaries; firstToSecond is passed inverted to the Assign calls, as
        /// the other helpers do.
        /// </summary>
        public string CreateAlterScript(object diffContainer, bool firstToSecond, bool showSchema, bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder sb = new StringBuilder();
            DiffContainer diff = diffContainer as DiffContainer;
            DBObjectInfo srcTable, dstTable;
            List<ColumnInfo> srcColumns, dstColumns;
            List<PKColumnInfo> srcPKeys, dstPKeys;
            List<FKInfo> srcFKeys, dstFKeys;
            List<UKColumnsInfo> srcUKeys, dstUKeys;
            List<IndexInfo> srcIndexes, dstIndexes;
            List<CheckConstraintInfo> srcChecks, dstChecks;
            List<TriggerInfo> srcTriggers, dstTriggers;
            // Pass 1 skips pairs missing on either side, since those tables were already dropped
            // or created in pass 0.
            for (int pass = 0; pass < 2; pass++)
                for (int i = 0; i < diff.TableCount; i++)
                {
                    diff.AssignTablesInfo(i, !firstToSecond, out srcTable, out srcColumns, out srcPKeys, out srcFKeys, out srcUKeys, out srcIndexes, out srcChecks, out srcTriggers,
                        out dstTable, out dstColumns, out dstPKeys, out dstFKeys, out dstUKeys, out dstIndexes, out dstChecks, out dstTriggers);
                    if (pass == 0)
                        GetAlterTableScript(sb, srcTable, srcColumns, dstTable, dstColumns, showSchema, useQuotedIdentifiers, ignoreData, isLowerCaseSystem, isCaseSensitiveSystem);
                    else if (srcTable != null && dstTable != null)
                        GetAlterTableConstraintsScript(sb, srcTable, srcPKeys, srcFKeys, srcUKeys, dstPKeys, dstFKeys, dstUKeys, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
                }
            DBObjectInfo srcView, dstView;
            ViewInfo srcDef, dstDef;
            List<IndexInfo> srcVIndexes, dstVIndexes;
            List<TriggerInfo> srcVTriggers, dstVTriggers;
            for (int i = 0; i < diff.ViewCount; i++)
            {
                diff.AssignViewsInfo(i, !firstToSecond, out srcView, out srcDef, out srcVIndexes, out srcVTriggers, out dstView, out dstDef, out dstVIndexes, out dstVTriggers);
                // isMaterialized is always false here, so every view takes the plain-view path.
                GetAlterViewScript(sb, srcView, srcDef, dstView, dstDef, false, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            ProcedureInfo src, dst;
            for (int i = 0; i < diff.SPCount; i++)
            {
                diff.AssignStoredProceduresInfo(i, !firstToSecond, out src, out dst);
                GetAlterSPScript(sb, src, dst, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            for (int i = 0; i < diff.TableFunctionCount; i++)
            {
                diff.AssignTableFunctionsInfo(i, !firstToSecond, out src, out dst);
                GetAlterTableFunctionScript(sb, src, dst, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            UDFInfo srcF, dstF;
            for (int i = 0; i < diff.FunctionCount; i++)
            {
                diff.AssignFunctionsInfo(i, !firstToSecond, out srcF, out dstF);
                GetAlterFunctionScript(sb, srcF, dstF, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            AggregateInfo srcA, dstA;
            for (int i = 0; i < diff.AggregateCount; i++)
            {
                diff.AssignAggregatesInfo(i, !firstToSecond, out srcA, out dstA);
                GetAlterAggregateScript(sb, srcA, dstA, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            // srcF and dstF are reused from the function loop; each Assign call overwrites them.
            for (int i = 0; i < diff.WindowFunctionCount; i++)
            {
                diff.AssignWindowFunctionsInfo(i, !firstToSecond, out srcF, out dstF);
                GetAlterWindowFunctionScript(sb, srcF, dstF, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            DictionaryInfo srcDict, dstDict;
            for (int i = 0; i < diff.DictionaryCount; i++)
            {
                diff.AssignDictionariesInfo(i, !firstToSecond, out srcDict, out dstDict);
                GetAlterDictionariesScript(sb, srcDict, dstDict, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Added and dropped columns are altered in place (ALTER TABLE ADD / DROP). Any other
        /// change of a shared column (type, NOT NULL, identity, default) or of the primary index
        /// rebuilds the table: a new table with the src structure gets the shared columns' rows,
        /// the old table is dropped and the new one renamed. ignoreData, or no shared column,
        /// drops and creates.
        /// </summary>
        public void GetAlterTableScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, bool showSchema, bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // A table only in dst is dropped; one only in src is created with no key lists,
            // through GetTableDDL.
            if (srcTable == null)
            {
                sb.AppendFormat("DROP TABLE {0};", dstTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
                return;
            }
            if (dstTable == null)
            {
                sb.Append(GetTableDDL(srcTable, srcColumns, null, null, null, null, null, null, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                return;
            }
            string name = dstTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            // Column names are matched by name, not position. On a case-insensitive system "ID"
            // and "id" count as the same column.
            Func<string, List<ColumnInfo>, ColumnInfo> lookup = (n, list) => list.FirstOrDefault(c => string.Equals(c.Name, n, isCaseSensitiveSystem ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase));
            // The src columns that also exist in dst, in src order. This list also drives the data
            // copy when the table is rebuilt.
            List<ColumnInfo> shared = srcColumns.Where(c => lookup(c.Name, dstColumns) != null).ToList();
            // In-place alter needs three things: data kept, the same no-primary-index status on
            // both sides, and every shared column with an identical unquoted definition and
            // distribution position. A zero or negative DistribOnIndex counts as 0, so -1 against
            // 0 still matches, but 1 against 2 forces a rebuild.
            bool inPlace = !ignoreData && IsNoPITable(srcTable) == IsNoPITable(dstTable) && shared.All(s =>
            {
                ColumnInfo d = lookup(s.Name, dstColumns);
                return GetColumnDefinition(s, false, isLowerCaseSystem, isCaseSensitiveSystem) == GetColumnDefinition(d, false, isLowerCaseSystem, isCaseSensitiveSystem)
                    && (s.DistribOnIndex > 0 ? s.DistribOnIndex : 0) == (d.DistribOnIndex > 0 ? d.DistribOnIndex : 0);
            });
            if (inPlace)
            {
                // The DROPs of dst-only columns come before the ADDs of src-only ones, in one
                // statement. For dst (a,b,c) and src (a,c,d) this gives "ALTER TABLE t DROP b, ADD
                // d …" with each change on its own indented line.
                List<string> changes = dstColumns.Where(d => lookup(d.Name, srcColumns) == null).Select(d => "DROP " + Q(d.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem))
                    .Concat(srcColumns.Where(s => lookup(s.Name, dstColumns) == null).Select(s => "ADD " + GetColumnDefinition(s, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem))).ToList();
                if (changes.Count > 0)
                    sb.AppendFormat("ALTER TABLE {0}\r\n\t{1};", name, string.Join(",\r\n\t", changes.ToArray())).AppendLine().AppendLine();
                return;
            }
            // With nothing to keep, the table is dropped and created, skipping the copy through a
            // new table.
            if (ignoreData || shared.Count == 0)
            {
                sb.AppendFormat("DROP TABLE {0};", name).AppendLine();
                sb.Append(GetTableDDL(srcTable, srcColumns, null, null, null, null, null, null, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                return;
            }
            // The new table's name is the src name, "_" and the first 8 hex digits of a new Guid,
            // such as Orders_1a2b3c4d, so each run gives a different name. Partitions and
            // Properties are copied so the new table is created with the src layout.
            DBObjectInfo tmpTable = new DBObjectInfo(0, srcTable.Owner, srcTable.Schema, srcTable.Name + "_" + Guid.NewGuid().ToString("N").Substring(0, 8), string.Empty);
            tmpTable.Partitions = srcTable.Partitions;
            tmpTable.Properties = srcTable.Properties;
            string cols = ColumnList(shared.Select(c => c.Name), useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            sb.Append(GetTableDDL(tmpTable, srcColumns, null, null, null, null, null, null, showSchema, useQuotedIdentifiers, false, isLowerCaseSystem, isCaseSensitiveSystem));
            // The same list of shared columns is used on both sides of INSERT … SELECT, so values
            // are copied by name. Columns only in src get no value from the insert.
            sb.AppendFormat("INSERT INTO {0} ({1})\r\nSELECT {1}\r\n  FROM {2};", tmpTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), cols, name).AppendLine();
            sb.AppendFormat("DROP TABLE {0};", name).AppendLine();
            // The rename gives the new table the src name after the old table has been dropped.
            sb.AppendLine(GetRenameDDL("TABLE", tmpTable.Schema, tmpTable.Name, srcTable.Schema, srcTable.Name, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
        }

        /// <summary>
        /// Keys are matched by name: those missing or changed in src are dropped, new or changed
        /// ones added; foreign keys are dropped first and added last.
        /// </summary>
        private void GetAlterTableConstraintsScript(StringBuilder sb, DBObjectInfo table, List<PKColumnInfo> srcPKeys, List<FKInfo> srcFKeys, List<UKColumnsInfo> srcUKeys, List<PKColumnInfo> dstPKeys, List<FKInfo> dstFKeys, List<UKColumnsInfo> dstUKeys, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            string name = table.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            Func<string, string> q = n => Q(n, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            // Null key lists become empty lists so the Where and Any calls below can run. The
            // primary key lists stay nullable and are tested through hasSrcPK and hasDstPK.
            srcFKeys = srcFKeys ?? new List<FKInfo>(); dstFKeys = dstFKeys ?? new List<FKInfo>();
            srcUKeys = srcUKeys ?? new List<UKColumnsInfo>(); dstUKeys = dstUKeys ?? new List<UKColumnsInfo>();
            bool hasSrcPK = srcPKeys != null && srcPKeys.Count > 0, hasDstPK = dstPKeys != null && dstPKeys.Count > 0;
            // For example, src with a key on (id) and dst with none count as changed, so only the
            // ADD is written.
            bool pkChanged = hasSrcPK != hasDstPK || (hasSrcPK && SqlUtils.PKsDiffer(srcPKeys, dstPKeys));
            // A dst foreign key is dropped unless src has one with the same name and no
            // difference. A renamed key is therefore dropped under its old name and added under
            // its new one.
            foreach (FKInfo d in dstFKeys.Where(d => !srcFKeys.Any(s => s.FkName == d.FkName && !SqlUtils.FKsDiffer(s, d))))
                sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1};", name, q(d.FkName)).AppendLine();
            foreach (UKColumnsInfo d in dstUKeys.Where(d => !srcUKeys.Any(s => s.Name == d.Name && !SqlUtils.UKsDiffer(s, d))))
                sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1};", name, q(d.Name)).AppendLine();
            if (pkChanged && hasDstPK)
                sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1};", name, q(dstPKeys[0].PkName)).AppendLine();
            if (pkChanged && hasSrcPK)
                sb.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT {1} PRIMARY KEY ({2});", name, q(srcPKeys[0].PkName),
                    ColumnList(srcPKeys.OrderBy(k => k.Sequence).Select(k => k.ColumnName), useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
            foreach (UKColumnsInfo s in srcUKeys.Where(s => !dstUKeys.Any(d => s.Name == d.Name && !SqlUtils.UKsDiffer(s, d))))
                sb.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT {1} UNIQUE ({2});", name, q(s.Name), ColumnList(s.Columns.Select(k => k.ColumnName), useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
            foreach (FKInfo s in srcFKeys.Where(s => !dstFKeys.Any(d => s.FkName == d.FkName && !SqlUtils.FKsDiffer(s, d))))
                sb.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT {1} FOREIGN KEY ({2}) REFERENCES {3} ({4});", name, q(s.FkName), ColumnList(s.FkFields, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                    SqlUtils.GetQualifiedName(showSchema ? s.PkDB : string.Empty, s.PkTable, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), ColumnList(s.PkFields, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
        }

        /// <summary>
        /// The DROP for an object only in dst, the CREATE for one only in src, and DROP then
        /// CREATE when the two texts differ.
        /// </summary>
        private static void AlterByRecreate(StringBuilder sb, object srcObject, object dstObject, Func<string> drop, string srcText, string dstText, Func<string> create)
        {
            // drop and create are delegates, so a drop that reads the dst object runs only when
            // the dst object exists. When both objects are null, nothing is written. Texts are
            // compared exactly, so a whitespace difference alone causes a recreate.
            if (srcObject == null && dstObject != null)
                sb.AppendLine(drop()).AppendLine();
            else if (srcObject != null && (dstObject == null || srcText != dstText))
            {
                if (dstObject != null)
                    sb.AppendLine(drop());
                sb.Append(create());
            }
        }

        /// <summary>
        /// A changed view is written with REPLACE VIEW, Teradata's in-place form.
        /// </summary>
        public void GetAlterViewScript(StringBuilder sb, DBObjectInfo srcView, ViewInfo srcDefinition, DBObjectInfo dstView, ViewInfo dstDefinition, bool isMaterialized, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // Materialized views produce no script here.
            if (isMaterialized)
                return;
            string srcText = srcDefinition == null ? null : srcDefinition.Definition;
            string dstText = dstDefinition == null ? null : dstDefinition.Definition;
            if (srcView == null && dstView != null)
                sb.AppendFormat("DROP VIEW {0};", dstView.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
            else if (srcView != null && dstView == null)
                sb.Append(GetViewDDL(srcView, srcDefinition, null, null, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
            else if (srcView != null && srcText != dstText)
            {
                string ddl = GetViewDDL(srcView, srcDefinition, null, null, showSchema, useQuotedIdentifiers, false, isLowerCaseSystem, isCaseSensitiveSystem);
                // Only the first "CREATE" in the generated DDL, in any case, is swapped: "CREATE
                // VIEW v AS …" becomes "REPLACE VIEW v AS …", and at + 6 skips the six letters
                // replaced. A DDL without the word is appended unchanged.
                int at = ddl.IndexOf("CREATE", StringComparison.OrdinalIgnoreCase);
                sb.Append(at < 0 ? ddl : ddl.Substring(0, at) + "REPLACE" + ddl.Substring(at + 6));
            }
        }

        public void GetAlterSPScript(StringBuilder sb, ProcedureInfo srcProcedure, ProcedureInfo dstProcedure, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // Procedures are compared by Body alone.
            AlterByRecreate(sb, srcProcedure, dstProcedure, () => GetDropSPDDL(dstProcedure, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                srcProcedure == null ? null : srcProcedure.Body, dstProcedure == null ? null : dstProcedure.Body,
                () => GetSPDDL(srcProcedure, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
        }

        public void GetAlterScalarFunctionScript(StringBuilder sb, ProcedureInfo srcInfo, ProcedureInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            AlterByRecreate(sb, srcInfo, dstInfo, () => GetDropScalarFunctionDDL(dstInfo, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                srcInfo == null ? null : srcInfo.Body, dstInfo == null ? null : dstInfo.Body,
                () => GetScalarFunctionDDL(srcInfo, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
        }

        public void GetAlterTableFunctionScript(StringBuilder sb, ProcedureInfo srcInfo, ProcedureInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // Table functions go through the same drop-and-create path as scalar functions.
            GetAlterScalarFunctionScript(sb, srcInfo, dstInfo, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
        }

        public void GetAlterFunctionScript(StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            AlterByRecreate(sb, srcInfo, dstInfo, () => GetDropUDFDDL(dstInfo, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                srcInfo == null ? null : srcInfo.Body, dstInfo == null ? null : dstInfo.Body,
                () => GetUDFDDL(srcInfo, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
        }

        public void GetAlterAggregateScript(StringBuilder sb, AggregateInfo srcInfo, AggregateInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // AggregateInfo is handed over as a UDFInfo, so aggregates are compared by Body and
            // recreated like other functions.
            GetAlterFunctionScript(sb, srcInfo, dstInfo, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
        }

        public void GetAlterWindowFunctionScript(StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            GetAlterFunctionScript(sb, srcInfo, dstInfo, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
        }

        public void GetAlterExtTableScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, ExtTableInfo srcInfo, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, ExtTableInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }

        public void GetAlterSequenceScript(StringBuilder sb, SequenceInfo srcSequence, SequenceInfo dstSequence, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }

        public void GetAlterSynonymScript(StringBuilder sb, SynonymInfo srcSynonym, SynonymInfo dstSynonym, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }

        /// <summary>
        /// Dictionary rows are not compared one by one: the dst table is emptied and refilled with
        /// the src rows.
        /// </summary>
        public void GetAlterDictionariesScript(StringBuilder sb, DictionaryInfo srcDictionary, DictionaryInfo dstDictionary, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // The dst name is used when both sides exist. A dictionary only in dst is emptied and
            // left empty; one only in src gets a DELETE on its own name before it is filled.
            DictionaryInfo dict = dstDictionary ?? srcDictionary;
            if (dict == null)
                return;
            sb.AppendFormat("DELETE FROM {0} ALL;", dict.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
            if (srcDictionary != null)
                sb.Append(GetDictionaryScript(srcDictionary, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
        }
    }
}
