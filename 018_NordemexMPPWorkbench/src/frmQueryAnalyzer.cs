/*
 * Sets up and runs a Query Analyzer window. Both constructors hand their arguments to one
 * initializer, which builds the designer controls, wires events from the query-set tree, the
 * config and the password dispatcher, stores the files to open, and then tries to connect. The
 * window counts as connected only while connectionString is non-empty. DoConnect sets it, adapts
 * menus and the object tree to the server's features, and clears it again when connecting fails.
 * CheckControls recomputes menu and button enablement from the connection, the executing state,
 * focus and the clipboard, and config changes are re-applied to every query tab.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using Infragistics.Win.UltraWinTree;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SqlUtils;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench.Properties;
using Nordemex.MPP.Workbench;
using Nordemex.MPP.Workbench.QryAnalyzer;
using Nordemex.MPP.Common.Import;

using sysData = System.Data;

#endregion

namespace Nordemex.MPP.Workbench
{
	public partial class frmQueryAnalyzer : Form
	{
		/// <summary>
		/// Stored from the constructor; when non-empty it is also given to the query-set tree as
		/// its file name.
		/// </summary>
		private string querySetFileName = string.Empty;
		/// <summary>
		/// Sole source of the Connected state. DoConnect assigns it before populating databases and
		/// blanks it if that fails, and a password change can rewrite it in place.
		/// </summary>
		private string connectionString = string.Empty;
		private string dbToken = string.Empty;
		private string initialDB = string.Empty;
		private string selectedComboDB = string.Empty;
		private string fileBeingSaved = string.Empty;
		private bool isFirstCallForSSHCreds = true;
		private string sshUserID = string.Empty;
		private string sshPassword = string.Empty;
		private bool? isLowerCaseServer = null;
		private bool? isCaseSensitiveServer = null;
		private string systemDbName = string.Empty;
		private Queue<char> keysPressed = new Queue<char>();
		private Dictionary<string, ParameterInfo> cachedParameters = new Dictionary<string, ParameterInfo>();
		private Rectangle dragBoxFromMouseDown = Rectangle.Empty;

		/// <summary>
		/// Passes a null ConnectionInfo, so activeGrouping stays unset until DoConnect finds the
		/// connection in ConnectionsConfig by its string.
		/// </summary>
		public frmQueryAnalyzer(string connectionString, List<QueryAnalyzerHelpers.InitialSQLs> initSQLs,
								List<string> filesToOpen, List<DragAndDrop.OutlookFile> filesToOpenFromOutlook, string querySetFileName)
		{
			DoInitialize(connectionString, initSQLs, filesToOpen, filesToOpenFromOutlook, querySetFileName, null);
		}

		/// <summary>
		/// The given ConnectionInfo supplies the default database group and is kept, so DoConnect
		/// does not look it up again.
		/// </summary>
		public frmQueryAnalyzer(string connectionString, List<QueryAnalyzerHelpers.InitialSQLs> initSQLs,
							List<string> filesToOpen, List<DragAndDrop.OutlookFile> filesToOpenFromOutlook, string querySetFileName,
							ConnectionInfo connectionInfo)
		{
			DoInitialize(connectionString, initSQLs, filesToOpen, filesToOpenFromOutlook, querySetFileName, connectionInfo);
		}

		// INIT    


		/// <summary>
		/// Performs main initialization of th Query Analyzer data.
		/// </summary>
		/// <param name="connectionString">Connection string to use for server access.</param>
		/// <param name="initSQLs">Opened files (can be null).</param>
		/// <param name="filesToOpen">List or strings (file names) to be opened in editor.</param>
		/// <param name="filesToOpenFromOutlook">List of OutlookFile objects to be opened in editor</param>
		/// <param name="querySetFileName">Name of QuerySet file which needs to be opened (can be null).</param>
		/// <param name="connectionInfo">Connection information for database.</param>
		private void DoInitialize(string connectionString, List<QueryAnalyzerHelpers.InitialSQLs> initSQLs,
								List<string> filesToOpen, List<DragAndDrop.OutlookFile> filesToOpenFromOutlook, string querySetFileName,
								ConnectionInfo connectionInfo)
		{
			// Must run first, because every following step reads or changes designer-created
			// controls.
			InitializeComponent();

			// The SQL reference menu is changed only when the configured help file exists and is a
			// Reader file; otherwise it keeps its designer state.
			if (!string.IsNullOrEmpty(Config.Cfg.SQLHelpFile) && FileUtils.FileExists(Config.Cfg.SQLHelpFile) &&
				AcrobatUtils.IsReaderFile(Config.Cfg.SQLHelpFile))
			{
				this.mnuHelpSQLReference.Visible =
					this.mnuHelpSQLReference.Enabled = AcrobatUtils.IsReaderInstalled;
			}

			// Requests raised by the query-set tree are routed to the same handlers the tab menus
			// use, so tree and tab strip manage tabs in one way.
			this.ctlQuerySetTree1.Queries.EntryExchanged += Queries_EntryExchanged;
			this.ctlQuerySetTree1.NewTabRequired += pmnuQueryTabsNewTab_Click;
			this.ctlQuerySetTree1.RemoveTabRequired += ctlQuerySetTree1_RemoveTabRequired;
			this.ctlQuerySetTree1.CloseAllTabsRequired += pmnuQueryTabsCloseAll_Click;
			this.ctlQuerySetTree1.CloseAllTabsButCurrentRequired += ctlQuerySetTree1_CloseAllTabsButCurrentRequired;
			this.ctlQuerySetTree1.RenameTabRequired += ctlQuerySetTree1_RenameTabRequired;
			this.ctlQuerySetTree1.SaveTabRequired += ctlQuerySetTree1_SaveTabRequired;
			if (connectionInfo != null)
			{
				// FirstOrDefault gives null when no group is marked default; DoConnect tries again
				// once it has connection info.
				activeGrouping = connectionInfo.DBGroups.FirstOrDefault(g => g.IsDefault);
			}
			this.connectionInfo = connectionInfo;
			// The first tab never gets a close button, and CheckControls turns close buttons on
			// only when there are more than two tab pages.
			this.tabQueries.RemoveCloseButton(this.tabQueries.TabPages[0]);
			this.tabQueries.ShowCloseButtons = false;
			this.tabQueries.ShowPinButtons = false;
			this.tabQueries.ToolTipControl = this.tipTabs;
			// When a localized image list is available, the designer list is disposed and the new
			// one is shared by the tree and the tabs, so both use the same image indexes.
			var tl = Localizer.GetObjectTreeImageList(this.Container);
			if (tl != null)
			{
				this.imlTree.Dispose();
				this.imlTree = tl;
				this.trvDB.ImageList = this.imlTree;
				this.tabQueries.ImageList = this.imlTree;
			}
			lblFileName.Text = string.Empty;
			lblAggregates.Text = string.Empty;
			lblFileName.ToolTipText = string.Empty;
			lblExecStats.Text = string.Empty;

			// Tag counts custom result grids, so it starts at zero for a new window.
			this.tabQueries.Tag = 0; // This is the count of opened custom result grids

			this.initSQLs = initSQLs;
			this.filesToOpen = filesToOpen;
			this.filesToOpenFromOutlook = filesToOpenFromOutlook;
			this.querySetFileName = querySetFileName;
			if (!string.IsNullOrEmpty(querySetFileName))
			{
				ctlQuerySetTree1.Queries.FileName = querySetFileName;
			}

			this.pmnuViewEntitySchema.Checked = Config.Cfg.QAShowSchema;
			this.mnuViewGroupBySchema.Checked = Config.Cfg.QAGroupBySchema;
			this.pmnuViewQuotedIdentifiers.Checked = Config.Cfg.QAUseQuotedIDs;

			// On Sybase, the schema and quoted-identifier options are unchecked and hidden
			// whatever the config says, and filters and DB grouping are hidden too.
			if (!string.IsNullOrEmpty(connectionString) &&
				DatabaseUtils.GetDataProviderType(connectionString) ==
				DatabaseUtils.DataProviderType.Sybase)
			{
				this.pmnuViewEntitySchema.Checked = false;
				this.mnuViewGroupBySchema.Checked = false;
				this.pmnuViewQuotedIdentifiers.Checked = false;

				this.pmnuViewEntitySchema.Visible = false;
				this.mnuViewGroupBySchema.Visible = false;
				this.pmnuViewQuotedIdentifiers.Visible = false;

				this.pmnuViewFilters.Visible = false;
				this.pmnuViewDBGrouping.Visible = false;
			}

			this.mnuQueryWordWrap.Checked = Config.Cfg.QAWordWrap;

			sortColumnsABC = Config.Cfg.QASortColsABC;
			pmnuViewSortABC.Checked = sortColumnsABC;

			// Each aggregate button carries its GridAggregate value in Tag, so the aggregate can
			// be read from the clicked button itself.
			this.btnAggsAvg.Tag = GridAggregates.GridAggregate.Average;
			this.btnAggsCount.Tag = GridAggregates.GridAggregate.Count;
			this.btnAggsNumCount.Tag = GridAggregates.GridAggregate.NumericCount;
			this.btnAggsMin.Tag = GridAggregates.GridAggregate.Min;
			this.btnAggsMax.Tag = GridAggregates.GridAggregate.Max;
			this.btnAggsSum.Tag = GridAggregates.GridAggregate.Sum;
			this.btnAggsCountDistinct.Tag = GridAggregates.GridAggregate.CountDistinct;

			RebindMRU();

			this.splitContainer1.Panel2Collapsed = true;

			// Add hook for reaction to config changes
			Config.Cfg.ConfigChanged += (Cfg_ConfigChanged);
			// Any change to the MRU list rebuilds the Recent menu through RebindMRU.
			Config.Cfg.QAMRUList.Changed += MRUList_Changed;

			frmFind.Hidden += FindFormHidden;

			// Set before connecting; it is cleared again if connecting throws or the close timer
			// ends up enabled.
			isInitialized = true;
			Nordemex.MPP.Common.WindowManager.AddWindow(this);

			cacheDataObjects = true;
			// Set the execute button default to the execute at cursor option
			btnExecute.DefaultItem = mnuExecuteAtCursor;

			// Event to capture password changes so internal copies can be updated.
			Nordemex.MPP.Common.EventDispatcher.PasswordChanged += EventDispatcher_PasswordChanged;

			// True only when there are no initial SQLs, no files, no Outlook files and no
			// query-set name. For example, opening with one file path gives false, so a failed
			// connection leaves the window open as "Not connected" instead of closing it.
			var closeIfNotConnected = (initSQLs == null || initSQLs.Count == 0) &&
									  (filesToOpen == null || filesToOpen.Count == 0) &&
									  (filesToOpenFromOutlook == null || filesToOpenFromOutlook.Count == 0) &&
									  String.IsNullOrEmpty(querySetFileName);
			// DoConnect's finally block handles a failure that returns normally; this catch covers
			// exceptions and also arms the close timer when there was nothing to open.
			try
			{
				DoConnect(connectionString, closeIfNotConnected);
			}
			catch (Exception ex)
			{
				// If caller did not give us something to open, close the form
				if (closeIfNotConnected)
					this.tmrClose.Enabled = true;
				this.isInitialized = false;
				Utilities.ShowErrorDefault(ex.Message);
			}


			// An enabled close timer means the window is about to close, so the toolbar hook is
			// skipped and the initialized flag is cleared.
			if (!tmrClose.Enabled)
			{
				Nordemex.MPP.Workbench.Config.Cfg.QAToolStripConfig.Modified += new EventHandler(QAToolStripConfig_Modified);

				if (!Connected)
				{
					// Without a connection, the databases node shows only the "obtaining info"
					// placeholder.
					DatabasesNode.Nodes.Clear();
					DatabasesNode.Nodes.Add(ObtainingInfoCaption);
				}
			}
			else
			{
				this.isInitialized = false;
			}
		}

		/// <summary>
		/// Applies a password change only to the same server (as named by
		/// ObjectCacheManager.GetServerName) and the same user, with the user compared
		/// case-insensitively, so "SA" matches "sa". The password in the stored string is replaced,
		/// and the schema helper is rebuilt only if one already existed.
		/// </summary>
		void EventDispatcher_PasswordChanged(object sender, Common.EventDispatcher.PasswordChangedEventArgs e)
		{
			// With no connection string there is nothing to update.
			if (!String.IsNullOrEmpty(connectionString))
			{
				var currentServerOnly = ObjectCacheManager.GetServerName(connectionString);
				var currentUserId = DatabaseUtils.GetConnectionStringUserID(connectionString);
				var newServerOnly = ObjectCacheManager.GetServerName(e.ConnectionString);
				if (newServerOnly == currentServerOnly && String.Compare(currentUserId, e.UserName, true) == 0)
				{
					connectionString = DatabaseUtils.ReplaceConnectionStringPassword(connectionString, e.NewPassword);
					if (internalSchemaHelper != null)
					{
						Utilities.SafeDispose(internalSchemaHelper, false);
						internalSchemaHelper = Utilities.CreateSchemaHelper(connectionString);
					}
				}
			}
		}

		/// <summary>
		/// Performs connection to database, if connection is not established when this method called.
		/// </summary>
		public void DoConnect()
		{
			// Only a disconnected window asks for a new connection; an empty string from the main
			// form leaves everything as it was.
			if (!Connected)
			{
				// Reset connection info first
				ConnectionInfo newConnectionInfo;
				string connStr = frmMain.GetNewConnectionString(0, out newConnectionInfo);
				if (!string.IsNullOrEmpty(connStr))
				{
					// Assigned before connecting, so DoConnect keeps this info and derives the
					// default group from it.
					this.connectionInfo = newConnectionInfo;
					// Passes false so that a failure shows "Not connected" instead of closing the
					// window.
					DoConnect(connStr, false);
				}
			}
		}

		/// <summary>
		/// Creates the schema helper, shows or hides menus and tree nodes by server feature, loads
		/// the object cache, then populates databases. The connected flag becomes true only after
		/// PopulateDatabases succeeds. The finally block then either blanks connectionString and
		/// closes or labels the window, or rebinds DB grouping and refreshes controls.
		/// </summary>
		private void DoConnect(string connStr, bool closeIfNotConnected)
		{
			bool connected = false;
			try
			{
				// An empty string skips every step, and the finally block treats that as a failed
				// connection.
				if (!string.IsNullOrEmpty(connStr))
				{
					internalSchemaHelper = Utilities.CreateSchemaHelper(connStr);
					schemaIsDB = ServerFeatureEvaluator.SupportsFeature(internalSchemaHelper, ServerFeatures.Databases);
					requiresSchema = ServerFeatureEvaluator.SupportsFeature(internalSchemaHelper, ServerFeatures.RequiredScheme);
					// scheme is most of the times == db, and it is not the 'entity' even if reported
					if (schemaIsDB)
					{
						this.pmnuViewEntitySchema.Checked = false;
						this.mnuViewGroupBySchema.Checked = false;
						this.pmnuViewEntitySchema.Visible = false;
						this.mnuViewGroupBySchema.Visible = false;
					}

					pmnuDatabaseGroom.Text = mnuObjectDBGroom.Text = internalSchemaHelper.GroomDBMenuText;
					// The groom items are hidden when the helper provides no menu text for them.
					if (string.IsNullOrEmpty(internalSchemaHelper.GroomDBMenuText))
					{
						pmnuDatabaseGroom.Visible = mnuObjectDBGroom.Visible = false;
					}
					// Only the caption is changed here: "Change " plus the helper's
					// OrganizeOnName. Visibility is left alone.
					if (Nordemex.MPP.Common.ToolEvaluator.Supports(
						internalSchemaHelper,
						Nordemex.MPP.Common.Tools.TableAdvancedOrganizeOn))
					{
						pmnuTableChangeOrganizeOn.Text =
							mnuObjectTableAdvancedChangeOrganizeOn.Text =
							string.Format("Change {0}", internalSchemaHelper.OrganizeOnName);
					}

					this.pmnuTableGenerateInserts.Visible =
						Nordemex.MPP.Common.ToolEvaluator.SupportsTool(
							internalSchemaHelper, Nordemex.MPP.Common.Tools.DataInsertScriptGeneration);
					// The analyzers are offered where the helper serves them: the database's checks (frmAnalyzeDB) and
					// the tables' data (frmAnalyzeSchema)
					this.pmnuDatabaseAnalyzeDB.Visible = this.mnuObjectDBAnalyzeDB.Visible =
						Nordemex.MPP.Common.ToolEvaluator.Supports(internalSchemaHelper, Nordemex.MPP.Common.Tools.DBAnalyzer);
					this.pmnuTableAnalyzeTable.Visible = this.mnuObjectTablesItem7.Visible = this.mnuObjectDBAnalyzeDBData.Visible =
						Nordemex.MPP.Common.ToolEvaluator.Supports(internalSchemaHelper, Nordemex.MPP.Common.Tools.SchemaAnalyzer);

					// Tune up tree for server capabilities
					if (!ServerFeatureEvaluator.Supports(internalSchemaHelper, ServerFeatures.UserSecurity))
					{
						this.trvDB.Nodes.Remove(this.trvDB.Nodes[2]);
					}
					else
					{
						trvDB.Nodes[2].Tag = new NodeTag(NodeKind.ServerSecurity, string.Empty);
						GroupsNode.Tag = new NodeTag(NodeKind.ServerGroups, string.Empty);
						// Each security child node gets one placeholder node with the same caption
						// the databases node uses while info is loading.
						GroupsNode.Nodes.Add(new TreeNode(ObtainingInfoCaption));
						UsersNode.Tag = new NodeTag(NodeKind.ServerUsers, string.Empty);
						UsersNode.Nodes.Add(new TreeNode(ObtainingInfoCaption));
					}

					if (!ServerFeatureEvaluator.Supports(internalSchemaHelper, ServerFeatures.JobAndTaskMonitoring))
					{
						this.trvDB.Nodes.Remove(this.trvDB.Nodes[1]);
					}
					else
					{
						trvDB.Nodes[1].Tag = new NodeTag(NodeKind.ServerTasks, string.Empty);
						((TreeNode)(trvDB.Nodes[1])).Nodes.Add(new TreeNode(ObtainingInfoCaption));
						trvDB.Nodes[1].ContextMenu = pmnuServer;
					}

					// connectionString is set before PopulateDatabases, so Connected is already
					// true while databases load. If population fails, the finally block blanks it
					// again.
					allObjects = ObjectCacheManager.GetObjectCache(connStr);
					connectionString = connStr;

					if (PopulateDatabases(true))
					{
						var userId = DatabaseUtils.GetConnectionStringUserID(connStr);
						providerType = DatabaseUtils.GetDataProviderType(connStr);
						if (string.IsNullOrEmpty(userId))
						{
							userId = string.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName);
						}
						this.lblUser.Text = userId;

						// Only looked up when no ConnectionInfo was passed in or chosen through
						// the public DoConnect.
						if (connectionInfo == null)
						{
							connectionInfo = ConnectionsConfig.Cfg.FindByConnectionString(connStr);
						}
						if (connectionInfo != null && activeGrouping == null)
						{
							activeGrouping = connectionInfo.DBGroups.FirstOrDefault(g => g.IsDefault);
						}

						// prepare info for potential tooltips
						this.lblUser.ToolTipText = string.Format("Connected{1} via {0}",
							DatabaseUtils.GetHumanReadableDataProviderType(connStr),
							connectionInfo == null ? string.Empty : " to " + connectionInfo.Name);

						PopulateTitleBar();
						connected = true;
					}
				}
			}
			finally
			{
				// On failure the string is blanked, so Connected becomes false again even if it
				// was set before PopulateDatabases.
				if (!connected)
				{
					connectionString = string.Empty;
					if (closeIfNotConnected)
					{
						tmrClose.Enabled = true;
						// Minimized while the close timer runs only when this window is the MDI
						// parent's sole child, or when there are none.
						if (this.MdiParent != null && this.MdiParent.MdiChildren != null &&
							this.MdiParent.MdiChildren.Length <= 1)
						{
							this.WindowState = FormWindowState.Minimized;
						}
					}
					else
					{
						this.lblUser.Text = "Not connected";
						this.lblUser.ToolTipText = "Click here to connect to database";
					}
				}
				else
				{
					RebindDBGroupingItems();
					CheckControls();
				}
			}
		}

		/// <summary>
		/// Returns true if Query Edit has connection to database (and it is functioning), otherwise false.
		/// </summary>
		public bool Connected
		{
			// Derived only from the stored string; no live check of the server is made.
			get { return !String.IsNullOrEmpty(connectionString); }
		}

		/// <summary>
		/// Builds a title such as "Query Analyzer (db1:5480 - Prod) - Daily" from host db1, port
		/// 5480, saved connection Prod and query set Daily. A port of 0 is left out, and an empty
		/// host leaves the title unchanged.
		/// </summary>
		private void PopulateTitleBar()
		{
			if (Connected)
			{
				string server = DatabaseUtils.GetConnectionStringHost(connectionString);
				if (!string.IsNullOrEmpty(server))
				{
					string port = string.Empty;
					ushort iPort = DatabaseUtils.GetConnectionStringPort(connectionString);
					if (iPort > 0)
					{
						port = ":" + iPort.ToString();
					}
					ConnectionInfo info = ConnectionsConfig.Cfg.FindByConnectionString(connectionString);
					this.Text = string.Format("Query Analyzer ({0}{1}{3}){2}", server,
						StringUtils.Coalesce(port, string.Empty),
						string.IsNullOrEmpty(ctlQuerySetTree1.Queries.Name) ? string.Empty : (" - " + ctlQuerySetTree1.Queries.Name),
						info == null ? string.Empty : (" - " + info.Name));
				}
			}
			else
			{
				this.Text = string.Format("Query Analyzer (not connected){0}",
					string.IsNullOrEmpty(ctlQuerySetTree1.Queries.Name) ? string.Empty : (" - " + ctlQuerySetTree1.Queries.Name));
			}
		}

		/// <summary>
		/// Re-evaluated when the find form hides, because Find Again depends on
		/// frmFind.HasTextToSearch.
		/// </summary>
		public void FindFormHidden(object sender, EventArgs e)
		{
			CheckControls();
		}

		private void MRUList_Changed(object sender, EventArgs e)
		{
			RebindMRU();
		}

		/// <summary>
		/// Colors and tab options are pushed to editors only when those settings changed. Grid
		/// options, drag-drop and line numbers are re-applied to every tab on each config change.
		/// </summary>
		private void Cfg_ConfigChanged(object sender, EventArgs e)
		{
			if (Config.Cfg.HiliteSettingsChanged || Config.Cfg.TabsSettingsChanged)
			{
				foreach (TabPage page in this.tabQueries.TabPages)
				{
					// Searches only the page's direct children for the editor name and uses the
					// first match.
					Control[] found = page.Controls.Find(tabNamePattern, false);
					if (found != null && found.Length > 0)
					{
						if (Config.Cfg.HiliteSettingsChanged)
						{
							SQLEditor.SetColors(found[0], Config.Cfg.HiliteSettings);
						}
						if (Config.Cfg.TabsSettingsChanged)
						{
							SQLEditor.RefreshTabOptions(found[0]);
						}
					}
				}
				if (Config.Cfg.HiliteSettingsChanged)
				{
					ApplyDBHilite(null);
				}
			}

			foreach (TabPage page in tabQueries.TabPages)
			{
				// A query tab keeps its results TabControl in Tag; tabs without one have no grids
				// to update.
				if (page.Tag is TabControl)
				{
					var resultsTab = page.Tag as TabControl;

					foreach (TabPage tabResultPage in resultsTab.TabPages)
					{
						for (int i = 0; i < tabResultPage.Controls.Count; i++)
						{
							Control ctrl = tabResultPage.Controls[i];

							// A card navigator wraps a grid, so the options go to the inner grid,
							// and the control's own visibility is passed along.
							if (ctrl is ctlGridCardNavigator)
							{
								GridUtils.ApplyGridOptions(
									(ctrl as ctlGridCardNavigator).Grid, ctrl.Visible, false);
							}
							else
							{
								GridUtils.ApplyGridOptions(ctrl, ctrl.Visible, false);
							}
						}
					}
				}

				Control queryEditCtl = GetQueryEditForTab(page);
				if (queryEditCtl != null)
				{
					SQLEditor.EnableDragDrop(queryEditCtl, Config.Cfg.QAEnableDragDrop);
					SQLEditor.ShowLineNumbers(queryEditCtl, Config.Cfg.QAShowLineNumbers);
				}
			}

			if (Config.Cfg.ExtensionToolbarsChanged)
			{
				RebuildExtensionToolbar();
			}
		}

		/// <summary>
		/// Rebinds most recently used files to MRU menu item
		/// </summary>
		private void RebindMRU()
		{
			// Clears and rebuilds the menu from the config list. Entry 0 "C:\q\a.sql" becomes "&1.
			// a.sql" with an accelerator; the tenth entry becomes "10. x.sql" without one, since
			// only indexes below 9 get "&". Errors are logged, and the menu may then be only
			// partly built.
			try
			{
				mnuQueryMRU.DropDownItems.Clear();
				for (int i = 0; i < Config.Cfg.QAMRUList.Count; i++)
				{
					string descr = Path.GetFileName(Config.Cfg.QAMRUList[i]);
					ToolStripItem item = mnuQueryMRU.DropDownItems.Add(
						string.Format("{2}{0}. {1}", i + 1, descr, i < 9 ? "&" : string.Empty));
					item.Tag = Config.Cfg.QAMRUList[i];
					item.ToolTipText = Config.Cfg.QAMRUList[i];
					item.Click += MRU_Click;
				}
				this.mnuQueryMRU.Enabled = mnuQueryMRU.HasDropDownItems;
			}
			catch (Exception ex)
			{
				Utilities.Log.error(ex);
			}
		}

		private void MRU_Click(object sender, EventArgs e)
		{
			// The item text shows only the file name; Tag holds the full path.
			string fileName = (string)((ToolStripItem)sender).Tag;
			if (!string.IsNullOrEmpty(fileName))
			{
				// Starts true, so if the existence check throws, the file is still opened.
				bool fileOpen = true;
				try
				{
					fileOpen = File.Exists(fileName);
				}
				catch
				{
					;
				}

				if (fileOpen)
				{
					OpenFile(fileName);
				}
				else
				{
					// A missing file only shows a message; the entry stays in the MRU list.
					MessageBox.Show(MdiParent, string.Format("Unable to open file `{0}`", fileName), "File Open Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
		}

		private bool IsExecutingCurrentTab
		{
			get
			{
				QueryAnalyzerHelpers.QueryEditTag tag = this.ActiveQueryTag;
				return (tag != null && tag.IsExecuting);
			}
		}

		/// <summary>
		/// Scans every query editor, skips controls without a QueryEditTag, and stops at the first
		/// that is executing.
		/// </summary>
		private bool IsExecutingAnyTab
		{
			get
			{
				foreach (Control ctrl in GetAllQueryEdit())
				{
					if ((ctrl != null) && (ctrl.Tag != null) &&
						(ctrl.Tag is QueryAnalyzerHelpers.QueryEditTag))
					{
						QueryAnalyzerHelpers.QueryEditTag tag = (QueryAnalyzerHelpers.QueryEditTag)ctrl.Tag;
						if (tag.IsExecuting)
							return true;
					}
				}
				return false;
			}
		}

		// Returns true if the tab passed in has an executing query
		private bool IsExecutingOnTab(TabPage page)
		{
			QueryAnalyzerHelpers.QueryEditTag tag = GetQueryTagForTab(page);

			return (tag != null && tag.IsExecuting);
		}

		/// <summary>
		/// Recomputes all enablement from scratch each time, so it can be called after any change:
		/// connecting, focus, find-form hide and so on.
		/// </summary>
		private void CheckControls()
		{
			bool connected = Connected;
			mnuObject.Enabled = connected;
			mnuResults.Enabled = connected;
			pmnuViewFilters.Enabled = connected;
			pmnuViewDBGrouping.Enabled = connected && connectionInfo != null;

			// An empty RawSQL disables execute, snippet, select-focused, find and print.
			bool anyEmpty = string.IsNullOrEmpty(RawSQL);
			bool execting = IsExecutingCurrentTab;

			TabControl resultsTab = ActiveResultsTab;
			Control queryEditCtrl = ActiveQueryEdit;
			Control resultGridCtrl = ActiveResultsGrid;
			QueryAnalyzerHelpers.QueryEditTag tag =
				queryEditCtrl == null ? null : queryEditCtrl.Tag as QueryAnalyzerHelpers.QueryEditTag;
			bool isSP = tag != null && tag.IsSP;
			bool isView = tag != null && tag.IsView;

			btnAbort.Enabled = execting;
			mnuQueryMRU.Enabled = !execting;
			mnuQueryWordWrap.Enabled = !execting;

			mnuQuerySnippet.Enabled = !execting && !anyEmpty;
			mnuQueryExecute.Enabled = !execting && !anyEmpty;
			// Copies the plain execute state into every execute variant; the stored-procedure/view
			// branch below then overrides some of them.
			mnuExecuteAtCursor.Enabled = btnExecute.Enabled = mnuQueryExecuteWithSPUUtilizationMonitor.Enabled =
				mnuExecuteToFile.Enabled = mnuQueryExecToFile.Enabled = mnuExecuteWithLog.Enabled = mnuQueryExecute.Enabled;
			// For a stored-procedure or view tab, execute means creating or altering the object,
			// so batch, all-DB and monitor variants are disabled; explain and select-focused are
			// turned off below.
			if (isSP || isView)
			{
				mnuQueryExecute.Text = mnuExecuteAtCursor.Text = isSP ? "Create/Alter object" : "Create/Alter view";
				mnuExecuteAsSingleBatch.Enabled = mnuExecuteAll.Enabled = mnuQueryExecuteWithSPUUtilizationMonitor.Enabled =
					mnuQueryExecuteAll.Enabled = mnuExecuteInAllDBs.Enabled = false;
			}
			else
			{
				mnuExecuteAtCursor.Text = "Execute query at cursor";
				mnuQueryExecute.Text = "&Execute";
				mnuExecuteAsSingleBatch.Enabled = mnuExecuteAll.Enabled = mnuQueryExecuteAll.Enabled = mnuExecuteInAllDBs.Enabled =
					mnuQueryExecute.Enabled;
			}
			mnuExecuteAsSingleBatchTool.Enabled = mnuExecuteAsSingleBatch.Enabled;
			mnuExecuteInSelectedDBs.Enabled = mnuExecuteInAllDBs.Enabled;
			// Copies the value set above, so the toolbar monitor item is also off for procedures
			// and views.
			mnuExecuteWithSPUUtilizationMonitor.Enabled = mnuQueryExecuteWithSPUUtilizationMonitor.Enabled;

			mnuQueryExplain.Enabled = mnuQueryExecute.Enabled && !isSP && !isView;
			btnExplain.Enabled = mnuQueryExplain.Enabled;

			mnuQueryGotoTree.Enabled = mnuQueryGotoQuery.Enabled = !execting;
			mnuQuerySelectFocused.Enabled = !execting && !anyEmpty && !isSP && !isView;

			mnuQueryOptions.Enabled = mnuCurrentQueryOptions.Enabled = !execting;
			mnuQueryNewTab.Enabled = !execting;
			mnuQueryOpen.Enabled = pmnuSQLOpen.Enabled = !execting;

			int tabCount = resultsTab == null ? 0 : resultsTab.TabCount;
			mnuQueryGotoResults.Enabled = tabCount > 0;
			mnuResultsClear.Enabled = !execting && tabCount > 0;

			mnuResultsGoto.Enabled = tabCount > 0;
			// Item n is enabled when n is below the result tab count; for example, 3 result tabs
			// enable Goto0 to Goto2.
			mnuResultsGoto0.Enabled = 0 < tabCount;
			mnuResultsGoto1.Enabled = 1 < tabCount;
			mnuResultsGoto2.Enabled = 2 < tabCount;
			mnuResultsGoto3.Enabled = 3 < tabCount;
			mnuResultsGoto4.Enabled = 4 < tabCount;
			mnuResultsGoto5.Enabled = 5 < tabCount;
			mnuResultsGoto6.Enabled = 6 < tabCount;
			mnuResultsGoto7.Enabled = 7 < tabCount;
			mnuResultsGoto8.Enabled = 8 < tabCount;
			mnuResultsGoto9.Enabled = 9 < tabCount;

			mnuEditUndo.Enabled = this.btnUndo.Enabled = queryEditCtrl != null && SQLEditor.CanUndo(queryEditCtrl) && !execting;
			mnuEditRedo.Enabled = this.btnRedo.Enabled = queryEditCtrl != null && SQLEditor.CanRedo(queryEditCtrl) && !execting;

			lblFileModified.Text = queryEditCtrl != null && SQLEditor.IsModified(queryEditCtrl) ? "*" : string.Empty;

			// Edit enablement: if query editor has focus, cut, copy is enabled for selected text
			// and paste is enabled if there is data in the clipboard.
			// If tree has focus, copy is enabled if there is text in selected tree node
			bool editHasFocus = queryEditCtrl != null && queryEditCtrl.Focused;
			Control focusedControl = Win32.GetFocusedControl(this);
			bool editBoxHasFocus = focusedControl != null && SQLEditor.IsEditBox(focusedControl);
			bool canCopy = editHasFocus && SQLEditor.GetSelectionLength(queryEditCtrl) > 0;
			bool treeHasFocus = focusedControl != null && trvDB.Focused;
			bool fieldsVisible = resultGridCtrl != null;
			bool gridHasData = fieldsVisible && GridUtils.GetDatasource(resultGridCtrl) != null;
			bool hasRows = gridHasData && GridUtils.GetRowCount(resultGridCtrl) > 0;
			// Copy is enabled by an editor selection, by grid rows, or by tree focus. hasRows ?
			// true : treeHasFocus is the same as hasRows || treeHasFocus.
			mnuEditCopy.Enabled = this.btnCopy.Enabled = (canCopy || (hasRows ? true : treeHasFocus));
			mnuEditCopyWithHeaders.Enabled = this.btnCopyWithHeaders.Enabled = hasRows;
			mnuEditCut.Enabled = this.btnCut.Enabled = !execting && canCopy;
			bool canPaste = false;
			// Reading the clipboard can throw when it is unavailable; paste then stays disabled.
			try
			{
				canPaste = Clipboard.ContainsText();
			}
			catch { }
			mnuEditPaste.Enabled = this.btnPaste.Enabled = !execting && editHasFocus && canPaste;
			// Find works either on a focused, non-empty query editor or in some other focused edit
			// box.
			mnuEditFind.Enabled = (editHasFocus && !anyEmpty) || (!editHasFocus && editBoxHasFocus);
			this.btnFind.Enabled = mnuEditFind.Enabled;
			mnuEditFindAgain.Enabled = mnuEditFind.Enabled && frmFind.HasTextToSearch;
			mnuEditReplace.Enabled = mnuEditFind.Enabled;
			mnuFilePrint.Enabled = !anyEmpty;
			mnuEditGotoLine.Enabled = mnuEditFind.Enabled;

			mnuToolsDataUpload.Enabled = connected;

			pmnuSQLCut.Enabled = mnuEditCut.Enabled && canCopy;
			pmnuSQLCopy.Enabled = mnuEditCopy.Enabled && canCopy;
			pmnuSQLPaste.Enabled = mnuEditPaste.Enabled && editHasFocus;

			pmnuSQLFind.Enabled = mnuEditFind.Enabled;
			pmnuSQLFindAgain.Enabled = mnuEditFindAgain.Enabled;
			pmnuSQLReplace.Enabled = mnuEditReplace.Enabled;
			pmnuSQLOptions.Enabled = mnuQueryOptions.Enabled;

			pmnuGridCopy.Enabled = mnuEditCopy.Enabled && gridHasData;
			pmnuGridWithHeaders.Enabled = mnuEditCopyWithHeaders.Enabled && gridHasData;
			pmnuGridShowSingleRowGrid.Enabled = gridHasData;

			this.tabQueries.EnableCloseButton(this.tabQueries.SelectedTab, !execting);
			// Close buttons are shown only when there are more than two tab pages.
			this.tabQueries.ShowCloseButtons = this.tabQueries.TabPages.Count > 2;
		}

		#region Populate database tree node methods
		/// <summary>
		/// Tries once with both extra flags true and, if that reports failure, once more with both
		/// false. The last result is returned, and DoConnect treats false as not connected.
		/// </summary>
		private bool PopulateDatabases(bool refreshDatabases)
		{
			bool retVal = PopulateDatabases(refreshDatabases, true, true);
			if (!retVal)
			{
				retVal = PopulateDatabases(refreshDatabases, false, false);
			}
			return retVal;
		}
		#endregion
	}
}
