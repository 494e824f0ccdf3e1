/*
 * Drives the deploy wizard from the console menu. Every step runs inside the callback that answers
 * the dialogs the menu click opens. The test moves past the first page and adds one computer name
 * twice in different case. It unchecks and rechecks all computers, then starts deployment and
 * joins the deploy threads. It then reads the failure count and status lines, opens the failed
 * list and the failure details, and reads the finish text. Results are kept in locals and asserted
 * only after the main window has been closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WorkSureConsole;
using Xunit;

namespace WorkSure.Tests
{
    public class DeployWizardTests
    {
        /// <summary>
        /// The deploy wizard, from the console's menu. Here no computer offers a remote registry, so
        /// a computer added by name fails, and its details are the status lines written for it. The
        /// same name added again in other case is deployed once.
        /// </summary>
        [Fact]
        public void AnAddedComputerFailsWithItsDetails_ANameCheckedTwiceDeploysOnce()
        {
            TestData.NewDatabase();
            Ui.Run(() =>
            {
                MainDlg main = new MainDlg();
                main.Show();
                // Starts as true, so the later Assert.False passes only if the wizard really
                // reported Next as disabled while no computer was checked.
                bool nextWithoutChecked = true;
                List<Thread> threads = null;
                string failedCount = null, finishText = null;
                List<string> status = null, failed = null, details = null;
                Ui.WithDialogs(main.miDeploy.PerformClick, form =>
                {
                    DeployWizardDlg wizard = form as DeployWizardDlg;
                    // Any other dialog opened during the click, such as a message box, is left to
                    // itself.
                    if (wizard == null)
                        return;
                    // Looks up a wizard button by control name anywhere in the control tree.
                    // Single throws if the name is missing or appears twice.
                    Func<string, Button> button = name => (Button)wizard.Controls.Find(name, true).Single();
                    button("btnNext").PerformClick();
                    // Both spellings go through the add dialog. A single deploy thread and one
                    // failed entry are expected, so the second spelling must not add a new
                    // computer.
                    foreach (string name in new[] { "PC01", "pc01" })
                        Ui.WithDialogs(Ui.Field<Button>(wizard, "bnAddMachine").PerformClick, d =>
                        {
                            ((GetSingleStringDlg)d).EditString.Text = name;
                            ((GetSingleStringDlg)d).bnOK.PerformClick();
                        });
                    Ui.Field<Button>(wizard, "bnUncheckAll").PerformClick();
                    // Pumps messages so that the Next button's enabled state has followed the
                    // unchecking before it is read.
                    Ui.Pump(400);
                    nextWithoutChecked = button("btnNext").Enabled;
                    Ui.Field<Button>(wizard, "bnCheckAll").PerformClick();
                    Ui.Pump(400);

                    button("btnNext").PerformClick();
                    threads = Ui.Field<List<Thread>>(wizard, "m_deployThreads");
                    // Each thread gets up to 60 seconds. The pump that follows lets pending UI
                    // updates reach the failure link and the status list.
                    threads.ForEach(t => t.Join(60000));
                    Ui.Pump(400);
                    failedCount = Ui.Field<LinkLabel>(wizard, "llFailure").Text;
                    status = Ui.Field<ListBox>(wizard, "lbStatus").Items.Cast<string>().ToList();

                    button("btnNext").PerformClick();
                    ListBox lbFailed = Ui.Field<ListBox>(wizard, "lbFailed");
                    failed = lbFailed.Items.Cast<string>().ToList();
                    // Selects the one failed computer before its details are requested.
                    lbFailed.SelectedIndex = 0;
                    Ui.Pump(400);
                    Ui.WithDialogs(Ui.Field<Button>(wizard, "bnViewFailureDetails").PerformClick,
                        d => details = Ui.Field<ListBox>(d, "lbItems").Items.Cast<string>().ToList());

                    button("btnNext").PerformClick();
                    finishText = Ui.Field<DevExpress.XtraWizard.CompletionWizardPage>(wizard, "wpAllDone").FinishText;
                    button("btnFinish").PerformClick();
                });
                main.Close();

                Assert.False(nextWithoutChecked);
                Assert.Single(threads);
                Assert.Equal("Failed deployments 1", failedCount);
                Assert.Equal(new[] { "PC01" }, failed);
                Assert.Contains("Unable to start remote registry service PC01", details);
                Assert.Single(details, line => line.Trim() == "Deployment failed!");
                // Each status line is a details line prefixed with the computer name and a colon,
                // in the same order, with no extra lines.
                Assert.Equal(details.Select(line => "PC01: " + line), status);
                // The only computer failed, so the completion page reports zero deployments.
                Assert.Equal("You have successfully deployed the WorkSure agent to 0 computers.", finishText);
            });
        }
    }
}
