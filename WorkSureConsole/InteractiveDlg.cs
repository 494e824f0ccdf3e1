/*
 * Hosts the Interactive view in the console: it fills the date-range combo, and when LoadSettings
 * is called it selects the stored range and loads the named queries. SQL runs through the
 * WorkSureDatabase, and the resulting table is bound to the grid. Picking a named query rewrites
 * its SQL for the stored interactive range with ModifySQL before running it, while SQL typed in
 * the box runs unchanged. The range combo writes straight to the configuration, so later named
 * queries use the new range. The named-query list is reread from the queries file after the edit
 * dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Utility;
using WorkSureCommon;
using WorkSurePlugInBase;

namespace WorkSureConsole
{
    /// <summary>
    /// The Interactive view: runs a SQL text on the database and shows the rows, or the error.
    /// The named queries run within the interactive date range.
    /// </summary>
    public partial class InteractiveDlg : Form, IWorkSureView
    {
        private WorkSureDatabase m_wsd;
        private IWorkSureConsole m_parent;
        /// <summary>
        /// Replaced by LoadQueries, which never leaves it null, even when the file is absent or
        /// does not hold a List&lt;TwoStrings&gt;.
        /// </summary>
        private List<TwoStrings> m_queries = new List<TwoStrings>();

        public InteractiveDlg(WorkSureDatabase wsd)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                InitializeComponent();
                m_wsd = wsd;

                cbRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOfHour, "Previous hour"));
                cbRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOfDay, "Previous day"));
                cbRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOf7Days, "Previous 7 days"));
                cbRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOf30Days, "Previous 30 days"));
                cbRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOfDay12Hour, "Since beginning of day"));
                cbRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOfWeek, "Since beginning of week"));
                cbRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOfMonth, "Since beginning of month"));
                cbRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOfQuarter, "Since beginning of quarter"));
                cbRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOfYear, "Since beginning of year"));
            }
        }

        #region IWorkSureView
        public string NavBarName() { return "Interactive"; }

        public void SetParent(IWorkSureConsole m) { m_parent = m; }

        public void LoadSettings()
        {
            // If no item matches the stored range, the combo stays unselected. Changing the
            // selection fires cbRange_SelectedIndexChanged, which writes the same value back.
            WinFormFunctions.SelectIntString(cbRange, WorkSureConfiguration.InteractiveDataRange);
            LoadQueries();
        }

        public void SaveSettings() { }

        public string BackgroundTaskStatus() { return ""; }

        public void SettingsUpdated() { }

        public void Shutdown() { }

        public void HandleGreyItems()
        {
            bnRun.Enabled = tbSQL.Text.Trim().Length > 0;
        }
        #endregion

        /// <summary>
        /// Reads the named queries from the queries file, the one that DefineQueryDlg saves.
        /// </summary>
        private void LoadQueries()
        {
            // Cleared first so that a missing file or a failed or mistyped load gives an empty
            // list rather than keeping the previous one.
            m_queries = null;
            if (File.Exists(WorkSureConfiguration.QueriesFile))
                m_queries = UsefulFunctions.LoadFromFile(WorkSureConfiguration.QueriesFile) as List<TwoStrings>;
            if (m_queries == null)
                m_queries = new List<TwoStrings>();

            cbQueries.Items.Clear();
            foreach (TwoStrings query in m_queries)
                cbQueries.Items.Add(query);
        }

        /// <summary>
        /// Runs the SQL as it is and shows its rows, or the error.
        /// </summary>
        public void RunSQL(string sql)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // Writing the text fires tbSQL_TextChanged, so Run is enabled to match the text
                // before the query starts.
                tbSQL.Text = sql;
                string msg = "";
                Cursor = Cursors.WaitCursor;
                // A null table is treated as failure, and msg is shown as the error. Binding null
                // to the grid clears it.
                DataTable dt = m_wsd.RunQuery(sql, ref msg);
                Cursor = Cursors.Default;
                dgvResults.DataSource = dt;
                lblMessage.Text = dt == null ? "Error: " + msg : dt.Rows.Count + " rows";
                HandleGreyItems();
            }
        }

        private void bnRun_Click(object sender, EventArgs e)
        {
            RunSQL(tbSQL.Text);
        }

        private void cbQueries_SelectedIndexChanged(object sender, EventArgs e)
        {
            TwoStrings query = cbQueries.SelectedItem as TwoStrings;
            // Changing the range does not rerun the shown query. The new range applies only when a
            // query is picked again, and picking the same item again fires no event.
            if (query != null)
                RunSQL(WorkSureConsoleCommon.ModifySQL(query.m_str2, (ReportDateRange)WorkSureConfiguration.InteractiveDataRange));
        }

        private void cbRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When nothing is selected, -1 is stored as it is.
            WorkSureConfiguration.InteractiveDataRange = WinFormFunctions.SelectedIntString(cbRange).m_iValue;
        }

        private void bnEditQueries_Click(object sender, EventArgs e)
        {
            using (DefineQueryDlg dlg = new DefineQueryDlg(m_queries))
                dlg.ShowDialog(this);
            // OK saved the edited list; after Cancel the file still holds the old one.
            LoadQueries();
        }

        private void tbSQL_TextChanged(object sender, EventArgs e)
        {
            HandleGreyItems();
        }
    }
}
