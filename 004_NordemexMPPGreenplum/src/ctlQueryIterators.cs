/*
 * Shows the runtime iterators of captured queries as a plan tree beside a summary grid and a
 * per-node details grid. ShowIterators switches the connection to the gpperfmon database, runs a
 * per-step summary query and a per-node details query against iterators_history, and merges the
 * results with rows already loaded for earlier queries. It then adds the summary rows to the tree
 * as a new root node whose children follow Parent Id. Selecting a tree node records the query's
 * ssid/tmid/ccnt and its subtree's step IDs in shared fields, which the FilterRow handlers read
 * when the grids are rebound. Selecting a summary row narrows the details grid to that step.
 */
namespace Nordemex.MPP.Greenplum
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Windows.Forms;
	using Nordemex.MPP.Common;
    using System.Drawing;

	public partial class ctlQueryIterators : UserControl
	{
		/// <summary>
		/// Actual row count above which a broadcast or redistribute motion gets a warning; it is
		/// inserted as {0} into the summary SQL.
		/// </summary>
		private const int DistributionRowCountWarning = 10000;

		/// <summary>
		/// Stays empty when the constructor receives no connection string, and ShowIterators then
		/// does nothing.
		/// </summary>
		private string connectionString = string.Empty;
        /// <summary>
        /// Step IDs of the selected tree node and all its descendants; grdSummary_FilterRow shows
        /// only rows whose Step Id is in this list.
        /// </summary>
        List<long> activeChildItems = new List<long>();
        /// <summary>
        /// Raised only around the code-driven sort in trvPlans_AfterSelect, so
        /// grdSummary_BeforeSortChange lets that one sort through and cancels the rest.
        /// </summary>
        bool isSortFromCode = false;

		public ctlQueryIterators(string connectionString)
		{
			// The designer font is replaced right after InitializeComponent, so the configured
			// grid font wins.
			InitializeComponent();
			// Keeps the given server and credentials but points the connection at the gpperfmon
			// database, where iterators_history is read.
			if (!string.IsNullOrEmpty(connectionString))
            this.connectionString = DatabaseUtils.ReplaceConnectionStringDB(connectionString, "gpperfmon");

            //
            //Apply current grid font
            //
            grdSummary.Font = BaseConfig.Cfg.QAGridFont;
            grdDetails.Font = BaseConfig.Cfg.QAGridFont;
            grdSummary.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
            grdDetails.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
		}

		/// <summary>
		/// True once at least one plan has been added to the tree; plans are only ever added, never
		/// removed.
		/// </summary>
		public bool HasData
		{
			get { return trvPlans.Nodes.Count > 0; }
		}

		/// <summary>
		/// Format arguments are threshold {0}, timeID {1}, sessionID {2}, queryNo {3}, unlike the
		/// details SQL, which starts with timeID at {0}. Rows with segid -1 count as host, all
		/// others as nodes. Skew is stddev/avg*100 over node values, forced to 0 when the average
		/// is at most 0.001; for node CPU of 2 and 4, avg 3, sample stddev 1.414, skew 47.14. Row
		/// columns hold "actual / est." text, and the outer Warning case reads the actual part back
		/// with split_part, e.g. "15000 / 12000" gives 15000 &gt; 10000. Nested Loop is warned on
		/// whatever the count.
		/// </summary>
		private string GetIteratorsSummarySQL(long sessionID, long timeID, long queryNo)
		{
			// The ID values are selected again as constants cast to bigint, so that every row
			// carries tmid, ssid and ccnt as Int64 for the tree and grid filters. Each metric slot
			// m1..m15 is skipped when its sum is null or both sums are 0, and chr(10)/chr(13) are
			// translated to spaces, so the list stays on one line separated by spaces.
			return string.Format(@"
select s.""Parent Id""::bigint, 
       s.""Step Id""::bigint,
       s.""Action"",
       s.""Duration"",
       s.""Table"",
       s.""CPU skew %"",
       s.""Data skew %"",
       s.""Host CPU"",
       s.""Avg. node CPU"",
       s.""Rows sent to nodes (actual/est.)"",
       s.""Rows received by host (actual/est.)"",
       s.""Rows returned by nodes (actual/est.)"",
       s.""Rows returned by host (actual/est.)"",
       s.""Additional Metrics"",
       {1}::bigint as tmid,
       {2}::bigint as ssid,
       {3}::bigint as ccnt,
       case 
         when s.""Action"" like '%Broadcast Motion%' and split_part(s.""Rows sent to nodes (actual/est.)"", ' / ', 1)::numeric > {0} 
           then 'Broadcast motion of large number of rows (>{0})' 
         when s.""Action"" like '%Nested Loop%'
           then 'Nested loop may cause performance degradation when large number of rows is affected' 
         when s.""Action"" like '%Redistribute Motion%' and split_part(s.""Rows sent to nodes (actual/est.)"", ' / ', 1)::numeric > {0} 
           then 'Redistribute Motion of large number of rows (>{0})' 
         else null::text
       end as ""Warning""
  from (
select 
  pnid as ""Parent Id"", 
  nid as ""Step Id"",
  ntype as ""Action"", 
  t0_val as ""Table"",
  case
    when avg(case when ih.segid = -1 then null else ih.cpu_elapsed end) <= 0.001 then 0
    else stddev(case when ih.segid = -1 then null else ih.cpu_elapsed end) / avg(case when ih.segid = -1 then null else ih.cpu_elapsed end) * 100
  end::numeric(18,5) ""CPU skew %"",
  sum(case when ih.segid != -1 then null else ih.cpu_elapsed end) as ""Host CPU"",
  avg(case when ih.segid = -1 then null else ih.cpu_elapsed end) as ""Avg. node CPU"",
  case
    when avg(case when ih.segid = -1 then null else ih.rows_out end) <= 0.001 then 0::numeric
    else stddev(case when ih.segid = -1 then null else ih.rows_out end) / avg(case when ih.segid = -1 then null else ih.rows_out end) * 100::numeric
  end::numeric(18,5) ""Data skew %"",
  max(ih.tduration) as ""Duration"",

  cast(sum(case when ih.segid = -1 then 0 else ih.m0_val end) as varchar) || ' / ' || sum(case when ih.segid = -1 then 0 else ih.m0_est end)::text
    as ""Rows sent to nodes (actual/est.)"",
  cast(sum(case when ih.segid > -1 then 0 else ih.m0_val end) as varchar) || ' / ' || sum(case when ih.segid > -1 then 0 else ih.m0_est end)::text
    as ""Rows received by host (actual/est.)"",
  cast(sum(case when ih.segid = -1 then 0 else ih.rows_out end) as varchar) || ' / ' || sum(case when ih.segid = -1 then 0 else ih.rows_out_est end)::text
    as ""Rows returned by nodes (actual/est.)"",
  cast(sum(case when ih.segid > -1 then 0 else ih.rows_out end) as varchar) || ' / ' || sum(case when ih.segid > -1 then 0 else ih.rows_out_est end)::text
    as ""Rows returned by host (actual/est.)"",

  translate(translate((case 
   when sum(ih.m1_val) is null then '' 
   when sum(ih.m1_val) = 0 and sum(ih.m1_est) = 0 then ''
   else ih.m1_name||' '||cast(sum(ih.m1_val) as varchar)||' '||'('||cast(sum(ih.m1_est) as varchar)||') ' || ih.m1_unit 
  end),chr(10),' '),chr(13),' ')    
  || translate(translate((case 
   when sum(ih.m2_val) is null then '' 
   when sum(ih.m2_val) = 0 and sum(ih.m2_est) = 0 then ''
   else chr(10)||chr(13)||ih.m2_name||' '||cast(sum(ih.m2_val) as varchar)||'('||cast(sum(ih.m2_est) as varchar)||') '||ih.m2_unit 
  end),chr(10),' '),chr(13),' ')
  || translate(translate((case 
   when sum(ih.m3_val) is null then '' 
   when sum(ih.m3_val) = 0 and sum(ih.m3_est) = 0 then ''
   else chr(10)||chr(13)||m3_name||' '||cast(sum(ih.m3_val) as varchar)||'('||cast(sum(ih.m3_est) as varchar)||') '||ih.m3_unit 
  end),chr(10),' '),chr(13),' ') 
  || translate(translate((case 
   when sum(ih.m4_val) is null then '' 
   when sum(ih.m4_val) = 0 and sum(ih.m4_est) = 0 then ''
   else chr(10)||chr(13)||ih.m4_name||' '||cast(sum(ih.m4_val) as varchar)||'('||cast(sum(ih.m4_est) as varchar)||') '||ih.m4_unit 
  end),chr(10),' '),chr(13),' ')
  || translate(translate((case 
   when sum(ih.m5_val) is null then '' 
   when sum(ih.m5_val) = 0 and sum(ih.m5_est) = 0 then ''
   else chr(10)||chr(13)||ih.m5_name||' '||cast(sum(ih.m5_val) as varchar)||'('||cast(sum(ih.m5_est) as varchar)||') '||ih.m5_unit 
  end),chr(10),' '),chr(13),' ')
  || translate(translate((case 
   when sum(ih.m6_val) is null then '' 
   when sum(ih.m6_val) = 0 and sum(ih.m6_est) = 0 then ''
   else chr(10)||chr(13)||ih.m6_name||' '||cast(sum(ih.m6_val) as varchar)||'('||cast(sum(ih.m6_est) as varchar)||') '||ih.m6_unit 
  end),chr(10),' '),chr(13),' ')
  || translate(translate((case 
   when sum(ih.m7_val) is null then '' 
   when sum(ih.m7_val) = 0 and sum(ih.m7_est) = 0 then ''
   else chr(10)||chr(13)||ih.m7_name||' '||cast(sum(ih.m7_val) as varchar)||'('||cast(sum(ih.m7_est) as varchar)||') '||ih.m7_unit 
  end),chr(10),' '),chr(13),' ')
  || translate(translate((case 
   when sum(ih.m8_val) is null then '' 
   when sum(ih.m8_val) = 0 and sum(ih.m8_est) = 0 then ''
   else chr(10)||chr(13)||ih.m8_name||' '||cast(sum(ih.m8_val) as varchar)||'('||cast(sum(ih.m8_est) as varchar)||') '||ih.m8_unit 
  end),chr(10),' '),chr(13),' ')
  || translate(translate((case 
   when sum(ih.m9_val) is null then '' 
   when sum(ih.m9_val) = 0 and sum(ih.m9_est) = 0 then ''
   else chr(10)||chr(13)||ih.m9_name||' '||cast(sum(ih.m9_val) as varchar)||'('||cast(sum(ih.m9_est) as varchar)||') '||ih.m9_unit 
  end),chr(10),' '),chr(13),' ')
  || translate(translate((case 
   when sum(ih.m10_val) is null then '' 
   when sum(ih.m10_val) = 0 and sum(ih.m10_est) = 0 then ''
   else chr(10)||chr(13)||ih.m10_name||' '||cast(sum(ih.m10_val) as varchar)||'('||cast(sum(ih.m10_est) as varchar)||') '||ih.m10_unit 
  end),chr(10),' '),chr(13),' ')
  || translate(translate((case 
   when sum(ih.m11_val) is null then '' 
   when sum(ih.m11_val) = 0 and sum(ih.m11_est) = 0 then ''
   else chr(10)||chr(13)||ih.m11_name||' '||cast(sum(ih.m11_val) as varchar)||'('||cast(sum(ih.m11_est) as varchar)||') '||ih.m11_unit 
  end),chr(10),' '),chr(13),' ')
  || translate(translate((case 
   when sum(ih.m12_val) is null then '' 
   when sum(ih.m12_val) = 0 and sum(ih.m12_est) = 0 then ''
   else chr(10)||chr(13)||ih.m12_name||' '||cast(sum(ih.m12_val) as varchar)||'('||cast(sum(ih.m12_est) as varchar)||') '||ih.m12_unit 
  end),chr(10),' '),chr(13),' ')
  || translate(translate((case 
   when sum(ih.m13_val) is null then '' 
   when sum(ih.m13_val) = 0 and sum(ih.m13_est) = 0 then ''
   else chr(10)||chr(13)||ih.m13_name||' '||cast(sum(ih.m13_val) as varchar)||'('||cast(sum(ih.m13_est) as varchar)||') '||ih.m13_unit 
  end),chr(10),' '),chr(13),' ')
  || translate(translate((case 
   when sum(ih.m14_val) is null then '' 
   when sum(ih.m14_val) = 0 and sum(ih.m14_est) = 0 then ''
   else chr(10)||chr(13)||ih.m14_name||' '||cast(sum(ih.m14_val) as varchar)||'('||cast(sum(ih.m14_est) as varchar)||') '||ih.m14_unit 
  end),chr(10),' '),chr(13),' ')
  || translate(translate((case 
   when sum(ih.m15_val) is null then '' 
   when sum(ih.m15_val) = 0 and sum(ih.m15_est) = 0 then ''
   else chr(10)||chr(13)||ih.m15_name||' '||cast(sum(ih.m15_val) as varchar)||'('||cast(sum(ih.m15_est) as varchar)||') '||ih.m15_unit 
  end),chr(10),' '),chr(13),' ')
  as ""Additional Metrics""
 from iterators_history ih
 where tmid = {1} and ssid = {2} and ccnt = {3} 
 group by 
  ""Parent Id"", ""Step Id"", ""Action"", ""Table"",
  m0_name, m0_unit, m1_name, m1_unit, m2_name, m2_unit, m3_name, m3_unit, m4_name, m4_unit, m5_name, m5_unit,
  m6_name, m6_unit, m7_name, m7_unit, m8_name, m8_unit, m9_name, m9_unit, m10_name, m10_unit, m11_name, m11_unit,
  m12_name, m12_unit, m13_name, m13_unit, m14_name, m14_unit, m15_name, m15_unit
 order by nid
) s", DistributionRowCountWarning, timeID, sessionID, queryNo);
		}

		/// <summary>
		/// Returns one row per iterator per node, labelled "Master (host)" for segid -1 and
		/// "Segment N (host)" otherwise, with Rows in/out as "actual(est.)". Metrics are built like
		/// the summary's but per row instead of summed. The ID columns are cast to bigint so the
		/// grid filter's long casts hold.
		/// </summary>
		private string GetIteratorsDetailsSQL(long sessionID, long timeID, long queryNo)
		{
			return string.Format(@"
select 
 (case when ih.segid=-1 then 'Master' else 'Segment '|| ih.segid::text end)||' ('||ih.hostname||')' as ""Node""
 , ih.nid::bigint as ""Step Id""
 , ih.tstart as ""Start""
 , ih.tduration as ""Duration""
 , cast(ih.m0_val as varchar)||'('||cast(ih.m0_est as varchar)||')' as ""Rows in(actual/est.)""
 , cast(ih.rows_out as varchar)||'('||cast(ih.rows_out_est as varchar)||')'  as ""Rows out(actual/est.)""
 , translate(translate((case 
  when ih.m1_val is null then '' 
  when ih.m1_val =0 and ih.m1_est=0 then ''
  else ih.m1_name||' '||cast(ih.m1_val as varchar)||' '||'('||cast(ih.m1_est as varchar)||') '||ih.m1_unit 
    end),chr(10),' '),chr(13),' ')    
 || translate(translate((case 
  when ih.m2_val is null then '' 
  when ih.m2_val =0 and ih.m2_est=0 then ''
  else chr(10)||chr(13)||ih.m2_name||' '||cast(ih.m2_val as varchar)||'('||cast(ih.m2_est as varchar)||') '||ih.m2_unit 
    end),chr(10),' '),chr(13),' ')
 || translate(translate((case 
  when ih.m3_val is null then '' 
  when ih.m3_val =0 and ih.m3_est=0 then ''
  else chr(10)||chr(13)||ih.m3_name||' '||cast(ih.m3_val as varchar)||'('||cast(ih.m3_est as varchar)||') '||ih.m3_unit 
    end),chr(10),' '),chr(13),' ')
 || translate(translate((case 
  when ih.m4_val is null then '' 
  when ih.m4_val =0 and ih.m4_est=0 then ''
  else chr(10)||chr(13)||ih.m4_name||' '||cast(ih.m4_val as varchar)||'('||cast(ih.m4_est as varchar)||') '||ih.m4_unit 
    end),chr(10),' '),chr(13),' ')
 || translate(translate((case 
  when ih.m5_val is null then '' 
  when ih.m5_val =0 and ih.m5_est=0 then ''
  else chr(10)||chr(13)||ih.m5_name||' '||cast(ih.m5_val as varchar)||'('||cast(ih.m5_est as varchar)||') '||ih.m5_unit 
    end),chr(10),' '),chr(13),' ')
 || translate(translate((case 
  when ih.m6_val is null then '' 
  when ih.m6_val =0 and ih.m6_est=0 then ''
  else chr(10)||chr(13)||ih.m6_name||' '||cast(ih.m6_val as varchar)||'('||cast(ih.m6_est as varchar)||') '||ih.m6_unit 
    end),chr(10),' '),chr(13),' ')
 || translate(translate((case 
  when ih.m7_val is null then '' 
  when ih.m7_val =0 and ih.m7_est=0 then ''
  else chr(10)||chr(13)||ih.m7_name||' '||cast(ih.m7_val as varchar)||'('||cast(ih.m7_est as varchar)||') '||ih.m7_unit 
    end),chr(10),' '),chr(13),' ')
 || translate(translate((case 
  when ih.m8_val is null then '' 
  when ih.m8_val =0 and ih.m8_est=0 then ''
  else chr(10)||chr(13)||ih.m8_name||' '||cast(ih.m8_val as varchar)||'('||cast(ih.m8_est as varchar)||') '||ih.m8_unit 
    end),chr(10),' '),chr(13),' ')
 || translate(translate((case 
  when ih.m9_val is null then '' 
  when ih.m9_val =0 and ih.m9_est=0 then ''
  else chr(10)||chr(13)||ih.m9_name||' '||cast(ih.m9_val as varchar)||'('||cast(ih.m9_est as varchar)||') '||ih.m9_unit 
    end),chr(10),' '),chr(13),' ')
 || translate(translate((case 
  when ih.m10_val is null then '' 
  when ih.m10_val =0 and ih.m10_est=0 then ''
  else chr(10)||chr(13)||ih.m10_name||' '||cast(ih.m10_val as varchar)||'('||cast(ih.m10_est as varchar)||') '||ih.m10_unit 
    end),chr(10),' '),chr(13),' ')
 || translate(translate((case 
  when ih.m11_val is null then '' 
  when ih.m11_val =0 and ih.m11_est=0 then ''
  else chr(10)||chr(13)||ih.m11_name||' '||cast(ih.m11_val as varchar)||'('||cast(ih.m11_est as varchar)||') '||ih.m11_unit 
    end),chr(10),' '),chr(13),' ')
 || translate(translate((case 
  when ih.m12_val is null then '' 
  when ih.m12_val =0 and ih.m12_est=0 then ''
  else chr(10)||chr(13)||ih.m12_name||' '||cast(ih.m12_val as varchar)||'('||cast(ih.m12_est as varchar)||') '||ih.m12_unit 
    end),chr(10),' '),chr(13),' ')
 || translate(translate((case 
  when ih.m13_val is null then '' 
  when ih.m13_val =0 and ih.m13_est=0 then ''
  else chr(10)||chr(13)||ih.m13_name||' '||cast(ih.m13_val as varchar)||'('||cast(ih.m13_est as varchar)||') '||ih.m13_unit 
    end),chr(10),' '),chr(13),' ')
 || translate(translate((case 
  when ih.m14_val is null then '' 
  when ih.m14_val =0 and ih.m14_est=0 then ''
  else chr(10)||chr(13)||ih.m14_name||' '||cast(ih.m14_val as varchar)||'('||cast(ih.m14_est as varchar)||') '||ih.m14_unit 
    end),chr(10),' '),chr(13),' ')
 || translate(translate((case 
  when ih.m15_val is null then '' 
  when ih.m15_val =0 and ih.m15_est=0 then ''
  else chr(10)||chr(13)||ih.m15_name||' '||cast(ih.m15_val as varchar)||'('||cast(ih.m15_est as varchar)||') '||ih.m15_unit 
    end),chr(10),' '),chr(13),' ')
 as ""Additional Metrics"",
  t0_val as ""Table name"",
  ih.tmid::bigint,
  ih.ssid::bigint,
  ih.ccnt::bigint
from iterators_history ih
 where tmid = {0} and ssid = {1} and ccnt = {2} 
order by ih.pnid, ih.nid, ih.segid", timeID, sessionID, queryNo);
		}

		/// <summary>
		/// The root node shows the three query IDs and keeps the caller's SQL text as its tooltip.
		/// Setting SelectedNode last raises trvPlans_AfterSelect, which filters the grids to this
		/// plan.
		/// </summary>
		private void AddPlanToTree(long sessionID, long timeID, long queryNo, DataTable table, string sql)
		{
			// Format arguments follow the method's parameter order: session, time, query number.
			TreeNode node = new TreeNode(string.Format("Query {0} / {1} / {2}", sessionID, timeID, queryNo));
			node.ToolTipText = sql;
			trvPlans.Nodes.Add(node);
			// A null parent row starts the walk at Parent Id -1, which marks the top-level steps.
			AddSubNodes(table, node, null, sessionID, timeID, queryNo);
			// The tree is fully expanded at once, so every step of a new plan is visible without
			// clicking.
			node.ExpandAll();
			trvPlans.SelectedNode = node;
		}

		/// <summary>
		/// Builds the subtree by recursion: each call selects the rows whose Parent Id equals the
		/// parent row's Step Id, sorted by Step Id, adds a node per row and recurses into it. The
		/// table can also hold imported rows of other queries, so the select also matches the
		/// query's tmid, ssid and ccnt.
		/// </summary>
		private static void AddSubNodes(DataTable table, TreeNode parentNode, DataRow parentRow, long sessionID, long timeID, long queryNo)
		{
			// Parent Id comes from the SQL as bigint, so -1 here matches the top-level steps.
			long parentID = parentRow == null ? -1 : Convert.ToInt64(parentRow["Step Id"]);
			DataRow[] rows = table.Select(string.Format("tmid = {0} and ssid = {1} and ccnt = {2} and [Parent Id] = {3}", timeID, sessionID, queryNo, parentID), "Step Id");
			if (rows != null && rows.Length > 0)
			{
				// The root node gets the first top-level row as its Tag only to carry
				// ssid/tmid/ccnt into trvPlans_AfterSelect; its Step Id also lands in
				// activeChildItems.
				if (parentRow == null)
					parentNode.Tag = rows[0]; //take the first row's credentials for node
				foreach (DataRow row in rows)
				{
					// Action is cast straight to string, so a null Action in the result would
					// throw here.
					string actionName = (string)row["Action"];
					TreeNode node = new TreeNode(actionName);
                    
                    // Rows flagged by the SQL Warning case are drawn in red in the tree, matching
                    // the pink rows in the summary grid.
                    if (!row.IsNull("Warning"))
                        node.ForeColor = Color.Red;

					node.Tag = row;
					parentNode.Nodes.Add(node);
					AddSubNodes(table, node, row, sessionID, timeID, queryNo);
				}
			}
		}

		/// <summary>
		/// Runs both queries on one data provider with the configured timeout. The details query
		/// runs only when the summary has rows; otherwise a warning box says the query was not
		/// captured. Exceptions are logged and shown instead of being thrown, and the cursor is
		/// reset in every case.
		/// </summary>
		public void ShowIterators(long sessionID, long timeID, long queryNo, string originalSql)
		{
			if (!string.IsNullOrEmpty(connectionString))
			{
				Cursor.Current = Cursors.WaitCursor;
				try
				{
                    using (var dp = Utilities.CreateDataProvider(connectionString, Utilities.Log))
                    {
                        dp.CommandTimeout = BaseConfig.Cfg.QueryTimeout;
                        DataSet dsSummary = new DataSet();
                        string sql = GetIteratorsSummarySQL(sessionID, timeID, queryNo);
                        // The -1 argument is passed through unchanged to the data provider's
                        // FillDataset.
                        dp.FillDataset(sql, CommandType.Text, dsSummary, -1);
                        if ((dsSummary.Tables.Count > 0) && (dsSummary.Tables[0].Rows.Count > 0))
                        {
                            DataSet dsDetails = new DataSet();
                            sql = GetIteratorsDetailsSQL(sessionID, timeID, queryNo);
                            dp.FillDataset(sql, CommandType.Text, dsDetails, -1);
                            // The previous grid table must be read before DataSource is replaced,
                            // since it is the only place where rows of earlier plans are kept.
                            ImportOtherQueries(dsSummary.Tables[0], grdSummary.DataSource, sessionID, timeID, queryNo);
                            grdSummary.DataSource = dsSummary.Tables[0];

                            // This selects the new root and raises AfterSelect before the new
                            // details table is bound below.
                            AddPlanToTree(sessionID, timeID, queryNo, dsSummary.Tables[0], originalSql);

                            // Unlike the summary, the details are bound even when they return no
                            // rows.
                            if (dsDetails.Tables.Count > 0)
                            {
                                ImportOtherQueries(dsDetails.Tables[0], grdDetails.DataSource, sessionID, timeID, queryNo);
                                grdDetails.DataSource = dsDetails.Tables[0];
                            }
                        }
                        else
                            MessageBox.Show(BaseConfig.Cfg.MainForm,
                                "There was no result returned by the query. This may be an indication of a query that was not captured by the Performance Monitor due to system settings.",
                                "Unable to obtain iterator details", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
				}
				catch (Exception e)
				{
					Utilities.Log.error(e);
					Utilities.ShowErrorDefault(e.Message);
				}
				finally
				{
					Cursor.Current = Cursors.Default;
				}
			}
		}

        /// <summary>
        /// Copies rows of other queries from the previously bound table into the new one, so
        /// earlier plans in the tree keep their rows.
        /// </summary>
        private static void ImportOtherQueries(DataTable target, object previousSource, long sessionID, long timeID, long queryNo)
        {
            // On the first call the grid has no table yet, so there is nothing to copy.
            DataTable previous = previousSource as DataTable;
            if (previous == null)
                return;
            // Rows of the query being loaded are left out, so loading the same query again
            // replaces its rows instead of doubling them; the other rows are copied into the new
            // table by ImportRow.
            foreach (DataRow r in previous.Select(string.Format("not (tmid = {0} and ssid = {1} and ccnt = {2})", timeID, sessionID, queryNo)))
                target.ImportRow(r);
        }

        /// <summary>
        /// Resets all selection state before reading the node's row, so a node without a DataRow
        /// Tag leaves activeChildItems empty and every summary row filtered out. The order is
        /// fixed: state first, then DataBind to rerun FilterRow, then read the active step, and
        /// only then bind the details, which read that step.
        /// </summary>
        private void trvPlans_AfterSelect(object sender, TreeViewEventArgs e)
        {
            DataRow row = e.Node.Tag as DataRow;
            activeSessionID = 0;
            activeTimeID = 0;
            activeCnt = 0;
            activeStepID = 0;
            activeChildItems.Clear();
            if (row != null)
            {
                // These unboxing casts hold because the SQL casts the ID columns to bigint.
                activeSessionID = (long)row["ssid"];
                activeTimeID = (long)row["tmid"];
                activeCnt = (long)row["ccnt"];
                // Takes in the clicked node and its whole subtree, so selecting a root shows every
                // step of its plan.
                PopulateChildIDs(e.Node);
            }
            grdSummary.DataBind();
            // Adds a default ascending Step Id sort only when none exists, and the flag lets it
            // past the BeforeSortChange handler.
            if (grdSummary.DisplayLayout.Bands[0].SortedColumns.Count == 0)
            {
                isSortFromCode = true;
                grdSummary.DisplayLayout.Bands[0].Columns["Step Id"].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
                grdSummary.DisplayLayout.Bands[0].SortedColumns.Add("Step Id", false);
                isSortFromCode = false;
            }
            // TryParse leaves activeStepID at 0 when no value parses, and then the details grid
            // shows no rows unless a step has ID 0.
            if (grdSummary.ActiveRow != null)
                long.TryParse(grdSummary.ActiveRow.Cells["Step ID"].Value.ToString(), out activeStepID);
            grdDetails.DataBind();
            // The ID columns are kept in the table for filtering but hidden from view; the others
            // are auto-sized to their contents.
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in grdSummary.DisplayLayout.Bands[0].Columns)
                if (col.Key == "Parent Id" || col.Key == "ssid" || col.Key == "tmid" || col.Key == "ccnt")
                    col.Hidden = true;
                else
                    col.PerformAutoResize(Infragistics.Win.UltraWinGrid.PerformAutoSizeType.None, true);
        }

        /// <summary>
        /// A summary row stays visible only if it belongs to the selected query and its step lies
        /// in the selected subtree.
        /// </summary>
        private void grdSummary_FilterRow(object sender, Infragistics.Win.UltraWinGrid.FilterRowEventArgs e)
        {
            long sid = (long)e.Row.Cells["ssid"].Value;
            long tid = (long)e.Row.Cells["tmid"].Value;
            long cid = (long)e.Row.Cells["ccnt"].Value;
            long stepID = (long)e.Row.Cells["Step Id"].Value;
            e.RowFilteredOut = (activeSessionID != sid || activeTimeID != tid || activeCnt != cid || !activeChildItems.Contains(stepID));
        }

        /// <summary>
        /// Walks the subtree depth-first, adding each node's Step Id once; the IndexOf check drops
        /// duplicates.
        /// </summary>
        private void PopulateChildIDs(TreeNode parentNode)
        {
            DataRow row = parentNode.Tag as DataRow;
            if (row != null)
            {
                long nodeID = (long)row["Step Id"]; 
                if (activeChildItems.IndexOf(nodeID) < 0)
                    activeChildItems.Add(nodeID);
            }
            foreach (TreeNode child in parentNode.Nodes)
                PopulateChildIDs(child);
        }

        /// <summary>
        /// A details row stays visible only for the selected query and the single step picked in
        /// the summary grid, so each node's row for that step is listed.
        /// </summary>
        private void grdDetails_FilterRow(object sender, Infragistics.Win.UltraWinGrid.FilterRowEventArgs e)
        {
            long sid = (long)e.Row.Cells["ssid"].Value;
            long tid = (long)e.Row.Cells["tmid"].Value;
            long cid = (long)e.Row.Cells["ccnt"].Value;
            long stepID = (long)e.Row.Cells["Step Id"].Value;
            e.RowFilteredOut = (activeSessionID != sid || activeStepID != stepID || activeTimeID != tid || activeCnt != cid);
        }

        /// <summary>
        /// Cancels every sort change the user starts, so the grid keeps only the Step Id sort set
        /// in code.
        /// </summary>
        private void grdSummary_BeforeSortChange(object sender, Infragistics.Win.UltraWinGrid.BeforeSortChangeEventArgs e)
        {
            e.Cancel = !isSortFromCode;
        }

        #region Distribution selection change
        /// <summary>
        /// Selection shared by both FilterRow handlers; 0 in every field means nothing is selected.
        /// </summary>
        long activeSessionID;
        long activeTimeID;
        long activeCnt;
        long activeStepID;

        /// <summary>
        /// Runs whenever the summary selection changes and narrows the details grid to the active
        /// row's step. It rebinds before the column loop so the details band and its columns exist
        /// when they are hidden, formatted and resized.
        /// </summary>
        private void grdSummary_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            activeStepID = 0;
            if (grdSummary.ActiveRow != null)
                long.TryParse(grdSummary.ActiveRow.Cells["Step ID"].Value.ToString(), out activeStepID);
            grdDetails.DataBind();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in grdDetails.DisplayLayout.Bands[0].Columns)
                if (col.Key == "Step Id" || col.Key == "ssid" || col.Key == "tmid" || col.Key == "ccnt")
                    col.Hidden = true;
                else
                {
                    // Shows Start to the second in year-month-day order.
                    if ("Start" == col.Key)
                        col.Format = "yyyy-MM-dd HH:mm:ss";
                    col.PerformAutoResize(Infragistics.Win.UltraWinGrid.PerformAutoSizeType.None, true);
                }
        }
        #endregion

        /// <summary>
        /// Rows with a non-null Warning get a light red background in the summary grid.
        /// </summary>
        private void grdSummary_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            if (e.Row.Cells["Warning"].Value != DBNull.Value)
                e.Row.CellAppearance.BackColor = Color.FromArgb(255, 192, 192);
        }
	}
}
