/*
 * Holds the aggregate results for a set of grid values, with a flags value selecting which
 * aggregates apply and a constructor that zeroes the counts and sets the minimum and maximum
 * fields to opposite extremes.
 */
using System;

namespace Nordemex.MPP.Common
{
    public class GridAggregates
    {
        /// <summary>
        /// Each member is a distinct power of two so several can be combined in one value, for
        /// example Min | Max gives 12.
        /// </summary>
        [Flags]
        public enum GridAggregate
        {
            None = 0,
            NumericCount = 1,
            Average = 2,
            Min = 4,
            Max = 8,
            Sum = 16,
            Count = 32,
            CountDistinct = 64
        }

        public GridAggregates.GridAggregate AggsToCompute { get; private set; }

        public int Count { get; set; }
        public int NumericCount { get; set; }       //count of items that have a valid numeric value
        public int CountDistinct { get; set; }

        public double Average { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }
        public double Sum { get; set; }

        public int DateCount { get; set; }          //count of items that have a valid datetime value
        public DateTime MinDate { get; set; }
        public DateTime MaxDate { get; set; }

        public GridAggregates(GridAggregates.GridAggregate aggsToCompute)
        {
            AggsToCompute = aggsToCompute;

            Count = 0;
            NumericCount = 0;
            CountDistinct = 0;
            Average = 0;
            // Starting at the opposite extremes means any real value is no greater than Min and no
            // less than Max, while with NumericCount still 0 these sentinels remain.
            Min = double.MaxValue;
            Max = double.MinValue;
            Sum = 0;

            DateCount = 0;
            // Date bounds use the same opposite-extreme start as the numeric Min and Max.
            MinDate = DateTime.MaxValue;
            MaxDate = DateTime.MinValue;
        }
    }
}
