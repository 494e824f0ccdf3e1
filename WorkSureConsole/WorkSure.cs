/*
 * Builds an untyped DataSet whose single table has the columns and types of the WorkSure SQLite
 * table. Data is set once, here.
 */
using System;
using System.Data;

namespace WorkSureConsole
{
    /// <summary>
    /// The DataSet of the activity: one table, Data, with the WorkSure table's columns.
    /// </summary>
    public class WorkSure : DataSet
    {
        public WorkSure()
        {
            DataSetName = "WorkSure";
            Data = new DataTable("Data");
            Data.Columns.Add("eventTime", typeof(string));
            Data.Columns.Add("machine", typeof(string));
            Data.Columns.Add("user", typeof(string));
            Data.Columns.Add("process", typeof(string));
            Data.Columns.Add("title", typeof(string));
            Data.Columns.Add("handle", typeof(long));
            Data.Columns.Add("executionTime", typeof(double));
            Data.Columns.Add("keyStroke", typeof(long));
            Data.Columns.Add("URL", typeof(string));
            // Adding the table makes this DataSet its owner; a DataTable can belong to only one
            // DataSet.
            Tables.Add(Data);
        }

        public DataTable Data { get; private set; }
    }
}
