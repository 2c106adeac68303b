/*
 * Handler signature for IJob.JobProgress, reporting a job's current progress through
 * JobProgressEventArgs.
 */
namespace Nordemex.MPP.Common.Jobs
{
    public delegate void JobProgressDelegate(object sender, JobProgressEventArgs e);
}
