using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Common.Config;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// Class that maintains a cache for ODBCMetadata keyed off server.
    /// </summary>
    public class OleDbODBCCacheManager
    {
        #region Helper Class

        /// <summary>
        /// Cache entry holding the ODBC metadata of a server.
        /// </summary>
        public class OleDbODBCCache
        {
            #region Properties

            internal string Server { get; private set; }

            /// <summary>
            /// Cached ODBC metadta for the server
            /// </summary>
            public OleDbODBCMetaData MetaData { get; private set; }

            #endregion Properties

            #region C-TOR

            internal OleDbODBCCache(string server, OleDbODBCMetaData metaData)
            {
                Server = server;
                MetaData = metaData;
            }

            #endregion C-TOR
        }

        #endregion Helper Class

        #region Member Variables

        /// <summary>
        /// One list is shared by all callers and locked on itself. Entries are never removed, so
        /// metadata lasts until the process exits.
        /// </summary>
        private static List<OleDbODBCCache> entries = new List<OleDbODBCCache>();

        #endregion Member Variables

        #region C-TOR

        /// <summary>
        /// C-TOR
        /// </summary>
        private OleDbODBCCacheManager()
        {
        }

        #endregion C-TOR

        #region Member Functions

        private static string GetServerID(string connectionString)
        {
            string hostName = DatabaseUtils.GetConnectionStringHost(connectionString);
            if (!string.IsNullOrEmpty(hostName))
            {
                string server = string.Empty;
                ushort port = DatabaseUtils.GetConnectionStringPort(connectionString);
                // A port is a ushort, so it can only be zero here: zero falls back to the
                // provider's default port.
                if (port <= 0)
                {
                    port = ConnectionInfo.GetDefaultPort(DatabaseUtils.GetDataProviderType(connectionString));
                }
                if (port > 0)
                {
                    // A port of zero after the fallback is left out of the key.
                    server = string.Concat(":", port.ToString());
                }
                string dbName = DatabaseUtils.GetConnectionStringDBName(connectionString);
                // The key is the lower-cased host, optional port and database name, for example
                // "Db1:5432|||sales". A connection string with no host is keyed by the whole
                // connection string.
                return string.Format("{0}{1}|||{2}", hostName, server, dbName).ToLower();
            }
            return connectionString ?? string.Empty;
        }

        /// <summary>
        /// Gets the ODBCMetaData for the server from the cache using the OleDbODBCDataProvider.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public static OleDbODBCCache Get(BaseDataProvider provider)
        {
            string server = GetServerID(provider.ConnectionString);
            OleDbODBCCache result = null;
            // Building the metadata happens inside the lock, so two callers for the same server
            // never build it twice, but callers for other servers wait.
            lock (entries)
            {
                result = entries.FirstOrDefault(e => e.Server == server);
                if (result == null)
                {
                    try
                    {
                        result = new OleDbODBCCache(server, new OleDbODBCMetaData(provider.Connection as DbConnection));
                        if (result != null)
                        {
                            entries.Add(result);
                        }
                    }
                    catch (Exception e)
                    {
                        Log.error(e);
                        // Nothing is cached on failure, so the next call tries again; the
                        // exception is logged and rethrown to the caller.
                        throw;
                    }
                }                
            }
            return result;
        }

        #endregion Member Functions
    }
}
