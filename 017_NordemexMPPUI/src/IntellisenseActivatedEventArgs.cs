/*
 * Carries the context of one autocomplete request (the SQL text, a position, flags for a preceding
 * dot, comma or dollar, a database/schema/object qualifier and a remainder) as cancellable event
 * data, with two empty item dictionaries that receivers can fill.
 */
#region Usings
using System.Collections.Generic;
using System.ComponentModel; 
#endregion

namespace Nordemex.MPP.UI
{
    public class IntellisenseActivatedEventArgs : CancelEventArgs
    {
        public string SQL { get; private set; }
        public int Position { get; private set; }
        public bool IsAfterDot { get; private set; }
        public bool IsAfterComma { get; private set; }
        public bool IsAfterDollar { get; private set; }
        public string Remainder { get; private set; }
        public string DB { get; private set;}
        public string Schema { get; private set;}
        public string ObjectName { get; private set; }
        public Dictionary<string, IntellisenseItem> TopItems { get; private set; }
        public Dictionary<string, IntellisenseItem> MergeableItems { get; private set; }
        /// <summary>
        /// Unlike the other properties, this one can be set by any receiver of the event; it starts
        /// false.
        /// </summary>
        public bool IsColumnList { get; set; }

        /// <summary>
        /// The parameter order differs from the property order, with reminder placed after
        /// objectName and isAfterDollar last, so positional callers must follow this signature.
        /// </summary>
        public IntellisenseActivatedEventArgs(string sql, int position, bool isAfterDot, bool isAfterComma, string db, string schema, string objectName, string reminder, bool isAfterDollar)
        {
            this.SQL = sql;
            this.Position = position;
            this.IsAfterDot = isAfterDot;
            this.IsAfterComma = isAfterComma;

            this.Remainder = reminder;

            this.DB = db;
            this.Schema = schema;
            this.ObjectName = objectName;

            // Both dictionaries are created empty here, so receivers can add items without null
            // checks.
            this.TopItems = new Dictionary<string, IntellisenseItem>();
            this.MergeableItems = new Dictionary<string, IntellisenseItem>();
            this.IsColumnList = false;
            this.IsAfterDollar = isAfterDollar;
        }
    }
}
