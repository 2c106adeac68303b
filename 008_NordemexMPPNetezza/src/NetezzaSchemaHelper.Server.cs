/*
 * Generates schema-difference scripts, runs DDL text on a Netezza server, and reads server
 * metadata such as row counts, zone-map selectivity, data types, sessions and query plans.
 * CreateAlterScript walks a DiffContainer one object kind at a time and appends each part's script
 * to a single StringBuilder. ExecuteImmediate decides how object text is run: through an auxiliary
 * NZPLSQL procedure that CreateExecuteImmediateSP may create, directly through the provider, or
 * over SSH when the text is too long. GetZoneMaps opens its own provider and uses uniquely named
 * temp tables, which it drops when done. The other members issue single catalog queries against
 * the instance's DataProvider, which Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Netezza
{
    public partial class NetezzaSchemaHelper : ISchemaHelper, IDisposable
    {
        #region AlterTable
        /// <summary>
        /// diffContainer must be a DiffContainer. Each Assign* call gets !firstToSecond, which
        /// picks which side of each pair becomes src and which becomes dst. Scripts are appended in
        /// a fixed order: the database-level script, then table column changes, then table
        /// constraints, views, materialized views, external tables, sequences, procedures, synonyms
        /// and dictionaries. The result is the whole concatenated text.
        /// </summary>
        public virtual string CreateAlterScript(object diffContainer, bool firstToSecond, bool showSchema,  bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder result = new StringBuilder();
            DiffContainer diffItem = diffContainer as DiffContainer;

            // The database-level changes go first, so everything after them is written against the
            // altered database.
            this.CreateAlterDBScript(diffItem, firstToSecond, result, isLowerCaseSystem,  isCaseSensitiveSystem);
            DBObjectInfo srcTable = null;
            List<ColumnInfo> srcColumns = null;
            List<PKColumnInfo> srcPKeys = null;
            List<FKInfo> srcFKeys = null;
            List<UKColumnsInfo> srcUKeys = null;
            List<IndexInfo> srcIndexes = null;
            List<CheckConstraintInfo> srcChecks = null;
            List<TriggerInfo> srcTriggers = null;

            DBObjectInfo dstTable = null;
            List<ColumnInfo> dstColumns = null;
            List<PKColumnInfo> dstPKeys = null;
            List<FKInfo> dstFKeys = null;
            List<UKColumnsInfo> dstUKeys = null;
            List<IndexInfo> dstIndexes = null;
            List<CheckConstraintInfo> dstChecks = null;
            List<TriggerInfo> dstTriggers = null;
            // The first pass writes only the column-level changes for every table.
            for (int i = 0; i < diffItem.TableCount; i++)
            {
                diffItem.AssignTablesInfo(i, !firstToSecond, out srcTable, out srcColumns, out srcPKeys, out srcFKeys, out srcUKeys, out srcIndexes, out srcChecks, out srcTriggers, out dstTable, out dstColumns, out dstPKeys,
                    out dstFKeys, out dstUKeys, out dstIndexes, out dstChecks, out dstTriggers);
                this.GetAlterTableScript(result, srcTable, srcColumns, dstTable, dstColumns, showSchema, useQuotedIdentifiers, ignoreData, isLowerCaseSystem,  isCaseSensitiveSystem);
            }
            // Constraints get a second pass over the same tables. Because it runs after every
            // table's columns have been altered, a foreign key can refer to a column that a later
            // table in the list adds.
            for (int i = 0; i < diffItem.TableCount; i++)
            {
                diffItem.AssignTablesInfo(i, !firstToSecond, out srcTable, out srcColumns, out srcPKeys, out srcFKeys, out srcUKeys, out srcIndexes, out srcChecks, out srcTriggers, out dstTable, out dstColumns, out dstPKeys,
                    out dstFKeys, out dstUKeys, out dstIndexes, out dstChecks, out dstTriggers);
                // No constraint script is written for an entry with no srcTable on this side.
                if (srcTable != null)
                    this.GetAlterTableConstraintsScript(result, srcTable, srcPKeys, srcFKeys, srcUKeys, dstPKeys, dstFKeys, dstUKeys, showSchema, useQuotedIdentifiers, isLowerCaseSystem,  isCaseSensitiveSystem);
            }
            #endregion
            #region Alter Views
            DBObjectInfo srcView = null;
            ViewInfo srcViewDefinition = null;
            List<IndexInfo> srcViewIndexes = null;
            List<TriggerInfo> srcViewTriggers = null;

            DBObjectInfo dstView = null;
            ViewInfo dstViewDefinition = null;
            List<IndexInfo> dstViewIndexes = null;
            List<TriggerInfo> dstViewTriggers = null;
            for (int i = 0; i < diffItem.ViewCount; i++)
            {
                diffItem.AssignViewsInfo(i, !firstToSecond, out srcView, out srcViewDefinition, out srcViewIndexes, out srcViewTriggers, out dstView, out dstViewDefinition, out dstViewIndexes, out dstViewTriggers);
                this.GetAlterViewScript(result, srcView, srcViewDefinition, dstView, dstViewDefinition, false, showSchema, useQuotedIdentifiers, isLowerCaseSystem,  isCaseSensitiveSystem);
            }
            #endregion
            #region Alter Materialized Views
            DBObjectInfo srcMatView = null;
            ViewInfo srcMatViewDefinition = null;
            DBObjectInfo dstMatView = null;
            ViewInfo dstMatViewDefinition = null;
            for (int i = 0; i < diffItem.MaterializedViewCount; i++)
            {
                diffItem.AssignMaterializedViewsInfo(i, !firstToSecond, out srcMatView, out srcMatViewDefinition, out dstMatView, out dstMatViewDefinition);
                // Materialized views reuse the view generator. The true flag selects
                // materialized-view output, where plain views pass false.
                this.GetAlterViewScript(result, srcMatView, srcMatViewDefinition, dstMatView, dstMatViewDefinition, true, showSchema, useQuotedIdentifiers, isLowerCaseSystem,  isCaseSensitiveSystem);
            }
            #endregion
            #region Alter External Tables
            DBObjectInfo srcExtTable = null;
            List<ColumnInfo> srcExtColumns = null;
            ExtTableInfo srcExtInfo = null;

            DBObjectInfo dstExtTable = null;
            List<ColumnInfo> dstExtColumns = null;
            ExtTableInfo dstExtInfo = null;
            for (int i = 0; i < diffItem.ExtTableCount; i++)
            {
                diffItem.AssignExternalTablesInfo(i, !firstToSecond, out srcExtTable, out srcExtColumns, out srcExtInfo, out dstExtTable, out dstExtColumns, out dstExtInfo);
                this.GetAlterExtTableScript(result, srcExtTable, srcExtColumns, srcExtInfo, dstExtTable, dstExtColumns, dstExtInfo, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            #endregion
            #region Alter Sequences
            SequenceInfo srcSequence = null;
            SequenceInfo dstSequence = null;
            for (int i = 0; i < diffItem.SequenceCount; i++)
            {
                diffItem.AssignSequencesInfo(i, !firstToSecond, out srcSequence, out dstSequence);
                this.GetAlterSequenceScript(result, srcSequence, dstSequence, showSchema, useQuotedIdentifiers, isLowerCaseSystem,  isCaseSensitiveSystem);
            }
            #endregion
            #region Alter StoreProcedures
            ProcedureInfo srcProcedure = null;
            ProcedureInfo dstProcedure = null;
            for (int i = 0; i < diffItem.SPCount; i++)
            {
                diffItem.AssignStoredProceduresInfo(i, !firstToSecond, out srcProcedure, out dstProcedure);
                this.GetAlterSPScript(result, srcProcedure, dstProcedure, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            #endregion
            #region Alter Synonyms
            SynonymInfo srcSynonym = null;
            SynonymInfo dstSynonym = null;
            for (int i = 0; i < diffItem.SynonymCount; i++)
            {
                diffItem.AssignSynonymsInfo(i, !firstToSecond, out srcSynonym, out dstSynonym);
                this.GetAlterSynonymScript(result, srcSynonym, dstSynonym, showSchema, useQuotedIdentifiers, isLowerCaseSystem,  isCaseSensitiveSystem);
            }
            #endregion
            #region Alter User defined type
            DictionaryInfo srcDictionary = null;
            DictionaryInfo dstDictionary = null;
            for (int i = 0; i < diffItem.DictionaryCount; i++)
            {
                diffItem.AssignDictionariesInfo(i, !firstToSecond, out srcDictionary, out dstDictionary);
                this.GetAlterDictionariesScript(result, srcDictionary, dstDictionary, showSchema, useQuotedIdentifiers,  isLowerCaseSystem, isCaseSensitiveSystem);
            }
            #endregion
            return result.ToString();
        }
        /// <summary>
        /// Looks up the auxiliary procedure by upper-cased name and takes its schema, or its owner
        /// when schemas are not supported. It returns false and leaves schema empty when the scalar
        /// is null. Otherwise schema holds the returned value, and ExecuteImmediate uses it to
        /// qualify the CALL.
        /// </summary>
        private bool ExecuteImmediateSPExists(BaseDataProvider provider, out string schema)
        {
            schema = string.Empty;
            string ssql = string.Format(this.SupportsSchema ? @"
select schema 
  from _v_procedure
 where upper(PROCEDURE) = '{0}'
 limit 1" : @"
select owner 
  from _v_procedure
 where upper(PROCEDURE) = '{0}'
 limit 1", ExecuteImmediatelySP);
            object oschema = provider.ExecuteScalar(ssql);
            if (StringUtils.IsNull(oschema))
                return false;
            schema = StringUtils.Coalesce(oschema, string.Empty).ToString();
            return true;
        }
        /// <summary>
        /// Both configuration flags drive this. When NoPrompt is set, create keeps the configured
        /// value, and when true the procedure is created with CREATE OR REPLACE without checking
        /// whether it exists; spSchema then stays empty. When prompting is on and the feature is
        /// enabled, an existing procedure returns true with its schema and is not recreated. A
        /// missing one triggers a Yes/No/Cancel dialog. When the feature is disabled and prompting
        /// is on, the method returns false without querying.
        /// </summary>
        private bool CreateExecuteImmediateSP(BaseDataProvider provider, out string spSchema)
        {
            bool result = false;
            bool create = BaseConfig.Cfg.QAUseExecImmediateSP;
            bool noprompt = BaseConfig.Cfg.QAUseExecImmediateSPNoPrompt;
            spSchema = string.Empty;
            if (!noprompt)
            {
                //Ask if the user wants to create the SP
                if (create)
                {
                    result = this.ExecuteImmediateSPExists(provider, out spSchema);
                    create = !result;
                    if (create)
                    {
                        DialogResult dr = MessageBox.Show(null, string.Format(
@"An auxiliary stored procedure {0}(TEXT) does not exist in the target database.
The SP is used by the application for creating other objects (stored procedures) without losing text formatting and line breaks.

Would you like to create the auxiliary SP in the target database now?

Click Yes for creating the auxilary SP.
Click No for proceeding without it and losing your object text formatting.
Click Cancel for aborting the operation.", ExecuteImmediatelySP),
                            "Workbench Utility SP is Missing", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        switch (dr)
                        {
                            // On Yes the user is asked about future prompts. No saves both flags
                            // as true, so later calls go straight to the create branch without
                            // dialogs. Cancel aborts by throwing.
                            case DialogResult.Yes:
                                create = true;
                                dr = MessageBox.Show(null,
@"Would you like to be prompted in the future?

Click Yes for being prompted next time.
Click No for allowing the application creating the auxiliary stored procedure if it does not exist in the target database.
Click Cancel for aborting the operation.",
 "Workbench Utility SP is Missing", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                switch (dr)
                                {
                                    case DialogResult.No:
                                        BaseConfig.Cfg.QAUseExecImmediateSP = true;
                                        BaseConfig.Cfg.QAUseExecImmediateSPNoPrompt = true;
                                        BaseConfig.Cfg.Save();
                                        break;
                                    case DialogResult.Cancel:
                                        throw new Exception("The operation was aborted by the user.");
                                }
                                break;
                            // No means the object text will be run directly, and the method
                            // returns false.
                            case DialogResult.No:
                                create = false;
                                break;
                            // Cancel, or any other dialog result, aborts the operation with an
                            // exception.
                            default:
                                throw new Exception("The operation was aborted by the user.");
                        }
                    }
                }
            }
            //create SP
            if (create)
            {
                // The procedure takes the statement as a TEXT argument and runs it with EXECUTE
                // IMMEDIATE. This lets the server execute the text unchanged, line breaks
                // included.
                string ssql = String.Format(@"CREATE OR REPLACE PROCEDURE {0}(TEXT)
RETURNS INTEGER EXECUTE AS CALLER LANGUAGE NZPLSQL AS
BEGIN_PROC
DECLARE
  sql ALIAS FOR $1;
BEGIN
  EXECUTE IMMEDIATE sql;
  RETURN 0;
END;
END_PROC;", ExecuteImmediatelySP);
                provider.ExecuteNonQuery(ssql);
                result = true;
            }
            return result;
        }
        /// <summary>
        /// The definition is embedded as a string literal in a CALL to the auxiliary procedure,
        /// with single quotes doubled. Texts over 64000 characters cannot go through the procedure:
        /// they are run over SSH, or directly after the user chooses No. useSSH is passed by ref,
        /// so a caller can force the SSH path, and the method reports back when the user picks SSH.
        /// commentSQL, when present, runs afterwards through ExecuteNonQuerySilent.
        /// </summary>
        public void ExecuteImmediate(Form parent, ExecImmediatelyPromptDelegate onPrompt, BaseDataProvider provider, string definition, string commentSQL, bool warnLongSQL, Exception cancelError, ref bool useSSH)
        {
            string spSchema = string.Empty;
            // For example, a definition of "select 'a'" becomes CALL name('select ''a''') with the
            // procedure name filled in.
            string ssql = string.Format("CALL {1}('{0}')", 
                SqlUtils.DoubleStringQuotes(definition), ExecuteImmediatelySP);

            if (ssql.Length > 0)
            {
                bool useSP = false;
                // The limit is checked against the length of the raw definition, not the quoted
                // CALL text.
                bool isSQLOversize = definition.Length > 64000;
                /* 
                 * If the text is longer than the supported limit
                 * there is no way for us to create the object using the SP. 
                 * We can either produce an error or log onto 
                 * the system using SSH and create the object using the nzsql utility.
                 * In both cases the text of the object will be changed by the NZ server as 
                 * it is executing the SQL.
                 */
                if (isSQLOversize)
                {
                    if (warnLongSQL)
                    {
                        //Send the ultimate error message if the QA user requests it
                        string oosMessage =
@"The length of dynamic SQL cannot exceed 64000 bytes.
The only way of executing such a long statement without a loss of code formatting is logging on to the NPS host using operating system credentials.
Without that, the application can create the stored procedure, but the formatting of the text will be lost.
Would you like to connect to the target NPS box using SSH for creating the stored procedure?

Click Yes for logging on to the NPS OS.
Click No for creating the stored procedure with the text formatting lost.
Click Cancel for aborting the procedure.";
                        string eCaption = "Dynamic SQL Length Limit Exceeded";
                        DialogResult dr = DialogResult.Cancel;
                        // When both a parent form and a prompt delegate are supplied, the dialog
                        // is raised through parent.Invoke so it runs on that form's UI thread.
                        // Otherwise a plain MessageBox is shown.
                        if (onPrompt == null || parent == null)
                            dr = MessageBox.Show(null, oosMessage, eCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                        else dr = (DialogResult)parent.Invoke(onPrompt,
                                                              oosMessage, eCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                        switch (dr)
                        {
                            case DialogResult.Yes: //the app should connect via SSH and run the statement there
                                {
                                    useSSH = true;
                                    break;
                                }
                            case DialogResult.No: //run the statement directly, the text formatting may be lost
                                {
                                    break;
                                }
                            // Cancel throws the caller-supplied exception when one is given.
                            // Otherwise it aborts the current thread.
                            case DialogResult.Cancel:
                                {
                                    if (cancelError != null)
                                        throw cancelError;
                                    Thread.CurrentThread.Abort();
                                    break;
                                }
                        }
                    }
                    else
                        useSSH = true;
                }
                else
                {
                    // useSP is true only when the auxiliary procedure exists or was just created.
                    // spSchema is filled only when an existing procedure was found.
                    useSP = CreateExecuteImmediateSP(provider, out spSchema);
                }

                if (useSSH)
                {
                    // BigObjectsSupport runs the raw definition, not the CALL wrapper, and is
                    // disposed after that single statement.
                    using (BigObjectsSupport bigObjs = new BigObjectsSupport(parent, ConnectionString))
                    {
                        bigObjs.ExecuteQuery(definition);
                    }
                }
                else
                    if (useSP)
                    {
                        if (!string.IsNullOrEmpty(spSchema))
                            ssql = ssql.Insert(5, spSchema + ".");
                        provider.ExecuteNonQuery(ssql);
                    }
                    else
                    {
                        // Without the procedure, the definition is sent as is.
                        ssql = definition;
                        if (ssql.Length > 0)
                            provider.ExecuteNonQuery(definition);
                    }

                if (!string.IsNullOrEmpty(commentSQL))
                {
                    ssql = commentSQL;
                    if (ssql.Length > 0)
                        provider.ExecuteNonQuerySilent(ssql);
                }
            }
        }

        /// <summary>
        /// Builds a map from relation name to row count. RELREFS is treated as the high part and
        /// RELTUPLES as the low 32 bits, reinterpreted as unsigned. For example, RELREFS 1 and
        /// RELTUPLES 5 give 4294967296 + 5 = 4294967301. A RELTUPLES of -1 becomes 4294967295.
        /// decimal keeps the product exact beyond the range of long. A name that repeats overwrites
        /// the earlier entry.
        /// </summary>
        public Dictionary<string, decimal> GetTablesRowCount()
        {
            Dictionary<string, decimal> result = new Dictionary<string, decimal>();

            using (IDataReader rdr = this.DataProvider.ExecuteReader(
@"select RELNAME, RELREFS, RELTUPLES from _T_CLASS;"))
            {
                while (rdr.Read())
                {
                    string name = rdr.GetString(0);
                    short extents = rdr.GetInt16(1);
                    int tuples = rdr.GetInt32(2);
                    decimal rows = new decimal(0);
                    if (extents > 0)
                    {
                        // uint.MaxValue + 1 is 2^32, the multiplier for the high part.
                        rows = uint.MaxValue;
                        rows += 1;
                        rows *= extents;
                    }
                    rows = rows + (uint)tuples;
                    result[name] = rows;
                }
            }

            return result;
        }

        /// <summary>
        /// Drops the table and logs any failure instead of throwing, so cleanup in a finally block
        /// cannot hide the original exception or stop the second drop.
        /// </summary>
        private static void DropTableSilently(BaseDataProvider provider, string tableName, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            try
            {
                string dtsql = string.Format(
                    "drop table {0}",
                    SqlUtils.GetQuotedIdentifier(tableName, false, isLowerCaseSystem, isCaseSensitiveSystem));
                provider.ExecuteNonQuery(dtsql);
            }
            catch (Exception e)
            {
                Utilities.Log.error(e);
            }
            return;
        }

        /// <summary>
        /// Returns a zone-map selectivity percentage per column name for one table, using a
        /// provider opened just for this call and its QueryTimeout. Zone-map rows are first copied
        /// into a temp table, then column names into a second one. A self-join counts, for each
        /// column, the pairs of extents whose min/max ranges do not overlap. If no zone-map rows
        /// are copied, the result is empty and no temp tables are dropped.
        /// </summary>
        public static Dictionary<string, decimal> GetZoneMaps(string connectionString, long tableID, VersionInfo version)
        {
            Dictionary<string, decimal> result = new Dictionary<string, decimal>();

            using (BaseDataProvider provider = Utilities.CreateDataProvider(connectionString, Utilities.Log))
            {
                provider.CommandTimeout = BaseConfig.Cfg.QueryTimeout;
                // A GUID without dashes gives each call its own temp table names, so concurrent
                // calls on the same server do not collide.
                string tid = Guid.NewGuid().ToString().Replace("-", string.Empty);
                string tdata = string.Format("temp_zmap_data_{0}", tid);
                string tcolumns = string.Format("temp_zmap_columns_{0}", tid);

                // Versions above 5 read extentid under the alias tbl_extent. Older versions read
                // tbl_extent directly and also filter on data_part = 0 through the {3} slot. The
                // rows exclude entries with max_val below min_val.
                string extentCol = version.Major > 5 ? "extentid as tbl_extent" : "tbl_extent";
                //populate temp data tbl
                int iData = provider.ExecuteNonQuery(string.Format(
@"
create temp table {1}
as
select colid/*0-based*/, {2}, max_val, min_val
  from _vt_spu_zmap_info
 where dsid = 1
   {3}
   and tblid = {0}
   and max_val >= min_val
distribute on (colid);", tableID, tdata, extentCol, version.Major > 5 ? string.Empty : "and data_part = 0"));
                if (iData > 0)
                {
                    //populate temp column names
                    int iColumns = provider.ExecuteNonQuery(string.Format(
@"
create temp table {1}
as
select ordinal_position/*1-based*/ - 1 as colid, column_name
  from _v_sys_columns
 where objid = {0}
distribute on (colid);", tableID, tcolumns));


                    try
                    {
                        // The percentage is 100 times the non-overlapping pair count divided by
                        // extents * (extents - 1), rounded to 2 places, with 0 when the value is
                        // null. For example, 3 extents whose ranges are all disjoint give 6
                        // ordered pairs / (3 * 2) = 100.00. With a single extent the divisor is
                        // forced to 1. A row never fails to overlap itself, so that case yields 0.
                        using (IDataReader rdr = provider.ExecuteReader(string.Format(
                            @"
select foo.colid, max(c.column_name) as column_name,
       cast(nvl(round(100 * sum(foo.cnt) / max(x.extents * 
			   case x.extents 
				   when 1 then 1 -- prevent div by 0
					 else (x.extents - 1) 
				end), 2), 0.00) as DECIMAL(18, 2)) as zone_map_selectivity
from {1} c,
     (select count(distinct tbl_extent) extents from {0}) x,
     (select a.colid as colid,
             a.tbl_extent,
             max(a.min_val) as min_val,
             max(a.max_val) as max_val,
             COUNT(*) cnt
        from {0} a,
             {0} b
       where b.colid = a.colid 
         and (a.min_val > b.max_val or a.max_val < b.min_val)
       group by a.colid, a.tbl_extent
      ) foo
 where c.colid = foo.colid
 group by foo.colid
 order by foo.colid;", tdata, tcolumns)))
                        {
                            while (rdr.Read())
                            {
                                string name = rdr.GetString(1);
                                decimal val = rdr.GetDecimal(2);
                                // Values above 100 are capped at 100 before being stored.
                                if (val > 100.0m)
                                    val = 100.0m;
                                result[name] = val;
                            }
                        }
                    }
                    finally
                    {
                        // Both temp tables are dropped even when the selectivity query fails. The
                        // true, true flags pass the generated lower-case names to the quoting
                        // helper as a lower-case, case-sensitive system.
                        DropTableSilently(provider, tdata, true, true);
                        DropTableSilently(provider, tcolumns, true, true);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Lists every server data type in type_oid order. The 32-bit oid is widened to long, a
        /// null name becomes empty, and the schema is set to "ADMIN" for every entry.
        /// </summary>
        public List<DataTypeInfo> GetDataTypes()
        {
            List<DataTypeInfo> result = new List<DataTypeInfo>();
            string ssql =
@"
select type_oid, type_name 
  from _v_sys_datatype
 order by type_oid;";
            using (IDataReader rdr = this.DataProvider.ExecuteReader(ssql))
            {
                while (rdr.Read())
                {
                    long id = rdr.GetInt32(0);
                    string name = StringUtils.Coalesce(rdr.GetValue(1), string.Empty).ToString();
                    DataTypeInfo dti = new DataTypeInfo(id, "ADMIN", string.Empty, name);
                    result.Add(dti);
                }
            }
            return result;
        }
        /// <summary>
        /// Infers the catalog's letter case from how the server spells the name of the
        /// _v_object_data system view. Underscores are stripped so the first character is a letter.
        /// For example, "_v_object_data" becomes "vobjectdata", and 'v' gives true. When no row
        /// comes back the result is false.
        /// </summary>
        public virtual bool IsLowerCaseServer()
        {
            bool res = false;
            object o = DataProvider.ExecuteScalar(
@"
select OBJNAME
  from _v_object_data
 where UPPER(objname) = '_V_OBJECT_DATA'
   and UPPER(DBNAME) = 'SYSTEM'
   and UPPER(OBJTYPE) = 'SYSTEM VIEW'");
            if (o != null && o != DBNull.Value)
            {
                string s = o.ToString().Replace("_", string.Empty);
                if (s.Length > 0)
                    res = Char.IsLower(s[0]);
            }
            return res;
        }
        /// <summary>
        /// Netezza is reported as case sensitive unconditionally.
        /// </summary>
        public virtual bool IsCaseSensitiveServer()
        {
            return true;
        }

        /// <summary>
        /// The field is cleared before Dispose is called, so a second call to this method does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (this.provider != null)
            {
                IDisposable disp = this.provider;
                this.provider = null;
                disp.Dispose();
            }
        }


        public virtual long GetSessionID(BaseDataProvider provider)
        {
            // current_sid returns the session id of the connection the given provider uses, not of
            // this helper's own DataProvider.
            return Convert.ToInt64(provider.ExecuteScalar("select current_sid"));
        }

        /// <summary>
        /// Server messages that start with NOTICE:, in any letter case, are classed as warnings
        /// rather than errors. A null exception gives false.
        /// </summary>
        public virtual bool IsWarning(Exception e)
        {
            return (e != null && e.Message.ToUpper().StartsWith("NOTICE:"));
        }


        /// <summary>
        /// Only positive ids send a drop session command, and beNice does not change what is sent.
        /// Zero or negative ids do nothing.
        /// </summary>
        public void KillSession(long sessionID, bool beNice)
        {
            if (sessionID > 0)
                this.DataProvider.ExecuteNonQuery("drop session " + sessionID.ToString());
        }


        /// <summary>
        /// Only positive plan ids do anything. Yes downloads every plan file over SSH, and No, the
        /// default button, downloads only the plan file. Cancel returns at once. After a successful
        /// download, the local files open in an MDI child of the main form.
        /// </summary>
        public virtual void DownloadAndShowPlan(long planID)
        {
            if (planID > 0)
            {
                string host = DatabaseUtils.GetConnectionStringHost(this.ConnectionString);

                DialogResult dr = MessageBox.Show(BaseConfig.Cfg.MainForm, 
@"Would you like downloading additional query plan files (C++ source code) or plan file only?

Click Yes for downloading all files (requires SSH connection to the host and Linux OS credentials.)
Click No for downloading a query plan file only.",
"Select download plan option", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                switch (dr)
                {
                    case DialogResult.Cancel:
                        return;
                    case DialogResult.Yes:
                    case DialogResult.No:
                        bool headerOnly = (dr == DialogResult.No);
                        using (frmDownloadPlan frm = new frmDownloadPlan(this.ConnectionString, host, planID, headerOnly, this.ServerVersion))
                        {
                            if (frm.ShowDialog(BaseConfig.Cfg.MainForm) == DialogResult.OK)
                            {
                                frmQueryPlanFiles frmp = new frmQueryPlanFiles(frm.LocalFiles, host, planID, true, this.ConnectionString);
                                frmp.MdiParent = BaseConfig.Cfg.MainForm;
                                frmp.Show();
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Each non-empty filter is appended with its quotes doubled. The first one opens a WHERE
        /// clause and each later one adds AND. The out names match the column aliases in the query,
        /// so callers can find the columns in the result. The query joins each session to its
        /// highest plan id in query history. If that query fails, a query without history columns
        /// is run instead, and planIDColumnName is returned empty to show that no plan column
        /// exists.
        /// </summary>
        public virtual DataSet GetSessions(string db, string user, string clientAddress, string status,
            out string sessionIDColumnName, out string dbColumnName, out string userColumnName,
            out string clientAddressColumnName, out string statusColumnName, out string sqlColumnName,
            out string planIDColumnName)
        {
            DataSet res = new DataSet();
            StringBuilder strFilters = new StringBuilder();

            sessionIDColumnName = "Session ID";
            dbColumnName = "Database";
            userColumnName = "Login";
            clientAddressColumnName = "Host";
            statusColumnName = "Status";
            sqlColumnName = "Command";
            planIDColumnName = "Plan ID";

            if (!string.IsNullOrEmpty(db))
            {
                // For example, db "a" and user "b" give " where s.dbname = 'a'" followed by " and
                // s.username = 'b'", each on its own line.
                strFilters.AppendFormat(" where s.dbname = '{0}'", SqlUtils.DoubleStringQuotes(db)).AppendLine();
            }
            if (!string.IsNullOrEmpty(user))
            {
                strFilters.Append(strFilters.Length == 0 ? " where" : " and");
                strFilters.AppendFormat(" s.username = '{0}'", SqlUtils.DoubleStringQuotes(user)).AppendLine();
            }
            if (!string.IsNullOrEmpty(clientAddress))
            {
                strFilters.Append(strFilters.Length == 0 ? " where" : " and");
                strFilters.AppendFormat(" s.ipaddr = '{0}'", SqlUtils.DoubleStringQuotes(clientAddress)).AppendLine();
            }
            if (!string.IsNullOrEmpty(status))
            {
                strFilters.Append(strFilters.Length == 0 ? " where" : " and");
                strFilters.AppendFormat(" s.status = '{0}'", SqlUtils.DoubleStringQuotes(status)).AppendLine();
            }

            string ssql = string.Format(
@"
select s.id as ""Session ID"",
       s.pid as ""PID"",
       s.username as ""Login"",
       s.dbname as ""Database"",
       s.status as ""Status"",
       s.type as ""Type"",
       s.conntime as ""Connected"",
       s.priority as ""Priority"",
       s.CID as ""CID"",
       s.ipaddr as ""Host"",
       s.command as ""Command"",
       h.QH_PLANID as ""Plan ID"", 
			 h.QH_TSUBMIT as ""Submitted"", 
			 h.QH_TSTART as ""Started"", 
			 h.QH_TEND as ""Finished"",
			 h.QH_ESTCOST as ""Est. cost"", 
			 h.QH_ESTDISK as ""Est. disk"", 
			 h.QH_ESTMEM as ""Est. mem."", 
			 h.QH_SNIPPETS as ""Snippets"", 
			 h.QH_SNPTSDONE as ""Snippets done"", 
			 h.QH_RESROWS as ""Res. rows"", 
			 h.QH_RESBYTES as ""Res. bytes""
  from _V_SESSION s
	left join 
	(	
		select h.QH_SESSIONID as SESSION_ID, max(h.QH_PLANID) as PLAN_ID
			from _V_QRYHIST h
		where h.QH_SESSIONID in (select ID from _V_SESSION)
		group by h.QH_SESSIONID
	) p on p.SESSION_ID = s.ID
	left join _V_QRYHIST h on h.QH_SESSIONID = s.ID and h.QH_PLANID = p.PLAN_ID
 {0}", strFilters.ToString());
            try
            {
                this.DataProvider.FillDataset(ssql, CommandType.Text, res);
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                planIDColumnName = string.Empty;

                // The fallback query reads only _v_session, and the same filter text applies
                // because every filter uses the alias s.
                ssql = string.Format(
                    @"
select id as ""Session ID"",
       pid as ""PID"",
       username as ""Login"",
       dbname as ""Database"",
       status as ""Status"",
       type as ""Type"",
       conntime as ""Connected"",
       priority as ""Priority"",
       CID as ""CID"",
       ipaddr as ""Host"",
       command as ""Command""
  from _v_session s
 {0}", strFilters.ToString());
                // A fresh DataSet is used, so no tables left from the failed attempt remain in the
                // result.
                res = new DataSet();
                this.DataProvider.FillDataset(ssql, CommandType.Text, res);
            }
            return res;
        }

        /// <summary>
        /// Returns an empty dictionary and leaves spsGreater64k unchanged, so no system procedures
        /// are reported here.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetSystemSPsDefinitions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return new Dictionary<long, ProcedureInfo>();            
        }

        /// <summary>
        /// Returns an empty list and leaves spsGreater64k unchanged.
        /// </summary>
        public List<ProcedureInfo> GetSystemSPsDefinitions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            return new List<ProcedureInfo>();
        }

        /// <summary>
        /// Returns null, with greater64kSPInfo also null.
        /// </summary>
        public ProcedureInfo GetSystemSPDefinition(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        /// <summary>
        /// Returns an empty dictionary and leaves spsGreater64k unchanged, so no scalar functions
        /// are reported here.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetScalarFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return new Dictionary<long, ProcedureInfo>();
        }

        /// <summary>
        /// Returns an empty list and leaves spsGreater64k unchanged.
        /// </summary>
        public List<ProcedureInfo> GetScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            return new List<ProcedureInfo>();
        }

        /// <summary>
        /// Returns null, with greater64kSPInfo also null.
        /// </summary>
        public ProcedureInfo GetScalarFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }
    }
}
