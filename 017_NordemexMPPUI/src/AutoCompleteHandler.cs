/*
 * Builds the autocomplete suggestions for a SQL editor from the text and the database metadata.
 * IntellisenseActivated is the entry point. It reads the connection context from the editor,
 * parses the SQL to find the clause under the cursor, and splits what was typed into db, schema
 * and name parts. ISProcessNamed and ISAddSupportedObjects then fill the event's item dictionary
 * with databases, schemas, objects, columns or parameters. Every metadata lookup goes through one
 * ObjectCache. It is obtained on first use with the connection string current at that moment and
 * is kept until Dispose. The fields set at the start of each activation must be in place before
 * any helper runs, because every helper reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Sql;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.UI
{
	/// <summary>
	/// Disposable only so that the object cache obtained through the Cache property can be
	/// released.
	/// </summary>
	class AutoCompleteHandler : IDisposable
	{
		/// <summary>
		/// These numbers are passed as the image index of each IntellisenseItem built here; several
		/// object kinds share the same value.
		/// </summary>
		private const int ImageTable = 26;
		private const int ImageView = 26;
		private const int ImageFunction = 15;
		private const int ImageSynonym = 26;
		private const int ImageSequence = 26;
		private const int ImageColumn = 11;
		private const int ImageSchema = 22;
		private const int ImageDatabase = 53;
		private const int ImageParameter = 54;


		/// <summary>
		/// Filled lazily by the Cache property and released and cleared by Dispose.
		/// </summary>
		private ObjectCache cache = null;
		/// <summary>
		/// Replaced on every activation from the editor's arguments. It is the base from which
		/// GetConnectionString derives per-database strings, and it supplies the default database
		/// name when a lookup has none.
		/// </summary>
		private string connectionString = string.Empty;
		/// <summary>
		/// Passed unchanged to the cache calls that fetch columns, objects, sequences, UDFs,
		/// aggregates and synonyms.
		/// </summary>
		private VersionInfo version = null;
		/// <summary>
		/// May be null, in which case ISAddSupportedObjects treats the database as having no system
		/// object types.
		/// </summary>
		private ISchemaHelper schemaHelper = null;

		internal MySyntaxEditor2 Editor { get; private set; }
		/// <summary>
		/// When true, a single qualifier before a name is a database rather than a schema, and the
		/// code moves it from the schema slot to the db slot.
		/// </summary>
		private bool SchemaIsDB { get; set; }
		/// <summary>
		/// Bit flags taken from the editor on each activation; ISAddSupportedObjects lists an
		/// object kind only when its flag is present.
		/// </summary>
		private ServerFeatures Features { get; set; }

		/// <summary>
		/// Static, so it is shared by every handler instance; it is offered after a dollar sign
		/// together with the parameters found in the editor text.
		/// </summary>
		private static List<string> WBParameterList = new List<string>();

		#region .ctor

		/// <summary>
		/// Consturctor
		/// </summary>
		internal AutoCompleteHandler(MySyntaxEditor2 editor)
		{
			// The editor supplies both the activation settings and the text scanned for
			// parameters.
			Editor = editor;
			SchemaIsDB = false;
			connectionString = string.Empty;
			Features = 0;
			// The count check fills the shared list only on the first construction, so later
			// instances do not add duplicate entries.
			if (WBParameterList.Count == 0)
			{
				WBParameterList.Add("$WB_ROWS_AFFECTED");
				WBParameterList.Add("$WB_ERROR_CODE");
				WBParameterList.Add("$WB_ERROR_MESSAGE");
				WBParameterList.Add("$WB_SQL_TEXT");
				WBParameterList.Add("$WB_SCRIPT_PROLOG_RETURN_VALUE");
				WBParameterList.Add("$WB_STATEMENT_PROLOG_RETURN_VALUE");
				WBParameterList.Add("$WB_SESSION_PROVIDER");
				WBParameterList.Add("$WB_SESSION_ID");
				WBParameterList.Add("$WB_SESSION_DBHOSTNAME");
				WBParameterList.Add("$WB_SESSION_DBPORT");
				WBParameterList.Add("$WB_SESSION_DBUSERNAME");
				WBParameterList.Add("$WB_SESSION_DBNAME");
				WBParameterList.Add("$WB_SESSION_WINHOSTNAME");
				WBParameterList.Add("$WB_SESSION_WINUSERDOMAIN");
				WBParameterList.Add("$WB_SESSION_WINUSERNAME");
			}
		}
		#endregion

		#region props

		/// <summary>
		/// On first access, fetches the cache for whatever connectionString holds at that moment.
		/// Later accesses return the same object even after an activation has replaced
		/// connectionString.
		/// </summary>
		private ObjectCache Cache
		{
			get
			{
				if (cache == null)
				{
					cache = ObjectCacheManager.GetObjectCache(this.connectionString);
				}
				return cache;
			}
		}

		/// <summary>
		/// Asks the cache again on every access. A failure is logged and turned into an empty list,
		/// so ISIsDatabase then answers false and the lookups return null instead of throwing.
		/// </summary>
		private List<DatabaseInfo> Databases
		{
			get
			{
				try
				{
					return Cache.GetDatabases(this.connectionString);
				}
				catch(Exception ex)
				{
					Log.error(ex);
					return new List<DatabaseInfo>();
				}
			}
		}

		#endregion props
		/// <summary>
		/// Get new connection string based on the old one
		/// </summary>
		/// <param name="db"></param>
		/// <returns></returns>
		private string GetConnectionString(string db)
		{
			// Points the stored connection string at db, so each cache call queries the database
			// it is asked about.
			return DatabaseUtils.ReplaceConnectionStringDB(this.connectionString, db);
		}

		#region IntellisenseActivated
		/// <summary>
		/// Runs on each autocomplete request. It adds suggestions to e.TopItems, or in the last
		/// fallback to e.MergeableItems, and may set e.IsColumnList or e.Cancel.
		/// </summary>
		internal void IntellisenseActivated(object sender, IntellisenseActivatedEventArgs e)
		{
			if (Editor != null)
			{
				// The editor decides through its before-invoke event whether autocomplete runs;
				// when it is disabled, Cancel is set and no field of this handler changes.
				BeforeAutoCompleteInvokedEventArgs args = Editor.InvokeBeforeAutoCompleteInvoked();
				e.Cancel = !args.AutoCompleteEnabled;
				if (!e.Cancel)
				{
					// These fields must be copied before any lookup, because every helper below
					// reads them rather than taking them as arguments.
					Features = args.Features;
					// SchemaIsDB is true only when the SchemaIsDB bit is set in the flags.
					SchemaIsDB = (Features & ServerFeatures.SchemaIsDB) == ServerFeatures.SchemaIsDB;
					connectionString = args.ConnectionString;
					version = args.Version;
					schemaHelper = args.SchemaHelper;
					// Stays empty when the full text parses. It holds the trimmed text only when
					// the fallback reparse succeeds, and the clause lookup below checks that.
					string workSQL = string.Empty; 
					StatementBase stmt = null;
					int posReturn = -1;
					try
					{
						Log.trace("AC: parsing `{0}` (len: {1}, pos: {2})", e.SQL, e.SQL.Length, e.Position);
						// The whole text is parsed first; any exception sends control to the
						// fallback that keeps only the part starting at the select.
						stmt = StatementBase.Parse(e.SQL, 0, e.SQL.Length, out posReturn);
					}
					catch
					{
						//create a new underlying sql
						workSQL = SqlUtils.NormalizeStatement(e.SQL);
						// if create table, create view or insert trim the create part of DDL
						if (SqlUtils.IsCreateTableStatement(workSQL, true) || SqlUtils.IsCreateViewStatement(workSQL, true) || SqlUtils.IsInsertStatement(workSQL, true))
						{
							// The match needs a space on both sides, and only an index above 0 is
							// used. For example "insert into t select * from s" is cut at " select
							// " and trimmed to "select * from s".
							int startIdx = workSQL.IndexOf(" select ", StringComparison.CurrentCultureIgnoreCase);
							if (startIdx > 0)
							{
								try
								{
									workSQL = workSQL.Substring(startIdx).Trim();
									// A failure of this second parse is swallowed, leaving stmt
									// null so the code below works without a parsed statement.
									stmt = StatementBase.Parse(workSQL, 0, workSQL.Length, out posReturn);
								}
								catch
								{

								};
							}

						}
						//can't parse - delete the workSQL
						if (stmt == null)
						{
							// An empty workSQL tells the clause lookup to use the editor position
							// rather than 0.
							workSQL = string.Empty;
						}
					}

					try
					{
						// dict starts as the top-item collection and is swapped for MergeableItems
						// only in the final fallback of the loop below. The clause is looked up at
						// e.Position in the original text. When the reparsed text was trimmed, its
						// offsets no longer match the editor, so offset 0 is used instead.
						var dict = e.TopItems;
						//find the clause that the cursor is in
						ClauseBase clause = stmt == null ? null : stmt.GetContainingClause(string.IsNullOrEmpty(workSQL) ? e.Position : 0);
						Log.trace("AC: clause = {0}", clause);
						string db = e.DB;
						string schema = e.Schema;
						string name = e.ObjectName;
						Log.trace("AC: db: {0}, schema: {1}, name: {2}, after dot: {3}", db, schema, name, e.IsAfterDot);
						// A comma in the name means only the text after the first comma is kept,
						// and the qualifiers are dropped; for example "a,b" becomes name "b" with
						// empty db and schema.
						int idx = name.IndexOf(',');
						if (idx > -1)
						{
							db = schema = string.Empty;
							name = name.Substring(idx + 1);
							Log.trace("AC: fixed name: {0}", name);
						}
						// Without schema support, a lone qualifier such as "sales." arrives as
						// schema. With db "", schema "sales" and name "or", it becomes db "sales",
						// schema "", name "or".
						if (SchemaIsDB && string.IsNullOrEmpty(db) && !string.IsNullOrEmpty(schema))
						{
							db = schema;
							schema = string.Empty;
							Log.trace("AC: no schema support, changing db: {0}, schema: {1}, name: {2}", db, schema, name);
						}						
						// isSelect is passed on as addAsterisk, so "*" is offered with the column
						// lists only inside a select clause, or where a column list was found
						// below.
						bool isSelect = clause != null && clause is SelectClause;

						// After a dot the parts name what precedes it, and at least one part must
						// be present.
						if (e.IsAfterDot)
						{
							if (!string.IsNullOrEmpty(db) || !string.IsNullOrEmpty(schema) || !string.IsNullOrEmpty(name))
							{
								// When the schema part is itself a database name, each part moves
								// one place left. For example "sales.orders." is handled as db
								// "sales", schema "orders", name "".
								if (ISIsDatabase(schema))
								{
									ISProcessNamed(stmt, dict, clause, schema, name, string.Empty, isSelect);

								}
								else
									ISProcessNamed(stmt, dict, clause, db, schema, name, isSelect);
							}
						}
						else if (e.IsAfterDollar)
						{
							// Parameters are not columns, so no "*" is wanted. The static list is
							// added first, then the names found in the editor text, sorted by
							// name.
							isSelect = false;
							ISAddToDict(WBParameterList, dict, ImageParameter);
							List<SqlUtils.ParameterInfo> list = SqlUtils.ExtractParams(Editor.Text, false, true);
							if (list != null && list.Count > 0)
							{
								ISAddToDict(new List<string>(list.OrderBy(p => p.Name).Select(p => p.Name)), dict, ImageParameter);
							}

						}
						else
						{
							// A second pass is allowed only when the remainder text is a known
							// database. In that pass the parts are read one qualifier further
							// right.
							int iterations = 1;
							if (!string.IsNullOrEmpty(e.Remainder) && ISIsDatabase(e.Remainder))
							{
								iterations++;
							}

							for (int i = 0; i < iterations; i++)
							{
								// With a db part, columns of db.schema.name are tried first, then
								// the objects of db.schema. If nothing is found, the parts are
								// read as schema.table with no database and those columns are
								// tried. The general object list comes last.
								if (!string.IsNullOrEmpty(db))
								{
									if (ISHasColumns(db, schema, name))
									{
										isSelect = true;
										ISProcessNamed(stmt, dict, clause, db, schema, name, isSelect);
										// IsColumnList is true only if the column lookup added at
										// least one entry.
										e.IsColumnList = dict.Count > 0;
									}
									else
									{
										ISProcessNamed(stmt, dict, clause, db, schema, name, isSelect);
									}

									if (dict.Count == 0)
									{
										ISProcessNamed(stmt, dict, clause, db, schema, string.Empty, isSelect);
										if (dict.Count == 0)
										{
											// Here the parts shift left, so the typed db becomes
											// the schema and the typed schema becomes the object
											// name, looked up in the default database.
											if (ISHasColumns(string.Empty, db, schema))
											{
												isSelect = true;
												ISProcessNamed(stmt, dict, clause, string.Empty, db, schema, isSelect);
												e.IsColumnList = dict.Count > 0;
											}else
												ISAddSupportedObjects(dict, schema, name);
										
										}
									}
								}
								else if (!string.IsNullOrEmpty(schema))
								{
									// Only a schema part is present. It may name a database, a
									// schema of the default database, or a table there.
									if (ISIsDatabase(schema))
									{
										// The database's schemas are listed only when a name is
										// typed and it is not one of them; an empty name counts as
										// a schema, so nothing is listed then.
										if (!string.IsNullOrEmpty(name) && !ISIsSchema(schema, name))
											ISAddToDict(ISGetSchemas(schema), dict, ImageSchema);

										// The database's own objects are then listed, with no
										// schema filter.
										ISProcessNamed(stmt, dict, clause, schema, string.Empty, string.Empty, isSelect);

									}
									else if (ISIsSchema(db, schema))
										ISAddSupportedObjects(dict, schema, name);
									else if (ISHasColumns(string.Empty, db, schema))
									{
										// The schema part is taken as a table in the default
										// database, so its columns are listed with "*".
										isSelect = true;
										ISProcessNamed(stmt, dict, clause, string.Empty, db, schema, isSelect);
										e.IsColumnList = dict.Count > 0;
									}

								}
								else if (!string.IsNullOrEmpty(name))
								{
									// Only a name is present, so the general objects visible from
									// the default database are listed.
									ISAddSupportedObjects(dict, schema, name);
								}

								//fix parameters and go one more if maybe we are misinterpreting it
								if (dict.Count == 0 && iterations > 1 && !string.IsNullOrEmpty(e.Remainder))
								{
									// Nothing was found and a second reading is allowed, so each
									// part moves one place right. With db "", schema "s", name "x"
									// and remainder "sales", the next pass sees db "sales", schema
									// "", name "s".
									name = schema;
									schema = db;
									db = e.Remainder;
								}
								else
									if (dict.Count != 0)
									{
										// Stops at the first pass that produced any suggestion.
										break;
									}
									else
									{
										// Nothing matched: the general object list goes into the
										// mergeable collection instead of the top items, and the
										// loop ends.
										dict = e.MergeableItems;
										ISAddSupportedObjects(dict, schema, name);
										break;
									}
							}
						}
					}
					catch (Exception ex)
					{
						// Any failure during lookup is only logged; entries added to the
						// dictionary before the failure stay there.
						Log.error(ex);
					}

				}
			}
		}
		#endregion

		#region ISProcessNamed
		/// <summary>
		/// Resolves db.schema.name into either a column list or an object list. The case is chosen
		/// by which parts are filled. When only a name remains, it is also tried as a table alias
		/// or derived-table alias from the parsed statement.
		/// </summary>
		private void ISProcessNamed(StatementBase stmt, Dictionary<string, IntellisenseItem> dict, ClauseBase clause, string db, string schema, string name, bool addAsterisk)
		{
			if (!string.IsNullOrEmpty(db))
			{
				// The db must be a known database and schema one of its schemas; an empty schema
				// passes because ISIsSchema accepts an empty name.
				if (ISIsDatabase(db) && ISIsSchema(db, schema))
				{
					if (ISHasColumns(db, schema, name))
					{
						// addAsterisk decides whether "*" is appended to the column names.
						ISAddToDict(ISGetColumns(db, schema, name, addAsterisk), dict, ImageColumn);
						
					}
					else if (ISIsSchema(db, schema))
					{
						//no name was populated
						ISAddSupportedObjects(dict, db, schema);
					}
				}
			}
			else if (!string.IsNullOrEmpty(schema) && !string.IsNullOrEmpty(name))
			{
				// Without a db, the schema part is tested as a database. If the name is one of its
				// schemas, that database and schema's objects are listed.
				if (ISIsSchema(schema, name))
				{
					ISAddSupportedObjects(dict, schema, name);
				}
				else if (ISHasColumns(db, schema, name))
				{
					// An empty db makes the column lookup fall back to the connection's database.
					ISAddToDict(ISGetColumns(db, schema, name, addAsterisk), dict, ImageColumn);
				
				}
			}
			else
			{
				// A name that is a database lists its objects when schemas are databases, or its
				// schemas otherwise. If the name is not a database but is empty, ISIsSchema
				// accepts it, so the objects for the schema part are listed and the alias logic is
				// not reached.
				if (ISIsDatabase(name))
				{
					// ISAddSupportedObjects gets ("", name) here and, with SchemaIsDB set, moves
					// the name into its db slot.
					if (SchemaIsDB)
						ISAddSupportedObjects(dict, schema, name);
					else
						ISAddToDict(ISGetSchemas(name), dict, ImageSchema);
				}

				else if (ISIsSchema(schema, name))
					ISAddSupportedObjects(dict, schema, name);
				else if (ISHasColumns(db, schema, name))
				{
					ISAddToDict(ISGetColumns(db, schema, name, addAsterisk), dict, ImageColumn);
				
				}
				else
				{
					// The name is not a database, schema or object, so it is treated as a possible
					// alias from the FROM list.
					if (addAsterisk)
					{
						// "*" is added with the ImageSchema index even when the alias cannot be
						// resolved.
						dict["*"] = new IntellisenseItem("*", ImageSchema);
					}

					if (stmt != null)
					{
						SelectStatement subSelect = null;
						// Returns the table name behind the alias, or sets subSelect when the
						// alias belongs to a derived table.
						string alias = ISGetExpresssionByAlias(stmt, clause, name, out subSelect);
						if (subSelect != null)
						{
							// A derived table's columns come from its own select list, so the
							// real-object lookup is skipped.
							ISGetStatementColumns(subSelect, dict, db, schema, name);
							return;
						}
						else if (!string.IsNullOrEmpty(alias))
						{
							// A "(" after the first character marks the aliased source as a
							// function call, for example "dbo.f(1)", which has no columns to list.
							bool isFunction = alias.IndexOf('(') > 0;
							if (!isFunction)
							{
								// The table name behind the alias is split into parts, which
								// replace the db, schema and name values passed in.
								SqlUtils.SplitIdentifier(alias, out db, out schema, out name);

								if (!string.IsNullOrEmpty(name))
								{ 
									// The same move as in the activation handler: a lone qualifier
									// is a database when schemas are databases.
									if (SchemaIsDB && string.IsNullOrEmpty(db) && !string.IsNullOrEmpty(schema))
									{
										db = schema;
										schema = string.Empty;
										
									}
									if (ISHasColumns(db, schema, name))
									{
										// Only real tables and views reach here, so their cached
										// column list is used.
										ISAddToDict(ISGetColumns(db, schema, name, addAsterisk), dict, ImageColumn);

									}
								}
							}
							
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills dict with the objects of db and schema, one kind at a time, each gated by the
		/// server flags. Entries are keyed by name, so a later kind overwrites an earlier entry of
		/// the same name; the order of the blocks below therefore decides which image wins. With no
		/// db and schema support, all databases and the default database's schemas are listed
		/// first.
		/// </summary>
		private void ISAddSupportedObjects(Dictionary<string, IntellisenseItem> dict, string db, string schema)
		{
			// if the database was not supplied, add the visible databases
			if (string.IsNullOrEmpty(db))
			{
				//if just db.SCHEMA supplied then pull the DB 
				if (!SchemaIsDB)
				{
	
					// Every visible database name is added, followed by the schemas of the
					// connection's default database.
					List<string> dblist = new List<string>(Databases.Select(d => d.Name));
					ISAddToDict(dblist, dict, ImageDatabase);
					ISAddToDict(ISGetSchemas(string.Empty), dict, ImageSchema);
				}
				
			}
			else if (string.IsNullOrEmpty(schema))
			{
				//DB was supplied but not schema - show what's available there
				if (!SchemaIsDB)
				{
					// A db was given without a schema, so that database's schemas are offered.
					ISAddToDict(ISGetSchemas(db), dict, ImageSchema);
				}

			}

			//this code move a DB to the schema variable if schemaIsDB is true and only a DB is supplied as a param
			if (SchemaIsDB && !string.IsNullOrEmpty(schema) && string.IsNullOrEmpty(db))
			{
				// Callers pass a database in the schema slot when schemas are databases. For
				// example ("", "sales") becomes ("sales", "") before the object lookups.
				db = schema;
				schema = string.Empty;
			}


			// Each block adds a kind only when Features has its flag; each list is already
			// filtered by schema when the schema exists in the database.
			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.Tables))
			{
				ISAddToDict(ISGetTables(db, schema), dict, ImageTable);
			}

			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.ExternalTable))
			{
				ISAddToDict(ISGetExtTables(db, schema), dict, ImageTable);
			}

			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.Views))
			{
				ISAddToDict(ISGetViews(db, schema), dict, ImageView);
			}

			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.MaterializedView))
			{
				ISAddToDict(ISGetMatViews(db, schema), dict, ImageView);
			}

			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.Sequence))
			{
				ISAddToDict(ISGetSequences(db, schema), dict, ImageView);
			}

			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.SP))
			{
				// Procedures are added with the function form, so their items carry the name
				// followed by "(" and ")".
				ISAddToDict(ISGetSPs(db, schema), dict, ImageFunction);
			}

			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.ScalarFunction))
			{
				ISAddToDict(ISGetScalarFunctions(db, schema), dict, ImageFunction);
			}

			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.TableFunction))
			{
				ISAddToDict(ISGetTableFunctions(db, schema), dict, ImageFunction);
			}

			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.UDF))
			{
				ISAddToDict(ISGetUDFs(db, schema), dict, ImageFunction);
			}

			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.UDA))
			{
				ISAddToDict(ISGetAggregates(db, schema), dict, ImageFunction);
			}

			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.WindowFunctions))
			{
				ISAddToDict(ISGetWindowFunctions(db, schema), dict, ImageFunction);
			}
			
			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.Synonym))
			{
				ISAddToDict(ISGetSynonyms(db, schema), dict, ImageView);
			}

			// Per-database flags for system kinds; with no schema helper they are 0, and every
			// system and management block below is skipped.
			ServerFeatures feat = schemaHelper == null ? 0 : schemaHelper.GetDBSystemObjectTypes(db);

			// System and management kinds need both the server flag and the database's own flag.
			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.SystemTable)
					&& ServerFeatureEvaluator.Supports(feat, ServerFeatures.SystemTable))
			{
				ISAddToDict(ISGetSystemTables(db, schema), dict, ImageView);
			}
			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.SystemView)
					&& ServerFeatureEvaluator.Supports(feat, ServerFeatures.SystemView))
			{
				ISAddToDict(ISGetSystemViews(db, schema), dict, ImageView);
			}

			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.SystemSP) 
					&& ServerFeatureEvaluator.Supports(feat, ServerFeatures.SystemSP))
			{
				ISAddToDict(ISGetSystemSPs(db, schema), dict, ImageFunction);
			}

			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.SystemScalarFunction)
					&& ServerFeatureEvaluator.Supports(feat, ServerFeatures.SystemScalarFunction))
			{
				ISAddToDict(ISGetSystemScalarFunctions(db, schema), dict, ImageFunction);
			}


			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.SystemTableFunction)
					&& ServerFeatureEvaluator.Supports(feat, ServerFeatures.SystemTableFunction))
			{
				ISAddToDict(ISGetSystemTableFunctions(db, schema), dict, ImageFunction);
			}

			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.ManagementTable) 
					&& ServerFeatureEvaluator.Supports(feat, ServerFeatures.ManagementTable))
			{
				ISAddToDict(ISGetManagementTables(db, schema), dict, ImageView);
			}
			if (ServerFeatureEvaluator.Supports(Features, ServerFeatures.ManagementView)
					&& ServerFeatureEvaluator.Supports(feat, ServerFeatures.ManagementView))
			{
				ISAddToDict(ISGetManagementViews(db, schema), dict, ImageView);
			}

		}

		#region ISGetColumns
		/// <summary>
		/// Return expression by using alias
		/// </summary>
		/// <param name="alias"></param>
		/// <returns></returns>
		private string ISGetExpresssionByAlias(StatementBase stmt, ClauseBase clause, string alias, out SelectStatement subSelect)
		{
			// Scans only select statements. Once a select clause yields a table name, later
			// clauses are skipped. Within one clause every join is checked, so the last join whose
			// alias matches without regard to case wins.
			string ret = string.Empty;
			subSelect = null;
			if (stmt != null && stmt is SelectStatement)
			{
				List<SelectClause> clauses = (stmt as SelectStatement).SelectClauses;
				if (clauses != null && clauses.Count > 0)
				{
					foreach (SelectClause sc in clauses)
					{
						if (string.IsNullOrEmpty(ret))
						{
							if (sc.From.Joins != null)
							{
								foreach (JoinClause j in sc.From.Joins)
								{
									if (string.Compare(j.Alias, alias, true) == 0)
									{
										// A plain table yields its table name. A derived table
										// yields no name and instead sets subSelect for the caller
										// to list its columns.
										if (j.SubSelect == null)
										{
											ret = j.TableName;
										}
										else
										{
											subSelect = j.SubSelect as SelectStatement;
										}

									}

								}
							}
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Adds the column names a select statement exposes, then recurses into each derived table
		/// in its joins. The db, schema and objectName values are passed down the recursion
		/// unchanged.
		/// </summary>
		private void ISGetStatementColumns(StatementBase stmt, Dictionary<string, IntellisenseItem> dict, string db, string schema, string objectName)
		{
			if (stmt != null && stmt is SelectStatement)
			{
				List<SelectClause> clauses = (stmt as SelectStatement).SelectClauses;
				if (clauses != null && clauses.Count > 0)
				{
					foreach (SelectClause sc in clauses)
					{
						foreach (ValueClause vc in sc.Columns)
						{
							string alias = vc.Alias;
							// A column without an alias is used only if it is a bare identifier;
							// computed expressions without an alias are skipped.
							if (string.IsNullOrEmpty(alias) && vc.IsIdentifier)
							{
								alias = vc.Expression;

							}
							if (!string.IsNullOrEmpty(alias))
							{
								string colDb, colSchema, name;
								colDb = colSchema = name = string.Empty;
								// Only the last part is kept, so "t.col" is offered as "col".
								SqlUtils.SplitIdentifier(alias, out colDb, out colSchema, out name);
								if (!string.IsNullOrEmpty(name))
								{
									dict[name] = new IntellisenseItem(name, ImageColumn);
								}
							}
						}

						if (sc.From.Joins != null)
						{
							foreach (JoinClause j in sc.From.Joins)
							{
								if (j.SubSelect != null)
								{
									ISGetStatementColumns(j.SubSelect, dict, db, schema, objectName);
								}

							}
						}
					}
				}
			}
		}
		#endregion

		#region ISAddToDict
		/// <summary>
		/// A null list adds nothing. Entries are keyed by their text, so a duplicate replaces the
		/// earlier item. Function entries also carry string.Empty and the pair s + "(" and ")": for
		/// "f" those are "f(" and ")".
		/// </summary>
		private void ISAddToDict(List<string> list, Dictionary<string, IntellisenseItem> dict, int imageIndex, bool isFunction)
		{
			if (list != null)
			{
				foreach (string s in list)
				{
					if (isFunction)
						dict[s] = new IntellisenseItem(s, imageIndex, string.Empty, s + "(", ")", null);
					else
						dict[s] = new IntellisenseItem(s, imageIndex);
				}
			}

		}
		/// <summary>
		/// The plain form: items with only the text and the image index.
		/// </summary>
		private void ISAddToDict(List<string> list, Dictionary<string, IntellisenseItem> dict, int imageIndex)
		{
			ISAddToDict(list, dict, imageIndex, false);
		}

		/// <summary>
		/// These overloads differ only in element type. Each projects Name and forwards it.
		/// Procedures, UDFs and aggregates use the function form; schemas, objects, sequences and
		/// synonyms use the plain form.
		/// </summary>
		private void ISAddToDict(List<SchemaInfo> list, Dictionary<string, IntellisenseItem> dict, int imageIndex)
		{
			if (list != null)
			{
				ISAddToDict(new List<string>(list.Select(item => item.Name)), dict, imageIndex);
			}
		}

		private void ISAddToDict(List<DBObjectInfo> list, Dictionary<string, IntellisenseItem> dict, int imageIndex)
		{
			if (list != null)
			{
				ISAddToDict(new List<string>(list.Select(item => item.Name)), dict, imageIndex);
			}
		}

		private void ISAddToDict(List<SequenceInfo> list, Dictionary<string, IntellisenseItem> dict, int imageIndex)
		{
			if (list != null)
			{
				ISAddToDict(new List<string>(list.Select(item => item.Name)), dict, imageIndex);
			}
		}

		private void ISAddToDict(List<ProcedureInfo> list, Dictionary<string, IntellisenseItem> dict, int imageIndex)
		{
			if (list != null)
			{
				ISAddToDict(new List<string>(list.Select(item => item.Name)), dict, imageIndex, true);
			}
		}

		private void ISAddToDict(List<UDFInfo> list, Dictionary<string, IntellisenseItem> dict, int imageIndex)
		{
			if (list != null)
			{
				ISAddToDict(new List<string>(list.Select(item => item.Name)), dict, imageIndex, true);
			}
		}

		private void ISAddToDict(List<AggregateInfo> list, Dictionary<string, IntellisenseItem> dict, int imageIndex)
		{
			if (list != null)
			{
				ISAddToDict(new List<string>(list.Select(item => item.Name)), dict, imageIndex, true);
			}
		}

		private void ISAddToDict(List<SynonymInfo> list, Dictionary<string, IntellisenseItem> dict, int imageIndex)
		{
			if (list != null)
			{
				ISAddToDict(new List<string>(list.Select(item => item.Name)), dict, imageIndex);
			}
		}
		#endregion
		#endregion ISProcessNamed

		#region Helpers

		/// <summary>
		/// Finds the object among tables, external tables, views, materialized views, system
		/// tables, system views, management tables and management views, in that order. The first
		/// match supplies the object ID for the cache's column query. Returns null when nothing
		/// matches, unless addAsterisk makes it a list holding at least "*".
		/// </summary>
		private List<string> ISGetColumns(string db, string schema, string objectName, bool addAsterisk)
		{
			List<string> ret = null;
			DBObjectInfo oi = ISGetTable(db, schema, objectName);
			if (oi == null)
				oi = ISGetExtTable(db, schema, objectName);
			if (oi == null)
				oi = ISGetView(db, schema, objectName);
			if (oi == null)
				oi = ISGetMatView(db, schema, objectName);
			if (oi == null)
				oi = ISGetSystemTable(db, schema, objectName);
			if (oi == null)
				oi = ISGetSystemView(db, schema, objectName);
			if (oi == null)
				oi = ISGetManagementTable(db, schema, objectName);
			if (oi == null)
				oi = ISGetManagementView(db, schema, objectName);

			if (oi != null)
			{
				//make sure the DB is never null, if it then attempt to default it to what we might know
				db = (string.IsNullOrEmpty(db) ? DatabaseUtils.GetConnectionStringDBName(this.connectionString) : db);

				if (ISIsDatabase(db))
				{
					DatabaseInfo di = ISGetDatabase(db);
					string cs = GetConnectionString(db);
					// ISIsDatabase succeeded just above, so di is the matching database, and its
					// ID keys the cached columns.
					ret = Cache.GetColumns(di.ID, oi.ID, cs, true, version);
				}
			}

			if (addAsterisk)
			{
				if (ret == null)
					ret = new List<string>();
				// "*" is appended last, even when no object was found.
				ret.Add("*");
			}

			return ret;
		}

		/********DATABASES********/
		#region ISGetDatabase
		private DatabaseInfo ISGetDatabase(string name)
		{
			// The database list is fetched again on each call, and the match ignores case; an
			// unknown name gives null.
			return Databases.FirstOrDefault(s => string.Compare(s.Name, name, true) == 0);
		}
		private bool ISIsDatabase(string name)
		{
			return ISGetDatabase(name) != null;
		}

		#endregion

		/********SCHEMAS********/
		#region ISGetSchemas
		private bool ISIsSchema(string db, string name)
		{
			// An empty name counts as a schema, so a lookup with an empty schema part still passes
			// the schema checks in the callers.
			if (string.IsNullOrEmpty(name))
				return true;//added for "..systab" style intellisense
			List<SchemaInfo> schemas = ISGetSchemas(db);

			if (schemas != null)
			{
				return schemas.FirstOrDefault(s => string.Compare(s.Name, name, true) == 0) != null;
			}
			return false;
		}

		private List<SchemaInfo> ISGetSchemas(string db)
		{
			// Returns null when the database, after the empty-name default, is unknown; callers
			// treat null as "no schemas".
			List<SchemaInfo> ret = null;
			//make sure the DB is never null, if it then attempt to default it to what we might know
			db = (string.IsNullOrEmpty(db) ? DatabaseUtils.GetConnectionStringDBName(this.connectionString) : db);
			if (ISIsDatabase(db))
			{
				DatabaseInfo di = ISGetDatabase(db);
				string cs = GetConnectionString(db);

				ret = Cache.GetSchemas(di.ID, NodeKind.Schema, cs, true);
			}
			return ret;
		}

		private SchemaInfo ISGetSchema(string db, string schema)
		{
			// Matches the schema name without regard to case; null if the database or the schema
			// is unknown.
			SchemaInfo ret = null;
			List<SchemaInfo> schemas = ISGetSchemas(db);
			if (schemas != null)
			{
				ret = schemas.FirstOrDefault(s => string.Compare(s.Name, schema, true) == 0);
			}
			return ret;
		}
		#endregion

		#region ISHasColumns
		private bool ISHasColumns(string db, string schema, string name)
		{
			// True when the name matches any of eight table or view kinds. The checks stop at the
			// first match, and each one fetches its full list through the cache.
			return ISIsTable(db, schema, name)
				|| ISIsExtTable(db, schema, name)
				|| ISIsSystemTable(db, schema, name)
				|| ISIsManagementTable(db, schema, name)
				|| ISIsView(db, schema, name)
				|| ISIsMatView(db, schema, name)
				|| ISIsSystemView(db, schema, name)
				|| ISIsManagementView(db, schema, name);
		}

		/// <summary>
		/// Each ISIs* helper fetches the kind's list for db and schema and matches the name without
		/// regard to case; a null list means false.
		/// </summary>
		private bool ISIsTable(string db, string schema, string name)
		{
			List<DBObjectInfo> items = ISGetTables(db, schema);
			return items != null && items.FirstOrDefault(s => string.Compare(s.Name, name, true) == 0) != null;
		}

		private bool ISIsExtTable(string db, string schema, string name)
		{
			List<DBObjectInfo> items = ISGetExtTables(db, schema);
			return items != null && items.FirstOrDefault(s => string.Compare(s.Name, name, true) == 0) != null;
		}

		private bool ISIsSystemTable(string db, string schema, string name)
		{
			List<DBObjectInfo> items = ISGetSystemTables(db, schema);
			return items != null && items.FirstOrDefault(s => string.Compare(s.Name, name, true) == 0) != null;
		}

		private bool ISIsManagementTable(string db, string schema, string name)
		{
			List<DBObjectInfo> items = ISGetManagementTables(db, schema);
			return items != null && items.FirstOrDefault(s => string.Compare(s.Name, name, true) == 0) != null;
		}

		private bool ISIsView(string db, string schema, string name)
		{
			List<DBObjectInfo> items = ISGetViews(db, schema);
			return items != null && items.FirstOrDefault(s => string.Compare(s.Name, name, true) == 0) != null;
		}

		private bool ISIsMatView(string db, string schema, string name)
		{
			List<DBObjectInfo> items = ISGetMatViews(db, schema);
			return items != null && items.FirstOrDefault(s => string.Compare(s.Name, name, true) == 0) != null;
		}

		private bool ISIsSystemView(string db, string schema, string name)
		{
			List<DBObjectInfo> items = ISGetSystemViews(db, schema);
			return items != null && items.FirstOrDefault(s => string.Compare(s.Name, name, true) == 0) != null;
		}

		private bool ISIsManagementView(string db, string schema, string name)
		{
			List<DBObjectInfo> items = ISGetManagementViews(db, schema);
			return items != null && items.FirstOrDefault(s => string.Compare(s.Name, name, true) == 0) != null;
		}

		/// <summary>
		/// Same pattern for synonyms, which are not part of ISHasColumns.
		/// </summary>
		private bool ISIsSynonym(string db, string schema, string name)
		{
			List<SynonymInfo> items = ISGetSynonyms(db, schema);
			return items != null && items.FirstOrDefault(s => string.Compare(s.Name, name, true) == 0) != null;
		}
		#endregion

		/********OBJECTS********/

		#region ISGetDBObjects
		/// <summary>
		/// Get Database Objects of Any Kind
		/// </summary>
		/// <param name="db"></param>
		/// <param name="schema"></param>
		/// <param name="pluralKind"></param>
		/// <param name="singKind"></param>
		/// <returns></returns>
		private List<DBObjectInfo> ISGetDBObjects(string db, string schema, NodeKind pluralKind, NodeKind singKind)
		{
			// Shared fetch for every table and view kind. The cache is keyed by the database ID
			// and the plural and singular kinds. A schema filter applies only when the schema
			// exists in that database. An unknown schema, such as "nosuch", returns the whole
			// unfiltered list.
			List<DBObjectInfo> ret = null;
			//make sure the DB is never null, if it then attempt to default it to what we might know
			db = (string.IsNullOrEmpty(db) ? DatabaseUtils.GetConnectionStringDBName(this.connectionString) : db);
			if (ISIsDatabase(db))
			{
				DatabaseInfo di = ISGetDatabase(db);
				string cs = GetConnectionString(db);
				ret = Cache.GetDBObjects(di.ID, pluralKind, singKind, cs, true, version);
				if (!string.IsNullOrEmpty(schema) && ret != null)
				{
					SchemaInfo si = ISGetSchema(db, schema);
					if (si != null)
					{
						// The filter builds a new list, so the cache's list object is not changed.
						ret = new List<DBObjectInfo>(ret.Where(o => string.Compare(o.Schema, schema, true) == 0));
					}
				}

			}
			return ret;
		}
		#endregion

		/********Tables********/
		#region ISGetTables
		private List<DBObjectInfo> ISGetTables(string db, string schema)
		{
			// The table kinds map to the generic fetch with their node-kind pair.
			return ISGetDBObjects(db, schema, NodeKind.Tables, NodeKind.Table);
		}

		private DBObjectInfo ISGetTable(string db, string schema, string name)
		{


			DBObjectInfo ret = null;
			List<DBObjectInfo> tables = ISGetTables(db, schema);
			if (tables != null && tables.Count > 0)
			{
				// The first case-insensitive name match is returned, or null when the list is
				// null, empty or has no match.
				ret = tables.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion

		#region ISGetSystemTables
		private List<DBObjectInfo> ISGetSystemTables(string db, string schema)
		{
			return ISGetDBObjects(db, schema, NodeKind.SystemTables, NodeKind.SystemTable);
		}

		private DBObjectInfo ISGetSystemTable(string db, string schema, string name)
		{


			DBObjectInfo ret = null;
			List<DBObjectInfo> tables = ISGetSystemTables(db, schema);
			if (tables != null && tables.Count > 0)
			{
				ret = tables.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion

		#region ISGetManagementTables
		private List<DBObjectInfo> ISGetManagementTables(string db, string schema)
		{
			return ISGetDBObjects(db, schema, NodeKind.ManagementTables, NodeKind.ManagementTable);
		}

		private DBObjectInfo ISGetManagementTable(string db, string schema, string name)
		{


			DBObjectInfo ret = null;
			List<DBObjectInfo> tables = ISGetManagementTables(db, schema);
			if (tables != null && tables.Count > 0)
			{
				ret = tables.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion

		#region ISGetExtTables
		private List<DBObjectInfo> ISGetExtTables(string db, string schema)
		{
			return ISGetDBObjects(db, schema, NodeKind.ExternalTables, NodeKind.ExternalTable);
		}

		private DBObjectInfo ISGetExtTable(string db, string schema, string name)
		{


			DBObjectInfo ret = null;
			List<DBObjectInfo> tables = ISGetExtTables(db, schema);
			if (tables != null && tables.Count > 0)
			{
				ret = tables.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion ISGetExtTables

		#region ISGetTables
		private List<DBObjectInfo> ISGetViews(string db, string schema)
		{
			return ISGetDBObjects(db, schema, NodeKind.Views, NodeKind.View);
		}

		private DBObjectInfo ISGetView(string db, string schema, string name)
		{

			DBObjectInfo ret = null;
			List<DBObjectInfo> tables = ISGetViews(db, schema);
			if (tables != null && tables.Count > 0)
			{
				ret = tables.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion

		#region ISGetSystemViews
		private List<DBObjectInfo> ISGetSystemViews(string db, string schema)
		{
			return ISGetDBObjects(db, schema, NodeKind.SystemViews, NodeKind.SystemView);
		}

		private DBObjectInfo ISGetSystemView(string db, string schema, string name)
		{

			DBObjectInfo ret = null;
			List<DBObjectInfo> v = ISGetSystemViews(db, schema);
			if (v != null && v.Count > 0)
			{
				ret = v.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion
		#region ISGetManagementViews
		private List<DBObjectInfo> ISGetManagementViews(string db, string schema)
		{
			return ISGetDBObjects(db, schema, NodeKind.ManagementViews, NodeKind.ManagementView);
		}

		private DBObjectInfo ISGetManagementView(string db, string schema, string name)
		{

			DBObjectInfo ret = null;
			List<DBObjectInfo> v = ISGetManagementViews(db, schema);
			if (v != null && v.Count > 0)
			{
				ret = v.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion

		#region ISGetMatViews
		private List<DBObjectInfo> ISGetMatViews(string db, string schema)
		{
			// Materialized views use the same generic fetch and the same lookup pattern as the
			// other view kinds.
			return ISGetDBObjects(db, schema, NodeKind.MaterializedViews, NodeKind.MaterializedView);
		}

		private DBObjectInfo ISGetMatView(string db, string schema, string name)
		{


			DBObjectInfo ret = null;
			List<DBObjectInfo> tables = ISGetMatViews(db, schema);
			if (tables != null && tables.Count > 0)
			{
				ret = tables.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion

		#region ISGetSequences
		private List<SequenceInfo> ISGetSequences(string db, string schema)
		{


			// Same steps as ISGetDBObjects, using the cache's sequence query: an unknown schema
			// leaves the list unfiltered.
			List<SequenceInfo> ret = null;
			//make sure the DB is never null, if it then attempt to default it to what we might know
			db = (string.IsNullOrEmpty(db) ? DatabaseUtils.GetConnectionStringDBName(this.connectionString) : db);
			if (ISIsDatabase(db))
			{
				DatabaseInfo di = ISGetDatabase(db);
				string cs = GetConnectionString(db);
				ret = Cache.GetSequences(di.ID, NodeKind.Sequences, cs, true, version);
				if (!string.IsNullOrEmpty(schema) && ret != null)
				{
					SchemaInfo si = ISGetSchema(db, schema);
					if (si != null)
					{
						ret = new List<SequenceInfo>(ret.Where(o => string.Compare(o.Schema, schema, true) == 0));
					}
				}

			}
			return ret;
		}

		private SequenceInfo ISGetSequence(string db, string schema, string name)
		{

			SequenceInfo ret = null;
			List<SequenceInfo> sequences = ISGetSequences(db, schema);
			if (sequences != null && sequences.Count > 0)
			{
				ret = sequences.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion


		/********Stored Procedure********/
		#region ISGetSPObjects
		/// <summary>
		/// Get Stored procedures of Any Kind
		/// </summary>
		/// <param name="db"></param>
		/// <param name="schema"></param>
		/// <param name="kind"></param>
		/// <returns></returns>
		private List<ProcedureInfo> ISGetSPObjects(string db, string schema, NodeKind kind)
		{
			// Procedures and functions come from the cache as a dictionary keyed by a long. Unlike
			// the object fetch, a schema that is not found leaves the result null, so nothing of
			// that kind is listed.
			List<ProcedureInfo> ret = null;
			//make sure the DB is never null, if it then attempt to default it to what we might know
			db = (string.IsNullOrEmpty(db) ? DatabaseUtils.GetConnectionStringDBName(this.connectionString) : db);
			if (ISIsDatabase(db))
			{
				DatabaseInfo di = ISGetDatabase(db);
				string cs = GetConnectionString(db);
				Dictionary<long, ProcedureInfo> dict = Cache.GetSPObjects(di.ID, kind, cs, true);
				if (dict != null)
				{
					if (!string.IsNullOrEmpty(schema))
					{
						SchemaInfo si = ISGetSchema(db, schema);
						if (si != null)
						{
							ret = new List<ProcedureInfo>(dict.Values.Where(o => string.Compare(o.Schema, schema, true) == 0));
						}
					}
					else
					{
						// Without a schema, every value of the dictionary is returned.
						ret = new List<ProcedureInfo>(dict.Values);
					}
				}
			}
			return ret;
		}

		#region ISGetSPs
		private List<ProcedureInfo> ISGetSPs(string db, string schema)
		{
			// Each procedure or function kind calls the shared fetch with its own NodeKind; the
			// single-item lookups match the name without regard to case.
			return ISGetSPObjects(db, schema, NodeKind.SPs);
		}

		private ProcedureInfo ISGetSP(string db, string schema, string name)
		{

			ProcedureInfo ret = null;
			List<ProcedureInfo> items = ISGetSPs(db, schema);
			if (items != null && items.Count > 0)
			{
				ret = items.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion

		#region ISGetSystemSPs
		private List<ProcedureInfo> ISGetSystemSPs(string db, string schema)
		{
			return ISGetSPObjects(db, schema, NodeKind.SystemSPs);
		}

		private ProcedureInfo ISGetSystemSP(string db, string schema, string name)
		{

			ProcedureInfo ret = null;
			List<ProcedureInfo> items = ISGetSystemSPs(db, schema);
			if (items != null && items.Count > 0)
			{
				ret = items.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion

		#region ISGetScalarFunctions
		private List<ProcedureInfo> ISGetScalarFunctions(string db, string schema)
		{
			return ISGetSPObjects(db, schema, NodeKind.ScalarFunction);
		}

		private ProcedureInfo ISGetScalarFunction(string db, string schema, string name)
		{

			ProcedureInfo ret = null;
			List<ProcedureInfo> items = ISGetScalarFunctions(db, schema);
			if (items != null && items.Count > 0)
			{
				ret = items.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion

		#region ISGetSystemScalarFunctions
		private List<ProcedureInfo> ISGetSystemScalarFunctions(string db, string schema)
		{
			return ISGetSPObjects(db, schema, NodeKind.SystemScalarFunctions);
		}

		private ProcedureInfo ISGetSystemScalarFunction(string db, string schema, string name)
		{

			ProcedureInfo ret = null;
			List<ProcedureInfo> items = ISGetSystemScalarFunctions(db, schema);
			if (items != null && items.Count > 0)
			{
				ret = items.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion

		#region ISGetTableFunctions
		private List<ProcedureInfo> ISGetTableFunctions(string db, string schema)
		{
			return ISGetSPObjects(db, schema, NodeKind.TableFunctions);
		}

		private ProcedureInfo ISGetTableFunction(string db, string schema, string name)
		{
			ProcedureInfo ret = null;
			List<ProcedureInfo> items = ISGetTableFunctions(db, schema);
			if (items != null && items.Count > 0)
			{
				ret = items.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion

		#region ISGetSystemTableFunctions
		private List<ProcedureInfo> ISGetSystemTableFunctions(string db, string schema)
		{
			return ISGetSPObjects(db, schema, NodeKind.SystemTableFunctions);
		}

		private ProcedureInfo ISGetSystemTableFunction(string db, string schema, string name)
		{
			ProcedureInfo ret = null;
			List<ProcedureInfo> items = ISGetSystemTableFunctions(db, schema);
			if (items != null && items.Count > 0)
			{
				ret = items.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion
		#endregion ISGetSPObjects		

		#region ISGetUDFObject
		/// <summary>
		/// Get User Defined Function within Type
		/// </summary>
		/// <param name="db"></param>
		/// <param name="schema"></param>
		/// <param name="kind"></param>
		/// <returns></returns>
		private List<UDFInfo> ISGetUDFObjects(string db, string schema, NodeKind kind)
		{
			// Same shape as ISGetSPObjects, but the cache call also takes the version; an unknown
			// schema gives null.
			List<UDFInfo> ret = null;
			//make sure the DB is never null, if it then attempt to default it to what we might know
			db = (string.IsNullOrEmpty(db) ? DatabaseUtils.GetConnectionStringDBName(this.connectionString) : db);
			if (ISIsDatabase(db))
			{
				DatabaseInfo di = ISGetDatabase(db);
				string cs = GetConnectionString(db);
				Dictionary<long, UDFInfo> dict = Cache.GetUDFObjects(di.ID, kind, cs, true, version);
				if (dict != null)
				{
					if (!string.IsNullOrEmpty(schema))
					{
						SchemaInfo si = ISGetSchema(db, schema);
						if (si != null)
						{
							ret = new List<UDFInfo>(dict.Values.Where(o => string.Compare(o.Schema, schema, true) == 0));
						}
					}
					else
					{
						ret = new List<UDFInfo>(dict.Values);
					}
				}
			}
			return ret;
		}

		#region ISGetUDFs
		private List<UDFInfo> ISGetUDFs(string db, string schema)
		{
			return ISGetUDFObjects(db, schema, NodeKind.UDFs);
		}

		private UDFInfo ISGetUDF(string db, string schema, string name)
		{

			UDFInfo ret = null;
			List<UDFInfo> items = ISGetUDFs(db, schema);
			if (items != null && items.Count > 0)
			{
				ret = items.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion

		#region ISGetWindowFunctions
		private List<UDFInfo> ISGetWindowFunctions(string db, string schema)
		{
			return ISGetUDFObjects(db, schema, NodeKind.WindowFunctions);
		}

		private UDFInfo ISGetWindowFunction(string db, string schema, string name)
		{

			UDFInfo ret = null;
			List<UDFInfo> items = ISGetWindowFunctions(db, schema);
			if (items != null && items.Count > 0)
			{
				ret = items.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion

		#endregion ISGetUDFObjects		

		#region ISGetAggregateObject
		/// <summary>
		/// Get Aggregates
		/// </summary>
		/// <param name="db"></param>
		/// <param name="schema"></param>
		/// <returns></returns>
		private List<AggregateInfo> ISGetAggregates(string db, string schema)
		{
			// Aggregates follow the UDF pattern with a fixed node kind; an unknown schema gives
			// null.
			List<AggregateInfo> ret = null;
			//make sure the DB is never null, if it then attempt to default it to what we might know
			db = (string.IsNullOrEmpty(db) ? DatabaseUtils.GetConnectionStringDBName(this.connectionString) : db);
			if (ISIsDatabase(db))
			{
				DatabaseInfo di = ISGetDatabase(db);
				string cs = GetConnectionString(db);
				Dictionary<long, AggregateInfo> dict = Cache.GetAggregateObjects(di.ID, NodeKind.Aggregates, cs, true, version);
				if (dict != null)
				{
					if (!string.IsNullOrEmpty(schema))
					{
						SchemaInfo si = ISGetSchema(db, schema);
						if (si != null)
						{
							ret = new List<AggregateInfo>(dict.Values.Where(o => string.Compare(o.Schema, schema, true) == 0));
						}
					}
					else
					{
						ret = new List<AggregateInfo>(dict.Values);
					}
				}
			}
			return ret;
		}

		private AggregateInfo ISGetAggregate(string db, string schema, string name)
		{

			AggregateInfo ret = null;
			List<AggregateInfo> items = ISGetAggregates(db, schema);
			if (items != null && items.Count > 0)
			{
				ret = items.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion ISGetAggregates

		#region ISGetSynonyms
		private List<SynonymInfo> ISGetSynonyms(string db, string schema)
		{


			// Synonyms follow the table pattern: the schema filter applies only when the schema
			// exists, so an unknown schema leaves the list unfiltered.
			List<SynonymInfo> ret = null;
			//make sure the DB is never null, if it then attempt to default it to what we might know
			db = (string.IsNullOrEmpty(db) ? DatabaseUtils.GetConnectionStringDBName(this.connectionString) : db);
			if (ISIsDatabase(db))
			{
				DatabaseInfo di = ISGetDatabase(db);
				string cs = GetConnectionString(db);
				ret = Cache.GetSynonyms(di.ID, NodeKind.Synonyms, cs, true, version);
				if (ret != null && !string.IsNullOrEmpty(schema))
				{
					SchemaInfo si = ISGetSchema(db, schema);
					if (si != null)
					{
						ret = new List<SynonymInfo>(ret.Where(o => string.Compare(o.Schema, schema, true) == 0));
					}
				}

			}
			return ret;
		}

		private SynonymInfo ISGetSynonym(string db, string schema, string name)
		{

			SynonymInfo ret = null;
			List<SynonymInfo> items = ISGetSynonyms(db, schema);
			if (items != null && items.Count > 0)
			{
				ret = items.FirstOrDefault(o => string.Compare(o.Name, name, true) == 0);
			}
			return ret;
		}
		#endregion

		#endregion Helpers

		#region IDisposable Members

		/// <summary>
		/// The reference is cleared after Release, so a second Dispose does nothing and a later
		/// Cache access fetches a new cache.
		/// </summary>
		public void Dispose()
		{
			if (cache != null)
			{
				cache.Release();
				cache = null;
			}
		}

		#endregion
	}
}
