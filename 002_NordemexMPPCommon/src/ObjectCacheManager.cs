using System.Collections.Generic;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// Keeps one reference-counted ObjectCache per server, shared by the windows and editors
	/// connected to it; the last release drops it.
	/// </summary>
	public static class ObjectCacheManager
	{
		private static readonly Dictionary<string, ObjectCache> caches = new Dictionary<string, ObjectCache>();

		/// <summary>The server part of a connection string ("host:port", lower case).</summary>
		public static string GetServerName(string connectionString)
		{
			string host = DatabaseUtils.GetConnectionStringHost(connectionString) ?? string.Empty;
			ushort port = DatabaseUtils.GetConnectionStringPort(connectionString);
			if (port == 0)
			{
				port = ConnectionInfo.GetDefaultPort(DatabaseUtils.GetDataProviderType(connectionString));
			}
			return (port > 0 ? string.Concat(host, ":", port.ToString()) : host).ToLower();
		}

		public static ObjectCache GetObjectCache(string connectionString)
		{
			string server = GetServerName(connectionString);
			lock (caches)
			{
				ObjectCache cache;
				if (!caches.TryGetValue(server, out cache))
				{
					cache = new ObjectCache(server);
					caches.Add(server, cache);
				}
				cache.AddRef();
				return cache;
			}
		}

		public static void ReleaseObjectCache(string connectionString)
		{
			string server = GetServerName(connectionString);
			lock (caches)
			{
				ObjectCache cache;
				if (caches.TryGetValue(server, out cache) && cache.Release() <= 0)
				{
					caches.Remove(server);
				}
			}
		}
	}
}
