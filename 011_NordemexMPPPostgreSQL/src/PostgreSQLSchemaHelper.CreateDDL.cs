using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.PostgreSQL
{
    /// <summary>
    /// Constructs DDL for particular tables or entire db
    /// </summary>
    public partial class PostgreSQLSchemaHelper : ISchemaHelper, IDisposable
    {
        /// <summary>
        /// Get the DDL for dropping an user defined function in the database 
        /// Used when dropping and creating a modified user function.
        /// </summary>
        public virtual string GetDropWindowFunctionDDL(UDFInfo windowFunction, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // Window functions are dropped with the same statement as any other user defined
            // function, so both drop scripts stay identical.
            return this.GetDropUDFDDL(windowFunction, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
        }

        /// <summary>
        /// Gets the DDL for creating an external table in the specified database
        /// </summary>
        /// <returns></returns>
        public virtual string GetExtTableDDL(DBObjectInfo table, ExtTableInfo options, List<ColumnInfo> columns, 
                                            bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments,
                                            bool isLowerCaseSystem,
                                            bool isCaseSensitiveSystem)
        {
            StringBuilder sbTable = new StringBuilder();

            if(ServerFeatureEvaluator.Supports(Features,ServerFeatures.ExternalTable))
            {
                OnScriptCreated(NodeKind.ExternalTable, table.ID, Common.ScriptGenerationStage.Begin, sbTable);
                
                ExtTableInfoGreenplum greenPlumOptions = options as ExtTableInfoGreenplum;
                
                if(greenPlumOptions !=null)
                {
                    // A non-empty command always makes the table a WEB table. Otherwise any
                    // location starting with "http", in any letter case, does.
                    bool isWeb = !string.IsNullOrEmpty(greenPlumOptions.Command);
                    //check to see if any location is a web one.
                    if(!isWeb && greenPlumOptions.Locations != null && greenPlumOptions.Locations.Count > 0)
                    {
                        foreach (string location in greenPlumOptions.Locations)
                        {
                            if(!string.IsNullOrEmpty(location) && location.ToLower().StartsWith("http"))
                            {
                                isWeb = true;break;
                            }
                        }
                    }
                    #region add the external and writable statement.
                    // Argument {1} is always READABLE or WRITABLE, and {2} carries its own leading
                    // space only when WEB applies. This avoids a double space between EXTERNAL and
                    // TABLE.
                    sbTable.AppendFormat("CREATE {1} EXTERNAL{2} TABLE {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                                                                             greenPlumOptions.IsWritable ? "WRITABLE" : "READABLE",
                                                                             isWeb ? " WEB" : string.Empty).AppendLine();  
                    #endregion
                    sbTable.AppendLine("(");

                    #region add columns information
                    int index;
                    ColumnInfo column;
                    for (index = 0; index < columns.Count; index++)
                    {
                        column = columns[index];
                        // "DOUBLE" is not a valid type name on its own, so it becomes "DOUBLE
                        // PRECISION". This changes the ColumnInfo object in the caller's list, not
                        // a copy.
                        if(string.Compare(column.type, "DOUBLE", true) == 0)
                            column.type +=" PRECISION";
                        
                        sbTable.AppendFormat("\t{0} {1}", SqlUtils.GetQuotedIdentifier(column.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), column.Type);
                        // A comma follows every column except the last one.
                        sbTable.AppendLine(index < columns.Count - 1 ? "," : string.Empty);
                    }
                    #endregion
                    
                    sbTable.AppendLine(")");
                    #region location and web command information
                    
                    if (!string.IsNullOrEmpty(greenPlumOptions.Command))
                    {
                        List<string> executeOnPart = new List<string>();
                        if(greenPlumOptions.Locations !=null && greenPlumOptions.Locations.Count > 0)
                        {
                            foreach (string location in greenPlumOptions.Locations)
                            {
                                // Inside the switch, continue moves on to the next location,
                                // because a switch does not capture continue. Locations that match
                                // no keyword fall through to the prefix checks below.
                                switch (location.ToLower())
                                {
                                    case "all_segments":
                                        executeOnPart.Add("ALL");
                                        continue;
                                        
                                    case "master_only":
                                        executeOnPart.Add("MASTER");
                                        continue;
                                }
                                
                                // "SEGMENT_ID:3" becomes "SEGMENT 3". The prefix match ignores
                                // case, and the rest of the string is copied as it stands.
                                if (location.StartsWith("SEGMENT_ID:", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    executeOnPart.Add(string.Format("SEGMENT {0}", location.Remove(0, "SEGMENT_ID:".Length)));
                                    continue;
                                }
                                
                                // "TOTAL_SEGS:4" becomes just "4", the bare number form of the ON
                                // clause.
                                if (location.StartsWith("TOTAL_SEGS:", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    executeOnPart.Add(location.Remove(0, "TOTAL_SEGS:".Length));
                                    continue;
                                }
                                
                                if (location.StartsWith("HOST:", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // The host name is single-quoted, with embedded quotes
                                    // doubled.
                                    executeOnPart.Add(string.Format("HOST '{0}'", SqlUtils.DoubleStringQuotes(location.Remove(0, "HOST:".Length))));
                                    continue;
                                }
                                
                                // Any other entry is passed to the ON clause unchanged.
                                executeOnPart.Add(location);
                            }
                        }
                        string onPart = string.Empty;
                        // Writable web tables get no ON clause; only readable ones say where the
                        // command executes. If no locations were given, a readable table gets " ON
                        // " followed by an empty list.
                        if (!greenPlumOptions.IsWritable)
                        {
                            onPart = string.Format(" ON {0}",  string.Join(", ", executeOnPart.ToArray()));
                        }
                        
                        // The E'' form is an escape string, so backslash sequences inside the
                        // command are interpreted by the server.
                        sbTable.AppendFormat("EXECUTE E'{0}'{1}",  SqlUtils.DoubleStringQuotes(greenPlumOptions.Command), onPart).AppendLine();
                        
                    }
                        #region Location using FILE/GPFDIST
                    else if (greenPlumOptions.Locations != null && greenPlumOptions.Locations.Count > 0)
                    {
                        List<string> locations = new List<string>();
                        
                        foreach (string location in greenPlumOptions.Locations)
                        {
                            locations.Add(string.Format("'{0}'", SqlUtils.DoubleStringQuotes(location)));
                        }
                        
                        // Each location is quoted and placed on its own tab-indented line, with
                        // lines joined by a comma and a newline.
                        sbTable.AppendFormat("LOCATION (\r\n\t{0}\r\n)",string.Join("," + Environment.NewLine + "\t",locations.ToArray())).AppendLine();
                    }
                        #endregion
                    #endregion
                    #region Presentation format.
                    
                    sbTable.AppendFormat("FORMAT '{0}'", SqlUtils.DoubleStringQuotes(options.Format));
                    if (!string.IsNullOrEmpty(greenPlumOptions.FormatOptions))
                    {
                        // Format options are inserted verbatim, without quoting or escaping.
                        sbTable.AppendFormat(" ({0})", greenPlumOptions.FormatOptions);
                    }
                    
                    sbTable.AppendLine();
                    #endregion
                    #region encoding information
                    if (!string.IsNullOrEmpty(greenPlumOptions.Encoding))
                    {
                        sbTable.AppendFormat("ENCODING '{0}'", SqlUtils.DoubleStringQuotes(greenPlumOptions.Encoding)).AppendLine();
                    }
                    #endregion
                    #region distribution and writable option or error info.
                    
                    if (greenPlumOptions.IsWritable)
                    {
                        // Trailing whitespace is trimmed first, so DISTRIBUTED starts on a fresh
                        // line directly after the previous clause.
                        StringUtils.TrimEnd(sbTable).AppendLine().AppendFormat("DISTRIBUTED {0}", this.GetTableDistributionSpec(columns, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(greenPlumOptions.ErrTableName))
                        {
                            // The schema of the error table is included only when owners are
                            // scripted.
                            sbTable.AppendFormat("LOG ERRORS INTO {0} ", SqlUtils.GetQualifiedName(scriptOwner ? greenPlumOptions.ErrTableSchema : string.Empty,
                                greenPlumOptions.ErrTableName,scriptOwner,isLowerCaseSystem, isCaseSensitiveSystem));
                        }
                        
                        // A negative reject limit means no limit clause is written; zero is still
                        // written.
                        if (greenPlumOptions.RejectLimit >= 0)
                        {
                            sbTable.AppendFormat("SEGMENT REJECT LIMIT {0} {1}", greenPlumOptions.RejectLimit, greenPlumOptions.RejectLimitInRows ? "ROWS" : "PERCENT");
                        }
                    }
                    #endregion
                    // Trimming removes the trailing space left by LOG ERRORS and the final
                    // newline, so the semicolon ends the last clause.
                    StringUtils.TrimEnd(sbTable).AppendLine(";");
                    
                    if (scriptComments && !string.IsNullOrEmpty(table.Description))
                    {
                        // The comment uses the name without the owner, unlike the CREATE
                        // statement.
                        sbTable.AppendFormat("COMMENT ON TABLE {0} IS '{1}';", ((OwnedNamedObject)table).GetName(false, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.DoubleStringQuotes(table.Description)).AppendLine();
                    }
                    
                    
                }
                
                OnScriptCreated(NodeKind.ExternalTable, table.ID, Common.ScriptGenerationStage.End, sbTable);
                
            }
            
            // When external tables are not supported, or the options are not the Greenplum kind,
            // only a blank line is returned. Every path ends with an extra empty line that
            // separates scripts.
            return sbTable.AppendLine().ToString();
            
        }

        /// <summary>
        /// Generates the DDL for the sequence (sequence functions)
        /// </summary>
        /// <returns></returns>
        public virtual string GetSequenceDDL(SequenceInfo sequence, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder sbSequence = new StringBuilder();

            OnScriptCreated(NodeKind.Sequence, sequence.ID, Common.ScriptGenerationStage.Begin, sbSequence);

                sbSequence.AppendFormat("CREATE SEQUENCE {0}",sequence.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)  );
                sbSequence.AppendLine();
                sbSequence.AppendFormat("\tINCREMENT BY {0}", sequence.IncrementBy).AppendLine();
                //we don't know the max value so we compute it using the increment by value
                //if increment by is negative the max value should be MIN INT64 otherwise MAX INT64.
                long maxValue = long.MaxValue;
                
                // With a negative increment the default upper bound is taken to be long.MinValue,
                // so only that value is scripted as NO MAXVALUE.
                if (sequence.IncrementBy < 0)
                    maxValue = long.MinValue;
                
                // A minimum of 1 is treated as the default and written as "NO MINVALUE"; any other
                // value is written explicitly.
                sbSequence.AppendFormat("\t{0}MINVALUE {1}",sequence.MinValue == 1 ? "NO " : string.Empty,sequence.MinValue == 1 ? string.Empty : sequence.MinValue.ToString()).AppendLine();
                sbSequence.AppendFormat("\t{0}MAXVALUE {1}",sequence.MaxValue == maxValue ? "NO " : string.Empty,sequence.MaxValue == maxValue ? string.Empty : sequence.MaxValue.ToString()).AppendLine();
                
                // A start value of zero or less is left out, so the server default applies.
                if (sequence.StartWith > 0)
                {
                    sbSequence.AppendFormat("\tSTART WITH {0}", sequence.StartWith).AppendLine();
                }
                
                // A cache of 1 is the default and is not written.
                if (sequence.CacheCount > 1)
                {
                    sbSequence.AppendFormat("\tCACHE {0}",sequence.CacheCount).AppendLine();
                }
                
                // The semicolon is always placed on the CYCLE line, because that line is the last
                // clause of the statement.
                sbSequence.AppendFormat("\t{0}CYCLE;", sequence.Cycle ? string.Empty : "NO ").AppendLine();
            
                if (scriptComments && !string.IsNullOrEmpty(sequence.Description))
                {
                    sbSequence.AppendLine().AppendFormat("COMMENT ON SEQUENCE {0} IS '{1}';",
                                                         sequence.FormatName(scriptOwner,
                                                         useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                                                         SqlUtils.DoubleStringQuotes(sequence.Description)).AppendLine();
                }

            OnScriptCreated(NodeKind.Sequence, sequence.ID, Common.ScriptGenerationStage.End, sbSequence);
            
            return sbSequence.AppendLine().ToString();
        }

        /// <summary>
        /// Generates a dictionary insert script base on the values received
        /// </summary>
        /// <returns></returns>
        public virtual string GetDictionaryScript(DictionaryInfo dictionary, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // Only the first DataTable of the data set is scripted.
            DataTable table = dictionary.Data != null && dictionary.Data.Tables.Count >0 ? 
                              dictionary.Data.Tables[0] : null;
            
            // With no rows or no columns, no events are raised and an empty string is returned.
            if (table != null && table.Rows != null && table.Rows.Count > 0 &&
                 table.Columns != null && table.Columns.Count > 0)
            {
                StringBuilder sbResult = new StringBuilder();

                OnScriptCreated(NodeKind.Dictionary, dictionary.ID, Common.ScriptGenerationStage.Begin, sbResult);

                sbResult.AppendFormat("INSERT INTO {0} (", dictionary.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
                
                int index;
                
                for (index = 0; index < table.Columns.Count; index++)
                {
                    sbResult.AppendFormat("\t{0}{1}", 
                          SqlUtils.GetQuotedIdentifier(table.Columns[index].ColumnName,useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                          index < table.Columns.Count - 1 ? "," : string.Empty).AppendLine();
                }
                
                sbResult.Append(") VALUES (").AppendLine();
                // The literal "{0}" is kept as a placeholder. Each row's value list is later
                // substituted into this template with AppendFormat.
                sbResult.Append("{0});").AppendLine();
                
                //save this string for later use
                string insertTemplate = sbResult.ToString();
                //clear the result builder
                sbResult.Remove(0, sbResult.Length);
                //process the rows of data
                foreach (DataRow line in table.Rows)
                {
                    var builder = new StringBuilder();
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        // Database nulls become an unquoted NULL.
                        if (line.IsNull(i))
                        {
                            builder.AppendFormat("\tNULL{0}", i < table.Columns.Count - 1 ? "," : string.Empty).AppendLine();
                        }
                        else
                        {
                            object valueObj = line[i];
                            string value = Convert.ToString(valueObj);
                            var needQuotes = false;
                            if (valueObj is string)
                            {
                                needQuotes = true;
                                value = SqlUtils.DoubleStringQuotes(value);
                            }
                            else if (valueObj is DateTime)
                            {
                                needQuotes = true;
                                // The FFFFFF specifier drops trailing zero fractions, so 12:30:05
                                // plus 500 ms is written as "12:30:05.5", and a value with no
                                // fraction has no dot at all.
                                value = ((DateTime) valueObj).ToString("yyyy-MM-dd HH:mm:ss.FFFFFF");
                            }
                            else if (valueObj is double ||
                                     valueObj is float ||
                                     valueObj is decimal ||
                                     valueObj is short ||
                                     valueObj is int ||
                                     valueObj is long)
                            {
                                // Convert.ToString follows the current culture, so separators are
                                // normalised here. For example "1 234,5" becomes "1234.5".
                                value = value.Replace(',', '.').
                                    Replace(" ",string.Empty);
                            }
                            // Strings and dates are wrapped in single quotes. Numbers and all
                            // other types are written exactly as converted.
                            builder.AppendFormat("\t{2}{0}{2}{1}", value, i < table.Columns.Count - 1 ? "," : string.Empty,
                                                  needQuotes ? "'" : string.Empty).AppendLine();
                        }
                    }
                    // Each row produces its own INSERT statement, not a multi-row VALUES list.
                    sbResult.AppendFormat(insertTemplate, builder.ToString()).AppendLine();
                }

                OnScriptCreated(NodeKind.Dictionary, dictionary.ID, Common.ScriptGenerationStage.End, sbResult);

                return sbResult.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Get the synonym DDL local and external
        /// </summary>
        /// <returns>The DDL to create a synonym</returns>
        public virtual string GetSynonymDDL(SynonymInfo synonym, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // Synonyms are not scripted; this always returns an empty string.
            return string.Empty;
        }
        
        /// <summary>
        /// Get DDL for a database with the related privileges to a specific user
        /// </summary>
        /// <returns>DDL and privileges information</returns>
        public virtual string GetDBDDL(DatabaseInfo db, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder sbDatabase = new StringBuilder();

            OnScriptCreated(NodeKind.DB, db.ID, Common.ScriptGenerationStage.Begin, sbDatabase);

            // Database names are never qualified with an owner.
            sbDatabase.AppendFormat("CREATE DATABASE {0}", db.FormatName(false, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                //Owner cannot be qualified
            
            if ((scriptOwner && !string.IsNullOrEmpty(db.Owner))
                || !string.IsNullOrEmpty(db.Collation) 
                || !string.IsNullOrEmpty(db.TableSpace))
            {
                // WITH is written only when at least one option may follow. If only a tablespace
                // is set and tablespaces are not supported, a bare WITH remains.
                sbDatabase.Append(" WITH").AppendLine();

                if (scriptOwner && !string.IsNullOrEmpty(db.Owner))
                {
                    sbDatabase.AppendFormat("\tOWNER = {0}", SqlUtils.GetQuotedIdentifier(db.Owner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
                }

                if (!string.IsNullOrEmpty(db.Collation))
                {
                    // The collation value is emitted as the ENCODING option.
                    sbDatabase.AppendFormat("\tENCODING = '{0}'", SqlUtils.DoubleStringQuotes(db.Collation)).AppendLine();
                }

                if (!string.IsNullOrEmpty(db.TableSpace)
                    && ServerFeatureEvaluator.Supports(Features, ServerFeatures.TableSpace))
                {
                    // The tablespace is written only when the server supports tablespaces.
                    sbDatabase.AppendFormat("\tTABLESPACE = {0}", SqlUtils.GetQuotedIdentifier(db.TableSpace, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
                }
            }
            // Trimming lets the semicolon end the last option line.
            sbDatabase = StringUtils.TrimEnd(sbDatabase).AppendLine(";");
            
            if (scriptComments && !string.IsNullOrEmpty(db.Description))
            {
                // Like CREATE DATABASE, the comment uses the name without an owner.
                sbDatabase.AppendLine().AppendFormat("COMMENT ON DATABASE {0} IS '{1}';", db.FormatName(false, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                                                     SqlUtils.DoubleStringQuotes(db.Description)).AppendLine();
            }

            OnScriptCreated(NodeKind.DB, db.ID, Common.ScriptGenerationStage.End, sbDatabase);

            return sbDatabase.AppendLine().ToString();
            
        }

        /// <summary>
        /// Returns the mapping from a slice ID to the count of rows that reside on it
        /// </summary>
        /// <param name="tableName">Name of the table to check</param>
        /// <param name="tableID">Unique ID of the table (could be 0)</param>
        /// <param name="commandTimeout">Command time out for DB queries</param>
        /// <returns>Dictionary containing the slice to count rows relationship (key is slice id)</returns>
        public virtual System.Collections.Generic.Dictionary<long, DataSliceCountEntity> GetTableDistribution(long tableID, string tableName, int commandTimeout, VersionInfo version, out bool supportsDeletedCount)
        {
            // The out flag is always false and the dictionary always empty, so callers get no
            // per-slice counts here.
            supportsDeletedCount = false;
            //no data slies concept in postgresql - return an empty list of tables
            return new Dictionary<long, DataSliceCountEntity>();
        }

        
        /// <summary>
        /// Gets the DDL to redistribute the table
        /// </summary>
        /// <returns>script to redistribute the table data to available systems</returns>
        public virtual string GetRedistributeTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, 
            List<PKColumnInfo> pk,List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes,
            List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy, 
            bool ShowSchema, bool UseQuotedIdentifiers
            , bool IsLowerCaseServer, bool IsCaseSensitiveServer
            )
        {
            // Redistribution is not scripted; this always returns an empty string.
            return string.Empty;
        }

        

        /// <summary>
        /// Generates the script for repopulating the table
        /// </summary>
        /// <returns>the generated script</returns>
        public virtual string GetRepopulateTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns,
            List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes,
            List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy, 
            bool ShowSchema, bool UseQuotedIdentifiers,
            bool IsLowerCaseServer, bool IsCaseSensitiveServer)
        {
            // Two independent GUIDs with the dashes stripped give 32 hex characters each, so a
            // table "orders" gets a copy name like "orders_" followed by those 32 characters, and
            // the copy and the move names cannot collide with each other or with the original.
            string tempTableIdentifierSuffix = tableInfo.Name + "_" + Guid.NewGuid().ToString().Replace("-", string.Empty);
            // The move name receives the original table during the swap and is dropped afterwards;
            // it has to differ from the copy name or the second rename would fail.
            string moveTableIdentifierSuffix = tableInfo.Name + "_" + Guid.NewGuid().ToString().Replace("-", string.Empty);
            
            DBObjectInfo table_copy = new DBObjectInfo(tableInfo.ID,tableInfo.Owner,tableInfo.Schema, tempTableIdentifierSuffix, tableInfo.Description);
            DBObjectInfo table_move = new DBObjectInfo(tableInfo.ID,tableInfo.Owner,tableInfo.Schema, moveTableIdentifierSuffix, tableInfo.Description);
            
            
            StringBuilder sbScript = new StringBuilder();
            // The copy is created with columns only. Keys, indexes, checks and triggers are passed
            // as null, so the bulk insert runs without constraint checks and they are all added
            // later against the final name.
            sbScript.Append(GetTableDDL(table_copy, columns, null,null,null,null,null,null,ShowSchema, UseQuotedIdentifiers,false, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine();
            // SELECT * relies on the copy having exactly the same columns in the same order as the
            // source, which holds because the copy DDL is built from the same column list.
            sbScript.AppendFormat("INSERT INTO {0}\r\nSELECT * FROM {1}",table_copy.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer), tableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer));
            if (orderBy != null && orderBy.Count > 0)
            {
                // Rows are inserted in the requested order so the new table is physically laid out
                // by these columns. Order-by names are never quoted, whatever the quoting setting.
                sbScript.AppendLine().Append(" ORDER BY").AppendLine();
                
                for (int index = 0; index < orderBy.Count; index++)
                {
                    sbScript.AppendFormat("\t{0}", SqlUtils.GetQuotedIdentifier(orderBy[index].Name, false, IsLowerCaseServer, IsCaseSensitiveServer));
                    if (index < orderBy.Count - 1)
                    {
                        sbScript.Append(",").AppendLine();
                    }
                }
            }
            
            // This terminates the INSERT whether or not an ORDER BY was appended.
            sbScript.Append(";").AppendLine().AppendLine();    
            
            // The swap order matters. The original is first moved aside, so its name is free
            // before the copy takes it over in the next statement.
            sbScript.AppendFormat("ALTER TABLE {0} RENAME TO {1};", tableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer), table_move.FormatName(false, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine().AppendLine();
                
            // After this rename the copy answers to the original name, and every later statement
            // in the script targets that name.
            sbScript.AppendFormat("ALTER TABLE {0} RENAME TO {1};", table_copy.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer), tableInfo.FormatName(false, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine().AppendLine();
            // A freshly created table belongs to whoever runs the script, so ownership is handed
            // back to the original owner.
            sbScript.AppendFormat("ALTER TABLE {0} OWNER TO {1};", tableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer), tableInfo.GetOwner(UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine().AppendLine();
                
            // The old data is dropped only after both renames. If a rename fails, the original
            // rows still exist under the move name.
            sbScript.AppendFormat("DROP TABLE {0};", table_move.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine();
                
            // Keys, indexes, checks and triggers are created after the swap, so their names and
            // references bind to the final table name rather than the temporary one.
            GetPrimaryKeyDDL(sbScript, tableInfo, pk, ShowSchema, UseQuotedIdentifiers, true, IsLowerCaseServer, IsCaseSensitiveServer);    
            GetForeignKeysDDL(sbScript, tableInfo, fk, ShowSchema, UseQuotedIdentifiers, true, IsLowerCaseServer, IsCaseSensitiveServer);
            GetUniqueKeysDDL(sbScript, tableInfo, uk, ShowSchema, UseQuotedIdentifiers, true, IsLowerCaseServer, IsCaseSensitiveServer);
            GetIndexesDDL(sbScript, tableInfo, indexes, ShowSchema, UseQuotedIdentifiers, true, IsLowerCaseServer, IsCaseSensitiveServer, false);
            GetCheckConstraintsDDL(sbScript, tableInfo, checks, ShowSchema, UseQuotedIdentifiers, true, IsLowerCaseServer, IsCaseSensitiveServer);
            GetTriggersDDL(sbScript, tableInfo, triggers, ShowSchema, UseQuotedIdentifiers, true, IsLowerCaseServer, IsCaseSensitiveServer, false);
        
            // Comments on the table and its columns are scripted against the final name, because
            // the copy was created without them.
            GetTableCommentsDDL(sbScript, tableInfo, columns, ShowSchema,UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);

            // Statistics gathered on the old table do not follow the new one, so ANALYZE refreshes
            // them for the planner.
            sbScript.AppendLine().AppendFormat("ANALYZE {0};", tableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine();
            
            return sbScript.ToString();
        }

        

        
        /// <summary>
        /// Creates the DDL for the selected database
        /// </summary>
        /// <param name="fileName">Name of the output script file</param>
        /// <param name="db">Database information</param>
        /// <param name="scriptDB">True if the script should contain database script</param>
        /// <param name="useQuotedIdentifiers">Whether the entities should use quoted identifiers or not</param>
        /// <param name="scriptOwner">Whether the entity names should be qualified with the owner name</param>
        /// <param name="tables">Tables to be scripted - null to script all</param>
        /// <param name="views">Views to be scripted - null to script all</param>
        /// <param name="extTables">External tables to be scripted - null to script all</param>
        /// <param name="sequences">Sequences to be scripted - null to script all</param>
        /// <param name="dictionaries">Dictionaries to be scripted - null to script all</param>
        /// <param name="matViews">Materialized views to be scripted - null to script all</param>
        /// <param name="sps">Stored procedures</param>
        /// <param name="udfs">User defined functions</param>
        /// <param name="udas">User defined aggregates</param>
        /// <param name="synonyms">Synonyms list to be scripted</param>
        /// <param name="columns">Dictionary containing the columns information for each table or null to skip table columns info</param>
        /// <param name="pKeys">Dictionary containing the pkeys information for each table or null to skip table pkeys info</param>
        /// <param name="fKeys">Dictionary containing the fkeys information for each table or null to skip table fkeys info</param>
        /// <param name="uKeys">Dictionary containing the unique keys information for each table or null to skip table unique keys info</param>
        /// <param name="indexes">Dictionary containing the indexes information for each table or null to skip table indexes info</param>
        /// <param name="viewIndexes">Dictionary containing the indexes information for each mat view or null to skip index info</param>
        /// <param name="checks">Dictionary containing the check constraints information for each table or null to skip table check constraints info</param>
        /// <param name="triggers">Dictionary containing the triggers information for each table or null to skip table triggers info</param>
        /// <param name="viewTriggers">Dictionary containing the triggers information for each view or null to skip view triggers info</param>
        /// <param name="viewDefinitions">Dictionary containing the view definition for each view or null to skip views</param>
        /// <param name="extTableOptions">Dictionary containing the external tables information for each view or null to skip externakl tables</param>
        /// <param name="matViewDefinitions">Dictionary containing the view definition for each materialized view or null to skip materialized views</param>
        /// <param name="spsDefinitions">Dictionary containing the metadata for each sp or null to not script sps</param>
        /// <param name="udfsDefinitions">Dictionary containing the metadata for each udf or null not to script udfs</param>
        /// <param name="udasDefinitions">Dictionary containing the metadata for each uda or null not to script udas</param>
        /// <param name="warnings">List of warnings returned by the method</param>
        /// <param name="outputFileCreated">Whether one or more script files has been created (even if partially)</param>

        public virtual void CreateDDL(string fileName, DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner,
                                      List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables, 
                                      List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews, 
                                      List<ProcedureInfo> sps,List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions, 
                                      List<SynonymInfo> synonyms, Dictionary<long, List<ColumnInfo>> columns, 
                                      Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys, Dictionary<long, List<UKColumnsInfo>> uKeys, 
                                      Dictionary<long, List<IndexInfo>> indexes, Dictionary<long, List<IndexInfo>> viewIndexes,
                                      Dictionary<long, List<CheckConstraintInfo>> checks, Dictionary<long, List<TriggerInfo>> triggers,
                                      Dictionary<long, List<TriggerInfo>> viewTriggers, Dictionary<long, ViewInfo> viewDefinitions, 
                                      Dictionary<long, ExtTableInfo> extTableOptions, Dictionary<long, ViewInfo> matViewDefinitions, 
                                      Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions,
                                      Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, UDFInfo> udfDefinitions, 
                                      Dictionary<long, AggregateInfo> udaDefinitions, Dictionary<long, UDFInfo> windowFunctionDefinitions,
                                      List<string> warnings, ref bool outputFileCreated,
                                      bool isLowerCaseSystem, bool isCaseSensitiveSystem) 
        {
            // FileMode.Create truncates any existing file. Other processes may read the file while
            // it is written but may not write to it.
            using (FileStream fStream = File.Open(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
            {
                // The flag is set as soon as the file exists, before any writing, so the caller
                // knows a partial file may be left if WriteDDL throws.
                outputFileCreated = true;

                // Disposing the writer flushes the buffered text and closes the underlying stream.
                using (StreamWriter sw = new StreamWriter(fStream))
                {
                    this.WriteDDL(db,
                                  scriptDB,
                                  useQuotedIdentifiers,
                                  scriptOwner,
                                  tables,
                                  views,
                                  extTables,
                                  sequences,
                                  dictionaries,
                                  matViews,
                                  sps,
                                  scalarFunctions,
                                  tableFunctions,
                                  udfs,
                                  udas,
                                  windowFunctions,
                                  synonyms,
                                  columns,
                                  pKeys,
                                  fKeys,
                                  uKeys,
                                  indexes,
                                  viewIndexes,
                                  checks,
                                  triggers,
                                  viewTriggers,
                                  viewDefinitions,
                                  extTableOptions,
                                  matViewDefinitions,
                                  spsDefinitions,
                                  scalarFunctionDefinitions,
                                  tableFunctionDefinitions,
                                  udfDefinitions,
                                  udaDefinitions,
                                  windowFunctionDefinitions,
                                  warnings,
                                  sw,
                                  isLowerCaseSystem,
                                  isCaseSensitiveSystem);
                }
            }
        }
    }
}
