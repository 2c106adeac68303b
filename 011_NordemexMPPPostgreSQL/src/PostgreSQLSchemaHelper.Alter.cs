/*
 * Builds PostgreSQL scripts that turn a target object (dst) into its source definition (src) for
 * tables, views, external tables, sequences, dictionaries, functions, aggregates and window
 * functions. Output goes to the caller's StringBuilder, and nothing is returned. Most public
 * methods follow one pattern: a null source drops the target, a null target creates the source,
 * and when both exist the target is altered in place or dropped and recreated. Tables that share
 * columns are rebuilt through a temporary copy so their rows survive. The in-place helpers depend
 * on the order of their statements, because later ones name the object by its post-change schema.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.PostgreSQL
{
	public partial class PostgreSQLSchemaHelper : ISchemaHelper, IDisposable
    {
        #region ISchemaHelper Members

        /// <summary>
        /// Picks one of four strategies for a table: drop only, create only, in-place alter, or
        /// rebuild. A rebuild either drops and recreates the table (losing its rows) or copies the
        /// shared columns through a temporary table. Each strategy appends its statements to sb and
        /// returns. Only the copy path keeps the existing data.
        /// </summary>
        public virtual void GetAlterTableScript(
            StringBuilder sb,
            DBObjectInfo srcTable, List<ColumnInfo> srcColumns,
            DBObjectInfo dstTable, List<ColumnInfo> dstColumns,
            bool showSchema, bool useQuotedIdentifiers, bool ignoreData,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            // With no source the table is gone from the desired schema, so dstTable must be
            // non-null here. Only a DROP is emitted.
            if (srcTable == null)
            {
                sb.AppendFormat("DROP TABLE {0};", dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();

                return;
            }

            // A missing target means the table is new. Its full DDL is appended with no foreign
            // key, index or constraint arguments, which are all passed as null.
            if (dstTable == null)
            {
                sb.Append(GetTableDDL(
                    srcTable, srcColumns, 
                    null, null,
                    null, null,
                    null, null,
                    showSchema, useQuotedIdentifiers, true, 
                    isLowerCaseSystem, isCaseSensitiveSystem
                    ));

                return;
            }

            // When the four-argument check allows it, the target is altered with individual
            // statements and no data movement. This check is a different overload from the
            // six-argument one declared below.
            if (CanBeAlteredInPlace(srcTable, srcColumns, dstTable, dstColumns))
            {
                GetAlterTableInPlaceScript(sb, srcTable, srcColumns, dstTable, dstColumns, isLowerCaseSystem, isCaseSensitiveSystem);

                return;
            }

            // Maps shared columns between the two definitions. The keys are used as column names
            // in the rebuilt table and the values as the columns read from the live table. A null
            // or empty map means there is nothing to copy.
            Dictionary<string, string> intersectingColumns = GetIntersectingColumns(dstColumns, srcColumns, null, isLowerCaseSystem, isCaseSensitiveSystem);

            string createScript;
            // When nothing can be copied, or the caller asked to ignore data, the cheaper
            // drop-and-create path is taken. Any rows in the target are lost.
            if (((intersectingColumns == null) || (intersectingColumns.Count == 0)) || ignoreData)
            {
                sb.AppendFormat("DROP TABLE {0};", dstTable.FormatName(showSchema, false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();

                createScript = GetTableDDL(
                    srcTable, srcColumns,
                    null, null,
                    null, null,
                    null, null,
                    showSchema, useQuotedIdentifiers, true,
                    isLowerCaseSystem, isCaseSensitiveSystem);

                sb.Append(createScript).AppendLine();
            }
            else
            {
                // Each name is the source name plus a fresh GUID with its hyphens stripped, so 32
                // hex digits. For example "orders" becomes "orders_" followed by 32 hex
                // characters. Two separate GUIDs keep the new and old temporary names distinct
                // from each other and from existing tables.
                string newName = srcTable.Name + "_" + Guid.NewGuid().ToString().Replace("-", string.Empty);
                string oldName = srcTable.Name + "_" + Guid.NewGuid().ToString().Replace("-", string.Empty);
                // Both temporary descriptors keep the source owner and schema, so the rebuilt
                // table and the moved-aside table stay in the same schema as the original. Their
                // id is 0 and their description is empty.
                DBObjectInfo tmpTable = new DBObjectInfo(0, srcTable.Owner, srcTable.Schema, newName, string.Empty);
                DBObjectInfo tmpOldTable = new DBObjectInfo(0, srcTable.Owner, srcTable.Schema, oldName, string.Empty);

                // The new structure is created first under the temporary name. This lets the
                // existing table stay in place, holding its data, until the copy below has run.
                createScript = GetTableDDL(
                    tmpTable, srcColumns,
                    null, null,
                    null, null,
                    null, null,
                    showSchema, useQuotedIdentifiers, false,
                    isLowerCaseSystem, isCaseSensitiveSystem);

                sb.Append(createScript).AppendLine();

                // Copies the shared columns in one INSERT ... SELECT. The column lists come from
                // the keys and values of the same dictionary, so the Nth inserted column always
                // pairs with the Nth selected column.
                sb.AppendFormat("INSERT INTO {0} (", tmpTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                var srcColNames = new List<string>(intersectingColumns.Keys);
                var dstColNames = new List<string>(intersectingColumns.Values);
                SqlUtils.JoinColumnsForSQL(sb, srcColNames.ToArray(), true, isLowerCaseSystem, isCaseSensitiveSystem);
                // The SELECT reads from the table currently under the source's qualified name,
                // which is still the old table at this point in the script.
                sb.Append(")\r\nSELECT ");
                SqlUtils.JoinColumnsForSQL(sb, dstColNames.ToArray(), false, isLowerCaseSystem, isCaseSensitiveSystem);
                sb.AppendLine().AppendFormat("  FROM {0};", srcTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();

                // The swap happens only after the copy succeeds. The current table is first moved
                // aside under the old temporary name, which frees its name for the rebuilt table
                // in the next statement. RENAME TO takes the new name without a schema.
                sb.AppendFormat("ALTER TABLE {0} RENAME TO {1};", srcTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), tmpOldTable.FormatName(false, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
                // After the first rename frees the name, the rebuilt table takes the source's bare
                // name. It stays in its schema because RENAME TO never moves a table.
                sb.AppendFormat("ALTER TABLE {0} RENAME TO {1};", tmpTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), srcTable.FormatName(false, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
                // The moved-aside table now holds only the old rows, which were already copied. It
                // is dropped last so that a failure earlier in the script leaves it in place.
                sb.AppendFormat("DROP TABLE {0};", tmpOldTable.FormatName(showSchema, false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
                // ANALYZE refreshes PostgreSQL's planner statistics for the table under its final
                // name after the bulk insert.
                sb.AppendFormat("ANALYZE {0};", srcTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
            }
        }

        /// <summary>
        /// Views are never altered in place. When both exist, the target view is dropped and the
        /// source definition is recreated. A null source emits only the DROP, and a null target
        /// emits only the CREATE.
        /// </summary>
        public virtual void GetAlterViewScript(
            StringBuilder sb,
            DBObjectInfo srcView, ViewInfo srcDefinition,
            DBObjectInfo dstView, ViewInfo dstDefinition,
            bool isMaterialized, 
            bool showSchema, bool useQuotedIdentifiers,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            if (srcView == null)
            {
                sb.AppendFormat("DROP VIEW {0};", dstView.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();

                return;
            }

            if (dstView == null)
            {
                sb.Append(GetViewDDL(srcView, srcDefinition, null, null, 
                    showSchema, useQuotedIdentifiers, true,
                    isLowerCaseSystem, isCaseSensitiveSystem));

                return;
            }

            // The DROP must come before the CREATE because both statements use the same view name
            // whenever the names match.
            sb.AppendFormat("DROP VIEW {0};", dstView.FormatName(showSchema, false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();

            string createScript = string.Empty;

            createScript = GetViewDDL(srcView, srcDefinition, null, null, 
                showSchema, useQuotedIdentifiers, true,
                isLowerCaseSystem, isCaseSensitiveSystem);
            sb.Append(createScript).AppendLine();
        }

		/// <summary>
		/// Always returns false, so GetAlterExtTableScript always takes its drop-and-recreate path
		/// and never reaches GetAlterExtTableInPlaceScript.
		/// </summary>
		protected bool CanBeAlteredInPlace(
            DBObjectInfo srcTable, List<ColumnInfo> srcColumns, ExtTableInfo srcInfo,
            DBObjectInfo dstTable, List<ColumnInfo> dstColumns, ExtTableInfo dstInfo
            )
        {
            return false;
        }

        /// <summary>
        /// Emits owner, schema and name changes for an external table as separate ALTER TABLE
        /// statements, in that order. Each comparison ignores case, so a difference only in letter
        /// case emits nothing. Owner and schema changes are taken from the source.
        /// </summary>
        protected void GetAlterExtTableInPlaceScript(
            StringBuilder sb,
            DBObjectInfo srcTable, List<ColumnInfo> srcColumns, ExtTableInfo srcInfo,
            DBObjectInfo dstTable, List<ColumnInfo> dstColumns, ExtTableInfo dstInfo,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            if (string.Compare(srcTable.Owner, dstTable.Owner, true) != 0)
            {
                sb.AppendFormat(
                    "ALTER TABLE {0} OWNER TO {1};",
                    dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem),
                    SqlUtils.GetQuotedIdentifier(srcTable.Owner, false, isLowerCaseSystem, isCaseSensitiveSystem)
                    ).AppendLine().AppendLine();
            }

            if (string.Compare(srcTable.Schema, dstTable.Schema, true) != 0)
            {
                // alter table set schema

                sb.AppendFormat(
                    "ALTER TABLE {0} SET SCHEMA {1};",
                    dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem),
                    SqlUtils.GetQuotedIdentifier(srcTable.Schema, false, isLowerCaseSystem, isCaseSensitiveSystem)
                    ).AppendLine().AppendLine();

                // The descriptor is updated so the later RENAME statement names the table by its
                // new schema. Without this it would refer to the old schema, where the table no
                // longer exists. This changes the caller's dstTable object.
                dstTable.Schema = srcTable.Schema;
            }

            if (string.Compare(srcTable.Name, dstTable.Name, true) != 0)
            {
                // alter table rename

                sb.AppendFormat(
                    "ALTER TABLE {0} RENAME TO {1};",
                    dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem),
                    SqlUtils.GetQuotedIdentifier(srcTable.Name, false, isLowerCaseSystem, isCaseSensitiveSystem)
                    ).AppendLine().AppendLine();
            }
        }

        /// <summary>
        /// Follows the same drop, create, alter-or-rebuild sequence as tables, but without any data
        /// copy. Because the six-argument in-place check returns false, an existing target is
        /// always dropped and recreated from srcInfo and srcColumns.
        /// </summary>
        public virtual void GetAlterExtTableScript(
            StringBuilder sb,
            DBObjectInfo srcTable, List<ColumnInfo> srcColumns, ExtTableInfo srcInfo,
            DBObjectInfo dstTable, List<ColumnInfo> dstColumns, ExtTableInfo dstInfo,
            bool showSchema, bool useQuotedIdentifiers,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            if (srcTable == null)
            {
                sb.AppendFormat("DROP TABLE {0};", dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();

                return;
            }

            if (dstTable == null)
            {
                sb.Append(GetExtTableDDL(srcTable, srcInfo, srcColumns, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));

                return;
            }

            if (CanBeAlteredInPlace(srcTable, srcColumns, srcInfo, dstTable, dstColumns, dstInfo))
            {
                GetAlterExtTableInPlaceScript(sb, srcTable, srcColumns, srcInfo, dstTable, dstColumns, dstInfo, isLowerCaseSystem, isCaseSensitiveSystem);

                return;
            }

            // The target is dropped under its own name, and the source DDL below is built with
            // quoting enabled.
            sb.AppendFormat("DROP TABLE {0};", dstTable.FormatName(showSchema, false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();

            string createScript = string.Empty;

            createScript = GetExtTableDDL(srcTable, srcInfo, srcColumns, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
            sb.Append(createScript).AppendLine();
        }

        /// <summary>
        /// Compares each sequence property and emits one ALTER or COMMENT statement per difference,
        /// so identical sequences produce no output. After the first statement, every statement
        /// names the sequence by the source's qualified name. Any changed value is always taken
        /// from the source.
        /// </summary>
        protected void GetAlterSequenceInPlaceScript(
            StringBuilder sb,
            SequenceInfo srcSequence, SequenceInfo dstSequence,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            // The schema comparison ignores case, like the table helpers, so a change only in
            // letter case is not moved.
            if (string.Compare(srcSequence.Schema, dstSequence.Schema, true) != 0)
            {
                sb.AppendFormat(
                    "ALTER SEQUENCE {0} SET SCHEMA {1};",
                    dstSequence.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem),
                    SqlUtils.GetQuotedIdentifier(srcSequence.Schema, false, isLowerCaseSystem, isCaseSensitiveSystem)
                    ).AppendLine().AppendLine();
            }

            // The statements below name the sequence in the source schema, which it has after
            // any SET SCHEMA above.
            if (srcSequence.IncrementBy != dstSequence.IncrementBy)
            {
                sb.AppendFormat("ALTER SEQUENCE {0} INCREMENT BY {1};",
                    srcSequence.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem),
                    srcSequence.IncrementBy
                    ).AppendLine().AppendLine();
            }

            if (srcSequence.Cycle != dstSequence.Cycle)
            {
                // With Cycle true the statement reads "CYCLE;", and with Cycle false it reads "NO
                // CYCLE;".
                sb.AppendFormat("ALTER SEQUENCE {0} {1}CYCLE;",
                    srcSequence.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem),
                    srcSequence.Cycle ? string.Empty : "NO "
                    ).AppendLine().AppendLine();
            }

            // When the source maximum equals the largest value its data type allows, NO MAXVALUE
            // is emitted instead of the number. For example, a bigint sequence at the type maximum
            // gets "NO MAXVALUE", while one with a maximum of 1000 gets "MAXVALUE 1000".
            long dataTypeMax;
            if (srcSequence.MaxValue != dstSequence.MaxValue)
            {
                // The data type maximum is looked up only when the maximums differ, so an
                // unchanged MaxValue needs no type lookup.
                dataTypeMax = DataTypesHelper.GetMaxValueForDataType(srcSequence.DataTypeName);
                sb.AppendFormat("ALTER SEQUENCE {0} {1}MAXVALUE {2};",
                    srcSequence.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem),
                    dataTypeMax != srcSequence.MaxValue ? string.Empty : "NO ",
                    dataTypeMax == srcSequence.MaxValue ? string.Empty : srcSequence.MaxValue.ToString()
                    ).AppendLine().AppendLine();
            }

            // A source minimum of exactly 1 is emitted as NO MINVALUE. Any other value is emitted
            // as MINVALUE followed by the number.
            if (srcSequence.MinValue != dstSequence.MinValue)
            {
                // For a source minimum of 1 the output is "NO MINVALUE ;". For 5 it is "MINVALUE
                // 5;".
                sb.AppendFormat("ALTER SEQUENCE {0} {1}MINVALUE {2};",
                    srcSequence.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem),
                    srcSequence.MinValue != 1 ? string.Empty : "NO ",
                    srcSequence.MinValue == 1 ? string.Empty : srcSequence.MinValue.ToString()
                    ).AppendLine().AppendLine();
            }

            if (srcSequence.CacheCount != dstSequence.CacheCount)
            {
                sb.AppendFormat("ALTER SEQUENCE {0} CACHE {1};",
                    srcSequence.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem),
                    srcSequence.CacheCount
                    ).AppendLine().AppendLine();
            }

            // Nulls are turned into empty strings so that a missing owner on one side and an empty
            // one on the other compare as equal. Length checks below also need non-null values.
            string srcSchema = srcSequence.DependsOnSchema == null ? string.Empty : srcSequence.DependsOnSchema;
            string dstSchema = dstSequence.DependsOnSchema == null ? string.Empty : dstSequence.DependsOnSchema;
            string srcTable = srcSequence.DependsOnTable == null ? string.Empty : srcSequence.DependsOnTable;
            string dstTable = dstSequence.DependsOnTable == null ? string.Empty : dstSequence.DependsOnTable;
            string srcColumn = srcSequence.DependsOnColumn == null ? string.Empty : srcSequence.DependsOnColumn;
            string dstColumn = dstSequence.DependsOnColumn == null ? string.Empty : dstSequence.DependsOnColumn;

            // These comparisons are case-sensitive, unlike the schema check above, so an owning
            // column renamed only in letter case still emits OWNED BY.
            if ((string.Compare(srcSchema, dstSchema, false) != 0) ||
                (string.Compare(srcTable, dstTable, false) != 0) ||
                (string.Compare(srcColumn, dstColumn, false) != 0)
                )
            {
                // An empty source table gives "OWNED BY NONE", which detaches the sequence.
                // Otherwise the owner is the quoted schema-qualified table followed by a dot and
                // the quoted column.
                sb.AppendFormat("ALTER SEQUENCE {0} OWNED BY {1};",
                        srcSequence.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem),
                        srcTable.Length == 0 ? "NONE" : SqlUtils.GetQualifiedName(srcSchema, srcTable, true, isLowerCaseSystem, isCaseSensitiveSystem) + "." + SqlUtils.GetQuotedIdentifier(srcColumn, true, isLowerCaseSystem, isCaseSensitiveSystem)
                        ).AppendLine().AppendLine();
            }

            // Null and empty descriptions compare as different here, so a null source against an
            // empty target still emits "IS NULL".
            if (string.Compare(srcSequence.Description, dstSequence.Description, false) != 0)
            {
                sb.AppendFormat("COMMENT ON SEQUENCE {0} IS ",
                    srcSequence.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem)
                    );

                // A null or empty description clears the comment with NULL. Any other text is
                // written in single quotes, with embedded quotes doubled by SqlUtils.
                if (string.IsNullOrEmpty(srcSequence.Description))
                {
                    sb.Append("NULL");
                }
                else
                {
                    sb.AppendFormat("'{0}'",
                        SqlUtils.DoubleStringQuotes(srcSequence.Description)
                        );
                }

                sb.Append(";").AppendLine().AppendLine();
            }
        }

        /// <summary>
        /// A null source drops the target sequence and a null target creates the source sequence.
        /// When both exist, only the differing properties are altered and no DROP is ever emitted,
        /// so the sequence's current value is not reset.
        /// </summary>
        public virtual void GetAlterSequenceScript(
            StringBuilder sb,
            SequenceInfo srcSequence, SequenceInfo dstSequence,
            bool showSchema, bool useQuotedIdentifiers,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            if (srcSequence == null)
            {
                sb.AppendFormat("DROP SEQUENCE {0};", dstSequence.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();

                return;
            }

            if (dstSequence == null)
            {
                sb.Append(GetSequenceDDL(srcSequence, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));

                return;
            }

            GetAlterSequenceInPlaceScript(sb, srcSequence, dstSequence, isLowerCaseSystem, isCaseSensitiveSystem);
        }

        public virtual void GetAlterSynonymScript(
            StringBuilder sb,
            SynonymInfo srcSynonym, SynonymInfo dstSynonym,
            bool showSchema, bool useQuotedIdentifiers,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
        }


        public virtual void GetAlterSPScript(
            StringBuilder sb,
            ProcedureInfo srcProcedure, ProcedureInfo dstProcedure, 
            bool showSchema, bool useQuotedIdentifiers,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
        }

        /// <summary>
        /// Always emits a TRUNCATE first, then reloads the dictionary content from the source when
        /// one is given. A null source therefore leaves the target table empty rather than dropped.
        /// </summary>
        public virtual void GetAlterDictionariesScript(
            StringBuilder sb,
            DictionaryInfo srcDictionary, DictionaryInfo dstDictionary,
            bool showSchema, bool useQuotedIdentifiers,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            string objName = string.Empty;

            // The target's name is preferred, because the truncate acts on the existing table. The
            // source name is used only when there is no target.
            if (dstDictionary != null)
            {
                objName = dstDictionary.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            else if (srcDictionary != null)
            {
                objName = srcDictionary.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem);
            }

            sb.AppendFormat("TRUNCATE TABLE {0};", objName).AppendLine().AppendLine();

            if (srcDictionary != null)
            {
                string createScript = string.Empty;

                createScript = GetDictionaryScript(srcDictionary, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
                sb.Append(createScript).AppendLine();
            }
        }

        /// <summary>
        /// Functions are replaced by dropping the target and creating the source. The drop text
        /// from GetDropUDFDDL is passed as the format string, and a null target produces only the
        /// CREATE.
        /// </summary>
        public virtual void GetAlterFunctionScript(
            StringBuilder sb,
            UDFInfo srcInfo, UDFInfo dstInfo,
            bool showSchema, bool useQuotedIdentifiers,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            if (srcInfo == null)
            {
                sb.AppendFormat(
                    GetDropUDFDDL(dstInfo, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)
                    ).AppendLine().AppendLine();

                return;
            }

            if (dstInfo == null)
            {
                sb.Append(GetUDFDDL(srcInfo, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));

                return;
            }

            // The drop comes first because the recreated function may have the same name and
            // argument list as the one being removed.
            sb.AppendFormat(
                GetDropUDFDDL(dstInfo, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)
                ).AppendLine();

            string createScript = string.Empty;

            createScript = GetUDFDDL(srcInfo, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
            sb.Append(createScript).AppendLine();
        }

        /// <summary>
        /// Aggregates follow the same drop-then-create replacement as functions, using the
        /// aggregate-specific DDL builders. A null source emits only the drop, and a null target
        /// emits only the create.
        /// </summary>
        public virtual void GetAlterAggregateScript(
            StringBuilder sb,
            AggregateInfo srcInfo, AggregateInfo dstInfo,
            bool showSchema, bool useQuotedIdentifiers,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (srcInfo == null)
            {
                sb.AppendFormat(
                    GetDropUDADDL(dstInfo, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)
                    ).AppendLine().AppendLine();

                return;
            }

            if (dstInfo == null)
            {
                sb.Append(GetUDADDL(srcInfo, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));

                return;
            }

            sb.AppendFormat(
                    GetDropUDADDL(dstInfo, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)
                    ).AppendLine();

            string createScript = string.Empty;

            createScript = GetUDADDL(srcInfo, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
            sb.Append(createScript).AppendLine();
        }

        /// <summary>
        /// Window functions follow the same replacement pattern, with their own drop and create
        /// builders. An existing target is always dropped before the source definition is appended.
        /// </summary>
        public virtual void GetAlterWindowFunctionScript(
            StringBuilder sb,
            UDFInfo srcInfo, UDFInfo dstInfo,
            bool showSchema, bool useQuotedIdentifiers,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (srcInfo == null)
            {
                sb.AppendFormat(
                    GetDropWindowFunctionDDL(dstInfo, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)
                    ).AppendLine().AppendLine();

                return;
            }

            if (dstInfo == null)
            {
                sb.Append(GetWindowFunctionDDL(srcInfo, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));

                return;
            }

            sb.AppendFormat(
                GetDropWindowFunctionDDL(dstInfo, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)
                ).AppendLine();

            string createScript = string.Empty;

            createScript = GetWindowFunctionDDL(srcInfo, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
            sb.Append(createScript).AppendLine();
        }

        public virtual void GetAlterScalarFunctionScript(
            StringBuilder sb,
            ProcedureInfo srcInfo, ProcedureInfo dstInfo,
            bool showSchema, bool useQuotedIdentifiers,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
        }

        public virtual void GetAlterTableFunctionScript(
            StringBuilder sb,
            ProcedureInfo srcInfo, ProcedureInfo dstInfo, 
            bool showSchema, bool useQuotedIdentifiers,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
        }

        #endregion
    }
}
