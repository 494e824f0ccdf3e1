/*
 * Shows six "Top 5" pie charts, each paired in m_dashboard with a DashboardQuery that holds a
 * summary query, a drill-in query template and the latest result table. A lowest-priority worker
 * thread sleeps five seconds, runs every summary query against a cloned database, stores each
 * DataTable on its DashboardQuery and records the total row count. The form's timer (5000 ms) runs
 * on the UI thread: it pushes whatever tables are stored into the charts and decides when to start
 * another worker. The worker writes DashboardQuery.Data and the UI thread reads it, so the two
 * share that state. Hovering a slice writes its argument and time into the chart's bottom title,
 * and double-clicking one builds a filtered query and asks the parent console to switch to its
 * "Interactive" view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using WorkSurePlugInBase;
using Utility;
using TracerX;
using WorkSureCommon;

namespace WorkSureConsole
{
    public partial class DashboardDlg : Form, WorkSurePlugInBase.IWorkSureView
    {
        /// <summary>
        /// Set only through SetParent; DrillIn calls SwitchView on it, so SetParent must run before
        /// any slice is double-clicked.
        /// </summary>
        private IWorkSureConsole m_parent = null;
        /// <summary>
        /// Never queried directly; each refresh hands a fresh clone of it to the worker thread,
        /// which closes that clone's connection when done.
        /// </summary>
        WorkSureDatabase m_wsd = null;
        /// <summary>
        /// Single map that drives querying, drawing, export and drill-in; the chart that raised an
        /// event is the key used to find its queries.
        /// </summary>
        private Dictionary<ChartControl, DashboardQuery> m_dashboard;
        /// <summary>
        /// Written by the worker after all queries finish; a value of zero makes the timer retry
        /// after 30 seconds instead of waiting the full update rate.
        /// </summary>
        int m_iTotalRowCount = 0;
        /// <summary>
        /// Starts at construction time because the constructor already launches the first refresh.
        /// </summary>
        private DateTime m_lastTableUpdate = DateTime.Now;
        private bool m_bForceUpdate = false;

        /// <summary>
        /// Setting this true makes the next timer tick start a refresh regardless of elapsed time;
        /// the tick then clears it.
        /// </summary>
        public bool ForceUpdate
        {
           get { return m_bForceUpdate; }
           set { m_bForceUpdate = value; }
        }

        public DashboardDlg( WorkSureDatabase wsd)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                m_wsd = wsd;
                InitializeComponent();

                // The ArgumentDataMember must be a column name in the DataTable that is
                // used for FIRST label and data ponts when the click is hot.
                m_dashboard = new Dictionary<ChartControl, DashboardQuery>();
                // Each summary query must return the slice label as column 0 and the seconds as
                // column 1 named "Time", because UpdateChart binds column 0 as the argument and
                // "Time" as the value. The drill-in query's {0} receives the clicked slice's
                // label.
                m_dashboard.Add(ccApplications,
                    new DashboardQuery("TopProcess", 
                        "Select distinct(process) Process, sum(executionTime) 'Time' from WorkSure where Process <> 'Idle' group by process order by Time desc limit 5",
                        "Select DateTime(eventTime) Time, User, Machine, Process, SecondsToShortSpan(executiontime) Span, Title from WorkSure where IsDuringWorkingHours(eventTime) and Process = '{0}'"));

                m_dashboard.Add(ccWebSites,
                    new DashboardQuery("TopWebSites", 
                        "Select distinct(DomainFromUrl(URL)) domain, sum(executionTime) Time from WorkSure where domain <> '' group by domain order by Time desc limit 5",
                        "Select DateTime(eventTime) Time, DomainFromUrl(URL) Domain, User, SecondsToShortSpan(executiontime) Span, Title, URL from WorkSure where domain = '{0}' "));

                m_dashboard.Add(ccIdleUsers,
                    new DashboardQuery("IdleUsers", 
                        "Select user, sum(executiontime) Time from WorkSure where process = 'Idle'  and IsDuringWorkingHours(eventTime) group by user order by Time desc limit 5",
                        "Select DateTime(eventTime) Time, User, Machine, SecondsToShortSpan(executiontime) Span, Title from WorkSure where process = 'Idle'  and IsDuringWorkingHours(eventTime) and user = '{0}'"));

                m_dashboard.Add(ccActiveUsers,
                    new DashboardQuery("ActiveUsers", 
                        "Select user, sum(executiontime) Time from WorkSure where process <> 'Idle'  and IsDuringWorkingHours(eventTime) group by user order by Time desc limit 5",
                        "Select DateTime(eventTime) Time, User, Machine, Process, SecondsToShortSpan(executiontime) Span, Title from WorkSure where process <> 'Idle'  and IsDuringWorkingHours(eventTime) and user = '{0}'"));

                m_dashboard.Add(ccSocialMediaUsers,
                    new DashboardQuery("SocialNetwork", 
                        "Select SocialDomainFromUrl(URL) Domain, Sum(executionTime) Time from WorkSure where Domain <>'' group by Domain order by Time desc limit 5",
                        "Select DateTime(eventTime) Time, User, Machine, SecondsToShortSpan(executiontime) Span, SocialDomainFromUrl(URL) Domain, Title, URL from WorkSure where Domain = '{0}'"));

                m_dashboard.Add(ccDocuments,
                    new DashboardQuery("TopDocuments", 
                        "Select distinct(Title) document, sum(executionTime) Time from WorkSure where process <> 'Idle' and Document <> '' group by Document order by Time desc limit 5",
                        "Select DateTime(eventTime) Time, User, Machine, Process, SecondsToShortSpan(executiontime) Span, Title Document from WorkSure where process <> 'Idle' and Document = '{0}'"));

                // First refresh; it uses the same thread setup as the timer path, so the charts
                // stay on "Loading..." for at least the five-second delay plus query time.
                RALRAREXThreadManagment ralrarex = new RALRAREXThreadManagment("Dashboard queries");
                ralrarex.m_thread = new System.Threading.Thread(Wait5SecsThenUpdateTables);
                ralrarex.m_thread.Priority = System.Threading.ThreadPriority.Lowest;
                ralrarex.m_thread.Start(WorkSureDatabase.Clone( m_wsd));
            }
        }

        #region IWorkSureView
        public string NavBarName() { return "Top 5"; }

        public void LoadSettings() { }
        
        public void SaveSettings() { }
        
        public void HandleGreyItems() { }
        
        public void SetParent(IWorkSureConsole m) { m_parent = m; }
        
        public string BackgroundTaskStatus() { return ""; }

        /// <summary>
        /// Redraws from the cached tables only; no query is rerun here.
        /// </summary>
        public void SettingsUpdated()
        {
            UpdateCharts();
        }

        public void Shutdown() { }
        #endregion

        /// <summary>
        /// Returns "" until all six charts are registered; otherwise the count followed by
        /// "|name|data" per chart, e.g. "6|TopProcess|...|TopWebSites|...", with the same pipe used
        /// inside each DSV table.
        /// </summary>
        public string DashboardsAsString
        {
            get
            {
                if (m_dashboard == null || m_dashboard.Count < 6)
                    return "";

                string sRet = m_dashboard.Count.ToString(); // drop in front version number
                foreach (KeyValuePair<ChartControl, DashboardQuery> kvp in m_dashboard)
                {
                    sRet  += "|" + kvp.Value.Name;
                    string sData = DataTableExport.DataTableToDSVString(kvp.Value.Data, '|');
                    sRet += "|" + sData;
                }
                return sRet;
            }
        }

        private void DashboardDlg_Load(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // " \n " gives each title two lines up front, matching the two-line
                // label-plus-time text written later.
                ccApplications.Titles[0].Text = " \n ";
                ccWebSites.Titles[0].Text = " \n ";
                ccIdleUsers.Titles[0].Text = " \n ";
                ccActiveUsers.Titles[0].Text = " \n ";
                ccSocialMediaUsers.Titles[0].Text = " \n ";
                ccDocuments.Titles[0].Text = " \n ";

                // Data is normally still null here, and UpdateChart returns early on null, so the
                // "Loading..." text remains.
                UpdateCharts();
            }
        }

        /// <summary>
        /// Worker-thread entry point; obj is the database clone passed to Thread.Start.
        /// </summary>
        private void Wait5SecsThenUpdateTables(object obj)
        {
            System.Threading.Thread.Sleep(5000);
            UpdateTables((WorkSureDatabase)obj);
        }

        private void UpdateTables(WorkSureDatabase wsd)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                if (wsd == null)
                    return;

                // Read once so all six queries use the same date range.
                ReportDateRange rdr = (ReportDateRange)WorkSureConfiguration.InteractiveDataRange;

                int iRowCount = 0;
                string s = "";
                foreach (KeyValuePair<ChartControl, DashboardQuery> kvp in m_dashboard)
                {
                    string sql = WorkSureConsoleCommon.ModifySQL(kvp.Value.Query, rdr);
                    // A null result is still stored; the chart then keeps its previous drawing
                    // because UpdateChart ignores null tables.
                    kvp.Value.Data = wsd.RunQuery(sql, ref s);
                    if (kvp.Value.Data != null)
                    {
                        iRowCount += kvp.Value.Data.Rows.Count;
                    }
                }
                wsd.CloseConnection();
                // Published only after every query and the connection close, so the timer never
                // sees a partial count.
                m_iTotalRowCount = iRowCount;
            }
        }

        /// <summary>
        /// Null table: nothing changes. Empty table: "No data." and a blank title. Cursor over any
        /// chart element: skipped so the slices and title don't change under the user. Otherwise
        /// the table is bound to the first series.
        /// </summary>
        private void UpdateChart(ChartControl cc, DataTable dt)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                if (dt == null)
                    return;

                if (dt.Rows.Count == 0)
                {
                    cc.EmptyChartText.Text = "No data.";
                    cc.Series[0].DataSource = null;
                    cc.Titles[0].Text = "";
                    return;
                }

                // update points only if there is data
                // check cursor position in the client, do not update if the cursor is in one of the 'slices'
                Point p = cc.PointToClient(Cursor.Position);
                object[] o = cc.HitTest(p.X, p.Y);
                if (o.Length > 0)
                {
                    return;
                }

                // set the series DataSource and series points binding
                cc.Series[0].DataSource = dt;
                cc.Series[0].ArgumentDataMember = dt.Columns[0].ColumnName;
                cc.Series[0].ValueScaleType = ScaleType.Numerical;
                cc.Series[0].ValueDataMembers.AddRange(new string[] { "Time" });
                // Title shows the top row; e.g. ("notepad", 3725.6) truncates to 3725 seconds, a
                // TimeSpan of 1 h 2 min 5 s. A non-string label becomes null and prints as empty.
                string arg = dt.Rows[0][0] as string;
                double val = Convert.ToDouble(dt.Rows[0][1]);
                int truncated = Convert.ToInt32(Math.Truncate(val));
                string txt = string.Format("{0}\n{1}",arg, UsefulFunctions.TimeSpanToPrettyString(new TimeSpan(0,0,truncated)));
                cc.Titles[0].Text = txt;
                // Reapplied on every draw, so a palette change in the configuration shows on the
                // next tick.
                cc.PaletteName = WorkSureConfiguration.ChartPaletteName;
            }
        }

        private void UpdateCharts()
        {
            foreach (KeyValuePair<ChartControl, DashboardQuery> kvp in m_dashboard)
            {
                UpdateChart(kvp.Key, kvp.Value.Data);
            }
        }

        /// <summary>
        /// Runs on the UI thread every timer interval. A refresh starts when more minutes than
        /// DashboardUpdateRate have passed, when over 30 seconds have passed and the last finished
        /// refresh returned no rows, or when forced. The row count stays from the previous refresh
        /// until the new worker finishes.
        /// </summary>
        private void tmUpdateCharts_Tick(object sender, EventArgs e)
        {
            if ((DateTime.Now - m_lastTableUpdate).TotalMinutes > WorkSureConfiguration.DashboardUpdateRate || 
               (((DateTime.Now - m_lastTableUpdate).TotalSeconds > 30) && m_iTotalRowCount == 0) ||
               m_bForceUpdate)
            {
                // Stamped when the worker starts, not when it finishes, so a slow query run still
                // counts as the latest update.
                m_lastTableUpdate = DateTime.Now;
                RALRAREXThreadManagment ralrarex = new RALRAREXThreadManagment("Dashboard queries");
                ralrarex.m_thread = new System.Threading.Thread(Wait5SecsThenUpdateTables);
                ralrarex.m_thread.Priority = System.Threading.ThreadPriority.Lowest;
                ralrarex.m_thread.Start(WorkSureDatabase.Clone(m_wsd));
                m_bForceUpdate = false;
            }
            // Runs on every tick, refresh or not, so tables finished by the worker appear within
            // one interval.
            UpdateCharts();
        }

        /// <summary>
        /// Point tags hold the DataRowView each slice was bound from, so drv[0] is the label and
        /// drv[1] the seconds. Off a slice, the title returns to the first point, the largest since
        /// every summary query orders by Time descending.
        /// </summary>
        private void ccObjectHotTracked(object sender, HotTrackEventArgs e)
        {
            ChartControl cc = (ChartControl)sender;
            SeriesPoint sp = e.AdditionalObject as SeriesPoint;
            DataRowView drv = null;
            if (sp != null)
            {
                drv = (DataRowView)sp.Tag;
            }
            else
            {
                // Nothing is bound yet, or the table was empty, so the current title is kept.
                if (cc.Series[0].Points.Count == 0)
                    return;
                drv = (DataRowView)cc.Series[0].Points[0].Tag;
            }
            float val = Convert.ToSingle(drv[1]);
            int truncated = Convert.ToInt32(Math.Truncate(val));
            string txt = string.Format("{0}\n{1}", drv[0], UsefulFunctions.TimeSpanToPrettyString(new TimeSpan(0, 0, truncated)));
            cc.Titles[0].Text = txt;
        }

        private void ccApplications_ObjectHotTracked(object sender, HotTrackEventArgs e)
        {
            ccObjectHotTracked(sender, e);
        }

        private void ccActiveUsers_ObjectHotTracked(object sender, HotTrackEventArgs e)
        {
            ccObjectHotTracked(sender, e);
        }

        private void ccIdleUsers_ObjectHotTracked(object sender, HotTrackEventArgs e)
        {
            ccObjectHotTracked(sender, e);
        }

        private void ccSocialMediaUsers_ObjectHotTracked(object sender, HotTrackEventArgs e)
        {
            ccObjectHotTracked(sender, e);
        }

        private void ccDocuments_ObjectHotTracked(object sender, HotTrackEventArgs e)
        {
            ccObjectHotTracked(sender, e);
        }

        private void ccWebSites_ObjectHotTracked(object sender, HotTrackEventArgs e)
        {
            ccObjectHotTracked(sender, e);
        }

        /// <summary>
        /// Acts only when the double-click lands on a series point; clicks on the title, legend or
        /// background do nothing.
        /// </summary>
        private void DrillIn(object sender, MouseEventArgs e, int chartIndex)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // on double click switch to interactive, show similar chart!!
                ChartControl cc = (ChartControl)sender;
                ChartHitInfo hi = cc.CalcHitInfo(e.Location);
                if (hi == null || hi.Series == null || hi.SeriesPoint == null)
                    return;

                DashboardQuery q = m_dashboard[cc];
                string val = hi.SeriesPoint.Argument;

                // Single quotes are doubled so the label stays one SQL literal, e.g. O'Brien
                // becomes O''Brien.
                string s = string.Format(q.DrillInQuery, (val ?? string.Empty).Replace("'", "''"));
                // The same date-range rewrite as the summary queries, so the detail rows match the
                // period the chart showed.
                s = WorkSureConsoleCommon.ModifySQL(s, (ReportDateRange)WorkSureConfiguration.InteractiveDataRange);
                m_parent.SwitchView("Interactive", s);
            }
        }

        private void ccApplications_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DrillIn(sender, e, 0);
        }

        private void ccActiveUsers_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DrillIn(sender, e, 1);
        }

        private void ccIdleUsers_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DrillIn(sender, e, 2);
        }

        private void ccSocialMediaUsers_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DrillIn(sender, e, 3);
        }

        private void ccDocuments_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DrillIn(sender, e, 4);
        }

        private void ccWebSites_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DrillIn(sender, e, 5);
        }

    }
}
