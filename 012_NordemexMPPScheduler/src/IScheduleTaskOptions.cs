/*
 * Contract for the editable settings of a scheduled task: name, text, start time, recurrence and a
 * validation check.
 */
using System;

using Nordemex.MPP.Scheduler.Data;

namespace Nordemex.MPP.Scheduler
{
    public interface IScheduleTaskOptions
    {
        string TaskName { get; set; }
        string Desription { get; set; }
        DateTime StartTime { get; set; }
        RecurrencyData Recurrence { get; set; }
        bool ValidateData(bool silent);
    }
}
