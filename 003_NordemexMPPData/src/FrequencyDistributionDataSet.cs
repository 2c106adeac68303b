namespace Nordemex.MPP.Data {
    using System;
    using System.Linq;
    using Nordemex.MPP.Common;

    public partial class FrequencyDistributionDataSet {

        /// <summary>Sets each row's share of the population, in percent of total.</summary>
        public void UpdatePercentOfPopulation(ulong total) {
            foreach (FrequenciesRow row in Frequencies) {
                row.PercentOfPopulation = total == 0 ? 0.0 : row.Count * 100.0 / total;
            }
        }

        /// <summary>
        /// Applies the chart's null handling to the row holding the NULL values (Value is null):
        /// its count goes to the lowest or highest value, the row is dropped, placed one interval
        /// below the minimum or above the maximum, or given nullValue. total, min and max follow.
        /// </summary>
        public void ProcessNullRow(ChartNullHandling nullHandling, double nullValue, bool round, double intervalWidth,
                ulong nonNullCount, ref ulong total, ref double min, ref double max) {
            FrequenciesRow nullRow = Frequencies.FirstOrDefault(r => r.IsValueNull());
            if (nullRow == null || nullHandling == ChartNullHandling.None)
                return;
            FrequenciesRow[] values = Frequencies.Where(r => !r.IsValueNull()).ToArray();
            double width = intervalWidth > 0 ? intervalWidth : 1;
            if (round) width = Math.Ceiling(width);
            switch (nullHandling) {
                case ChartNullHandling.AddToMin:
                case ChartNullHandling.AddToMax:
                    if (values.Length == 0) goto case ChartNullHandling.Nvl;
                    FrequenciesRow target = nullHandling == ChartNullHandling.AddToMin
                        ? values.OrderBy(r => r.Value).First() : values.OrderByDescending(r => r.Value).First();
                    target.Count += nullRow.Count;
                    Frequencies.RemoveFrequenciesRow(nullRow);
                    break;
                case ChartNullHandling.FilterOut:
                    Frequencies.RemoveFrequenciesRow(nullRow);
                    total = nonNullCount;
                    break;
                case ChartNullHandling.BelowMin:
                    nullRow.Value = values.Length == 0 ? 0 : min - width;
                    break;
                case ChartNullHandling.AboveMax:
                    nullRow.Value = values.Length == 0 ? 0 : max + width;
                    break;
                case ChartNullHandling.Nvl:
                    nullRow.Value = nullValue;
                    break;
            }
            if (nullRow.RowState != System.Data.DataRowState.Detached && !nullRow.IsValueNull()) {
                min = values.Length == 0 ? nullRow.Value : Math.Min(min, nullRow.Value);
                max = values.Length == 0 ? nullRow.Value : Math.Max(max, nullRow.Value);
            }
        }
    }
}
