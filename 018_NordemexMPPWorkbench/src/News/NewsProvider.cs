/*
 * Keeps news items in a per-user SQLite file under the application-data folder, and creates its
 * Config and News tables the first time the file is missing. The constructor opens or creates that
 * file, and the Provider property builds the shared connection lazily; that same object is also
 * the lock around every query and save. ReadNews fills a NewsDataSet with the Config row and
 * either all news or only the news in effect today. News caches the today-only set until
 * RefreshNews drops it. NewsReceived merges incoming entries by ID into a full read, raises the
 * sync version and writes everything back through SaveChanges.
 */
using System;
using System.IO;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Collections.Generic;

using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.News
{
	public class NewsProvider: IDisposable
	{
		/// <summary>
		/// Created lazily by Provider and left null when creation fails, so every later Provider
		/// read tries again.
		/// </summary>
		SqliteDataProvider provider = null;
		NewsDataSet news = null;
		DbDataAdapter newsAdapter = null;
		DbCommandBuilder newsBuilder = null;
		/// <summary>
		/// Both names embed the target DB system, so each target gets its own news folder and file.
		/// </summary>
		string NewsFolder = string.Format("Nordemex.{0}Workbench", BaseConfig.TargetDBSystem);
		string DBFileName = string.Format("Nordemex{0}Workbench.news", BaseConfig.TargetDBSystem);

		public NewsProvider ()
		{
			OpenDatabase ();
		}

		string FullDBPath
		{
			get {
				string profile = Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData);
				return Path.Combine (profile, NewsFolder);
			}
		}

		string FullDBFileName
		{
			get {
				return Path.Combine (FullDBPath, DBFileName);
			}
		}

		/// <summary>
		/// On failure the error is logged and null is returned, so callers must expect null here.
		/// </summary>
		SqliteDataProvider Provider
		{
			get {
				if (provider == null)
				{	
					try {
						provider = new SqliteDataProvider(string.Format("Data Source={0}", FullDBFileName), Utilities.Log);

						IDbConnection conn = provider.Connection;
						Utilities.Log.trace("Created a news data provider, connection {0}", conn);
					}
					catch (Exception ex) {
						provider = null;
						Utilities.Log.error (ex);
					}
				}

				return provider;
			}
		}

		/// <summary>
		/// Creates the folder, an empty file and both tables. If any step after the file exists
		/// fails, the file is deleted so the next OpenDatabase recreates it instead of opening a
		/// file without tables.
		/// </summary>
		private bool CreateDatabase ()
		{
			bool createdDBFile = false;
			try {
				if (!Directory.Exists (FullDBPath)) {
					Directory.CreateDirectory (FullDBPath);
				}

				SQLiteWrapper.CreateFile (FullDBFileName);
				createdDBFile = true; 

				// Holds the highest news Version already synced; SaveChanges inserts into it only
				// when it is empty and otherwise updates it, so it keeps one row.
				Provider.ExecuteNonQuery (@"
CREATE TABLE [Config] (
    [LastSyncVersion] bigint NOT NULL
);", CommandType.Text, null);

				// ID is the entry ID that NewsReceived matches with FindByID; new rows are written
				// with IsRead false.
				Provider.ExecuteNonQuery (@"
CREATE TABLE [News] (
    [ID] integer PRIMARY KEY NOT NULL,
    [Category] varchar(200) NOT NULL,
		[IssuedOn] datetime NOT NULL,
		[EffectiveFrom] datetime NOT NULL,
		[ExpiresOn] datetime NOT NULL,
		[Caption] varchar(1000) NOT NULL,
		[HtmlBody] text NOT NULL,
		[Version] bigint NOT NULL,
		[ReceivedOn] datetime NOT NULL,
		[IsRead] int not null default 0
);", CommandType.Text, null);

				return true;
			}
			catch (Exception ex) {
				if (createdDBFile) {
					try {
						File.Delete (FullDBFileName);
					}
					catch {}
				}

				Utilities.Log.error (ex);
				return false;
			}
		}

		/// <summary>
		/// An existing file is opened as it is, without checking that its tables exist.
		/// </summary>
		private bool OpenDatabase ()
		{
			try {
				if (File.Exists (FullDBFileName)) {
					return Provider != null;
				}

				return CreateDatabase () && Provider != null;
			}
			catch (Exception ex) {
				Utilities.Log.error (ex);
				return false;
			}
		}

		private NewsDataSet ReadNews (bool allNews)
		{
			try
			{
				// Locking on the provider serializes this with SaveChanges and LastSyncVersion on
				// the one shared connection.
				lock(Provider)
				{
					NewsDataSet news = new NewsDataSet();

					news.BeginInit();

					using (IDataReader r = Provider.ExecuteReader ("select * from [Config]", CommandType.Text, null)) {
						news.Config.Load (r);
					}

					// With allNews false, only rows whose EffectiveFrom..ExpiresOn range covers
					// today's date, formatted yyyy-MM-dd, are kept; rows are ordered newest
					// received first, then by higher ID.
					string newSegment = allNews ?
						@"
select * 
  from News
 order by ReceivedOn desc, ID desc" :
						string.Format(@"
select * 
  from News
 where EffectiveFrom <= '{0}'
   and ExpiresOn >= '{0}'
 order by ReceivedOn desc, ID desc", DateTime.Today.ToString("yyyy-MM-dd"));

					using (IDataReader r = Provider.ExecuteReader(newSegment, CommandType.Text, null))
					{
						news.News.Load(r);
					}

					news.EndInit();

					return news;
				}
			}
			catch (Exception ex)
			{
				Utilities.Log.error(ex);
				// Any failure yields null, which News and NewsReceived both check for.
				return null;
			}
		}

		/// <summary>
		/// A null result from a failed read is not cached, so the next access queries again.
		/// </summary>
		public NewsDataSet News
		{
			get {
				if (news == null) {
					news = ReadNews (false);
				}

				return news;
			}
		}

		/// <summary>
		/// Only drops the cache; the next News read queries the database again.
		/// </summary>
		public void RefreshNews()
		{
			news = null;
		}

		public void SaveChanges (NewsDataSet ds)
		{
			if (Provider != null && ds != null) {

				lock (Provider) {
					if (newsAdapter == null) {
						// The query returns no rows and only gives the adapter its schema, so the
						// command builder can generate insert, update and delete commands for
						// News. The adapter is built once and reused.
						newsAdapter = SQLiteWrapper.CreateDataAdapter ("select * from [News] where 1 = 0", Provider.Connection);
						newsBuilder = SQLiteWrapper.CreateCommandBuilder (newsAdapter);
					}

					try
					{
						newsAdapter.Update(ds.News);
						// Only the first added row's value, or else the first modified row's
						// value, is written.
						NewsDataSet.ConfigDataTable added = (NewsDataSet.ConfigDataTable)ds.Config.GetChanges(DataRowState.Added);
						NewsDataSet.ConfigDataTable modified = (NewsDataSet.ConfigDataTable)ds.Config.GetChanges(DataRowState.Modified);
						if ((added != null && added.Count > 0) || (modified != null && modified.Count > 0))
						{
							long version = added != null && added.Count > 0 ? added [0].LastSyncVersion : modified [0].LastSyncVersion;
							int ccnt = Convert.ToInt32 (Provider.ExecuteScalar ("select count(*) from [Config]", CommandType.Text, null));
							if (ccnt == 0) {
								Provider.ExecuteNonQuery (string.Format ("insert into [Config] (LastSyncVersion) values ({0})", version), CommandType.Text, null);
							}
							else {
								Provider.ExecuteNonQuery (string.Format ("update [Config] set LastSyncVersion = {0}", version), CommandType.Text, null);
							}
						}

						// Marks every row unchanged after a successful save so the next save does
						// not resend it; if anything throws, this is skipped and the error is only
						// logged.
						ds.AcceptChanges ();
					}
					catch(Exception ex)
				    {
                    	Utilities.Log.error(ex);
                    }
				}
			}
		}

		/// <summary>
		/// Each field is nulled before it is disposed, so a second Dispose does nothing.
		/// </summary>
		public void Dispose ()
		{
			if (provider != null) {
				IDisposable d = provider;
				provider = null;
				d.Dispose ();
			}

			if (newsBuilder != null) {
				IDisposable d = newsBuilder;
				newsBuilder = null;
				d.Dispose ();
			}

			if (newsAdapter != null) {
				IDisposable d = newsAdapter;
				newsAdapter = null;
				d.Dispose ();
			}
		}

		/// <summary>
		/// Returns 0 when the table is empty, when the value is not a long, or when the query
		/// fails.
		/// </summary>
		public long LastSyncVersion
		{
			get {
				try {
					lock(Provider) {
						object obj = Provider.ExecuteScalar ("select max(LastSyncVersion) from [Config]", CommandType.Text, null);
						if (!Convert.IsDBNull (obj) && obj != null && obj is long) {
							return (long)obj;
						}
					}
				}
				catch (Exception ex) {
					Utilities.Log.error (ex);
				}

				return 0;
			}
		}

		/// <summary>
		/// Reads all news, not just today's, so entries outside their display window are still
		/// found by ID and updated rather than added again. Example: stored version 5 and entry
		/// versions 3, 7, 6 give a new version of 7.
		/// </summary>
		public void NewsReceived (List<NewsEntry> entries)
		{
			if (entries != null) {
				NewsDataSet ds = ReadNews(true);
				if (ds == null) {
					return;
				}

				NewsDataSet.ConfigRow config = null;
				if (ds.Config.Rows.Count == 0) {
					// A fresh row starts at 0 and is in the Added state, so SaveChanges inserts
					// it.
					config = ds.Config.AddConfigRow (0);
				}
				else {
					config = ds.Config [0];
				}

				long version = config.LastSyncVersion;

				foreach (NewsEntry entry in entries) {
					NewsDataSet.NewsRow r;
					r = ds.News.FindByID (entry.ID);
					if (entry.Version > version) {
						version = entry.Version;
					}

					if (r == null) {
						// ReceivedOn is stamped with local time now.
						ds.News.AddNewsRow (entry.ID, entry.Category, entry.IssuedOn, entry.EffectiveFrom, entry.ExpiresOn, 
							entry.Caption, entry.HtmlBody, entry.Version, 
							DateTime.Now, false);
					}
					else {
						// Existing rows keep their ReceivedOn and IsRead; every other field is
						// overwritten whatever the entry's version.
						r.Category = entry.Category;
						r.IssuedOn = entry.IssuedOn;
						r.EffectiveFrom = entry.EffectiveFrom;
						r.ExpiresOn = entry.ExpiresOn;
						r.Caption = entry.Caption;
						r.HtmlBody = entry.HtmlBody;
						r.Version = entry.Version;
					}
				}

				config.LastSyncVersion = version;
				// The cached News set is not cleared here, so it shows new items only after
				// RefreshNews.
				SaveChanges (ds);
			}
		}
	}
}
