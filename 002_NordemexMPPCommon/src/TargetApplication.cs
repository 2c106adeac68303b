namespace Nordemex.MPP.Common
{
	/// <summary>
	/// Target application
	/// </summary>
	public enum TargetApplication : int
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Nordemex Netezza Workbench
        /// </summary>
        ANWB		= 1,

        /// <summary>
        /// Nordemex Greenplum Workbench
        /// </summary>
        AGWB		= 2,

        /// <summary>
        /// Nordemex Teradata Workbench
        /// </summary>
        ATWB		= 3,

        /// <summary>
        /// Nordemex Hive Workbench
        /// </summary>
        AHWB		= 4,

        /// <summary>
        /// Nordemex Postgres Workbench
        /// </summary>
        APWB        = 5,

		/// <summary>
		/// Nordemex Redshift Workbench
		/// </summary>
        ARWB		= 6,

		/// <summary>
		/// Nordemex Hadoop Workbench
		/// </summary>
        AHADOOPWB	= 7,
	}
}
