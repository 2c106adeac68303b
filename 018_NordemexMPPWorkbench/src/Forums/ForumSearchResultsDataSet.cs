/*
 * Builds a typed DataSet in code as a client-side store for forum data. It has six tables, each
 * defined by name/type column pairs and its own row class. Two relations link forums to topics and
 * topics to replies, and by default they also create unique and foreign-key constraints. Row
 * getters throw StrongTypingException on DBNull, except for the few that default to empty string,
 * false or 0. The Clear methods delete child rows before parents and then accept changes, so the
 * removed rows don't linger as pending deletions. Subscription lookups go through a composite
 * primary key and map the stored Mode to SubscriptionTypes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Nordemex.MPP.Workbench.Forums {
	/// <summary>
	/// The forums' client-side cache: search results, the forum list, topics with their replies,
	/// unsent drafts and the user's subscriptions. The server's tables are loaded into it by column name.
	/// </summary>
	public partial class ForumSearchResultsDataSet : DataSet {
		/// <summary>E-mail notification mode of a subscription (0 = not subscribed).</summary>
		public enum SubscriptionTypes {
			/// <summary>
			/// Also serves as the answer when no subscription row exists; see
			/// GetSubscriptionStatus.
			/// </summary>
			Unknown = 0,
			ImmediateNotification = 1,
			DailyDigest = 2,
			WeeklyDigest = 3
		}

		public RawResultsDataTable RawResults { get; private set; }
		public ForumListDataTable ForumList { get; private set; }
		public ForumTopicsDataTable ForumTopics { get; private set; }
		public TopicRepliesDataTable TopicReplies { get; private set; }
		public DraftsDataTable Drafts { get; private set; }
		public SubscriptionsDataTable Subscriptions { get; private set; }

		public ForumSearchResultsDataSet() {
			DataSetName = "ForumSearchResultsDataSet";
			// Tables must be in the DataSet before the relations below, because Relations.Add
			// needs columns that belong to tables in this set.
			Tables.Add(RawResults = new RawResultsDataTable());
			Tables.Add(ForumList = new ForumListDataTable());
			Tables.Add(ForumTopics = new ForumTopicsDataTable());
			Tables.Add(TopicReplies = new TopicRepliesDataTable());
			Tables.Add(Drafts = new DraftsDataTable());
			Tables.Add(Subscriptions = new SubscriptionsDataTable());
			// The default overload also creates constraints: ForumId becomes unique in ForumList,
			// and a topic whose non-null ForumId is missing from ForumList is rejected when it is
			// added.
			Relations.Add("ForumList_ForumTopics", ForumList.Columns["ForumId"], ForumTopics.Columns["ForumId"]);
			// The relation shares its name with the table. ForumTopicsRow.GetTopicRepliesRows and
			// TopicRepliesRow.ForumTopicsRow look it up by this string.
			Relations.Add("TopicReplies", ForumTopics.Columns["TopicId"], TopicReplies.Columns["TopicId"]);
		}

		/// <summary>Drops the forum list with every topic and reply read so far.</summary>
		public void ClearForums() {
			// Children are cleared first, because clearing a parent table that still has child
			// rows fails while foreign-key constraints are enforced.
			TopicReplies.Clear();
			ForumTopics.Clear();
			ForumList.Clear();
			// Accepts changes on the whole DataSet, so any pending edits in RawResults, Drafts and
			// Subscriptions are committed as well.
			AcceptChanges();
		}

		/// <summary>Drops the topics (and their replies) read for one forum.</summary>
		public void ClearForum(int forumId) {
			// The matching topics are copied to a list first, because deleting rows while
			// enumerating ForumTopics would change the sequence being walked.
			foreach (var topic in ForumTopics.Where(t => t.ForumId == forumId).ToList())
				ClearTopicReplies(topic, false, true);
			// Committing removes the deleted rows from the tables. Until then, unchanged rows stay
			// present in the Deleted state.
			TopicReplies.AcceptChanges();
			ForumTopics.AcceptChanges();
		}

		/// <summary>Drops the replies read for a topic, and the topic itself when removeTopic is set.</summary>
		public void ClearTopicReplies(ForumTopicsRow topic, bool acceptChanges, bool removeTopic) {
			// GetTopicRepliesRows returns an array, so deleting each reply does not disturb this
			// loop.
			foreach (var reply in topic.GetTopicRepliesRows())
				reply.Delete();
			// With removeTopic false the topic stays and only its replies go. This is the path for
			// re-reading one topic's replies.
			if (removeTopic)
				topic.Delete();
			// When false, the caller must accept changes itself; ClearForum does so after
			// processing all its topics.
			if (acceptChanges) {
				TopicReplies.AcceptChanges();
				ForumTopics.AcceptChanges();
			}
		}

		/// <summary>The user's subscription to a forum (topicId 0) or to a topic in it.</summary>
		public SubscriptionTypes GetSubscriptionStatus(int portalId, int moduleId, int forumId, int topicId = 0) {
			// Key values are passed in the order SetKey declared them (portal, topic, forum,
			// module), not in this method's parameter order. For example, GetSubscriptionStatus(1,
			// 5, 9) looks up the key (1, 0, 9, 5), which is the forum-level subscription.
			var row = Subscriptions.FindByPortalIdTopicIdForumIdModuleId(portalId, topicId, forumId, moduleId);
			// The stored int is cast as is, so a Mode outside 0–3 yields an unnamed enum value
			// instead of failing.
			return row == null ? SubscriptionTypes.Unknown : (SubscriptionTypes)row.Mode;
		}

		#region Tables and rows
		/// <summary>
		/// Generic base for the tables. The constructor takes alternating column names and types,
		/// and NewRowFromBuilder routes row creation through the given factory, so NewRow returns
		/// the typed row class.
		/// </summary>
		public abstract class Table<TRow> : TypedTableBase<TRow> where TRow : DataRow {
			readonly Func<DataRowBuilder, TRow> create;
			protected Table(string name, Func<DataRowBuilder, TRow> create, params object[] columns) {
				TableName = name;
				this.create = create;
				// Walks the array two at a time. For example, ("A", typeof(int), "B",
				// typeof(string)) gives two columns. An odd-length array runs past its end and
				// throws.
				for (int i = 0; i < columns.Length; i += 2)
					Columns.Add((string)columns[i], (Type)columns[i + 1]);
			}
			/// <summary>
			/// Rows.Count includes rows still in the Deleted state until changes are accepted.
			/// </summary>
			public int Count { get { return Rows.Count; } }
			public TRow this[int index] { get { return (TRow)Rows[index]; } }
			protected override Type GetRowType() { return typeof(TRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return create(builder); }
			/// <summary>
			/// The order of the names here is the order Find expects its key values in.
			/// </summary>
			protected void SetKey(params string[] names) {
				PrimaryKey = names.Select(n => Columns[n]).ToArray();
			}
			protected TRow Add(params object[] values) {
				var row = (TRow)NewRow();
				// Values are assigned by position, so they must follow the column order given to
				// the constructor, not the key order.
				row.ItemArray = values;
				// Adding enforces the primary key and the relation constraints, so a duplicate key
				// throws here.
				Rows.Add(row);
				return row;
			}
			/// <summary>
			/// Returns null when no row matches. On a table without a primary key, such as
			/// RawResults, Rows.Find throws instead.
			/// </summary>
			protected TRow Find(params object[] keys) { return (TRow)Rows.Find(keys); }
		}

		public abstract class Row : DataRow {
			protected Row(DataRowBuilder builder) : base(builder) { }
			/// <summary>
			/// Reads the column and unboxes it to T. DBNull becomes a StrongTypingException naming
			/// the column and table, so callers should check with IsNull first when a column can be
			/// empty.
			/// </summary>
			protected T Get<T>(string column) {
				object value = this[column];
				if (value == DBNull.Value)
					throw new StrongTypingException(string.Format("The value for column '{0}' in table '{1}' is DBNull.", column, Table.TableName), null);
				return (T)value;
			}
		}

		public class RawResultsDataTable : Table<RawResultsRow> {
			/// <summary>
			/// Has no primary key and takes part in no relation, so duplicate rows are allowed and
			/// it has no lookup.
			/// </summary>
			public RawResultsDataTable() : base("RawResults", b => new RawResultsRow(b),
				"PortalId", typeof(int), "ModuleId", typeof(int), "ForumId", typeof(int), "ForumName", typeof(string),
				"TopicId", typeof(int), "ReplyId", typeof(int), "AuthorId", typeof(int), "DisplayName", typeof(string),
				"Subject", typeof(string), "Body", typeof(string), "DateCreated", typeof(DateTime), "ReplyCount", typeof(int),
				"StatusId", typeof(int), "TopicIcon", typeof(string), "TopicURL", typeof(string)) { }
		}

		public class RawResultsRow : Row {
			internal RawResultsRow(DataRowBuilder builder) : base(builder) { }
			public int PortalId { get { return Get<int>("PortalId"); } }
			public int ModuleId { get { return Get<int>("ModuleId"); } }
			public int ForumId { get { return Get<int>("ForumId"); } }
			public string ForumName { get { return Get<string>("ForumName"); } }
			public int TopicId { get { return Get<int>("TopicId"); } }
			public int ReplyId { get { return Get<int>("ReplyId"); } }
			public int AuthorId { get { return Get<int>("AuthorId"); } }
			public string DisplayName { get { return Get<string>("DisplayName"); } }
			public string Subject { get { return Get<string>("Subject"); } }
			public string Body { get { return Get<string>("Body"); } }
			public DateTime DateCreated { get { return Get<DateTime>("DateCreated"); } }
			public int StatusId { get { return Get<int>("StatusId"); } }
			public string TopicIcon { get { return Get<string>("TopicIcon"); } }
			public string TopicURL { get { return Get<string>("TopicURL"); } }
			/// <summary>
			/// The id columns a result may lack. Check these first, because the matching getters
			/// throw on DBNull.
			/// </summary>
			public bool IsForumIdNull() { return IsNull("ForumId"); }
			public bool IsTopicIdNull() { return IsNull("TopicId"); }
			public bool IsReplyIdNull() { return IsNull("ReplyId"); }
		}

		public class ForumListDataTable : Table<ForumListRow> {
			public ForumListDataTable() : base("ForumList", b => new ForumListRow(b),
				"ForumId", typeof(int), "ParentForumId", typeof(int), "PortalId", typeof(int), "ModuleId", typeof(int),
				"ForumName", typeof(string), "ForumDesc", typeof(string), "ForumURL", typeof(string)) {
				// The key also satisfies the uniqueness the ForumList_ForumTopics relation needs
				// on ForumId.
				SetKey("ForumId");
			}
		}

		public class ForumListRow : Row {
			internal ForumListRow(DataRowBuilder builder) : base(builder) { }
			public int ForumId { get { return Get<int>("ForumId"); } }
			public int ParentForumId { get { return Get<int>("ParentForumId"); } }
			public int PortalId { get { return Get<int>("PortalId"); } }
			public int ModuleId { get { return Get<int>("ModuleId"); } }
			public string ForumName { get { return Get<string>("ForumName"); } }
			/// <summary>
			/// A missing description reads as an empty string instead of throwing.
			/// </summary>
			public string ForumDesc { get { return IsNull("ForumDesc") ? string.Empty : (string)this["ForumDesc"]; } }
			public string ForumURL { get { return IsNull("ForumURL") ? string.Empty : (string)this["ForumURL"]; } }
			public bool IsParentForumIdNull() { return IsNull("ParentForumId"); }
		}

		public class ForumTopicsDataTable : Table<ForumTopicsRow> {
			public ForumTopicsDataTable() : base("ForumTopics", b => new ForumTopicsRow(b),
				"TopicId", typeof(int), "ForumId", typeof(int), "ContentId", typeof(int), "AuthorId", typeof(int),
				"DateCreated", typeof(DateTime), "DateUpdated", typeof(DateTime), "Author", typeof(string), "Subject", typeof(string),
				"Summary", typeof(string), "Body", typeof(string), "TopicIcon", typeof(string), "IsLocked", typeof(bool),
				"IsPinned", typeof(bool), "TopicURL", typeof(string), "LastPostAuthor", typeof(string), "ReplyCount", typeof(int),
				"StatusId", typeof(int)) {
				SetKey("TopicId");
			}
			public ForumTopicsRow FindByTopicId(int topicId) { return Find(topicId); }
			public ForumTopicsRow AddForumTopicsRow(int topicId, ForumListRow forum, int contentId, int authorId, DateTime dateCreated,
				DateTime dateUpdated, string author, string subject, string summary, string body, string topicIcon, bool isLocked,
				bool isPinned, string topicURL, string lastPostAuthor, int replyCount, int statusId) {
				// Only the forum row's ForumId is stored. The arguments are listed in the table's
				// column order, and the relation constraint rejects a ForumId that is not present
				// in ForumList.
				return Add(topicId, forum.ForumId, contentId, authorId, dateCreated, dateUpdated, author, subject, summary, body,
					topicIcon, isLocked, isPinned, topicURL, lastPostAuthor, replyCount, statusId);
			}
		}

		public class ForumTopicsRow : Row {
			internal ForumTopicsRow(DataRowBuilder builder) : base(builder) { }
			public int TopicId { get { return Get<int>("TopicId"); } }
			public int ForumId { get { return Get<int>("ForumId"); } }
			public int AuthorId { get { return Get<int>("AuthorId"); } }
			public DateTime DateCreated { get { return Get<DateTime>("DateCreated"); } }
			public DateTime DateUpdated { get { return Get<DateTime>("DateUpdated"); } set { this["DateUpdated"] = value; } }
			public string Author { get { return Get<string>("Author"); } }
			public string Subject { get { return Get<string>("Subject"); } set { this["Subject"] = value; } }
			public string Summary { get { return Get<string>("Summary"); } set { this["Summary"] = value; } }
			public string Body { get { return Get<string>("Body"); } set { this["Body"] = value; } }
			public string TopicIcon { get { return IsNull("TopicIcon") ? string.Empty : (string)this["TopicIcon"]; } set { this["TopicIcon"] = value; } }
			/// <summary>
			/// A null flag reads as false, and so does IsPinned below.
			/// </summary>
			public bool IsLocked { get { return !IsNull("IsLocked") && (bool)this["IsLocked"]; } }
			public bool IsPinned { get { return !IsNull("IsPinned") && (bool)this["IsPinned"]; } }
			public string TopicURL { get { return IsNull("TopicURL") ? string.Empty : (string)this["TopicURL"]; } }
			public int ReplyCount { get { return Get<int>("ReplyCount"); } set { this["ReplyCount"] = value; } }
			public int StatusId { get { return Get<int>("StatusId"); } set { this["StatusId"] = value; } }
			public bool IsStatusIdNull() { return IsNull("StatusId"); }
			/// <summary>
			/// Null when the topic has no matching forum row, for example when ForumId is DBNull.
			/// </summary>
			public ForumListRow ForumListRow { get { return (ForumListRow)GetParentRow(Table.ParentRelations["ForumList_ForumTopics"]); } }
			public TopicRepliesRow[] GetTopicRepliesRows() { return GetChildRows(Table.ChildRelations["TopicReplies"]).Cast<TopicRepliesRow>().ToArray(); }
		}

		public class TopicRepliesDataTable : Table<TopicRepliesRow> {
			public TopicRepliesDataTable() : base("TopicReplies", b => new TopicRepliesRow(b),
				"ReplyId", typeof(int), "TopicId", typeof(int), "ReplyToId", typeof(int), "ContentId", typeof(int),
				"AuthorId", typeof(int), "DateCreated", typeof(DateTime), "DateUpdated", typeof(DateTime), "Author", typeof(string),
				"Subject", typeof(string), "Summary", typeof(string), "Body", typeof(string), "StatusId", typeof(int)) {
				SetKey("ReplyId");
			}
			public TopicRepliesRow FindByReplyId(int replyId) { return Find(replyId); }
			public TopicRepliesRow AddTopicRepliesRow(int replyId, ForumTopicsRow topic, int replyToId, int contentId, int authorId,
				DateTime dateCreated, DateTime dateUpdated, string author, string subject, string summary, string body, int statusId) {
				// Stores topic.TopicId as the foreign key, so the topic must already be in
				// ForumTopics for the relation constraint to accept the reply.
				return Add(replyId, topic.TopicId, replyToId, contentId, authorId, dateCreated, dateUpdated, author, subject, summary, body, statusId);
			}
		}

		public class TopicRepliesRow : Row {
			internal TopicRepliesRow(DataRowBuilder builder) : base(builder) { }
			public int ReplyId { get { return Get<int>("ReplyId"); } }
			public int TopicId { get { return Get<int>("TopicId"); } }
			/// <summary>
			/// A missing ReplyToId reads as 0 instead of throwing.
			/// </summary>
			public int ReplyToId { get { return IsNull("ReplyToId") ? 0 : (int)this["ReplyToId"]; } }
			public int AuthorId { get { return Get<int>("AuthorId"); } }
			public DateTime DateCreated { get { return Get<DateTime>("DateCreated"); } }
			public DateTime DateUpdated { get { return Get<DateTime>("DateUpdated"); } set { this["DateUpdated"] = value; } }
			public string Author { get { return Get<string>("Author"); } }
			public string Subject { get { return Get<string>("Subject"); } set { this["Subject"] = value; } }
			public string Summary { get { return Get<string>("Summary"); } set { this["Summary"] = value; } }
			public string Body { get { return Get<string>("Body"); } set { this["Body"] = value; } }
			public int StatusId { get { return Get<int>("StatusId"); } set { this["StatusId"] = value; } }
			public bool IsStatusIdNull() { return IsNull("StatusId"); }
			public ForumTopicsRow ForumTopicsRow { get { return (ForumTopicsRow)GetParentRow(Table.ParentRelations["TopicReplies"]); } }
		}

		public class DraftsDataTable : Table<DraftsRow> {
			public DraftsDataTable() : base("Drafts", b => new DraftsRow(b),
				"PortalId", typeof(int), "ModuleId", typeof(int), "ForumId", typeof(int), "TopicId", typeof(int),
				"ReplyToId", typeof(int), "Subject", typeof(string), "Summary", typeof(string), "Body", typeof(string),
				"StatusId", typeof(int), "TopicIcon", typeof(string)) {
				// Allows one draft per combination of the five ids. The key order (portal,
				// replyTo, topic, forum, module) differs from the column order, and the FindBy
				// method below follows the key order.
				SetKey("PortalId", "ReplyToId", "TopicId", "ForumId", "ModuleId");
			}
			public DraftsRow FindByPortalIdReplyToIdTopicIdForumIdModuleId(int portalId, int replyToId, int topicId, int forumId, int moduleId) {
				return Find(portalId, replyToId, topicId, forumId, moduleId);
			}
			public DraftsRow AddDraftsRow(int portalId, int moduleId, int forumId, int topicId, int replyToId, string subject,
				string summary, string body, int statusId, string topicIcon) {
				// Passed in column order; the key order only matters for Find.
				return Add(portalId, moduleId, forumId, topicId, replyToId, subject, summary, body, statusId, topicIcon);
			}
		}

		public class DraftsRow : Row {
			internal DraftsRow(DataRowBuilder builder) : base(builder) { }
			public string Subject { get { return Get<string>("Subject"); } set { this["Subject"] = value; } }
			public string Body { get { return Get<string>("Body"); } set { this["Body"] = value; } }
			public int StatusId { get { return Get<int>("StatusId"); } set { this["StatusId"] = value; } }
			public string TopicIcon { get { return IsNull("TopicIcon") ? string.Empty : (string)this["TopicIcon"]; } set { this["TopicIcon"] = value; } }
		}

		public class SubscriptionsDataTable : Table<SubscriptionsRow> {
			public SubscriptionsDataTable() : base("Subscriptions", b => new SubscriptionsRow(b),
				"PortalId", typeof(int), "ModuleId", typeof(int), "ForumId", typeof(int), "TopicId", typeof(int), "Mode", typeof(int)) {
				// The key order differs from the column order, which is why the FindBy method and
				// GetSubscriptionStatus list topicId before forumId.
				SetKey("PortalId", "TopicId", "ForumId", "ModuleId");
			}
			public SubscriptionsRow FindByPortalIdTopicIdForumIdModuleId(int portalId, int topicId, int forumId, int moduleId) {
				return Find(portalId, topicId, forumId, moduleId);
			}
			public SubscriptionsRow AddSubscriptionsRow(int portalId, int moduleId, int forumId, int topicId, int mode) {
				// A second row with the same portal, topic, forum and module violates the primary
				// key and throws.
				return Add(portalId, moduleId, forumId, topicId, mode);
			}
		}

		public class SubscriptionsRow : Row {
			internal SubscriptionsRow(DataRowBuilder builder) : base(builder) { }
			/// <summary>
			/// Holds the SubscriptionTypes value as a raw int; GetSubscriptionStatus does the
			/// conversion.
			/// </summary>
			public int Mode { get { return Get<int>("Mode"); } set { this["Mode"] = value; } }
		}
		#endregion
	}
}
