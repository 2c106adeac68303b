/*
 * Handler signature for IJob.JobFinished, raised once a job has finished.
 */
namespace Nordemex.MPP.Common.Jobs
{
    public delegate void JobFinishedDelegate(object sender, JobFinishedEventArgs e);
}
