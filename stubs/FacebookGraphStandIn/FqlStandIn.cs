// Stand-in for the Facebook Graph API's FQL endpoint (GET /fql?q=...&access_token=...), which is gone. It serves
// the tables it is given from memory on 127.0.0.1 and evaluates simple FQL for real:
//   SELECT col, ... FROM table [WHERE col = value AND col IN (value, ... | SELECT ...) ...]
// with values 123, 'text', "text" or me() (the user the access token belongs to). A reply is {"data":[rows]};
// an unknown token gets 400 with WWW-Authenticate "invalid_token", a bad query 400 with an error object and, as the
// Graph API answers errors, the message in WWW-Authenticate ("invalid_request").
// Run alone: FacebookGraphStandIn.exe data.json [port], data.json = {"tokens":{"token":"uid"},"tables":{"user":[{...}]}}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FacebookGraphStandIn
{
    public class FqlException : Exception
    {
        public FqlException(string message) : base(message) { }
    }

    public class FqlStandIn : IDisposable
    {
        readonly Dictionary<string, JArray> tables = new Dictionary<string, JArray>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> tokens;
        TcpListener listener;

        /// <param name="tables">table name to an array of row objects</param>
        /// <param name="tokens">access token to the uid of its user</param>
        public FqlStandIn(JObject tables, IDictionary<string, string> tokens)
        {
            foreach (var p in tables.Properties()) this.tables[p.Name] = (JArray)p.Value;
            this.tokens = new Dictionary<string, string>(tokens);
        }

        public static FqlStandIn FromJson(string json)
        {
            var o = JObject.Parse(json);
            return new FqlStandIn((JObject)o["tables"], o["tokens"].ToObject<Dictionary<string, string>>());
        }

        /// <summary>The base URL, e.g. http://127.0.0.1:port, set by Start.</summary>
        public string BaseUrl { get; private set; }

        public string Start(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            BaseUrl = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(() =>
            {
                try
                {
                    while (true)
                        using (var client = listener.AcceptTcpClient())
                            Serve(client.GetStream());
                }
                catch (SocketException) { } // stopped
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            return BaseUrl;
        }

        public void Dispose()
        {
            if (listener != null) listener.Stop();
        }

        /// <summary>Answers one HTTP request (GET line and headers) and closes the connection.</summary>
        void Serve(NetworkStream stream)
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            var line = reader.ReadLine() ?? string.Empty;
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            var parts = line.Split(' ');
            var raw = parts.Length > 1 ? parts[1] : "/";
            int qm = raw.IndexOf('?');
            var args = HttpUtility.ParseQueryString(qm < 0 ? string.Empty : raw.Substring(qm + 1));
            var path = qm < 0 ? raw : raw.Substring(0, qm);
            string uid, status = "200 OK", extra = string.Empty;
            JObject reply;
            if (parts[0] != "GET" || path.TrimEnd('/') != "/fql")
                reply = Error(status = "404 Not Found", "Unknown path " + path, 803);
            else if (args["access_token"] == null || !tokens.TryGetValue(args["access_token"], out uid))
            {
                extra = "WWW-Authenticate: OAuth \"Facebook Platform\" \"invalid_token\" \"Invalid OAuth access token.\"\r\n";
                reply = Error(status = "400 Bad Request", "Invalid OAuth access token.", 190);
            }
            else
            {
                try { reply = new JObject(new JProperty("data", Query(args["q"] ?? string.Empty, uid))); }
                catch (FqlException e)
                {
                    extra = string.Format("WWW-Authenticate: OAuth \"Facebook Platform\" \"invalid_request\" \"(#601) {0}\"\r\n", e.Message.Replace("\"", "'"));
                    reply = Error(status = "400 Bad Request", e.Message, 601);
                }
            }
            var body = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
            var head = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0}\r\nContent-Type: application/json; charset=UTF-8\r\nContent-Length: {1}\r\n{2}Connection: close\r\n\r\n", status, body.Length, extra));
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }

        static JObject Error(string status, string message, int code)
        {
            return JObject.FromObject(new { error = new { message, type = "OAuthException", code } });
        }

        #region FQL

        static readonly Regex TokenRx = new Regex(@"\s*(?:(?<s>'(?:\\.|[^'\\])*'|""(?:\\.|[^""\\])*"")|(?<n>-?\d+(?:\.\d+)?)|(?<w>[A-Za-z_][A-Za-z0-9_.]*)|(?<p>[(),=*]))");

        List<string> toks;
        int pos;

        /// <summary>Runs one FQL statement as the user me; the rows carry the selected columns in order.</summary>
        public JArray Query(string fql, string me)
        {
            lock (tables)
            {
                toks = new List<string>();
                int at = 0;
                for (Match m = TokenRx.Match(fql); m.Success && m.Index == at; m = m.NextMatch())
                {
                    toks.Add(m.Value.Trim());
                    at = m.Index + m.Length;
                }
                if (fql.Substring(at).Trim().Length > 0) throw new FqlException("Parser error: unexpected '" + fql.Substring(at).Trim() + "'");
                pos = 0;
                var rows = Select(me);
                if (pos < toks.Count) throw new FqlException("Parser error: unexpected '" + toks[pos] + "' at position " + pos);
                return rows;
            }
        }

        string Next(string expected = null)
        {
            if (pos >= toks.Count) throw new FqlException("Parser error: unexpected end of query");
            var t = toks[pos++];
            if (expected != null && !string.Equals(t, expected, StringComparison.OrdinalIgnoreCase))
                throw new FqlException(string.Format("Parser error: '{0}' expected, '{1}' found", expected, t));
            return t;
        }

        bool Peek(string t) { return pos < toks.Count && string.Equals(toks[pos], t, StringComparison.OrdinalIgnoreCase); }

        JArray Select(string me)
        {
            Next("SELECT");
            // A star is read as a column named "*", so each row gets a null "*" member. FQL itself
            // rejects SELECT * with a parser error that asks for the columns to be listed.
            var cols = new List<string> { Next() };
            while (Peek(",")) { Next(); cols.Add(Next()); }
            Next("FROM");
            var name = Next();
            JArray table;
            if (!tables.TryGetValue(name, out table)) throw new FqlException("Unknown table: " + name);
            var conds = new List<Func<JObject, bool>>();
            // WHERE may be left out, and it may test any column; without it the whole table is
            // scanned. FQL itself demands a WHERE clause on an indexable column.
            if (Peek("WHERE"))
            {
                // Conditions join only with AND. FQL's OR, ORDER BY and LIMIT are not read, so
                // such a word is left over and the query fails with "unexpected".
                do { Next(); conds.Add(Condition(me)); } while (Peek("AND"));
            }
            var result = new JArray();
            foreach (JObject row in table.Where(r => conds.All(c => c((JObject)r))))
                result.Add(new JObject(cols.Select(c => new JProperty(c, row[c] ?? JValue.CreateNull()))));
            return result;
        }

        /// <summary>
        /// Only "=" and IN, with a list or a subquery, are read. FQL's other comparisons, such as
        /// &gt; or &lt;, are not, and their signs are not even tokens here. So the tokenizer stops
        /// at them and the query fails as unexpected text.
        /// </summary>
        Func<JObject, bool> Condition(string me)
        {
            var col = Next();
            var values = new HashSet<string>();
            if (Peek("IN"))
            {
                Next();
                Next("(");
                if (Peek("SELECT"))
                    foreach (JObject r in Select(me)) values.Add(Text(r.Properties().First().Value));
                else
                {
                    values.Add(Value(me));
                    while (Peek(",")) { Next(); values.Add(Value(me)); }
                }
                Next(")");
            }
            else
            {
                Next("=");
                values.Add(Value(me));
            }
            return row => row[col] != null && values.Contains(Text(row[col]));
        }

        /// <summary>
        /// A value is a number, a quoted string or me(). FQL functions such as now() are refused
        /// with "value expected".
        /// </summary>
        string Value(string me)
        {
            var t = Next();
            if (t.Length > 1 && (t[0] == '\'' || t[0] == '"')) return Regex.Unescape(t.Substring(1, t.Length - 2));
            if (char.IsDigit(t[0]) || t[0] == '-') return t;
            if (string.Equals(t, "me", StringComparison.OrdinalIgnoreCase)) { Next("("); Next(")"); return me; }
            throw new FqlException("Parser error: value expected, '" + t + "' found");
        }

        static string Text(JToken v)
        {
            return v.Type == JTokenType.String ? (string)v : v.ToString(Formatting.None);
        }

        #endregion

        static void Main(string[] args)
        {
            using (var server = FromJson(File.ReadAllText(args[0])))
            {
                Console.WriteLine(server.Start(args.Length > 1 ? int.Parse(args[1]) : 0));
                Console.WriteLine("Give this URL to the workbench as its FacebookGraphURL setting. Enter ends.");
                Console.ReadLine();
            }
        }
    }
}
