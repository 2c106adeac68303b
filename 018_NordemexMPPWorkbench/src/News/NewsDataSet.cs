/*
 * Defines an in-memory, strongly typed data set with two tables, Config and News, whose rows
 * expose their columns through properties that cast the stored values. Each table overrides
 * GetRowType and NewRowFromBuilder, so NewRow returns that table's own row class; the Add methods
 * fill that row and append it. News is keyed on ID, and FindByID looks rows up through that key.
 */
using System;
using System.Data;

namespace Nordemex.MPP.Workbench.News
{
	/// <summary>
	/// The local news store's tables as NewsProvider creates them in SQLite: Config (one row, the last
	/// synchronized news version) and News.
	/// </summary>
	public class NewsDataSet : DataSet
	{
		public ConfigDataTable Config { get; private set; }
		public NewsDataTable News { get; private set; }

		public NewsDataSet()
		{
			DataSetName = "NewsDataSet";
			Tables.Add(Config = new ConfigDataTable());
			Tables.Add(News = new NewsDataTable());
		}

		public class ConfigDataTable : TypedTableBase<ConfigRow>
		{
			public ConfigDataTable()
			{
				TableName = "Config";
				// LastSyncVersion rejects DBNull, so a Config row must carry a version when it is
				// added; AddConfigRow sets the value before Rows.Add.
				Columns.Add("LastSyncVersion", typeof(long)).AllowDBNull = false;
			}
			public int Count { get { return Rows.Count; } }
			public ConfigRow this[int index] { get { return (ConfigRow)Rows[index]; } }
			public ConfigRow AddConfigRow(long lastSyncVersion)
			{
				var row = (ConfigRow)NewRow();
				row.LastSyncVersion = lastSyncVersion;
				Rows.Add(row);
				return row;
			}
			protected override Type GetRowType() { return typeof(ConfigRow); }
			/// <summary>
			/// Without these overrides NewRow would build a plain DataRow, and the casts to
			/// ConfigRow in the indexer and in AddConfigRow would throw InvalidCastException.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ConfigRow(builder); }
		}

		public class ConfigRow : DataRow
		{
			internal ConfigRow(DataRowBuilder builder) : base(builder) { }
			public long LastSyncVersion { get { return (long)this["LastSyncVersion"]; } set { this["LastSyncVersion"] = value; } }
		}

		public class NewsDataTable : TypedTableBase<NewsRow>
		{
			public NewsDataTable()
			{
				TableName = "News";
				Columns.Add("ID", typeof(long));
				Columns.Add("Category", typeof(string));
				Columns.Add("IssuedOn", typeof(DateTime));
				Columns.Add("EffectiveFrom", typeof(DateTime));
				Columns.Add("ExpiresOn", typeof(DateTime));
				Columns.Add("Caption", typeof(string));
				Columns.Add("HtmlBody", typeof(string));
				Columns.Add("Version", typeof(long));
				Columns.Add("ReceivedOn", typeof(DateTime));
				// A row built through NewRow without an explicit IsRead starts unread; AddNewsRow
				// always supplies the value itself.
				Columns.Add("IsRead", typeof(bool)).DefaultValue = false;
				// The key makes Rows.Add throw ConstraintException for a duplicate ID and lets
				// Rows.Find search by ID.
				PrimaryKey = new[] { Columns["ID"] };
			}
			public int Count { get { return Rows.Count; } }
			public NewsRow this[int index] { get { return (NewsRow)Rows[index]; } }
			/// <summary>
			/// Returns null when no row has the ID.
			/// </summary>
			public NewsRow FindByID(long id) { return (NewsRow)Rows.Find(id); }
			public NewsRow AddNewsRow(long id, string category, DateTime issuedOn, DateTime effectiveFrom, DateTime expiresOn,
				string caption, string htmlBody, long version, DateTime receivedOn, bool isRead)
			{
				var row = (NewsRow)NewRow();
				// The array must follow the column order declared in the constructor; a value of
				// the wrong type makes the assignment throw.
				row.ItemArray = new object[] { id, category, issuedOn, effectiveFrom, expiresOn, caption, htmlBody, version, receivedOn, isRead };
				Rows.Add(row);
				return row;
			}
			protected override Type GetRowType() { return typeof(NewsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new NewsRow(builder); }
		}

		public class NewsRow : DataRow
		{
			internal NewsRow(DataRowBuilder builder) : base(builder) { }
			/// <summary>
			/// ID has no setter because it is the primary key. The getters cast directly, so a
			/// column holding DBNull throws InvalidCastException; only IsRead has a default that
			/// avoids this.
			/// </summary>
			public long ID { get { return (long)this["ID"]; } }
			public string Category { get { return (string)this["Category"]; } set { this["Category"] = value; } }
			public DateTime IssuedOn { get { return (DateTime)this["IssuedOn"]; } set { this["IssuedOn"] = value; } }
			public DateTime EffectiveFrom { get { return (DateTime)this["EffectiveFrom"]; } set { this["EffectiveFrom"] = value; } }
			public DateTime ExpiresOn { get { return (DateTime)this["ExpiresOn"]; } set { this["ExpiresOn"] = value; } }
			public string Caption { get { return (string)this["Caption"]; } set { this["Caption"] = value; } }
			public string HtmlBody { get { return (string)this["HtmlBody"]; } set { this["HtmlBody"] = value; } }
			public long Version { get { return (long)this["Version"]; } set { this["Version"] = value; } }
			public DateTime ReceivedOn { get { return (DateTime)this["ReceivedOn"]; } }
			public bool IsRead { get { return (bool)this["IsRead"]; } set { this["IsRead"] = value; } }
		}
	}
}
