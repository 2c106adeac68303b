/*
 * Keeps the user's saved database connections, SSH logins and named credentials in memory, and
 * stores them either in the current user's registry or in a CSV file in isolated storage.
 * BaseConfig.Cfg.ConnectionsInRegistry picks the store at each Load and Save. The shared Cfg
 * instance uses the default root key, and CreateInstance gives separate instances under other
 * keys. Each constructor loads at once and then subscribes to password-change events, which update
 * matching connections and save again. In the registry each entry is a DPAPI-protected blob of
 * newline-joined fields, so Load and Save must agree on field order and slot numbering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.IsolatedStorage;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Drawing;
using Microsoft.Win32;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Common
{
	public class ConnectionsConfig
	{
		/// <summary>
		/// Set during Load when a stored connection's name matches the saved last-used name. Save
		/// stores only its Name, so it is found again by name.
		/// </summary>
		private ConnectionInfo lastUsedConnection = null;
		/// <summary>
		/// Defaults to the application root key and is replaced only by a non-empty constructor
		/// argument. All three registry subkey names below are built from it.
		/// </summary>
		private string rootKeyName = BaseConfig.RootRegKeyName;

		private List<ConnectionInfo> connections = new List<ConnectionInfo>();
		/// <summary>
		/// Keys are server names. Load lowercases them when reading from the registry but keeps the
		/// file's case, and GetSSHConnectionInfo matches ignoring case.
		/// </summary>
		private Dictionary<string, SSHConnectionInfo> sshConnections = new Dictionary<string, SSHConnectionInfo>();
		/// <summary>
		/// Keys are registry value names, lowercased on both read and write. Credentials are kept
		/// only in the registry store.
		/// </summary>
		private Dictionary<string, CredentialsInfo> credentials = new Dictionary<string, CredentialsInfo>();

		/// <summary>
		/// Built with an empty name, so it uses BaseConfig.RootRegKeyName and loads when the type
		/// is initialised.
		/// </summary>
		private static ConnectionsConfig cfg = new ConnectionsConfig(String.Empty);

		private ConnectionsConfig(string rootRegistryKeyName)
		{
			if (!String.IsNullOrEmpty(rootRegistryKeyName))
			{
				this.rootKeyName = rootRegistryKeyName;
			}

			// Load runs before the handler is attached, so a password change can only update
			// connections that have already been read.
			Load();

			// Every instance, custom ones included, receives password changes and may rewrite its
			// own store.
			EventDispatcher.PasswordChanged += new EventDispatcher.PasswordChangedDelegate(EventDispatcher_PasswordChanged);
		}

		public static ConnectionsConfig CreateInstance(string rootRegistryKeyName)
		{
			if (String.IsNullOrEmpty(rootRegistryKeyName))
			{
				throw new ApplicationException("The registry key is empty.");
			}
			// Rejecting the default name, ignoring case, keeps a custom instance from reading or
			// overwriting the store used by Cfg.
			if (String.Compare(rootRegistryKeyName, BaseConfig.RootRegKeyName, StringComparison.CurrentCultureIgnoreCase) == 0)
			{
				throw new ApplicationException("This registry key cannot be used by custom configuration instance.");
			}
			return new ConnectionsConfig(rootRegistryKeyName);
		}

		string RegConnectionKeyName { get { return rootKeyName + @"\Connections"; } }
		string RegSSHConnectionKeyName { get { return rootKeyName + @"\SSHConnections"; } }
		string RegWebConnectionKeyName { get { return rootKeyName + @"\Credentials"; } }

		private void EventDispatcher_PasswordChanged(object sender, EventDispatcher.PasswordChangedEventArgs e)
		{
			// A connection matches when its server name equals the event's and its user ID equals
			// the event's user name, ignoring case. For example, a change for user sa on server
			// db1 updates every saved db1 connection that logs in as SA.
			var serverName = ObjectCacheManager.GetServerName(e.ConnectionString);
			var dictionaryItems = Connections.Where((c) => {
				return (serverName == ObjectCacheManager.GetServerName(c.ConnectionString) &&
						String.Compare(DatabaseUtils.GetConnectionStringUserID(c.ConnectionString), 
										e.UserName, true) == 0);
				});

			// Save runs only when at least one connection was changed.
			if (dictionaryItems != null && dictionaryItems.Count() > 0)
			{
				foreach (var connection in dictionaryItems)
				{
					connection.Password = e.NewPassword;
				}

				Save();
			}
		}

		public static ConnectionsConfig Cfg
		{
			get { return ConnectionsConfig.cfg; }
		}

		public List<ConnectionInfo> Connections
		{
			get { return connections; }
		}

		public ConnectionInfo LastUsedConnection
		{
			get { return lastUsedConnection; }
			set { lastUsedConnection = value; }
		}

		public Dictionary<string, SSHConnectionInfo> SSHConnections
		{
			get { return sshConnections; }
		}

		public Dictionary<string, CredentialsInfo> Credentials
		{
			get { return credentials; }
		}

		public SSHConnectionInfo GetSSHConnectionInfo(string server)
		{
			// A linear scan makes the lookup ignore case, however the keys were stored.
			foreach (string srv in this.SSHConnections.Keys)
			{
				if (String.Compare(srv, server, true) == 0)
				{
					return SSHConnections[srv];
				}
			}
			return null;
		}

		/// <summary>
		/// Reading uses OpenOrCreate, so before the first save an empty file is read; writing uses
		/// Create, which truncates the old file.
		/// </summary>
		private IsolatedStorageFileStream GetConnectionsStream(bool forReading)
		{
			IsolatedStorageFileStream stream = new IsolatedStorageFileStream(String.Format("{0}Workbench.con", BaseConfig.TargetDBSystem), 
				forReading ? FileMode.OpenOrCreate : FileMode.Create, 
				forReading ? FileAccess.Read : FileAccess.Write, 
				forReading ? FileShare.Read : FileShare.None ) ;
			return stream;
		}

		private DataSet CreateConnectionsDataset()
		{
			DataSet ds = new DataSet( );
			DataTable dt = ds.Tables.Add("Connections");
			dt.Columns.Add(new DataColumn("Name"));
			dt.Columns.Add(new DataColumn("ConnectionString"));
			dt = ds.Tables.Add("LastUsed");
			dt.Columns.Add(new DataColumn("Name"));
			dt = ds.Tables.Add("SSHConnections");
			dt.Columns.Add(new DataColumn("Server"));
			dt.Columns.Add(new DataColumn("UserID"));
			dt.Columns.Add(new DataColumn("Password"));
			
			return ds;
		}

		/// <summary>
		/// Reverses the DPAPI protection that Save applies for the current Windows user. Null
		/// input, a failed decrypt or any other exception returns defValue, so a blob that cannot
		/// be decrypted reads as missing.
		/// </summary>
		public static string Unprotect(byte[] b, string defValue)
		{
			string result = defValue;
			try
			{
				if (b != null)
				{
					byte[] clearTextBuffer = ProtectedData.Unprotect(b, null, DataProtectionScope.CurrentUser);
					if (clearTextBuffer != null)
					{
						result = Encoding.UTF8.GetString(clearTextBuffer);
					}
				}
			}
			catch
			{
				result = defValue;
			}
			return result;
		}

		private void Load ()
		{
			// Registry slots are numbered 1 to 99; slot 0 and slots from 100 up are never read.
			const int MaxConnection = 100;

			if( BaseConfig.Cfg.ConnectionsInRegistry )
			{
				// CreateSubKey opens the key or creates it empty, so a first run reads nothing
				// instead of failing.
				using( RegistryKey regConns = Registry.CurrentUser.CreateSubKey( RegConnectionKeyName ) )
				{
					using (RegistryKey regSSHConns = Registry.CurrentUser.CreateSubKey(RegSSHConnectionKeyName))
					{
						string lastUsedConnectionName = String.Empty;
						// The last-used name is read first so that each connection can be compared
						// with it as it is added.
						object obj = regConns.GetValue("LastUsed", null);
						if (obj != null && obj is Array)
						{
							lastUsedConnectionName = Unprotect((byte[])obj, String.Empty);
						}

						// An absent slot is skipped and the scan continues, so gaps are allowed
						// and entries are read in slot order.
						for (int i = 1; i < MaxConnection; i++)
						{
							ReadConnectionFromRegistry(regConns, lastUsedConnectionName, i.ToString());
							ReadSSHConnectionFromRegistry(regSSHConns, i.ToString());
						}
					}
				}
				using (RegistryKey regConns = Registry.CurrentUser.CreateSubKey(RegWebConnectionKeyName))
				{
					// Credential values are named, not numbered, and each value name becomes the
					// dictionary key.
					string[] valueNames = regConns.GetValueNames();
					foreach (string name in valueNames)
					{
						if (!String.IsNullOrEmpty(name))
						{
							ReadCredentialsFromRegistry(regConns, name);
						}
					}
				}
			}
			else
			{
				using( IsolatedStorageFileStream stream = GetConnectionsStream( true ) )
				{
					// An empty file, such as the one OpenOrCreate makes on first use, leaves every
					// collection empty.
					if( stream.Length > 0 )
					{
						byte[] buffer = new byte[stream.Length];
						stream.Read( buffer, 0, buffer.Length );
						string text = Encoding.UTF8.GetString( buffer );
						if( !String.IsNullOrEmpty( text ) )
						{
							DataSet ds = CreateConnectionsDataset( );
							CSVHelper csv = new CSVHelper( );
							// The dataset has the same three tables that Save writes, so the CSV
							// sections map onto Connections, LastUsed and SSHConnections.
							csv.FromCSV( text, ds, true, true );

							string lastUsedConnectionName = String.Empty;
							// Only the first LastUsed row is used.
							if( ds.Tables["LastUsed"].Rows.Count > 0 )
							{
								DataRow row = ds.Tables["LastUsed"].Rows[0];
								lastUsedConnectionName = row["Name"] == System.DBNull.Value ? String.Empty : (string)row["Name"];
							}

							foreach( DataRow row in ds.Tables["Connections"].Rows )
							{
								string name = row["Name"] == System.DBNull.Value ? String.Empty : (string)row["Name"];
								string connectionString = row["ConnectionString"] == System.DBNull.Value ? String.Empty : (string)row["ConnectionString"];
								// Rows with no connection string are dropped, whatever their name.
								if( connectionString.Length > 0 )
								{
									ConnectionInfo ci = new ConnectionInfo(connectionString);
									ci.Name = name;
									Connections.Add( ci );

									if( lastUsedConnectionName.Length > 0 && lastUsedConnectionName == name )
									{
										LastUsedConnection = ci;
									}
								}
							}

							foreach( DataRow row in ds.Tables["SSHConnections"].Rows )
							{
								string server = row["Server"] == System.DBNull.Value ? String.Empty : (string)row["Server"];
								if( server.Length > 0 )
								{
									string usr = row["UserID"] == System.DBNull.Value ? String.Empty : (string)row["UserID"];
									string pwd = row["Password"] == System.DBNull.Value ? String.Empty : (string)row["Password"];

									// A later row for the same server replaces an earlier one. The
									// password counts as remembered only when it is non-empty.
									SSHConnections[ server ] = new SSHConnectionInfo( usr, pwd, pwd.Length > 0 );
								}
							}
						}
					}
				}
			}
		}

		private void ReadConnectionFromRegistry( RegistryKey regConns, string lastUsedConnectionName, string valueName )
		{
			object obj = regConns.GetValue(valueName, null);
			if (obj != null && obj is Array)
			{
				string value = Unprotect( (byte[])obj, String.Empty );
				// Splits into at most two parts at the first newline, so the connection string
				// keeps any later newlines. For example, Prod, a newline, then Host=a;Port=5 gives
				// name Prod and connection string Host=a;Port=5.
				string[] values = value.Split( "\n".ToCharArray(), 2, StringSplitOptions.RemoveEmptyEntries );
				// A blob with no newline, or one that decrypted to the empty default, yields fewer
				// than two parts and is ignored.
				if (values != null && values.Length > 1)
				{
					string name = values[0];
					string connectionString = values[1];
					if (connectionString.Length > 0)
					{
						ConnectionInfo ci = new ConnectionInfo(connectionString);
						ci.Name = name;
						Connections.Add( ci );

						if( lastUsedConnectionName.Length > 0 && lastUsedConnectionName == name )
						{
							LastUsedConnection = ci;
						}

						// Read groups
						obj = regConns.GetValue(valueName + "_groups", null);
						if (obj != null && obj is Array)
						{
							value = Unprotect((byte[])obj, String.Empty);
							// Each line of the groups blob is one DBGroup written by DBGroup.Save,
							// together with its grouping's name and flags.
							CSVStringReader tr = new CSVStringReader(value as string);
							string line = String.Empty;
							while ((line = tr.ReadLine()) != null)
							{
								if (line.Length > 0)
								{
									DBGroup group = new DBGroup();
									string groupingName = String.Empty;
									bool isDefault = false;
									bool isHidden = false;
									// Lines that fail to parse, or that give an empty group name,
									// are skipped.
									if (group.Read(line, out groupingName, out isDefault, out isHidden) && !String.IsNullOrEmpty(group.Name))
									{
										// Groups are collected by grouping name. The flags on the
										// first line of a grouping set IsDefault and IsHidden, and
										// the flags on later lines are not applied.
										DBGrouping grouping = ci.DBGroups.FirstOrDefault(g => g.Name == groupingName);
										if (grouping == null)
										{
											grouping = new DBGrouping();
											grouping.Name = groupingName;
											grouping.IsDefault = isDefault;
											grouping.IsHidden = isHidden;
											ci.DBGroups.Add(grouping);
										}
										grouping.Groups.Add(group);
									}
								}
							}

						}
					}
				}
			}
		}

		private void ReadSSHConnectionFromRegistry(RegistryKey regConns, string valueName)
		{
			object obj = regConns.GetValue(valueName, null);
			if (obj != null && obj is Array)
			{
				string value = Unprotect((byte[])obj, String.Empty);
				// The layout SaveSSH writes is server, user ID, password, an empty field, then the
				// colour list. More than three parts are required, and the colour part is
				// optional.
				string[] values = value.Split("\n".ToCharArray());
				if (values != null && values.Length > 3)
				{
					string server = values[0];
					if (server.Length > 0)
					{
						string userID = values[1];
						string password = values[2];
						// Colours are seven pipe-separated ARGB integers, in the order foreground,
						// background, bold, faint, italic, single underline, double underline.
						string[] colors = (values.Length > 4) ? values[4].Split('|') : null;
						string fgText = ((colors != null) && (colors.Length > 0)) ? colors[0] : String.Empty;
						string bkText = ((colors != null) && (colors.Length > 1)) ? colors[1] : String.Empty;
						string bdText = ((colors != null) && (colors.Length > 2)) ? colors[2] : String.Empty;
						string ftText = ((colors != null) && (colors.Length > 3)) ? colors[3] : String.Empty;
						string itText = ((colors != null) && (colors.Length > 4)) ? colors[4] : String.Empty;
						string suText = ((colors != null) && (colors.Length > 5)) ? colors[5] : String.Empty;
						string duText = ((colors != null) && (colors.Length > 6)) ? colors[6] : String.Empty;

						Color fgColor = SSHConnectionInfo.DefaultTerminalForeColor;
						Color bkColor = SSHConnectionInfo.DefaultTerminalBackColor;
						Color bdColor = SSHConnectionInfo.DefaultTerminalBoldColor;
						Color ftColor = SSHConnectionInfo.DefaultTerminalFaintColor;
						Color itColor = SSHConnectionInfo.DefaultTerminalItalicColor;
						Color suColor = SSHConnectionInfo.DefaultTerminalSingleUnderlineColor;
						Color duColor = SSHConnectionInfo.DefaultTerminalDoubleUnderlineColor;

						// Each missing or non-numeric colour keeps its default, so a shorter
						// colour list still loads, with defaults for the rest.
						int clr = 0;
						if (int.TryParse(fgText, out clr))
						{
							fgColor = Color.FromArgb(clr);
						}
						if (int.TryParse(bkText, out clr))
						{
							bkColor = Color.FromArgb(clr);
						}
						if (int.TryParse(bdText, out clr))
						{
							bdColor = Color.FromArgb(clr);
						}
						if (int.TryParse(ftText, out clr))
						{
							ftColor = Color.FromArgb(clr);
						}
						if (int.TryParse(itText, out clr))
						{
							itColor = Color.FromArgb(clr);
						}
						if (int.TryParse(suText, out clr))
						{
							suColor = Color.FromArgb(clr);
						}
						if (int.TryParse(duText, out clr))
						{
							duColor = Color.FromArgb(clr);
						}

						SSHConnectionInfo info = new SSHConnectionInfo(userID, password, password.Length > 0,
							fgColor, bkColor, bdColor, ftColor, itColor, suColor, duColor);
						// Lowercasing makes the key case-insensitive in effect, and a later slot
						// for the same server overwrites an earlier one.
						SSHConnections[server.ToLower()] = info;
					}
				}
			}
		}

		private void ReadCredentialsFromRegistry(RegistryKey regConns, string valueName)
		{
			object obj = regConns.GetValue(valueName, null);
			if (obj != null && obj is Array)
			{
				string value = Unprotect((byte[])obj, String.Empty);
				// The layout SaveCredentials writes is user ID, a newline, then the password; an
				// empty password means it was not remembered.
				string[] values = value.Split("\n".ToCharArray());
				if (values != null && values.Length > 1)
				{
					string userID = values[0];
					string password = values[1];
					CredentialsInfo info = new CredentialsInfo()
					{
						UserID = userID,
						Password = password,
						RememberPassword = !String.IsNullOrEmpty(password)
					};
					Credentials[valueName.ToLower()] = info;
				}
			}
		}

		public void Save ( )
		{
			byte[] buffer = null;
			if( BaseConfig.Cfg.ConnectionsInRegistry )
			{
				using( RegistryKey regConns = Registry.CurrentUser.CreateSubKey( RegConnectionKeyName ) )
				{
					// Slots are renumbered from 1 on every save, so a connection's slot follows
					// its position in the list, not the slot it was loaded from.
					int i = 1;
					foreach (ConnectionInfo info in Connections)
					{
						string cs = info.ConnectionString;
						// When the password is not to be kept, it is blanked inside the connection
						// string before encryption.
						if (!info.SavePassword)
						{
							cs = DatabaseUtils.ReplaceConnectionStringPassword(cs, String.Empty);
						}
						buffer = Encoding.UTF8.GetBytes(info.Name + "\n" + cs);
						buffer = ProtectedData.Protect(buffer, null, DataProtectionScope.CurrentUser);
						regConns.SetValue(i.ToString(), buffer, RegistryValueKind.Binary);

						// Groups go into a companion value named after the slot plus _groups. A
						// connection without groups has that value removed, so an older value is
						// not read back against whatever now sits in that slot.
						if (info.DBGroups.Count > 0)
						{
							StringBuilder sb = new StringBuilder();
							foreach(var grouping in info.DBGroups)
							{
								grouping.Groups.ForEach(g => g.Save(sb, grouping.Name, grouping.IsDefault, grouping.IsHidden, true));
							}
							buffer = Encoding.UTF8.GetBytes(sb.ToString());
							buffer = ProtectedData.Protect(buffer, null, DataProtectionScope.CurrentUser);
							regConns.SetValue(i.ToString() + "_groups", buffer, RegistryValueKind.Binary);
						}
						else
						{
							regConns.DeleteValue(i.ToString() + "_groups", false);
						}

						i++;
					}
					// Slots after the last one written are cleared up to 99, so removed
					// connections do not reappear at the next Load. For example, with three
					// connections, slots 4 to 99 and their _groups values are deleted.
					for (int k = i; k < 100; k++)
					{
						regConns.DeleteValue(k.ToString(), false);
						regConns.DeleteValue(k.ToString() + "_groups", false);
					}
					if (lastUsedConnection != null)
					{
						buffer = Encoding.UTF8.GetBytes(lastUsedConnection.Name);
						buffer = ProtectedData.Protect(buffer, null, DataProtectionScope.CurrentUser);
						regConns.SetValue("LastUsed", buffer, RegistryValueKind.Binary);
					}
				}
				// SSH entries and credentials are written only in registry mode. The file mode
				// below stores connections, the last-used name and SSH rows, but no groups or
				// credentials.
				SaveSSH();
				SaveCredentials();
			}
			else
			{
				DataSet ds = CreateConnectionsDataset( );
				foreach( ConnectionInfo info in Connections )
				{
					string cs = info.ConnectionString;
					if (!info.SavePassword)
					{
						cs = DatabaseUtils.ReplaceConnectionStringPassword(cs, String.Empty);
					}
					ds.Tables["Connections"].Rows.Add( new object[] { info.Name, cs } );
				}
				if (lastUsedConnection != null)
				{
					ds.Tables["LastUsed"].Rows.Add(new object[] { lastUsedConnection.Name });
				}
				// SSH passwords are written only when remembered, which matches Load treating an
				// empty password as not remembered.
				foreach( string server in SSHConnections.Keys )
				{
					SSHConnectionInfo info = SSHConnections[server];
					ds.Tables["SSHConnections"].Rows.Add(new object[] { server, info.UserID, 
							info.RememberPassword ? info.Password : String.Empty } );
				}
				CSVHelper csv = new CSVHelper( );
				string text = csv.GetCSV( ds, true, true );
				// The stream is opened with Create, so this text replaces the whole file.
				using( IsolatedStorageFileStream stream = GetConnectionsStream( false ) )
				{
					buffer = Encoding.UTF8.GetBytes( text );
					stream.Write( buffer, 0, buffer.Length );
				}
			}
		}

		public void SaveSSH()
		{
			using (RegistryKey regSSHConns = Registry.CurrentUser.CreateSubKey(RegSSHConnectionKeyName))
			{
				int i = 1;
				// Dictionary order decides the slot numbers; Load reads them back under lowercased
				// server keys.
				foreach (string server in SSHConnections.Keys)
				{
					SSHConnectionInfo info = SSHConnections[server];
					string colors = String.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}",
							info.TerminalForeColor.ToArgb(),
							info.TerminalBackColor.ToArgb(),
							info.TerminalBoldColor.ToArgb(),
							info.TerminalFaintColor.ToArgb(),
							info.TerminalItalicColor.ToArgb(),
							info.TerminalSingleUnderlineColor.ToArgb(),
							info.TerminalDoubleUnderlineColor.ToArgb());
					// The doubled newline leaves an empty fourth field, which is why the reader
					// needs more than three parts and takes the colours from the fifth.
					byte[] buffer = Encoding.UTF8.GetBytes(server + "\n" +
														   info.UserID + "\n" +
														   (info.RememberPassword ? info.Password : String.Empty) + "\n\n" +
														   colors);
					buffer = ProtectedData.Protect(buffer, null, DataProtectionScope.CurrentUser);
					regSSHConns.SetValue(i.ToString(), buffer, RegistryValueKind.Binary);
					i++;
				}
				// Stale slots up to 99 are cleared in the same way Save clears connection slots.
				for (int k = i; k < 100; k++)
				{
					regSSHConns.DeleteValue(k.ToString(), false);
				}
			}
		}

		public void SaveCredentials()
		{
			using (RegistryKey regWebConns = Registry.CurrentUser.CreateSubKey(RegWebConnectionKeyName))
			{
				List<string> usedNames = new List<string>();
				foreach (string name in Credentials.Keys)
				{
					CredentialsInfo info = Credentials[name];
					byte[] buffer = Encoding.UTF8.GetBytes(info.UserID + "\n" + (info.RememberPassword ? info.Password : String.Empty));
					buffer = ProtectedData.Protect(buffer, null, DataProtectionScope.CurrentUser);
					var key = name.ToLower();
					regWebConns.SetValue(key, buffer, RegistryValueKind.Binary);
					usedNames.Add(key);
				}

				// Any value name not written in this pass is deleted, so a credential removed from
				// the dictionary also leaves the registry.
				var reservedNames = regWebConns.GetValueNames();
				foreach (var name in reservedNames)
				{
					if (!usedNames.Contains(name))
					{
						regWebConns.DeleteValue(name, false);
					}
				}
			}
		}

		public ConnectionInfo FindByConnectionString(string connectionString)
		{
			ConnectionInfo conn = null;

			if (connections != null)
			{
				// An exact, case-sensitive match of the whole string is tried first.
				conn = connections.FirstOrDefault(c => String.Compare(c.ConnectionString, connectionString) == 0);

				if (conn == null)
				{
					// The fallback matches on host, port as returned by
					// GetConnectionStringPortDef, and database name ignoring case, and ignores
					// user and password. For example, two strings for the same host and database
					// but different users match, and the first such connection in list order is
					// returned.
					string server = DatabaseUtils.GetConnectionStringHost(connectionString);
					ushort port = DatabaseUtils.GetConnectionStringPortDef(connectionString, true);
					string db = DatabaseUtils.GetConnectionStringDBName(connectionString);
					conn = connections.FirstOrDefault(c => String.Compare(server, DatabaseUtils.GetConnectionStringHost(c.ConnectionString), true) == 0 &&
														  port == DatabaseUtils.GetConnectionStringPortDef(c.ConnectionString, true) &&
														  String.Compare(db, DatabaseUtils.GetConnectionStringDBName(c.ConnectionString), true) == 0);
				}
			}

			return conn;
		}
	}
}
