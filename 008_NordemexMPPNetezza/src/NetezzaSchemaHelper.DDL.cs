/*
 * Builds Netezza SQL text for stored procedures, external tables, load USING clauses, sequences,
 * dictionary data inserts, synonyms and databases, and reads per-slice row counts for a table.
 * Most script builders write into a StringBuilder and call OnScriptCreated with StageStart before
 * writing and StageFinish after, passing the same builder both times. External table and load
 * options are written only when their value differs from a fixed default the code compares
 * against, so the output lists only non-default settings. GetTableDistribution is the only method
 * here that runs queries through DataProvider, and it turns a session setting on and back off
 * around its read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Netezza
{
	public partial class NetezzaSchemaHelper : ISchemaHelper, IDisposable
    {
        #region Script Definitions

        #region Stored Procedures

        /// <summary>
        /// Returns SQL DDL for stored procedure identified by ID
        /// </summary>
        /// <param name="sp">Stored procedure ID</param>
        /// <param name="scriptOwner">Owner</param>
        /// <param name="useQuotedIdentifiers">Use quoted identifiers</param>
        /// <returns>SQL DDL</returns>
        public string GetSPDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // The builder is handed to OnScriptCreated before any DDL is written and again at
            // StageFinish, so anything added at StageStart lands ahead of the CREATE statement.
            StringBuilder script = new StringBuilder();
            this.OnScriptCreated(NodeKind.Procedure, sp.ID, ScriptGenerationStage.StageStart, script);

            // At most one leading and one trailing "\n" is removed, because the template already
            // puts line breaks around the body. For example, "\nBEGIN ... END;\n" becomes "BEGIN
            // ... END;". A body ending in "\r\n" loses only the "\n".
            string body = sp.Body;

            if (body.StartsWith("\n"))
            {
                body = body.Substring(1, body.Length - 1);
            }

            if (body.EndsWith("\n"))
            {
                body = body.Substring(0, body.Length - 1);
            }

            // The comparison ignores case, so "character varying" also becomes "character
            // varying(ANY)". Any other return type is written as stored.
            string result = sp.Result;
            if (string.Compare(result, "CHARACTER VARYING", true) == 0)
            {
                result += "(ANY)";
            }

            // Arguments follows the name with no separator, and EXECUTE AS CALLER is added only
            // when ExecAsOwner is false. The template's line breaks are "\r\n", and AppendLine
            // adds the platform newline after END_PROC;.
            script.AppendFormat("CREATE OR REPLACE PROCEDURE {0}{1}\r\nRETURNS {2}{3}\r\nLANGUAGE NZPLSQL AS\r\nBEGIN_PROC\r\n{4}\r\nEND_PROC;"
                , sp.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)
                , sp.Arguments
                , result
                , sp.ExecAsOwner ? string.Empty: " EXECUTE AS CALLER"
                , body).AppendLine();

            // The comment statement is written only when comments are requested and the
            // description is non-empty. The description goes through SqlUtils.DoubleStringQuotes
            // before it is placed inside single quotes.
            if (scriptComments && !string.IsNullOrEmpty(sp.Description))
            {
                script.AppendFormat(@"COMMENT ON PROCEDURE {0} IS '{1}';", sp.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.DoubleStringQuotes(sp.Description)).AppendLine();
            }

            this.OnScriptCreated(NodeKind.Procedure, sp.ID, ScriptGenerationStage.StageFinish, script);
            // The trailing AppendLine leaves a blank line, so scripts joined one after another
            // stay separated.
            return script.AppendLine().ToString();
        }

        /// <summary>
        /// This overload always scripts the description comment by passing true for scriptComments.
        /// </summary>
        public string GetSPDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return GetSPDDL(sp, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
        }

        public string GetDropSPDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // The drop statement uses the bare procedure name with no owner, followed by the
            // Arguments text so the signature picks the matching procedure. No OnScriptCreated
            // events are raised here.
            return string.Format("DROP PROCEDURE {0}{1};", SqlUtils.GetQuotedIdentifier(sp.Name, false, isLowerCaseSystem, isCaseSensitiveSystem), sp.Arguments);
        }
        #endregion

        #region External Tables

        /// <summary>
        /// Column DDL and USING options come from the column list and from the options cast to
        /// ExtTableInfoNetezza. The start and finish events are raised whatever the options are.
        /// </summary>
        public string GetExtTableDDL(DBObjectInfo table, ExtTableInfo options, List<ColumnInfo> columns, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder script = new StringBuilder();
            this.OnScriptCreated(NodeKind.ExternalTable, table.ID, ScriptGenerationStage.StageStart, script);

            ExtTableInfoNetezza opts = options as ExtTableInfoNetezza;
            
            // When options is null, no statement is written, and the result holds only what the
            // event handlers add plus a trailing newline.
            if(options != null)
            {
                script.AppendFormat(@"CREATE EXTERNAL TABLE {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
                script.AppendLine("(");

                // Each column gets a comma except the last one. NOT NULL is added for IsNotNull,
                // and DEFAULT is added only for a non-empty DefaultValue.
                for (int i = 0; i < columns.Count; i++)
                {
                    ColumnInfo column = columns[i];
                    script.AppendFormat(@"	{0} {1}{2}{3}", SqlUtils.GetQuotedIdentifier(column.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), column.Type, column.IsNotNull ? " NOT NULL" : string.Empty, string.IsNullOrEmpty(column.DefaultValue) ? string.Empty : " DEFAULT " + column.DefaultValue);
                    script.AppendLine(i < columns.Count - 1 ? "," : string.Empty);
                }
                script.AppendLine(")");
                
                script.AppendLine("USING");
                script.AppendLine("(");

                // From here on, each option is emitted only when it differs from the value the
                // code treats as the default. These comparisons are case-sensitive string
                // compares, so "ymd" would still be written as DATESTYLE.
                if (opts.DataObject.Length > 0)
                {
                    script.AppendFormat(@"	DATAOBJECT('{0}')", opts.DataObject.Replace("\\", "\\\\")).AppendLine();
                }
                if (opts.MaxErrors != 1)
                {
                    script.AppendFormat(@"	MAXERRORS {0}", opts.MaxErrors).AppendLine();
                }
                if (opts.Delimiter != "|")
                {
                    // A delimiter text longer than one character that starts with "delimiter" (any
                    // case) is written verbatim after the keyword. Everything else goes through
                    // DelimiterToLiteral, which adds quotes where needed.
                    if (opts.Delimiter.Length > 1 && opts.Delimiter.ToLower().StartsWith("delimiter"))
                    {
                        script.AppendFormat(@"	DELIMITER {0}", opts.Delimiter).AppendLine();
                    }
                    else
                    {
                        string delim = DelimiterToLiteral(opts.Delimiter, true);
                        script.AppendFormat(@"	DELIMITER {0}", delim).AppendLine();
                    }
                }
                if (opts.DateStyle != "YMD")
                {
                    script.AppendFormat(@"	DATESTYLE '{0}'", opts.DateStyle).AppendLine();
                }
                if (opts.QuotedValue != "NO")
                {
                    script.AppendFormat(@"	QUOTEDVALUE '{0}'", opts.QuotedValue).AppendLine();
                }
                if (opts.NullValue != "NULL")
                {
                    script.AppendFormat(@"	NULLVALUE '{0}'", opts.NullValue).AppendLine();
                }
                if (opts.Escape.Length > 0)
                {
                    script.AppendFormat(@"	ESCAPECHAR '{0}'", opts.Escape).AppendLine();
                }
                if (opts.CrInString)
                {
                    script.AppendFormat(@"	CRINSTRING TRUE").AppendLine();
                }
                if (opts.TruncString)
                {
                    script.AppendFormat(@"	TRUNCSTRING TRUE").AppendLine();
                }
                if (opts.DateDelim != "-")
                {
                    script.AppendFormat(@"	DATEDELIM '{0}'", opts.DateDelim).AppendLine();
                }
                if (opts.TimeStyle != "YMD")
                {
                    script.AppendFormat(@"	TIMESTYLE '{0}'", opts.TimeStyle).AppendLine();
                }
                if (opts.TimeDelim != ":")
                {
                    script.AppendFormat(@"	TIMEDELIM '{0}'", opts.TimeDelim).AppendLine();
                }
                if (opts.BoolStyle != "1_0")
                {
                    script.AppendFormat(@"	BOOLSTYLE '{0}'", opts.BoolStyle).AppendLine();
                }
                if (opts.CtrlChars)
                {
                    script.AppendFormat(@"	CTRLCHARS TRUE").AppendLine();
                }
                if (opts.LogDir.Length > 0)
                {
                    script.AppendFormat(@"	LOGDIR '{0}'", opts.LogDir).AppendLine();
                }
                if (opts.MaxRows > 0)
                {
                    script.AppendFormat(@"	MAXROWS {0}", opts.MaxRows).AppendLine();
                }
                if (opts.RequireQuotes)
                {
                    script.AppendFormat(@"	REQUIREQUOTES TRUE").AppendLine();
                }
                if (opts.IgnoreZero)
                {
                    script.AppendFormat(@"	IGNOREZERO TRUE").AppendLine();
                }
                if (opts.TimeExtraZeros)
                {
                    script.AppendFormat(@"	TIMEEXTRAZEROS TRUE").AppendLine();
                }
                // A Y2Base of 0 means the option is left out.
                if (opts.Y2Base != 0)
                {
                    script.AppendFormat(@"	Y2BASE {0}", opts.Y2Base).AppendLine();
                }
                if (opts.FillRecord)
                {
                    script.AppendFormat(@"	FILLRECORD TRUE").AppendLine();
                }
                if (opts.Format != "TEXT")
                {
                    script.AppendFormat(@"	FORMAT '{0}'", opts.Format).AppendLine();
                }
                if (opts.Compress)
                {
                    script.AppendFormat(@"	COMPRESS TRUE").AppendLine();
                }
                if (opts.Encoding != "LATIN9")
                {
                    script.AppendFormat(@"	ENCODING '{0}'", opts.Encoding).AppendLine();
                }
                if (opts.RemoteSource.Length > 0)
                {
                    script.AppendFormat(@"	REMOTESOURCE '{0}'", opts.RemoteSource).AppendLine();
                }
                // The compared default, 8388608, equals 8 × 1024 × 1024. Any other buffer size is
                // written as a number.
                if (opts.SocketBufSize != 8388608)
                {
                    script.AppendFormat(@"	SOCKETBUFSIZE {0}", opts.SocketBufSize).AppendLine();
                }
                if (opts.SkipRows != 0)
                {
                    script.AppendFormat(@"	SKIPROWS {0}", opts.SkipRows).AppendLine();
                }
                script.AppendLine(");");

                if (scriptComments && !string.IsNullOrEmpty(table.Description))
                {
                    // The comment names the table through GetName, not FormatName as the CREATE
                    // line does.
                    script.AppendFormat(@"COMMENT ON TABLE {0} IS '{1}';", table.GetName(false, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.DoubleStringQuotes(table.Description)).AppendLine();
                }
            }

            this.OnScriptCreated(NodeKind.ExternalTable, table.ID, ScriptGenerationStage.StageFinish, script);
            return script.AppendLine().ToString();
        }

        /// <summary>
        /// Turns a delimiter into the text written after DELIMITER. Escapable single characters
        /// become backslash sequences, so a tab gives \t, or '\t' when quoted. A single quote
        /// becomes \' and is then passed through DoubleStringQuotes before quoting. Other control
        /// characters and characters above 127 become their numeric code with no quotes, so char 1
        /// gives 1. An ordinary printable character such as ';' gives ';'. Strings of zero or
        /// several characters are returned unchanged and unquoted.
        /// </summary>
        public static string DelimiterToLiteral(string delimiter, bool addQuotesIfNeeded)
        {
            string delim = delimiter;
            bool quotationRequired = true;
            if (delimiter.Length == 1)
            {
                char c = delimiter[0];
                switch (c)
                {
                    case '\r':
                        delim = @"\r";
                        break;
                    case '\n':
                        delim = @"\n";
                        break;
                    case '\t':
                        delim = @"\t";
                        break;
                    case '\b':
                        delim = @"\b";
                        break;
                    case '\f':
                        delim = @"\f";
                        break;
                    case '\\':
                        delim = @"\\";
                        break;
                    case '\'':
                        delim = @"\'";
                        break;
                    case '"':
                        delim = @"\""";
                        break;
                    default:
                        // Characters below space or above 127 that the cases above did not match
                        // are written as their numeric value, and numbers are never quoted.
                        if (c > 127 || c < ' ')
                        {
                            quotationRequired = false;
                            delim = ((short)c).ToString();
                        }
                        break;
                }
            }
            else
            {
                quotationRequired = false;
            }

            // With addQuotesIfNeeded false, the escaped text is returned without surrounding
            // quotes even when quoting would be required.
            if (addQuotesIfNeeded)
            {
                if (quotationRequired)
                {
                    delim = "'" + SqlUtils.DoubleStringQuotes(delim) + "'";
                }
            }

            return delim;
        }

        /// <summary>
        /// Builds the USING option list for a data load from LoadDataParams. With includeUsing
        /// false, only the option lines are returned, so a caller can embed them in its own clause.
        /// Unlike GetExtTableDDL, there is no DataObject, Escape, FillRecord or Compress handling,
        /// TimeStyle's default is "24HOUR", and several checks ignore case. No script events are
        /// raised.
        /// </summary>
        public string GetExtTableUsingClause(LoadDataParams options, bool includeUsing)
        {
            StringBuilder script = new StringBuilder();
            if (includeUsing)
            {
                script.AppendLine("USING");
                script.AppendLine("(");
            }

            if (options.MaxErrors != 1)
            {
                script.AppendFormat(@"	MAXERRORS {0}", options.MaxErrors).AppendLine();
            }
            if (options.Delimiter != "|")
            {
                if (options.Delimiter.Length > 1 && options.Delimiter.ToLower().StartsWith("delimiter"))
                {
                    script.AppendFormat(@"	DELIMITER {0}", options.Delimiter).AppendLine();
                }
                else
                {
                    string delim = DelimiterToLiteral(options.Delimiter, true);
                    script.AppendFormat(@"	DELIMITER {0}", delim).AppendLine();
                }
            }
            // The check ignores case, so "ymd" counts as the default and is not written.
            if (string.Compare(options.DateStyle, "YMD", true) != 0)
            {
                script.AppendFormat(@"	DATESTYLE '{0}'", options.DateStyle).AppendLine();
            }
            if (string.Compare(options.QuotedValue, "NO", true) != 0)
            {
                script.AppendFormat(@"	QUOTEDVALUE '{0}'", options.QuotedValue).AppendLine();
            }
            // Unlike the neighbouring checks, this one is case-sensitive, so "null" is written as
            // NULLVALUE 'null'.
            if (string.Compare(options.NullValue, "NULL", false) != 0)
            {
                script.AppendFormat(@"	NULLVALUE '{0}'", options.NullValue).AppendLine();
            }
            if (options.CrInString)
            {
                script.AppendFormat(@"	CRINSTRING TRUE").AppendLine();
            }
            if (options.TruncString)
            {
                script.AppendFormat(@"	TRUNCSTRING TRUE").AppendLine();
            }
            if (options.DateDelim != "-")
            {
                script.AppendFormat(@"	DATEDELIM '{0}'", options.DateDelim).AppendLine();
            }
            // The default here is 24HOUR, not the YMD that GetExtTableDDL compares TimeStyle
            // against.
            if (string.Compare(options.TimeStyle, "24HOUR", true) != 0)
            {
                script.AppendFormat(@"	TIMESTYLE '{0}'", options.TimeStyle).AppendLine();
            }
            if (options.TimeDelim != ":")
            {
                script.AppendFormat(@"	TIMEDELIM '{0}'", options.TimeDelim).AppendLine();
            }
            if (options.BoolStyle != "1_0")
            {
                script.AppendFormat(@"	BOOLSTYLE '{0}'", options.BoolStyle).AppendLine();
            }
            if (options.CtrlChars)
            {
                script.AppendFormat(@"	CTRLCHARS TRUE").AppendLine();
            }
            if (options.LogDir.Length > 0)
            {
                // Backslashes are doubled and single quotes are doubled for the quoted literal.
                // For example, C:\logs\it's becomes 'C:\\logs\\it''s'.
                script.AppendFormat(@"	LOGDIR '{0}'", options.LogDir.Replace("\\", "\\\\").Replace(@"'", @"''")).AppendLine();
            }
            if (options.MaxRows > 0)
            {
                script.AppendFormat(@"	MAXROWS {0}", options.MaxRows).AppendLine();
            }
            if (options.RequireQuotes)
            {
                script.AppendFormat(@"	REQUIREQUOTES TRUE").AppendLine();
            }
            if (options.IgnoreZero)
            {
                script.AppendFormat(@"	IGNOREZERO TRUE").AppendLine();
            }
            if (options.TimeExtraZeros)
            {
                script.AppendFormat(@"	TIMEEXTRAZEROS TRUE").AppendLine();
            }
            if (options.Y2Base != 0)
            {
                script.AppendFormat(@"	Y2BASE {0}", options.Y2Base).AppendLine();
            }
            if (string.Compare(options.Format, "TEXT", true) != 0)
            {
                script.AppendFormat(@"	FORMAT '{0}'", options.Format).AppendLine();
            }
            if (string.Compare(options.Encoding, "LATIN9", true) != 0)
            {
                script.AppendFormat(@"	ENCODING '{0}'", options.Encoding).AppendLine();
            }
            if (options.SocketBufSize != 8388608)
            {
                script.AppendFormat(@"	SOCKETBUFSIZE {0}", options.SocketBufSize).AppendLine();
            }
            if (options.SkipRows != 0)
            {
                script.AppendFormat(@"	SKIPROWS {0}", options.SkipRows).AppendLine();
            }

            //Defaults:
            script.AppendFormat(@"	REMOTESOURCE 'ODBC'").AppendLine();
            script.AppendFormat(@"	ESCAPECHAR '\'").AppendLine();
            
            // The closing parenthesis has no semicolon, because this clause is meant to be part of
            // a larger statement. The two fixed options above are written whether or not
            // includeUsing is set.
            if (includeUsing)
            {
                script.AppendLine(")");
            }

            return script.ToString();
        }
        #endregion

        #region Sequence

        /// <summary>
        /// Returns SQL DDL for a sequence
        /// </summary>
        /// <param name="sequence">Sequence</param>
        /// <param name="scriptOwner">Script owner</param>
        /// <param name="useQuotedIdentifiers">Use quoted identifiers</param>
        /// <returns>SQL DDL</returns>
        public string GetSequenceDDL(SequenceInfo sequence, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder script = new StringBuilder();
            this.OnScriptCreated(NodeKind.Sequence, sequence.ID, ScriptGenerationStage.StageStart, script);

            // AS with the type name is added only when DataTypeName is non-empty.
            script.AppendFormat(@"CREATE SEQUENCE {0}", sequence.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
            
            if (sequence.DataTypeName.Length > 0)
            {
                script.AppendFormat(@" AS {0}", sequence.DataTypeName);
            }
            script.AppendLine();

            script.AppendFormat(@"	START WITH {0}", sequence.StartWith).AppendLine();
            script.AppendFormat(@"	INCREMENT BY {0}", sequence.IncrementBy).AppendLine();
           
            // The type's maximum from DataTypesHelper is negated for descending sequences, so a
            // MaxValue equal to that negated bound is scripted as NO MAXVALUE. For example, if the
            // helper returned 100 and IncrementBy is -1, a MaxValue of -100 gives NO MAXVALUE.
            long dtMaxValue = DataTypesHelper.GetMaxValueForDataType(sequence.DataTypeName);
            if (sequence.IncrementBy < 0)
            {
                dtMaxValue = -dtMaxValue;
            }
            // A MinValue of exactly 1 is written as "NO MINVALUE" with nothing after it. Any other
            // value, such as 5, gives "MINVALUE 5".
            script.AppendFormat(@"	{0}MINVALUE {1}", sequence.MinValue == 1 ? @"NO " : string.Empty, sequence.MinValue == 1 ? string.Empty : sequence.MinValue.ToString()).AppendLine();
            script.AppendFormat(@"	{0}MAXVALUE {1}", sequence.MaxValue == dtMaxValue ? @"NO " : string.Empty, sequence.MaxValue == dtMaxValue ? string.Empty : sequence.MaxValue.ToString()).AppendLine();

            // The CYCLE or NO CYCLE line ends the CREATE SEQUENCE statement.
            script.AppendFormat(@"	{0}CYCLE;", sequence.Cycle ? string.Empty : "NO ").AppendLine();

            if (scriptComments && !string.IsNullOrEmpty(sequence.Description))
            {
                script.AppendLine().AppendFormat(@"COMMENT ON SEQUENCE {0} IS '{1}';", sequence.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.DoubleStringQuotes(sequence.Description)).AppendLine();
            }

            this.OnScriptCreated(NodeKind.Sequence, sequence.ID, ScriptGenerationStage.StageFinish, script);
            return script.AppendLine().ToString();
        }

		#endregion

		#region Dictionary

		public string GetDictionaryScript(DictionaryInfo dictionary, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// Only the first table of dictionary.Data is scripted. With no data, no rows or no
			// columns, an empty string is returned and no script events are raised.
			DataTable dt = (dictionary.Data != null && dictionary.Data.Tables.Count > 0) ? dictionary.Data.Tables[0] : null;

			if (dt != null && dt.Rows != null && dt.Rows.Count > 0 && dt.Columns != null && dt.Columns.Count > 0)
			{
				DictionaryEntityExtra extra = null;
				// Extra info is looked up by the DataTable instance, and extra stays null when
				// there is no entry, which disables remapping and sequence columns.
				dictionary.ExtraInfos.TryGetValue(dt, out extra);

				StringBuilder script = new StringBuilder();
				this.OnScriptCreated(NodeKind.Dictionary, dictionary.ID, ScriptGenerationStage.StageStart, script);

				#region Insert Prefix

				// This text is a per-row template. A column whose index is in ColumnRemap is named
				// by the remapped value, not by the DataTable column name.
				script.AppendFormat(@"INSERT INTO {0} (", dictionary.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();

				int i;
				for (i = 0; i < dt.Columns.Count; i++)
				{
					string columnName = dt.Columns[i].ColumnName;
					if (extra != null && extra.ColumnRemap.ContainsKey(i))
					{
						columnName = extra.ColumnRemap[i];
					}
					script.AppendFormat(@"	{0}{1}", SqlUtils.GetQuotedIdentifier(columnName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), (i < dt.Columns.Count - 1 ? "," : string.Empty)).AppendLine();
				}

				script.Append(@") VALUES (").AppendLine();
				// The literal "{0}" stays in the template and is later filled with each row's
				// value block when rowPrefix is used as a composite format string.
				script.Append("{0});").AppendLine();

				string rowPrefix = script.ToString();
				// The builder is emptied after the template is captured, so from here on it
				// collects only the row INSERT statements.
				script.Remove(0, script.Length);

				#endregion

				#region Sequence Columns
				Dictionary<int, string> columnSequences = null;
				// Columns mapped to a sequence name get "NEXT VALUE FOR" the quoted sequence in
				// every row, in place of the row's own value.
				if (extra != null && extra.ColumnSequenceNames.Count > 0)
				{
					columnSequences = new Dictionary<int, string>();
					foreach (int colIndex in extra.ColumnSequenceNames.Keys)
					{
						string colSeqNext = string.Format("NEXT VALUE FOR {0}", SqlUtils.GetQuotedIdentifier(extra.ColumnSequenceNames[colIndex], useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
						columnSequences[colIndex] = colSeqNext;
					}
				}
				#endregion

				#region Process Record Rows

				foreach (DataRow dr in dt.Rows)
				{
					StringBuilder sb = new StringBuilder();
					for (i = 0; i < dt.Columns.Count; i++)
					{
						string sequenceNext = string.Empty;
						// The order of checks is: a sequence column first, then a database null,
						// then the actual value. So a sequence column never emits NULL or data.
						if (columnSequences != null && columnSequences.TryGetValue(i, out sequenceNext))
						{
							sb.AppendFormat(@"	{0}{1}", sequenceNext, (i < dt.Columns.Count - 1 ? "," : string.Empty)).AppendLine();
						}
						else if (dr.IsNull(i))
						{
							sb.AppendFormat(@"	NULL{0}", (i < dt.Columns.Count - 1 ? "," : string.Empty)).AppendLine();
						}
						else
						{
							object dtival = dr[i];
							string ival = Convert.ToString(dtival);
							bool quote = false;
							// Strings are passed through DoubleStringQuotes and quoted. DateTime
							// values are quoted in yyyy-MM-dd HH:mm:ss.FFFFFF form, where F digits
							// drop trailing zeros, and the decimal point goes too when the
							// fraction is zero.
							if (dtival is string)
							{
								quote = true;
								ival = SqlUtils.DoubleStringQuotes(ival);
							}
							else if (dtival is DateTime)
							{
								quote = true;
								ival = ((DateTime)dtival).ToString("yyyy-MM-dd HH:mm:ss.FFFFFF");
							}
							else if (dtival is double || dtival is float || dtival is decimal || dtival is Int16 || dtival is Int32 || dtival is Int64)
							{
								// Convert.ToString follows the current culture, so a decimal comma
								// becomes a dot and spaces are removed. For example, "1234,5"
								// becomes 1234.5. Types not listed here, such as bool or byte, are
								// written unquoted exactly as converted.
								ival = ival.Replace(',', '.').Replace(" ", "");
							}
							
							sb.AppendFormat(@"	{2}{0}{2}{1}", ival, (i < dt.Columns.Count - 1 ? "," : string.Empty), quote ? "'" : string.Empty).AppendLine();
						}
					}
					// Each row fills the template, which yields one complete INSERT statement per
					// row followed by a blank line.
					script.AppendFormat(rowPrefix, sb.ToString()).AppendLine();
				}

				#endregion

				// StageFinish is raised once, after all row statements have been added.
				this.OnScriptCreated(NodeKind.Dictionary, dictionary.ID, ScriptGenerationStage.StageFinish, script);

				return script.ToString();
			}
			return string.Empty;
		}
		#endregion

		#region Synonyms

		public string GetSynonymDDL(SynonymInfo synonym, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder script = new StringBuilder();

            this.OnScriptCreated(NodeKind.Synonym, synonym.ID, ScriptGenerationStage.StageStart, script);

            script.AppendFormat(@"CREATE SYNONYM {0}", synonym.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));

            script.AppendLine();

            // The target is the owner-qualified table name, and the database name with a trailing
            // dot is prefixed when RefDB is set. When that qualified name has no dot, one more dot
            // is inserted, giving db..table; with an owner part, the result is db.owner.table.
            string table = SqlUtils.GetQualifiedName(synonym.RefOwner, synonym.RefTable, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            string db = string.IsNullOrEmpty(synonym.RefDB) ? string.Empty : SqlUtils.GetQuotedIdentifier(synonym.RefDB, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem) + ".";

            string forTableRef = db + (db.Length > 0 && table.IndexOf('.') < 0 ? "." : string.Empty) + table;
            
            script.AppendFormat(@"	FOR {0};", forTableRef).AppendLine();

            if (scriptComments && !string.IsNullOrEmpty(synonym.Description))
            {
                script.AppendLine().AppendFormat(@"COMMENT ON SYNONYM {0} IS '{1}';", synonym.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.DoubleStringQuotes(synonym.Description)).AppendLine();
            }

            this.OnScriptCreated(NodeKind.Synonym, synonym.ID, ScriptGenerationStage.StageFinish, script);
            return script.AppendLine().ToString();
        }
        #endregion

        #region Database

        /// <summary>
        /// Returns SQL DDL for a database identified by ID
        /// </summary>
        /// <param name="db">Database</param>
        /// <param name="scriptOwner">Script owner</param>
        /// <param name="useQuotedIdentifiers">Use quoted identifiers</param>
        /// <returns>SQL DDL</returns>
        public string GetDBDDL(DatabaseInfo db, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder script = new StringBuilder();
            this.OnScriptCreated(NodeKind.Database, db.ID, ScriptGenerationStage.StageStart, script);

            script.AppendFormat(@"CREATE DATABASE {0}", db.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
            // Both checks ignore case. If either the charset is not LATIN9 or the collation is not
            // BINARY, the WITH clause is written with both values.
            bool charsetRequired = String.Compare(db.Charset, "LATIN9", true) != 0;
            bool collationRequired = String.Compare(db.Collation, "BINARY", true) != 0;
            if (charsetRequired || collationRequired)
            {
                script.AppendLine().AppendFormat(@"	WITH DEFAULT CHARACTER SET '{0}' COLLATION '{1}'", db.Charset, db.Collation);
            }
            script.AppendLine(@";");

            if (scriptComments && !string.IsNullOrEmpty(db.Description))
            {
                script.AppendLine().AppendFormat(@"COMMENT ON DATABASE {0} IS '{1}';", db.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.DoubleStringQuotes(db.Description)).AppendLine();
            }

            this.OnScriptCreated(NodeKind.Database, db.ID, ScriptGenerationStage.StageFinish, script);
            return script.AppendLine().ToString();
        }
        #endregion

        #endregion

        #region Report

        /// <summary>
        /// Returns table distribution per slice
        /// </summary>
        /// <param name="tableID">Table ID</param>
        /// <param name="tableName">Table name</param>
        /// <param name="commandTimeout">Command timeout</param>
        /// <returns>Dictionary where Key is Slice ID and Value is Rows count in slice</returns>
        public Dictionary<long, DataSliceCountEntity> GetTableDistribution(long tableID, string tableName, int commandTimeout, VersionInfo version, out bool supportsDeletedCount)
        {
            // This method sets the out flag to true on every call.
            supportsDeletedCount = true;
			Dictionary<long, DataSliceCountEntity> result = new Dictionary<long, DataSliceCountEntity>();
            // Rows are grouped by data slice. The second column counts every row, and the third
            // sums 1 for each row whose deletexid is 0.
            string sql = string.Format("select datasliceid, count(*), cast(sum(decode(deletexid, 0, 1, 0)) as BIGINT)\r\n  from {0}\r\n group by datasliceid\r\n order by datasliceid", tableName);
            if (sql.Length > 0)
            {
                // The slice count comes from _V_HWCOMP when version.IsTwinFin is set, otherwise
                // from _V_SPU.
                string sliceCountSql = version.IsTwinFin ? @"select count(*) from _V_HWCOMP where HW_TYPE = 6 and HW_ROLE = 1" : "select count(*) from _V_SPU where SP_ROLE = 1";
                long numOfSlices = Convert.ToInt64(DataProvider.ExecuteScalar(sliceCountSql, CommandType.Text, null));
				// Slices 1 through numOfSlices are pre-filled with zero counts, so slices holding
				// no rows of the table still appear in the result.
				for (short i = 1; i <= numOfSlices; i++)
				{
				    result[i] = new DataSliceCountEntity(0, 0);
				}

                // show_deleted_records is turned on so count(*) also sees deleted rows. The
                // finally block turns it off again even if the read throws.
                DataProvider.ExecuteNonQuery("SET show_deleted_records = 1", CommandType.Text, null);
                try
                {
                    using (IDataReader r = DataProvider.ExecuteReader(sql, CommandType.Text, null))
                    {
                        while (r.Read())
                        {
                            // The slice id is read as a 16-bit value and widened to long for the
                            // dictionary key.
                            long ds = r.GetInt16(0);
                            long row = r.GetInt64(1); //include delete flag
                            long del = r.GetInt64(2);
                            // Each result row replaces its pre-filled zero entry. A slice id above
                            // numOfSlices is added as a new key.
                            result[ds] = new DataSliceCountEntity(del, row);
                        }
                    }
                }
                finally
                {
                    DataProvider.ExecuteNonQuery("SET show_deleted_records = 0", CommandType.Text, null);
                }
            }

            return result;
        }

        #endregion

        #region Redistribute Table

        public string GetRedistributeTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy
            , bool ShowSchema, bool UseQuotedIdentifiers, bool IsLowerCaseServer, bool IsCaseSensitiveServer)
        {
            // Redistribution uses exactly the same script as repopulation, with every argument
            // passed through unchanged.
            return GetRepopulateTableScript(tableInfo, columns, pk, fk, uk, indexes, checks, triggers, orderBy, ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
        }

        #endregion
    }
}
