using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using Utility;
using WorkSureCommon;

namespace WorkSureConsole
{
    /// <summary>
    /// The SQLite file of the activity that the agents record, table WorkSure.
    /// </summary>
    public class WorkSureDatabase
    {
        private readonly string m_path;
        private SQLiteConnection m_conn;

        static WorkSureDatabase()
        {
            // Registered functions are bound to every connection opened afterwards: MyCount and the
            // functions of SQLFunctions.cs.
            foreach (Type t in typeof(MyCount).Assembly.GetTypes())
            {
                if (t.IsDefined(typeof(SQLiteFunctionAttribute), false))
                    SQLiteFunction.RegisterFunction(t);
            }
        }

        public WorkSureDatabase()
            : this(WorkSureConfiguration.DatabaseFile)
        {
        }

        public WorkSureDatabase(string path)
        {
            m_path = path;
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            m_conn = new SQLiteConnection("Data Source=" + path);
            m_conn.Open();
            using (SQLiteCommand cmd = new SQLiteCommand(
                "create table if not exists WorkSure (eventTime text, machine text, user text, process text, " +
                "title text, handle integer, executionTime real, keyStroke integer, URL text)", m_conn))
                cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// A new object with its own connection to the same file.
        /// </summary>
        public static WorkSureDatabase Clone(WorkSureDatabase wsd)
        {
            return wsd == null ? null : new WorkSureDatabase(wsd.m_path);
        }

        /// <summary>
        /// The rows of the query, at most MaxRecordsToQuery, or null with the error in msg.
        /// </summary>
        public DataTable RunQuery(string sql, ref string msg)
        {
            try
            {
                DataTable dt = new DataTable("Data");
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(sql, m_conn))
                    da.Fill(0, WorkSureConfiguration.MaxRecordsToQuery, dt);
                return dt;
            }
            catch (Exception e)
            {
                RALRAREXLog.Log.Error(e);
                msg = e.Message;
                return null;
            }
        }

        public void CloseConnection()
        {
            m_conn.Close();
        }
    }
}
