/*
 * Supplies FQL-specific behaviour for the ISchemaHelper contract. It holds static lists of FQL
 * table names and built-in functions, the functions described by four parallel arrays, plus static
 * lookups keyed by id or name. Most interface members answer with empty strings, empty
 * collections, null forms, false or -1, and the ones that would need an unrestricted SELECT throw
 * NotImplementedException. PreProcessSQL is the one step that changes input: it accepts only
 * SELECT statements, and for select * it replaces the star with the column list recorded in
 * allTableColumns for the table it finds. The helper reports itself as lower-case and
 * case-insensitive, exposes tables, columns and column domains only for its system database, and
 * disposes its provider when disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using System.Data;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.SocialMedia.UI.Frm;
using Nordemex.MPP.Common.Jobs;

namespace Nordemex.MPP.SocialMedia.FB
{
	public partial class FBSchemaHelper : ISchemaHelper, IDisposable
	{
		public static readonly string FBSchemaName = string.Empty;

		#region FB - https://developers.facebook.com/docs/reference/FQL/

		/// <summary>
		/// Names of the FQL tables this helper lists, all in lower case, which fits
		/// IsLowerCaseServer returning true.
		/// </summary>
		public static string[] AllTables = new string[] {
            "album", "application", "apprequest", "checkin", "comment", "comments_info", "connection", "cookies", "developer", "domain", "domain_admin", 
            "event", "event_member", "family", "friend", "friend_request", "friendlist", "friendlist_member", "group", "group_member", "insights", "like", 
            "link", "link_stat", "mailbox_folder", "message", "note", "notification", "object_url", "page", "page_admin", "page_blocked_user", "page_fan", 
            "permissions", "permissions_info", "photo", "photo_tag", "place", "privacy", "privacy_setting", "profile", "question", "question_option", 
            "question_option_votes","review", "standard_friend_info", "standard_user_info", "status", "stream", "stream_filter", "stream_tag", "thread", 
            "translation", "unified_message", "unified_thread", "unified_thread_action", "unified_thread_count", "url_like", "user", "video", "video_tag"
        };

		/// <summary>
		/// The four function arrays are parallel: entry i of AllFunctionComments, AllFunctionArgs
		/// and AllFunctionReturns describes AllFunctions[i]. Index 3, for example, is substr,
		/// taking (s string, start int, length int) and returning string. Adding or reordering a
		/// function means changing all four arrays at the same position.
		/// </summary>
		public static string[] AllFunctions = new string[] {
			"me", "now", "strlen", "substr", "strpos", "rand", "concat", "lower", "upper"
		};

		public static string[] AllFunctionComments = new string[] {
			"Returns the uid for the user currently logged in", "Returns the current time", "Returns the length of the string", "Returns the specified substring", 
			"Returns the position of the needle in the haystack", "Generates a random number", "concatenates strings together", "Converts the string to lowercase", 
			"Converts the string to uppercase"
		};

		public static string[] AllFunctionArgs = new string[] {
			"()", "()", "(s string)", "(s string, start int, length int)", "(haystack string, needle string)", "()", "(s1 string, s2 string)", 
			"(s string)", "(s string)"
		};

		public static string[] AllFunctionReturns = new string[] {
			"int", "date", "int", "string", "int", "int", "string", "string", "string"
		}; 

		#endregion
		#region System object info helpers

		/// <summary>
		/// Maps a numeric object id to a table or function name. The string-keyed dictionaries
		/// below hold per-name comments, argument lists and return types. All of them are static,
		/// so every instance shares them.
		/// </summary>
		private static Dictionary<long, string> tables = new Dictionary<long, string>();
		private static Dictionary<long, string> functions = new Dictionary<long, string>();
		private static Dictionary<string, string> tableComments = new Dictionary<string, string>();
		private static Dictionary<string, string> functionComments = new Dictionary<string, string>();
		private static Dictionary<string, string> functionArgs = new Dictionary<string, string>();
		private static Dictionary<string, string> functionReturns = new Dictionary<string, string>();

		/// <summary>
		/// Column lists keyed by table name, read by PreProcessSQL to expand select *. A table with
		/// no entry here leaves the statement unchanged.
		/// </summary>
		private static Dictionary<string, List<ColumnInfo>> allTableColumns = new Dictionary<string, List<ColumnInfo>>();
		
		#endregion

		private Nullable<int> commandTimeout = null;

		public FBSchemaHelper()
		{
		}
		/// <summary>
		/// Returns without running the definition and leaves useSSH as it was.
		/// </summary>
		public void ExecuteImmediate(Form parent, ExecImmediatelyPromptDelegate onPrompt, BaseDataProvider provider, string definition, string commentSQL, bool warnLongSQL, Exception cancelError, ref bool useSSH)
		{
		}
		public bool IsWarning(Exception e)
		{
			return false;
		}
		/// <summary>
		/// Like GetColumnsRowCountSelect, GetTopNDublicatesSelect and GetFrequencyDistribution,
		/// this throws instead of producing SQL, so callers must be ready to catch
		/// NotImplementedException.
		/// </summary>
		public string GetTopNSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, string columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool distinct)
		{
			throw new NotImplementedException("This feature is not implemented because Facebook does not support a SELECT without a WHERE condition that uses an indexable column.");
		}
		public string GetColumnsRowCountSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, List<string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			throw new NotImplementedException("This feature is not implemented because Facebook does not support a SELECT without a WHERE condition that uses an indexable column.");
		}
		public string GetTopNDublicatesSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, Dictionary<long, string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool showWholeRecords)
		{
			throw new NotImplementedException("This feature is not implemented because Facebook does not support a SELECT without a WHERE condition that uses an indexable column.");
		}
		public string GetAutoincrementSpecification(ColumnInfo column)
		{
			return string.Empty;
		}
		/// <summary>
		/// Row counts and data types come back as new empty collections rather than null, so
		/// callers can enumerate them without a null check.
		/// </summary>
		public Dictionary<string, decimal> GetTablesRowCount()
		{
			return new Dictionary<string, decimal>();
		}
		public List<DataTypeInfo> GetDataTypes()
		{
			return new List<DataTypeInfo>();
		}
		/// <summary>
		/// Together with IsCaseSensitiveServer returning false, this means identifiers are treated
		/// as lower-case and compared without regard to case.
		/// </summary>
		public bool IsLowerCaseServer()
		{
			return true;
		}
		public bool IsCaseSensitiveServer()
		{
			return false;
		}
		public ServerFeatures GetDBSystemObjectTypes(string dbName)
		{
			// The name comparison ignores case, so "SYS" and "sys" match alike. Any other database
			// name gets ServerFeatures.None.
			if (string.Compare(dbName, this.SystemDBName, true) != 0)
			{
				return ServerFeatures.None;
			}
			return ServerFeatures.Tables | ServerFeatures.Columns | ServerFeatures.ColumnDomains;
		}
		/// <summary>
		/// This and the other form factories below return null, so a caller must check the result
		/// before showing it.
		/// </summary>
		public Form CreateTableSizesForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB)
		{
			return null;
		}
		public Form CreateTableStorageForm(string connectionString, long tableID, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB)
		{
			return null;
		}
		public Form CreateQueryHistoryForm(string connectionString, bool showAll)
		{
			return null;
		}
		public Form CreateGroomingForm(string connectionString, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			return null;
		}
		public string GetGroomingStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			return string.Empty;
		}
		public string GetAnalyzeStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			return string.Empty;
		}
		public Form GetSPPropertiesForm(DataSet ds, DataRow definitionRow, bool isNew)
		{
			return null;
		}
		public Form GetExplainQueryForm(string connectionString, string sql)
		{
			return null;
		}
		public Form GetShowDiskUsageForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			return null;
		}
		public Form GetServerExplorer(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			return null;
		}
		public Form GetDataImportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns)
		{
			return null;
		}
		public Form GetDataExportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns)
		{
			return null;
		}
		public DataSet GetFrequencyDistribution(string owner, string table, ColumnInfo column, bool round, int intervalCount, ChartNullHandling nullHandling, double nullValue)
		{
			throw new NotImplementedException("This feature is not implemented because Facebook does not support a SELECT without a WHERE condition that uses an indexable column.\r\n" + "That means it is impossible to obtain all values for a column from a table.");
		}
		/// <summary>
		/// Null here means no code snippets are offered.
		/// </summary>
		public CodeSnippets CodeSnippets
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// Each out parameter must be assigned before returning. The false result tells the caller
		/// that no function was created.
		/// </summary>
		public bool ShowNewFunctionWizard(string connectionString, DatabaseUtils.UDXType udxType, out string name, out string sql, out Form editForm, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			name = string.Empty;
			sql = string.Empty;
			editForm = null;
			return false;
		}
		public long GetSessionID(BaseDataProvider provider)
		{
			return -1L;
		}
		public void KillSession(long sessionID, bool beNice)
		{
		}
		public DataSet GetSessions(string db, string user, string clientAddress, string status, out string sessionIDColumnName, out string dbColumnName, out string userColumnName, out string clientAddressColumnName, out string statusColumnName, out string sqlColumnName, out string planIDColumnName)
		{
			// The chained assignment sets all seven out column names to the empty string before
			// returning a null DataSet.
			sessionIDColumnName = (dbColumnName = (userColumnName = (clientAddressColumnName = (statusColumnName = (sqlColumnName = (planIDColumnName = string.Empty))))));
			return null;
		}
		public void DownloadAndShowPlan(long planID)
		{
		}
		public void Dispose()
		{
			// provider is cleared before Dispose is called on it, so a second call to this method
			// finds null and does nothing.
			if (this.provider != null)
			{
				IDisposable disposable = this.provider;
				this.provider = null;
				disposable.Dispose();
			}
		}
		protected void OnScriptCreated(NodeKind objectKind, long objectID, ScriptGenerationStage stage, StringBuilder sb)
		{
			// Nothing is raised when there are no subscribers. Handlers get the caller's
			// StringBuilder through the event args, so they can change the script text being
			// built.
			if (this.ScriptCreated != null)
			{
				EntityScriptCreatedEventArgs e = new EntityScriptCreatedEventArgs(objectKind, objectID, stage, sb);
				this.ScriptCreated(this, e);
			}
		}
		public void PreProcessSQL(ref string sql)
		{
			// The normalized text is used only for the checks below. The rewrite works on the
			// original sql with its comments removed.
			string text = SqlUtils.NormalizeStatement(sql);
			if (!text.StartsWith("select ", StringComparison.InvariantCultureIgnoreCase))
			{
				// Every statement whose normalized form does not begin with "select " is rejected
				// here, and sql is left unchanged.
				throw new ApplicationException("FQL supports SELECT statements only at the moment.");
			}
			if (text.StartsWith("select * ", StringComparison.InvariantCultureIgnoreCase))
			{
				// Finds the space that ends the word after "select * ". The normalized text is
				// assumed to use single spaces, so for "select * from user where uid = me()" pos
				// lands on the space before "user", nameEnd on the space after it, and the trimmed
				// key is "user".
				int pos = text.IndexOf(' ', "select * ".Length);
				// pos must leave at least one character after it, or the next search for the table
				// name's end would start past the end of the string.
				if (pos > 0 && pos < text.Length - 1)
				{
					int nameEnd = text.IndexOf(' ', pos + 1);
					// A table name followed directly by the end of the statement has no trailing
					// space, so nameEnd is -1 and no expansion happens.
					if (nameEnd > pos)
					{
						string key = text.Substring(pos, nameEnd - pos).Trim();
						List<ColumnInfo> tableColumns;
						if (FBSchemaHelper.allTableColumns.TryGetValue(key, out tableColumns))
						{
							// Only the first asterisk in the comment-stripped sql is replaced. If
							// tableColumns holds uid and name, "select * from user where uid =
							// me()" becomes "select uid,\r\n       name from user where uid =
							// me()". Comments in the input are lost in the rewritten statement.
							text = SqlUtils.RemoveComments(sql, true);
							pos = text.IndexOf('*');
							IEnumerable<string> columnNames = 
								from c in tableColumns
								select c.name;
							sql = text.Substring(0, pos) + string.Join(",\r\n       ", columnNames.ToArray<string>()) + text.Substring(pos + 1);
						}
					}
				}
			}
		}
		/// <summary>
		/// Accepts the import arguments and returns without reading the stream, creating tables or
		/// reporting progress.
		/// </summary>
		public void ImportStream(string streamName, DBObjectInfo table, bool createTable, bool dropTable, bool truncateTable, List<ColumnInfo> columns, Dictionary<string, string> columnMapping, List<PKColumnInfo> pKeys, List<FKInfo> fKeys, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, char fieldDelimiter, string nullValue, DataImportStreamRequiredDelegate onStreamRequired, string logDir, JobProgressDelegate jobProgress)
		{
		}
	}
}
