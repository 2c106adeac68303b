/*
 * Publishes a process-wide notice that a database password has changed. FirePasswordChanged parses
 * the connection string into server, port, user and old password, then passes these and the new
 * password to the subscribers of the static PasswordChanged event.
 */
using System;

namespace Nordemex.MPP.Common
{
	public static class EventDispatcher
	{
		public class PasswordChangedEventArgs : EventArgs
		{
			public string ConnectionString { get; private set; }
			public string Server { get; private set; }
			public ushort Port { get; private set; }
			public string UserName { get; private set; }
			public string OldPassword { get; private set; }
			public string NewPassword { get; private set; }

			public PasswordChangedEventArgs(string connectionString, string newPassword)
			{
				this.ConnectionString = connectionString;
				this.Server = DatabaseUtils.GetConnectionStringHost(connectionString);
				this.Port = DatabaseUtils.GetConnectionStringPort(connectionString);
				// A port of zero is replaced with the default port for the provider type parsed
				// from the same connection string.
				if (this.Port == 0)
				{
					DatabaseUtils.DataProviderType providerType = DatabaseUtils.GetDataProviderType(connectionString);
					this.Port = ConnectionInfo.GetDefaultPort(providerType);
				}
				this.UserName = DatabaseUtils.GetConnectionStringUserID(connectionString);
				this.OldPassword = DatabaseUtils.GetConnectionStringPassword(connectionString);
				this.NewPassword = newPassword;
			}
		}

		public delegate void PasswordChangedDelegate(object sender, PasswordChangedEventArgs e);

		public static event PasswordChangedDelegate PasswordChanged;

		public static void FirePasswordChanged(object sender, string connectionString, string newPassword, bool silent)
		{
			if (PasswordChanged != null)
			{
				// The arguments are built inside the try, so a parsing failure is handled the same
				// way as a failing subscriber.
				try
				{
					PasswordChangedEventArgs args = new PasswordChangedEventArgs(connectionString, newPassword);
					PasswordChanged(sender, args);
				}
				catch (Exception exc)
				{
					// When silent is set, the exception is logged and swallowed; otherwise it is
					// rethrown with its original stack.
					if (silent)
					{
						Utilities.Log.error(exc);
					}
					else
					{
						throw;
					}
				}
			}
		}
	}
}
