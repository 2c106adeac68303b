/*
 * Defines a data set holding one Results table of plain DataRows; AddResultsRow builds a row from
 * its arguments in column order, appends it to the table and returns it.
 */
using System;
using System.Data;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Typed data set behind ctlOutputPanel's message and trace grids: one Results table whose
    /// columns are the grids' DataPropertyNames (the panel adds the Image column itself).
    /// </summary>
    public class OutputResultsDataSet : DataSet
    {
        public ResultsDataTable Results { get; private set; }

        public OutputResultsDataSet()
        {
            DataSetName = "OutputResultsDataSet";
            Tables.Add(Results = new ResultsDataTable());
        }

        public class ResultsDataTable : DataTable
        {
            public ResultsDataTable() : base("Results")
            {
                Columns.Add("Type", typeof(string));
                Columns.Add("Message", typeof(string));
                Columns.Add("StartDateTime", typeof(DateTime));
                Columns.Add("EndDateTime", typeof(DateTime));
                // Duration is stored beside the start and end times; AddResultsRow takes it as
                // given and does not compute it from them.
                Columns.Add("Duration", typeof(double));
                Columns.Add("RowsAffected", typeof(long));
                Columns.Add("SQL", typeof(string));
                Columns.Add("Database", typeof(string));
            }

            public DataRow AddResultsRow(string type, string message, DateTime startDateTime, DateTime endDateTime, double duration, long rowsAffected, string sql, string database)
            {
                DataRow row = NewRow();
                // The values must follow the column order declared in the constructor; a value of
                // the wrong type makes the assignment throw.
                row.ItemArray = new object[] { type, message, startDateTime, endDateTime, duration, rowsAffected, sql, database };
                Rows.Add(row);
                return row;
            }
        }
    }
}
