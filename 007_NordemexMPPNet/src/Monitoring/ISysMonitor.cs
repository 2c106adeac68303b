namespace Nordemex.MPP.Net.Monitoring
{
    /// <summary>
    /// Represents functionality necessary for monitoring the system load
    /// </summary>
    public interface ISysMonitor
    {

        /// <summary>
        /// Last error if any
        /// </summary>
        string LastError { get; }

        /// <summary>
        /// Returns a caption to be displayed to the client
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Provokes data refresh
        /// </summary>
        /// <returns>Data to be displayed to the client</returns>
        string RefreshData(object sshConnection);
    }
}
