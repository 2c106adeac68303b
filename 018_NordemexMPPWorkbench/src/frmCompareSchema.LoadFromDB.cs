/*
 * Loads a schema snapshot from a live database into one of the two comparison panes. DoLoadFromDB
 * opens a schema helper, reads each kind of database object in turn while updating Status, drops
 * system objects and passes everything to a DBSchemaDataSet, which becomes DS1 or DS2. Objects
 * over 64,000 characters come back in separate dictionaries, and GetBigObjects asks whether to
 * fetch them over SSH, skip them or abort. Failures are logged and usually shown to the user, and
 * the cursor, controls and Status are restored in every case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Nordemex.MPP.UI;
using Nordemex.MPP.Data;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Utils = Nordemex.MPP.Common.Utilities;
using Infragistics.Win.UltraWinTree;
using ICSharpCode.SharpZipLib.Zip;
using Nordemex.MPP.Netezza;

namespace Nordemex.MPP.Workbench
{
	public partial class frmCompareSchema : Form
	{
		#region Importing Logic        
		/// <summary>
		/// Fills the left pane when isLeftPane is true and the right pane otherwise. The helper
		/// must return exactly one database for the name in the connection string; any other
		/// outcome throws and ends in the error box below.
		/// </summary>
		private void DoLoadFromDB(bool isLeftPane, string connectionString)
		{
			Cursor.Current = Cursors.WaitCursor;
			// Set to true only by GetBigObjects when the SSH retrieval throws. The catch block
			// then logs the error but skips the generic error box.
			var wasDeployable = false;
			try
			{
				Status = "Reading database information...";

				List<DatabaseInfo> databases = null;

				using (var helper = Utils.CreateSchemaHelper(connectionString))
				{
					// Unsupported database types are rejected here, before any reads. The
					// exception is caught below like any other load failure.
					if (!ToolEvaluator.Supports(helper, Tools.CompareSchema))
					{
						throw new ApplicationException("This database type is not supported by the Compare Schema tool.");
					}

					databases = helper.GetDatabases(DatabaseUtils.GetConnectionStringDBName(connectionString));
					// A null result, an empty list or more than one match all take the else
					// branch, which throws.
					if (databases != null && databases.Count == 1)
					{
						var warnings = new List<String>();

						// The value of helper.ServerVersion is what the lowercase parameters of
						// the reads below receive. GetColumns is passed the property directly.
						var isLowerCase = helper.ServerVersion;
						var database = databases[0];
						Status = "Reading table list...";
						var tables = helper.GetTables(database.ID, string.Empty, string.Empty, isLowerCase);
						// Each object list is rebuilt without system objects, so those never reach
						// the comparison.
						tables = new List<DBObjectInfo>(tables.Where(t => !t.IsSystem));

						Status = "Reading view list...";
						var views = helper.GetViews(database.ID, string.Empty, string.Empty, isLowerCase);
						views = new List<DBObjectInfo>(views.Where(t => !t.IsSystem));

						Status = "Reading materialized view list...";
						var matViews = helper.GetMaterializedViews(database.ID, string.Empty, string.Empty, isLowerCase);
						matViews = new List<DBObjectInfo>(matViews.Where(t => !t.IsSystem));

						Status = "Reading external table list...";
						var extTables = helper.GetExternalTables(database.ID, string.Empty, string.Empty, isLowerCase);
						extTables = new List<DBObjectInfo>(extTables.Where(t => !t.IsSystem));

						Status = "Reading sequence list...";
						var sequences = helper.GetSequences(database.ID, isLowerCase);
						sequences = new List<SequenceInfo>(sequences.Where(t => !t.IsSystem));

						Status = "Reading synonym list...";
						var synonyms = helper.GetSynonyms(isLowerCase);
						synonyms = new List<SynonymInfo>(synonyms.Where(t => !t.IsSystem));

						Status = "Reading column definitions...";
						var columns = helper.GetColumns(-1, helper.ServerVersion);

						Status = "Reading primary key list...";
						var pkColumns = helper.GetPrimaryKeyColumns(-1, database.ID, isLowerCase);

						Status = "Reading foreign key list...";
						var fkColumns = helper.GetForeignKeys(-1, database.ID, isLowerCase);

						Status = "Reading unique constraint list...";
						var ukColumns = helper.GetUniqueKeyColumns(-1, database.ID, isLowerCase);

						Status = "Reading index list...";
						var indexes = helper.GetIndexes(-1, database.ID, isLowerCase);

						Status = "Reading check constriant list...";
						var checks = helper.GetCheckConstraints(-1, database.ID, isLowerCase);

						Status = "Reading trigger list...";
						var triggers = helper.GetTriggers(-1, database.ID, true, isLowerCase);

						Status = "Reading view definitions...";
						// The empty dictionary is passed by ref. It ends up holding the views too
						// large to read normally, keyed by id, and these drive the prompt and
						// warnings below. The same pattern is used for materialized views, scalar
						// functions, table functions and procedures.
						var viewBigObjects = new Dictionary<long, ViewInfo>();
						var viewDefinitions = helper.GetViewDefinitions(-1, database.ID, ref viewBigObjects);

						Status = "Reading materialized view definitions...";
						var matViewBigObjects = new Dictionary<long, ViewInfo>();
						var matViewDefinitions = helper.GetMaterializedViewDefinitions(-1, database.ID, ref matViewBigObjects);

						Status = "Reading external table options...";
						var externalTables = helper.GetExtTables(-1, database.ID, isLowerCase);

						Status = "Reading sequence information...";
						// Called only for its effect on the already filtered sequences list; no
						// result is assigned.
						helper.GetSequenceDetails(sequences, isLowerCase);

						Status = "Reading scalar functions...";
						var sfBigObjects = new Dictionary<long, ProcedureInfo>();
						var sfd = helper.GetScalarFunctions(-1, true, ref sfBigObjects);

						Status = "Reading table-valued functions...";
						var tfBigObjects = new Dictionary<long, ProcedureInfo>();
						var tfd = helper.GetTableFunctions(-1, true, ref tfBigObjects);

						Status = "Reading stored procedure bodies...";
						var bigObjects = new Dictionary<long, ProcedureInfo>();
						var spd = helper.GetSPsDefinitions(-1, true, ref bigObjects);

						Status = "Reading UDFs...";
						var udfs = helper.GetUDFsDefinitions(-1, true, isLowerCase);

						Status = "Reading Aggregates...";
						var aggregates = helper.GetAggregatesDefinitions(-1, true, isLowerCase);

						Status = "Reading Window Functions...";
						var windows = helper.GetWindowFunctionsDefinitions(-1, true, isLowerCase);

						// The user is prompted only if at least one big-object dictionary has
						// entries. The warning loops then list every entry still in those
						// dictionaries after GetBigObjects returns.
						if ((bigObjects != null && bigObjects.Count > 0)
							|| (viewBigObjects != null && viewBigObjects.Count > 0)
							|| (matViewBigObjects != null && matViewBigObjects.Count > 0)
							|| (sfBigObjects != null && sfBigObjects.Count > 0)
							|| (tfBigObjects != null && tfBigObjects.Count > 0))
						{
							// Throws if the user cancels, which stops the whole load.
							// wasDeployable is passed by ref so an SSH failure can suppress the
							// later error box.
							GetBigObjects(connectionString, spd, bigObjects, sfd, sfBigObjects, tfd, tfBigObjects, viewDefinitions, viewBigObjects, matViewDefinitions, matViewBigObjects, ref wasDeployable);

							// big objects
							if (viewBigObjects != null)
							{
								foreach (var o in viewBigObjects.Values)
								{
									// Names are formatted using the form's ShowSchema and
									// UseQuotedIdentifiers settings together with the server's
									// case rules.
									warnings.Add(String.Format("View {0} consists of more than 64,000 characters. It will be ignored.", ((OwnedNamedObject)o).FormatName(ShowSchema, UseQuotedIdentifiers, helper.IsLowerCaseServer(), helper.IsCaseSensitiveServer())));
								}
							}

							if (matViewBigObjects != null)
							{
								foreach (var o in matViewBigObjects.Values)
								{
									warnings.Add(String.Format("Materialized view {0} consists of more than 64,000 characters. It will be ignored.", ((OwnedNamedObject)o).FormatName(ShowSchema, UseQuotedIdentifiers, helper.IsLowerCaseServer(), helper.IsCaseSensitiveServer())));
								}
							}

							if (bigObjects != null)
							{
								foreach (var o in bigObjects.Values)
								{
									warnings.Add(String.Format("SP {0} consists of more than 64,000 characters. It will be ignored.", ((OwnedNamedObject)o).FormatName(ShowSchema, UseQuotedIdentifiers, helper.IsLowerCaseServer(), helper.IsCaseSensitiveServer())));
								}
							}

							if (sfBigObjects != null)
							{
								foreach (var o in sfBigObjects.Values)
								{
									warnings.Add(String.Format("Scalar function {0} consists of more than 64,000 characters. It will be ignored.", ((OwnedNamedObject)o).FormatName(ShowSchema, UseQuotedIdentifiers, helper.IsLowerCaseServer(), helper.IsCaseSensitiveServer())));
								}
							}

							if (tfBigObjects != null)
							{
								foreach (var o in tfBigObjects.Values)
								{
									warnings.Add(String.Format("Table-valued function {0} consists of more than 64,000 characters. It will be ignored.", ((OwnedNamedObject)o).FormatName(ShowSchema, UseQuotedIdentifiers, helper.IsLowerCaseServer(), helper.IsCaseSensitiveServer())));
								}
							}
						}

						// The list stays null when spd is null, so the dataset gets null rather
						// than an empty list. The five blocks below follow the same pattern. The
						// unfiltered dictionaries are also passed on alongside the filtered lists.
						var spList = (spd == null) ? null : new List<ProcedureInfo>();
						if (spList != null)
						{
							foreach (var i in spd.Values)
							{
								if (!i.IsSystem)
								{
									spList.Add(i);
								}
							}
						}

						var sfs = (sfd == null) ? null : new List<ProcedureInfo>();
						if (sfs != null)
						{
							foreach (var i in sfd.Values)
							{
								if (!i.IsSystem)
								{
									sfs.Add(i);
								}
							}
						}

						var tfs = (tfd == null) ? null : new List<ProcedureInfo>();
						if (tfs != null)
						{
							foreach (var i in tfd.Values)
							{
								if (!i.IsSystem)
								{
									tfs.Add(i);
								}
							}
						}

						var udfList = (udfs == null) ? null : new List<UDFInfo>();
						if (udfList != null)
						{
							foreach (var i in udfs.Values)
							{
								if (!i.IsSystem)
								{
									udfList.Add(i);
								}
							}
						}

						var aggList = (aggregates == null) ? null : new List<AggregateInfo>();
						if (aggList != null)
						{
							foreach (var i in aggregates.Values)
							{
								if (!i.IsSystem)
								{
									aggList.Add(i);
								}
							}
						}

						var windowList = (windows == null) ? null : new List<UDFInfo>();
						if (windowList != null)
						{
							foreach (var i in windows.Values)
							{
								if (!i.IsSystem)
								{
									windowList.Add(i);
								}
							}
						}



						Status = "Preparing the data...";

						// The concrete dataset is created for the provider type of this
						// connection.
						var result = DBSchemaDataSet.CreateInstance(helper.DataProvider.ProviderType);
						// The warnings list is passed in before it is displayed, so any warnings
						// added during assignment appear in the same message box.
						result.AssignFromDataEntities(database, tables, views, matViews, extTables, sequences, spList, (List<DictionaryInfo>)null, synonyms, sfs, tfs, udfList, aggList, windowList, columns, pkColumns, fkColumns, viewDefinitions, matViewDefinitions, externalTables, ukColumns, indexes, checks, triggers, spd, sfd, tfd, udfs, aggregates, windows, helper.IsLowerCaseServer(), helper.IsCaseSensitiveServer(), warnings);

						if (warnings.Count > 0)
						{
							MessageBox.Show(MdiParent, string.Format("There were warnings opening the database.\r\n\r\n{0}", String.Join(Environment.NewLine, warnings.ToArray())), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}

						// Existing tree nodes are cleared before either pane's dataset is
						// replaced.
						ClearTreeChildren();

						// Defaults to the right pane's source box; the left-pane branch below
						// replaces it.
						var sourceHolder = edtSource2;

						if (isLeftPane)
						{
							DS1 = result;
							sourceHolder = edtSource1;
							connectionString1 = connectionString;
							// The file name is cleared and the connection string stored, so this
							// pane's recorded source matches this database load.
							fileName1 = string.Empty;
						}
						else
						{
							DS2 = result;
							connectionString2 = connectionString;
							fileName2 = string.Empty;

						}
						// Shows three lines: the source kind, then the host and the database name
						// taken from the connection string.
						sourceHolder.Text = string.Format("Source: Database\r\nHost: {0}\r\nDatabase: {1}",
							DatabaseUtils.GetConnectionStringHost(connectionString),
							DatabaseUtils.GetConnectionStringDBName(connectionString));
					}
					else
					{
						throw new Exception("Unable to get the database entity information.");
					}
				}
			}
			catch (Exception exc)
			{
				Utils.Log.error(exc);
				// A user Cancel in GetBigObjects does not set the flag, so it still shows this box
				// with "Aborted by user." as the message.
				if (!wasDeployable)
				{
					MessageBox.Show(MdiParent, string.Format("Error loading the data from the database.\r\n\r\nError message: {0}", exc.Message), "Error Reading from DB", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
				// Runs after success and after a handled failure alike, so the wait cursor never
				// stays on.
				Cursor.Current = Cursors.Default;
				CheckControls();
				Status = "Ready";
			}
		}

		/// <summary>
		/// Asks the user how to handle the oversized objects. On Yes, the definitions are fetched
		/// from the host over SSH into the given dictionaries. On No, it returns with nothing
		/// changed. On Cancel, or any other dialog result, it throws to abort the load.
		/// </summary>
		private void GetBigObjects(string connectionString, Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> bigSPs, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> bigScalarFunctions, Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, ProcedureInfo> bigTableFunctions, Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ViewInfo> bigViews, Dictionary<long, ViewInfo> matViewsDefinitions, Dictionary<long, ViewInfo> bigMatViews, ref bool skipErrorMessage)
		{
			// The count is the total across all five big-object dictionaries. For example, 2
			// procedures and 1 view give 3.
			var dr = MessageBox.Show(MdiParent, string.Format("Workbench has detected {0} database objects that consist of more than 64,000 characters.\r\nThe only way of obtaining the definitions for those objects from a Windows host is logging on to the Linux host using operating system credentials.\r\nWould you like to connect to the target box using SSH for obtaining big object definitions?\r\n\r\n" +
				"Click Yes for logging on to the host OS.\r\nClick No for skipping the big objects (they won't be added to the DDL script.)\r\nClick Cancel for aborting the scripting procedure.",
				bigSPs.Count + bigViews.Count + bigMatViews.Count + bigScalarFunctions.Count + bigTableFunctions.Count),
				"Big Database Objects Found", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			switch (dr)
			{
				case System.Windows.Forms.DialogResult.Yes:
					// The support object is disposed when this block exits, even if GetObjects
					// throws. GetObjects is also handed an ApplicationException with the text
					// "Aborted by user.".
					using (var openHost = new Nordemex.MPP.Netezza.BigObjectsSupport(this, connectionString))
					{
						try
						{
							openHost.GetObjects(spsDefinitions, bigSPs, scalarFunctionDefinitions, bigScalarFunctions, tableFunctionDefinitions, bigTableFunctions, viewDefinitions, bigViews, matViewsDefinitions, bigMatViews, new ApplicationException("Aborted by user."));
						}
						catch
						{
							// Any failure in the SSH path sets the flag and rethrows, so the
							// caller logs the error without showing its own message box.
							skipErrorMessage = true;
							throw;
						}
					}
					break;
				// The default case sits before No, but in a C# switch the order of cases does not
				// affect which one matches.
				default:
					throw new ApplicationException("Aborted by user.");
				case System.Windows.Forms.DialogResult.No:
					break;
			}
		}
		#endregion
	}
}
