/*
 * Shows how a table's rows spread across data slices: a grid with one row per slice in slice order
 * and a summary line with the total, the slice count and a skew figure. The built DataTable and
 * the skew are also exposed as properties.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Netezza
{
    /// <summary>
    /// Rows of a table per data slice (from NetezzaSchemaHelper.GetTableDistribution) with the
    /// skew: the largest slice against the average.
    /// </summary>
    public class frmTableDistribution : Form
    {
        private readonly DataGridView grdSlices = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly Label lblSummary = new Label { Dock = DockStyle.Top, Height = 40 };

        public frmTableDistribution(Dictionary<long, DataSliceCountEntity> counts, string tableName, bool enforcedAllSlices, string units)
        {
            Text = "Table Distribution - " + tableName;
            Size = new System.Drawing.Size(500, 500);
            DataTable table = new DataTable("Distribution");
            table.Columns.Add("Data Slice", typeof(long));
            table.Columns.Add("Rows", typeof(long));
            table.Columns.Add("Total Rows", typeof(long));
            // Ordering by key lists slices by ascending slice number whatever the dictionary
            // order.
            foreach (KeyValuePair<long, DataSliceCountEntity> pair in counts.OrderBy(p => p.Key))
                table.Rows.Add(pair.Key, pair.Value.Count, pair.Value.TotalCount);
            Distribution = table;
            long max = counts.Count > 0 ? counts.Values.Max(c => c.Count) : 0;
            double avg = counts.Count > 0 ? counts.Values.Average(c => c.Count) : 0;
            // Slices of 100, 100 and 160 rows give avg 120, max 160 and skew (160-120)/120 = 0.33;
            // an empty or all-zero set gives 0 instead of dividing by zero.
            Skew = avg > 0 ? (max - avg) / avg : 0;
            lblSummary.Text = string.Format("{0:#,0} rows over {1} data slices{2} ({3}). Skew: {4:0.00}", counts.Values.Sum(c => c.Count), counts.Count,
                enforcedAllSlices ? ", all slices shown" : string.Empty, units, Skew);
            grdSlices.DataSource = table;
            // Docking starts from the last control in the collection, so the label added after the
            // grid takes the top and the grid fills the rest.
            Controls.Add(grdSlices);
            Controls.Add(lblSummary);
        }

        public DataTable Distribution { get; private set; }
        /// <summary>(largest slice - average) / average; 0 for an even spread.</summary>
        public double Skew { get; private set; }
    }
}
