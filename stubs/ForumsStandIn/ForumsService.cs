// Stand-in for the vendor's forum web service (ForumIngegration.asmx), which can't be had. It answers the SOAP 1.1
// operations the workbench's forum client sends (namespace http://www.nordemex.com/) over HTTP on 127.0.0.1, and keeps
// users, forums, topics, replies and subscriptions in memory. Tables go back as DataTable XML with inline schema,
// gzipped (format 2), as the client reads them. Every operation but the two reminders needs a known login/password.
// Run alone: ForumsStandIn.exe port login:password[:email] ... [forum name ...]
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace ForumsStandIn
{
    public class ForumsService : SoapServer
    {
        public const string Ns = "http://www.nordemex.com/";
        static readonly XNamespace N = Ns;
        const int PortalId = 0, ModuleId = 1;

        protected override string ServicePath { get { return "/ForumIngegration.asmx"; } }

        class User { public int Id; public string Login, Password, Email; }
        class Post { public int Id, ForumId, TopicId, ReplyToId, AuthorId, StatusId; public string Subject, Body, Icon; public DateTime Created, Updated; }
        class Forum { public int Id, ParentId; public string Name, Desc; }

        readonly List<User> users = new List<User>();
        readonly List<Forum> forums = new List<Forum>();
        readonly List<Post> topics = new List<Post>(), replies = new List<Post>();
        readonly Dictionary<Tuple<int, int, int>, int> subscriptions = new Dictionary<Tuple<int, int, int>, int>(); // (user, forum, topic) -> mode
        readonly object sync = new object();
        int nextId = 1;

        /// <summary>The e-mail addresses a user id or password reminder was sent to (the stand-in sends no mail).</summary>
        public List<string> RemindersSent { get; } = new List<string>();

        public int AddUser(string login, string password, string email)
        {
            lock (sync) { users.Add(new User { Id = nextId, Login = login, Password = password, Email = email }); return nextId++; }
        }

        public int AddForum(string name, string description, int parentForumId = 0)
        {
            lock (sync) { forums.Add(new Forum { Id = nextId, ParentId = parentForumId, Name = name, Desc = description }); return nextId++; }
        }

        static void Main(string[] args)
        {
            using (var service = new ForumsService())
            {
                foreach (string a in args.Skip(1))
                {
                    string[] p = a.Split(':');
                    if (p.Length > 1) service.AddUser(p[0], p[1], p.Length > 2 ? p[2] : p[0]);
                    else service.AddForum(a, a);
                }
                Console.WriteLine(service.Start(args.Length > 0 ? int.Parse(args[0]) : 0));
                Console.WriteLine("Enter ends.");
                Console.ReadLine();
            }
        }

        #region Operations
        /// <summary>What an operation answers besides its result (null members are left out).</summary>
        class Reply
        {
            public string Error, UserId;
            public DataTable Table;
            public int? Matches;
            public KeyValuePair<string, string>[] Params;
        }

        /// <summary>Runs the operation the body names and gives its response element (operation + "Response"), members in contract order.</summary>
        protected override string Handle(XDocument request)
        {
            XElement op = request.Root.Element(Soap + "Body").Elements().First();
            string name = op.Name.LocalName;
            Func<string, string> s = n => (string)op.Element(N + n);
            Func<string, int> i = n => (int?)op.Element(N + n) ?? 0;
            var reply = new Reply();
            lock (sync)
            {
                User user = users.FirstOrDefault(u => string.Equals(u.Login, s("login"), StringComparison.OrdinalIgnoreCase) && u.Password == s("password"));
                if (name == "RemindUserId" || name == "RemindPassword")
                {
                    user = users.FirstOrDefault(u => string.Equals(u.Email, s("email"), StringComparison.OrdinalIgnoreCase));
                    if (user == null)
                        reply.Error = "There is no user with the email " + s("email") + ".";
                    else
                    {
                        RemindersSent.Add(user.Email);
                        if (name == "RemindUserId") reply.UserId = user.Login;
                    }
                }
                else if (user == null)
                    reply.Error = "Unknown user name or incorrect password.";
                else
                    reply.Error = Run(name, user, s, i, Extras(op), reply);
            }
            var response = new XElement(N + (name + "Response"), new XElement(N + (name + "Result"), reply.Error == null ? "true" : "false"));
            if (reply.Table != null || reply.Matches != null)
                response.Add(new XElement(N + "format", 2));
            if (reply.Table != null)
                response.Add(new XElement(N + (name == "Search" ? "results" : "data"), Convert.ToBase64String(Gzip(reply.Table))));
            if (reply.Matches != null)
                response.Add(new XElement(N + "matchCount", reply.Matches));
            if (reply.Params != null)
                response.Add(new XElement(N + "names", reply.Params.Select(p => new XElement(N + "string", p.Key))),
                    new XElement(N + "values", reply.Params.Select(p => new XElement(N + "string", p.Value))));
            if (reply.UserId != null)
                response.Add(new XElement(N + "userId", reply.UserId));
            if (reply.Error != null)
                response.Add(new XElement(N + "errorMessage", reply.Error));
            return response.ToString(SaveOptions.DisableFormatting);
        }

        static Dictionary<string, string> Extras(XElement op)
        {
            var names = op.Elements(N + "inNames").Elements().Select(e => e.Value).ToList();
            var values = op.Elements(N + "inValues").Elements().Select(e => e.Value).ToList();
            var d = new Dictionary<string, string>();
            for (int k = 0; k < Math.Min(names.Count, values.Count); k++) d[names[k]] = values[k];
            return d;
        }

        /// <summary>One operation for a logged-on user; null, or the error message.</summary>
        string Run(string name, User user, Func<string, string> s, Func<string, int> i, Dictionary<string, string> extras, Reply reply)
        {
            string status, icon;
            int statusId = extras.TryGetValue("topic_status", out status) && int.TryParse(status, out statusId) ? statusId : -1;
            extras.TryGetValue("topic_icon", out icon);
            Post topic = topics.FirstOrDefault(t => t.Id == i("topicId"));
            Post post = replies.FirstOrDefault(r => r.Id == i("replyId"));
            switch (name)
            {
                case "Login":
                    reply.Params = new[] {
                        Pair("UserId", user.Id.ToString()), Pair("EmoticonsPath", Url.Replace("ForumIngegration.asmx", "emoticons/")),
                        Pair("ALLOWSUBTYPES", "1:2:3"), Pair("Subscriptions", Xml(SubscriptionsTable(user))) };
                    return null;
                case "GetForums":
                    reply.Table = Table("ForumList", "ForumId", typeof(int), "ParentForumId", typeof(int), "PortalId", typeof(int), "ModuleId", typeof(int),
                        "ForumName", typeof(string), "ForumDesc", typeof(string), "ForumURL", typeof(string));
                    foreach (Forum f in forums)
                        reply.Table.Rows.Add(f.Id, f.ParentId, PortalId, ModuleId, f.Name, f.Desc, Url + "?forumid=" + f.Id);
                    return null;
                case "GetForumTopics":
                    if (!forums.Any(f => f.Id == i("forumId"))) return "There is no forum " + i("forumId") + ".";
                    reply.Table = TopicsTable(topics.Where(t => t.ForumId == i("forumId")));
                    return null;
                case "GetTopicReplies":
                    if (topic == null) return "There is no topic " + i("topicId") + ".";
                    reply.Table = RepliesTable(replies.Where(r => r.TopicId == topic.Id));
                    return null;
                case "CreateTopic":
                    if (!forums.Any(f => f.Id == i("forumId"))) return "There is no forum " + i("forumId") + ".";
                    if (string.IsNullOrWhiteSpace(s("subject"))) return "The subject is empty.";
                    topic = new Post { Id = nextId++, ForumId = i("forumId"), AuthorId = user.Id, Created = DateTime.Now };
                    topics.Add(topic);
                    goto case "EditTopic";
                case "EditTopic":
                    if (topic == null) return "There is no topic " + i("topicId") + ".";
                    if (topic.AuthorId != user.Id) return "Only the author can change the topic.";
                    topic.Subject = s("subject"); topic.Body = s("body") ?? string.Empty; topic.StatusId = statusId; topic.Icon = icon ?? topic.Icon;
                    topic.Updated = DateTime.Now;
                    reply.Table = TopicsTable(new[] { topic });
                    return null;
                case "DeleteTopic":
                    if (topic == null) return "There is no topic " + i("topicId") + ".";
                    if (topic.AuthorId != user.Id) return "Only the author can delete the topic.";
                    topics.Remove(topic);
                    replies.RemoveAll(r => r.TopicId == topic.Id);
                    return null;
                case "CreateReply":
                    if (topic == null) return "There is no topic " + i("topicId") + ".";
                    post = new Post { Id = nextId++, ForumId = topic.ForumId, TopicId = topic.Id, ReplyToId = i("replyToId"), AuthorId = user.Id, Created = DateTime.Now };
                    replies.Add(post);
                    goto case "EditReply";
                case "EditReply":
                    if (post == null) return "There is no reply " + i("replyId") + ".";
                    if (post.AuthorId != user.Id) return "Only the author can change the reply.";
                    post.Subject = s("subject") ?? string.Empty; post.Body = s("body") ?? string.Empty; post.StatusId = statusId;
                    post.Updated = DateTime.Now;
                    reply.Table = RepliesTable(new[] { post });
                    return null;
                case "DeleteReply":
                    if (post == null) return "There is no reply " + i("replyId") + ".";
                    if (post.AuthorId != user.Id) return "Only the author can delete the reply.";
                    replies.Remove(post);
                    return null;
                case "UpdateSubscription":
                    var key = Tuple.Create(user.Id, i("forumId"), i("topicId"));
                    if (i("option") == 0) subscriptions.Remove(key);
                    else subscriptions[key] = i("option");
                    return null;
                case "Search":
                    var found = Search(s("keywords") ?? string.Empty, i("options"), i("where")).ToList();
                    reply.Matches = found.Count;
                    if (found.Count > 0)
                        reply.Table = ResultsTable(found.Skip(i("start")).Take(i("count") > 0 ? i("count") : int.MaxValue), s("includeBody") == "true");
                    return null;
                default:
                    throw new InvalidOperationException("Unknown operation " + name + ".");
            }
        }

        static KeyValuePair<string, string> Pair(string k, string v) { return new KeyValuePair<string, string>(k, v); }

        /// <summary>Topics and replies whose subject (where 1), body (where 2) or both (0) have any (options 0), all (1)
        /// of the keywords or the exact phrase (2), newest first.</summary>
        IEnumerable<Post> Search(string keywords, int options, int where)
        {
            string[] words = options == 2 ? new[] { keywords.Trim() } : keywords.Split(" \t\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            Func<Post, string> text = p => (where == 2 ? string.Empty : p.Subject) + " " + (where == 1 ? string.Empty : p.Body);
            Func<Post, bool> match = p => options == 1 ? words.All(w => Has(text(p), w)) : words.Any(w => Has(text(p), w));
            return topics.Concat(replies).Where(p => words.Length > 0 && match(p)).OrderByDescending(p => p.Created).ThenByDescending(p => p.Id);
        }

        static bool Has(string text, string word) { return text.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0; }
        #endregion

        #region Tables
        static DataTable Table(string name, params object[] columns)
        {
            var t = new DataTable(name);
            for (int k = 0; k < columns.Length; k += 2) t.Columns.Add((string)columns[k], (Type)columns[k + 1]);
            return t;
        }

        string Author(int id) { return users.First(u => u.Id == id).Login; }
        static string Summary(string body) { string t = Regex.Replace(body ?? string.Empty, "<[^>]*>|\\[[^\\]]*\\]", string.Empty); return t.Length > 200 ? t.Substring(0, 200) : t; }
        string TopicUrl(Post t) { return Url + "?topicid=" + t.Id; }

        DataTable TopicsTable(IEnumerable<Post> list)
        {
            var t = Table("ForumTopics", "TopicId", typeof(int), "ContentId", typeof(int), "AuthorId", typeof(int), "DateCreated", typeof(DateTime),
                "DateUpdated", typeof(DateTime), "Author", typeof(string), "Subject", typeof(string), "Summary", typeof(string), "Body", typeof(string),
                "TopicIcon", typeof(string), "IsLocked", typeof(bool), "IsPinned", typeof(bool), "TopicURL", typeof(string), "ReplyCount", typeof(int), "StatusId", typeof(int));
            foreach (Post p in list)
                t.Rows.Add(p.Id, p.Id, p.AuthorId, p.Created, p.Updated, Author(p.AuthorId), p.Subject, Summary(p.Body), p.Body, p.Icon ?? string.Empty,
                    false, false, TopicUrl(p), replies.Count(r => r.TopicId == p.Id), p.StatusId);
            return t;
        }

        DataTable RepliesTable(IEnumerable<Post> list)
        {
            var t = Table("TopicReplies", "ReplyId", typeof(int), "ReplyToId", typeof(int), "ContentId", typeof(int), "AuthorId", typeof(int),
                "DateCreated", typeof(DateTime), "DateUpdated", typeof(DateTime), "Author", typeof(string), "Subject", typeof(string),
                "Summary", typeof(string), "Body", typeof(string), "StatusId", typeof(int));
            foreach (Post p in list)
                t.Rows.Add(p.Id, p.ReplyToId, p.Id, p.AuthorId, p.Created, p.Updated, Author(p.AuthorId), p.Subject, Summary(p.Body), p.Body, p.StatusId);
            return t;
        }

        DataTable ResultsTable(IEnumerable<Post> list, bool includeBody)
        {
            var t = Table("RawResults", "PortalId", typeof(int), "ModuleId", typeof(int), "ForumId", typeof(int), "ForumName", typeof(string),
                "TopicId", typeof(int), "ReplyId", typeof(int), "AuthorId", typeof(int), "DisplayName", typeof(string), "Subject", typeof(string),
                "Body", typeof(string), "DateCreated", typeof(DateTime), "ReplyCount", typeof(int), "StatusId", typeof(int), "TopicIcon", typeof(string), "TopicURL", typeof(string));
            foreach (Post p in list)
            {
                bool isTopic = p.TopicId == 0;
                Post topic = isTopic ? p : topics.First(x => x.Id == p.TopicId);
                t.Rows.Add(PortalId, ModuleId, p.ForumId, forums.First(f => f.Id == p.ForumId).Name, topic.Id, isTopic ? (object)DBNull.Value : p.Id,
                    p.AuthorId, Author(p.AuthorId), p.Subject, includeBody ? p.Body : Summary(p.Body), p.Created,
                    replies.Count(r => r.TopicId == topic.Id), p.StatusId, topic.Icon ?? string.Empty, TopicUrl(topic));
            }
            return t;
        }

        DataTable SubscriptionsTable(User user)
        {
            var t = Table("Subscriptions", "PortalId", typeof(int), "ModuleId", typeof(int), "ForumId", typeof(int), "TopicId", typeof(int), "Mode", typeof(int));
            foreach (var p in subscriptions.Where(p => p.Key.Item1 == user.Id))
                t.Rows.Add(PortalId, ModuleId, p.Key.Item2, p.Key.Item3, p.Value);
            return t;
        }

        /// <summary>The table as XML with its schema inline (DataTable.ReadXml needs it).</summary>
        static string Xml(DataTable table)
        {
            using (var w = new StringWriter())
            {
                table.WriteXml(w, XmlWriteMode.WriteSchema);
                return w.ToString();
            }
        }

        static byte[] Gzip(DataTable table)
        {
            using (var ms = new MemoryStream())
            {
                using (var gz = new GZipStream(ms, CompressionMode.Compress))
                {
                    byte[] b = Encoding.UTF8.GetBytes(Xml(table));
                    gz.Write(b, 0, b.Length);
                }
                return ms.ToArray();
            }
        }
        #endregion
    }
}
