/*
 * Shows load-test timings as a chart that is rebuilt from scratch whenever Results is assigned or
 * UpdateResult is called. Only session counts with at least one finished run get a category, and
 * each such category gets one average bar plus one point on each of the min and max lines.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common.Performance;
using Nordemex.MPP.UI.Charting;

namespace Nordemex.MPP.UI.Controls
{
    /// <summary>
    /// Load-test chart: per emulated session count, the average, minimum and maximum execution time
    /// in seconds of the runs finished so far.
    /// </summary>
    public class ctlLoadTestChart : UserControl
    {
        private TestResults results;
        private ChartCanvas chart = new ChartCanvas { Dock = DockStyle.Fill, Title = "Execution time (s) per session count" };

        public ctlLoadTestChart()
        {
            Controls.Add(chart);
        }

        public TestResults Results
        {
            get { return results; }
            // Assigning results redraws at once, and assigning null empties the chart.
            set { results = value; Reload(); }
        }

        public bool ShowLegend
        {
            get { return chart.ShowLegend; }
            set { chart.ShowLegend = value; chart.Invalidate(); }
        }

        public bool HasData
        {
            get { return chart.HasData; }
        }

        /// <summary>
        /// Both arguments are ignored: the whole chart is rebuilt from the current Results.
        /// </summary>
        public void UpdateResult(int sessionCount, string status)
        {
            Reload();
        }

        private void Reload()
        {
            chart.Categories.Clear();
            chart.SeriesList.Clear();
            if (results != null)
            {
                var avg = new ChartCanvas.Series { Name = "Average", Color = Color.SteelBlue };
                var min = new ChartCanvas.Series { Name = "Min", Color = Color.SeaGreen, IsLine = true };
                var max = new ChartCanvas.Series { Name = "Max", Color = Color.IndianRed, IsLine = true };
                // Session counts with no finished runs are skipped, so categories can have gaps in
                // the session sequence.
                foreach (SessionsTestResults sr in results.Results.Where(r => r.Results.Count > 0))
                {
                    chart.Categories.Add(sr.SessionCount.ToString());
                    avg.Values.Add(sr.AverageDuration.TotalSeconds);
                    min.Values.Add(sr.MinDuration.TotalSeconds);
                    max.Values.Add(sr.MaxDuration.TotalSeconds);
                }
                chart.SeriesList.Add(avg);
                chart.SeriesList.Add(min);
                chart.SeriesList.Add(max);
            }
            // Repaint runs even when results is null, so the cleared chart is shown.
            chart.Invalidate();
        }

        public void CopyToClipboard()
        {
            // The chart is rendered into a bitmap, which is disposed when the using block ends.
            using (Bitmap bmp = chart.ToBitmap())
            {
                Clipboard.SetImage(bmp);
            }
        }
    }
}
