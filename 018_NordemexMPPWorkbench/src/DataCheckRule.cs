/*
 * Builds the SQL for a check on one table and judges what that query returned. SQL gives either a
 * duplicate-key probe or a row count, and IsValidResult reads the DataSet from running it, so both
 * calls must come from the same rule instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Workbench
{
    class DataCheckRule
    {
        internal enum DataCheckType
        {
            Duplicates,
            NotEmpty
        }

        private DataCheckType type;
        private string tableName = string.Empty;
        private List<string> primaryKey = new List<string>();

        internal DataCheckRule(DataCheckType type, string tableName, List<string> primaryKey)
        {
            this.type = type;
            this.tableName = tableName;
            // Names with a space after the first character or any single quote are wrapped in
            // double quotes with inner double quotes doubled.
            if (this.tableName.IndexOf(' ') > 0 || this.tableName.IndexOf('\'') > -1)
                this.tableName = string.Format("\"{0}\"", this.tableName.Replace("\"", "\"\""));

            // The list passed in is stored, not copied, so the quoting below also rewrites the
            // caller's list in place.
            this.primaryKey = primaryKey;
            if (this.primaryKey != null)
            {
                for (int i = 0; i < this.primaryKey.Count ; i++)
                {
                    string value = primaryKey[i];
                    if (value.IndexOf(' ') > 0 || value.IndexOf('\'') > -1)
                        this.primaryKey[i] = string.Format("\"{0}\"", value.Replace("\"", "\"\""));
                }
            }
        }

        internal string SQL
        {
            get
            {
                string retVal = string.Empty;

                switch (type)
                {
                    case DataCheckType.Duplicates:
                        string columns = string.Join(", ", primaryKey.ToArray());
                        // E.g. keys id and "my col" on table t give: select id, "my col", count(1)
                        // from t group by id, "my col" having count(1) > 1 limit 100; so at most
                        // 100 duplicated keys come back.
                        retVal = string.Format("select {0}, count(1) from {1} group by {0} having count(1) > 1 limit 100;", columns, tableName);
                        break;
                    case DataCheckType.NotEmpty:
                        retVal = string.Format("select count(1) from {0};", tableName);
                        break;
                    default:
                        throw new Exception("The data check rule type is not supported at the moment.");
                }

                return retVal;
            }
        }

        internal bool IsValidResult(DataSet ds)
        {
            // Starts true, so a type with no case below is reported as valid.
            bool retVal = true;

            switch (type)
            {
                case DataCheckType.Duplicates:
                    // Duplicates passes when the probe returned no rows. A null DataSet, or one
                    // without tables, also passes.
                    retVal = ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0;
                    break;
                case DataCheckType.NotEmpty:
                    // NotEmpty passes only for exactly one table with one row and one column. Its
                    // single cell, as text, is read by StrToInt (second argument 0) and must come
                    // out above zero. Any other shape fails.
                    retVal = ds != null && ds.Tables.Count == 1 && ds.Tables[0].Rows.Count == 1 && ds.Tables[0].Columns.Count == 1 
                        && StringUtils.StrToInt(StringUtils.Coalesce(ds.Tables[0].Rows[0][0], string.Empty).ToString(), 0) > 0;
                    break;
            }

            return retVal;
        }

        public DataCheckType Type { get { return type; } }
        public string TableName { get { return tableName; } }
    }
}
