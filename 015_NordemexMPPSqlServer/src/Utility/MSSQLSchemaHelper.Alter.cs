/*
 * Produces the T-SQL script that makes the dst side of each compared pair match the src side.
 * CreateAlterScript walks the DiffContainer in a fixed order, and every Get...Script method
 * appends to one shared StringBuilder. Tables are walked twice: columns on the first pass, keys on
 * the second, so foreign keys are added only after every table has its new columns. Views,
 * procedures, both function kinds and synonyms go through AlterByRecreate. Dictionary tables are
 * emptied and refilled. In each pair a null side means the object exists only on the other side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.SqlServer.Utility
{
    public partial class MSSQLSchemaHelper : ISchemaHelper, IDisposable
    {
        #region Schema compare (alter scripts)

        /// <summary>
        /// Builds the script that turns the "dst" side of each compared pair into the "src" side:
        /// table columns first, then keys (after every table has its columns), views, procedures,
        /// functions, synonyms and dictionaries. firstToSecond is passed inverted to the Assign
        /// calls, as the other helpers do.
        /// </summary>
        public virtual string CreateAlterScript(object diffContainer, bool firstToSecond, bool showSchema, bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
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
            // Both passes read the same table pairs from the container. Pass 1 starts only after
            // pass 0 has written the column changes of every table.
            for (int pass = 0; pass < 2; pass++)
            {
                for (int i = 0; i < diff.TableCount; i++)
                {
                    // The inverted flag decides which side of the compare fills the src outputs
                    // and which fills the dst outputs.
                    diff.AssignTablesInfo(i, !firstToSecond, out srcTable, out srcColumns, out srcPKeys, out srcFKeys, out srcUKeys, out srcIndexes, out srcChecks, out srcTriggers,
                        out dstTable, out dstColumns, out dstPKeys, out dstFKeys, out dstUKeys, out dstIndexes, out dstChecks, out dstTriggers);
                    if (pass == 0)
                        GetAlterTableScript(sb, srcTable, srcColumns, dstTable, dstColumns, showSchema, useQuotedIdentifiers, ignoreData, isLowerCaseSystem, isCaseSensitiveSystem);
                    // A new table got its keys with its CREATE; a dropped one needs none.
                    else if (srcTable != null && dstTable != null)
                        GetAlterTableConstraintsScript(sb, srcTable, srcPKeys, srcFKeys, srcUKeys, dstPKeys, dstFKeys, dstUKeys, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
                }
            }
            DBObjectInfo srcView, dstView;
            ViewInfo srcDef, dstDef;
            List<IndexInfo> srcVIndexes, dstVIndexes;
            List<TriggerInfo> srcVTriggers, dstVTriggers;
            // Views come after all tables, so a view is recreated against the final columns;
            // isMaterialized is passed as false here.
            for (int i = 0; i < diff.ViewCount; i++)
            {
                diff.AssignViewsInfo(i, !firstToSecond, out srcView, out srcDef, out srcVIndexes, out srcVTriggers, out dstView, out dstDef, out dstVIndexes, out dstVTriggers);
                GetAlterViewScript(sb, srcView, srcDef, dstView, dstDef, false, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            // The same two variables serve procedures, scalar functions and table functions in
            // turn.
            ProcedureInfo src, dst;
            for (int i = 0; i < diff.SPCount; i++)
            {
                diff.AssignStoredProceduresInfo(i, !firstToSecond, out src, out dst);
                GetAlterSPScript(sb, src, dst, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            for (int i = 0; i < diff.ScalarFunctionCount; i++)
            {
                diff.AssignScalarFunctionsInfo(i, !firstToSecond, out src, out dst);
                GetAlterScalarFunctionScript(sb, src, dst, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            for (int i = 0; i < diff.TableFunctionCount; i++)
            {
                diff.AssignTableFunctionsInfo(i, !firstToSecond, out src, out dst);
                GetAlterTableFunctionScript(sb, src, dst, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            SynonymInfo srcSyn, dstSyn;
            for (int i = 0; i < diff.SynonymCount; i++)
            {
                diff.AssignSynonymsInfo(i, !firstToSecond, out srcSyn, out dstSyn);
                GetAlterSynonymScript(sb, srcSyn, dstSyn, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            // Dictionaries come last, after every table has its final shape.
            DictionaryInfo srcDict, dstDict;
            for (int i = 0; i < diff.DictionaryCount; i++)
            {
                diff.AssignDictionariesInfo(i, !firstToSecond, out srcDict, out dstDict);
                GetAlterDictionariesScript(sb, srcDict, dstDict, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            return sb.ToString();
        }

        /// <summary>
        /// A null list yields null for every name, so every column counts as missing from it. Names
        /// compare ordinally, ignoring case unless the system is case-sensitive, so "ID" and "Id"
        /// match only on a case-insensitive system.
        /// </summary>
        private static ColumnInfo LookupColumn(string name, List<ColumnInfo> columns, bool isCaseSensitiveSystem)
        {
            return columns == null ? null : columns.FirstOrDefault(c => string.Equals(c.Name, name, isCaseSensitiveSystem ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A table is altered in place (ADD, DROP and ALTER COLUMN) unless a column common to both
        /// sides changes its IDENTITY or DEFAULT, which SQL Server cannot alter on a column; then,
        /// and when ignoreData is set or no column is shared, the table is rebuilt. A rebuild keeps
        /// the shared columns' data through a new table that takes the old one's name.
        /// </summary>
        public void GetAlterTableScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, bool showSchema, bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // Only in dst: dropped under its dst name.
            if (srcTable == null) // Dropped in source
            {
                sb.AppendFormat("DROP TABLE {0};", dstTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
                return;
            }
            if (dstTable == null) // New in source
            {
                // Only in src: a CREATE from the src columns, with null for all six other lists.
                sb.Append(GetTableDDL(srcTable, srcColumns, null, null, null, null, null, null, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                return;
            }
            // All statements below target the existing table under its dst name.
            string name = dstTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            // Quoted names of the columns both sides share, in src order; they become the copy
            // list of a rebuild.
            List<string> shared = new List<string>();
            // With ignoreData set, inPlace starts false and nothing sets it true, so such a table
            // always ends in drop and recreate.
            bool inPlace = !ignoreData;
            foreach (ColumnInfo s in srcColumns)
            {
                ColumnInfo d = LookupColumn(s.Name, dstColumns, isCaseSensitiveSystem);
                if (d == null)
                    continue;
                shared.Add(SqlUtils.GetQuotedIdentifier(s.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                // Defaults compare as exact text with null equal to empty, so "(0)" against
                // "((0))" already forces a rebuild.
                if (s.IsAutoIncrement != d.IsAutoIncrement || GetAutoincrementSpecification(s) != GetAutoincrementSpecification(d)
                    || (s.DefaultValue ?? string.Empty) != (d.DefaultValue ?? string.Empty))
                    inPlace = false;
            }
            if (inPlace)
            {
                // Drops are written before adds and alters.
                foreach (ColumnInfo d in dstColumns)
                    if (LookupColumn(d.Name, srcColumns, isCaseSensitiveSystem) == null)
                        sb.AppendFormat("ALTER TABLE {0} DROP COLUMN {1};", name, SqlUtils.GetQuotedIdentifier(d.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
                foreach (ColumnInfo s in srcColumns)
                {
                    ColumnInfo d = LookupColumn(s.Name, dstColumns, isCaseSensitiveSystem);
                    string col = SqlUtils.GetQuotedIdentifier(s.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
                    // Columns reaching here differ at most in type or nullness, since any identity
                    // or default difference on a shared column ruled out in-place. The type
                    // compares case-insensitively: "int" against "INT" writes nothing, while
                    // "varchar(10)" against "varchar(20)" writes ALTER COLUMN.
                    if (d == null)
                        sb.AppendFormat("ALTER TABLE {0} ADD {1} {2}{3}{4}{5};", name, col, s.Type, s.IsNotNull ? " NOT NULL" : " NULL", GetAutoincrementSpecification(s),
                            string.IsNullOrEmpty(s.DefaultValue) ? string.Empty : " DEFAULT " + s.DefaultValue).AppendLine();
                    else if (!string.Equals(s.Type, d.Type, StringComparison.OrdinalIgnoreCase) || s.IsNotNull != d.IsNotNull)
                        sb.AppendFormat("ALTER TABLE {0} ALTER COLUMN {1} {2}{3};", name, col, s.Type, s.IsNotNull ? " NOT NULL" : " NULL").AppendLine();
                }
                sb.AppendLine();
                return;
            }
            // No data is carried over here: the old table is dropped and the src shape created
            // fresh.
            if (ignoreData || shared.Count == 0)
            {
                sb.AppendFormat("DROP TABLE {0};", name).AppendLine();
                sb.Append(GetTableDDL(srcTable, srcColumns, null, null, null, null, null, null, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                return;
            }
            // Rebuild: create the new shape under a temporary name, copy the shared columns, drop
            // the old table and give the new one its name.
            string tmpName = srcTable.Name + "_" + Guid.NewGuid().ToString("N");
            // Keeps the src owner and schema, so the copy lives beside the table it replaces.
            DBObjectInfo tmpTable = new DBObjectInfo(0, srcTable.Owner, srcTable.Schema, tmpName, string.Empty);
            string tmp = tmpTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            string columnList = string.Join(", ", shared.ToArray());
            // When a shared column is an identity column in src, copying its values needs
            // IDENTITY_INSERT on the new table for the INSERT.
            bool identityCopied = srcColumns.Any(c => c.IsAutoIncrement && LookupColumn(c.Name, dstColumns, isCaseSensitiveSystem) != null);
            sb.Append(GetTableDDL(tmpTable, srcColumns, null, null, null, null, null, null, showSchema, useQuotedIdentifiers, false, isLowerCaseSystem, isCaseSensitiveSystem));
            if (identityCopied)
                sb.AppendFormat("SET IDENTITY_INSERT {0} ON;", tmp).AppendLine();
            // The same column list on both sides, so values go by name, not by position.
            sb.AppendFormat("INSERT INTO {0} ({1})\r\nSELECT {1}\r\n  FROM {2};", tmp, columnList, name).AppendLine();
            if (identityCopied)
                sb.AppendFormat("SET IDENTITY_INSERT {0} OFF;", tmp).AppendLine();
            // The old table must be gone before the new one can take its name.
            sb.AppendFormat("DROP TABLE {0};", name).AppendLine();
            // sp_rename gets the temporary table's schema-qualified name without identifier quotes
            // and the bare src name; single quotes are doubled for the N'' literals.
            sb.AppendFormat("EXEC sp_rename N'{0}', N'{1}';", SqlUtils.DoubleStringQuotes(tmpTable.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem)),
                SqlUtils.DoubleStringQuotes(srcTable.Name)).AppendLine().AppendLine();
        }

        /// <summary>
        /// Keys are matched by name: a key missing in src is dropped, a new or changed one is
        /// (re)created. A table holds one primary key, so a changed one is dropped first.
        /// </summary>
        private void GetAlterTableConstraintsScript(StringBuilder sb, DBObjectInfo table, List<PKColumnInfo> srcPKeys, List<FKInfo> srcFKeys, List<UKColumnsInfo> srcUKeys, List<PKColumnInfo> dstPKeys, List<FKInfo> dstFKeys, List<UKColumnsInfo> dstUKeys, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // Statements use the name of the table passed in, which CreateAlterScript passes as
            // the src table.
            string name = table.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            Func<string, string> q = n => SqlUtils.GetQuotedIdentifier(n, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            // A null list counts as no primary key.
            bool hasSrcPK = srcPKeys != null && srcPKeys.Count > 0, hasDstPK = dstPKeys != null && dstPKeys.Count > 0;
            // A key present on only one side counts as changed; when both sides have one,
            // PKsDiffer decides.
            bool pkChanged = hasSrcPK != hasDstPK || (hasSrcPK && SqlUtils.PKsDiffer(srcPKeys, dstPKeys));
            // Foreign keys go before the primary key they may depend on.
            foreach (FKInfo d in dstFKeys ?? new List<FKInfo>())
            {
                // Foreign keys pair by exact, case-sensitive name; a renamed key is dropped under
                // its old name and created under the new one.
                FKInfo s = srcFKeys == null ? null : srcFKeys.FirstOrDefault(k => k.FkName == d.FkName);
                if (s == null || SqlUtils.FKsDiffer(s, d))
                    sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1};", name, q(d.FkName)).AppendLine();
            }
            foreach (UKColumnsInfo d in dstUKeys ?? new List<UKColumnsInfo>())
            {
                UKColumnsInfo s = srcUKeys == null ? null : srcUKeys.FirstOrDefault(k => k.Name == d.Name);
                if (s == null || SqlUtils.UKsDiffer(s, d))
                    sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1};", name, q(d.Name)).AppendLine();
            }
            // All drops come before any create, so a changed key is dropped and then recreated
            // under its name. The dst key's name is read from its first column row.
            if (pkChanged && hasDstPK)
                sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1};", name, q(dstPKeys[0].PkName)).AppendLine();
            if (pkChanged && hasSrcPK)
                GetPrimaryKeyDDL(sb, table, srcPKeys, showSchema, useQuotedIdentifiers, false, isLowerCaseSystem, isCaseSensitiveSystem);
            // Unique keys are created before foreign keys, and foreign keys come last, after the
            // primary and unique keys they may reference.
            foreach (UKColumnsInfo s in srcUKeys ?? new List<UKColumnsInfo>())
            {
                UKColumnsInfo d = dstUKeys == null ? null : dstUKeys.FirstOrDefault(k => k.Name == s.Name);
                if (d == null || SqlUtils.UKsDiffer(s, d))
                    GetUniqueKeyDDL(sb, table, s, showSchema, useQuotedIdentifiers, false, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            foreach (FKInfo s in srcFKeys ?? new List<FKInfo>())
            {
                FKInfo d = dstFKeys == null ? null : dstFKeys.FirstOrDefault(k => k.FkName == s.FkName);
                if (d == null || SqlUtils.FKsDiffer(s, d))
                    GetForeignKeyDDL(sb, table, s, showSchema, useQuotedIdentifiers, false, isLowerCaseSystem, isCaseSensitiveSystem);
            }
        }

        /// <summary>
        /// Writes the DROP for an object only in dst, the CREATE for one only in src, and DROP then
        /// CREATE when the two texts differ; equal texts give nothing.
        /// </summary>
        private static void AlterByRecreate(StringBuilder sb, string dropStatement, string srcText, string dstText, string createScript)
        {
            // A null text means the object is absent on that side. Texts compare exactly: a body
            // "A" against "A " differs and is dropped and recreated.
            if (srcText == null)
                sb.AppendLine(dropStatement).AppendLine();
            else if (dstText == null)
                sb.Append(createScript);
            else if (srcText != dstText)
                sb.AppendLine(dropStatement).Append(createScript);
        }

        public void GetAlterViewScript(StringBuilder sb, DBObjectInfo srcView, ViewInfo srcDefinition, DBObjectInfo dstView, ViewInfo dstDefinition, bool isMaterialized, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // SQL Server has no materialized views (indexed views are ordinary views).
            if (isMaterialized || (srcView == null && dstView == null))
                return;
            // A view that exists without a definition compares as empty text, not as absent.
            AlterByRecreate(sb,
                dstView == null ? null : string.Format("DROP VIEW {0};", dstView.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)),
                srcView == null ? null : (srcDefinition == null ? string.Empty : srcDefinition.Definition ?? string.Empty),
                dstView == null ? null : (dstDefinition == null ? string.Empty : dstDefinition.Definition ?? string.Empty),
                srcView == null ? null : GetViewDDL(srcView, srcDefinition, null, null, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
        }

        public void GetAlterSPScript(StringBuilder sb, ProcedureInfo srcProcedure, ProcedureInfo dstProcedure, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // Procedures and both function kinds compare by Body alone, with a null body treated
            // as empty.
            if (srcProcedure != null || dstProcedure != null)
                AlterByRecreate(sb, dstProcedure == null ? null : GetDropSPDDL(dstProcedure, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                    srcProcedure == null ? null : srcProcedure.Body ?? string.Empty, dstProcedure == null ? null : dstProcedure.Body ?? string.Empty,
                    srcProcedure == null ? null : GetSPDDL(srcProcedure, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
        }

        public void GetAlterScalarFunctionScript(StringBuilder sb, ProcedureInfo srcInfo, ProcedureInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (srcInfo != null || dstInfo != null)
                AlterByRecreate(sb, dstInfo == null ? null : GetDropScalarFunctionDDL(dstInfo, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                    srcInfo == null ? null : srcInfo.Body ?? string.Empty, dstInfo == null ? null : dstInfo.Body ?? string.Empty,
                    srcInfo == null ? null : GetScalarFunctionDDL(srcInfo, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
        }

        public void GetAlterTableFunctionScript(StringBuilder sb, ProcedureInfo srcInfo, ProcedureInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (srcInfo != null || dstInfo != null)
                AlterByRecreate(sb, dstInfo == null ? null : GetDropTableFunctionDDL(dstInfo, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                    srcInfo == null ? null : srcInfo.Body ?? string.Empty, dstInfo == null ? null : dstInfo.Body ?? string.Empty,
                    srcInfo == null ? null : GetTableFunctionDDL(srcInfo, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
        }

        public void GetAlterSynonymScript(StringBuilder sb, SynonymInfo srcSynonym, SynonymInfo dstSynonym, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // A synonym is compared by what it stands for: database, owner and object.
            Func<SynonymInfo, string> target = s => s == null ? null : string.Format("{0}.{1}.{2}", s.RefDB, s.RefOwner, s.RefTable);
            if (srcSynonym != null || dstSynonym != null)
                AlterByRecreate(sb, dstSynonym == null ? null : string.Format("DROP SYNONYM {0};", dstSynonym.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)),
                    target(srcSynonym), target(dstSynonym),
                    srcSynonym == null ? null : GetSynonymDDL(srcSynonym, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
        }

        /// <summary>
        /// Dictionary data is not compared row by row: the dst table is emptied and refilled with
        /// the src rows.
        /// </summary>
        public void GetAlterDictionariesScript(StringBuilder sb, DictionaryInfo srcDictionary, DictionaryInfo dstDictionary, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // The dst name is preferred; a dictionary found only in src uses its own name.
            DictionaryInfo dict = dstDictionary ?? srcDictionary;
            if (dict == null)
                return;
            // The DELETE is written for every pair, even when both sides hold the same rows.
            sb.AppendFormat("DELETE FROM {0};", dict.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
            // A dictionary found only in dst is left empty.
            if (srcDictionary != null)
                sb.Append(GetDictionaryScript(srcDictionary, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
        }

        #endregion
    }
}
