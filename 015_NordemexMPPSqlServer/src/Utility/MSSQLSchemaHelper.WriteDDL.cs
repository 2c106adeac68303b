using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.SqlServer.Utility
{

  /// <summary>
  /// Helper class methods for working with Schema data
  /// </summary>
  public partial class MSSQLSchemaHelper : ISchemaHelper, IDisposable
    {
        /// <summary>
        /// Returns the redistribute table script (not supported)
        /// </summary>
        public string GetRedistributeTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy, bool ShowSchema, bool UseQuotedIdentifiers, bool IsLowerCaseServer, bool IsCaseSensitiveServer)
        {
            // This returns an empty script, so callers get nothing to run for this operation.
            return string.Empty;
        }

        /// <summary>
        /// Returns the repopulate table script (not supported)
        /// </summary>
        public string GetRepopulateTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy, bool ShowSchema, bool UseQuotedIdentifiers, bool IsLowerCaseServer, bool IsCaseSensitiveServer)
        {
            // This returns an empty script, like the redistribute script above.
            return string.Empty;
        }

        /// <summary>
        /// Returns the Database DDL information
        /// </summary>
        /// <param name="fileName">Output file</param>
        /// <param name="db">databaseInfo</param>
        /// <param name="scriptDB">weather database sql will be generated</param>
        /// <param name="useQuotedIdentifiers">use quoted identifiers</param>
        /// <param name="scriptOwner">script Owner teams</param>
        /// <param name="tables">list of tables</param>
        /// <param name="views">list of views</param>
        /// <param name="extTables">list of external tables</param>
        /// <param name="sequences">list of sequences</param>
        /// <param name="dictionaries">list of dictionaries</param>
        /// <param name="matViews">list of materialized views</param>
        /// <param name="sps">list of Stored Procedures</param>
        /// <param name="scalarFunctions">list of scalar functions</param>
        /// <param name="tableFunctions">list of Table Functions</param>
        /// <param name="udfs">list of UserDefineFunctions</param>
        /// <param name="udas">list of User Defined Aggregates</param>
        /// <param name="windowFunctions">list of UserDefinedWindowFunctions</param>
        /// <param name="synonyms">List of synonyms</param>
        /// <param name="columns">list of columns</param>
        /// <param name="pKeys">list of Primary Keys</param>
        /// <param name="fKeys">list of Foreign Keys</param>
        /// <param name="uKeys">list of Unique Keys</param>
        /// <param name="indexes">list of indexes</param>
        /// <param name="viewIndexes">list of View Indexes</param>
        /// <param name="checks">list of Checks</param>
        /// <param name="triggers">list of Triggers</param>
        /// <param name="viewTriggers">list of View Triggers</param>
        /// <param name="viewDefinitions">list of View definitions</param>
        /// <param name="extTableOptions">list of external table options</param>
        /// <param name="matViewDefinitions">list of Materialized View definitions</param>
        /// <param name="spsDefinitions">list of SP definitions</param>
        /// <param name="scalarFunctionDefinitions">list of scalar function definitions</param>
        /// <param name="tableFunctionDefinitions">list of TF definitions</param>
        /// <param name="udfDefinitions">list of udf definitions</param>
        /// <param name="udaDefinitions">list of uda definitions</param>
        /// <param name="windowFunctionDefinitions">list of window function definitions</param>
        /// <param name="warnings">list of warnings</param>
        /// <param name="outputFileCreated">Weather output file created</param>
        /// <param name="isLowerCaseSystem">if system is Lower Case</param>
        /// <param name="isCaseSensitiveSystem">if system is Case Sensitive</param>
        public void CreateDDL(string fileName, DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner, List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables, List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews, List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions, List<SynonymInfo> synonyms, Dictionary<long, List<ColumnInfo>> columns, Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys, Dictionary<long, List<UKColumnsInfo>> uKeys, Dictionary<long, List<IndexInfo>> indexes, Dictionary<long, List<IndexInfo>> viewIndexes, Dictionary<long, List<CheckConstraintInfo>> checks, Dictionary<long, List<TriggerInfo>> triggers, Dictionary<long, List<TriggerInfo>> viewTriggers, Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ExtTableInfo> extTableOptions, Dictionary<long, ViewInfo> matViewDefinitions, Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, UDFInfo> udfDefinitions, Dictionary<long, AggregateInfo> udaDefinitions, Dictionary<long, UDFInfo> windowFunctionDefinitions, List<string> warnings, ref bool outputFileCreated, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
    {
      // FileMode.Create truncates an existing file. FileShare.Read lets other readers open it
      // while it is being written.
      using (FileStream stream = File.Open(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
      {
        // This is set as soon as the file exists and before anything is written, so the caller
        // knows a file was left behind even if writing throws.
        outputFileCreated = true;
        // Disposing the writer flushes it before the stream is closed.
        using (StreamWriter writer = new StreamWriter(stream))
        {
          WriteDDL(db, scriptDB, useQuotedIdentifiers, scriptOwner, tables, views, extTables, sequences, dictionaries, matViews, sps, scalarFunctions, tableFunctions, udfs, udas, windowFunctions, synonyms, columns, pKeys, fKeys, uKeys, indexes, viewIndexes, checks, triggers, viewTriggers, viewDefinitions, extTableOptions, matViewDefinitions, spsDefinitions, scalarFunctionDefinitions, tableFunctionDefinitions, udfDefinitions, udaDefinitions, windowFunctionDefinitions, warnings, writer, isLowerCaseSystem, isCaseSensitiveSystem);
        }
      }
    }

    /// <summary>
    /// Returns the Database DDL information
    /// </summary>
    /// <param name="writer">DDL writer</param>
    /// <param name="db">databaseInfo</param>
    /// <param name="scriptDB">weather database sql will be generated</param>
    /// <param name="useQuotedIdentifiers">use quoted identifiers</param>
    /// <param name="scriptOwner">script Owner teams</param>
    /// <param name="tables">list of tables</param>
    /// <param name="views">list of views</param>
    /// <param name="extTables">list of external tables</param>
    /// <param name="sequences">list of sequences</param>
    /// <param name="dictionaries">list of dictionaries</param>
    /// <param name="matViews">list of materialized views</param>
    /// <param name="sps">list of Stored Procedures</param>
    /// <param name="scalarFunctions">list of scalar functions</param>
    /// <param name="tableFunctions">list of Table Functions</param>
    /// <param name="udfs">list of UserDefineFunctions</param>
    /// <param name="udas">list of User Defined Aggregates</param>
    /// <param name="windowFunctions">list of UserDefinedWindowFunctions</param>
    /// <param name="synonyms">List of synonyms</param>
    /// <param name="columns">list of columns</param>
    /// <param name="pKeys">list of Primary Keys</param>
    /// <param name="fKeys">list of Foreign Keys</param>
    /// <param name="uKeys">list of Unique Keys</param>
    /// <param name="indexes">list of indexes</param>
    /// <param name="viewIndexes">list of View Indexes</param>
    /// <param name="checks">list of Checks</param>
    /// <param name="triggers">list of Triggers</param>
    /// <param name="viewTriggers">list of View Triggers</param>
    /// <param name="viewDefinitions">list of View definitions</param>
    /// <param name="extTableOptions">list of external table options</param>
    /// <param name="matViewDefinitions">list of Materialized View definitions</param>
    /// <param name="spsDefinitions">list of SP definitions</param>
    /// <param name="scalarFunctionDefinitions">list of scalar function definitions</param>
    /// <param name="tableFunctionDefinitions">list of TF definitions</param>
    /// <param name="udfDefinitions">list of udf definitions</param>
    /// <param name="udaDefinitions">list of uda definitions</param>
    /// <param name="windowFunctionDefinitions">list of window function definitions</param>
    /// <param name="warnings">list of warnings</param>
    /// <param name="isLowerCaseSystem">if system is Lower Case</param>
    /// <param name="isCaseSensitiveSystem">if system is Case Sensitive</param>
    public void WriteDDL(DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner, List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables, List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews, List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions, List<SynonymInfo> synonyms, Dictionary<long, List<ColumnInfo>> columns, Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys, Dictionary<long, List<UKColumnsInfo>> uKeys, Dictionary<long, List<IndexInfo>> indexes, Dictionary<long, List<IndexInfo>> viewIndexes, Dictionary<long, List<CheckConstraintInfo>> checks, Dictionary<long, List<TriggerInfo>> triggers, Dictionary<long, List<TriggerInfo>> viewTriggers, Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ExtTableInfo> extTableOptions, Dictionary<long, ViewInfo> matViewDefinitions, Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, UDFInfo> udfDefinitions, Dictionary<long, AggregateInfo> udaDefinitions, Dictionary<long, UDFInfo> windowFunctionDefinitions, List<string> warnings, TextWriter writer, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
    {
      StringBuilder sb = new StringBuilder();

      // The database creation script, when requested, must come first so that the objects below
      // are created in it.
      if (scriptDB)
      {
        writer.Write(this.GetDBDDL(db, scriptDB, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
      }

      List<ColumnInfo> cols;
      List<PKColumnInfo> pk;
      List<UKColumnsInfo> uk;
      List<IndexInfo> idxs;
      List<CheckConstraintInfo> chks;
      string tableDDL;
      string errorFormat;
      List<FKInfo> fk;
      List<TriggerInfo> trgs;

      if (tables != null)
      {
        foreach (DBObjectInfo table in tables)
        {
          // A table with no column list cannot be scripted. It is reported as a warning and
          // skipped instead of failing the whole run.
          cols = columns.ContainsKey(table.ID) ? columns[table.ID] : null;
          if (cols != null)
          {
            pk = pKeys.ContainsKey(table.ID) ? pKeys[table.ID] : null;
            uk = uKeys.ContainsKey(table.ID) ? uKeys[table.ID] : null;
            // The index and check dictionaries may be null as a whole, while the column, key and
            // foreign-key dictionaries are indexed without a null check and must be supplied.
            idxs = (indexes != null && indexes.ContainsKey(table.ID)) ? indexes[table.ID] : null;
            chks = (checks != null && checks.ContainsKey(table.ID)) ? checks[table.ID] : null;
            // Foreign keys and triggers are passed as null here because they are emitted in the
            // later passes below.
            tableDDL = GetTableDDL(table, cols, pk, null, uk, idxs, chks, null, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
            writer.Write(tableDDL);
          }
          else
          {
            errorFormat = string.Format("Table '{0}' does not have columns defined or you have no permissions to access it.", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
            if (warnings != null)
            {
              warnings.Add(errorFormat);
            }
            Log.warn(errorFormat);
          }
        }
        //output FK for tables
        foreach (DBObjectInfo table in tables)
        {
          cols = columns.ContainsKey(table.ID) ? columns[table.ID] : null;
          if (cols != null)
          {
            fk = fKeys.ContainsKey(table.ID) ? fKeys[table.ID] : null;
            // One builder is shared by all passes, so it is cleared before each object. Without
            // this, earlier output would be written again.
            sb.Remove(0, sb.Length);
            this.GetForeignKeysDDL(sb, table, fk, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
            writer.Write(sb.ToString());
          }
        }
        // Triggers come after all tables and keys, so their bodies can refer to any scripted
        // table.
        if (triggers != null)
        {
          foreach (DBObjectInfo table in tables)
          {
            trgs = triggers.ContainsKey(table.ID) ? triggers[table.ID] : null;
            if (trgs != null)
            {
              sb.Remove(0, sb.Length);
              this.GetTriggersDDL(sb, table, trgs, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem, false);
              writer.Write(sb.ToString());
            }
          }
        }
      }

      ViewInfo view;
      List<IndexInfo> vwIndxs;
      List<TriggerInfo> vwTriggers;

      // View definitions are required. Views without a definition entry are silently skipped.
      if (views != null && viewDefinitions != null)
      {
        foreach (DBObjectInfo v in views)
        {
          view = viewDefinitions.ContainsKey(v.ID) ? viewDefinitions[v.ID] : null;
          if (view != null)
          {
            vwIndxs = (viewIndexes != null && viewIndexes.ContainsKey(v.ID)) ? viewIndexes[v.ID] : null;
            writer.WriteLine(this.GetViewDDL(v, view, vwIndxs, null, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
          }
        }
        // View triggers follow all views, matching the table ordering.
        if (viewTriggers != null)
        {
          foreach (DBObjectInfo v in views)
          {
            vwTriggers = viewTriggers.ContainsKey(v.ID) ? viewTriggers[v.ID] : null;
            if (vwTriggers != null)
            {
              sb.Remove(0, sb.Length);
              this.GetTriggersDDL(sb, v, vwTriggers, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem, true);
              writer.Write(sb.ToString());
            }
          }
        }
      }

      ProcedureInfo spInfo;

      if (sps != null && spsDefinitions != null)
      {
        foreach (ProcedureInfo sp in sps)
        {
          spInfo = spsDefinitions.ContainsKey(sp.ID) ? spsDefinitions[sp.ID] : null;
          if (spInfo != null)
          {
            writer.WriteLine(this.GetSPDDL(spInfo, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
          }
        }
      }

      ProcedureInfo scalarFunctionInfo;

      if (scalarFunctions != null && scalarFunctionDefinitions != null)
      {
        foreach (ProcedureInfo sf in scalarFunctions)
        {
          scalarFunctionInfo = scalarFunctionDefinitions.ContainsKey(sf.ID) ? scalarFunctionDefinitions[sf.ID] : null;
          if (scalarFunctionInfo != null)
          {
            writer.WriteLine(this.GetScalarFunctionDDL(scalarFunctionInfo, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
          }
        }
      }

      ProcedureInfo tableFunctionInfo;

      if (tableFunctions != null && tableFunctionDefinitions != null)
      {
        foreach (ProcedureInfo tf in tableFunctions)
        {
          tableFunctionInfo = tableFunctionDefinitions.ContainsKey(tf.ID) ? tableFunctionDefinitions[tf.ID] : null;
          if (tableFunctionInfo != null)
          {
            writer.WriteLine(this.GetTableFunctionDDL(tableFunctionInfo, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
          }
        }
      }

      string dictionaryScript;

      // Dictionary and synonym scripts that come back empty are not written, so no blank lines are
      // emitted for them.
      if (dictionaries != null && dictionaries.Count > 0)
      {
        foreach (DictionaryInfo dict in dictionaries)
        {
          dictionaryScript = this.GetDictionaryScript(dict, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
          if (!string.IsNullOrEmpty(dictionaryScript))
          {
            writer.WriteLine(dictionaryScript);
          }
        }
      }

      string synonymDDL;

      if (synonyms != null && synonyms.Count > 0)
      {
        foreach (SynonymInfo synonym in synonyms)
        {
          synonymDDL = this.GetSynonymDDL(synonym, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
          if (!string.IsNullOrEmpty(synonymDDL))
          {
            writer.WriteLine(synonymDDL);
          }
        }
      }
    }

    /// <summary>
    /// Updates dictionary table data
    /// </summary>
    /// <param name="dicts">list of dictionaries</param>
    /// <param name="isLowerCaseSystem">if system is Lower Case</param>
    /// <param name="isCaseSensitiveSystem">if system is Case Sensitive</param>
    /// <param name="version">version information</param>
    public void GetDictionariesData(List<DictionaryInfo> dicts, bool isLowerCaseSystem, bool isCaseSensitiveSystem, VersionInfo version)
    {
      // A null list throws here, and every dictionary costs two round trips: one for the key
      // columns and one for the rows.
      foreach (DictionaryInfo dict in dicts)
      {
        List<PKColumnInfo> pkcols = GetPrimaryKeyColumnsSingleTable(dict.ID, dict.DBID, dict.Name, version);
        StringBuilder sb = new StringBuilder();
        // Only the first 5000 rows of each lookup table are loaded. The name is always formatted
        // with schema and quoting, regardless of user settings.
        sb.AppendFormat("select top {1} * from {0} ", dict.FormatName(true, true, isLowerCaseSystem, isCaseSensitiveSystem), DatabaseUtils.DictionaryLimit);
        // Ordering by the primary key makes the 5000-row cut deterministic. Without a key, the
        // rows returned are in server order.
        if (pkcols != null && pkcols.Count > 0)
        {
          sb.Append("order by ");
          for (int i = 0; i < pkcols.Count; i++)
          {
            // Closing brackets are doubled so a column name containing ] stays a single bracketed
            // identifier. A null column name becomes an empty one. For example, two key columns A
            // and B produce "order by [A], [B] ".
            sb.AppendFormat("[{0}]{1} ", (pkcols[i].ColumnName ?? string.Empty).Replace("]", "]]"), i < pkcols.Count - 1 ? "," : string.Empty);
          }
        }
        string sql = sb.ToString();
        DataSet data = new DataSet();
        this.DataProvider.FillDataset(sql, CommandType.Text, data, 0, null);
        // Data is only replaced when the query returned a result table. Otherwise any earlier
        // value on the dictionary is left as it was.
        if (data.Tables.Count > 0)
        {
          dict.Data = data;
        }
      }
    }

    #region Comments
    /// <summary>
    /// Prepare parameters to create in db comment on
    /// </summary>
    /// <param name="objectName">Object Name</param>
    /// <param name="objectType">Object Type</param>
    /// <param name="comment">Comment</param>
    /// <returns>Dictionary key-value collection of parameters</returns>
    private Dictionary<string, string> GetCommentOnObjectParams(string objectName, CommentableObjects objectType, string comment)
    {
      Dictionary<string, string> retVal = new Dictionary<string, string>();
      // The description is always stored under the MS_Description extended property, both when it
      // is written and when it is dropped.
      retVal.Add("@name", "MS_Description");
      if (!string.IsNullOrEmpty(comment))
      {
        retVal.Add("@value", comment);
      }

      string db = string.Empty;
      string owner = string.Empty;
      string name = string.Empty;
      SqlUtils.SplitIdentifier(objectName, out db, out owner, out name);
      // A database-level description carries no level arguments, so only @name and an optional
      // @value are sent.
      if (objectType != CommentableObjects.DATABASE)
      {
        // The path is three-part for child objects such as columns, keys, triggers, indexes and
        // parameters. It is two-part for tables, views, routines and synonyms.
        bool bNonTable = objectType == CommentableObjects.COLUMN
          || objectType == CommentableObjects.VIEWCOLUMN
          || objectType == CommentableObjects.PRIMARYKEY
          || objectType == CommentableObjects.FOREIGNKEY
          || objectType == CommentableObjects.UNIQUEKEY
          || objectType == CommentableObjects.TRIGGER
          || objectType == CommentableObjects.INDEX
          || objectType == CommentableObjects.CHECKCONSTRAINT
          || objectType == CommentableObjects.VIEWTRIGGER
          || objectType == CommentableObjects.VIEWINDEX
          || objectType == CommentableObjects.SPPARAMETER
          || objectType == CommentableObjects.FUNCTIONPARAMETER;

        retVal.Add("@level0type", "SCHEMA");
        // For a child object the name is expected as schema.parent.child. The splitter then puts
        // the schema in db, the parent in owner and the child in name. For example,
        // "dbo.Orders.Id" gives level0 dbo, level1 Orders and level2 Id. For a two-part name such
        // as "dbo.Orders", owner holds the schema and name holds the object.
        retVal.Add("@level0name", bNonTable ? db : owner);
        // A type missing from this switch leaves level1type empty.
        string level1type = string.Empty;
        switch (objectType)
        {
          case CommentableObjects.TABLE:
          case CommentableObjects.COLUMN:
          case CommentableObjects.PRIMARYKEY:
          case CommentableObjects.FOREIGNKEY:
          case CommentableObjects.UNIQUEKEY:
          case CommentableObjects.TRIGGER:
          case CommentableObjects.INDEX:
          case CommentableObjects.CHECKCONSTRAINT:
            level1type = "TABLE";
            break;
          case CommentableObjects.VIEW:
          case CommentableObjects.VIEWCOLUMN:
          case CommentableObjects.VIEWTRIGGER:
          case CommentableObjects.VIEWINDEX:
            level1type = "VIEW";
            break;
          case CommentableObjects.FUNCTION:
          case CommentableObjects.FUNCTIONPARAMETER:
            level1type = "FUNCTION";
            break;
          case CommentableObjects.SP:
          case CommentableObjects.SPPARAMETER:
            level1type = "PROCEDURE";
            break;
          case CommentableObjects.SYNONYM:
            level1type = "SYNONYM";
            break;
        }
        retVal.Add("@level1type", level1type);
        // This follows the same shift as level0: the parent object for child types, the object
        // itself otherwise.
        retVal.Add("@level1name", bNonTable ? owner : name);
        if (bNonTable)
        {
          string level2type = string.Empty;
          switch (objectType)
          {
            case CommentableObjects.COLUMN:
            case CommentableObjects.VIEWCOLUMN:
              level2type = "COLUMN";
              break;
            case CommentableObjects.TRIGGER:
            case CommentableObjects.VIEWTRIGGER:
              level2type = "TRIGGER";
              break;
            case CommentableObjects.INDEX:
            case CommentableObjects.VIEWINDEX:
              level2type = "INDEX";
              break;
            case CommentableObjects.SPPARAMETER:
            case CommentableObjects.FUNCTIONPARAMETER:
              level2type = "PARAMETER";
              break;
            default:
              // Primary, foreign, unique and check keys all fall through to CONSTRAINT.
              level2type = "CONSTRAINT";
              break;
          }
          retVal.Add("@level2type", level2type);
          retVal.Add("@level2name", name);
        }
      }

      return retVal;
    }

    /// <summary>
    /// Creates in db comment on
    /// </summary>
    /// <param name="objectName">Database object Name</param>
    /// <param name="objectType">Database object Type</param>
    /// <param name="comment">Comment</param>
    public virtual void CommentOnObject(string objectName, CommentableObjects objectType, string comment)
    {
      Dictionary<string, string> cmntParams = this.GetCommentOnObjectParams(objectName, objectType, comment);
      List<IDataParameter> prms = new List<IDataParameter>();
      foreach (string key in cmntParams.Keys)
      {
        prms.Add(this.DataProvider.CreateParameter(key, DbType.String, false, ParameterDirection.Input, cmntParams[key]));
      }

      // An empty or null comment means the description is removed. In that case @value was never
      // added to the parameters, which matches what the drop procedure expects.
      if (string.IsNullOrEmpty(comment))
      {
        // drop comment using stored procedure
        this.DataProvider.ExecuteNonQuery("sys.sp_dropextendedproperty", CommandType.StoredProcedure, prms.ToArray());
      }
      else
      {
        // add comment using stored procedure
        try
        {
          this.DataProvider.ExecuteNonQuery("sys.sp_addextendedproperty", CommandType.StoredProcedure, prms.ToArray());
        }
        catch (SqlException e)
        {
          // in case of MS_Description property already exists - modify it
          if (e.Number == 15233)
          {
            // Each parameter is created again from the same values instead of reusing the ones
            // passed to the failed call, because an ADO.NET parameter already attached to one
            // command cannot be added to another.
            prms.Clear();
            foreach (string key in cmntParams.Keys)
            {
              prms.Add(this.DataProvider.CreateParameter(key, DbType.String, false, ParameterDirection.Input, cmntParams[key]));
            }
            // The update procedure takes the same name and level arguments as the add procedure,
            // so the parameter set built for the add call is reused as is.
            this.DataProvider.ExecuteNonQuery("sys.sp_updateextendedproperty", CommandType.StoredProcedure, prms.ToArray());
          }
          else
          {
            throw;
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// Alter script for external tables (not supported)
    /// </summary>
    public void GetAlterExtTableScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, ExtTableInfo srcInfo, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, ExtTableInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
    {
    }

    /// <summary>
    /// Alter script for sequences (not supported)
    /// </summary>
    public void GetAlterSequenceScript(StringBuilder sb, SequenceInfo srcSequence, SequenceInfo dstSequence, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
    {
    }

    /// <summary>
    /// Alter script for functions (not supported)
    /// </summary>
    public void GetAlterFunctionScript(StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
    {
    }

    /// <summary>
    /// Alter script for aggregates (not supported)
    /// </summary>
    public void GetAlterAggregateScript(StringBuilder sb, AggregateInfo srcInfo, AggregateInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
    {
    }

    /// <summary>
    /// Alter script for window functions (not supported)
    /// </summary>
    public void GetAlterWindowFunctionScript(StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
    {
    }
  }
}
