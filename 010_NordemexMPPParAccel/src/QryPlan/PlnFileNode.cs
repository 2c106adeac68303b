using System;
using System.Collections.Generic;
using System.Linq;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.ParAccel.QryPlan
{
	/// <summary>
	/// Plan node that is also the list of its own child nodes, so the plan tree is built by adding
	/// children to each node.
	/// </summary>
	public class PlnFileNode : List<PlnFileNode>
	{
		/// <summary>
		/// Enumeration for identification of a type of a node
		/// </summary>
		public enum PlanNodeKind
		{
			Unknown = 0,
			Aggregate,
			Append,
			Comment,
			Group,
			Group_Aggregate,
			Hash,
			HashAggregate,
			Hash_In_Join,
			Hash_Intersect,
			Hash_Join,
			Limit,
			Materialize,
			Merge,
			Merge_Join,
			Network,
			Nested_Loop,
			Result,
			Seq_Scan,
			Sort,
			SetOp_Except,
			Subquery_Scan,
			Subquery_Scan_IN_subquery,
			Subplan,
			Table_Function,
			Unique,
			Window
		}

		/// <summary>
		/// Matched by prefix in CreateNode, so a name that begins with another name must come
		/// before it here, or the shorter name would match first.
		/// </summary>
		protected static string[] NodeKindStrings = new string[]
		{
			"Aggregate",
			"Append",
			"Group Aggregate",
			"Group",
			"Hash Join",		// !! "Hash Join" before "Hash" !!
			"Hash Intersect",
			"Hash IN join",
			"HashAggregate",
			"Hash",
			"Limit",
			"Materialize",
			"Merge Join",		// !! "Merge Join" before "Merge" !!
			"Merge",
			"Nested Loop",
			"Network",
			"Result",
			"Seq Scan",
			"SetOp Except",
			"Sort",
			"Subquery Scan \"IN_subquery\""	, // !! longer texts must belong the shorter ones, so that 
			"Subquery Scan",	// the matching can work !!
			"Subplan",
			"Table Function",
			"Unique",
			"Window"
		};
		// !! the indexes of the items in the array of kinds must match that for names !!
		protected static PlanNodeKind[] NodeKinds = new PlanNodeKind[]
		{
			PlanNodeKind.Aggregate,
			PlanNodeKind.Append,
			PlanNodeKind.Group_Aggregate,
			PlanNodeKind.Group,
			PlanNodeKind.Hash_Join,
			PlanNodeKind.Hash_Intersect,
			PlanNodeKind.Hash_In_Join,
			PlanNodeKind.HashAggregate,
			PlanNodeKind.Hash,
			PlanNodeKind.Limit,
			PlanNodeKind.Materialize,
			PlanNodeKind.Merge_Join,
			PlanNodeKind.Merge,
			PlanNodeKind.Nested_Loop,
			PlanNodeKind.Network,
			PlanNodeKind.Result,
			PlanNodeKind.Seq_Scan,
			PlanNodeKind.SetOp_Except,
			PlanNodeKind.Sort,
			PlanNodeKind.Subquery_Scan_IN_subquery,
			PlanNodeKind.Subquery_Scan,
			PlanNodeKind.Subplan,
			PlanNodeKind.Table_Function,
			PlanNodeKind.Unique,
			PlanNodeKind.Window
		};

		/// <summary>
		/// Only a space separates the cost pairs; tabs and newlines are trimmed off the ends before
		/// splitting.
		/// </summary>
		private static char[] SplitChars = " ".ToCharArray();
		/// <summary>
		/// Filled lazily from the two arrays on the first CreateNode call and never cleared.
		/// </summary>
		private static Dictionary<string, PlanNodeKind> nodeKindsMap = new Dictionary<string, PlanNodeKind>();


		/// <summary>
		/// Number of the line in the plan text file that describes this node.
		/// </summary>
		public int LineNumber { get; protected set; }

		/// <summary>
		/// Number of the step in the result.
		/// </summary>
		public int StepNumber { get; internal set; }

		/// <summary>
		/// ID of the node, provided by the plan engine
		/// </summary>
		public long NodeID { get; protected set; }

		/// <summary>
		/// Kind of the node
		/// </summary>
		public PlanNodeKind Kind { get; protected set; }

		/// <summary>
		/// Parent plan node. This property is null for the top node.
		/// </summary>
		public PlnFileNode ParentNode { get; protected set; }

		/// <summary>
		/// Reference to the plan
		/// </summary>
		public PlnFilePlan ParentPlan { get; protected set; }

		/// <summary>
		/// Original (unmodified) text corresponding to this node that was in the input file.
		/// </summary>
		public string OriginalText { get; protected set; }

		/// <summary>
		/// Beginning of the text - whatever is before the first "(cost=0.25..0.28 rows=1 width=1)"
		/// </summary>
		public string Text { get; protected set; }

		/// <summary>
		/// Miscelenious information found after the node decription (some extra spaces and other symbols are removed)
		/// </summary>
		public string Info { get; protected set; }

		/// <summary>
		/// Evaluated cost for the 1st row
		/// </summary>
		public double Cost1 { get; protected set; }

		/// <summary>
		/// Evaluated cost for the full result set
		/// </summary>
		public double Cost2 { get; protected set; }

		/// <summary>
		/// Predicted number of rows
		/// </summary>
		public ulong Rows { get; protected set; }

		/// <summary>
		/// Width of the row in number of bytes.
		/// </summary>
		public long Width { get; protected set; }

		public enum MessageSeverity
		{
			None,
			Note,
			Warning
		};

		// message and its severity level
		public class NodeMessage
		{
			private MessageSeverity severity;
			private string notice = string.Empty;

			public NodeMessage(MessageSeverity severity, string notice)
			{
				this.severity = severity;
				this.notice = notice;
			}

			public MessageSeverity Severity
			{
				get { return severity; }
			}

			public string Notice
			{
				get { return notice; }
			}
		}


		/// <summary>
		/// Costs, rows and width start at zero and are set only by ParseCostLine.
		/// </summary>
		protected PlnFileNode(int lineNumber, long nodeID,
			string originalText, string text, string info,
			PlanNodeKind kind, PlnFileNode parentNode, PlnFilePlan parentPlan)
		{
			LineNumber = lineNumber;
			NodeID = nodeID;
			Kind = kind;
			ParentNode = parentNode;
			ParentPlan = parentPlan;
			OriginalText = originalText;
			Text = text;
			Info = info;
		}

		// search for a node by its ID
		public PlnFileNode FindNodeByID(long nodeID)
		{
			// Depth-first search; the node itself and its direct children are checked before any
			// grandchildren. Returns null if the ID is not in this subtree.
			if (nodeID == NodeID)
				return this;
			PlnFileNode result = this.FirstOrDefault(n => n.NodeID == nodeID);

			if (result == null)
				// search among children
				foreach (PlnFileNode childnode in this)
				{
					result = childnode.FindNodeByID(nodeID);
					if (result != null)
						break;
				}
			return result;
		}

		// assign step numbers in format ((result_height - line) + 1)
		internal void AssignStepNumbers(int maxNumber)
		{
			foreach (PlnFileNode node in this)
			{
				// Steps count down from the bottom line, e.g. 5 added nodes give maxNumber 6, so
				// line 1 becomes step 5 and line 5 becomes step 1.
				node.StepNumber = maxNumber - node.LineNumber;

				node.AssignStepNumbers(maxNumber);
			}
		}

		/// <summary>
		/// Details and advices regarding the node. Each element would be displayed in separate row.
		/// Actual output/representation depends on the client.
		/// </summary>
		public virtual List<NodeMessage> Explanations
		{
			get
			{
				// Builds a new list on every read, so callers can change it without affecting the
				// node.
				List<NodeMessage> notes = new List<NodeMessage>();

				notes.Add(new NodeMessage(MessageSeverity.None, string.Format("\t{0}", OriginalText.Trim())));

				if (! string.IsNullOrEmpty(Info))
					notes.Add(new NodeMessage(MessageSeverity.None, string.Format("\t{0}", Info.Trim())));

				notes.Add(new NodeMessage(MessageSeverity.None,
					string.Format("\tEstimated cost for the 1st row: {0}, whole set: {1}", Cost1.ToString("N2"), Cost2.ToString("N2"))));
				notes.Add(new NodeMessage(MessageSeverity.None,
					string.Format("\tEstimated # of rows: {0}", Rows.ToString("N0"))));
				notes.Add(new NodeMessage(MessageSeverity.None,
					string.Format("\tAvg row width: {0} b", Width.ToString("N0"))));

				// --------------------------------------------------
				if (Text.IndexOf("Nested Loop", StringComparison.InvariantCultureIgnoreCase) > -1)
					notes.Add(new NodeMessage(MessageSeverity.Warning, "Nested Loop is the least effective join type. " +
						"This join type may indicate a missing or incomplete JOIN statement."));

				// The DS_ checks are independent, so one node can get several redistribution
				// warnings.
				if (Text.IndexOf("DS_BCAST_INNER", StringComparison.InvariantCultureIgnoreCase) > -1)
					notes.Add(new NodeMessage(MessageSeverity.Warning, "The entire inner table has been broadcasted to all compute nodes."));

				if (Text.IndexOf("DS_DIST_INNER", StringComparison.InvariantCultureIgnoreCase) > -1)
					notes.Add(new NodeMessage(MessageSeverity.Warning, "The inner table has been re-distributed."));

				if (Text.IndexOf("DS_DIST_OUTER", StringComparison.InvariantCultureIgnoreCase) > -1)
					notes.Add(new NodeMessage(MessageSeverity.Warning, "The outer table has been re-distributed."));

				if (Text.IndexOf("DS_DIST_BOTH", StringComparison.InvariantCultureIgnoreCase) > -1)
					notes.Add(new NodeMessage(MessageSeverity.Warning, "Both inner and outer table was re-distributed."));

				return notes;
			}
		}

		/// <summary>
		/// Expects "cost=a..b rows=n width=w" with the outer parentheses optional; only the first
		/// three pairs are read. Returns true once three tokens are found, even if none of them
		/// parses.
		/// </summary>
		protected bool ParseCostLine(string line)
		{
			Cost1 = 0;
			Cost2 = 0;
			Rows = 0;
			Width = 0;
			bool done = false;

			if (!String.IsNullOrEmpty(line))
			{
				// trim extra characters first
				string trimmed = line.Trim(" \t\r\n()".ToCharArray());
				// A limit of 4 keeps anything after the third pair in one token, so extra text
				// cannot push the width out of the first three.
				string[] pairs = trimmed.Split(SplitChars, 4, StringSplitOptions.RemoveEmptyEntries);
				if (pairs != null && pairs.Length >= 3)
				{
					done = true;
					string kName = string.Empty, kValue = string.Empty;
					for (int i = 0; i < 3; i++)
					{
						string kv = pairs[i];
						if (StringUtils.SplitKeyValuePair(kv, '=', out kName, out kValue))
							switch (kName.ToLower())
							{
								case "cost":
									// "0.25..0.28"
									string c1 = string.Empty, c2 = string.Empty;
									if (StringUtils.SplitKeyValuePair(kValue, "..", out c1, out c2))
									{
										Cost1 = StringUtils.StrToDouble(c1, 0);
										Cost2 = StringUtils.StrToDouble(c2, 0);
									}
									break;
								case "rows":
										// Rows goes through the human-readable size parser, not a
										// plain integer parse, so its format may differ from
										// width.
										Rows = StringUtils.GetFromHumanReadableSize(kValue, 0);
									break;
								case "width":
									Width = StringUtils.StrToInt(kValue, 0);
									break;
								default:
									// Inside the switch this skips to the next pair; unknown keys
									// are ignored.
									continue;
							}
					}
				}
			}

			return done;
		}

		/// <summary>
		/// Create a node. If a parent node was found assign the node to the parent
		/// </summary>
		internal static PlnFileNode CreateNode(int lineNumber, long nodeID, string text, 
			string info, PlnFileNode parentNode, PlnFilePlan parentPlan)
		{
			// Stays null for a non-comment line without "(cost" after its first character; the
			// caller then drops the line.
			PlnFileNode node = null;

			// initialize two matching arrays first
			if (nodeKindsMap.Count == 0)
				for (int i = 0; i < NodeKindStrings.Length; i++)
					nodeKindsMap[NodeKindStrings[i]] = NodeKinds[i];

			// do not modify the original text string!
			string compareText = text.Trim();

			// check for comments
			bool isComment = compareText.StartsWith("--");

			// Comment lines keep their leading "->" or "XN", because the prefixes are stripped
			// only on the non-comment path.
			if (isComment)
				node = new PlnFileCommentNode(lineNumber, nodeID, text, parentNode, parentPlan);
			else
			{
				// remove -> or XN
				if (compareText.StartsWith("->"))
					compareText = compareText.Remove(0, 2).TrimStart();
				// Strips "XN" only after "->", so the order "-> XN Name" is handled.
				if (compareText.StartsWith("XN", StringComparison.InvariantCultureIgnoreCase))
					compareText = compareText.Remove(0, 2).TrimStart();    // remove "XN"

				// chop off first "(cost=0.25..0.28 rows=1 width=1)" part here
				int costIndex = compareText.IndexOf("(cost", 0, StringComparison.InvariantCultureIgnoreCase);

				// A "(cost" at index 0 means the line has no node name, so it is treated like a
				// line with no cost part.
				if (costIndex > 0)
				{
					// The minus one drops the character just before "(cost", normally a space;
					// Trim removes any that remain.
					string nodeDefinition = compareText.Substring(0, costIndex - 1).Trim();
					string costAndSize = compareText.Substring(costIndex).Trim();

					// find map name/kind by its name (compare must be case-insensitive)
					var pair = nodeKindsMap.FirstOrDefault(m => 
						nodeDefinition.StartsWith(m.Key, StringComparison.InvariantCultureIgnoreCase));

					// FirstOrDefault gives a default pair with a null key when no name matches, so
					// this check falls through to Unknown.
					if (!string.IsNullOrEmpty(pair.Key))
					{	// create the node of the kind
						PlanNodeKind kind = pair.Value;	// kind of the node

						node = new PlnFileNode(lineNumber, nodeID, text, nodeDefinition, info, kind, parentNode, parentPlan);
					}
					else
						node = new PlnFileNode(lineNumber, nodeID, text, nodeDefinition, info, PlanNodeKind.Unknown, parentNode, parentPlan);

					if (node != null)
						node.ParseCostLine(costAndSize);
				}
			}

			return node;
		}
	}
}
