using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace Nordemex.MPP.Netezza.Monitoring
{
    /// <summary>
    /// Collects the snippet timings that "nzsqa responders -sys" prints on the host while a query
    /// runs: each call of AddOutput parses one listing (a header line, a dashed line, then one row
    /// per snippet whose first column is the plan ID) and keeps the latest rows per plan.
    /// </summary>
    public class NzSqa : IDisposable
    {
        private static readonly Regex ColumnSplit = new Regex(@"\s{2,}|\t");

        /// <summary>The latest responder rows of one plan, and the plan text once it is known.</summary>
        public class PlanResponders
        {
            public PlanResponders(long planID)
            {
                PlanID = planID;
                Snippets = new DataTable("Responders");
            }

            public long PlanID { get; private set; }
            public string PlanBody { get; set; }
            public DataTable Snippets { get; private set; }
            public DateTime LastUpdated { get; internal set; }
        }

        private readonly Dictionary<long, PlanResponders> plans = new Dictionary<long, PlanResponders>();

        public NzSqa(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }
        public Dictionary<long, PlanResponders> Plans { get { return plans; } }

        /// <summary>
        /// Parses one listing. Rows of currentPlanID (and of any plan seen before) replace that
        /// plan's rows; other plans of the system are ignored.
        /// </summary>
        public void AddOutput(string connectionString, string output, long currentPlanID)
        {
            if (!string.IsNullOrEmpty(connectionString))
                ConnectionString = connectionString;
            string[] header = null;
            Dictionary<long, List<string[]>> rows = new Dictionary<long, List<string[]>>();
            foreach (string raw in (output ?? string.Empty).Replace("\r", string.Empty).Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("-"))
                    continue;
                string[] fields = ColumnSplit.Split(line);
                long planID;
                if (!long.TryParse(fields[0], out planID))
                {
                    if (header == null)
                        header = fields;
                    continue;
                }
                if (planID != currentPlanID && !plans.ContainsKey(planID))
                    continue;
                if (!rows.ContainsKey(planID))
                    rows[planID] = new List<string[]>();
                rows[planID].Add(fields);
            }
            foreach (KeyValuePair<long, List<string[]>> pair in rows)
            {
                PlanResponders plan;
                if (!plans.TryGetValue(pair.Key, out plan))
                    plans[pair.Key] = plan = new PlanResponders(pair.Key);
                DataTable table = plan.Snippets;
                table.Rows.Clear();
                int width = header != null ? header.Length : 0;
                foreach (string[] f in pair.Value)
                    width = Math.Max(width, f.Length);
                for (int i = table.Columns.Count; i < width; i++)
                    table.Columns.Add(header != null && i < header.Length && !table.Columns.Contains(header[i]) ? header[i] : "Column" + (i + 1));
                foreach (string[] f in pair.Value)
                    table.Rows.Add(f);
                plan.LastUpdated = DateTime.Now;
            }
        }

        public PlanResponders GetRespondersForPlan(long planID)
        {
            PlanResponders plan;
            return plans.TryGetValue(planID, out plan) ? plan : null;
        }

        public void Dispose()
        {
            foreach (PlanResponders plan in plans.Values)
                plan.Snippets.Dispose();
            plans.Clear();
        }
    }
}
