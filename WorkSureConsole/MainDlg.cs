/*
 * Hosts each view as a borderless child form docked in one panel, with a toolbar button per view
 * whose Tag points back at it. ShowView makes exactly one view visible and checks its button. All
 * views share the one WorkSureDatabase connection opened here, which the menu handlers also query
 * for the timeline and license dialogs. A timer and every view switch refresh the status line from
 * the views' background work. On closing, each view saves its settings and shuts down before the
 * shared connection is closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Utility;
using WorkSureCommon;
using WorkSureConsole.Generic_Dialogs;
using WorkSurePlugInBase;

namespace WorkSureConsole
{
    /// <summary>
    /// The console's main window: it holds the views, shows one at a time, and opens the
    /// dialogs from its menu.
    /// </summary>
    public partial class MainDlg : Form, IWorkSureConsole
    {
        /// <summary>
        /// One connection shared by every view and by Query; it is closed only in
        /// MainDlg_FormClosing.
        /// </summary>
        private WorkSureDatabase m_wsd;
        private List<IWorkSureView> m_views;
        private IWorkSureView m_currentView;

        public MainDlg()
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                InitializeComponent();

                m_wsd = new WorkSureDatabase();
                m_views = new List<IWorkSureView>
                {
                    new DashboardDlg(m_wsd),
                    new RunReportDlg(m_wsd),
                    new InteractiveDlg(m_wsd)
                };

                foreach (IWorkSureView view in m_views)
                {
                    Form form = (Form)view;
                    // WinForms refuses to add a top-level form to another control's Controls, so
                    // TopLevel must be cleared before the Add below.
                    form.TopLevel = false;
                    form.FormBorderStyle = FormBorderStyle.None;
                    form.Dock = DockStyle.Fill;
                    pnlView.Controls.Add(form);

                    view.SetParent(this);
                    view.LoadSettings();

                    ToolStripButton button = new ToolStripButton(view.NavBarName());
                    // The Tag links the button back to its view; tsbView_Click and ShowView rely
                    // on it.
                    button.Tag = view;
                    button.Click += tsbView_Click;
                    tsViews.Items.Add(button);
                }
                // The first view in the list, the dashboard, is shown at start.
                ShowView(m_views[0]);
            }
        }

        private void ShowView(IWorkSureView view)
        {
            m_currentView = view;
            foreach (IWorkSureView v in m_views)
                ((Form)v).Visible = v == view;
            // The cast assumes every item in tsViews is a ToolStripButton; Tag is compared with
            // the view by reference.
            foreach (ToolStripButton button in tsViews.Items)
                button.Checked = button.Tag == view;
            HandleGreyItems();
        }

        public void SwitchView(string viewName, string param)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // Names are matched exactly against NavBarName; an unknown name leaves the current
                // view shown.
                IWorkSureView view = m_views.FirstOrDefault(v => v.NavBarName() == viewName);
                if (view == null)
                    return;
                ShowView(view);
                InteractiveDlg interactive = view as InteractiveDlg;
                // Only the interactive view uses param, as the SQL to run after switching; other
                // views ignore it.
                if (interactive != null && !string.IsNullOrEmpty(param))
                    interactive.RunSQL(param);
            }
        }

        private void HandleGreyItems()
        {
            // Non-empty statuses are joined, so "Running report" and "Exporting" give "Running
            // report; Exporting"; each view must return a string, not null, for the Length test.
            string status = string.Join("; ", m_views.Select(v => v.BackgroundTaskStatus()).Where(s => s.Length > 0));
            tsslStatus.Text = status.Length > 0 ? status : "Ready";
        }

        private void tsbView_Click(object sender, EventArgs e)
        {
            ShowView((IWorkSureView)((ToolStripButton)sender).Tag);
        }

        private void tmStatus_Tick(object sender, EventArgs e)
        {
            HandleGreyItems();
        }

        private void MainDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // Stopped first so that no tick queries views while they shut down.
                tmStatus.Stop();
                foreach (IWorkSureView view in m_views)
                {
                    view.SaveSettings();
                    view.Shutdown();
                }
                // Closed last, after every view has shut down, because the views were built with
                // this same connection.
                m_wsd.CloseConnection();
            }
        }

        /// <summary>
        /// The rows of the query; none when it fails.
        /// </summary>
        private DataTable Query(string sql)
        {
            // The error text is discarded; RunQuery has already logged it.
            string msg = "";
            return m_wsd.RunQuery(sql, ref msg) ?? new DataTable();
        }

        private void miTimeline_Click(object sender, EventArgs e)
        {
            // Each distinct machine and user pair becomes one entry with the agent port; a failed
            // query gives the dialog an empty list.
            List<TwoStringsInt> userMachines = Query("select distinct machine, user from WorkSure order by user, machine").Rows
                .Cast<DataRow>()
                .Select(r => new TwoStringsInt(UsefulFunctions.ColumnToString(r[0]), UsefulFunctions.ColumnToString(r[1]), WorkSureConfiguration.AgentPort))
                .ToList();
            using (TimeLineDlg dlg = new TimeLineDlg(userMachines))
                dlg.ShowDialog(this);
        }

        private void miDeploy_Click(object sender, EventArgs e)
        {
            // No machine's agent version is recorded anywhere, so every computer starts unknown.
            using (DeployWizardDlg dlg = new DeployWizardDlg(new Dictionary<string, string>()))
                dlg.ShowDialog(this);
        }

        private void miSMTP_Click(object sender, EventArgs e)
        {
            using (ConfigureSMTPDlg dlg = new ConfigureSMTPDlg())
                dlg.ShowDialog(this);
        }

        private void miProxy_Click(object sender, EventArgs e)
        {
            using (WebProxyDlg dlg = new WebProxyDlg())
                dlg.ShowDialog(this);
        }

        private void miLicense_Click(object sender, EventArgs e)
        {
            DataTable users = Query("select count(distinct user) from WorkSure");
            // The empty table of a failed query counts as zero users; otherwise the single count
            // cell, such as 12, is converted to int.
            int userCount = users.Rows.Count > 0 ? Convert.ToInt32(users.Rows[0][0]) : 0;
            using (RegisterDlg dlg = new RegisterDlg(new DorleMexCryptoLicense(), userCount))
                dlg.ShowDialog(this);
        }

        private void miMobile_Click(object sender, EventArgs e)
        {
            using (RegisterMobileDlg dlg = new RegisterMobileDlg())
                dlg.ShowDialog(this);
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the views still save their settings on exit.
            Close();
        }
    }
}
