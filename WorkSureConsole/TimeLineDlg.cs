/*
 * Shows, on an Infragistics timeline, one owner row per entry in the list given to the
 * constructor. Each application run that the service reports for that machine today appears as a
 * block in that row. On Load, SetBindings builds a DataSet of "Owners" and "Appointments" tables
 * and binds both to the calendar info by column name, then the unassigned owner row is hidden. The
 * export button writes the bound Appointments table to a CSV file the user picks.
 * CreateScheduleDataSet and its two helpers build a sample DataSet of the same shape from fixed
 * names and seeded random times.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Win.UltraWinSchedule;
using WorkSureCommon;
using Utility;

namespace WorkSureConsole
{
    /// <summary>
    /// InitializeComponent sets up the layout only. No data reaches the view until the Load event
    /// runs SetBindings.
    /// </summary>
    public class TimeLineDlg : Form
    {
        /// <summary>
        /// Keys for the sample owners table. Appointment rows pick a name by index, so the order of
        /// this array decides which names receive appointments.
        /// </summary>
        private static string[] Owners = new string[] {"Andrew", "Bob", "Chris", "Donna", "Edward", "Felicia", "Greg", "Harold", "Iris", "Joe", "Kelly", "Laura", "Mike", "Nick", "Ophelia", "Peter", "Quentin", "Robert", "Sarah", "Tara", "Uma", "Victor", "Wendy", "Xavier", "Yale", "Zach"};
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinSchedule.UltraTimelineView utlvActivity;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarInfo uciActivity;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraLabel lblTitle;
        private Infragistics.Win.Misc.UltraButton bnPrint;
        private Infragistics.Win.Misc.UltraButton bnExportToExcel;
        /// <summary>
        /// Each entry supplies m_str2 as the owner key, and m_str1, m_int and m_str2 to build the
        /// service request. It is read in CreateScheduleDataSetViaWCF.
        /// </summary>
        private List<TwoStringsInt> m_userMachines;

        /// <summary>
        /// The components container owns uciActivity, since it was constructed with it, so
        /// disposing the container also disposes the calendar info.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinSchedule.TimeInterval timeInterval1 = new Infragistics.Win.UltraWinSchedule.TimeInterval();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeLineDlg));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.utlvActivity = new Infragistics.Win.UltraWinSchedule.UltraTimelineView();
            this.uciActivity = new Infragistics.Win.UltraWinSchedule.UltraCalendarInfo(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new Infragistics.Win.Misc.UltraLabel();
            this.bnPrint = new Infragistics.Win.Misc.UltraButton();
            this.bnExportToExcel = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.utlvActivity)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // utlvActivity
            // 
            this.utlvActivity.AllowAppointmentResize = false;
            this.utlvActivity.AutoAppointmentCreate = false;
            this.utlvActivity.AutoAppointmentDialog = false;
            this.utlvActivity.CalendarInfo = this.uciActivity;
            this.utlvActivity.ColumnWidth = 0;
            this.utlvActivity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.utlvActivity.Location = new System.Drawing.Point(0, 25);
            this.utlvActivity.MaximumOwnersInView = 10;
            this.utlvActivity.Name = "utlvActivity";
            this.utlvActivity.OwnerGroupingStyle = Infragistics.Win.UltraWinSchedule.TimelineViewOwnerGroupingStyle.Interval;
            this.utlvActivity.OwnerHeaderTextOrientation = new Infragistics.Win.TextOrientationInfo(0, Infragistics.Win.TextFlowDirection.Horizontal);
            timeInterval1.Interval = 5;
            this.utlvActivity.PrimaryInterval = timeInterval1;
            this.utlvActivity.Size = new System.Drawing.Size(752, 438);
            this.utlvActivity.TabIndex = 0;
            // 
            // uciActivity
            // 
            this.uciActivity.DataBindingsForAppointments.BindingContextControl = this;
            this.uciActivity.DataBindingsForOwners.BindingContextControl = this;
            this.uciActivity.TaskWorkingHourMode = Infragistics.Win.UltraWinSchedule.TaskWorkingHourMode.IntervalInsideWorkingHours;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.bnPrint);
            this.panel1.Controls.Add(this.bnExportToExcel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(752, 25);
            this.panel1.TabIndex = 3;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(37, 14);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "Today";
            // 
            // bnPrint
            // 
            this.bnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.bnPrint.Appearance = appearance1;
            this.bnPrint.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.bnPrint.Location = new System.Drawing.Point(730, 3);
            this.bnPrint.Name = "bnPrint";
            this.bnPrint.ShowFocusRect = false;
            this.bnPrint.ShowOutline = false;
            this.bnPrint.Size = new System.Drawing.Size(19, 18);
            this.bnPrint.TabIndex = 7;
            this.bnPrint.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // bnExportToExcel
            // 
            this.bnExportToExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.bnExportToExcel.Appearance = appearance2;
            this.bnExportToExcel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.bnExportToExcel.Location = new System.Drawing.Point(707, 3);
            this.bnExportToExcel.Name = "bnExportToExcel";
            this.bnExportToExcel.ShowFocusRect = false;
            this.bnExportToExcel.ShowOutline = false;
            this.bnExportToExcel.Size = new System.Drawing.Size(19, 18);
            this.bnExportToExcel.TabIndex = 6;
            this.bnExportToExcel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnExportToExcel.Click += new System.EventHandler(this.bnExportToExcel_Click);
            // 
            // TimeLineDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 463);
            this.Controls.Add(this.utlvActivity);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(768, 501);
            this.Name = "TimeLineDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Timeline";
            this.Load += new System.EventHandler(this.TimeLineDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.utlvActivity)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The list is read only when the form loads, and a null list makes loading throw.
        /// </summary>
        public TimeLineDlg(List<TwoStringsInt> userMachines)
        {
            // Stored before InitializeComponent and not read until Load, so the list must stay
            // filled until then.
            m_userMachines = userMachines;
            InitializeComponent();
        }

        /// <summary>
        /// Simulate reading of appointments table
        /// </summary>
        private static DataTable CreateAppointmentsDataTable()
        {
            DataTable dt = new DataTable();

            // Create necessary columns
            dt.Columns.Add("Subject", typeof(string));
            dt.Columns["Subject"].DefaultValue = "New Appointment";

            dt.Columns.Add("StartDateTime", typeof(DateTime));
            // DateTime.Now is read once, when the table is built, so every defaulted row shares
            // that start time.
            dt.Columns["StartDateTime"].DefaultValue = System.DateTime.Now;

            dt.Columns.Add("EndDateTime", typeof(DateTime));
            dt.Columns["EndDateTime"].DefaultValue = System.DateTime.Now.AddHours(1);

            dt.Columns.Add("OwnerKey", typeof(string));

            // Add data
            dt.BeginInit();
            dt.Rows.Clear();
            // The fixed seed makes the sample appointments the same on every run.
            Random RandomGenerator = new Random(0);
            System.DateTime minDate, maxDate;

            // Builds 200 rows. The "000" format gives subjects "Appointment 000" through
            // "Appointment 199".
            for (int i = 0; i < 200; i++)
            {
                DataRow dr = dt.NewRow();
                dr["Subject"] = "Appointment " + i.ToString("000");

                // Random assign dates
                minDate = System.DateTime.Now.AddDays(RandomGenerator.Next(-3, 3)).AddMinutes(RandomGenerator.Next(5, 180));
                // Random.Next has an exclusive upper bound, so the day offset is -3 to 2 and the
                // minute offset is 5 to 179. For example, -1 and 30 give yesterday at the current
                // time plus 30 minutes.
                dr["StartDateTime"] = minDate;

                // The duration is also 5 to 179 minutes, so each end falls after its start.
                maxDate = minDate.AddMinutes(RandomGenerator.Next(5, 180));
                dr["StartDateTime"] = minDate;
                dr["EndDateTime"] = maxDate;

                // Only the first ten names ever get appointments, although all names are added as
                // visible owners.
                int ownerIndex = RandomGenerator.Next(0, 10);

                // ownerIndex is 0 to 9, so the key is one of "Andrew" through "Joe".
                dr["OwnerKey"] = Owners[ownerIndex];
                dt.Rows.Add(dr);
            }

            // Marks every added row Unchanged, so the table starts with no pending changes.
            dt.AcceptChanges();
            dt.EndInit();

            return dt;
        }

        /// <summary>
        /// Simulate reading of owners table
        /// </summary>
        private static DataTable CreateOwnersDataTable()
        {
            DataTable dt = new DataTable();

            // Create necessary columns
            dt.Columns.Add("Key", typeof(string));
            dt.Columns.Add("Visible", typeof(bool));
            dt.Columns.Add("AllProperties", typeof(byte[]));

            // Fill data table
            dt.BeginInit();
            dt.Rows.Clear();
            // Adds all 26 names, each visible, so the view has rows for names that have no
            // appointments.
            foreach (string o in Owners)
            {
                // Only Key and Visible are given, so AllProperties stays DBNull.
                dt.Rows.Add(new object[] { o, true });
            }
            dt.AcceptChanges();
            dt.EndInit();

            return dt;
        }

        /// <summary>
        /// Creates the schedule dataset.
        /// </summary>
        private DataSet CreateScheduleDataSet()
        {
            DataSet ds = new DataSet();

            System.Data.DataTable ownersTable = CreateOwnersDataTable();
            // These table names are the data members that the binding code looks up, so renaming
            // them breaks binding.
            ownersTable.TableName = "Owners";
            ds.Tables.Add(ownersTable);

            System.Data.DataTable appointmentsTable = CreateAppointmentsDataTable();
            appointmentsTable.TableName = "Appointments";
            ds.Tables.Add(appointmentsTable);

            return ds;
        }
        /// <summary>
        /// Creates the schedule dataset.
        /// </summary>
        private DataSet CreateScheduleDataSetViaWCF(DateTime day)
        {
            DataSet ds = new DataSet();

            // Only Key and Visible are created here, which are the two members SetBindings binds
            // for owners.
            System.Data.DataTable ownersTable = new DataTable("Owners");
            ownersTable.Columns.Add("Key", typeof(string));
            ownersTable.Columns.Add("Visible", typeof(bool));
            // One owner row per entry, keyed by m_str2. The appointment loop below tags its rows
            // with the same value.
            foreach (TwoStringsInt entry in m_userMachines)
                ownersTable.Rows.Add(new object[] { entry.m_str2, true });

            ds.Tables.Add(ownersTable);

            System.Data.DataTable appointmentsTable = new DataTable("Appointments");

            // Create necessary columns
            appointmentsTable.Columns.Add("Subject", typeof(string));
            appointmentsTable.Columns["Subject"].DefaultValue = "New Appointment";

            appointmentsTable.Columns.Add("StartDateTime", typeof(DateTime));
            // DateTime.Now is read once here, so any row added without a start gets the time the
            // table was built, not the time the row was added.
            appointmentsTable.Columns["StartDateTime"].DefaultValue = System.DateTime.Now;

            appointmentsTable.Columns.Add("EndDateTime", typeof(DateTime));
            appointmentsTable.Columns["EndDateTime"].DefaultValue = System.DateTime.Now.AddHours(1);

            appointmentsTable.Columns.Add("OwnerKey", typeof(string));

            // Apart from m_str1, m_int and m_str2, every argument passed to MonitoredAppEntry is
            // empty or zero.
            foreach (TwoStringsInt userMachine in m_userMachines)
            {
                // Convert.ToUInt16 throws OverflowException when m_int is outside 0 to 65535.
                MonitoredAppEntry entry = new MonitoredAppEntry(userMachine.m_str1, "",
                    Convert.ToUInt16(userMachine.m_int), userMachine.m_str2, "", new IntPtr(), 0, "");

                // One service call per machine, made on the UI thread during Load, so the dialog
                // waits for every call in turn. Only the date part of the day is passed.
                List<AppUsageEntry> appActvity = WorkSureWCFSupport.GetDayActivity(entry, day.Date);
                // An empty list adds no rows, leaving that owner's row blank without any error.
                foreach (AppUsageEntry appEntry in appActvity)
                {
                    // Each row becomes one block whose end is entry time plus execution time, so
                    // an entry at 09:00 that ran 45 minutes spans 09:00 to 09:45. The last value
                    // must equal a Key in the Owners table.
                    appointmentsTable.Rows.Add(new object[] { appEntry.m_processName, appEntry.m_entryTime, appEntry.m_entryTime + appEntry.m_executionTime, userMachine.m_str2 });
                }
            }

            // Added after the loop, so a service exception on any machine escapes before the
            // DataSet is returned and nothing gets bound.
            ds.Tables.Add(appointmentsTable);

            return ds;
        }

        /// <summary>
        /// These member names must match the column names built in CreateScheduleDataSetViaWCF.
        /// </summary>
        private void SetBindings()
        {
            // Passing the current time shows today's activity, which matches the "Today" title
            // label.
            DataSet dataSet = CreateScheduleDataSetViaWCF(System.DateTime.Now);

            // Set bind points for the appointments using primitive binding
            this.uciActivity.DataBindingsForAppointments.SetDataBinding(dataSet, "Appointments");
            // Each member must name a column of the matching type: the two date members are
            // DateTime, and Subject and OwnerKey are string.
            this.uciActivity.DataBindingsForAppointments.StartDateTimeMember = "StartDateTime";
            this.uciActivity.DataBindingsForAppointments.EndDateTimeMember = "EndDateTime";
            this.uciActivity.DataBindingsForAppointments.SubjectMember = "Subject";
            this.uciActivity.DataBindingsForAppointments.OwnerKeyMember = "OwnerKey";

            // Set bind points for the owners
            this.uciActivity.DataBindingsForOwners.SetDataBinding(dataSet, "Owners");
            // OwnerKeyMember values are matched against this Key column to place each block in its
            // row.
            this.uciActivity.DataBindingsForOwners.KeyMember = "Key";
            this.uciActivity.DataBindingsForOwners.VisibleMember = "Visible";
        }

        private void TimeLineDlg_Load(object sender, EventArgs e)
        {
            this.SetBindings();
            // Appointments whose OwnerKey matches no owner fall to the unassigned owner, so hiding
            // it also hides them.
            this.utlvActivity.CalendarInfo.Owners.UnassignedOwner.Visible = false;

        }

        private void bnExportToExcel_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog whether or not the user saves.
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                // Two filter entries, with CSV as the first. The suggested name is "Timeline.csv".
                sfd.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
                sfd.FileName = "Timeline.csv";
                // Exports only on OK. The cast works because SetBindings bound a DataSet during
                // Load, so the rows written are exactly the ones on screen.
                if (sfd.ShowDialog(this) == DialogResult.OK)
                    DataTableExport.ExportToCSV(((DataSet)uciActivity.DataBindingsForAppointments.DataSource).Tables["Appointments"], sfd.FileName);
            }
        }
    }
}
