/*
 * Holds one saved report job (the report definition path, a date range rule, user and SQL filters,
 * and an output type) and runs it against audit data. Save persists the settings with
 * BinaryFormatter, and Load copies them back onto the same instance. A run reads the report
 * definition, loads its ReportConfig into m_rc, and builds the SELECT text from m_rc or the SQL
 * override plus the current range and user filter. It then queries, reshapes the time and user
 * columns in most paths, and feeds a viewer or renders to a temporary file. No run method computes
 * the range itself, so FigureOutDateRange must be called first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using Microsoft.Reporting.WinForms;
using System.Data.SQLite;
using TracerX;
using Utility;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;

namespace WorkSureConsole
{
    /// <summary>
    /// The public and private fields not marked NonSerialized are the stored form, so renaming or
    /// retyping one stops existing job files from loading. Fields marked OptionalField may be
    /// absent from a stored job and then come back null.
    /// </summary>
    [Serializable]
    public class WorkSureJob
    {
        /// <summary>
        /// Save() writes to this path and replaces any file already there; Load sets it to the path
        /// it read from.
        /// </summary>
        public string m_jobPath;   // Has no extension.
        public bool m_bEnabled;   // Read Only could be set if only one enabled job exists for a given report file.

        // Job Settings
        public string m_jobName;
        /// <summary>
        /// Every run loads this definition to read the ReportConfig, and the viewer overload also
        /// hands it to the ReportViewer by path.
        /// </summary>
        public string m_reportPath;
        /// <summary>
        /// Selects the rule FigureOutDateRange applies: m_quickDateRange, the previous type and
        /// amount, or the two custom dates. The fields of the other rules are kept but ignored.
        /// </summary>
        public ReportDateRangeType m_rangeType;
        public ReportDateRange m_quickDateRange;
        public PreviousType m_previousRangeType;
        /// <summary>
        /// Number of m_previousRangeType units to step back from now, so the default of 30 with
        /// Days gives the last 30 days.
        /// </summary>
        public int m_previousAmount;
        public DateTime m_customRangeStartDate;
        public DateTime m_customRangeEndDate;
        public ReportDataType m_reportType;
        public List<String> m_users;
        public List<String> m_emailList;
        public Days m_schedule;
        [OptionalField]
        public string m_userFilter; // Used to only see certain users in a report.
        /// <summary>
        /// When non-empty, BuildSelectString uses this text instead of the report's select string
        /// and leaves out the user filter; the date range is still inserted.
        /// </summary>
        [OptionalField]
        public string m_sqlOverRide;
        /// <summary>
        /// When non-empty, replaces the configured report name, but only in rendered output from
        /// RunReport(WorkSureDatabase).
        /// </summary>
        [OptionalField]
        public string m_reportNameOverRide;
        [OptionalField]
        public string m_outputFolder;

        // Local 
        [NonSerialized]
        public DateTime m_startTime;
        /// <summary>
        /// The computed range (with m_startTime above) is not stored, so on a freshly created or
        /// deserialized job both ends hold DateTime's default until FigureOutDateRange runs.
        /// </summary>
        [NonSerialized]
        public DateTime m_endTime;
        /// <summary>
        /// Loaded from the report definition at the start of each run. BuildSelectString reads its
        /// select string, so every run method sets it before building the query.
        /// </summary>
        [NonSerialized]
        public ReportConfig m_rc;

        // PreProcessing Commands.  Example: TOP 50
        private int m_preProcessingRowCount;
        enum PreProcessingCommand { None, Top, Bottom};

        /// <summary>
        /// A new job covers the month so far, outputs PDF on weekdays and is enabled. Its custom
        /// range defaults to the last month up to now. m_jobPath starts empty, so a path must be
        /// given before Save() can write.
        /// </summary>
        public WorkSureJob()
            : base()
        {
            m_jobName = "New Job";
            m_jobPath = "";
            m_rangeType = ReportDateRangeType.QuickRange;
            m_quickDateRange = ReportDateRange.SinceBeginningOfMonth;
            m_previousRangeType = PreviousType.Days;
            m_previousAmount = 30;
            m_customRangeStartDate = DateTime.Now.AddMonths(-1);
            m_customRangeEndDate = DateTime.Now;
            m_reportType = ReportDataType.PDF;
            m_users = new List<string>();
            m_emailList = new List<string>();
            m_schedule = (Days.Monday | Days.Tuesday | Days.Wednesday | Days.Thursday | Days.Friday);
            m_bEnabled = true;
            m_userFilter = "";
            m_sqlOverRide = "";
            m_reportNameOverRide = "";
        }

        // Uses this so it shows up in the listbox as the job name instead of the whole class name.
        public override string ToString()
        {
            return m_jobName;
        }

        /// <summary>
        /// BinaryFormatter calls this after filling the fields. Optional strings missing from the
        /// stream arrive null, and setting them to empty lets BuildSelectString read
        /// m_sqlOverRide.Length and lets Load copy non-null values.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            if (m_userFilter == null)
                m_userFilter = "";

            if (m_sqlOverRide == null)
                m_sqlOverRide = "";

            if (m_reportNameOverRide == null)
                m_reportNameOverRide = "";
        }

        /// <summary>
        /// Ends the range at now and asks UsefulFunctions for the start that matches the chosen
        /// period. A value missing from the switch leaves start at the moment captured just after
        /// end, which under the strict bounds of the query selects nothing.
        /// </summary>
        public void FigureOutQuickDateRange()
        {
            DateTime end = DateTime.Now;
            DateTime start = DateTime.Now;

            switch (m_quickDateRange)
            {
                case ReportDateRange.SinceBeginningOfHour:
                    start = Utility.UsefulFunctions.PreviousHour(end);
                    break;
                case ReportDateRange.SinceBeginningOfDay:
                    start = Utility.UsefulFunctions.PreviousDay(end);
                    break;
                case ReportDateRange.SinceBeginningOf7Days:
                    start = Utility.UsefulFunctions.Previous7Days(end);
                    break;
                case ReportDateRange.SinceBeginningOf30Days:
                    start = Utility.UsefulFunctions.Previous30Days(end);
                    break;
                case ReportDateRange.SinceBeginningOfDay12Hour:
                    start = Utility.UsefulFunctions.SinceBOD(end);
                    break;
                case ReportDateRange.SinceBeginningOfWeek:
                    start = Utility.UsefulFunctions.SinceBOW(end);
                    break;
                case ReportDateRange.SinceBeginningOfMonth:
                    start = Utility.UsefulFunctions.SinceBOM(end);
                    break;
                case ReportDateRange.SinceBeginningOfQuarter:
                    start = Utility.UsefulFunctions.SinceBOQ(end);
                    break;
                case ReportDateRange.SinceBeginningOfYear:
                    start = Utility.UsefulFunctions.SinceBOY(end);
                    break;
            }

            m_startTime = start;
            m_endTime = end;
        }

        /// <summary>
        /// Steps back m_previousAmount units from now; for example, Weeks with 3 goes 21 days back.
        /// Months and Years use AddMonths and AddYears, which clamp to the last valid day, so one
        /// month back from the 31st lands on the 30th or earlier. An unknown type leaves
        /// m_startTime unchanged.
        /// </summary>
        public void FigureOutPreviousRange()
        {
            // This puts the m_startTime and m_endTime back into the form we need.
            m_endTime = DateTime.Now;

            switch (m_previousRangeType)
            {
                case PreviousType.Hour:
                    m_startTime = m_endTime.AddHours(m_previousAmount * -1);
                    break;
                case PreviousType.Days:
                    m_startTime = m_endTime.AddDays(m_previousAmount * -1);
                    break;
                case PreviousType.Weeks:
                    m_startTime = m_endTime.AddDays(m_previousAmount * -7);
                    break;
                case PreviousType.Months:
                    m_startTime = m_endTime.AddMonths(m_previousAmount * -1);
                    break;
                case PreviousType.Years:
                    m_startTime = m_endTime.AddYears(m_previousAmount * -1);
                    break;
            }
        }

        /// <summary>
        /// Fills m_startTime and m_endTime from the rule in m_rangeType. A custom range is taken as
        /// stored, and an unknown rule leaves both ends as they were.
        /// </summary>
        public void FigureOutDateRange()
        {
            switch (m_rangeType)
            {
                case ReportDateRangeType.QuickRange:
                    FigureOutQuickDateRange();
                    break;
                case ReportDateRangeType.PreviousRange:
                    FigureOutPreviousRange();
                    break;
                case ReportDateRangeType.CustomRange:
                    m_startTime = m_customRangeStartDate;
                    m_endTime = m_customRangeEndDate;
                    break;
            }
        }

        /// <summary>
        /// Writes the whole job to m_jobPath with BinaryFormatter, creating or overwriting the
        /// file. This includes the private pre-processing count but not the NonSerialized range and
        /// config. Failures are logged and rethrown to the caller.
        /// </summary>
        public void Save()
        {
            using (TracerX.CallEnder ce = RALRAREXLog.Log.InfoCall())
            {
                try
                {
                    // Open
                    FileStream fs = new FileStream(m_jobPath, FileMode.Create);

                    // Create our formatter
                    BinaryFormatter formatter = new BinaryFormatter();

                    // Serialize.
                    formatter.Serialize(fs, this);

                    // Close.
                    fs.Flush();
                    fs.Close();
                }
                catch (Exception e)
                {
                    RALRAREXLog.Log.Error(e);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Also records the path, so later calls to Save() write to the same file.
        /// </summary>
        public void Save(String filePath)
        {
            m_jobPath = filePath;
            Save();
        }

        /// <summary>
        /// Deserializes into a temporary job and copies its settings onto this instance, so
        /// existing references to this object see the loaded job; the temporary's pre-processing
        /// count is not copied. The stream is closed even when deserialization throws, and any
        /// error is logged and rethrown.
        /// </summary>
        public void Load(String filePath)
        {
            using (TracerX.CallEnder ce = RALRAREXLog.Log.InfoCall())
            {
                try
                {
                    // Open file.
                    FileStream fs = new FileStream(filePath, FileMode.Open);

                    // Create our formatter
                    BinaryFormatter formatter = new BinaryFormatter();

                    WorkSureJob js;
                    try
                    {
                        js = (WorkSureJob)formatter.Deserialize(fs);
                    }
                    finally
                    {
                        fs.Close();
                    }

                    m_bEnabled = js.m_bEnabled;
                    m_jobName = js.m_jobName;
                    m_reportPath = js.m_reportPath;
                    // Replace is case-sensitive, and the rewritten path is not checked again, so a
                    // file that is still missing fails later when the report definition is read.
                    if (!File.Exists(m_reportPath))  // For old report paths that used "Program Files" instead of "Program Files (x86)"
                        m_reportPath = m_reportPath.Replace(@"C:\Program Files", @"C:\Program Files (x86)");
                    m_rangeType = js.m_rangeType;
                    m_quickDateRange = js.m_quickDateRange;
                    m_previousRangeType = js.m_previousRangeType;
                    m_previousAmount = js.m_previousAmount;
                    m_customRangeStartDate = js.m_customRangeStartDate;
                    m_customRangeEndDate = js.m_customRangeEndDate;
                    m_reportType = js.m_reportType;
                    m_users = js.m_users;
                    m_emailList = js.m_emailList;
                    m_schedule = js.m_schedule;
                    m_jobPath = filePath;
                    m_userFilter = js.m_userFilter;
                    m_sqlOverRide = js.m_sqlOverRide;
                    m_reportNameOverRide = js.m_reportNameOverRide;
                    m_outputFolder = js.m_outputFolder;
                }
                catch (Exception e)
                {
                    RALRAREXLog.Log.Error(e);
                    throw e;
                }

                RALRAREXLog.Log.Info("Leaving FileSureJob::Load");
            }
        }

        /// <summary>
        /// Maps upper-case placeholder names to the range ends, in the full ToString form and as
        /// short date plus short time, both in the current culture. MergeIgnoreCase matches them
        /// regardless of case in the sub-header and report name. It reads m_startTime and
        /// m_endTime, so the range must already be set.
        /// </summary>
        private Dictionary<string, string> SetupDictionary()
        {
            // Setup the subheader and reportname replacement dictionary.
            Dictionary<String, String> replacements = new Dictionary<string, string>();
            replacements.Add("StartDateFull".ToUpper(), m_startTime.ToString());
            replacements.Add("EndDateFull".ToUpper(), m_endTime.ToString());
            replacements.Add("StartDateShort".ToUpper(), m_startTime.ToShortDateString() + " " + m_startTime.ToShortTimeString());
            replacements.Add("EndDateShort".ToUpper(), m_endTime.ToShortDateString() + " " + m_endTime.ToShortTimeString());

            return replacements;
        }

        /// <summary>
        /// Turns m_userFilter into an OR of LIKE tests. Space, semicolon and comma separate the
        /// patterns; * becomes %, ? becomes _, and single quotes are doubled. For adm*, svc? the
        /// result is ( userName like 'adm%' or  userName like 'svc_'). Null or blank input returns
        /// an empty string, which BuildSelectString treats as no user filter.
        /// </summary>
        private string BuildUserFilter()
        {
            using (TracerX.CallEnder ce = RALRAREXLog.Log.InfoCall())
            {
                if (m_userFilter == null || m_userFilter.Trim().Length == 0)
                    return "";

                string[] spl = (m_userFilter.Split(new char[] { ' ', ';', ',' }));
                string filter = "";
                foreach (string t in spl)
                {
                    if (t.Trim().Length != 0)
                    {
                        string t1 = t.Trim().Replace("*", "%");
                        string t2 = t1.Replace("?", "_").Replace("'", "''");
                        string texp = String.Format(" userName like '{0}'", t2);
                        if (filter.Length > 0)
                            filter += " or ";
                        filter += texp;
                    }
                }

                filter = "(" + filter + ")";
                return filter;
            }
        }

        /// <summary>
        /// Splits on single spaces, and only an exact upper-case TOP first word sets the count from
        /// the second word. Other first words leave the count as it was, and a missing or
        /// non-numeric count is logged and resets it to 0.
        /// </summary>
        private void ParsePreProcessing(string s)
        {
            try
            {
                string[] ss = s.Split(' ');
                switch (ss[0])
                {
                    case "TOP":
                        {
                            m_preProcessingRowCount = Convert.ToInt32(ss[1]);
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Utility.RALRAREXLog.Error(e);
                m_preProcessingRowCount = 0;
            }
        }

        /// <summary>
        /// Starts from the SQL override (without the user filter) or the report's select string,
        /// then inserts the range and user conditions. The range ends are formatted yyyy-MM-dd
        /// HH:mm:ss, and both bounds are exclusive.
        /// </summary>
        private string BuildSelectString()
        {
            using (TracerX.CallEnder ce = RALRAREXLog.Log.InfoCall())
            {
                string whereRange = string.Format("(eventTime > '{0}' and eventTime < '{1}')", m_startTime.ToString("yyyy-MM-dd HH:mm:ss"), m_endTime.ToString("yyyy-MM-dd HH:mm:ss"));
                string whereUsers = "";
                string s = "";

                if (m_sqlOverRide.Length > 0)
                    s = m_sqlOverRide.Trim();
                else
                {
                    whereUsers = BuildUserFilter();
                    s = m_rc.m_selectString.Trim();
                }

                // A <%WHERE%> marker, found regardless of case, is replaced by 'where ' and i
                // keeps its position. Without a marker, i is the first occurrence of WHERE in any
                // case, or -1.
                string ss = "<%WHERE%>";
                int i = s.ToUpper().IndexOf(ss);
                if (i > -1)
                {
                    string s1 = s.Substring(0, i);
                    string s2 = s.Substring(i + ss.Length);
                    s = s1 + "where " + s2;
                }
                else
                {
                    ss = "WHERE";
                    i = s.ToUpper().IndexOf(ss);
                }

                // With no WHERE, the conditions go right after [AuditRecords] when it appears past
                // the very start, else after [Events]. The added 14 or 8 is that name's length,
                // which steps past it.
                bool namesAuditRecords = s.ToUpper().IndexOf("[AUDITRECORDS]") > 0;

                int iPos;
                if (namesAuditRecords)
                    iPos = s.ToUpper().IndexOf("[AUDITRECORDS]") + 14;
                else
                    iPos = s.ToUpper().IndexOf("[EVENTS]") + 8;
                if (iPos < 8)   // No table name in brackets: the range goes at the end.
                    iPos = s.Length;

                // Without a WHERE, ' where ' is prefixed at the chosen spot. With one, i + 6 is
                // just past 'where ' and the new conditions end in ' and ', so the existing ones
                // follow them: select * from [Events] where x=1 becomes ... where (eventTime > ...
                // and eventTime < ...) and x=1.
                if (i == -1)
                    whereRange = " where " + whereRange;
                else
                {
                    iPos = i + 6;
                    whereRange += " and ";
                }

                string sWhere = whereRange;
                // Without a WHERE, the user filter follows the range after ' and '. With one, it
                // goes between the range and the existing conditions, for example where (range)
                // and (userName like ...) and x=1.
                if (whereUsers.Length > 0)
                {
                    if (i == -1)
                        sWhere = whereRange + " and " + whereUsers;
                    else
                        sWhere = whereRange + whereUsers + " and ";
                }

                s = s.Insert(iPos, sWhere);

                return s;
            }
        }

        /// <summary>
        /// Reads the whole definition into memory and closes the file before parsing, so the report
        /// does not hold the file open. It throws if m_reportPath can't be read.
        /// </summary>
        private LocalReport LoadReportFromFile()
        {
            using (TracerX.CallEnder ce = RALRAREXLog.Log.InfoCall())
            {
                TextReader tr = new StreamReader(m_reportPath);
                string reportDefinition = tr.ReadToEnd();
                tr.Close();

                StringReader sr = new StringReader(reportDefinition);
                LocalReport report = new LocalReport();
                report.LoadReportDefinition(sr);

                return report;
            }
        }

        private void ManipulateStandardColumns(ref DataTable dt)
        {
            using (TracerX.CallEnder ce = RALRAREXLog.Log.InfoCall())
            {
                // Add a requestTime column that formats nicely.
                if (dt.Columns.Contains("eventTime"))
                {
                    // DataColumnCollection.Add throws if a RequestTime column already exists, and
                    // the cast below needs every eventTime to be a non-null Int64.
                    dt.Columns.Add("RequestTime", typeof(DateTime));
                    foreach (DataRow row in dt.Rows)
                    {
                        UInt64 ct = UsefulFunctions.ColumnToUInt64((Int64)row["eventTime"]);
                        row["RequestTime"] = UsefulFunctions.CTimeToDateTime(ct);
                    }
                }

                // Strip out the domain if there's just one.
                string st = "";
                if (dt.Columns.Contains("userName"))
                {
                    bool theSame = true;
                    foreach (DataRow row in dt.Rows)
                    {
                        string s = UsefulFunctions.ColumnToString(row["userName"]);
                        int slash = s.IndexOf('\\');
                        if (slash < 0)
                        {
                            theSame = false;
                            break;
                        }
                        // The first row fixes the prefix that every later row must match, and the
                        // comparison is case-sensitive.
                        if (st.Length == 0)
                            st = s.Substring(0, slash);
                        else
                            if (st != s.Substring(0, slash))
                            {
                                theSame = false;
                                break;
                            }
                    }

                    // Replace the full username with just the userName.
                    if (theSame)
                        foreach (DataRow row in dt.Rows)
                        {
                            string s = UsefulFunctions.ColumnToString(row["userName"]);
                            row["userName"] = s.Substring(s.IndexOf('\\') + 1);
                        }
                }

                RALRAREXLog.Log.Info("Leaving FileSureJob::ManipulateStandardColumns");
            }
        }

        /// <summary>
        /// Builds a LocalReport from a SQLite connection. It loads the definition and config, fills
        /// a table with at most MaxRecordsToQuery rows of the built query, reshapes it, and binds
        /// it as AuditingData_RawData with only a SubHeader parameter. When the query fails it logs
        /// and returns null; it does not apply CleanSelect.
        /// </summary>
        private LocalReport SetupLocalReport(SQLiteConnection conn)
        {
            using (TracerX.CallEnder ce = RALRAREXLog.Log.InfoCall())
            {
                RALRAREXLog.Log.Info("FileSureJob::SetupLocalReport");

                LocalReport report = LoadReportFromFile();

                m_rc = new Utility.ReportConfig();
                m_rc.LoadConfiguration(report);
                Dictionary<string, string> replacements = SetupDictionary();

                // Create our SQL query dataset.
                string selectQuery = BuildSelectString();
                SQLiteDataAdapter da = new SQLiteDataAdapter(selectQuery, conn);
                Int32 iMax = WorkSureCommon.WorkSureConfiguration.MaxRecordsToQuery;

                DataTable dt = new DataTable();
                try
                {
                    // Starts at the first record and stops after iMax rows; DbDataAdapter treats a
                    // maximum of 0 as no limit.
                    da.Fill(0, iMax, dt);
                }
                catch (Exception e)
                {
                    RALRAREXLog.Log.Error(e);
                    string st = String.Format("Error processing job {0}.  Details: {1}", m_jobName, e.Message);
                    RALRAREXLog.Log.Error(st);

                    return null;
                }

                ManipulateStandardColumns(ref dt);

                // Setup the local report.
                string subHeader = UsefulFunctions.MergeIgnoreCase(m_rc.m_subHeaderStr, replacements);
                ReportDataSource rds = new ReportDataSource();
                rds.Name = "AuditingData_RawData";
                rds.Value = dt;
                report.DataSources.Clear();
                report.DataSources.Add(rds);
                ReportParameter[] parameters = new ReportParameter[1] { new ReportParameter("SubHeader", subHeader) };
                report.SetParameters(parameters);

                RALRAREXLog.Log.Info("Leaving FileSureJob::SetupLocalReport");

                return report;
            }
        }

        /// <summary>
        /// Shows the job in a ReportViewer. The query runs through WorkSureDatabase.RunQuery, and a
        /// null table raises an exception that carries RunQuery's message. The definition is loaded
        /// here only to read m_rc, because the viewer loads its own copy from m_reportPath. The
        /// report name override is not applied on this path.
        /// </summary>
        public void RunReport(WorkSureDatabase wsd, ReportViewer rv)
        {
            // Build the select string that corresponds to our saved values.
            using (TracerX.CallEnder ce = RALRAREXLog.Log.InfoCall())
            {
                RALRAREXLog.Log.Info("Building database for report: " + m_jobName);

                LocalReport report = LoadReportFromFile();

                m_rc = new ReportConfig();
                m_rc.LoadConfiguration(report);
                Dictionary<string, string> replacements = SetupDictionary();

                //Fill our DataSet adaptively.
                string selectQuery = BuildSelectString();
                selectQuery = CleanSelect(selectQuery);
                RALRAREXLog.Log.Info("Select string: " + selectQuery);
                string msg = "";
                DataTable dt = wsd.RunQuery(selectQuery, ref msg);

                if (dt == null)
                {
                    string st = String.Format("Error processing job {0}.  Details: {1}", m_jobName, msg);
                    RALRAREXLog.Log.Error(st);
                    throw new Exception(st);
                }

                ManipulateStandardColumns(ref dt);

                string subHeader = UsefulFunctions.MergeIgnoreCase(m_rc.m_subHeaderStr, replacements);
                string reportName = UsefulFunctions.MergeIgnoreCase(m_rc.m_name, replacements);

                // Setup the local report.
                ReportDataSource rds = new ReportDataSource();
                rds.Name = "DataSet1";
                rds.Value = dt;
                ReportParameter[] parameters = new ReportParameter[3]
                { 
                    new ReportParameter("SubHeader", subHeader),
                    new ReportParameter("ReportName", reportName),
                    new ReportParameter("TopRight", WorkSureCommon.WorkSureConfiguration.ReportsTagline)
                };

                // Reset clears the viewer's previous report before the path, the data source named
                // DataSet1 and the three parameters are set. The parameters come after ReportPath
                // so that they apply to that definition.
                rv.Reset();
                rv.LocalReport.ReportPath = m_reportPath;
                rv.LocalReport.DataSources.Clear();
                rv.LocalReport.DataSources.Add(rds);
                rv.LocalReport.SetParameters(parameters);
                rv.ProcessingMode = ProcessingMode.Local;

                rv.RefreshReport(); // Forces report to refresh...
            }
        }

        /// <summary>
        /// Swaps the typographic right single quote for an ASCII apostrophe, so text pasted as
        /// ’abc’ becomes the SQL literal 'abc'; left single quotes are left unchanged.
        /// </summary>
        private string CleanSelect(string sql)
        {
            // Make the characters that don't print out good into ones that do...
            return sql.Replace('’', '\'');
        }

        /// <summary>
        /// Runs the job without a viewer and returns the full path of a new file in the temp
        /// folder, or an empty string when the query fails or the file can't be written. XML, CSV
        /// and HTML40 write the raw table through DataTableExport without the report layout. The
        /// other types render the definition, using m_reportNameOverRide as the report name when it
        /// is set.
        /// </summary>
        public string RunReport(WorkSureDatabase wsd)
        {
            // Build the select string that corresponds to our saved values.
            using (TracerX.CallEnder ce = RALRAREXLog.Log.InfoCall())
            {
                RALRAREXLog.Log.Info("Building database for report: " + m_jobName);

                LocalReport report = LoadReportFromFile();

                m_rc = new ReportConfig();
                m_rc.LoadConfiguration(report);
                Dictionary<string, string> replacements = SetupDictionary();

                //Fill our DataSet adaptively.
                string selectQuery = BuildSelectString();
                selectQuery = CleanSelect(selectQuery);

                RALRAREXLog.Log.Info("Select string: " + selectQuery);
                string msg = "";
                DataTable dt = wsd.RunQuery(selectQuery, ref msg);

                if (dt == null)
                {
                    string st = String.Format("Error processing job {0}.  Details: {1}", m_jobName, msg);
                    RALRAREXLog.Log.Error(st);
                    return "";
                }

                ManipulateStandardColumns(ref dt);

                string subHeader = UsefulFunctions.MergeIgnoreCase(m_rc.m_subHeaderStr, replacements);
                string reportName = UsefulFunctions.MergeIgnoreCase(m_rc.m_name, replacements);

                // Setup the local report.
                ReportDataSource rds = new ReportDataSource();
                rds.Name = "DataSet1";
                rds.Value = dt;

                // Check to see if we're just doing a file dump, and leave if so.
                if (m_reportType == ReportDataType.XML)
                {
                    // We just build an XML file from the DataTable and get out of here.
                    string outfile = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(Path.GetRandomFileName(), "xml"));
                    DataTableExport.ExportToXML(dt, outfile);
                    return outfile;
                }
                else
                    if (m_reportType == ReportDataType.CSV)
                    {
                        // We just build a CSV file from the DataTable and get out of here.
                        string outfile = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(Path.GetRandomFileName(), "csv"));
                        DataTableExport.ExportToCSV(dt, outfile);
                        return outfile;
                    }
                    else
                        if (m_reportType == ReportDataType.HTML40)
                        {
                            // We just build an HTML file from the DataTable and get out of here.
                            string outfile = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(Path.GetRandomFileName(), "htm"));
                            DataTableExport.ExportToHTML(dt, outfile);
                            return outfile;
                        }
                        else
                        {

                            // Setup the local report.
                            if (!string.IsNullOrEmpty(m_reportNameOverRide))
                                reportName = UsefulFunctions.MergeIgnoreCase(m_reportNameOverRide, replacements);
                            else
                                reportName = UsefulFunctions.MergeIgnoreCase(m_rc.m_name, replacements);

                            rds.Value = dt;
                            report.DataSources.Clear();
                            report.DataSources.Add(rds);
                            ReportParameter[] parameters = new ReportParameter[3]
                            { 
                                new ReportParameter("SubHeader", subHeader),
                                new ReportParameter("ReportName", reportName),
                                new ReportParameter("TopRight", WorkSureCommon.WorkSureConfiguration.ReportsTagline)
                            };
                            report.SetParameters(parameters);

                            Warning[] warnings = null;
                            string[] streamIds = null;
                            string mimeType = "";
                            string encoding = "";
                            string extension = "";
                            string renderFormat = "";

                            // Render the report to a byte[] and export.
                            switch (m_reportType)
                            {
                                // Maps the job type to the renderer's format name; a type that is
                                // not listed leaves the format empty.
                                case ReportDataType.PDF: renderFormat = "PDF"; break;
                                case ReportDataType.Excel: renderFormat = "Excel"; break;
                                case ReportDataType.XML: renderFormat = "XML"; break;
                                case ReportDataType.CSV: renderFormat = "CSV"; break;
                                case ReportDataType.Image: renderFormat = "IMAGE"; break;
                                case ReportDataType.HTML40: renderFormat = "HTML40"; break;
                            }

                            byte[] bytes = null;
                            try
                            {
                                // A rendering error is only logged. bytes then stays null, the
                                // write below throws, and the method returns an empty string.
                                bytes = report.Render(renderFormat, null, out mimeType, out encoding, out extension, out streamIds, out warnings);
                            }
                            catch (Exception e)
                            {
                                RALRAREXLog.Log.Error(e);
                            }

                            // Render returns the extension without a dot, for example pdf, so the
                            // random name ends in .pdf.
                            string outFile = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(Path.GetRandomFileName(), extension));
                            FileStream stream = null;
                            try
                            {
                                stream = new FileStream(outFile, FileMode.Create);
                                stream.Write(bytes, 0, bytes.Length);
                                stream.Close();
                            }
                            catch (Exception e)
                            {
                                RALRAREXLog.Log.Error(e);
                                if (stream != null)
                                    stream.Close();
                                return "";
                            }

                            RALRAREXLog.Log.Info("Leaving FileSureJob::RunReport with just a conn");

                            return outFile;
                        }
            }
        }

        /// <summary>
        /// Renders from a SQLiteDataReader on the given connection, with no row cap, no CleanSelect
        /// and no ManipulateStandardColumns. It returns the temp file path, or an empty string if
        /// writing fails. Render errors are not caught here and reach the caller once the reader is
        /// closed.
        /// </summary>
        public string RunReportWithReader(SQLiteConnection conn)
        {
            // Build the select string that corresponds to our saved values.
            using (TracerX.CallEnder ce = RALRAREXLog.Log.InfoCall())
            {
                LocalReport report = LoadReportFromFile();

                m_rc = new ReportConfig();
                m_rc.LoadConfiguration(report);
                Dictionary<string, string> replacements = SetupDictionary();

                //Fill our DataSet adaptively.
                string selectQuery = BuildSelectString();

                // Hack to add the missing column if it's not there to make pre-beta cases work.
                SQLiteCommand c = new SQLiteCommand("Select count(RequestTime) from AuditRecords;", conn);
                // The probe query fails when AuditRecords has no RequestTime column, but any other
                // failure, such as a missing table, is treated the same way.
                bool requestTimeMissing = false;
                try
                {
                    c.ExecuteNonQuery();
                    requestTimeMissing = false;
                }
                catch (Exception)
                {
                    requestTimeMissing = true;
                }
                c.Dispose();

                // Only in that case is the database itself changed: a Text RequestTime column is
                // added and filled with datetime(eventtime, 'unixepoch'), SQLite's UTC text form
                // of the epoch seconds. The change persists, so later runs find the column and
                // skip this step.
                if (requestTimeMissing && selectQuery.Contains("eventTime"))
                {
                    SQLiteCommand c1 = new SQLiteCommand("Alter table AuditRecords Add RequestTime Text;", conn);
                    c1.ExecuteNonQuery();
                    SQLiteCommand c2 = new SQLiteCommand("Update AuditRecords Set RequestTime = datetime(eventtime, 'unixepoch');", conn);
                    c2.ExecuteNonQuery();
                    c1.Dispose();
                    c2.Dispose();
                }

                SQLiteCommand cmd = new SQLiteCommand(selectQuery, conn);
                // The reader stays open while Render consumes it, and the finally block below
                // closes it together with its command.
                SQLiteDataReader reader = cmd.ExecuteReader();

                // Setup the local report.
                string subHeader = UsefulFunctions.MergeIgnoreCase(m_rc.m_subHeaderStr, replacements);
                ReportDataSource rds = new ReportDataSource();
                rds.Name = "AuditingData_RawData";
                // Bound under the same data source name and with the same single SubHeader
                // parameter as in SetupLocalReport.
                rds.Value = reader;
                report.DataSources.Clear();
                report.DataSources.Add(rds);
                ReportParameter[] parameters = new ReportParameter[] { new ReportParameter("SubHeader", subHeader) };
                report.SetParameters(parameters);

                Warning[] warnings = null;
                string[] streamIds = null;
                string mimeType = "";
                string encoding = "";
                string extension = "";
                string renderFormat = "";

                // Render the report to a byte[] and export.
                switch (m_reportType)
                {
                    case ReportDataType.PDF: renderFormat = "PDF"; break;
                    case ReportDataType.Excel: renderFormat = "Excel"; break;
                    case ReportDataType.XML: renderFormat = "XML"; break;
                    case ReportDataType.CSV: renderFormat = "CSV"; break;
                    case ReportDataType.Image: renderFormat = "IMAGE"; break;
                    case ReportDataType.HTML40: renderFormat = "HTML40"; break;
                }
                byte[] bytes = null;
                try
                {
                    bytes = report.Render(renderFormat, null, out mimeType, out encoding, out extension, out streamIds, out warnings);
                }
                finally
                {
                    reader.Close();
                    cmd.Dispose();
                }

                string path = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(Path.GetRandomFileName(), extension));
                FileStream stream = null;
                try
                {
                    stream = new FileStream(path, FileMode.Create);
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }
                catch (Exception e)
                {
                    RALRAREXLog.Log.Error(e);
                    if (stream != null)
                        stream.Close();
                    return "";
                }

                RALRAREXLog.Log.Info("Leaving RunReportWithReader");

                return path;
            }
        }

    }
}
