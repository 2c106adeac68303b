using System;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// User/Group attributes
	/// </summary>
	[Flags]
	public enum UserGroupAttribute : long 
	{
        /// <summary>
        /// None option
        /// </summary>
        None = 0,

		/// <summary>
		/// Creation date
		/// </summary>
		CreateDate = 0x1L,

		/// <summary>
		/// Valid until date
		/// </summary>
		ValidUntil = 0x2L,

		/// <summary>
		/// Row limitation
		/// </summary>
		RowLimit = 0x4L,

		/// <summary>
		/// Session and query timeouts
		/// </summary>
		SessionTimeout = 0x8L,

		/// <summary>
		/// Session and query timeouts
		/// </summary>
		QueryTimeout = 0x10L,

		/// <summary>
		/// Default priority
		/// </summary>
		DefPriority = 0x20L,

		/// <summary>
		/// Maximal priority
		/// </summary>
		MaxPriority = 0x40L,

		/// <summary>
		/// Resource group - 
		/// </summary>
		ResourceGroup = 0x80L,

		/// <summary>
		/// User or account state (locked)
		/// </summary>
		Locked = 0x100L,

		/// <summary>
		/// GRA
		/// </summary>
		GRA = 0x200L,

		// The following are from PostgreSQL and Greenplum
		/// <summary>
		/// Superuser flag
		/// </summary>
		IsSuperUser = 0x400L,

		/// <summary>
		/// InheritsPermissions flag
		/// </summary>
		InheritsPermissions = 0x800L,

		/// <summary>
		/// CreateRole flag
		/// </summary>
		CanCreateRole = 0x1000L,

		/// <summary>
		/// CreateDB flag
		/// </summary>
		CanCreateDB = 0x2000L,

		/// <summary>
		/// CatUpdate flag
		/// </summary>
		CanUpdateCatalog = 0x4000L,

		/// <summary>
		/// ConnectionLimit integer value
		/// </summary>
		ConnectionLimit = 0x8000L,

		/// <summary>
		/// CreateExtTable flag
		/// </summary>
		CanCreateExtTable = 0x10000L,

		//Resource Queue  (Poster/Greenplum Support)
		ResourceQueue = 0x20000L,
		
		/// <summary>
		/// CreateUser flag
		/// </summary>
		CanCreateUser = 0x40000L,

		//Security Level (Netezza Support Only)
		SecurityLevel = 0x80000L,

		Login = 0x100000L,
		Audit = 0x200000L,
		// Other names callers use
		Expire = ValidUntil, CreateRole = CanCreateRole, CreateDB = CanCreateDB, CatalogUpdate = CanUpdateCatalog, ExternalTable = CanCreateExtTable,
		// ParAccel's user attributes
		BypassWLM = 0x400000L,
		Password = 0x800000L,
		QueueOVerride = 0x1000000L,
		CanCreateDbs = CanCreateDB,
		CanCreateExtTables = CanCreateExtTable,
		CanCreateRoles = CanCreateRole,
		CanLogin = Login,
		CanWriteCatalog = CanUpdateCatalog,
		Inherits = InheritsPermissions,
		// Netezza user attributes
		CreateGroup = CanCreateRole,
		AccountExpires = ValidUntil,
		CreateDatabase = CanCreateDB,
		CreateExternalTable = CanCreateExtTable,
		ObjectSecurity = SecurityLevel,
		GRoom = 0x2000000L,
		LoadFrom = 0x4000000L,
		UnloadExternalTable = 0x8000000L,
        // Names the query analyzer uses
        CanCreateUsers = CanCreateUser,
        GRORSGPercent = GRA,
        SecurityLabel = SecurityLevel,
	}
}
