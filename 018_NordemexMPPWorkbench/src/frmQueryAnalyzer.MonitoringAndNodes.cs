/*
 * Builds the server section of the database tree, tracks the responders of a running query on a
 * background thread, and gives the rest of the form lookups and kind tests for tree nodes.
 * PAPopulateServerInfo runs a summary step and then two catalog queries on one provider. The first
 * query adds disk nodes under master and compute containers. The second query hangs slices under
 * the compute nodes that the first query created, through a shared map keyed by node ID.
 * MonitorRespondersThreadProc polls the session's plans, runs a remote responders command over
 * SSH, passes the output to an adviser, and pushes UI updates through Invoke. It fetches plan
 * bodies with GetPlan and exits when the stop event fires. The remaining members find well-known
 * tree nodes, or test a node's NodeTag kind.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Nordemex.MPP.Data;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;
using System.Drawing.Drawing2D;
using System.Security.Authentication;
using Nordemex.MPP.Net;

namespace  Nordemex.MPP.Workbench 
{
	public partial class frmQueryAnalyzer : Form
    {
        #region Populate Server info goes here

        /// <summary>
        /// Builds server information tree
        /// </summary>
        private bool PAPopulateServerInfo()
        {
            // Stays false unless the summary step succeeds. If an exception is thrown after the
            // summary has set it to true, it keeps that value, so a failure in the node queries
            // can still return true.
            bool result = false;
            // The wait cursor is set before the try block so that the outer finally restores the
            // default cursor on every exit path, including a caught exception.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
              try
              {
                // Per-node byte totals keyed by node ID. Capacity and used are filled by the disk
                // pass, and slice usage is filled by the slice pass.
                Dictionary<long, long> computeNodesCapacity  = new Dictionary<long, long>();
                Dictionary<long, long> computeNodesUsed      = new Dictionary<long, long>();
                Dictionary<long, long> computeNodesSliceUsed = new Dictionary<long, long>();
                using (BaseDataProvider provider = Utilities.CreateDataProvider(ConnectionString, Utilities.Log))
                {
                    // The node and slice queries run only when the summary was filled. Otherwise
                    // its false result is returned and the tree stays unchanged here.
                    result = PAPopulateSummary(provider);                    
                    if (result == true)
                    {
                        // Retrieve node and disk information
                        // Schema: Node ID, Host IP, Role, is_pingable, disk#, Capacity, Used, Tossed, PctUsed, PctFragmentation
                        string cmd = @"
select dm.node,				-- 0
       n.ip,				-- 1
       n.duty,				-- 2
       n.is_pingable,		-- 3
       dm.disk,				-- 4
       p.capacity as capacity,	-- 5
       p.used as used,	-- 6
       p.tossed as tossed,	-- 7
       p.pctused,				-- 8
       f.frag_pct::numeric(18, 3) as pctfragmentation	-- 9
  from pg_catalog.stv_nodes n
  left join pg_catalog.stv_ip ip on ip.ip = n.ip
  left join pg_catalog.stv_disk_map dm on dm.node = ip.node
  left join 
  (
  	select p1.owner as node,
           p1.diskno as disk,
           sum(p1.capacity::bigint * bs.value)::bigint as capacity,
           sum(p1.used::bigint * bs.value)::bigint as used,
           sum(p1.tossed::bigint * bs.value)::bigint as tossed,
           avg((p1.used - p1.tossed) / p1.capacity::numeric * 100)::numeric(18, 3) as pctused
      from pg_catalog.stv_partitions p1
      join (select current_setting('block_size')::bigint as value) bs on true
     group by p1.owner, p1.diskno
  ) p on p.node = ip.node and p.disk = dm.disk
  left join pg_catalog.stv_fragmentation f on f.node = dm.node and f.disk = dm.disk
 order by n.ip, dm.node, dm.disk";
                        // Maps a node ID to that compute node's own tree node, not to its Disks
                        // child. The slice pass reads this map, so it must be filled first. Only
                        // compute rows are added to it.
                        Dictionary<long, TreeNode> computeNodeTreeNode = new Dictionary<long, TreeNode>();
                        using (IDataReader reader = provider.ExecuteReader(cmd, CommandType.Text))
                        {
							// Both containers are added before any row is read, so they appear
							// even when the query returns no rows.
							TreeNode rootNode = new TreeNode("Master Nodes");
							rootNode.Tag = new NodeTag(NodeKind.DBServerMasterNodeContainer);
							ServerNode.Nodes.Add(rootNode);

							TreeNode computeNode = new TreeNode("Compute Nodes");
							computeNode.Tag = new NodeTag(NodeKind.DBServerComputeNodeContainer);
							ServerNode.Nodes.Add(computeNode);					

							// Maps a node ID to the node's "Disks" child. Its keys also drive the
							// totals loop below, so only compute nodes take part in the totals.
							Dictionary<long, TreeNode> diskNodesByNodeId = new Dictionary<long, TreeNode>();
                            while (reader.Read())
                            {
                                // The query uses left joins, so node, disk and size columns can be
                                // null. Null node and disk numbers become -1, and null sizes
                                // become 0, so they add nothing to the sums.
                                long nodeID = DatabaseUtils.GetLong(reader, 0, -1);
                                string ipAddress = DatabaseUtils.GetString(reader, 1).TrimEnd();
                                string nodeDuty = DatabaseUtils.GetString(reader, 2).TrimEnd();
                                bool isPingable = DatabaseUtils.GetBool(reader, 3, true);
                                long diskNumber = DatabaseUtils.GetLong(reader, 4, -1);
                                long diskCapacity = DatabaseUtils.GetLong(reader, 5, 0);
                                long diskUsage = DatabaseUtils.GetLong(reader, 6, 0);
								long diskTossed = DatabaseUtils.GetLong(reader, 7, 0);
								decimal pctUsed = DatabaseUtils.GetDecimal(reader, 8);
								decimal pctFragmentation = DatabaseUtils.GetDecimal(reader, 9);

								// The comparison ignores case. Any other duty, including an empty
								// one, goes to the master branch.
								bool isComputeNode = string.Compare(nodeDuty, "compute", true) == 0;                                
                                if (isComputeNode == true)
                                {
                                    // The first row for a node ID creates the node entry and its
                                    // Disks child. Later rows for the same ID reuse that Disks
                                    // child. The query orders rows by ip, node and disk, so disks
                                    // are listed in order.
                                    TreeNode nodeMainNode = null;
                                    diskNodesByNodeId.TryGetValue(nodeID, out nodeMainNode);
                                    if (nodeMainNode == null)
                                    {
                                        string nodeNodeText = string.Format("Node {0} ({1})", nodeID, ipAddress);
                                        nodeMainNode = computeNode.Nodes.Add(nodeNodeText);
                                        nodeMainNode.Tag = new NodeTag(NodeKind.DBServerComputeNode);
                                        computeNodeTreeNode[nodeID] = nodeMainNode;
                                        
                                        // nodeMainNode is reassigned to the Disks container here,
                                        // so the disk row added below and all later disk rows
                                        // attach under Disks, not directly under the node entry.
                                        nodeMainNode = nodeMainNode.Nodes.Add("Disks");
                                        nodeMainNode.Tag = new NodeTag(NodeKind.DBServerDisksContainer);
										diskNodesByNodeId[nodeID] = nodeMainNode;

                                        // Seeding with zero is required because += on a missing
                                        // Dictionary key throws KeyNotFoundException.
                                        computeNodesCapacity[nodeID] = 0;
                                        computeNodesUsed[nodeID] = 0;
                                    }

									// Example: disks of 100 GB and 200 GB on node 3 leave
									// computeNodesCapacity[3] at 300 GB once both rows are read.
									computeNodesCapacity[nodeID] += diskCapacity;
                                    computeNodesUsed    [nodeID] += diskUsage;

									// The capacity and usage sizes are bytes from the query, where
									// block counts are multiplied by the block_size setting. Both
									// percentages arrive already rounded to three decimals.
									TreeNode nodeDiskNode = nodeMainNode.Nodes.Add(string.Format("Disk {0} ({1}, used: {2} ({3}%), fragmentation: {4}%)",
                                        diskNumber,
                                        StringUtils.GetHumanReadableSize(diskCapacity),
                                        StringUtils.GetHumanReadableSize(diskUsage),
                                        pctUsed, 
                                        pctFragmentation));
                                    nodeDiskNode.Tag = new NodeTag(NodeKind.DBServerDisk);
                                    // Setting the same index for the normal and selected images
                                    // keeps the icon unchanged when the node is selected.
                                    nodeDiskNode.ImageIndex = nodeDiskNode.SelectedImageIndex = 10;
                                }
                                else
                                {
                                    // Master node
                                    string nodeNodeText = string.Format("{0} ({1})", StringUtils.ToTitleCase(nodeDuty), ipAddress);
                                    // One tree node is added for each row in this branch. There is
                                    // no lookup by node ID, so each row from the disk join
                                    // produces its own entry.
                                    TreeNode nodeMainNode = new TreeNode(nodeNodeText);
                                    nodeMainNode.Tag = new NodeTag(NodeKind.DBServerNode);
									rootNode.Nodes.Add(nodeMainNode);

                                    nodeMainNode.ImageIndex = nodeMainNode.SelectedImageIndex = 10;
                                }
                            }

							// The grand totals are the sum of the per-node sums that were built
							// while reading rows.
							long totalCapacity = 0;
							long totalUsed = 0;
							foreach (long nodeID in diskNodesByNodeId.Keys)
							{
								TreeNode nodeMainNode = diskNodesByNodeId[nodeID];
								// The capacity and used text is appended to the Disks container
								// label, for example "Disks (capacity: 300 GB, used: 120 GB)". The
								// compute node label itself is left as "Node N (ip)".
								nodeMainNode.Text += string.Format(" (capacity: {0}, used: {1})",
								                                   StringUtils.GetHumanReadableSize(computeNodesCapacity[nodeID]),
								                                   StringUtils.GetHumanReadableSize(computeNodesUsed[nodeID]));

								totalCapacity    += computeNodesCapacity[nodeID];
								totalUsed        += computeNodesUsed    [nodeID];
							}
							// With no compute rows the loop adds nothing, and the label shows
							// totals of zero.
							computeNode.Text += string.Format(" (Total: {0}, used: {1})",
								StringUtils.GetHumanReadableSize(totalCapacity),
								StringUtils.GetHumanReadableSize(totalUsed));
						}

	                    // Retrieve node and slice information
	                    // Schema: Host IP, Node ID, Slice ID, Slice size allocated
	                    cmd = @"
select n.ip,
       s.node,
       s.slice,
       b.block_count * bs.value as allocated
  from pg_catalog.stv_nodes n
  join (select current_setting('block_size')::bigint as value) bs on true
  join pg_catalog.stv_ip ip on ip.ip = n.ip
  join pg_catalog.stv_slices s on s.node = ip.node
  join 
  (
    select bl.slice,
           count(blocknum) as block_count
     from pg_catalog.stv_blocklist bl
    group by bl.slice
  ) b on b.slice = s.slice 
 order by n.ip, s.node, s.slice";
	                    // The second query reuses the same provider after the first reader has
	                    // been disposed. Its inner joins keep only slices that own at least one
	                    // block.
	                    using (IDataReader reader = provider.ExecuteReader(cmd, CommandType.Text))
	                    {
							// Maps a node ID to that node's "Slices" container, which is created
							// on the first slice row for the node.
							Dictionary<long, TreeNode> nodeById = new Dictionary<long, TreeNode>();
							while (reader.Read())
							{
								// Column 0 (ip) is read only for ordering in SQL. The tree
								// placement depends on the node ID alone.
								long nodeID  = DatabaseUtils.GetLong(reader, 1, -1);
								long sliceID = DatabaseUtils.GetLong(reader, 2, -1);
								long allocated = DatabaseUtils.GetLong(reader, 3, 0);
								
								// main slices container process
								TreeNode nodeMainNode = null;
								nodeById.TryGetValue(nodeID, out nodeMainNode);
								if (nodeMainNode == null)
								{
									TreeNode computeNodeNode = null;
									// Slices whose node did not appear as a compute node in the
									// disk pass are skipped entirely, so they add nothing to any
									// total.
									computeNodeTreeNode.TryGetValue(nodeID, out computeNodeNode);
									if (computeNodeNode == null)
									{
										continue;
									}

									nodeMainNode = new TreeNode("Slices");
									nodeMainNode.Tag = new NodeTag(NodeKind.DBServerSlicesContainer);
									// The Slices container is added under the compute node entry,
									// beside its Disks container.
									computeNodeNode.Nodes.Add(nodeMainNode);
									nodeById[nodeID] = nodeMainNode;

									// The slice byte total for the node is seeded with zero before
									// any += is applied, for the same KeyNotFoundException reason
									// as in the disk pass.
									computeNodesSliceUsed[nodeID] = 0;
								}

								computeNodesSliceUsed[nodeID] += allocated; 
								TreeNode nodeDiskNode = nodeMainNode.Nodes.Add(string.Format("Slice {0} (allocated: {1})", sliceID, StringUtils.GetHumanReadableSize(allocated)));
								nodeDiskNode.Tag = new NodeTag(NodeKind.DBServerSlice);
								nodeDiskNode.ImageIndex = nodeDiskNode.SelectedImageIndex = 10;
							}

							long totalAllocated = 0;
							foreach (long nodeID in nodeById.Keys)
							{
								TreeNode nodeMainNode = nodeById[nodeID];
								// Appends each node's summed slice allocation to its Slices label.
								// For example, slices of 1 GB and 2 GB give "Slices (allocated: 3
								// GB)".
								nodeMainNode.Text += string.Format(" (allocated: {0})", StringUtils.GetHumanReadableSize(computeNodesSliceUsed[nodeID]));

								totalAllocated += computeNodesSliceUsed[nodeID];
							}
	                    }

						// Set only after both passes finish without an exception.
						result = true;
					}
				}
              }
				catch (Exception ex)
                {
                    // The error is logged and shown as a modal box owned by MdiParent. The partly
                    // built tree is left as it is.
                    Utilities.Log.error(ex);
                    MessageBox.Show(MdiParent, ex.Message, "Error reading server information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // Runs on success, on a handled exception and on an early return alike.
                Cursor.Current = Cursors.Default;
            }
            return result;
        }

        #endregion
        
        #region Monitoring
	
        /// <summary>
        /// Thread body for responders monitoring. It loops until the stop event fires or the thread
        /// is aborted. Each pass it polls plan IDs for the session, runs the remote responders
        /// command, and refreshes the UI. On exit it attaches the final plan body.
        /// </summary>
        private void MonitorRespondersThreadProc(object o)
        {
            // The argument must be an ExecThreadParams. The cast happens before the try block, so
            // a wrong type throws before the finally block can clear RespondersThread.
            QueryAnalyzerHelpers.ExecThreadParams execParams = (QueryAnalyzerHelpers.ExecThreadParams)o;

            // The SSH connection is opened lazily, kept across polls, and closed only in the outer
            // finally block.
            object connection = null;
            // The highest plan ID seen so far for the session. Zero means no plan has been seen
            // yet, and it gates the remote command and the exit-time plan fetch.
            long currentPlanID = 0;

            try
            {
                // The host comes from the database connection string. The SSH credentials come
                // from the form's sshUserID and sshPassword fields.
                string Host = DatabaseUtils.GetConnectionStringHost(connectionString);
                string UserID = sshUserID;
                string Password = sshPassword;
				// Latches after the first failure, so only that first error is logged and
				// reported. Later failures are dropped silently, and polling continues.
				bool isError = false;
                // prevPlanID and getPlanAfterTimer defer the fetch of a finished plan's body to
                // the polls that follow a plan change.
                long prevPlanID = 0;
                bool getPlanAfterTimer = false;

				// Retrieve last plan
				string sqlText = string.Empty;
                Nordemex.MPP.Netezza.Monitoring.NzSqa adviser = new Nordemex.MPP.Netezza.Monitoring.NzSqa(connectionString);
                // Plan ID to SQL text, handed to UpdateResponders with every UI refresh.
                Dictionary<long, string> plansCache = new Dictionary<long, string>();
                using (BaseDataProvider provider = Utilities.CreateDataProvider(connectionString))
                {
                    // Tagging the provider with execParams lets provider_DbInfoMessage tie server
                    // messages back to this query.
                    provider.Tag = execParams;
					provider.DbInfoMessage += provider_DbInfoMessage;
		            // Each pass waits about 500 ms, through either the stop event's WaitOne or
		            // Thread.Sleep.
		            while (true)
		            {
		                // Without a session ID or an SSH user, the monitoring work is skipped, and
		                // the loop only waits for the stop event.
		                if (execParams.queryTag.sessionID > 0 && !string.IsNullOrEmpty(UserID))
		                {
		                    try
		                    {
                                // If opening fails and returns null, the open is tried again on
                                // the next poll.
                                if (connection == null)
                                {
                                    connection = NetUtils.OpenSshConnection(Host, UserID, Password);                                    
                                }

                                if (connection != null)
                                { 
                                    // Ordered by plan ID, so after the loop currentPlanID holds
                                    // the highest plan for the session.
                                    string cmd = string.Format("select cast(qs_planid as bigint), qs_sql from _V_QRYSTAT where qs_sessionid = {0} order by qs_planid", execParams.queryTag.sessionID);
                                    using (IDataReader reader = provider.ExecuteReader(cmd, CommandType.Text, null))
                                    {
                                        while (reader.Read())
                                        {
                                            long planID = reader.GetInt64(0);
                                            sqlText = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                                            // Example: currentPlanID is 5 and the rows return 5
                                            // and then 6. At row 6, prevPlanID becomes 5 and the
                                            // deferred fetch is armed. When the first plan arrives
                                            // with currentPlanID still 0, prevPlanID becomes 0,
                                            // and the later prevPlanID > 0 check keeps the fetch
                                            // from running.
                                            if (currentPlanID != planID)
                                            {
                                                Utilities.Log.trace("New plan id: {0} - `{1}`", planID, sqlText);

                                                prevPlanID = currentPlanID;
                                                getPlanAfterTimer = true;
                                            }
                                            currentPlanID = planID;

                                            // An empty SQL text never overwrites text already
                                            // cached for that plan.
                                            if (sqlText.Length > 0)
                                            {
                                                plansCache[currentPlanID] = sqlText;
                                            }
                                        }
                                    }

                                    if (currentPlanID > 0)
                                    {
										string Out = string.Empty;
										string Err = string.Empty;
										// An exit code of 0 counts as success. The command output
										// is recorded against the current plan ID, along with the
										// query's connection string.
										long res = NetUtils.ExecuteRemoteCommand(connection, "/nz/kit/bin/adm/nzsqa responders -sys", out Out, ref Err);
										if (res == 0)
										{
											adviser.AddOutput(execParams.queryTag.CurrentConnectionString, Out, currentPlanID);
											// Invoke runs UpdateResponders on the UI thread and
											// blocks this thread until it returns. The update is
											// skipped once the query is no longer executing.
											if (execParams.queryTag.IsExecuting == true)
											{
												Invoke(new UpdateRespondersDelegate(UpdateResponders), execParams, adviser, plansCache);
											}
										}
										else
										{
											// A non-zero exit code is turned into an exception. It
											// uses the remote error text, or a message with the
											// code when that text is empty, and the catch below
											// handles it under the isError latch.
											string newErr = Err;
											if (string.IsNullOrEmpty(newErr) == true)
											{
												newErr = string.Format("An attempt to run a remote command failed. The server returned an error code {0}.", res);
											}
											throw new Exception(newErr);
										}
                                        // Attaches the body of the plan that has just been
                                        // replaced. The flag clears only when a non-empty body is
                                        // obtained, so the fetch is tried again on every poll
                                        // until it succeeds. When the adviser holds no responders
                                        // for that plan, the miss is logged on each poll.
                                        if (getPlanAfterTimer == true && prevPlanID > 0)
                                        {
                                            Nordemex.MPP.Netezza.Monitoring.NzSqa.PlanResponders plan = adviser.GetRespondersForPlan(prevPlanID);
                                            if (plan != null)
                                            {
                                                Utilities.Log.trace("Obtaining plan for {0}", prevPlanID);
                                                string fullPlan = GetPlan(provider, prevPlanID, Version);
                                                if (!string.IsNullOrEmpty(fullPlan))
                                                {
                                                    plan.PlanBody = fullPlan;
                                                    getPlanAfterTimer = false;

                                                    // Refresh UI
                                                    if (execParams.queryTag.IsExecuting == true)
                                                    {
                                                        Invoke(new UpdateRespondersDelegate(UpdateResponders), execParams, adviser, plansCache);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                Utilities.Log.trace("No responders exist for plan {0}", prevPlanID);
                                            }
                                        }
                                    }
                                }
		                    }
		                    catch (ThreadAbortException) 
		                    {
								// ResetAbort cancels the automatic rethrow of the abort at the end
								// of this catch. That lets break leave the loop normally, and the
								// outer finally still runs.
								Thread.ResetAbort();
								break;
		                    }
		                    catch (Exception ex)
		                    {
								if (isError == false)
								{
									isError = true;
									Utilities.Log.error(ex);
                                    try
                                    {
                                        // Any failure while reporting the error is swallowed, so
                                        // reporting cannot end the thread.
                                        AsyncAddOutput(execParams, OutputResult.GetNotice(new Exception(), sqlText, connectionString), false);
                                    }
                                    catch
                                    { }
								}
		                    }
		                }
		                
		                // Check if we need to terminate
		                if (execParams.queryTag.StopRespondersEvent != null)
		                {
                            // WaitOne(500) is both the stop check and the poll delay. A signal
                            // ends the loop after the final plan handling below.
                            if (execParams.queryTag.StopRespondersEvent.WaitOne(500) == true)
		                    {
                                Utilities.Log.trace("Responders thread is exiting... (planID = {0})", currentPlanID);
                                // On stop, the current plan's body is fetched once and attached to
                                // its responders, and a last UI update is pushed. The thread exits
                                // whether or not the body or the responders are found.
                                if (currentPlanID > 0)
                                {
                                    // Get plan body to parse (just to be displayed accurately, not parsed)
                                    Utilities.Log.trace("Obtaining plan for {0} (exiting)", currentPlanID);
                                    string fullPlan = GetPlan(provider, currentPlanID, Version);
                                    if (!string.IsNullOrEmpty(fullPlan))
                                    {
                                        Nordemex.MPP.Netezza.Monitoring.NzSqa.PlanResponders plan = adviser.GetRespondersForPlan(currentPlanID);
                                        if (plan != null)
                                        {
                                            plan.PlanBody = fullPlan;

                                            if (execParams.queryTag.IsExecuting == true)
                                            {
                                                Invoke(new UpdateRespondersDelegate(UpdateResponders), execParams, adviser, plansCache);
                                            }
                                            // Done here
                                            break;
                                        }
                                        else
                                        {
                                            Utilities.Log.trace("No responders exist for plan {0}", currentPlanID);
                                        }
                                    }
                                }
                                break;
                            }
                            // Skips the Sleep below, because WaitOne has already waited 500 ms.
                            continue;
		                }
		                // Used only when no stop event is set. The loop then keeps going until the
		                // thread is aborted.
		                Thread.Sleep(500);
		            }
				}
			}
			catch (ThreadAbortException)
			{
				// Catches an abort that reaches beyond the inner try block. ResetAbort lets the
				// method return normally after the finally block.
				Thread.ResetAbort();
			}
			finally
			{
                if (connection != null)
                {
                    NetUtils.CloseSshConnection(connection);
                }
                // Clearing RespondersThread is the signal to the owner that monitoring has ended.
                // It happens on every exit path that gets past the initial cast.
                execParams.queryTag.RespondersThread = null;
			}
		}

        /// <summary>
        /// Returns the plan text for planID, one result row per line. On any failure it logs and
        /// returns an empty string, which callers treat as "not available yet".
        /// </summary>
        private static string GetPlan(BaseDataProvider provider, long planID, VersionInfo version)
        {
            StringBuilder text = new StringBuilder();
            try
            {
                // Servers with a major version below 7 read the plan file from the plan history
                // log directory through an external table. Newer servers use SHOW PLANFILE. In
                // both forms, planID fills every {0} placeholder.
                string cmd = string.Format(version.Major < 7
                    ?   @"
select nps_ext_file_read 
  from external '/nz/kit/log/planshist/current/{0}/{0}.pln' 
       (nps_ext_file_read nvarchar(8192)) 
 using (encoding 'internal' 
        crinstring true 
        ctrlchars true 
        delimiter '" + "\u001F" + @"' 
        truncstring true)"
                    :   "SHOW PLANFILE {0}",
                    planID);
                using (IDataReader reader = provider.ExecuteReader(cmd, CommandType.Text))
                {
                    while (reader.Read())
                    {
                        text.AppendLine(reader.GetString(0));
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                // Partial output is discarded, so a failure midway through reading returns an
                // empty string rather than a truncated plan.
                text.Remove(0, text.Length);
            }
            return text.ToString();
        }
        
        #endregion

        #region Tree nodes

        /// <summary>
        /// Searches only the top-level nodes of trvDB and returns the first one tagged DBServer, or
        /// null when none is found.
        /// </summary>
        private TreeNode ServerNode
        {
            get
            {
                foreach (TreeNode node in trvDB.Nodes)
                {
                    if (node.Tag != null && node.Tag is NodeTag && (node.Tag as NodeTag).kind == NodeKind.DBServer)
                    {
                        return node;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Relies on the databases node being the first top-level node. An empty tree makes the
        /// indexer throw ArgumentOutOfRangeException.
        /// </summary>
        private TreeNode DatabasesNode { get { return trvDB.Nodes[0]; } }

        /// <summary>
        /// Same top-level search as ServerNode, but for the security container. It returns null
        /// when no such node exists.
        /// </summary>
        private TreeNode SecurityNode
        {
            get
            {
				foreach (TreeNode node in trvDB.Nodes)
				{
					if (node.Tag != null && node.Tag is NodeTag && (node.Tag as NodeTag).kind == NodeKind.DBServerSecurityContainer)
					{
						return node;
					}
				}
				return null;
			}
        }
        /// <summary>
        /// Groups and users are found by position, as the first and second children of the security
        /// container. They return null only when the container itself is missing, and they throw
        /// when it has fewer children.
        /// </summary>
        private TreeNode GroupsNode { get { return SecurityNode == null ? null : SecurityNode.Nodes[0]; } }
        private TreeNode UsersNode { get { return SecurityNode == null ? null : SecurityNode.Nodes[1]; } }

        /// <summary>
        /// The map is built on the first access and reused after that. Kinds that are not listed,
        /// such as the container kinds other than databases, have no entry, so a lookup for them
        /// finds nothing.
        /// </summary>
        private static Dictionary<NodeKind, int> EntityImageIndexes
        {
            get
            {
                if (entityImageIndexes == null)
                {
                    entityImageIndexes = new Dictionary<NodeKind, int>();
                    entityImageIndexes[NodeKind.DBServerTable          ] = 2;
                    entityImageIndexes[NodeKind.DBServerSystemTable    ] = 2;
                    entityImageIndexes[NodeKind.DBServerManagementTable] = 2;
                    entityImageIndexes[NodeKind.DBServerView           ] = 2;
                    entityImageIndexes[NodeKind.DBServerSystemView     ] = 2;
                    entityImageIndexes[NodeKind.DBServerManagementView ] = 2;
                    entityImageIndexes[NodeKind.DBServerExternalTable  ] = 2;
                    entityImageIndexes[NodeKind.DBServerMaterializedView] = 2;

                    entityImageIndexes[NodeKind.DBServerSequence         ] = 6;
                    entityImageIndexes[NodeKind.DBServerProcedural       ] = 4;

                    entityImageIndexes[NodeKind.DBServerFunction         ] = 4;
                    entityImageIndexes[NodeKind.DBServerAggregate        ] = 4;
                    entityImageIndexes[NodeKind.DBServerWindowFunction   ] = 4;
                    entityImageIndexes[NodeKind.DBServerProcLibrary      ] = 4;
                    entityImageIndexes[NodeKind.DBServerSystemProcedural ] = 4;
                    entityImageIndexes[NodeKind.DBServerSystemFunction   ] = 3;

                    entityImageIndexes[NodeKind.DBServerDistributeOn] = 3;
                    
                    entityImageIndexes[NodeKind.DBServerSynonym] = 2;

                    entityImageIndexes[NodeKind.DBServerOperator] = 4;

                    entityImageIndexes[NodeKind.DBServerDataType] = 2;
                    entityImageIndexes[NodeKind.DBServerDatabase] = 1;
                    entityImageIndexes[NodeKind.DBServerDatabasesContainer] = 9;
                }
                return entityImageIndexes;
            }
        }
        /// <summary>
        /// The "is NodeTag" test already fails for a null Tag. The node null check is what lets
        /// every predicate below accept null.
        /// </summary>
        private bool IsNotEmptyTag(TreeNode node)
        {
            return node != null && node.Tag != null && node.Tag is NodeTag;
        }
        /// <summary>
        /// This and every predicate after it pair IsNotEmptyTag with an exact kind match. A null
        /// node, or a tag of another type, yields false instead of throwing.
        /// </summary>
        private bool IsDBNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerDatabase;
        }
        /// <summary>
        /// Matches the tables container kind, not a single table. The plural names in this region
        /// test container kinds, and the singular names test item kinds.
        /// </summary>
        private bool IsTablesNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerTablesContainer;
        }
        private bool IsSystemTableNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerSystemTable;
        }
        private bool IsSystemTablesNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerSystemTablesContainer;
        }
        private bool IsExternalTableNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerExternalTable;
        }
        private bool IsExternalTablesNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerExternalTablesContainer;
        }
        private bool IsManagementTableNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerManagementTable;
        }
        private bool IsManagementTablesNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerManagementTablesContainer;
        }
        private bool IsViewNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerView;
        }
        private bool IsMaterializedViewNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerMaterializedView;
        }
        private bool IsViewsNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerViewsContainer;
        }
        private bool IsMaterializedViewsNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerMaterializedViewsContainer;
        }
        private bool IsSystemViewNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerSystemView;
        }
        private bool IsSystemViewsNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerSystemViewsContainer;
        }
        private bool IsManagementViewNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerManagementView;
        }
        private bool IsManagementViewsNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerManagementViewsContainer;
        }
        /// <summary>
        /// Matches the same DBServer kind that the ServerNode lookup searches for.
        /// </summary>
        private bool IsServerNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServer;
        }
        private bool IsOperatorsNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerOperatorsContainer;
        }
		private bool IsDataTypesNode(TreeNode node)
		{
			return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerDataTypesContainer;
		}
		/// <summary>
		/// Matches the DBServerSPAsContainer kind only, with no related item predicate in this
		/// region.
		/// </summary>
		private bool IsSPAsNode(TreeNode node)
		{
			return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerSPAsContainer;
		}
		private bool IsSequencesNode(TreeNode node)
		{
			return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerSequencesContainer;
		}
		private bool IsSequenceNode(TreeNode node)
		{
			return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerSequence;
		}
		private bool IsSPNode(TreeNode node)
		{
			return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerProcedural;
		}
		private bool IsSystemSPNode(TreeNode node)
		{
			return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerSystemProcedural;
		}
        private bool IsLibraryNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerProcLibrary;
        }
        private bool IsUDFNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerFunction;
        }
        private bool IsWindowFunctionNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerWindowFunction;
        }
        private bool IsAggregateNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerAggregate;
        }
        private bool IsSynonymNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerSynonym;
        }
        private bool IsSPsNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerProceduralsContainer;
        }
        private bool IsSystemSPsNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerSystemProceduralsContainer;
        }
        private bool IsLibrariesNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerProcLibrariesContainer;
        }
        private bool IsUDFsNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerFunctionsContainer;
        }
        private bool IsWindowFunctionsNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerWindowFunctionsContainer;
        }
        private bool IsAggregatesNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerAggregatesContainer;
        }
        private bool IsSynonymsNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerSynonymsContainer;
        }
        /// <summary>
        /// Despite its singular name, this tests the DBServerDistributeOnContainer kind, not the
        /// DBServerDistributeOn item kind that has an entry in EntityImageIndexes.
        /// </summary>
        private bool IsDistributeOnNode(TreeNode node)
        {
            return IsNotEmptyTag(node) && (node.Tag as NodeTag).kind == NodeKind.DBServerDistributeOnContainer;
        }
        
        #endregion
    }
}
