/*
 * Holds the settings of one database connection and converts them to and from provider-specific
 * connection strings. The parameterless constructor fills in defaults chosen by
 * BaseConfig.TargetApp. The string constructor first applies those defaults, then derives
 * ProviderType and the Is* flags from the string, and then overwrites fields from the key=value
 * pairs it recognises. The ConnectionString getter checks the Is* flags in a fixed order and
 * passes the fields to one of the static CreateConnectionString* builders. Each builder appends to
 * the caller's StringBuilder and usually leaves out a port equal to its provider's default. Clone
 * copies every property and gives the copy its own cloned DBGrouping entries.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// Implements ICloneable through Clone, which returns a separate object whose DBGroups list
    /// holds clones of the groups rather than the same instances.
    /// </summary>
    public class ConnectionInfo : ICloneable
    {
        /// <summary>
        /// GetDefaultPort and the builders both use these ports; most builders omit a port equal to
        /// the relevant constant. The Netezza value is also what GetDefaultPort returns for any
        /// provider type it does not list.
        /// </summary>
        public const ushort DefaultNetezzaPort = 5480;
        public const ushort DefaultCompositePort = 9401;
        public const ushort DefaultSqlServerPort = 1433;
        public const ushort DefaultGreenplumServerPort = 5432;
        public const ushort DefaultTeradataPort = 1025;
        public const ushort DefaultDB2Port = 50000;
        /// <summary>
        /// Unlike the others, this one is a private int; as a constant, 3306 still converts
        /// implicitly where GetDefaultPort returns ushort and where builders compare it with a
        /// ushort port.
        /// </summary>
        private const int DefaultMySqlPort = 3306;
        public const ushort DefaultParAccelPort = 5439;
        public const ushort DefaultHivePort = 10000;
        /// <summary>
        /// SetDefaults applies this to Timeout, and the string constructor applies it again; a
        /// parsed timeout replaces it only when it lies within 0 to 65535.
        /// </summary>
        public const int DefaultTimeout = 120;

        public string Name { get; set; }
        /// <summary>
        /// SetDefaults sets this to None, and only the string constructor derives it, through
        /// DatabaseUtils.GetDataProviderType. DefaultPort and the Facebook branch of
        /// ConnectionString read it.
        /// </summary>
        public DatabaseUtils.DataProviderType ProviderType { get; set; }

        public string Host { get; set; }
        public string Domain { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public bool SavePassword { get; set; }
        public ushort Port { get; set; }
        public string DB { get; set; }
        public string ProviderString { get; set; }
        public string SslMode { get; set; }
        public int Timeout { get; set; }

        /// <summary>
        /// These flags, not ProviderType, select the builder in ConnectionString. This class
        /// recomputes them only in its constructors, so a caller who later changes ProviderType or
        /// one flag must keep the others consistent.
        /// </summary>
        public bool IsODBC { get; set; }
        public bool IsNetezza { get; set; }
        public bool IsGreenplum { get; set; }
        public bool IsTeradata { get; set; }
        public bool IsHUGEdata { get; set; }
        public bool IsComposite { get; set; }
        public bool IsSqlServer { get; set; }
        public bool IsMySql { get; set; }
        public bool IsPostgreSQL { get; set; }
        public bool IsRedshift { get; set; }
        public bool IsParAccel { get; set; }
        public bool IsHive { get; set; }

        /// <summary>
        /// The builders decide between native and driver syntax from their own arguments, such as
        /// string.IsNullOrEmpty(ProviderString) for Greenplum and Redshift, not from this flag.
        /// </summary>
        public bool IsNative { get; set; }
        public bool IntegratedSecurity { get; set; }

        /// <summary>
        /// Allocated by SetDefaults, so both constructors start with an empty list; the private
        /// setter means callers change the list's contents but never replace it.
        /// </summary>
        public List<DBGrouping> DBGroups { get; private set; }

        #region Static Methods

        /// <summary>
        /// Maps a provider type to its usual port. Related types share a constant: the Greenplum
        /// variants and PostgreSQL all yield 5432, and ParAccel ODBC, Redshift and ParAccel Native
        /// yield 5439. Any type without a case, including None and the Netezza types, falls to the
        /// default branch and yields 5480.
        /// </summary>
        public static ushort GetDefaultPort(DatabaseUtils.DataProviderType dbType)
        {
            switch (dbType)
            {
                case DatabaseUtils.DataProviderType.CompositeODBC:
                    return DefaultCompositePort;
                case DatabaseUtils.DataProviderType.SqlServerNative:
                    return DefaultSqlServerPort;
                case DatabaseUtils.DataProviderType.GreenplumODBC:
                case DatabaseUtils.DataProviderType.GreenplumOleDb:
                case DatabaseUtils.DataProviderType.GreenplumNative:
                case DatabaseUtils.DataProviderType.PostgreSQLNative:
                    return DefaultGreenplumServerPort;
                case DatabaseUtils.DataProviderType.TeradataNative:
                    return DefaultTeradataPort;
                // Both HUGEdata types take the port of the server underneath, matching how
                // CreateConnectionStringHUGEdata delegates to the MySQL and SQL Server builders.
                case DatabaseUtils.DataProviderType.HUGEdataUsingMySql:
                    return DefaultMySqlPort;
                case DatabaseUtils.DataProviderType.HUGEdataUsingMSSQL:
                    return DefaultSqlServerPort;
                case DatabaseUtils.DataProviderType.DB2Native:
                    return DefaultDB2Port;
                case DatabaseUtils.DataProviderType.MySqlNative:
                    return DefaultMySqlPort;
                case DatabaseUtils.DataProviderType.ParAccelODBC:
                case DatabaseUtils.DataProviderType.Redshift:
                case DatabaseUtils.DataProviderType.ParAccelNative:
                    return DefaultParAccelPort;
                case DatabaseUtils.DataProviderType.HiveODBC:
                case DatabaseUtils.DataProviderType.HiveNative:
                    return DefaultHivePort;
                default:
                    return DefaultNetezzaPort;
            }
        }

        /// <summary>
        /// Returns a display label for a provider type; a type without a case, such as None or
        /// Facebook, gets string.Empty rather than an exception.
        /// </summary>
        public static string GetDBTypeName(DatabaseUtils.DataProviderType dbType)
        {
            switch (dbType)
            {
                case DatabaseUtils.DataProviderType.CompositeODBC:
                    return "Composite ODBC";
                case DatabaseUtils.DataProviderType.SqlServerNative:
                    return "Sql Server Native";
                case DatabaseUtils.DataProviderType.GreenplumODBC:
                    return "Greenplum ODBC";
                case DatabaseUtils.DataProviderType.GreenplumOleDb:
                    return "Greenplum OleDb";
                case DatabaseUtils.DataProviderType.GreenplumNative:
                    return "Greenplum Native";
                case DatabaseUtils.DataProviderType.PostgreSQLNative:
                    return "PostgreSQL Native";
                case DatabaseUtils.DataProviderType.NetezzaODBC:
                    return "Netezza ODBC";
                case DatabaseUtils.DataProviderType.NetezzaOleDb:
                    return "Netezza OleDb";
                case DatabaseUtils.DataProviderType.TeradataNative:
                    return "Teradata Native";
                case DatabaseUtils.DataProviderType.DB2Native:
                    return "DB2 Native";
                case DatabaseUtils.DataProviderType.MySqlNative:
                    return "MySql Native";
                case DatabaseUtils.DataProviderType.HUGEdataUsingMySql:
                    return "HUGEdata MySql Native";
                case DatabaseUtils.DataProviderType.HUGEdataUsingMSSQL:
                    return "HUGEdata SQL Server Native";
                case DatabaseUtils.DataProviderType.ParAccelODBC:
                    return "ParAccel ODBC";
                case DatabaseUtils.DataProviderType.ParAccelNative:
                    return "ParAccell Native";
                case DatabaseUtils.DataProviderType.Redshift:
                    return "Red Shift Native";
                case DatabaseUtils.DataProviderType.HiveODBC:
                    return "Hive ODBC";
                case DatabaseUtils.DataProviderType.HiveNative:
                    return "Hive Native";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Computed on every read from ProviderType, so it follows any reassignment; the string
        /// constructor reads it once to reset Port before parsing.
        /// </summary>
        public ushort DefaultPort
        {
            get { return GetDefaultPort(ProviderType); }
        }
        #endregion

        /// <summary>
        /// Creates a connection for the current target application with ProviderType None, leaving
        /// all initialisation to SetDefaults.
        /// </summary>
        public ConnectionInfo()
        {
            SetDefaults();
        }

        /// <summary>
        /// Resets every field to the target-application defaults. Both constructors call it first,
        /// so the string constructor starts from these values and overrides only what it finds. The
        /// switch handles seven TargetApp values; for any other, User and DB stay null and Port
        /// stays 0 in a freshly created object.
        /// </summary>
        private void SetDefaults()
        {
            DBGroups = new List<DBGrouping>();
            ProviderType = DatabaseUtils.DataProviderType.None;
            Name = "New connection";
            Host = "localhost";
            Domain = "composite";
            SslMode = string.Empty;

            // Each case sets user, database and port together for one server family. Each Port
            // equals what GetDefaultPort returns for that family's native type; for example, the
            // Teradata case uses 1025.
            switch (BaseConfig.TargetApp)
            {
                case TargetApplication.ANWB:
                    User = "nz";
                    DB = "SYSTEM";
                    Port = DefaultNetezzaPort;
                    break;
                case TargetApplication.AGWB:
                    User = "gpadmin";
                    DB = "postgres";
                    Port = DefaultGreenplumServerPort;
                    break;
                case TargetApplication.ATWB:
                    User = "dbc";
                    DB = "DBC";
                    Port = DefaultTeradataPort;
                    break;
                case TargetApplication.AHWB:
                    User = "";
                    DB = "";
                    Port = DefaultSqlServerPort;
                    break;
                case TargetApplication.APWB:
                    User = "paraccel";
                    DB = "padb_harvest";
                    Port = DefaultParAccelPort;
                    break;
                case TargetApplication.ARWB:
                    User = "awsuser";
                    DB = "padb_harvest";
                    Port = DefaultParAccelPort;
                    break;
                case TargetApplication.AHADOOPWB:
                    User = string.Empty;
                    DB = "default";
                    Port = DefaultHivePort;
                    break;
            }

            Password = string.Empty;
            Timeout = DefaultTimeout;
            IsODBC = false;
            // When TargetApp matches one of the switch cases above, at most one of these six flags
            // is true; for any other value all six stay false, and ConnectionString falls through
            // to the Composite builder.
            IsNetezza = BaseConfig.TargetApp == TargetApplication.ANWB;
            IsGreenplum = BaseConfig.TargetApp == TargetApplication.AGWB;
            IsTeradata = BaseConfig.TargetApp == TargetApplication.ATWB;
            IsHUGEdata = BaseConfig.TargetApp == TargetApplication.AHWB;
            IsParAccel = BaseConfig.TargetApp == TargetApplication.APWB;
            IsHive = BaseConfig.TargetApp == TargetApplication.AHADOOPWB;
            IsComposite = false;
            IsSqlServer = false;
            IsMySql = false;
            IsPostgreSQL = false;
            IsRedshift = false;
            SavePassword = true;
            ProviderString = string.Empty;
            IntegratedSecurity = false;

            // IsSqlServer, IsMySql, IsPostgreSQL and IsRedshift were just set false, so IsNative
            // ends up true only for the AGWB, ATWB and AHWB target applications.
            IsNative = IsGreenplum || IsSqlServer || IsTeradata || IsHUGEdata || IsMySql || IsPostgreSQL || IsRedshift;
        }

        /// <summary>
        /// Parses a connection string. The order matters: defaults come first, then the
        /// provider-dependent flags and Port, then the key=value loop, so any explicit value in the
        /// string wins over a default.
        /// </summary>
        public ConnectionInfo(string connectionString)
        {
            SetDefaults();
            // Iterate & check some params that we need
            ProviderType = DatabaseUtils.GetDataProviderType(connectionString);
            // IsODBC is inferred from the provider type alone, for the four types listed; a Driver
            // key in the string does not by itself set it.
            IsODBC = ProviderType == DatabaseUtils.DataProviderType.NetezzaODBC || ProviderType == DatabaseUtils.DataProviderType.CompositeODBC
                     || ProviderType == DatabaseUtils.DataProviderType.ParAccelODBC || ProviderType == DatabaseUtils.DataProviderType.HiveODBC;
            IsNetezza = DatabaseUtils.IsNetezza(ProviderType);
            IsGreenplum = DatabaseUtils.IsGreenPlum(ProviderType);
            IsTeradata = DatabaseUtils.IsTeradata(ProviderType);
            IsComposite = ProviderType == DatabaseUtils.DataProviderType.CompositeODBC;
            IsSqlServer = DatabaseUtils.IsSqlServer(ProviderType);
            IsHUGEdata = DatabaseUtils.IsHUGEdata(ProviderType);
            IsMySql = DatabaseUtils.IsMySql(ProviderType);
            IsParAccel = DatabaseUtils.IsParAccel(ProviderType);
            IsPostgreSQL = DatabaseUtils.IsPostgreSQL(ProviderType);
            IsRedshift = DatabaseUtils.IsRedshift(ProviderType);
            IsHive = DatabaseUtils.IsHive(ProviderType);
            // Unlike SetDefaults, this counts Greenplum and ParAccel only through their Native
            // provider types, not through IsGreenplum or IsParAccel.
            IsNative = IsSqlServer || ProviderType == DatabaseUtils.DataProviderType.GreenplumNative || IsTeradata || IsHUGEdata || IsMySql || IsPostgreSQL || IsRedshift || ProviderType == DatabaseUtils.DataProviderType.ParAccelNative;

            // Replaces the target-application port with the provider's default before parsing. A
            // port key, or for SQL Server a port after a comma in the host, then overrides it.
            Port = DefaultPort;
            Timeout = DefaultTimeout;

            var splitParams = DatabaseUtils.SplitConnectionString(connectionString);
            foreach (var p in splitParams)
            {
                // Splits each entry into at most two parts, so anything after the first separator,
                // including further separators, stays in the value. An entry without a separator
                // gives one part and is skipped by the length check.
                var pf = p.Split(StringUtils.EqualSignArray, 2);
                if (pf.Length > 1)
                {
                    // Keys match case-insensitively through ToLower, several spellings map to one
                    // field, and unrecognised keys are ignored. When a field appears more than
                    // once, the later pair wins; for example, 'server=a;host=b' leaves Host as
                    // 'b'.
                    switch (pf[0].ToLower())
                    {
                        case "provider":
                        case "driver":
                            ProviderString = pf[1];
                            // Strips one pair of surrounding braces, so '{NetezzaSQL}' is stored
                            // as 'NetezzaSQL'; the builders that write a Driver key add the braces
                            // back.
                            if (!string.IsNullOrEmpty(ProviderString) && ProviderString.StartsWith("{") && ProviderString.EndsWith("}"))
                                ProviderString = ProviderString.Substring(1, ProviderString.Length - 2);
                            break;
                        case "server":
                        case "location":
                        case "host":
                        case "hostname":
                        case "address":
                        case "addr":
                        case "data source":
                        case "fqn":
                            Host = pf[1];
                            break;
                        case "initial catalog":
                        case "database":
                        case "db":
                        case "datasource":
                        case "schema":
                            DB = pf[1];
                            break;
                        case "uid":
                        case "user id":
                        case "user":
                        case "username":
                        case "logonid":
                            User = pf[1];
                            break;
                        case "password":
                        case "pwd":
                        case "accesstoken": // Facebook's
                            // The value goes through DatabaseUtils.DecodeConnectionStringValue
                            // unless the connection is both Netezza and ODBC; only in that case is
                            // the raw text kept.
                            if (!IsNetezza || !IsODBC)
                            {
                                Password = DatabaseUtils.DecodeConnectionStringValue(pf[1]);
                            }
                            else
                            {
                                Password = pf[1];
                            }
                            break;
                        case "domain":
                            Domain = pf[1];
                            break;
                        case "port":
                            var iPort = (ushort)0;
                            // A value that does not parse as a ushort, such as '70000' or 'abc',
                            // leaves Port at the provider default.
                            if (ushort.TryParse(pf[1], out iPort)) Port = iPort;
                            break;
                        case "connect timeout":
                        case "logintimeout":
                            int iTimeout = 0;
                            // A timeout is accepted only when it parses and lies in 0 to 65535;
                            // '-5' or '99999' keep DefaultTimeout.
                            if (int.TryParse(pf[1], out iTimeout) && iTimeout >= 0 && iTimeout <= 65535)
                                Timeout = iTimeout;
                            break;
                        case "integrated security":
                            // True only for 'sspi' or 'true' in any letter case. Any other text,
                            // such as 'yes', sets it false, and a later duplicate key overrides an
                            // earlier one.
                            IntegratedSecurity = string.Compare(pf[1], "sspi", true) == 0 || string.Compare(pf[1], "true", true) == 0;
                            break;
                        case "ssl":
                            // A true ssl flag becomes 'require' only if no sslmode has been set
                            // yet. So 'sslmode=verify-full;ssl=true' keeps verify-full, while
                            // 'ssl=true;sslmode=disable' ends with disable because the later
                            // sslmode overwrites it.
                            if (StringUtils.StrToBool(pf[1], false) && string.IsNullOrEmpty(SslMode))
                                SslMode = "require";
                            break;
                        case "sslmode":
                            // Trimmed; an empty result means the builders write no SslMode key.
                            SslMode = pf[1].Trim();
                            break;
                    }
                }
            }
            // Set after the loop, so it reflects whether any password key produced a non-empty
            // value. A string with no password sets SavePassword false, overriding the true from
            // SetDefaults.
            SavePassword = !string.IsNullOrEmpty(Password);

            int pp;
            string portPart;
            ushort tmp;
            // For SQL Server hosts written as 'name,port', takes the port from the text after the
            // last comma; for example, Host 'db1, 1500' gives Port 1500. Host keeps its suffix, so
            // CreateConnectionStringMSSQL sees the comma and does not append the port again. A
            // suffix that is not a valid ushort leaves Port unchanged.
            if ((IsSqlServer || ProviderType == DatabaseUtils.DataProviderType.HUGEdataUsingMSSQL) && (pp = Host.LastIndexOf(',')) > -1 && ushort.TryParse((portPart = Host.Substring(pp + 1).Trim()), out tmp))
                Port = tmp;
        }

        /// <summary>
        /// Rebuilt from the current fields on every read. When several flags are true, the branch
        /// order decides the builder: SQL Server first, then Netezza, Greenplum or PostgreSQL, and
        /// so on. When no flag matches and ProviderType is not Facebook, the Composite builder is
        /// used.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                // The capacity is only an initial size; the builder grows if a string is longer.
                var sb = new StringBuilder(1024);
                if (IsSqlServer)
                {
                    CreateConnectionStringMSSQL(sb, Host, Port, IntegratedSecurity, User, Password, DB);
                }
                else if (IsNetezza)
                {
                    CreateConnectionStringNetezza(sb, IsODBC, Host, Port, User, Password, DB, Timeout, BaseConfig.Cfg.OleDbServices);
                }
                else if (IsGreenplum || IsPostgreSQL)
                {
                    // string.IsNullOrEmpty(ProviderString) is passed as isNative, so without a
                    // driver name the native key set is written and no Driver key is added.
                    CreateConnectionStringGreenplum(sb, ProviderString, string.IsNullOrEmpty(ProviderString), IsODBC, Host, Port, IntegratedSecurity, User, Password, DB, Timeout, BaseConfig.Cfg.OleDbServices, BaseConfig.Cfg.DisableConnectionPooling, SslMode);
                }
                else if (IsTeradata)
                {
                    CreateConnectionStringTeradata(sb, Host, Port, IntegratedSecurity, User, Password, DB);
                }
                else if (IsHUGEdata)
                {
                    CreateConnectionStringHUGEdata(sb, Host, Port, IntegratedSecurity, User, Password, DB, ProviderType);
                }
                else if (IsMySql)
                {
                    CreateConnectionStringMySql(sb, Host, Port, User, Password, DB);
                }
                else if (IsRedshift)
                {
                    CreateConnectionStringRedshift(sb, ProviderString, string.IsNullOrEmpty(ProviderString), IsODBC, Host, Port, IntegratedSecurity, User, Password, DB, Timeout, BaseConfig.Cfg.OleDbServices, BaseConfig.Cfg.DisableConnectionPooling, SslMode);
                }
                else if (IsParAccel)
                {
                    CreateConnectionStringParAccel(sb, Host, Port, User, Password, DB, Timeout, ProviderString, SslMode);
                }
                else if (IsHive)
                {
                    CreateConnectionStringHive(sb, ProviderString, Host, Port, User, Password, DB, Timeout);
                }
                else if (ProviderType == DatabaseUtils.DataProviderType.Facebook)
                {
                    // The Password field is passed as the access token, matching the constructor,
                    // which reads accesstoken into Password; no cookies are supplied.
                    CreateConnectionStringFacebook(sb, User, Password, null);
                }
                else
                {
                    CreateConnectionStringComposite(sb, ProviderString, Domain, Host, Port, User, Password, DB, Timeout);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Builds a driver-based string. A missing driver falls back to 'Composite 5.1', the port
        /// appears only when it differs from 9401, and an empty database becomes 'SYSTEM'. The
        /// password is encoded with the second EncodeConnectionStringValue argument set to true, as
        /// the ODBC paths of the other builders do.
        /// </summary>
        public static void CreateConnectionStringComposite(StringBuilder sb, string driver, string domain, string server, ushort port, string userId, string password, string database, int timeout)
        {
            sb.Append("Driver={" + (string.IsNullOrEmpty(driver) ? "Composite 5.1" : driver) + "}");
            sb.AppendFormat(";{0}={1}", "domain", domain);
            sb.AppendFormat(";{0}={1}", "host", server);
            if (port != DefaultCompositePort)
                sb.AppendFormat(";port={0}", port);
            sb.AppendFormat(";{0}={1}", "uid", userId);
            sb.AppendFormat(";{0}={1}", "Password", DatabaseUtils.EncodeConnectionStringValue(password, true));
            sb.AppendFormat(";{0}={1}", "dataSource", string.IsNullOrEmpty(database) ? "SYSTEM" : database);
            sb.AppendFormat(";Query Timeout={0}", timeout);
        }

        /// <summary>
        /// Key names depend on two switches: native or ODBC use 'server' and 'Database', while the
        /// remaining OLE DB form uses 'Data Source' and 'Initial Catalog'. For example, isNative
        /// true, port 5433, user 'u' and an empty database give 'server=h;port=5433;User
        /// ID=u;Password=…;Database=postgres;CommandTimeout=120', plus ';Pooling=false' when
        /// pooling is disabled. OLE DB Services is written only for OLE DB and only when it is not
        /// -1.
        /// </summary>
        public static void CreateConnectionStringGreenplum(StringBuilder sb, string driver, bool isNative, bool isODBC, string server, ushort port, bool integrated, string userId, string password, string database, int timeout, int oledbServices, bool disableConnectionPooling, string sslMode)
        {
            // The trailing semicolon after the driver lets the next key start without one, whether
            // or not a Driver key was written.
            if (!isNative)
                sb.Append("Driver={" + driver + "};");
            sb.AppendFormat("{0}={1}", isNative || isODBC ? "server" : "Data Source", server);
            if (port != DefaultGreenplumServerPort)
                sb.AppendFormat(";port={0}", port);
            // With integrated security, no user or password keys are written.
            if (integrated)
                sb.Append(";Integrated Security=true");
            else
            {
                sb.AppendFormat(";{0}={1}", isODBC ? "UserName" : "User ID", userId);
                sb.AppendFormat(";{0}={1}", "Password", DatabaseUtils.EncodeConnectionStringValue(password, isODBC));
            }
            sb.AppendFormat(";{0}={1}", isNative || isODBC ? "Database" : "Initial Catalog", string.IsNullOrEmpty(database) ? "postgres" : database);
            if (isODBC)
                sb.AppendFormat(";Query Timeout={0}", timeout);
            else if (isNative)
            {
                sb.AppendFormat(";CommandTimeout={0}", timeout);
                if (disableConnectionPooling)
                    sb.Append(";Pooling=false");
            }
            else if (oledbServices != -1)
                sb.AppendFormat(";OLE DB Services={0}", oledbServices);
            // SslMode is appended last and only when it is non-empty, whatever the driver kind.
            if (!string.IsNullOrEmpty(sslMode))
                sb.AppendFormat(";SslMode={0}", sslMode);
        }

        /// <summary>
        /// Netezza has only an ODBC form and an OLE DB form, chosen by isODBC. The ODBC form is
        /// 'Driver={NetezzaSQL}' with server, UserName, Database and Query Timeout. The OLE DB form
        /// is 'Provider=NZOLEDB' with Data Source, User ID, Initial Catalog and an optional OLE DB
        /// Services. An empty database becomes 'SYSTEM', and port 5480 is omitted.
        /// </summary>
        public static void CreateConnectionStringNetezza(StringBuilder sb, bool isODBC, string server, ushort port, string userId, string password, string database, int timeout, int oledbServices)
        {
            sb.Append(isODBC ? "Driver={NetezzaSQL}" : "Provider=NZOLEDB");
            sb.AppendFormat(";{0}={1}", isODBC ? "server" : "Data Source", server);
            if (port != DefaultNetezzaPort)
                sb.AppendFormat(";port={0}", port);
            sb.AppendFormat(";{0}={1}", isODBC ? "UserName" : "User ID", userId);
            sb.AppendFormat(";{0}={1}", "Password", DatabaseUtils.EncodeConnectionStringValue(password, isODBC));
            sb.AppendFormat(";{0}={1}", isODBC ? "Database" : "Initial Catalog", string.IsNullOrEmpty(database) ? "SYSTEM" : database);
            if (isODBC)
                sb.AppendFormat(";Query Timeout={0}", timeout);
            else if (oledbServices != -1)
                sb.AppendFormat(";OLE DB Services={0}", oledbServices);
        }

        /// <summary>
        /// Treats the connection as native Hive only when provider equals 'hive', ignoring case. A
        /// native string omits port 10000 and uses a 'database' key; any other driver always gets
        /// an explicit port, a 'schema' key and a Query Timeout. Without a user, neither UserName
        /// nor Password is written, and a user without a password gets only UserName.
        /// </summary>
        public static void CreateConnectionStringHive(StringBuilder sb, string provider, string server, ushort port, string userId, string password, string database, int timeout)
        {
            var hiveNative = string.Compare(provider, "hive", true) == 0;
            sb.Append("Driver={" + provider + "}");
            sb.AppendFormat(";{0}={1}", "host", server);
            if (port != DefaultHivePort || !hiveNative)
                sb.AppendFormat(";port={0}", port);
            if (!string.IsNullOrEmpty(userId))
            {
                sb.AppendFormat(";{0}={1}", "UserName", userId);
                if (!string.IsNullOrEmpty(password))
                    sb.AppendFormat(";{0}={1}", "Password", DatabaseUtils.EncodeConnectionStringValue(password, true));
            }
            sb.AppendFormat(";{0}={1}", hiveNative ? "database" : "schema", string.IsNullOrEmpty(database) ? "default" : database);
            if (!hiveNative)
                sb.AppendFormat(";Query Timeout={0}", timeout);
        }

        /// <summary>
        /// A non-default port is joined to the server with a comma; for example, server 'db1' and
        /// port 1500 give 'Data Source=db1,1500'. A server that already contains a comma is left as
        /// is. An empty database becomes 'master', and a fixed Application Name is always appended.
        /// </summary>
        public static void CreateConnectionStringMSSQL(StringBuilder sb, string server, ushort port, bool integrated, string userId, string password, string database)
        {
            sb.AppendFormat("Data Source={0}", server);
            if (port != DefaultSqlServerPort && server.IndexOf(",") < 0)
                sb.AppendFormat(",{0}", port);
            if (integrated)
                sb.Append(";Integrated Security=SSPI");
            else
            {
                sb.AppendFormat(";User ID={0}", userId);
                sb.AppendFormat(";Password={0}", DatabaseUtils.EncodeConnectionStringValue(password, false));
            }

            sb.AppendFormat(";Initial Catalog={0}", string.IsNullOrEmpty(database) ? "master" : database);
            // CreateConnectionStringHUGEdata looks up and replaces the application name token
            // written here.
            sb.Append(";Application Name=Nordemex Workbench");
        }

        /// <summary>
        /// Has two forms, depending on providerString. When it is empty, the result is Server,
        /// Port, User ID, Password and Database with PreloadReader=false, and the database is
        /// written as given. Otherwise it is a driver string with HostName, an always-present Port,
        /// LogonID and LoginTimeout, and an empty database becomes 'padb_harvest'. Either form gets
        /// SslMode when it is set.
        /// </summary>
        public static void CreateConnectionStringParAccel(StringBuilder sb, string server, ushort port, string userId, string password, string database, int connectionTimeout, string providerString, string sslMode)
        {
            if (string.IsNullOrEmpty(providerString))
            {
                sb.AppendFormat("Server={0}", server);
                if (port != DefaultMySqlPort)
                    sb.AppendFormat(";Port={0}", port);
                sb.AppendFormat(";User ID={0}", userId);
                sb.AppendFormat(";Password={0}", DatabaseUtils.EncodeConnectionStringValue(password, false));
                sb.AppendFormat(";Database={0}", database);
                sb.Append(";PreloadReader=false");
            }
            else
            {
                // The doubled braces in the format string produce literal braces, so driver 'X' is
                // written as 'Driver={X}'.
                sb.AppendFormat("Driver={{{0}}}", providerString);
                sb.AppendFormat(";HostName={0}", server);
                sb.AppendFormat(";Port={0}", port);
                sb.AppendFormat(";LogonID={0}", userId);
                sb.AppendFormat(";Password={0}", DatabaseUtils.EncodeConnectionStringValue(password, false));
                sb.AppendFormat(";Database={0}", string.IsNullOrEmpty(database) ? "padb_harvest" : database);
                sb.AppendFormat(";LoginTimeout={0}", connectionTimeout);
            }
            if (!string.IsNullOrEmpty(sslMode))
                sb.AppendFormat(";SslMode={0}", sslMode);
        }

        /// <summary>
        /// Follows the same structure and key choices as CreateConnectionStringGreenplum, including
        /// leaving out port 5432; only the fallback database differs, 'padb_harvest' instead of
        /// 'postgres'.
        /// </summary>
        public static void CreateConnectionStringRedshift(StringBuilder sb, string driver, bool isNative, bool isODBC, string server, ushort port, bool integrated, string userId, string password, string database, int timeout, int oledbServices, bool disableConnectionPooling, string sslMode)
        {
            if (!isNative)
                sb.Append("Driver={" + driver + "};");
            sb.AppendFormat("{0}={1}", isNative || isODBC ? "server" : "Data Source", server);
            if (port != DefaultGreenplumServerPort)
                sb.AppendFormat(";port={0}", port);
            if (integrated)
                sb.Append(";Integrated Security=true");
            else
            {
                sb.AppendFormat(";{0}={1}", isODBC ? "UserName" : "User ID", userId);
                sb.AppendFormat(";{0}={1}", "Password", DatabaseUtils.EncodeConnectionStringValue(password, isODBC));
            }
            sb.AppendFormat(";{0}={1}", isNative || isODBC ? "Database" : "Initial Catalog", string.IsNullOrEmpty(database) ? "padb_harvest" : database);
            if (isODBC)
                sb.AppendFormat(";Query Timeout={0}", timeout);
            else if (isNative)
            {
                sb.AppendFormat(";CommandTimeout={0}", timeout);
                if (disableConnectionPooling)
                    sb.Append(";Pooling=false");
            }
            else if (oledbServices != -1)
                sb.AppendFormat(";OLE DB Services={0}", oledbServices);
            if (!string.IsNullOrEmpty(sslMode))
                sb.AppendFormat(";SslMode={0}", sslMode);
        }

        /// <summary>
        /// The port goes in a separate 'Port Number' key and is omitted at 1025. Integrated
        /// security replaces the user and password keys, and an empty database becomes 'DBC'.
        /// </summary>
        public static void CreateConnectionStringTeradata(StringBuilder sb, string server, ushort port, bool integrated, string userId, string password, string database)
        {
            sb.AppendFormat("Data Source={0}", server);
            if (port != DefaultTeradataPort)
                sb.AppendFormat(";Port Number={0}", port);
            if (integrated)
                sb.Append(";Integrated Security=true");
            else
            {
                sb.AppendFormat(";User ID={0}", userId);
                sb.AppendFormat(";Password={0}", DatabaseUtils.EncodeConnectionStringValue(password, false));
            }

            sb.AppendFormat(";Database={0}", string.IsNullOrEmpty(database) ? "DBC" : database);
        }

        /// <summary>
        /// Builds the string for either underlying server by running the SQL Server or MySQL
        /// builder into a scratch StringBuilder, editing its tokens through DatabaseUtils, and only
        /// then appending the result to sb.
        /// </summary>
        public static void CreateConnectionStringHUGEdata(StringBuilder sb, string server, ushort port,
            bool integrated,
            string userId, string password, string database, DatabaseUtils.DataProviderType providerType)
        {
            var isMSSQL = providerType == DatabaseUtils.DataProviderType.HUGEdataUsingMSSQL;
            var connStr = new StringBuilder();
            var finalConnStr = string.Empty;
            if (isMSSQL)
            {
                // false is passed for integrated security, so User ID and Password are always
                // written on this path.
                CreateConnectionStringMSSQL(connStr, server, port, false, userId, password, database);
                // replace the application name
                var appName = DatabaseUtils.GetConnectionStringToken(connStr.ToString(), "application name").ToString();
                // Reads back the existing application name and appends the suffix to it, so the
                // value becomes the SQL Server builder's name followed by 'for HUGEdata'.
                finalConnStr = DatabaseUtils.ReplaceConnectionStringToken(connStr.ToString(), "application name", appName + "for HUGEdata");
            }
            else
            {
                CreateConnectionStringMySql(connStr, server, port, userId, password, database);
                // remove 'address', put its value into 'addr'
                var addr = DatabaseUtils.GetConnectionStringToken(connStr.ToString(), "address").ToString();
                finalConnStr = DatabaseUtils.RemoveConnectionStringToken(connStr.ToString(), "address");
                finalConnStr = DatabaseUtils.ReplaceConnectionStringToken(finalConnStr, "addr", addr);
            }

            sb.Append(finalConnStr);
        }

        /// <summary>
        /// An empty database becomes 'information_schema', port 3306 is omitted, and 'Allow User
        /// Variables=true' is always appended. The host goes under 'address', which
        /// CreateConnectionStringHUGEdata relies on when it renames that token.
        /// </summary>
        public static void CreateConnectionStringMySql(StringBuilder sb, string server, ushort port, string userId,
            string password, string database)
        {
            sb.AppendFormat("address={0}", server);
            if (port != DefaultMySqlPort)
                sb.AppendFormat(";port={0}", port);

            sb.AppendFormat(";uid={0}", userId);
            sb.AppendFormat(";password={0}", DatabaseUtils.EncodeConnectionStringValue(password, false));
            sb.AppendFormat(";Initial Catalog={0}", string.IsNullOrEmpty(database) ? "information_schema" : database);
            sb.Append(";Allow User Variables=true");
        }

        /// <summary>
        /// The port follows the server after a colon rather than in its own key; for example,
        /// server 'h' and port 50001 give 'Server=h:50001', while at 50000 only the host is
        /// written. User, password and database all go through EncodeConnectionStringValue.
        /// </summary>
        public static void CreateConnectionStringDB2(StringBuilder sb, string server, ushort port, string userId,
            string password, string database)
        {
            sb.AppendFormat("Server={0}", server);
            if (port != DefaultDB2Port)
                sb.AppendFormat(":{0}", port);

            sb.AppendFormat(";UID={0}", DatabaseUtils.EncodeConnectionStringValue(userId, false));
            sb.AppendFormat(";PWD={0}", DatabaseUtils.EncodeConnectionStringValue(password, false));
            sb.AppendFormat(";Database={0}", DatabaseUtils.EncodeConnectionStringValue(database, false));
        }

        /// <summary>
        /// Writes fixed provider, host and database keys. StringUtils.DictionaryToString flattens
        /// the cookie dictionary with '=' and ';', and the result goes through
        /// EncodeConnectionStringValue as one value, as do the user id and the access token.
        /// </summary>
        public static void CreateConnectionStringFacebook(StringBuilder sb, string userId, string accessToken, Dictionary<string, string> cookies)
        {
            var cookiePairs = StringUtils.DictionaryToString(cookies, "=", ";");
            sb.AppendFormat("provider=facebook;host=facebook.com;database=facebook;user id={0};cookies={1};accesstoken={2}", DatabaseUtils.EncodeConnectionStringValue(userId, false), DatabaseUtils.EncodeConnectionStringValue(cookiePairs, false), DatabaseUtils.EncodeConnectionStringValue(accessToken, false));
        }

        /// <summary>
        /// Starts from a default-constructed object, so SetDefaults runs and allocates an empty
        /// DBGroups; the initializer then overwrites every settable property.
        /// </summary>
        public object Clone()
        {
            var result = new ConnectionInfo()
                             {
                                 Name = Name,
                                 ProviderType = ProviderType,
                                 Host = Host,
                                 Domain = Domain,
                                 User = User,
                                 Password = Password,
                                 SavePassword = SavePassword,
                                 Port = Port,
                                 DB = DB,
                                 ProviderString = ProviderString,
                                 Timeout = Timeout,
                                 IsODBC = IsODBC,
                                 IsNetezza = IsNetezza,
                                 IsGreenplum = IsGreenplum,
                                 IsComposite = IsComposite,
                                 IsSqlServer = IsSqlServer,
                                 IsTeradata = IsTeradata,
                                 IsHUGEdata = IsHUGEdata,
                                 IsMySql = IsMySql,
                                 IsNative = IsNative,
                                 IsParAccel = IsParAccel,
                                 IsPostgreSQL = IsPostgreSQL,
                                 IsRedshift = IsRedshift,
                                 IsHive = IsHive,
                                 IntegratedSecurity = IntegratedSecurity,
                                 SslMode = SslMode
                             };
            // Each group is copied through its own Clone and cast with 'as', so the copy and the
            // original share no group instances.
            if (DBGroups.Count > 0)
                DBGroups.ForEach((g) => result.DBGroups.Add(g.Clone() as DBGrouping));

            return result;
        }
    }
}
