/*
 * Reads server information with SQL and rebuilds the children of ServerNode into a tree of folders
 * and "name: value" leaves for Netezza, Greenplum and plain PostgreSQL connections, plus a
 * name/value configuration list read from stv_configuration. The members share the form's
 * ServerNode, pmnuServer, ConnectionString and Version, and each rebuild clears ServerNode's
 * children before adding new ones. In the Netezza path, every section after the first depends on
 * the system-info query returning a row. In the Greenplum path, GPPopulateSummary runs first and
 * clears the tree, then the segment query appends its folders. The two summary helpers have no
 * catch, so their exceptions reach the caller; the two top-level methods log errors and show them
 * in a message box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Netezza;

namespace Nordemex.MPP.Workbench
{
	public partial class frmQueryAnalyzer
	{
		#region PopulateServerInfo(), reads server information and updates ServerNode

		/// <summary>
		///  Attempts to populate information for Netezza databases
		/// </summary>
		private bool PopulateServerInfoNetezza()
		{
			// Stays false unless the system-info query returns a row, so it is the result both
			// when that query is empty and when it throws before reading.
			bool wasDone = false;
			// The wait cursor is restored in the finally block, whether the method succeeds or
			// fails.
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// One schema helper serves every query below and is disposed when the block ends.
				using (ISchemaHelper schemaHelper = Utilities.CreateSchemaHelper(this.ConnectionString))
				{
					// The quoted aliases become the node labels through GetName, so each column
					// appears as, for example, "System State: <value>".
					const string systemInfoQuery =
@"
select SYSTEM_STATE as ""System State"", SYSTEM_STATE_VERSION as ""System State Version"", 
       SYSTEM_SOFTWARE_VERSION as ""System Software Version"", 
       SYSTEM_STATE_VALUE as ""System State Value"", SYSTEM_VERSION_FULL as ""Full Version"", 
       SYSTEM_CAT_VERSION as ""System Catalog Version""
  from _V_SYSTEM_INFO";
					using (IDataReader reader = schemaHelper.DataProvider.ExecuteReader(systemInfoQuery, CommandType.Text, null))
					{
						// Only the first row is used. With no row, the tree is left as it was,
						// every later section is skipped and the method returns false.
						wasDone = reader.Read();
						if (wasDone)
						{
							// Clearing happens only after the query has run and produced a row, so
							// a failure in ExecuteReader leaves the previous tree in place.
							ServerNode.Nodes.Clear();
							ServerNode.ContextMenu = pmnuServer;

							TreeNode node = null;
							// One leaf per column, in the column order of the query.
							for (int i = 0; i < reader.FieldCount; ++i)
							{
								node = new TreeNode(string.Format("{0}: {1}", reader.GetName(i), 
																reader.GetValueFromReader(i, string.Empty)));
								node.Tag = new NodeTag(NodeKind.InformationVariable);
								node.ImageIndex = 10;
								node.SelectedImageIndex = node.ImageIndex;
								ServerNode.Nodes.Add(node);
							}
						}
					}

					// Environment Variables
					if (wasDone)
					{
						// Folder nodes reuse the server node's images, while leaves use image
						// index 10.
						var EnvironmentVariables = new TreeNode("Environment Variables");
						EnvironmentVariables.Tag = new NodeTag(NodeKind.EnvironmentVariablesFolder);
						EnvironmentVariables.ImageIndex = ServerNode.ImageIndex;
						EnvironmentVariables.SelectedImageIndex = ServerNode.SelectedImageIndex;
						ServerNode.Nodes.Add(EnvironmentVariables);
						// Rows are ordered by name, so the variables appear alphabetically. A
						// query with no rows leaves an empty folder.
						using (IDataReader reader = schemaHelper.DataProvider.ExecuteReader("select name, val from _V_ENVIRON order by name", CommandType.Text, null))
						{
							while (reader.Read())
							{
								var node = new TreeNode(string.Format("{0}: {1}", reader.GetValueFromReader(0, string.Empty),
																	reader.GetValueFromReader(1, string.Empty)));
								node.Tag = new NodeTag(NodeKind.EnvironmentVariable);
								node.ImageIndex = 10;
								node.SelectedImageIndex = node.ImageIndex;
								EnvironmentVariables.Nodes.Add(node);
							}
						}
					}

					// Event Rules
					if (wasDone)
					{
						// The seven columns are read by ordinal below, so their order here must
						// stay 0 to 6 as used.
						const string eventRulesQuery = @"
select EVR_NAME, EVR_ENABLED, EVR_EVTYPE, EVR_EVARGS, EVR_NTTYPE, EVR_NTDEST, EVR_NTCCDEST
	from _V_EVRULE 
 order by EVR_NAME";
						var EventRules = new TreeNode("Events");
						EventRules.Tag = new NodeTag(NodeKind.EventsFolder);
						EventRules.ImageIndex = ServerNode.ImageIndex;
						EventRules.SelectedImageIndex = ServerNode.SelectedImageIndex;
						ServerNode.Nodes.Add(EventRules);

						using (IDataReader reader = schemaHelper.DataProvider.ExecuteReader(eventRulesQuery, CommandType.Text, null))
						{
							while (reader.Read())
							{
								var eventNode = new TreeNode(reader.GetString(0));
								// Name
								eventNode.Tag = new NodeTag(NodeKind.Event);
								eventNode.ImageIndex = ServerNode.ImageIndex;
								eventNode.SelectedImageIndex = ServerNode.SelectedImageIndex;
								EventRules.Nodes.Add(eventNode);

								// Each event gets six information children in this fixed order:
								// enabled, type, arguments, notification type, destination and CC.
								// Enabled is rendered as YES or NO.
								var infoNode = new TreeNode(string.Format("Enabled: {0}", reader.GetBool(1, false) ? "YES" : "NO"));
								// Enabled
								infoNode.Tag = new NodeTag(NodeKind.EventInfo);
								infoNode.ImageIndex = 10;
								infoNode.SelectedImageIndex = 10;
								eventNode.Nodes.Add(infoNode);

								infoNode = new TreeNode(string.Format("Type: {0}", reader.GetValueFromReader(2, string.Empty)));
								// Event Type
								infoNode.Tag = new NodeTag(NodeKind.EventInfo);
								infoNode.ImageIndex = 10;
								infoNode.SelectedImageIndex = 10;
								eventNode.Nodes.Add(infoNode);

								infoNode = new TreeNode(string.Format("Arguments: {0}", reader.GetValueFromReader(3, string.Empty)));
								// Event Arguments
								infoNode.Tag = new NodeTag(NodeKind.EventInfo);
								infoNode.ImageIndex = 10;
								infoNode.SelectedImageIndex = 10;
								eventNode.Nodes.Add(infoNode);

								infoNode = new TreeNode(string.Format("Notification Type: {0}", reader.GetValueFromReader(4, string.Empty)));
								// Notification Type
								infoNode.Tag = new NodeTag(NodeKind.EventInfo);
								infoNode.ImageIndex = 10;
								infoNode.SelectedImageIndex = 10;
								eventNode.Nodes.Add(infoNode);

								infoNode = new TreeNode(string.Format("Notification Destination: {0}", reader.GetValueFromReader(5, string.Empty)));
								// Notification Destination
								infoNode.Tag = new NodeTag(NodeKind.EventInfo);
								infoNode.ImageIndex = 10;
								infoNode.SelectedImageIndex = 10;
								eventNode.Nodes.Add(infoNode);

								infoNode = new TreeNode(string.Format("Notification CC: {0}", reader.GetValueFromReader(6, string.Empty)));
								// Notification CC
								infoNode.Tag = new NodeTag(NodeKind.EventInfo);
								infoNode.ImageIndex = 10;
								infoNode.SelectedImageIndex = 10;
								eventNode.Nodes.Add(infoNode);
							}
						}
					}
					// SPA Units
					if (wasDone)
					{
						// No query runs for this folder. It receives a single child carrying the
						// ObtainingInfoCaption text.
						var unitsNode = ServerNode.Nodes.Add("SPA Units");
						unitsNode.Tag = new NodeTag(NodeKind.SpaUnitsFolder);
						unitsNode.ImageIndex = ServerNode.ImageIndex;
						unitsNode.SelectedImageIndex = ServerNode.SelectedImageIndex;
						unitsNode.Nodes.Add(ObtainingInfoCaption);
					}

					// Configuration Variables
					if (wasDone)
					{
						// The variables come from the schema helper as a keyed collection. The
						// folder is added only when that collection is non-null and has at least
						// one key, so an empty result adds nothing.
						var varkeyval = (schemaHelper as NetezzaSchemaHelper).GetConfigVariables();
						if (varkeyval != null && varkeyval.Count > 0)
						{
							var ConfigVariables = new TreeNode("Configuration Variables");
							ConfigVariables.Tag = new NodeTag(NodeKind.ConfigurationVariablesFolder);
							ConfigVariables.ImageIndex = ServerNode.ImageIndex;
							ConfigVariables.SelectedImageIndex = ServerNode.SelectedImageIndex;
							ServerNode.Nodes.Add(ConfigVariables);

							// Children follow the collection's key enumeration order, not a sort
							// done here.
							foreach (string key in varkeyval.Keys)
							{
								var node = new TreeNode(string.Format("{0}: {1}", key, varkeyval[key]));
								node.Tag = new NodeTag(NodeKind.ConfigurationVariable);
								node.ImageIndex = 10;
								node.SelectedImageIndex = node.ImageIndex;
								ConfigVariables.Nodes.Add(node);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// By this point wasDone may already be true, so after a late failure the method
				// can return true with a partly built tree.
				Utilities.Log.error(ex);

				MessageBox.Show(MdiParent, ex.Message, "Error reading server information",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

			return wasDone;
		}

		/// <summary>
		/// Returns false at once for PostgreSQL. Otherwise it clears ServerNode and adds a Summary
		/// folder with one line per segment address. It has no catch, so query errors propagate to
		/// GPPopulateServerInfo's handler.
		/// </summary>
		private bool GPPopulateSummary(BaseDataProvider provider)
		{
			bool wasDone = false;
			if (Version.IsPostgreSQL) return wasDone; // skip for now

			// Rows with content below zero are excluded. Later code treats those as master
			// entries. The remaining rows are grouped per address into counts of primaries,
			// mirrors, down, up and any other status.
			const string q = @"
SELECT c.address, sum(
        CASE
            WHEN c.role = 'p'::""char"" THEN 1
            ELSE 0
        END) AS primaries, sum(
        CASE
            WHEN c.role = 'm'::""char"" THEN 1
            ELSE 0
        END) AS mirrors, sum(
        CASE
            WHEN c.status = 'd'::""char"" THEN 1
            ELSE 0
        END) AS status_down, sum(
        CASE
            WHEN c.status = 'u'::""char"" THEN 1
            ELSE 0
        END) AS status_up, sum(
        CASE
            WHEN c.status <> ALL (ARRAY['u'::""char"", 'd'::""char""]) THEN 1
            ELSE 0
        END) AS status_diff
   FROM pg_catalog.gp_segment_configuration c
  WHERE c.content >= 0
  GROUP BY c.address
  ORDER BY c.address";

			// The tree is cleared only after the query has executed, so a failing query leaves the
			// old nodes.
			using (IDataReader reader = provider.ExecuteReader(q, CommandType.Text))
			{
				ServerNode.Nodes.Clear();
				ServerNode.ContextMenu = pmnuServer;

				var Summary = new TreeNode("Summary");
				Summary.Tag = new NodeTag(NodeKind.GPSummaryFolder);
				ServerNode.Nodes.Add(Summary);

				while (reader.Read())
				{
					string address = reader.GetString(0, string.Empty);
					int numPrimaries = reader.GetInt(1, 0);
					int numMirrors = reader.GetInt(2, 0);
					int numStatusDown = reader.GetInt(3, 0);
					int numStatusUp = reader.GetInt(4, 0);
					int numStatusDiff = reader.GetInt(5, 0);

					// For example, address "h1" with counts 4, 4, 0, 8, 0 gives "h1 (prim.: 4,
					// mirr. 4, down: 0, up: 8, unknown: 0)".
					string text = string.Format("{0} (prim.: {1}, mirr. {2}, down: {3}, up: {4}, unknown: {5})",
												address, numPrimaries, numMirrors, numStatusDown, numStatusUp, numStatusDiff);
					// Any down segment makes the line red. Otherwise any unknown status makes it
					// maroon, and if neither applies it is black. For example, down 0 and unknown
					// 1 gives maroon.
					var color = numStatusDown > 0 ? Color.Red : numStatusDiff > 0 ? Color.Maroon : Color.Black;
					var node = new TreeNode(text);
					node.Tag = new NodeTag(NodeKind.GPSummaryNode);
					node.ForeColor = color;
					node.ImageIndex = 10;
					node.SelectedImageIndex = node.ImageIndex;
					Summary.Nodes.Add(node);
				} // while
				// Set after the loop, so an address list with no rows still counts as done.
				wasDone = true;
			} // using

			return wasDone;
		}

		/// <summary>
		/// Attempts to populate information for Greenplum databases
		/// </summary>
		private bool GPPopulateServerInfo()
		{
			// Becomes true only when the summary and the segment listing, or the PostgreSQL
			// start-time row, have been added.
			var wasDone = false;
			
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				using (BaseDataProvider dataProvider = Utilities.CreateDataProvider(ConnectionString, Utilities.Log))
				{
					// The non-PostgreSQL branch builds the summary and the segment tree. The
					// PostgreSQL branch shows only the server start time.
					if (!Version.IsPostgreSQL)
					{
						// These fill ordinals 16 and 17 of the segment query. The CRLF ends the
						// SQL line comment "-- 16"; without it, the second column would be
						// commented out.
						string diskColumns = "df.dfdevice as \"Mount Point\", -- 16\r\n1024::bigint * df.dfspace \"Free Space (bytes)\" -- 17";
						string diskJoin = "left join gp_toolkit.gp_disk_free df on df.dfsegment = p.content";

						// Runs first because it clears ServerNode. The Master Nodes and Nodes
						// folders are then appended after Summary.
						wasDone = GPPopulateSummary(dataProvider);
						if (wasDone)
						{
							// At most two passes. The first includes the disk-free join, the
							// second uses constant disk columns, and break leaves the loop after a
							// full read.
							for (int attempt = 0; attempt <= 1; attempt++)
							{
								try
								{
									// The left join pairs each primary with the row of the same
									// content and the other role. Mirror columns 5 to 8 and 12 to
									// 14 are null when no mirror exists.
									string segmentsQuery = string.Format(@"
SELECT
       /* ---------- CONTENT --------------------------- */
       p.content                                      as ""Content ID"", -- 0
       /* ---------- PRIMARY SEGMENT INSTANCE ---------- */
       p.dbid                                         as ""Segment ID"", -- 1
       (case p.preferred_role when 'p' then 'Primary'
                    when 'm' then 'Mirror'
                    else 'Unknown'
           end)                                       as ""Preferred Role"", -- 2
       (case p.mode when 's' then 'Synchronized'
                    when 'c' then 'Change Tracking'
                    when 'r' then 'Resyncing'
                    else 'Unknown'
              end)                                    as ""Mode"",       -- 3
       (case p.status when 'u' then 'Up'
                    when 'd' then 'Down'
                    else 'Unknown' 
              end)                                    as ""Status"",     -- 4
       /* ---------- MIRROR SEGMENT INSTANCE ---------- */
       m.dbid                                         as ""Mirror Segment ID"", -- 5
       (case m.preferred_role when 'p' then 'Primary' 
                    when 'm' then 'Mirror' 
                    else 'Unknown' 
              end)                                    as ""Preferred Mirror Role"", -- 6
       (case m.mode when 's' then 'Synchronized' 
                    when 'c' then 'Change Tracking' 
                    when 'r' then 'Resyncing' 
                    else 'Unknown' 
              end)                                    as ""Mirror Mode"",   -- 7
       (case m.status      when 'u' then 'Up' 
                    when 'd' then 'Down' 
                    else 'Unknown' 
              end)                                    as ""Mirror Status"", -- 8
       /* ---------- REST ----------------------------- */
       p.hostname         as ""Host"",          -- 9
       p.address          as ""Address"",       -- 10
       p.port             as ""Port"",          -- 11
       m.hostname         as ""Mirror Host"",   -- 12
       m.address          as ""Mirror Address"",-- 13
       m.port             as ""Mirror Port"",   -- 14
       p.replication_port as ""Replication Port"", -- 15
       {0}
  FROM
            pg_catalog.gp_segment_configuration p -- primaries
  left join pg_catalog.gp_segment_configuration m -- mirrors
         ON p.content =  m.content        -- pairs
            AND p.role != m.role           -- couple primaries to mirrors only
  {1}
 where p.role = 'p' -- segment instances with role primary on the left in result set
 order by p.content, p.preferred_role DESC", diskColumns, diskJoin);

									using (IDataReader reader = dataProvider.ExecuteReader(segmentsQuery, CommandType.Text))
									{
										var MasterNodes = new TreeNode("Master Nodes");
										MasterNodes.Tag = new NodeTag(NodeKind.GPMasterNodesFolder);
										ServerNode.Nodes.Add(MasterNodes);

										var Nodes = new TreeNode("Nodes");
										Nodes.Tag = new NodeTag(NodeKind.GPNodesFolder);
										ServerNode.Nodes.Add(Nodes);
										while (reader.Read())
										{
											// A negative content ID places the entry under Master
											// Nodes and tags it GPMasterNode; any other value goes
											// under Nodes.
											short contentId = reader.GetInt16(0);
											long segmentId = reader.GetInt16(1);
											string preferredRole = reader.GetString(2);
											string mode = reader.GetString(3);
											string status = reader.GetString(4);
											// These case-insensitive comparisons match the labels
											// produced by the CASE expressions, such as "Up",
											// "Down" and "Synchronized".
											bool statusUp = string.Compare(status, "up", true) == 0;
											bool statusDown = string.Compare(status, "down", true) == 0;
											bool modeSynchronized = string.Compare(mode, "synchronized", true) == 0;
											//
											string hostname = reader.GetString(9, string.Empty);
											string address = reader.GetString(10, string.Empty);
											int port = reader.GetInt(11, 0);
											// Disk text is empty on the second attempt or when the
											// mount point is blank. Otherwise it shows the mount
											// point and column 17, which is 1024 times dfspace,
											// formatted by GetHumanReadableSize.
											string disk_info = attempt == 1 || reader.GetString(16, string.Empty).Length == 0 
												? string.Empty 
												: string.Format(", {0} {1} free", reader.GetString(16, string.Empty),
																StringUtils.GetHumanReadableSize(Convert.ToDecimal(reader.GetLong(17, 0L))));

											// The hostname ({8}) comes before the parenthesis and
											// the disk text follows the port. For example:
											// "Content 0 sdw1(segment: 2, Primary, Synchronized,
											// Up, sdw1:40000, pref. role: Primary)".
											string text = string.Format("Content {0} {8}(segment: {1}, Primary, {3}, {4}, {5}:{6}{7}, pref. role: {2})",
																		contentId, segmentId, preferredRole, mode, status, address, port, disk_info, hostname);
											// Down gives red; not up or not synchronized gives
											// maroon; otherwise black. When a mirror exists, this
											// value is reassigned from the mirror's state before
											// it is applied at the end of the loop body.
											var color = statusDown ? Color.Red : statusUp == false || modeSynchronized == false ? Color.Maroon : Color.Black;
											var parentNode = contentId < 0 ? MasterNodes : Nodes;
											var node = new TreeNode(text);
											node.Tag = new NodeTag(contentId < 0 ? NodeKind.GPMasterNode : NodeKind.GPNode);
											parentNode.Nodes.Add(node);

											// Column 5 is the mirror's dbid, and it is null only
											// when the left join found no mirror.
											bool appendMirrorNode = !reader.IsDBNull(5);
											if (appendMirrorNode)
											{
												// Mirror info
												long 	mirrorSegmentId = reader.GetInt(5, 0);
												string 	mirrorPreferredRole = reader.GetString(6);
												string 	mirrorMode = reader.GetString(7);
												string 	mirrorStatus = reader.GetString(8);
												bool	statusUpM = string.Compare(mirrorStatus, "up", true) == 0;
												bool	statusDownM = string.Compare(mirrorStatus, "down", true) == 0;
												bool	modeSynchronizedM = string.Compare(mirrorMode, "synchronized", true) == 0;
												string 	mirrorHostname = reader.GetString(12, string.Empty);
												string 	mirrorAddress = reader.GetString(13, string.Empty);
												int 	mirrorPort = reader.GetInt(14, 0);
												//
												text = string.Format("Mirror {0}(segment: {1}, {2}, {3}, {4}:{5}, pref. role: {6})",
																	mirrorHostname, mirrorSegmentId, mirrorMode, mirrorStatus, mirrorAddress, mirrorPort, mirrorPreferredRole);
												color = statusDownM ? Color.Red : statusUpM == false || modeSynchronizedM == false ? Color.Maroon : Color.Black;
												var subNode = new TreeNode(text);
												subNode.Tag = new NodeTag(NodeKind.GPMirrorNode);
												node.Nodes.Add(subNode);
												subNode.ImageIndex = 10;
												subNode.SelectedImageIndex = subNode.ImageIndex;
												node.ExpandAll(); // making sure it is "expanded" (pfff) after re-creation
											}
											else
											{
												// When there is no mirror, image index 10 is set on
												// the primary entry itself.
												node.ImageIndex = 10;
												node.SelectedImageIndex = node.ImageIndex;
											}
											node.ForeColor = color;
										} // while
									} // using
									break;
								}
								catch (Exception ex)
								{
									Utilities.Log.error(ex);
									// After the first failure, the disk columns are replaced by
									// constants that keep ordinals 16 and 17, so the reader
									// indices stay valid. A second failure is rethrown to the
									// outer handler.
									if (attempt == 0)
									{
										// retry without the disk space information
										diskColumns = "'' as \"Mount Point\",\r\n       0::bigint as \"Free Space (bytes)\"";
										diskJoin = string.Empty;
									}
									else
									{
										throw;
									}
								}
							} // for
							// Reached only after a successful pass, because the second failure
							// rethrows.
							wasDone = true;
						}
					}
					else
					{
						// postgreSQL
						using (IDataReader reader = dataProvider.ExecuteReader("select pg_postmaster_start_time()", CommandType.Text))
						{
							// The tree is cleared and replaced only when the start-time query
							// returns a row.
							if (reader.Read())
							{
								ServerNode.Nodes.Clear();
								var node = new TreeNode(string.Format("Server Started: {0}", reader.GetString(0, string.Empty)));
								node.Tag = new NodeTag(NodeKind.GPSummaryNode);
								node.ImageIndex = 10;
								node.SelectedImageIndex = node.ImageIndex;
								ServerNode.Nodes.Add(node);
								wasDone = true;
							}
						}

					} // if (Version.IsPostgreSQL)
				} // using
			} // try
			catch (Exception ex)
			{
				// Errors from the summary, both segment attempts or the PostgreSQL query all end
				// here. They are logged and shown, and wasDone keeps whatever value it had
				// reached.
				Utilities.Log.error(ex);

				MessageBox.Show(MdiParent, ex.Message, "Error reading server information",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

			return wasDone;
		}

		/// <summary>
		/// Clears ServerNode and lists each trimmed name/value row of stv_configuration, ordered by
		/// name, under a Configuration folder. It reuses the GP summary node kinds and has no
		/// catch, so query errors reach the caller.
		/// </summary>
		private bool PAPopulateSummary(BaseDataProvider provider)
		{
			bool wasDone = false;
			const string queryText =
@"
SELECT trim(c.name),
       trim(c.value)
  FROM pg_catalog.stv_configuration c
 order by c.name";

			using (IDataReader reader = provider.ExecuteReader(queryText, CommandType.Text))
			{
				ServerNode.Nodes.Clear();
				ServerNode.ContextMenu = pmnuServer;

				TreeNode summaryNode = new TreeNode("Configuration");
				summaryNode.Tag = new NodeTag(NodeKind.GPSummaryFolder);
				ServerNode.Nodes.Add(summaryNode);

				while (reader.Read())
				{
					string name = reader.GetString(0, string.Empty);
					string value = reader.GetString(1, string.Empty);
					string text = string.Format("{0}: {1}", name, value);
					TreeNode configNode = new TreeNode(text);
					configNode.Tag = new NodeTag(NodeKind.GPSummaryNode);
					// The chained assignment gives both image indexes the value 10.
					configNode.ImageIndex = configNode.SelectedImageIndex = 10;
					summaryNode.Nodes.Add(configNode);
				}
				// Set after the loop, so a query returning no rows still yields true with an empty
				// Configuration folder.
				wasDone = true;
			}

			return wasDone;
		}
		#endregion PopulateServerInfo(), reads server information and updates ServerNode
	}
}
