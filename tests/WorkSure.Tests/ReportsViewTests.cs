/*
 * Tests the Reports view and the settings dialogs it uses. The constructor gives each test fresh
 * common and user report folders and copies one shipped definition into the common folder. It also
 * points downloads at the local report site, turns the proxy off and deletes both report list
 * caches. Dispose removes the two folder settings from the registry. Helpers open a view once its
 * definitions have loaded, run the chosen report and cut the viewer's text down to its rows, and
 * close a view. The tests cover date ranges, run-button rules, list caching, mailing a report, the
 * SMTP and proxy dialogs, and downloads.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using Utility;
using WorkSureCommon;
using WorkSureConsole;
using WorkSureConsole.Generic_Dialogs;
using Xunit;

namespace WorkSure.Tests
{
    /// <summary>
    /// The Reports view (run, send, download) and the mail and proxy settings. Each test gets its
    /// own common and user report folders; the settings go back to their defaults afterwards.
    /// </summary>
    public class ReportsViewTests : IDisposable
    {
        /// <summary>
        /// The report definitions copied next to the test binaries. Only Activity Details is taken
        /// from here.
        /// </summary>
        private static readonly string s_shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports");

        /// <summary>
        /// The report site stand-in that .ci/run serves, and its folder.
        /// </summary>
        private static readonly string s_site = Environment.GetEnvironmentVariable("WORKSURE_REPORT_SITE") ?? "http://127.0.0.1:2531/";
        /// <summary>
        /// The same definition that the report site serves, found four folders above the binaries.
        /// Downloads are compared with it byte for byte, and the caching test copies it in by hand.
        /// </summary>
        private static readonly string s_siteReport = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "stubs", "ReportSite", "Application Usage.rdlc"));
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test gets its own two
        /// folders.
        /// </summary>
        private readonly string m_common = TestData.NewFolder();
        private readonly string m_user = TestData.NewFolder();

        public ReportsViewTests()
        {
            File.Copy(Path.Combine(s_shipped, "Activity Details.rdlc"), Path.Combine(m_common, "Activity Details.rdlc"));
            WorkSureConfiguration.CommonReportsFolder = m_common;
            WorkSureConfiguration.UsersReportsFolder = m_user;
            WorkSureConfiguration.DownloadReportPath = s_site;
            WorkSureConfiguration.ProxyEnabled = false;
            // Both caches are deleted, so the first view in each test builds its list from the
            // folders rather than from an earlier test's cache.
            foreach (string cache in new[] { WorkSureConfiguration.ReportConfigCache, WorkSureConfiguration.UserReportConfigCache })
            {
                if (File.Exists(cache))
                    File.Delete(cache);
            }
        }

        public void Dispose()
        {
            // Only the two folder values are removed. Passing false means a value that is already
            // missing is not an error.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(WorkSureConfiguration.ProductKeyName(), true))
            {
                key.DeleteValue("CommonReportsFolder", false);
                key.DeleteValue("UsersReportsFolder", false);
            }
        }

        /// <summary>
        /// The view, shown once its report definitions are loaded (call on the UI thread).
        /// </summary>
        private static RunReportDlg OpenView(WorkSureDatabase wsd)
        {
            RunReportDlg view = new RunReportDlg(wsd);
            // Waiting before Show keeps the report list from being read while definitions are
            // still loading.
            WaitForLoad(view);
            view.Show();
            Ui.Pump(100);
            return view;
        }

        private static void WaitForLoad(RunReportDlg view)
        {
            // Waits at most 1000 × 10 ms, about ten seconds. The extra 50 ms pump lets updates
            // queued at the end of the load settle.
            for (int i = 0; i < 1000 && view.LoadingReports; i++)
                Ui.Pump(10);
            Ui.Pump(50);
        }

        private static void CloseView(RunReportDlg view)
        {
            view.Shutdown();
            view.Close();
        }

        private static string[] ReportNames(RunReportDlg view)
        {
            return view.comboReports.Items.Cast<ReportConfig>().Select(c => c.m_name).ToArray();
        }

        /// <summary>
        /// The rows that the viewer shows after a run.
        /// </summary>
        private static string Run(RunReportDlg view)
        {
            // Cleared first, so text left over from an earlier run cannot be mistaken for this
            // run's result.
            view.rvTabular.Clear();
            view.bnRunReport.PerformClick();
            // The viewer's first child control holds its text. Everything before the Time/Machine
            // header, such as titles, is dropped. An empty string means the header was not found.
            string text = view.rvTabular.Controls[0].Text;
            int rows = text.IndexOf("Time\tMachine");
            return rows < 0 ? "" : text.Substring(rows);
        }

        /// <summary>
        /// Clicks the button of a message box (or dialog) with this text.
        /// </summary>
        private static void Press(Form form, string text)
        {
            // The & is removed because it marks a mnemonic letter in a caption, so &Yes matches
            // Yes. First throws if no button has that text.
            form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        [Fact]
        public void ChosenReportRunsWithAQuickAPreviousAndACustomRange()
        {
            // The rows are 30 minutes, 26 hours and 40 days back. The quick range takes only the
            // first. Two previous days take the first two. The custom range from 45 to 30 days ago
            // takes only the 40-day row.
            WorkSureDatabase wsd = TestData.NewDatabase(
                new object[] { 30, "PC01", "alice", "winword.exe", "Budget.docx", 600 },
                new object[] { 26 * 60, "PC03", "carol", "notepad.exe", "Old.txt", 60 },
                new object[] { 40 * 24 * 60, "PC04", "dave", "outlook.exe", "Inbox", 120 });
            Ui.Run(() =>
            {
                RunReportDlg view = OpenView(wsd);
                Assert.Equal(new[] { "Activity Details" }, ReportNames(view));

                view.comboQuickRange.SelectedIndex = 1;   // Previous day
                string rows = Run(view);
                Assert.Contains("winword.exe", rows);
                Assert.DoesNotContain("notepad.exe", rows);

                view.rbPrevious.Checked = true;
                Ui.Field<Control>(view, "PreviousNo").Text = "2";
                view.PreviousCombo.SelectedIndex = 1;     // Day(s)
                rows = Run(view);
                Assert.Contains("winword.exe", rows);
                Assert.Contains("notepad.exe", rows);
                Assert.DoesNotContain("outlook.exe", rows);

                view.rbCustomRange.Checked = true;
                view.StartDate.Value = DateTime.Today.AddDays(-45);
                // 40 days back lies between the start 45 days back and the end 30 days back, and
                // the other two rows are newer than the end.
                view.EndDate.Value = DateTime.Today.AddDays(-30);
                rows = Run(view);
                Assert.Contains("outlook.exe", rows);
                Assert.DoesNotContain("winword.exe", rows);
                Assert.DoesNotContain("notepad.exe", rows);
                CloseView(view);
            });
        }

        [Fact]
        public void RunButtonFollowsTheReportAndTheDateChecks()
        {
            WorkSureDatabase wsd = TestData.NewDatabase();
            Ui.Run(() =>
            {
                RunReportDlg view = OpenView(wsd);
                // A quick range is chosen first, so the button starts out enabled and each later
                // check can turn it off.
                view.comboQuickRange.SelectedIndex = 1;
                Assert.True(view.bnRunReport.Enabled);

                view.comboReports.SelectedIndex = -1;
                Assert.False(view.bnRunReport.Enabled);
                view.comboReports.SelectedIndex = 0;

                // The last quick-range item is Custom. With neither the previous nor the custom
                // option chosen, running is refused.
                view.comboQuickRange.SelectedIndex = view.comboQuickRange.Items.Count - 1;   // Custom, no kind chosen
                Assert.False(view.bnRunReport.Enabled);

                view.rbCustomRange.Checked = true;
                view.StartDate.Value = DateTime.Today.AddDays(-10);
                view.EndDate.Value = DateTime.Today.AddDays(-20);
                Assert.False(view.bnRunReport.Enabled);   // start after end
                view.EndDate.Value = DateTime.Today.AddDays(-5);
                Assert.True(view.bnRunReport.Enabled);
                view.StartDate.Value = view.StartDate.MinDate;
                // MinDate is the earliest date the picker allows, which is more than ten years
                // back.
                Assert.False(view.bnRunReport.Enabled);   // more than ten years back
                view.StartDate.Value = DateTime.Today.AddDays(-10);
                view.EndDate.Value = DateTime.Today;
                view.EndTime.Value = DateTime.Today.AddHours(23).AddMinutes(59);
                // The end is today at 23:59. Running is allowed only if the clock is already past
                // that, so the expected value is worked out from the current time.
                Assert.Equal(DateTime.Now.TimeOfDay > new TimeSpan(23, 59, 0), view.bnRunReport.Enabled);   // end not yet past
                CloseView(view);
            });
        }

        [Fact]
        public void ReportListIsCachedUntilAFolderChangesAndUserDefinitionsReplaceCommonOnes()
        {
            WorkSureDatabase wsd = TestData.NewDatabase();
            // A user definition for the same report as the common one. Only its description
            // changes, so the test can tell which definition was picked.
            string userCopy = Path.Combine(m_user, "My Activity.rdlc");
            File.WriteAllText(userCopy, File.ReadAllText(Path.Combine(m_common, "Activity Details.rdlc"))
                .Replace("Each application used, by whom, on which machine and for how long.", "Mine."));
            Ui.Run(() =>
            {
                RunReportDlg view = OpenView(wsd);
                Assert.Equal(new[] { "Activity Details" }, ReportNames(view));
                Assert.Equal("Mine.", view.ulblDescription.Text);
                // The single listed entry points at the user file, not the common one.
                Assert.Equal(userCopy, ((ReportConfig)view.comboReports.SelectedItem).m_path);
                CloseView(view);

                // A definition older than the cache is not seen; once it is newer, it is.
                string added = Path.Combine(m_common, "Application Usage.rdlc");
                File.Copy(s_siteReport, added);
                // Dated a day back, this file is older than the cache left by the first view, so
                // the cached list is used unchanged.
                File.SetLastWriteTime(added, DateTime.Now.AddDays(-1));
                view = OpenView(wsd);
                Assert.Equal(new[] { "Activity Details" }, ReportNames(view));
                CloseView(view);

                // One second ahead is newer than the cache, so the folder is read again and the
                // new report joins the list.
                File.SetLastWriteTime(added, DateTime.Now.AddSeconds(1));
                view = OpenView(wsd);
                Assert.Equal(new[] { "Activity Details", "Application Usage" }, ReportNames(view));
                CloseView(view);
            });
        }

        [Fact]
        public void ShownReportIsMailedOnceTheSmtpSetupIsValid()
        {
            WorkSureDatabase wsd = TestData.NewDatabase(new object[] { 5, "PC01", "alice", "winword.exe", "Budget.docx", 60 });
            // An empty server, port 0 and no sender are saved, so the first send must ask for an
            // SMTP setup.
            SMTPPool.SaveSetupUserKey(WorkSureConfiguration.ProductKeyName(), "", 0, "", "", "", "");
            // A unique subject lets WaitForMail pick out this test's mail among whatever the mail
            // server has received.
            string subject = "Activity " + Guid.NewGuid().ToString("N");
            string status = null, body = null;
            string[] dialogs = null;
            int confirmations = 0;
            RunReportDlg mailer = null;
            bool sendEnabledBeforeRun = true;
            Ui.Run(() =>
            {
                RunReportDlg view = OpenView(wsd);
                // Read before any run: no report is shown yet, so sending must be off.
                sendEnabledBeforeRun = view.bnSendReport.Enabled;
                view.comboQuickRange.SelectedIndex = 1;
                Run(view);

                int smtpDialogs = 0;
                // Every dialog opened by the send click is answered by the callback below, and the
                // type names are collected in order.
                dialogs = Ui.WithDialogs(() =>
                {
                    view.bnSendReport.PerformClick();
                    // Read as soon as the click returns. The mail itself is awaited after the UI
                    // run ends.
                    status = view.BackgroundTaskStatus();
                }, form =>
                {
                    ConfigureSMTPDlg smtp = form as ConfigureSMTPDlg;
                    SendMailDlg send = form as SendMailDlg;
                    if (smtp != null)
                    {
                        // The first time a blank server (confirmed) turns mail off: still invalid.
                        smtp.tbServer.Text = smtpDialogs++ == 0 ? "" : "127.0.0.1";
                        smtp.mtbPort.Text = TestData.SmtpPort.ToString();
                        smtp.tbFromEmail.Text = "console@worksure.test";
                        smtp.tbFromName.Text = "WorkSure console";
                        // Counts the confirmation boxes that OK raises. Only the blank-server
                        // round asks, so one confirmation is expected.
                        confirmations += Ui.WithDialogs(smtp.bnOK.PerformClick, f => Press(f, "Yes")).Count;
                    }
                    else if (send != null)
                    {
                        body = send.tbBody.Text;
                        // One valid and one invalid recipient separated by a semicolon. The
                        // invalid one is skipped, and the mail goes only to the valid address.
                        send.tbToEmail.Text = "boss@worksure.test; not an address";
                        send.tbSubject.Text = subject;
                        send.bnOK.PerformClick();
                    }
                }).Select(d => d.GetType().Name).ToArray();
                mailer = view;
            });
            Assert.False(sendEnabledBeforeRun);
            // The SMTP dialog appears twice because the first round leaves the setup invalid. The
            // final message box follows the send dialog.
            Assert.Equal(new[] { "ConfigureSMTPDlg", "ConfigureSMTPDlg", "SendMailDlg", "MessageBoxForm" }, dialogs);   // "not an address" is skipped
            Assert.Equal(1, confirmations);
            // The send dialog's body is prefilled with the report definition's description.
            Assert.Equal("Each application used, by whom, on which machine and for how long.", body);
            Assert.Equal("Sending reports", status);
            string mail = TestData.WaitForMail(subject);
            Ui.Run(() => CloseView(mailer));
            Assert.NotNull(mail);
            Assert.Contains("To: boss@worksure.test\n", mail.Replace("\r", ""));
            // Finds the PDF attachment by its file name, which is the report name followed by
            // digits and spaces. It captures the base64 block after the blank line that ends the
            // attachment's headers.
            Match attachment = Regex.Match(mail, "filename=\"Activity Details [0-9 ]+\\.PDF\"\\r?\\n\\r?\\n(?<data>[A-Za-z0-9+/=\\r\\n]+)");
            Assert.True(attachment.Success);
            // The decoded bytes are searched as UTF-8 text, so the assertion needs winword.exe to
            // appear as plain text in the PDF.
            Assert.Contains("winword.exe", Encoding.UTF8.GetString(Convert.FromBase64String(attachment.Groups["data"].Value)));
        }

        [Fact]
        public void SmtpSettingsLoadGreySaveAndSendATestMail()
        {
            // A stored setup pointing at the local mail server, with an empty user and password.
            SMTPPool.SaveSetupUserKey(WorkSureConfiguration.ProductKeyName(), "127.0.0.1", TestData.SmtpPort, "", "", "test@worksure.test", "Settings test");
            string loaded = null, result = null, grey = "";
            Ui.Run(() =>
            {
                Ui.WithDialogs(() => new ConfigureSMTPDlg().ShowDialog(), form =>
                {
                    ConfigureSMTPDlg dlg = (ConfigureSMTPDlg)form;
                    // Encodes the two buttons' states. OKT means both are enabled, -- means both
                    // are greyed, and OK- means only OK is enabled.
                    Func<string> buttons = () => (dlg.bnOK.Enabled ? "OK" : "-") + (dlg.tbTestSMTP.Enabled ? "T " : "- ");
                    loaded = dlg.tbServer.Text + " " + dlg.mtbPort.Text.Trim() + " " + dlg.tbFromEmail.Text + " " + buttons().Trim();
                    Ui.WithDialogs(dlg.tbTestSMTP.PerformClick, f => result = Ui.Field<string>(f, "msgbox_text"));

                    // An empty port, zero and 70000, which is above the largest TCP port 65535,
                    // each grey both buttons and add --.
                    foreach (string port in new[] { "", "0", "70000" })
                    {
                        dlg.mtbPort.Text = port;
                        grey += buttons();
                    }
                    dlg.mtbPort.Text = "2500";
                    // A sender name of just a space counts as missing and greys both buttons.
                    dlg.tbFromName.Text = " ";
                    grey += buttons();
                    dlg.tbFromName.Text = "Saved";
                    dlg.tbServer.Text = "";
                    // Without a server, OK stays enabled but the test button does not, giving OK-.
                    // Saving a blank server then asks for confirmation, as the second part shows.
                    grey += buttons();
                    dlg.tbServer.Text = "mail.worksure.test";
                    dlg.bnOK.PerformClick();
                });
            });
            Assert.Equal("127.0.0.1 " + TestData.SmtpPort + " test@worksure.test OKT", loaded);
            Assert.Equal("-- -- -- -- OK- ", grey);   // port empty, 0, too big; no sender name; no server
            Assert.Equal("SMTP connection and send test successful.", result);
            Assert.NotNull(TestData.WaitForMail("Settings test"));

            string server = "", user = "", password = "", fromEmail = "", fromName = "";
            int port2 = 0;
            // Reads back what OK saved. The user and password are not checked.
            SMTPPool.GetMailSetupUserKey(WorkSureConfiguration.ProductKeyName(), ref server, ref port2, ref user, ref password, ref fromEmail, ref fromName);
            Assert.Equal(new object[] { "mail.worksure.test", 2500, "test@worksure.test", "Saved" }, new object[] { server, port2, fromEmail, fromName });

            // Saving a blank server asks first; No keeps the dialog open and saves nothing.
            bool stayedOpen = false;
            Ui.Run(() => Ui.WithDialogs(() => new ConfigureSMTPDlg().ShowDialog(), form =>
            {
                ConfigureSMTPDlg dlg = (ConfigureSMTPDlg)form;
                dlg.tbServer.Text = "";
                Ui.WithDialogs(dlg.bnOK.PerformClick, f => Press(f, "No"));
                stayedOpen = dlg.Visible;
            }));
            Assert.True(stayedOpen);
            // The registry still holds the server saved earlier, so answering No wrote nothing.
            Assert.Equal("mail.worksure.test", UsefulFunctions.LoadFromReg(WorkSureConfiguration.ProductKeyName(), "SMTPServer", ""));
        }

        [Fact]
        public void DownloadAddsNewAndReplacesChangedDefinitionsFromTheSite()
        {
            WorkSureDatabase wsd = TestData.NewDatabase();
            string local = Path.Combine(m_common, "Application Usage.rdlc");
            Ui.Run(() =>
            {
                RunReportDlg view = OpenView(wsd);
                string message = null;
                Action download = () => Ui.WithDialogs(view.bnDownloadReports.PerformClick, f => message = Ui.Field<string>(f, "msgbox_text"));
                view.comboQuickRange.SelectedIndex = 1;
                Run(view);
                // A run makes a report current, which enables sending, so the next assert can see
                // the download take it away.
                Assert.True(view.bnSendReport.Enabled);

                download();
                Assert.False(view.bnSendReport.Enabled);   // the shown report is gone, and so is the selection
                // The one new file plus the copied Activity Details makes two installed.
                Assert.Equal("1 new reports downloaded. \n0 reports updated.\n2 total reports installed.", message);
                Assert.Equal(File.ReadAllBytes(s_siteReport), File.ReadAllBytes(local));
                // Waits for the view's definition loading to finish before the list is read.
                WaitForLoad(view);
                Assert.Equal(new[] { "Activity Details", "Application Usage" }, ReportNames(view));

                // Any content that differs from the site's counts as changed, so the next download
                // replaces it.
                File.WriteAllText(local, "old");
                download();
                Assert.Equal("0 new reports downloaded. \n1 reports updated.\n2 total reports installed.", message);
                Assert.Equal(File.ReadAllBytes(s_siteReport), File.ReadAllBytes(local));

                // Files identical to the site's count as neither new nor updated, while the total
                // still counts both.
                download();
                Assert.Equal("0 new reports downloaded. \n0 reports updated.\n2 total reports installed.", message);
                CloseView(view);
            });

            // A site that cannot be reached downloads nothing.
            int newCount = 0, updatedCount = 0, total = 0;
            // Called directly with a port where nothing answers. The new and updated counters stay
            // at zero, while the total still counts the two files already in the folder.
            ReportsSupport.DownloadNewReports(m_common, "http://127.0.0.1:1/", ref newCount, ref updatedCount, ref total, null);
            Assert.Equal(new[] { 0, 0, 2 }, new[] { newCount, updatedCount, total });
        }

        [Fact]
        public void ProxySettingsLoadGreySaveAndAreWhatTheDownloadGets()
        {
            WorkSureDatabase wsd = TestData.NewDatabase();
            // An empty address with port 8080. Together with the proxy switched off in the
            // constructor, the dialog opens off with OK enabled.
            WorkSureConfiguration.ProxyAddress = "";
            WorkSureConfiguration.ProxyPort = 8080;
            string states = "", loaded = null;
            Ui.Run(() =>
            {
                Ui.WithDialogs(() => new WebProxyDlg().ShowDialog(), form =>
                {
                    WebProxyDlg dlg = (WebProxyDlg)form;
                    // Encodes the check box (on/off), whether the address box is enabled (+/-) and
                    // whether OK is enabled. For example, on+- means switched on with the address
                    // box active but OK refused.
                    Func<string> state = () => (dlg.cbEnableProxy.Checked ? "on" : "off") + (dlg.tbProxyAddress.Enabled ? "+" : "-") + (dlg.bnOK.Enabled ? "OK " : "- ");
                    states += state();
                    dlg.cbEnableProxy.Checked = true;
                    states += state();   // switched on with an empty address
                    dlg.tbProxyAddress.Text = "proxy.worksure.test";
                    dlg.uneProxyPort.Value = 3128;
                    states += state();
                    dlg.bnOK.PerformClick();
                });
                Ui.WithDialogs(() => new WebProxyDlg().ShowDialog(), form =>
                {
                    WebProxyDlg dlg = (WebProxyDlg)form;
                    loaded = dlg.cbEnableProxy.Checked + " " + dlg.tbProxyAddress.Text + " " + dlg.uneProxyPort.Value;
                });
            });
            // Off: address box disabled and OK allowed. On with no address: OK refused. On with an
            // address and a port: OK allowed.
            Assert.Equal("off-OK on+- on+OK ", states);
            Assert.Equal("True proxy.worksure.test 3128", loaded);

            Ui.Run(() =>
            {
                RunReportDlg view = OpenView(wsd);
                // Each call reflects the current settings, as the changes below show, so the view
                // does not need reopening between cases.
                WebProxy proxy = (WebProxy)Ui.Call(view, "GetProxy");
                Assert.Equal(new Uri("http://proxy.worksure.test:3128/"), proxy.Address);

                // Switched on with an empty address, or a port 0, or switched off: no proxy.
                WorkSureConfiguration.ProxyAddress = "";
                Assert.Null(Ui.Call(view, "GetProxy"));
                WorkSureConfiguration.ProxyAddress = "proxy.worksure.test";
                WorkSureConfiguration.ProxyPort = 0;
                Assert.Null(Ui.Call(view, "GetProxy"));
                WorkSureConfiguration.ProxyPort = 3128;
                WorkSureConfiguration.ProxyEnabled = false;
                Assert.Null(Ui.Call(view, "GetProxy"));
                CloseView(view);
            });
        }
    }
}
