/*
 * Holds a user ID and password with a remember-password flag; a new instance starts with empty
 * strings and remembering switched on.
 */
using System;

namespace Nordemex.MPP.Common
{
	public class CredentialsInfo
	{
		public string UserID
		{
			get;
			set;
		}
		public string Password
		{
			get;
			set;
		}
		public bool RememberPassword
		{
			get;
			set;
		}

		public CredentialsInfo()
		{
			this.UserID = String.Empty;
			this.Password = String.Empty;
			this.RememberPassword = true;
		}
	}
}
