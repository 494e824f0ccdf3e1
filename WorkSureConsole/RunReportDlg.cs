/*
 * Hosts the Reports view, a form where the user picks a report definition, a date range, machines,
 * delivery and schedule options, runs the report into the embedded ReportViewer and mails the
 * rendered output. The constructor starts a background thread that builds the report list from the
 * common and user folders, using on-disk caches, and then fills the report combo on the UI thread
 * through Invoke. Nearly every control event ends in HandleGreyItems, which recomputes which
 * controls are enabled. FromFormToJob turns the current control values into a WorkSureJob, and
 * that job runs the report. Settings persist in the registry through LoadSettings and
 * SaveSettings, and sent mail is queued on an SMTPPool whose pending count feeds
 * BackgroundTaskStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Utility;
using WorkSureCommon;
using TracerX;
using Microsoft.Reporting.WinForms;
using System.Net.Mail;
using System.Threading;
using System.Net;
using WorkSureConsole.Generic_Dialogs;

namespace WorkSureConsole
{
    public partial class RunReportDlg : Form, WorkSurePlugInBase.IWorkSureView
    {
        /// <summary>
        /// Builds the controls, then starts the report loader before the form is shown, so loading
        /// overlaps with form creation. RunReportDlg_Load later checks LoadingReports to decide
        /// whether it or the loader fills the report combo.
        /// </summary>
        public RunReportDlg(WorkSureDatabase wsd)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                InitializeComponent();

                m_wsd = wsd;
                m_reportConfigs = null;
                // m_reportConfigs stays null until LoadReports assigns its first list, so any code
                // reading it must first wait for the loader or check LoadingReports.
                m_loadReportsThread = new Thread(new ThreadStart(LoadReports));
                // Only this first load runs at BelowNormal priority; the threads started later by
                // LoadReportsDropdown and bnDownloadReports_Click keep the default priority.
                m_loadReportsThread.Priority = ThreadPriority.BelowNormal;
                m_loadReportsThread.Start();
                m_mailer = new SMTPPool(WorkSureConfiguration.ProductKeyName(), true);
            }
        }
        
        public bool LoadingReports
        {
            // True from Start until LoadReports returns; false before the first thread exists and
            // after it ends, including when it ends with an exception.
            get { return m_loadReportsThread != null && m_loadReportsThread.IsAlive; }
        }

        public bool SendingMail
        {
            // True while the SMTP pool still holds queued messages; BackgroundTaskStatus uses this
            // after LoadingReports.
            get { return m_mailer != null && m_mailer.MessagesPending > 0; }
        }

        WorkSureDatabase m_wsd;
        WorkSurePlugInBase.IWorkSureConsole m_parent;
        private List<ReportConfig> m_reportConfigs;
        Thread m_loadReportsThread;
        SMTPPool m_mailer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public string NavBarName() { return "Reports"; }
        public void SetParent(WorkSurePlugInBase.IWorkSureConsole m) { m_parent = m; }

        /// <summary>
        /// Report loading takes precedence over mail, so only one status shows at a time; an empty
        /// string means nothing is running in the background.
        /// </summary>
        public string BackgroundTaskStatus()
        {
            if (LoadingReports)
                return "Loading report definitions";

            if (SendingMail)
                return "Sending reports";

            return "";
        }

        public void SettingsUpdated() { }

        public void Shutdown()
        {
            // Tells the mail pool to stop sending; any messages still queued at that point may not
            // be delivered.
            m_mailer.StopSending();
        }

        /// <summary>
        /// Runs on a worker thread and builds m_reportConfigs in two passes: the common folder
        /// first, then the user folder, whose reports replace same-named common ones. Each pass
        /// reads a cached list only when the cache file is strictly newer than the newest .rdlc in
        /// that folder; otherwise it rescans and rewrites the cache. Example: if the newest .rdlc
        /// was written one minute after the cache, the cache is ignored and the folder is scanned
        /// again. The combo is filled at the end, but only if the form's handle already exists.
        /// </summary>
        private void LoadReports()
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // First look in common folder.
                string folder = WorkSureConfiguration.CommonReportsFolder;
                // A missing common folder is replaced by an empty path, and that empty path is
                // what NewestFile and RefreshReports receive below.
                if (!Directory.Exists(folder))
                    folder = "";

                m_reportConfigs = new List<ReportConfig>();
                if (File.Exists(WorkSureConfiguration.ReportConfigCache))
                {
                    // Load from cache if cache is newer than the RDLCs.
                    DateTime cacheTime = File.GetLastWriteTime(WorkSureConfiguration.ReportConfigCache);
                    DateTime reportTime = UsefulFunctions.NewestFile(folder, "*.rdlc");

                    if (cacheTime > reportTime)
                    {
                        m_reportConfigs = UsefulFunctions.LoadFromFile(WorkSureConfiguration.ReportConfigCache) as List<ReportConfig>;
                    }
                }

                // An empty list, whether there was no cache, the cache was stale, or the cache
                // held no entries, triggers a fresh scan of the folder.
                if (m_reportConfigs.Count == 0)
                {
                    // Load and cache.
                    m_reportConfigs = ReportsSupport.RefreshReports(folder);

                    // An empty scan result is not written, so the next load scans the common
                    // folder again rather than trusting an empty cache.
                    if (m_reportConfigs.Count > 0)
                    {
                        UsefulFunctions.SaveToFile(m_reportConfigs, WorkSureConfiguration.ReportConfigCache);
                    }
                }

                // Now look in user folder.  RDLCs in user may override those found in common folder.
                folder = WorkSureConfiguration.UsersReportsFolder;
                // The user pass is skipped when the path is not configured or the folder is
                // absent; the common list then stands alone.
                if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                {
                    List<ReportConfig> userReportConfigs = new List<ReportConfig>();
                    if (File.Exists(WorkSureConfiguration.UserReportConfigCache))
                    {
                        // Load from cache if cache is newer than the RDLCs.
                        DateTime cacheTime = File.GetLastWriteTime(WorkSureConfiguration.UserReportConfigCache);
                        DateTime reportTime = UsefulFunctions.NewestFile(folder, "*.rdlc");

                        if (cacheTime > reportTime)
                        {
                            userReportConfigs = UsefulFunctions.LoadFromFile(WorkSureConfiguration.UserReportConfigCache) as List<ReportConfig>;
                        }
                    }

                    // Unlike the common pass, the user cache is written even when the scan finds
                    // no reports.
                    if (userReportConfigs.Count == 0)
                    {
                        // Load and cache.
                        userReportConfigs = ReportsSupport.RefreshReports(folder);

                        // Cache
                        UsefulFunctions.SaveToFile(userReportConfigs, WorkSureConfiguration.UserReportConfigCache);
                    }

                    // Merge, with the reports found in user folder winning over those of same name in common folder.
                    if (userReportConfigs != m_reportConfigs)
                    {
                        // Names match case-insensitively and only the first common entry with the
                        // same name is removed. Example: common {A, B} and user {b, C} end as {A,
                        // b, C}; the combo is Sorted, so this list order does not set the display
                        // order.
                        foreach (ReportConfig userConfig in userReportConfigs)
                        {
                            ReportConfig replaceConfig = null;

                            foreach (ReportConfig config in m_reportConfigs)
                            {
                                if (string.Compare(config.m_name, userConfig.m_name, true) == 0)
                                {
                                    replaceConfig = config;
                                    break;
                                }
                            }

                            if (replaceConfig != null)
                                m_reportConfigs.Remove(replaceConfig);
                        }

                        m_reportConfigs.AddRange(userReportConfigs);
                    }
                }

                // Created is false until the form's handle exists; in that case the combo is left
                // to RunReportDlg_Load, which fills it once the loader is no longer alive.
                if (this.Created)
                {
                    // Controls may only be touched on the UI thread, so the combo is rebuilt
                    // inside a delegate run through Invoke, which blocks this thread until the
                    // delegate finishes.
                    MethodInvoker m = delegate()
                    {
                        comboReports.Items.Clear();

                        foreach (ReportConfig config in m_reportConfigs)
                        {
                            // Only configs whose m_bAllowCustomization is false are offered; the
                            // rest stay in m_reportConfigs but never reach the combo.
                            if (!config.m_bAllowCustomization)
                            {
                                comboReports.Items.Add(config);
                            }
                        }

                        if (comboReports.Items.Count > 0)
                        {
                            // Selecting the first item raises SelectedIndexChanged, which runs
                            // HandleGreyItems and updates the description and button states.
                            comboReports.SelectedIndex = 0;
                        }
                    };
                    this.Invoke(m);
                }
            }
        }

        /// <summary>
        /// Starts a reload only when no loader is running, so at most one thread writes
        /// m_reportConfigs; a call made during a load does nothing.
        /// </summary>
        private void LoadReportsDropdown()
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                if (!m_loadReportsThread.IsAlive)
                {
                    comboReports.Items.Clear();
                    m_loadReportsThread = new Thread(new ThreadStart(LoadReports));
                    m_loadReportsThread.Start();
                }
            }
        }

        /// <summary>
        /// Each value is stored under the product key, named after the control, and written back
        /// into the control's Text; the defaults apply on first use. Order matters: setting
        /// PreviousNo raises PreviousNo_ValueChanged, which forces the quick range to Custom, so
        /// the quick range is restored after it and its saved value wins.
        /// </summary>
        public void LoadSettings()
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                string text = UsefulFunctions.LoadFromReg(WorkSureConfiguration.ProductKeyName(), PreviousCombo.Name, "Hours");
                PreviousCombo.Text = text;

                text = UsefulFunctions.LoadFromReg(WorkSureConfiguration.ProductKeyName(), PreviousNo.Name, "24");
                PreviousNo.Text = text;

                text = UsefulFunctions.LoadFromReg(WorkSureConfiguration.ProductKeyName(), comboQuickRange.Name, "Previous 30 days");
                comboQuickRange.Text = text;

                text = UsefulFunctions.LoadFromReg(WorkSureConfiguration.ProductKeyName(), comboReports.Name, "");
                comboReports.Text = text;

                text = UsefulFunctions.LoadFromReg(WorkSureConfiguration.ProductKeyName(), "ReportMachineList", "");
                // A blank or whitespace-only machine list falls back to this computer's name, so
                // the list always has something to check.
                if (text.Trim().Length == 0)
                    text = Environment.MachineName;
                UsefulFunctions.StringToCheckedListBox(cllbUsers, text);
            }
        }

        /// <summary>
        /// Writes the same registry keys that LoadSettings reads; prefixing with an empty string
        /// turns a null Text into an empty value.
        /// </summary>
        public void SaveSettings()
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                string value = "" + comboQuickRange.Text;
                UsefulFunctions.SaveToReg(WorkSureConfiguration.ProductKeyName(), comboQuickRange.Name, value);

                value = "" + comboReports.Text;
                UsefulFunctions.SaveToReg(WorkSureConfiguration.ProductKeyName(), comboReports.Name, value);

                value = UsefulFunctions.CheckedListBoxToString(cllbUsers);
                UsefulFunctions.SaveToReg(WorkSureConfiguration.ProductKeyName(), "ReportMachineList", value);

                value = "" + PreviousCombo.Text;
                UsefulFunctions.SaveToReg(WorkSureConfiguration.ProductKeyName(), PreviousCombo.Name, value);

                value = "" + PreviousNo.Text;
                UsefulFunctions.SaveToReg(WorkSureConfiguration.ProductKeyName(), PreviousNo.Name, value);
            }
        }

        /// <summary>
        /// Fills both range combos with IntString items, so the handlers can select entries by enum
        /// value rather than by text, and then sets the picker bounds and defaults. Setting
        /// rbPrevious and the picker values raises their change handlers, which select Custom in
        /// the quick-range combo and rerun HandleGreyItems.
        /// </summary>
        private void SetupDateRangeControls()
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                comboQuickRange.Items.Clear();

                comboQuickRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOfHour, "Previous hour"));
                comboQuickRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOfDay, "Previous day"));
                comboQuickRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOf7Days, "Previous 7 days"));
                comboQuickRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOf30Days, "Previous 30 days"));
                comboQuickRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOfDay12Hour, "Since beginning of day"));
                comboQuickRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOfWeek, "Since beginning of week"));
                comboQuickRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOfMonth, "Since beginning of month"));
                comboQuickRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOfQuarter, "Since beginning of quarter"));
                comboQuickRange.Items.Add(new IntString((int)ReportDateRange.SinceBeginningOfYear, "Since beginning of year"));
                comboQuickRange.Items.Add(new IntString((int)ReportDateRange.CustomRange, "Custom"));

                rbPrevious.Checked = true;
                PreviousNo.Value = 12;

                PreviousCombo.Items.Clear();
                PreviousCombo.Items.Add(new IntString((int)PreviousType.Hour, "Hour(s)"));
                PreviousCombo.Items.Add(new IntString((int)PreviousType.Days, "Day(s)"));
                PreviousCombo.Items.Add(new IntString((int)PreviousType.Weeks, "Week(s)"));
                PreviousCombo.Items.Add(new IntString((int)PreviousType.Months, "Month(s)"));
                PreviousCombo.Items.Add(new IntString((int)PreviousType.Years, "Year(s)"));
                PreviousCombo.SelectedIndex = 0;

                DateTime now = DateTime.Now;

                // Latest selectable date: one second before the start of tomorrow as given by
                // SinceBOD, so any time today can still be picked. minDate, ten years earlier, is
                // the earliest selectable date.
                DateTime maxDate = UsefulFunctions.SinceBOD(now.AddDays(1)).AddSeconds(-1);
                DateTime minDate = maxDate.AddYears(-10);

                DateTime endDate = DateTime.Now;
                DateTime startDate = UsefulFunctions.SinceBOM(DateTime.Now);

                // MinDate and MaxDate are set before Value because a DateTimePicker rejects a
                // Value outside its bounds.
                EndDate.MinDate = minDate;
                EndDate.MaxDate = maxDate;
                EndDate.Value = endDate;
                // The date and time of each end share one DateTime; the Date picker shows only its
                // date part and the Time picker only its time part.
                EndTime.Value = endDate;

                StartDate.MinDate = minDate;
                StartDate.MaxDate = maxDate;
                StartDate.Value = startDate;
                StartTime.Value = startDate;
            }
        }

        /// <summary>
        /// Recomputes enabled states and the description from the current selections; it is called
        /// after almost every control change. Run needs a selected report and a selected quick
        /// range; for Custom, it also needs one of the two radio buttons checked and a valid range;
        /// for Selected users, it needs at least one checked machine. Save-as-job also needs at
        /// least one weekday ticked.
        /// </summary>
        public void HandleGreyItems()
        {
            bool bEnable = true;

            if (comboReports.SelectedIndex == -1)
            {
                bEnable = false;
                ulblDescription.Text = "";
            }
            else
            {
                ReportConfig config = comboReports.SelectedItem as ReportConfig;
                ulblDescription.Text = config.m_description;
            }

            int iSel = WinFormFunctions.SelectedIntString(comboQuickRange).m_iValue;
            if (iSel != (int)ReportDateRange.CustomRange)
            {
                // Unchecking the radio buttons fires their CheckedChanged handlers, which call
                // back into this method, but they only select Custom when a button becomes
                // checked, so the nesting stops there.
                rbPrevious.Checked = false;
                rbCustomRange.Checked = false;
            }
            else
            {
                bEnable = bEnable && (rbPrevious.Checked || rbCustomRange.Checked);
            }

            if (comboQuickRange.SelectedIndex == -1)
            {
                bEnable = false;
            }

            bool bValid = true;
            if (bEnable && iSel == (int)ReportDateRange.CustomRange)
            {
                // Check times before enabling bnRunReport.
                // Date and time come from separate pickers, so the date of one is combined with
                // the time of the other.
                DateTime startTime = new DateTime(StartDate.Value.Year, StartDate.Value.Month, StartDate.Value.Day, StartTime.Value.Hour, StartTime.Value.Minute, StartTime.Value.Second);

                DateTime endTime = new DateTime(EndDate.Value.Year, EndDate.Value.Month, EndDate.Value.Day, EndTime.Value.Hour, EndTime.Value.Minute, EndTime.Value.Second);

                // The range must run forward, start within the last ten years and end before the
                // present moment. Example: start 10:00 and end 09:00 on the same day fails the
                // first test and disables Run.
                bValid = (startTime < endTime);
                bValid &= (startTime > DateTime.Now.AddYears(-10));
                bValid &= (endTime < DateTime.Now);
                bEnable &= bValid;
            }

            // The pickers follow the radio buttons, so when a preset range unchecks both, all of
            // the custom inputs are disabled.
            PreviousNo.Enabled = rbPrevious.Checked;
            PreviousCombo.Enabled = rbPrevious.Checked;
            StartDate.Enabled = rbCustomRange.Checked;
            StartTime.Enabled = rbCustomRange.Checked;
            EndDate.Enabled = rbCustomRange.Checked;
            EndTime.Enabled = rbCustomRange.Checked;

            if (rbAllUsers.Checked)
            {
                cllbUsers.Enabled = false;
            }
            else
            {
                cllbUsers.Enabled = true;
                bEnable = bEnable && (cllbUsers.CheckedItems.Count > 0);
            }
            bnRunReport.Enabled = bEnable;

            bool bAnyDay = false;
            bAnyDay |= cbMonday.Checked;
            bAnyDay |= cbTuesday.Checked;
            bAnyDay |= cbWednesday.Checked;
            bAnyDay |= cbThursday.Checked;
            bAnyDay |= cbFriday.Checked;
            bAnyDay |= cbSaturday.Checked;
            bAnyDay |= cbSunday.Checked;
            bnSaveJob.Enabled = bAnyDay && bEnable;
        }

        /// <summary>
        /// Fills the combo here only if the loader has already finished; otherwise the loader fills
        /// it itself when it ends. The date controls are built before LoadSettings so that saved
        /// text can match their items.
        /// </summary>
        private void RunReportDlg_Load(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                comboReports.Items.Clear();
                // While the loader still runs, it fills the combo itself once its list is whole.
                if (!LoadingReports)
                    foreach (ReportConfig config in m_reportConfigs)
                    {
                        if (!config.m_bAllowCustomization)
                        {
                            comboReports.Items.Add(config);
                        }
                    }

                SetupDateRangeControls();
                LoadSettings();

                // The first report is selected only when LoadSettings matched no saved report
                // name.
                if (comboReports.Items.Count > 0 && comboReports.SelectedIndex == -1)
                {
                    comboReports.SelectedIndex = 0;
                }

                // Without an elevated process the download button is disabled and the red warning
                // label is shown in its place.
                if (!VistaTools.IsElevated())
                {
                    bnDownloadReports.Enabled = false;
                    lblDownloadWarning.Visible = true;
                }
            }
        }

        // Takes values in form and creates a WorkSureJob instance.
        private WorkSureJob FromFormToJob()
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                WorkSureJob job = new WorkSureJob();

                job.m_bEnabled = true;

                job.m_jobName = "New Job";

                // Reads the selected report without a null check; Run is enabled only while a
                // report is selected.
                job.m_reportPath = (comboReports.SelectedItem as ReportConfig).m_path;

                job.m_quickDateRange = (ReportDateRange)WinFormFunctions.SelectedIntString(comboQuickRange).m_iValue;
                job.m_previousRangeType = (PreviousType)WinFormFunctions.SelectedIntString(PreviousCombo).m_iValue;

                // PreviousNo's mask allows 1 to 999 digits, so its text normally parses as a whole
                // number.
                job.m_previousAmount = Convert.ToInt32(PreviousNo.Text);

                // Adding TimeOfDay to Date joins the separate date and time pickers into one
                // value, the same pairing HandleGreyItems uses.
                job.m_customRangeStartDate = StartDate.Value.Date + StartTime.Value.TimeOfDay;

                job.m_customRangeEndDate = EndDate.Value.Date + EndTime.Value.TimeOfDay;

                // The range type is set only for Custom: Previous N units, or an explicit
                // start/end. Preset ranges use QuickRange.
                if (job.m_quickDateRange == ReportDateRange.CustomRange)
                {
                    if (rbPrevious.Checked)
                        job.m_rangeType = ReportDateRangeType.PreviousRange;
                    else
                        job.m_rangeType = ReportDateRangeType.CustomRange;
                }
                else
                    job.m_rangeType = ReportDateRangeType.QuickRange;

                job.m_users.Clear();
                // With All users checked, m_users is left empty; otherwise it holds the checked
                // machine names.
                if (!rbAllUsers.Checked)
                {
                    foreach (string machine in cllbUsers.CheckedItems)
                    {
                        job.m_users.Add(machine);
                    }
                }

                job.m_emailList.Clear();

                string[] recipients = uteMailTo.Text.Trim().Split(new char[] { ';' });
                CaseLessList mails = new CaseLessList();
                foreach (var email in recipients)
                {
                    if (email.Trim().Length > 0)
                    {
                        mails.AddString(email.Trim());
                    }
                }
                foreach (string email in mails)
                {
                    job.m_emailList.Add(email);
                }

                // The flags start at None and gain PDF or Excel from the radio buttons. The
                // schedule below works the same way, staying None when no day is ticked.
                job.m_reportType = ReportDataType.None;

                if (rbPDF.Checked)
                    job.m_reportType |= ReportDataType.PDF;
                if (rbExcel.Checked)
                    job.m_reportType |= ReportDataType.Excel;

                job.m_schedule = Days.None;

                if (cbMonday.Checked)
                    job.m_schedule |= Days.Monday;
                if (cbTuesday.Checked)
                    job.m_schedule |= Days.Tuesday;
                if (cbWednesday.Checked)
                    job.m_schedule |= Days.Wednesday;
                if (cbThursday.Checked)
                    job.m_schedule |= Days.Thursday;
                if (cbFriday.Checked)
                    job.m_schedule |= Days.Friday;
                if (cbSaturday.Checked)
                    job.m_schedule |= Days.Saturday;
                if (cbSunday.Checked)
                    job.m_schedule |= Days.Sunday;

                return job;
            }
        }

        /// <summary>
        /// Builds a job from the form, resolves its dates with FigureOutDateRange, and renders into
        /// rvTabular. Send is disabled first and re-enabled only after a successful run, so a
        /// failed run leaves nothing to send.
        /// </summary>
        private void bnRunReport_Click(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                WorkSureJob job = FromFormToJob();
                job.FigureOutDateRange();

                Cursor = Cursors.WaitCursor;

                bnSendReport.Enabled = false;
                try
                {
                    job.RunReport(m_wsd, rvTabular);
                    bnSendReport.Enabled = true;
                }
                catch (Exception ex)
                {
                    // Failures are logged and shown, and the cursor is restored on both paths.
                    RALRAREXLog.Error(ex);
                    MessageBox.Show(ex.Message, "The report could not be run", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Settings are saved before the form closes so the next LoadSettings restores these
        /// choices.
        /// </summary>
        private void bnClose_Click(object sender, EventArgs e)
        {
            SaveSettings();
            Close();
        }

        private void comboQuickRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleGreyItems();
        }

        private void comboReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleGreyItems();
        }

        /// <summary>
        /// Checking either sub-range option implies the Custom quick range; unchecking only
        /// refreshes the enabled states.
        /// </summary>
        private void rbPrevious_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPrevious.Checked)
            {
                WinFormFunctions.SelectIntString(comboQuickRange, (int)ReportDateRange.CustomRange);
            }
            HandleGreyItems();
        }

        private void CustomRange_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCustomRange.Checked)
            {
                WinFormFunctions.SelectIntString(comboQuickRange, (int)ReportDateRange.CustomRange);
            }
            HandleGreyItems();
        }

        private void cllbMachines_MouseUp(object sender, MouseEventArgs e)
        {
            HandleGreyItems();
        }

        /// <summary>
        /// Editing any Previous or custom-range value switches the quick range to Custom, so the
        /// edited values are the ones the run uses; the same pattern repeats in the handlers below.
        /// </summary>
        private void PreviousNo_ValueChanged(object sender, EventArgs e)
        {
            WinFormFunctions.SelectIntString(comboQuickRange, (int)ReportDateRange.CustomRange);
            HandleGreyItems();
        }

        private void PreviousCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            WinFormFunctions.SelectIntString(comboQuickRange, (int)ReportDateRange.CustomRange);
            HandleGreyItems();
        }

        private void StartDate_ValueChanged(object sender, EventArgs e)
        {
            WinFormFunctions.SelectIntString(comboQuickRange, (int)ReportDateRange.CustomRange);
            HandleGreyItems();
        }

        private void StartTime_ValueChanged(object sender, EventArgs e)
        {
            WinFormFunctions.SelectIntString(comboQuickRange, (int)ReportDateRange.CustomRange);
            HandleGreyItems();
        }

        private void EndDate_ValueChanged(object sender, EventArgs e)
        {
            WinFormFunctions.SelectIntString(comboQuickRange, (int)ReportDateRange.CustomRange);
            HandleGreyItems();
        }

        private void EndTime_ValueChanged(object sender, EventArgs e)
        {
            WinFormFunctions.SelectIntString(comboQuickRange, (int)ReportDateRange.CustomRange);
            HandleGreyItems();
        }

        private void comboQuickRange_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            HandleGreyItems();
        }

        /// <summary>
        /// Returns null, meaning no explicit proxy, when the proxy is disabled, has no address, or
        /// has port 0; a WebProxy is built only when all three settings are usable.
        /// </summary>
        private System.Net.WebProxy GetProxy()
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                WebProxy proxy;
                if (!WorkSureConfiguration.ProxyEnabled)
                {
                    proxy = null;
                }
                else
                {
                    string addr = WorkSureConfiguration.ProxyAddress;
                    if (string.IsNullOrEmpty(addr))
                    {
                        proxy = null;
                    }
                    else
                    {
                        int port = WorkSureConfiguration.ProxyPort;
                        if (port == 0)
                        {
                            proxy = null;
                        }
                        else
                        {
                            proxy = new System.Net.WebProxy(addr, port);
                        }
                    }
                }
                return proxy;
            }
        }

        /// <summary>
        /// Downloads into the common reports folder, reports the counts returned through the ref
        /// parameters, and reloads the list only if something was added or updated. New .rdlc files
        /// are newer than the common cache, so the reload rescans the folder instead of using the
        /// cache.
        /// </summary>
        private void bnDownloadReports_Click(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // The viewer is cleared first, so no report from before the download stays on
                // screen.
                rvTabular.Clear();
                bnSendReport.Enabled = false;   // Nothing is shown to send until the next run.
                int nNewReports = 0;
                int nUpdatedReports = 0;
                int totalReports = 0;
                this.Cursor = Cursors.WaitCursor;

                ReportsSupport.DownloadNewReports(WorkSureConfiguration.CommonReportsFolder, WorkSureConfiguration.DownloadReportPath, ref nNewReports, ref nUpdatedReports, ref totalReports, GetProxy());

                this.Cursor = Cursors.Arrow;
                MessageBox.Show(nNewReports.ToString() + " new reports downloaded. \n" + nUpdatedReports.ToString() + " reports updated.\n" + totalReports.ToString() + " total reports installed.", "Download complete.", MessageBoxButtons.OK);

                if (nNewReports == 0 && nUpdatedReports == 0)
                    return;

                // Reloads only when no loader is already running, at default priority.
                if (!m_loadReportsThread.IsAlive)
                {
                    comboReports.Items.Clear();
                    m_loadReportsThread = new Thread(new ThreadStart(LoadReports));
                    m_loadReportsThread.Start();
                }

                this.Cursor = Cursors.Arrow;

                // Clearing the selection makes HandleGreyItems disable Run until the reloaded list
                // is selected again.
                comboReports.SelectedIndex = -1;
                HandleGreyItems();

            }
        }

        /// <summary>
        /// Renders the report currently in rvTabular to the given format and writes it to the temp
        /// folder. The name is the report name plus two-digit year, month, day, hour, minute and
        /// second separated by spaces; the extension is the format string itself, not the returned
        /// extension. FileMode.Create overwrites a file of the same name.
        /// </summary>
        private string ExportReport(string reportName, string format)
        {
            string[] streams;
            string mimeType;
            string encoding;
            string extension;
            Microsoft.Reporting.WinForms.Warning[] warnings;

            byte[] output = this.rvTabular.LocalReport.Render(format, null, out mimeType, out encoding, out extension, out streams, out warnings);

            string save = Path.Combine(Path.GetTempPath(), reportName + " " + string.Format("{0:yy MM dd HH mm ss}", DateTime.Now) + "." + format);
            using (FileStream fs = new FileStream(save, FileMode.Create))
            {
                fs.Write(output, 0, output.Length);
            }

            return save;
        }

        /// <summary>
        /// Keeps showing the SMTP setup dialog until the mailer reports a valid setup, and gives up
        /// if the user cancels. It then asks for recipients, subject, body and format, exports the
        /// report and queues one message with the file attached.
        /// </summary>
        private void bnSendReport_Click(object sender, EventArgs e)
        {
            while (!m_mailer.IsSetupValid())
            {
                using (ConfigureSMTPDlg dlg = new ConfigureSMTPDlg())
                    if (dlg.ShowDialog() == DialogResult.Cancel)
                        return;
            }

            ReportConfig config = comboReports.SelectedItem as ReportConfig;
            SendMailDlg dlg2 = new SendMailDlg(config.m_name, config.m_description);
            DialogResult result = dlg2.ShowDialog();
            dlg2.Dispose();   // Its answers stay readable.
            if (result == DialogResult.Cancel)
                return;

            // The export happens after the dialog closes, so the file is written even if no
            // recipient proves valid below.
            string reportPath = ExportReport(config.m_name, dlg2.Format);

            MailMessage message = new MailMessage();

            // Addresses that MailAddress rejects are skipped, and the user is told of each. If none
            // remain, nothing is queued.
            string[] tos = dlg2.To.Split(new char[] { ';' });
            foreach (string to in tos)
            {
                if (!string.IsNullOrEmpty(to.Trim()))
                {
                    try
                    {
                        message.To.Add(new MailAddress(to.Trim()));
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("\"" + to.Trim() + "\" is not an e-mail address; the report is not sent to it.", "Send report", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }

            if (message.To.Count > 0)
            {
                message.Subject = dlg2.Subject;
                message.Body = dlg2.Body;
                message.Attachments.Add(new Attachment(reportPath));

                // The attachment's file path is handed to the pool together with the message.
                m_mailer.AddMessage(message, reportPath);
            }
        }

    }
}
