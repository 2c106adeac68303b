/*
 * Declares the internal delegate types for events a dump run raises, from starting and
 * per-statement progress through data, output, errors and table changes, to stopping.
 */
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;
using Nordemex.MPP.UI.Properties;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Each delegate takes a sender plus its own event-args type, the usual .NET event shape.
    /// </summary>
    internal delegate void DumpRunnerDataAvailHandler(object sender, DumpRunnerDataAvailEventArgs e);
    internal delegate void DumpRunnerErrorHandler(object sender, DumpRunnerErrorEventArgs e);
    internal delegate void DumpRunnerOutputAvailHandler(object sender, DumpRunnerOutputAvailEventArgs e);
    internal delegate void DumpRunnerStartingHandler(object sender, DumpRunnerStartingEventArgs e);
    internal delegate void DumpRunnerStatementFinishedHandler(object sender, DumpRunnerStatementFinishedEventArgs e);
    internal delegate void DumpRunnerStatementStartingHandler(object sender, DumpRunnerStatementEventArgs e);
    internal delegate void DumpRunnerStoppedHandler(object sender, DumpRunnerStoppedEventArgs e);
    /// <summary>
    /// The created and dropped handlers share one event-args type, so one method can subscribe to
    /// both events.
    /// </summary>
    internal delegate void DumpRunnerTableCreatedHandler(object sender, DumpRunnerTableCreatedOrDroppedEventArgs e);
    internal delegate void DumpRunnerTableDroppedHandler(object sender, DumpRunnerTableCreatedOrDroppedEventArgs e);
}
