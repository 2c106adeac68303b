using System;
using System.Collections.Generic;
using System.Linq;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// A collection encapsulating the three levels of dictionaries in sloth for tracking counts of db objects.
    /// </summary>
    public class DBEntityCounts : System.Collections.IEnumerable
    {
        // Enumerates the node kinds counted; lets a collection initializer call Add(kind, schemaID, count).
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return counts.Keys.GetEnumerator(); }

        #region " Public Interface "

        public void Add(NodeKind kind, long schemaID, int count)
        {
            // Counts for NodeKind.Empty are dropped silently and never create an entry.
            if (kind != NodeKind.Empty)
            {
                if (counts.ContainsKey(kind))
                {
                    counts[kind].Add(schemaID, count);
                }
                else
                {
                    var forSchema = new SchemaEntityCounts();
                    counts[kind] = forSchema;
                    forSchema.Add(schemaID, count);
                }
            }
        }

        private SchemaEntityCounts GetForNode(NodeKind nodeKind)
        {
            SchemaEntityCounts nodeCounts = null;
            counts.TryGetValue(nodeKind, out nodeCounts);
            return nodeCounts;
        }


        /// <summary>
        /// Gets the count of a specific nodekind. 
        /// </summary>
        /// <param name="nodeKind">The type of node you are querying the count for.</param>
        /// <param name="schemaID">To get count of all schemas, pass 0. Otherwise get the count for a specific schema.</param>
        public int GetForNode(NodeKind nodeKind, long schemaID)
        {
            var result = 0;

            var nodeCounts = GetForNode(nodeKind);
            if (nodeCounts != null)
            {
                // Zero means every schema, so counts stored under schema ID 0 can only be read as
                // part of this sum, never alone.
                if (schemaID == 0)
                {
                    // Enumerable.Sum over ints is checked and throws OverflowException if the
                    // total passes int.MaxValue.
                    result = nodeCounts.Values.Sum();
                }
                else
                {
                    nodeCounts.TryGetValue(schemaID, out result);
                }
            }
            return result;
        }


        /// <summary>
        /// Gets the count of a specific node.
        /// </summary>
        /// <param name="schemaID">To get count of all schemas, pass 0. Otherwise get the count for a specific schema.</param>
        public bool GetForNode(NodeKind nodeKind, long schemaID, out int result)
        {
            result = 0;

            var nodeCounts = GetForNode(nodeKind);
            if (nodeCounts != null)
            {
                // Any kind that has been added reports true for schema 0, even when its summed
                // total is zero.
                if (schemaID == 0)
                {
                    result = nodeCounts.Values.Sum();
                    return true;
                }
                return nodeCounts.TryGetValue(schemaID, out result);
            }
            return false;

        }

        /// <summary>
        /// Gets the total count of all items in all node kinds for a specific schema. 
        /// </summary>
        /// <param name="schemaExists">None of the other node types might have counts on a schema.</param>
        public int GetTotalForSchema(long schemaID, out bool schemaExists)
        {
            var result = 0;
            schemaExists = false;

            foreach (NodeKind kind in counts.Keys)
            {
                var nodeCounts = GetForNode(kind);
                if (nodeCounts != null)
                {
                    var count = 0;
                    if (nodeCounts.TryGetValue(schemaID, out count))
                    {
                        result += count;
                        // Set whenever any kind has an entry for the schema, even if that entry's
                        // count is zero, so it can be true while the result is 0.
                        schemaExists = true;
                    }
                }

            }

            return result;
        }

        #endregion

        #region " Properties "

        /// <summary>
        /// Number of distinct node kinds tracked, not the sum of the counts.
        /// </summary>
        public int Count
        {
            get
            {
                return counts.Count;
            }
        }

        public int this[NodeKind kind, long schemaID]
        {
            get { return GetForNode(kind, schemaID); }
            // The setter accumulates rather than replaces, so assigning 5 twice to the same kind
            // and schema reads back 10.
            set { Add(kind, schemaID, value); }
        }


        #endregion

        #region " Private Members "

        private class SchemaEntityCounts : Dictionary<long, Int32>
        {
            /// <summary>
            /// Hides Dictionary.Add so a repeated schema ID adds to its count instead of throwing;
            /// for example, adding 3 and then 4 stores 7.
            /// </summary>
            public void Add(long schemaID, int count)
            {
                if (ContainsKey(schemaID))
                {
                    this[schemaID] += count;
                }
                else
                {
                    this[schemaID] = count;
                }
            }
        }

        private Dictionary<NodeKind, SchemaEntityCounts> counts = new Dictionary<NodeKind, SchemaEntityCounts>();

        #endregion

    }
}
