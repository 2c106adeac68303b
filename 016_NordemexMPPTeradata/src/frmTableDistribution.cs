/*
 * Builds a grid of row counts per distribution unit, sorted by unit key, with each unit's share of
 * the total. An extra column for counts including deleted rows is added only when hasDeletedCounts
 * is set. A summary line shows the total, average, maximum and skew, where skew is (max − avg) /
 * avg in percent. For example, counts 100, 100 and 200 give a total of 400, an average of 133.3, a
 * maximum of 200 and a skew of 50%.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Teradata
{
    /// <summary>
    /// Rows of one table per AMP (from GetTableDistribution), with the skew: how far the fullest
    /// unit is above the average, in percent of the average.
    /// </summary>
    public class frmTableDistribution : Form
    {
        private readonly DataGridView gvMain = new DataGridView();
        private readonly Label lblSummary = new Label();

        public frmTableDistribution(Dictionary<long, DataSliceCountEntity> counts, string tableName, bool hasDeletedCounts, string distributionUnits)
        {
            Text = string.Format("Row Distribution of {0}", tableName);
            Width = 520; Height = 480;
            StartPosition = FormStartPosition.CenterParent;
            DataTable table = new DataTable();
            // The first column starts as "Unit" and is renamed after the rows are added; renaming
            // does not touch the row values.
            table.Columns.Add("Unit", typeof(long));
            table.Columns.Add("Rows", typeof(long));
            if (hasDeletedCounts)
                table.Columns.Add("Rows incl. deleted", typeof(long));
            table.Columns.Add("% of Rows", typeof(double));
            long total = counts.Values.Sum(c => c.Count);
            foreach (KeyValuePair<long, DataSliceCountEntity> pair in counts.OrderBy(p => p.Key))
            {
                // A zero total gives 0% instead of dividing by zero. Shares are rounded to three
                // decimals, so 1 row of 3 shows 33.333.
                double pct = total == 0 ? 0 : Math.Round(100.0 * pair.Value.Count / total, 3);
                // The value array has to match the column count, so the TotalCount value appears
                // only when its column exists.
                table.Rows.Add(hasDeletedCounts ? new object[] { pair.Key, pair.Value.Count, pair.Value.TotalCount, pct } : new object[] { pair.Key, pair.Value.Count, pct });
            }
            table.Columns[0].ColumnName = string.IsNullOrEmpty(distributionUnits) ? "Unit" : distributionUnits;
            // An empty dictionary gives 0 here, because Max throws on an empty sequence and the
            // average would divide by zero.
            double avg = counts.Count == 0 ? 0 : (double)total / counts.Count;
            long max = counts.Count == 0 ? 0 : counts.Values.Max(c => c.Count);
            // The skew term is guarded by avg == 0, so an all-empty table shows 0% skew.
            lblSummary.Text = string.Format("{0:N0} rows on {1} {2}; average {3:N1}, maximum {4:N0}, skew {5:N2}%",
                total, counts.Count, table.Columns[0].ColumnName, avg, max, avg == 0 ? 0 : 100.0 * (max - avg) / avg);
            lblSummary.Dock = DockStyle.Top;
            lblSummary.Height = 24;
            gvMain.Dock = DockStyle.Fill;
            gvMain.ReadOnly = true;
            gvMain.AllowUserToAddRows = false;
            gvMain.DataSource = table;
            gvMain.Font = BaseConfig.Cfg.QAGridFont;
            // The grid is added before the label, so the label docks at the top and the grid fills
            // the rest.
            Controls.Add(gvMain);
            Controls.Add(lblSummary);
        }
    }
}
