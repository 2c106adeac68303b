/*
 * Turns a schema comparison into a PostgreSQL change script, and supplies the server-side queries
 * and settings of the PostgreSQL schema helper. CreateAlterScript reads each pair of objects from
 * a DiffContainer and passes it to a generator for its kind, all writing to one StringBuilder in
 * this order: database, tables, table constraints, views, external tables, sequences, functions,
 * aggregates, window functions and dictionaries. When any table has to be rebuilt, the views and
 * foreign keys that depend on it are dropped before the table statements and made again after
 * them. The other members build SELECT and ANALYZE text, run statements through a data provider,
 * and read row estimates and type metadata from pg_catalog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Nordemex.MPP.Data;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Common;
using Npgsql;

namespace Nordemex.MPP.PostgreSQL
{
    public partial class PostgreSQLSchemaHelper : ISchemaHelper
    {
        #region public ISchemaHelper Members

        /// <summary>
        /// Every pair is fetched from diff by index, with !firstToSecond choosing which side is
        /// src. Statements create and alter toward the src side and drop what exists only on the
        /// dst side, so src is the target and dst the schema the script runs against. The table
        /// list is walked three times because the rebuild decision must be known before any drop,
        /// table change or constraint is written.
        /// </summary>
        public virtual string CreateAlterScript(Object diffContainer, bool firstToSecond, bool showSchema,
                                                bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder sb = new StringBuilder();
            DiffContainer diff = diffContainer as DiffContainer;

            CreateAlterDBScript(diff, firstToSecond, sb, isLowerCaseSystem, isCaseSensitiveSystem);

            // These locals are shared out-targets, overwritten by each Assign call in every loop
            // below; nothing carries over from one iteration to the next.
            DBObjectInfo srcTable = null, dstTable = null;
            List<ColumnInfo> srcColumns = null, dstColumns = null;
            List<PKColumnInfo> srcPKeys = null, dstPKeys = null;
            List<FKInfo> srcFKeys = null, dstFKeys = null;
            List<UKColumnsInfo> srcUKeys = null, dstUKeys = null;
            List<IndexInfo> srcIndexes = null, dstIndexes = null;
            List<CheckConstraintInfo> srcChecks = null, dstChecks = null;
            List<TriggerInfo> srcTriggers = null, dstTriggers = null;
            DBObjectInfo view;
            ViewInfo viewInfo;

            // A table that can't be altered in place is rebuilt and its old copy dropped, which
            // PostgreSQL refuses while views or other tables' foreign keys depend on it: those are
            // dropped first and made again after the tables, and the rebuilt table gets all its
            // keys, checks, indexes and triggers anew.
            List<DBObjectInfo> rebuilt = new List<DBObjectInfo>();
            DBSchemaDataSet srcSchema = null, dstSchema = null;
            // The first pass only detects rebuilds. srcSchema and dstSchema come from the DataSets
            // owning the last rebuilt pair's rows, and the later passes walk every table and view
            // of those two data sets.
            for (int index = 0; index < diff.TableCount; index++)
            {
                diff.AssignTablesInfo(index, !firstToSecond, out srcTable, out srcColumns, out srcPKeys, out srcFKeys, out srcUKeys, out srcIndexes,
                                      out srcChecks, out srcTriggers, out dstTable, out dstColumns, out dstPKeys, out dstFKeys, out dstUKeys, out dstIndexes,
                                      out dstChecks, out dstTriggers);
                // Only pairs present on both sides can need a rebuild; added or removed tables are
                // handled by GetAlterTableScript alone.
                if (srcTable != null && dstTable != null && !CanBeAlteredInPlace(srcTable, srcColumns, dstTable, dstColumns))
                {
                    rebuilt.Add(srcTable);
                    DBSchemaDataSet.TablesRow srcRow, dstRow;
                    diff.GetTables(index, !firstToSecond, out srcRow, out dstRow);
                    srcSchema = (DBSchemaDataSet)srcRow.Table.DataSet;
                    dstSchema = (DBSchemaDataSet)dstRow.Table.DataSet;
                }
            }
            if (rebuilt.Count > 0)
            {
                // Every view of the dst side is dropped, not just views on rebuilt tables. CASCADE
                // also removes objects that depend on a view, and IF EXISTS keeps a view already
                // removed by an earlier CASCADE from stopping the script.
                foreach (DBSchemaDataSet.ViewsRow row in dstSchema.Views)
                {
                    dstSchema.AssignViewInfo(row.ID, out view, out viewInfo, out dstIndexes, out dstTriggers);
                    sb.AppendFormat("DROP VIEW IF EXISTS {0} CASCADE;", view.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
                }
                foreach (DBSchemaDataSet.TablesRow row in dstSchema._Tables)
                {
                    dstSchema.AssignTableInfo(row.ID, out dstTable, out dstColumns, out dstPKeys, out dstFKeys, out dstUKeys, out dstIndexes, out dstChecks, out dstTriggers);
                    // In every dst table, each foreign key whose referenced table is a rebuilt one
                    // is dropped by name, so dropping the old table copy is not blocked by it.
                    foreach (FKInfo fk in ReferencingKeys(dstFKeys, rebuilt, true))
                        sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1};", dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), fk.FkName).AppendLine().AppendLine();
                }
            }

            for (int index = 0; index < diff.TableCount; index++)
            {
                diff.AssignTablesInfo(index, !firstToSecond, out srcTable, out srcColumns, out srcPKeys, out srcFKeys, out srcUKeys, out srcIndexes,
                                      out srcChecks, out srcTriggers, out dstTable, out dstColumns, out dstPKeys, out dstFKeys, out dstUKeys, out dstIndexes,
                                      out dstChecks, out dstTriggers);

                // Second pass: the column-level script for every pair, including pairs where one
                // side is null.
                GetAlterTableScript(sb, srcTable, srcColumns, dstTable, dstColumns, showSchema, useQuotedIdentifiers, ignoreData, isLowerCaseSystem, isCaseSensitiveSystem);
            }

            for (int index = 0; index < diff.TableCount; index++)
            {
                diff.AssignTablesInfo(index, !firstToSecond, out srcTable, out srcColumns, out srcPKeys, out srcFKeys, out srcUKeys, out srcIndexes,
                                      out srcChecks, out srcTriggers, out dstTable, out dstColumns, out dstPKeys, out dstFKeys, out dstUKeys, out dstIndexes,
                                      out dstChecks, out dstTriggers);

                // Pairs with no src table get no constraint script here.
                if (srcTable != null)
                {
                    // A rebuilt table has none of its keys, checks, indexes and triggers left, and no
                    // table has its foreign keys to a rebuilt one.
                    bool isRebuilt = rebuilt.Exists(t => SameTable(t, srcTable.Schema, srcTable.Name));
                    // Example: orders is rebuilt and items has fk_items_orders pointing at it.
                    // That key was already dropped above, so the dst filter keeps it out of items'
                    // diff and no second drop is written; the src filter holds its creation back
                    // until after every table's keys exist. For orders itself the dst lists are
                    // null, so each src key, check, index and trigger is written as new.
                    GetAlterTableConstraintsScript(sb, srcTable, srcPKeys, ReferencingKeys(srcFKeys, rebuilt, false), srcUKeys, srcIndexes, srcTriggers, srcChecks,
                                                   isRebuilt ? null : dstPKeys, isRebuilt ? null : ReferencingKeys(dstFKeys, rebuilt, false),
                                                   isRebuilt ? null : dstUKeys, isRebuilt ? null : dstIndexes, isRebuilt ? null : dstTriggers, isRebuilt ? null : dstChecks,
                                                   showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
                }
            }
            // the foreign keys that point at a rebuilt table come last, when its keys are there
            if (rebuilt.Count > 0)
                foreach (DBSchemaDataSet.TablesRow row in srcSchema._Tables)
                {
                    // Walks every table of the src data set, so foreign keys pointing at rebuilt
                    // tables are recreated for all tables, not only those in the diff.
                    srcSchema.AssignTableInfo(row.ID, out srcTable, out srcColumns, out srcPKeys, out srcFKeys, out srcUKeys, out srcIndexes, out srcChecks, out srcTriggers);
                    foreach (FKInfo fk in ReferencingKeys(srcFKeys, rebuilt, true))
                        GetForeignKeyDDL(sb, srcTable, fk, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                }

            DBObjectInfo srcView = null, dstView = null;
            ViewInfo srcVinfo = null, dstVinfo = null;
            List<IndexInfo> viewSrcIndexes = null, viewDstIndexes = null;
            List<TriggerInfo> viewSrcTriggers = null, viewDstTriggers = null;

            // the views dropped before the tables were rebuilt are all made again
            if (rebuilt.Count > 0)
                foreach (DBSchemaDataSet.ViewsRow row in srcSchema.Views)
                {
                    srcSchema.AssignViewInfo(row.ID, out view, out viewInfo, out viewSrcIndexes, out viewSrcTriggers);
                    // Views are recreated from the src definitions with null index and trigger
                    // lists, in the src data set's row order.
                    sb.Append(GetViewDDL(view, viewInfo, null, null, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                }
            // The per-view diff runs only when nothing was rebuilt, because in that case every
            // view has already been dropped and written again above.
            for (int index = 0; rebuilt.Count == 0 && index < diff.ViewCount; index++)
            {
                diff.AssignViewsInfo(index, !firstToSecond, out srcView, out srcVinfo, out viewSrcIndexes, out viewSrcTriggers,
                                     out dstView, out dstVinfo, out viewDstIndexes, out viewDstTriggers);

                GetAlterViewScript(sb, srcView, srcVinfo, dstView, dstVinfo, false, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
                if (srcView != null)
                {
                    GetAlterViewConstraintsScript(sb, srcView, viewSrcIndexes, viewSrcTriggers, viewDstIndexes, viewDstTriggers, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
                }
            }

            DBObjectInfo srcEView = null, dstEView = null;
            List<ColumnInfo> srcEColumns = null, dstEColumns = null;
            ExtTableInfo srcEVinfo = null, dstEVinfo = null;

            // External tables, sequences, functions, aggregates, window functions and dictionaries
            // have no dependency handling; each pair goes straight to its generator, in that
            // order.
            for (int index = 0; index < diff.ExtTableCount; index++)
            {
                diff.AssignExternalTablesInfo(index, !firstToSecond, out srcEView, out srcEColumns, out srcEVinfo,
                                              out dstEView, out dstEColumns, out dstEVinfo);

                GetAlterExtTableScript(sb, srcEView, srcEColumns, srcEVinfo, dstEView, dstEColumns, dstEVinfo, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }

            SequenceInfo srcSeq = null, dstSeq = null;
            for (int index = 0; index < diff.SequenceCount; index++)
            {
                diff.AssignSequencesInfo(index, !firstToSecond, out srcSeq, out dstSeq);
                GetAlterSequenceScript(sb, srcSeq, dstSeq, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }

            UDFInfo srcFuncInfo = null, dstFuncInfo = null;
            for (int index = 0; index < diff.FunctionCount; index++)
            {
                diff.AssignFunctionsInfo(index, !firstToSecond, out srcFuncInfo, out dstFuncInfo);
                GetAlterFunctionScript(sb, srcFuncInfo, dstFuncInfo, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }

            AggregateInfo srcAggInfo = null, dstAggInfo = null;
            for (int index = 0; index < diff.AggregateCount; index++)
            {
                diff.AssignAggregatesInfo(index, !firstToSecond, out srcAggInfo, out dstAggInfo);
                GetAlterAggregateScript(sb, srcAggInfo, dstAggInfo, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }

            UDFInfo srcWndInfo = null, dstWndInfo = null;
            for (int index = 0; index < diff.WindowFunctionCount; index++)
            {
                diff.AssignWindowFunctionsInfo(index, !firstToSecond, out srcWndInfo, out dstWndInfo);
                GetAlterWindowFunctionScript(sb, srcWndInfo, dstWndInfo, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }

            DictionaryInfo srcDict = null, dstDict = null;
            for (int index = 0; index < diff.DictionaryCount; index++)
            {
                diff.AssignDictionariesInfo(index, !firstToSecond, out srcDict, out dstDict);
                GetAlterDictionariesScript(sb, srcDict, dstDict, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Case-insensitive on both parts: schema "Public" with name "Orders" matches "public" and
        /// "orders".
        /// </summary>
        static bool SameTable(DBObjectInfo table, string schema, string name)
        {
            return string.Compare(table.Schema, schema, true) == 0 && string.Compare(table.Name, name, true) == 0;
        }

        /// <summary>The foreign keys of the list that point (or, with referencing false, don't point) at one of the tables.</summary>
        static List<FKInfo> ReferencingKeys(List<FKInfo> keys, List<DBObjectInfo> tables, bool referencing)
        {
            // A null list yields a new empty list, so callers can enumerate it directly. Example:
            // keys to sales.orders and sales.customers, with sales.orders rebuilt: referencing
            // true keeps the first and false keeps the second.
            return keys == null ? new List<FKInfo>() : keys.FindAll(fk => tables.Exists(t => SameTable(t, fk.PkOwner, fk.PkTable)) == referencing);
        }

        protected void GetAlterViewConstraintsScript(StringBuilder sb, DBObjectInfo srcView,
                                                     List<IndexInfo> srcIndexes, List<TriggerInfo> srcTriggers,
                                                     List<IndexInfo> dstIndexes, List<TriggerInfo> dstTriggers,
                                                     bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }

        /// <summary>
        /// Works in a fixed order: primary key, then foreign keys, then unique keys, then indexes,
        /// checks and triggers. Within each kind, drops are written before creates, and objects are
        /// matched by name between src and dst. A null dst list makes every src item count as new.
        /// </summary>
        protected virtual void GetAlterTableConstraintsScript(StringBuilder sb, DBObjectInfo srcTable,
                                                              List<PKColumnInfo> srcPKeys, List<FKInfo> srcFKeys, List<UKColumnsInfo> srcUKeys,
                                                              List<IndexInfo> srcIndexes, List<TriggerInfo> srcTriggers,
                                                              List<CheckConstraintInfo> srcChecks,
                                                              List<PKColumnInfo> dstPKeys, List<FKInfo> dstFKeys, List<UKColumnsInfo> dstUKeys,
                                                              List<IndexInfo> dstIndexes, List<TriggerInfo> dstTriggers,
                                                              List<CheckConstraintInfo> dstChecks,
                                                              bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // primary keys
            if ((srcPKeys == null || srcPKeys.Count == 0) &&
                (dstPKeys != null && dstPKeys.Count > 0))
            {
                // The key exists only on the dst side and is dropped by the dst name. CASCADE lets
                // PostgreSQL also drop foreign keys that depend on it.
                sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1} CASCADE;", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), dstPKeys[0].PkName).AppendLine().AppendLine();
            }
            else if ((srcPKeys != null && srcPKeys.Count > 0) &&
                     (dstPKeys == null || dstPKeys.Count == 0))
            {
                // The key exists only on the src side, so it is added.
                GetPrimaryKeyDDL(sb, srcTable, srcPKeys, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                sb.AppendLine();
            }
            else if (SqlUtils.PKsDiffer(srcPKeys, dstPKeys))
            {
                // Reached when both lists are non-empty or both are empty; a changed key is
                // dropped by its dst name and then added in its src form.
                sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1} CASCADE;", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), dstPKeys[0].PkName).AppendLine();
                GetPrimaryKeyDDL(sb, srcTable, srcPKeys, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                sb.AppendLine();
            }

            // foreign keys
            int count = dstFKeys == null ? 0 : dstFKeys.Count;
            // Foreign keys whose names are missing from the src list are dropped first, so a new
            // key added below under a reused name does not collide with the old one.
            for (int index = 0; index < count; index++)
            {
                FKInfo dstFKey = dstFKeys[index];
                FKInfo srcFKey = srcFKeys != null ? LookupFKey(dstFKey.FkName, srcFKeys) : null;

                if (srcFKey == null)
                {
                    sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1} CASCADE;", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), dstFKey.FkName).AppendLine().AppendLine();
                }
            }

            count = srcFKeys == null ? 0 : srcFKeys.Count;
            for (int index = 0; index < count; index++)
            {
                FKInfo srcFKey = srcFKeys[index];
                FKInfo dstFKey = dstFKeys != null ? LookupFKey(srcFKey.FkName, dstFKeys) : null;

                // A src key with no dst key of the same name is created; a name match whose
                // definition differs is dropped and created again.
                if (dstFKey == null)
                {
                    GetForeignKeyDDL(sb, srcTable, srcFKey, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                }
                else if (SqlUtils.FKsDiffer(srcFKey, dstFKey))
                {
                    sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1} CASCADE;", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), dstFKey.FkName).AppendLine();
                    GetForeignKeyDDL(sb, srcTable, srcFKey, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                    sb.AppendLine();
                }
            }

            // unique keys
            count = dstUKeys == null ? 0 : dstUKeys.Count;
            for (int index = 0; index < count; index++)
            {
                UKColumnsInfo dstUKey = dstUKeys[index];
                UKColumnsInfo srcUKey = srcUKeys != null ? LookupUKey(dstUKey.Name, srcUKeys) : null;

                if (srcUKey == null)
                {
                    sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1} CASCADE;", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), dstUKey.Name).AppendLine().AppendLine();
                }
            }

            // Unique keys follow the same two steps as foreign keys: dst-only names are dropped,
            // then src-only names are created and changed ones replaced.
            count = srcUKeys == null ? 0 : srcUKeys.Count;
            for (int index = 0; index < count; index++)
            {
                UKColumnsInfo srcUKey = srcUKeys[index];
                UKColumnsInfo dstUKey = dstUKeys != null ? LookupUKey(srcUKey.Name, dstUKeys) : null;

                if (dstUKey == null)
                {
                    GetUniqueKeyDDL(sb, srcTable, srcUKey, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                }
                else if (SqlUtils.UKsDiffer(srcUKey, dstUKey))
                {
                    sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1} CASCADE;", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), dstUKey.Name).AppendLine();
                    GetUniqueKeyDDL(sb, srcTable, srcUKey, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                    sb.AppendLine();
                }
            }

            // indexes, checks and triggers are matched by name too; one whose DDL differs is dropped and made again
            AlterByName(sb, srcIndexes, dstIndexes, i => i.Name, i =>
            {
                // The DDL for both sides is rendered against srcTable, so only the index
                // definition can make the text differ, not a table rename. The drop is
                // schema-qualified because PostgreSQL names indexes within a schema, not within a
                // table.
                var ddl = new StringBuilder();
                GetIndexDDL(ddl, srcTable, i, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem, false);
                return ddl.ToString();
            }, i => string.Format("DROP INDEX {0};", SqlUtils.GetQualifiedName(srcTable.Schema, i.Name, false, isLowerCaseSystem, isCaseSensitiveSystem)));
            // Checks are dropped through their table, without CASCADE.
            AlterByName(sb, srcChecks, dstChecks, c => c.Name, c =>
            {
                var ddl = new StringBuilder();
                GetCheckConstraintDDL(ddl, srcTable, c, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                return ddl.ToString();
            }, c => string.Format("ALTER TABLE {0} DROP CONSTRAINT {1};", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), c.Name));
            // PostgreSQL trigger names are scoped to a table, so the drop needs the ON clause with
            // the table name.
            AlterByName(sb, srcTriggers, dstTriggers, t => t.Name, t =>
            {
                var ddl = new StringBuilder();
                GetTriggerDDL(ddl, srcTable, t, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem, false);
                return ddl.ToString();
            },
                t => string.Format("DROP TRIGGER {0} ON {1};", t.Name, srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem)));
        }

        /// <summary>
        /// Nulls become empty lists. First loop: each dst item with no same-named src item, or with
        /// different DDL text, is dropped. Second loop: each src item with no match, or with
        /// different DDL, is written. A changed item therefore appears once as a drop and later as
        /// a create. Example: ix_a on (a) in dst and ix_a on (a, b) in src gives DROP INDEX then
        /// the new CREATE.
        /// </summary>
        static void AlterByName<T>(StringBuilder sb, List<T> srcItems, List<T> dstItems, Func<T, string> name, Func<T, string> ddl, Func<T, string> drop) where T : class
        {
            srcItems = srcItems ?? new List<T>();
            dstItems = dstItems ?? new List<T>();
            foreach (T dst in dstItems)
            {
                // Names are compared with ==, which is ordinal and case-sensitive; when several
                // items share a name, Find returns the first.
                T src = srcItems.Find(i => name(i) == name(dst));
                if (src == null || ddl(src) != ddl(dst))
                    sb.AppendLine(drop(dst)).AppendLine();
            }
            foreach (T src in srcItems)
            {
                T dst = dstItems.Find(i => name(i) == name(src));
                if (dst == null || ddl(src) != ddl(dst))
                    sb.Append(ddl(src));
            }
        }

        /// <summary>
        /// Writes only when the database rows differ. Names are compared without regard to case, so
        /// dst "Sales" against src "sales" writes no rename.
        /// </summary>
        protected virtual void CreateAlterDBScript(DiffContainer diff, bool firstToSecond, StringBuilder sb, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (diff.DBsDiffer)
            {
                DBSchemaDataSet.DatabasesRow srcRow = null, dstRow = null;
                diff.GetDBs(!firstToSecond, out srcRow, out dstRow);

                if (String.Compare(srcRow.Name, dstRow.Name, true) != 0)
                {
                    // The rename is run against the dst name. The owner statement that follows
                    // uses the new name when a rename has been emitted.
                    sb.AppendFormat("ALTER DATABASE {0} RENAME TO {1};", dstRow.Name, srcRow.Name).AppendLine().AppendLine();
                }
                if (String.Compare(srcRow.Owner, dstRow.Owner, true) != 0)
                {
                    // Example: dst sales owned by a, src sales2 owned by b gives RENAME sales TO
                    // sales2, then OWNER of sales2 set to b.
                    sb.AppendFormat("ALTER DATABASE {0} OWNER TO {1};", String.Compare(srcRow.Name, dstRow.Name, true) != 0 ? srcRow.Name : dstRow.Name, srcRow.Owner).AppendLine().AppendLine();
                }
            }
        }

        public virtual void ExecuteImmediate(Form parent, ExecImmediatelyPromptDelegate onPrompt, BaseDataProvider provider,
                                             string definition, string commentSQL, bool warnLongSQL, Exception cancelError, ref bool useSSH)
        {
            // The comment statement runs second so the object it describes already exists; if the
            // definition throws, the exception propagates and the comment never runs.
            provider.ExecuteNonQuery(definition, CommandType.Text);
            if (!string.IsNullOrEmpty(commentSQL))
            {
                provider.ExecuteNonQuery(commentSQL, CommandType.Text);
            }
        }

        public virtual bool IsWarning(Exception e)
        {
            // PostgreSQL notices arrive as exceptions whose message starts with "NOTICE:"; the
            // match ignores case, so "notice: ..." counts too, and a null exception is never a
            // warning.
            return (e != null && e.Message.ToUpper().StartsWith("NOTICE:"));
        }

        public virtual string GetTopNSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, string columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool distinct)
        {
            // Placeholders: {0} qualified name, {1} row limit, {2} column list or "*" when columns
            // is null or empty, {3} optional DISTINCT. Example: top 10, no columns, distinct true
            // gives "SELECT DISTINCT * FROM <name> LIMIT 10;".
            return string.Format("SELECT {3}{2} FROM {0} LIMIT {1};", SqlUtils.GetDBAndEntityName(db, owner, name, true, useQuotes, isLowerCaseServer, isCaseSensitiveServer),
                                                               top,
                                                               string.IsNullOrEmpty(columns) ? "*" : columns,
                                                               distinct ? "DISTINCT " : string.Empty);
        }

        public virtual string GetColumnsRowCountSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, List<string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            string columnsString = string.Join(", ", columns.ToArray());
            // Counts each distinct combination of the given columns, most frequent first. Example:
            // columns a and b with top 5 gives "SELECT a, b, COUNT(1) ... GROUP BY a, b ORDER BY
            // COUNT(1) DESC LIMIT 5;".
            return string.Format("SELECT {2}, COUNT(1) \r\n  FROM {0}\r\n GROUP BY {2}\r\n ORDER BY COUNT(1) DESC\r\n LIMIT {1};", SqlUtils.GetDBAndEntityName(db, owner, name, true, useQuotes, isLowerCaseServer, isCaseSensitiveServer),
                                                               top, columnsString);
        }

        public virtual string GetTopNDublicatesSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, Dictionary<long, string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool showWholeRecords)
        {
            return string.Empty;
        }

        public virtual string GetAutoincrementSpecification(ColumnInfo column)
        {
            return string.Empty;
        }

        public virtual Dictionary<string, decimal> GetTablesRowCount()
        {
            Dictionary<string, decimal> res = new Dictionary<string, decimal>();
            // relkind 'r' keeps ordinary tables only, and reltuples is the planner's stored
            // estimate, not an exact count.
            string sqlTables = @"
select s.nspname as TableSchema,
       c.relname as TableName,
       c.reltuples::bigint as EstRowCount
  from pg_catalog.pg_class c
  join pg_catalog.pg_namespace s on s.oid = c.relnamespace
 where c.relkind = 'r'";

            using (IDataReader reader = DataProvider.ExecuteReader(sqlTables, CommandType.Text))
            {
                while (reader.Read())
                {
                    string schema = DatabaseUtils.GetString(reader, 0, string.Empty);
                    string name = DatabaseUtils.GetString(reader, 1, string.Empty);
                    long count = DatabaseUtils.GetLong(reader, 2, -1);

                    // Keys use the same qualified-name form as the rest of the helper, built with
                    // this class's case settings; a repeated key overwrites the earlier value
                    // through the indexer instead of throwing.
                    string qualifiedName = SqlUtils.GetQualifiedName(schema, name, true, IsLowerCaseServer(), IsCaseSensitiveServer());
                    res[qualifiedName] = count;
                }
            }
            return res;
        }

        public virtual List<DataTypeInfo> GetDataTypes()
        {
            List<DataTypeInfo> res = new List<DataTypeInfo>();
            // The typrelid filter leaves out the row types PostgreSQL creates for tables and other
            // relations, keeping standalone types.
            string sqlTypes = @"
select t.oid,                  -- 0
       n.nspname,              -- 1
       u.rolname,              -- 2
       t.typname,              -- 3
       t.typlen::int as type_len, -- 4
       t.typtype, -- 5 b for a base type, c for a composite type, d for a domain, or p for a pseudo-type.
       t.typelem as array_element_type, -- 6
       t.typnotnull, -- 7
       t.typbasetype, -- 8
       format_type(t.oid, NULL::integer) -- 9
  from pg_catalog.pg_type t
  join pg_catalog.pg_namespace n on n.oid = t.typnamespace
  join pg_catalog.pg_roles u on u.oid = t.typowner
 where coalesce(t.typrelid, 0) = 0
 order by t.typname";

            using (IDataReader reader = DataProvider.ExecuteReader(sqlTypes, CommandType.Text, null))
            {
                while (reader.Read())
                {
                    long oid = DatabaseUtils.GetLong(reader, 0, -1);
                    string nmspace = DatabaseUtils.GetString(reader, 1, string.Empty);
                    string owner = DatabaseUtils.GetString(reader, 2, string.Empty);
                    string name = DatabaseUtils.GetString(reader, 3, string.Empty);
                    int length = DatabaseUtils.GetInt(reader, 4, -1);
                    string type = DatabaseUtils.GetString(reader, 5, string.Empty);
                    long array_element_type = DatabaseUtils.GetLong(reader, 6, 0);
                    bool notnull = DatabaseUtils.GetBool(reader, 7, false);
                    long base_type = DatabaseUtils.GetLong(reader, 8, 0);
                    string format_type = DatabaseUtils.GetString(reader, 9, name);

                    // In pg_type, typlen -1 marks a variable-length type and -2 a null-terminated
                    // one; any positive value is a fixed size in bytes.
                    DataTypeInfo di = new DataTypeInfo(oid, owner, nmspace, name);
                    di.TypeLength = length;
                    di.HasLength = length == -1;
                    di.IsNullTerminated = length == -2;
                    // typtype is one letter; the four flags are exclusive, and any other letter
                    // leaves all of them false.
                    di.IsBaseType = type == "b";
                    di.IsCompositeType = type == "c";
                    di.IsDomain = type == "d";
                    di.IsPseudoType = type == "p";
                    di.IsArray = (array_element_type != 0);
                    di.IsNotNull = notnull;
                    di.FormattedName = format_type;

                    // Base and element types are first stored as placeholders holding only the
                    // oid, because the referenced type may not have been read yet.
                    if (base_type != 0)
                    {
                        di.BaseType = new DataTypeInfo(base_type, string.Empty, string.Empty, string.Empty);
                    }
                    if (di.IsArray)
                    {
                        di.ArrayElementType = new DataTypeInfo(array_element_type, string.Empty, string.Empty, string.Empty);
                    }
                    res.Add(di);
                }
                // Second pass: each placeholder is replaced by the full entry with the same ID.
                // When the referenced oid is not among the loaded types, FirstOrDefault yields
                // null and the link is cleared.
                foreach (var type in res)
                {
                    if (type.BaseType != null) type.BaseType = res.FirstOrDefault(t => t.ID == type.BaseType.ID);
                    if (type.ArrayElementType != null) type.ArrayElementType = res.FirstOrDefault(t => t.ID == type.ArrayElementType.ID);
                }
            }
            return res;
        }

        /// <summary>
        /// Used as the case settings for the keys built in GetTablesRowCount.
        /// </summary>
        public virtual bool IsLowerCaseServer()
        {
            return true;
        }

        public virtual bool IsCaseSensitiveServer()
        {
            return true;
        }

        public virtual ServerFeatures GetDBSystemObjectTypes(string dbName)
        {
            ServerFeatures res = (ServerFeatures)1649267441664L;

            bool isSystemDB = DatabaseUtils.IsSystemDB(dbName, this);

            return res;
        }

        public virtual Form CreateTableSizesForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB)
        {
            return null;
        }

        public virtual Form CreateTableStorageForm(string connectionString, long tableID, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB)
        {
            return null;
        }

        public virtual Form GetShowDiskUsageForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            return null;
        }

        public virtual Form GetServerExplorer(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            return null;
        }

        public virtual Form GetDataImportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns)
        {
            return null;
        }

        public virtual Form GetDataExportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns)
        {
            return null;
        }

        public virtual Form CreateQueryHistoryForm(string connectionString, bool showAll)
        {
            return null;
        }

        public virtual Form CreateGroomingForm(string connectionString, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            return null;
        }

        public virtual string GetGroomingStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            return string.Empty;
        }

        public virtual string GetAnalyzeStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            // Uses FormatName with a true first argument and a false second one, and ends the
            // statement with a CRLF so several statements can be joined into one script.
            return string.Format("ANALYZE {0};\r\n", table.FormatName(true, false, isLowerCaseServer, isCaseSensitiveServer));
        }

        public virtual Form GetSPPropertiesForm(DataSet ds, DataRow definitionRow, bool isNew)
        {
            return null;
        }

        public virtual Form GetExplainQueryForm(string connectionString, string sql)
        {
            return null;
        }
        #endregion
    }
}
