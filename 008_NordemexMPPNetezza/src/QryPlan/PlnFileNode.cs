/*
 * Parses the text of a Netezza plan file into a plan that holds numbered snippets, each with its
 * nodes in file order, and builds readable notes for each node. PlnFilePlan.Parse walks the lines
 * as a small state machine. A header line sets the plan id, and a node line opens a node in its
 * snippet. The first following cost line becomes that node's metrics, an SQL line and the lines
 * after it build the SQL, and other non-empty lines become the open node's details. CreateNode
 * picks the node class from the node name and takes the scanned table's name and id from the rest
 * of the line. Explanations combines a one-line description of the node with NodeMetrics' checks
 * on the estimate.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Nordemex.MPP.Netezza.QryPlan
{
    /// <summary>
    /// One step of a snippet in a Netezza plan file (.pln), a line such as
    /// "1[03]: spu ScanNode table "ORDERS" 204238 ..." followed by its indented detail lines and
    /// its "-- Cost=... Rows=... Width=... Size=... Conf=..." estimate.
    /// </summary>
    public class PlnFileNode
    {
        public enum PlanPerformerKind { Unknown, SPU, DBS, Host, FPGA, SFI }

        public enum PlanNodeKind
        {
            Other, Scan, Restrict, Project, Return, ScanBlockCount, HashPart, InsertStats, Materialize, Unique, Update,
            Hash, HashJoin, MergeJoin, NestedLoop, Sort, Aggregate, GroupBy, Insert, Delete, Limit, Distribute, Broadcast,
            SaveTemp, TableFunction
        }

        public enum MessageSeverity { None, Info, Warning, Error }

        /// <summary>A line of the explanation shown for a node.</summary>
        public class NodeMessage
        {
            public NodeMessage(MessageSeverity severity, string message)
            {
                Severity = severity;
                Message = message;
            }

            public MessageSeverity Severity { get; private set; }
            public string Message { get; private set; }
            public override string ToString() { return Message; }
        }

        /// <summary>The optimizer's estimate for a node ("-- Cost=a..b Rows=n Width=w Size=s Conf=c").</summary>
        public class NodeMetrics
        {
            /// <summary>
            /// Each match takes one key, so only one alternative's groups succeed: Cost fills
            /// groups 1 and 2 and every other key fills one group, in whatever order the keys
            /// appear.
            /// </summary>
            private static readonly Regex Expr = new Regex(@"Cost=([\d.]+)\.\.([\d.]+)|Rows=([\d.]+[KMGT]?)|Width=(\d+)|Size=([\d.]+[KMGTP]?)|Conf=([\d.]+)", RegexOptions.IgnoreCase);

            public double StartCost { get; private set; }
            public double EndCost { get; private set; }
            public double Rows { get; private set; }
            public int Width { get; private set; }
            public double Size { get; private set; }
            public double Confidence { get; private set; }

            public static NodeMetrics Parse(string line)
            {
                MatchCollection matches = Expr.Matches(line);
                // A line with none of the keys gives null, so the node's Metrics stays unset.
                if (matches.Count == 0)
                    return null;
                // Confidence starts at 100 so a line without Conf raises no low-confidence
                // warning, while any other missing key stays 0; "-- Cost=0.0..12.5 Rows=1.5K
                // Width=8 Conf=80" gives costs 0 and 12.5, 1500 rows, width 8, size 0 and
                // confidence 80.
                NodeMetrics m = new NodeMetrics { Confidence = 100 };
                foreach (Match x in matches)
                {
                    if (x.Groups[1].Success) { m.StartCost = Num(x.Groups[1].Value); m.EndCost = Num(x.Groups[2].Value); }
                    else if (x.Groups[3].Success) m.Rows = Num(x.Groups[3].Value);
                    else if (x.Groups[4].Success) m.Width = int.Parse(x.Groups[4].Value);
                    else if (x.Groups[5].Success) m.Size = Num(x.Groups[5].Value);
                    else if (x.Groups[6].Success) m.Confidence = Num(x.Groups[6].Value);
                }
                return m;
            }

            /// <summary>Reads "12", "1.5K", "3M" (powers of 1000 for rows, as the plan prints them).</summary>
            private static double Num(string s)
            {
                double mul = 1;
                // The upper-cased last character picks the multiplier by its place in KMGTP: K is
                // 1000, M is 1000^2, up to P at 1000^5, so "1.5K" becomes 1.5 × 1000 = 1500, and a
                // string without a suffix keeps the multiplier 1.
                char last = char.ToUpperInvariant(s[s.Length - 1]);
                int pos = "KMGTP".IndexOf(last);
                if (pos >= 0)
                {
                    mul = Math.Pow(1000, pos + 1);
                    s = s.Substring(0, s.Length - 1);
                }
                // Invariant culture reads the plan's '.' as the decimal point whatever the system
                // locale is.
                return double.Parse(s, CultureInfo.InvariantCulture) * mul;
            }

            /// <summary>Notes on the estimate: low confidence, a large row set handled on the host.</summary>
            public List<NodeMessage> GetExplanations(PlnFileNode node, PlnFileSnippet snippet, PlnFilePlan plan)
            {
                List<NodeMessage> result = new List<NodeMessage>();
                result.Add(new NodeMessage(MessageSeverity.Info, string.Format(CultureInfo.InvariantCulture,
                    "Estimated {0:#,0} rows of {1} bytes, cost {2:0.##}..{3:0.##}.", Rows, Width, StartCost, EndCost)));
                // Confidence=30 adds the warning, but exactly 50 does not.
                if (Confidence < 50)
                    result.Add(new NodeMessage(MessageSeverity.Warning, string.Format(CultureInfo.InvariantCulture,
                        "Low confidence in the estimate ({0:0}%): the statistics of the tables involved may be missing or stale.", Confidence)));
                // Only the DBS performer is checked, not Host, and only for more than one million
                // estimated rows.
                if (node.Performer == PlanPerformerKind.DBS && Rows > 1000000)
                    result.Add(new NodeMessage(MessageSeverity.Warning, "A large row set is processed on the host rather than on the SPUs."));
                return result;
            }
        }

        /// <summary>
        /// Passed on to NodeMetrics.GetExplanations when the explanations are built.
        /// </summary>
        protected PlnFileSnippet parentSnippet;
        protected PlnFilePlan parentPlan;

        public PlnFileNode(int lineNumber, int nodeNumber, PlanPerformerKind performer, PlanNodeKind kind, PlnFileSnippet parentSnippet, PlnFilePlan parentPlan)
        {
            LineNumber = lineNumber;
            NodeNumber = nodeNumber;
            Performer = performer;
            Kind = kind;
            this.parentSnippet = parentSnippet;
            this.parentPlan = parentPlan;
            Details = new List<string>();
            // The default name comes from the kind, so Scan gives "ScanNode"; CreateNode
            // overwrites it with the name as the file spells it.
            TypeName = kind.ToString() + "Node";
        }

        public int LineNumber { get; private set; }
        public int NodeNumber { get; private set; }
        public PlanPerformerKind Performer { get; private set; }
        public PlanNodeKind Kind { get; private set; }
        /// <summary>The node name as written in the file, e.g. "ScanNode".</summary>
        public string TypeName { get; set; }
        /// <summary>The rest of the node line after the node name.</summary>
        public string Text { get; set; }
        public List<string> Details { get; private set; }
        public NodeMetrics Metrics { get; set; }
        /// <summary>Table read by a scan node (name and object id as the plan gives them).</summary>
        public string TableName { get; set; }
        /// <summary>
        /// Stays 0 when the word after the quoted table name is not a number.
        /// </summary>
        public uint TableID { get; set; }
        public PlnFileSnippet ParentSnippet { get { return parentSnippet; } }

        public string PerformerString
        {
            get
            {
                // DBS and Host both read as "Host", and Unknown reads as "The engine", because
                // this string starts the first explanation sentence.
                switch (Performer)
                {
                    case PlanPerformerKind.SPU: return "SPU";
                    case PlanPerformerKind.DBS: return "Host";
                    case PlanPerformerKind.Host: return "Host";
                    case PlanPerformerKind.FPGA: return "FPGA";
                    case PlanPerformerKind.SFI: return "SFI";
                    default: return "The engine";
                }
            }
        }

        public virtual List<NodeMessage> Explanations
        {
            get
            {
                List<NodeMessage> messages = new List<NodeMessage>();
                // The first message, with severity None, names the performer, the node and any
                // table, for example "SPU ScanNode table ORDERS."; the notes on the estimate
                // follow it.
                string what = TableName != null ? string.Format("{0} {1} table {2}.", PerformerString, TypeName, TableName) : string.Format("{0} {1}.", PerformerString, TypeName);
                messages.Add(new NodeMessage(MessageSeverity.None, what));
                if (Metrics != null)
                    messages.AddRange(Metrics.GetExplanations(this, parentSnippet, parentPlan));
                return messages;
            }
        }

        /// <summary>
        /// Reads the next double-quoted token at or after index ("" inside stands for one quote)
        /// and moves index past it; null when there is none.
        /// </summary>
        protected internal static string ReadQuotedToken(string text, ref int index)
        {
            if (text == null)
                return null;
            // The search starts at index, so the caller can skip text before it; when there is no
            // quote, index is left unchanged.
            int start = text.IndexOf('"', index);
            if (start < 0)
                return null;
            StringBuilder sb = new StringBuilder();
            for (int i = start + 1; i < text.Length; i++)
            {
                if (text[i] == '"')
                {
                    // A doubled quote is one literal quote, so for table "A""B" 12 the token is
                    // A"B and index ends just past the closing quote, before " 12".
                    if (i + 1 < text.Length && text[i + 1] == '"') { sb.Append('"'); i++; continue; }
                    index = i + 1;
                    return sb.ToString();
                }
                sb.Append(text[i]);
            }
            // An unclosed quote returns the rest of the text and moves index to the end.
            index = text.Length;
            return sb.ToString();
        }

        public override string ToString()
        {
            // Uses the enum name, so a DBS node shows "DBS" here while PerformerString says
            // "Host"; node 3 prints as "[03]".
            return string.Format("[{0:00}] {1} {2}{3}", NodeNumber, Performer, TypeName, TableName != null ? " " + TableName : string.Empty);
        }
    }

    /// <summary>A snippet of a plan: the nodes numbered N[..] that run together on one performer.</summary>
    public class PlnFileSnippet
    {
        public PlnFileSnippet(int number, PlnFilePlan plan)
        {
            Number = number;
            Plan = plan;
            Nodes = new List<PlnFileNode>();
        }

        public int Number { get; private set; }
        public PlnFilePlan Plan { get; private set; }
        public List<PlnFileNode> Nodes { get; private set; }

        public PlnFileNode FindFirstTableUsage(uint tableID)
        {
            // Returns the first match in Nodes order, which is file order, or null when no node
            // with a table name has that id.
            return Nodes.Find(n => n.TableName != null && n.TableID == tableID);
        }

        public override string ToString()
        {
            return string.Format("Snippet {0}", Number);
        }
    }

    /// <summary>A parsed plan file: its id, the SQL and the snippets with their nodes.</summary>
    public class PlnFilePlan
    {
        private static readonly Regex HeaderExpr = new Regex(@"plan\s*id\s*(\d+)", RegexOptions.IgnoreCase);
        /// <summary>
        /// Groups: snippet number, node number, performer word, node name, rest; "1[03]: spu
        /// ScanNode table "ORDERS" 204238" gives 1, 03, spu, ScanNode and the text from " table"
        /// on.
        /// </summary>
        private static readonly Regex NodeExpr = new Regex(@"^\s*(\d+)\[(\d+)\]:\s*(\w+)\s+(\w+)(.*)$");

        public PlnFilePlan()
        {
            Snippets = new PlnFileSnippets(string.Empty);
        }

        public long PlanID { get; private set; }
        public string SQL { get { return Snippets.SQL; } }
        public PlnFileSnippets Snippets { get; private set; }

        public IEnumerable<PlnFileNode> AllNodes
        {
            // Yields lazily, snippet by snippet in the order the snippets were first seen, and
            // within each snippet in file order.
            get { foreach (PlnFileSnippet s in Snippets) foreach (PlnFileNode n in s.Nodes) yield return n; }
        }

        public static PlnFilePlan Load(string fileName)
        {
            return Parse(System.IO.File.ReadAllText(fileName));
        }

        public static PlnFilePlan Parse(string text)
        {
            PlnFilePlan plan = new PlnFilePlan();
            // CRLF is turned into LF first, so splitting on LF leaves no trailing CR on any line.
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            PlnFileNode node = null;
            StringBuilder sql = null;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                string trimmed = line.Trim();
                Match m;
                // The plan id is taken once, from the first line that has both "plan id N" and
                // "Execution Plan"; after that, such lines fall through to the checks below.
                if (plan.PlanID == 0 && (m = HeaderExpr.Match(line)).Success && line.IndexOf("Execution Plan", StringComparison.OrdinalIgnoreCase) >= 0)
                    plan.PlanID = long.Parse(m.Groups[1].Value);
                else if ((m = NodeExpr.Match(line)).Success)
                {
                    // A node line ends any SQL continuation, so the lines after it go to the
                    // node's details.
                    sql = null;
                    int snippetNumber = int.Parse(m.Groups[1].Value);
                    // A snippet number seen before reuses its snippet, so snippets keep the order
                    // of their first appearance and collect nodes from anywhere in the file.
                    PlnFileSnippet snippet = plan.Snippets.Find(s => s.Number == snippetNumber);
                    if (snippet == null)
                        plan.Snippets.Add(snippet = new PlnFileSnippet(snippetNumber, plan));
                    // The new node becomes current: the first following "--" line with Cost=
                    // becomes its Metrics, and later non-empty lines (later cost lines too) go to
                    // Details, until another node line or "End Execution Plan"; i + 1 gives a
                    // 1-based line number.
                    node = plan.CreateNode(i + 1, int.Parse(m.Groups[2].Value), ParsePerformer(m.Groups[3].Value), m.Groups[4].Value, m.Groups[5].Value.Trim(), snippet);
                    snippet.Nodes.Add(node);
                }
                else if (trimmed.StartsWith("--") && node != null && node.Metrics == null && trimmed.IndexOf("Cost=", StringComparison.OrdinalIgnoreCase) >= 0)
                    node.Metrics = PlnFileNode.NodeMetrics.Parse(trimmed);
                else if (trimmed.StartsWith("SQL:", StringComparison.OrdinalIgnoreCase) || trimmed.StartsWith("-- SQL:", StringComparison.OrdinalIgnoreCase))
                {
                    // The text after the first colon starts the SQL. Later non-empty lines are
                    // appended untrimmed on new lines, but only while no node is open, for example
                    // after "End Execution Plan".
                    sql = new StringBuilder(trimmed.Substring(trimmed.IndexOf(':') + 1).Trim());
                    plan.Snippets.SQL = sql.ToString();
                }
                else if (trimmed.StartsWith("End Execution Plan", StringComparison.OrdinalIgnoreCase))
                    node = null;
                else if (sql != null && trimmed.Length > 0 && node == null)
                    plan.Snippets.SQL = sql.AppendLine().Append(line).ToString();
                else if (node != null && trimmed.Length > 0)
                    node.Details.Add(trimmed);
            }
            return plan;
        }

        private static PlnFileNode.PlanPerformerKind ParsePerformer(string s)
        {
            // Compared in lower case, so "SPU" and "spu" map the same way; any other word gives
            // Unknown.
            switch (s.ToLowerInvariant())
            {
                case "spu": return PlnFileNode.PlanPerformerKind.SPU;
                case "dbs": return PlnFileNode.PlanPerformerKind.DBS;
                case "host": return PlnFileNode.PlanPerformerKind.Host;
                case "fpga": return PlnFileNode.PlanPerformerKind.FPGA;
                case "sfi": return PlnFileNode.PlanPerformerKind.SFI;
                default: return PlnFileNode.PlanPerformerKind.Unknown;
            }
        }

        private PlnFileNode CreateNode(int line, int number, PlnFileNode.PlanPerformerKind performer, string typeName, string rest, PlnFileSnippet snippet)
        {
            // A trailing "Node" is cut off before matching, so "ScanNode" gives "Scan", which
            // Enum.TryParse maps to the Scan kind; a name with no enum member becomes Other.
            string name = typeName.EndsWith("Node") ? typeName.Substring(0, typeName.Length - 4) : typeName;
            PlnFileNode node;
            switch (name)
            {
                case "Return": node = new PlnFileReturnNode(line, number, performer, snippet, this); break;
                case "ScanBlockCount": node = new PlnFileScanBlockCountNode(line, number, performer, rest, snippet, this); break;
                case "HashPart": node = new PlnFileHashPartNode(line, number, performer, snippet, this); break;
                case "InsertStats": node = new PlnFileInsertStatsNode(line, number, performer, rest, snippet, this); break;
                case "Materialize": node = new PlnFileMaterializeNode(line, number, performer, snippet, this); break;
                case "Unique": node = new PlnFileUniqueNode(line, number, performer, snippet, this); break;
                case "Update": node = new PlnFileUpdateNode(line, number, performer, snippet, this); break;
                default:
                    PlnFileNode.PlanNodeKind kind;
                    if (!Enum.TryParse(name, out kind))
                        kind = PlnFileNode.PlanNodeKind.Other;
                    node = new PlnFileNode(line, number, performer, kind, snippet, this);
                    break;
            }
            // The file's own spelling replaces the constructor's default name, and Text keeps the
            // unparsed rest of the line.
            node.TypeName = typeName;
            node.Text = rest;
            // A scan names its table and gives its object id: table "ORDERS" 204238
            int tpos = rest.IndexOf("table ", StringComparison.OrdinalIgnoreCase);
            if (tpos >= 0)
            {
                int index = tpos;
                // Reading starts at "table ", so the first quoted token after it becomes the table
                // name.
                string table = PlnFileNode.ReadQuotedToken(rest, ref index);
                if (table != null)
                {
                    node.TableName = table;
                    // The id is the first space-separated word after the closing quote; a word
                    // that is not a number, or is too large for uint, leaves TableID at 0.
                    string[] after = rest.Substring(index).Trim().Split(' ');
                    uint id;
                    if (after.Length > 0 && uint.TryParse(after[0], out id))
                        node.TableID = id;
                }
            }
            return node;
        }
    }
}
