using System;

namespace Nordemex.MPP.Scheduler.Data
{
    /// <summary>Unit of a task's repeat interval; None runs the task once.</summary>
    public enum RecurrencyType
    {
        None,
        Minutes,
        Hours,
        Days,
        Weeks,
        Months
    }

    /// <summary>
    /// How a scheduled task repeats: every Interval units of Type, while the next start is before ExpireOn.
    /// </summary>
    [Serializable]
    public class RecurrencyData
    {
        public RecurrencyType Type { get; set; }
        public int Interval { get; set; } = 1;
        public DateTime ExpireOn { get; set; } = DateTime.MaxValue;

        /// <summary>
        /// The start after the given one; a task that does not repeat gets the same start back, which ends the series.
        /// </summary>
        public DateTime GetNextStartDate(DateTime start)
        {
            if (Interval < 1)
                return start;
            try
            {
                switch (Type)
                {
                    case RecurrencyType.Minutes: return start.AddMinutes(Interval);
                    case RecurrencyType.Hours: return start.AddHours(Interval);
                    case RecurrencyType.Days: return start.AddDays(Interval);
                    case RecurrencyType.Weeks: return start.AddDays(7.0 * Interval);
                    case RecurrencyType.Months: return start.AddMonths(Interval);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // past DateTime.MaxValue: no further start
            }
            return start;
        }
    }
}
