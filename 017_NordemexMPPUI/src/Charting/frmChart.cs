/*
 * Turns a DataSet into a chart on a ChartCanvas that fills the form. The constructor picks the
 * loader from the chart type: the frequency loader reads the "Frequencies" table and, if present,
 * the "Aggregates" table; the Pareto loader counts the values of the first column of the first
 * table itself. Each loader adds one category label and one value per series in the same loop, so
 * the i-th value of every series belongs to the i-th category.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Nordemex.MPP.UI.Charting
{
    /// <summary>
    /// Window showing a frequency distribution (a FrequencyDistributionDataSet: one bar per value,
    /// height = count) or a Pareto chart (a DataSet with one numeric column: distinct values ordered
    /// by how often they occur, with the cumulative percentage as a line).
    /// </summary>
    public class frmChart : Form
    {
        public enum WorkbenchChartType
        {
            FrequencyDistribution,
            Pareto
        }

        public ChartCanvas Chart { get; private set; }
        public WorkbenchChartType ChartType { get; private set; }

        public frmChart(WorkbenchChartType chartType, DataSet data)
        {
            ChartType = chartType;
            Chart = new ChartCanvas { Dock = DockStyle.Fill };
            Controls.Add(Chart);
            Size = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            if (chartType == WorkbenchChartType.FrequencyDistribution)
                LoadFrequencies(data);
            else
                LoadPareto(data);
            // The window caption is copied from the chart title, so it must come after the loader,
            // which is where the title is set.
            Text = Chart.Title;
        }

        private void LoadFrequencies(DataSet data)
        {
            DataTable freq = data.Tables["Frequencies"];
            var count = new ChartCanvas.Series { Name = "Count", Color = Color.SteelBlue };
            // Rows with a null Value sort first because they are given double.MinValue, and they
            // are labelled "NULL"; the other rows go in ascending numeric order.
            var rows = freq.Rows.Cast<DataRow>().OrderBy(r => r.IsNull("Value") ? double.MinValue : Convert.ToDouble(r["Value"]));
            foreach (DataRow r in rows)
            {
                Chart.Categories.Add(r.IsNull("Value") ? "NULL" : Convert.ToDouble(r["Value"]).ToString("G6"));
                count.Values.Add(Convert.ToDouble(r["Count"]));
            }
            Chart.SeriesList.Add(count);
            Chart.Title = "Frequency Distribution";
            DataTable aggs = data.Tables["Aggregates"];
            if (aggs != null && aggs.Rows.Count > 0)
                Chart.Title += string.Format(" (min {0}, max {1}, total {2})", aggs.Rows[0][0], aggs.Rows[0][1], aggs.Rows[0][2]);
        }

        private void LoadPareto(DataSet data)
        {
            DataTable tbl = data.Tables[0];
            // Null cells are dropped and the rest are grouped by numeric value, most frequent
            // first, with ties in ascending value order. For example, 3,1,3,2,1,3 gives 3 (count
            // 3), 1 (count 2) and 2 (count 1).
            var groups = tbl.Rows.Cast<DataRow>().Where(r => !r.IsNull(0)).GroupBy(r => Convert.ToDouble(r[0]))
                            .Select(g => new { Value = g.Key, Count = g.Count() })
                            .OrderByDescending(g => g.Count).ThenBy(g => g.Value).ToList();
            // If there are no non-null values, the loop below never runs, so total is never used
            // as a divisor.
            double total = groups.Sum(g => g.Count), running = 0;
            var count = new ChartCanvas.Series { Name = "Count", Color = Color.SteelBlue };
            // The cumulative percentage is drawn as a line on the secondary axis. In the example
            // above it is 50, 83.33 and then 100.
            var cumulative = new ChartCanvas.Series { Name = "Cumulative %", Color = Color.OrangeRed, IsLine = true, Secondary = true };
            foreach (var g in groups)
            {
                running += g.Count;
                Chart.Categories.Add(g.Value.ToString("G6"));
                count.Values.Add(g.Count);
                cumulative.Values.Add(running * 100.0 / total);
            }
            Chart.SeriesList.Add(count);
            Chart.SeriesList.Add(cumulative);
            Chart.Title = "Pareto: " + tbl.Columns[0].ColumnName;
        }
    }
}
