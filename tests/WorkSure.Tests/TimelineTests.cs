using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinSchedule;
using Utility;
using WorkSureCommon;
using WorkSureConsole;
using Xunit;

namespace WorkSure.Tests
{
    public class TimelineTests
    {
        /// <summary>
        /// The agent stand-in's port and database file (.ci/run and the README start it).
        /// </summary>
        private static int AgentPort
        {
            get { return Convert.ToInt32(Environment.GetEnvironmentVariable("WORKSURE_AGENT_PORT") ?? "8733"); }
        }

        private static string AgentDatabase
        {
            get { return Environment.GetEnvironmentVariable("WORKSURE_AGENT_DB") ?? "/tmp/worksure-agent.db3"; }
        }

        /// <summary>
        /// A new console database holding the rows (see TestData.NewDatabase), which the agent answers from too.
        /// </summary>
        private static void NewDatabase(params object[][] rows)
        {
            TestData.NewDatabase(rows);
            // Overwriting replaces any file an earlier test left, so the agent answers only from
            // these rows.
            File.Copy(WorkSureConfiguration.DatabaseFile, AgentDatabase, true);
            WorkSureConfiguration.AgentPort = AgentPort;
        }

        /// <summary>
        /// The shown entries as "owner process seconds", and the owners' rows.
        /// </summary>
        private static string[] Entries(Form timeline, out string[] owners)
        {
            // The calendar info is private, so it is reached by its field name. Its appointment
            // source is a DataSet with Owners and Appointments tables. Each entry is the owner
            // key, the subject and the end minus the start in seconds: a row of 600 seconds gives
            // "... 600".
            DataSet shown = (DataSet)Ui.Field<UltraCalendarInfo>(timeline, "uciActivity").DataBindingsForAppointments.DataSource;
            owners = shown.Tables["Owners"].Rows.Cast<DataRow>().Select(r => (string)r["Key"]).ToArray();
            return shown.Tables["Appointments"].Rows.Cast<DataRow>()
                .Select(r => r["OwnerKey"] + " " + r["Subject"] + " " + ((DateTime)r["EndDateTime"] - (DateTime)r["StartDateTime"]).TotalSeconds)
                .ToArray();
        }

        private static IEnumerable<Control> All(Control c)
        {
            // Walks depth-first, each child followed by its descendants, because the save dialog's
            // name box and button sit inside nested panels.
            return c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        [Fact]
        public void TimelineShowsEachUsersDayFromTheAgentAndExportsIt()
        {
            NewDatabase(new object[] { 0, "localhost", "alice", "excel.exe", "Budget", 600 },
                new object[] { 0, "localhost", "alice", "firefox.exe", "News", 300 },
                new object[] { 0, "localhost", "bob", "word.exe", "Letter", 1200 });
            string csv = Path.Combine(TestData.NewFolder(), "timeline.csv");
            Ui.Run(() =>
            {
                MainDlg main = new MainDlg();
                main.Show();
                string[] owners = null, entries = null;
                // The menu click opens the timeline modally, and the answer runs while the window
                // is shown. Inside it, the export click opens the save dialog. There the file-name
                // box, which starts as "Timeline.csv", is replaced with the temporary path and
                // Save is clicked.
                Ui.WithDialogs(main.miTimeline.PerformClick, timeline =>
                {
                    entries = Entries(timeline, out owners);
                    Ui.WithDialogs(Ui.Field<UltraButton>(timeline, "bnExportToExcel").PerformClick, save =>
                    {
                        All(save).OfType<ComboBox>().First(c => c.Text == "Timeline.csv").Text = csv;
                        All(save).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    });
                });
                main.Close();

                // These assertions run inside Ui.Run after the window closes, so a failure is
                // reported through the exception that Run rethrows.
                Assert.Equal(new[] { "alice", "bob" }, owners);
                // The entries are sorted because the test checks only which entries appear, not
                // their order.
                Assert.Equal(new[] { "alice excel.exe 600", "alice firefox.exe 300", "bob word.exe 1200" }, entries.OrderBy(s => s));
            });
            // Read after Ui.Run returns, once the export has finished writing the file.
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal("Subject,StartDateTime,EndDateTime,OwnerKey", lines[0]);
            // Fields 0 and 3 are the subject and the owner key. The subject carries the process
            // name, not the row's title.
            Assert.Equal(new[] { "excel.exe alice", "firefox.exe alice", "word.exe bob" },
                lines.Skip(1).Select(l => l.Split(',')).Select(f => f[0] + " " + f[3]).OrderBy(s => s));
        }

        [Fact]
        public void AnUnreachableAgentGivesItsUserAnEmptyRow()
        {
            NewDatabase(new object[] { 0, "localhost", "alice", "excel.exe", "Budget", 600 },
                new object[] { 0, "localhost", "carol", "outlook.exe", "Mail", 900 });
            // Port 0 lets the system choose a free port. Stopping the listener leaves a port on
            // which a connection is refused.
            TcpListener unused = new TcpListener(IPAddress.Loopback, 0);
            unused.Start();
            int closedPort = ((IPEndPoint)unused.LocalEndpoint).Port;
            unused.Stop();
            Ui.Run(() =>
            {
                // The first user, reached on the refused port, still appears as an owner in the
                // order given but has no entries, although the database holds a row for that user.
                TimeLineDlg timeline = new TimeLineDlg(new List<TwoStringsInt>
                {
                    new TwoStringsInt("localhost", "carol", closedPort),
                    new TwoStringsInt("localhost", "alice", AgentPort)
                });
                timeline.Show();
                string[] owners;
                string[] entries = Entries(timeline, out owners);
                timeline.Close();

                Assert.Equal(new[] { "carol", "alice" }, owners);
                Assert.Equal(new[] { "alice excel.exe 600" }, entries);
            });
        }
    }
}
