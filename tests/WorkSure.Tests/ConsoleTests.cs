/*
 * Checks the console's main window: its view bar holds the Top 5, Reports and Interactive views in
 * that order, with the first shown at start; switching to Reports shows it and hides the first
 * view; and each of six menu items opens a dialog of the matching type.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WorkSureConsole;
using WorkSureConsole.Generic_Dialogs;
using WorkSurePlugInBase;
using Xunit;

namespace WorkSure.Tests
{
    public class ConsoleTests
    {
        [Fact]
        public void StartShowsTheThreeViewsAndEveryMenuItemOpensItsDialog()
        {
            TestData.NewDatabase();
            Ui.Run(() =>
            {
                MainDlg main = new MainDlg();
                main.Show();
                Ui.Pump(300);

                // The Tag of each view bar button holds its view, so the button order gives the
                // view order asserted below.
                IWorkSureView[] views = main.tsViews.Items.Cast<ToolStripItem>().Select(b => (IWorkSureView)b.Tag).ToArray();
                Assert.Equal(new[] { "Top 5", "Reports", "Interactive" }, views.Select(v => v.NavBarName()));
                Assert.IsType<DashboardDlg>(views[0]);
                Assert.IsType<RunReportDlg>(views[1]);
                Assert.IsType<InteractiveDlg>(views[2]);
                Assert.True(((Form)views[0]).Visible);

                main.SwitchView("Reports", "");
                Assert.True(((Form)views[1]).Visible);
                Assert.False(((Form)views[0]).Visible);

                Type[] expected = { typeof(TimeLineDlg), typeof(DeployWizardDlg), typeof(ConfigureSMTPDlg), typeof(WebProxyDlg), typeof(RegisterDlg), typeof(RegisterMobileDlg) };
                ToolStripMenuItem[] items = { main.miTimeline, main.miDeploy, main.miSMTP, main.miProxy, main.miLicense, main.miMobile };
                // expected and items are paired by index, so the two arrays must stay in the same
                // order.
                for (int i = 0; i < items.Length; i++)
                {
                    var dialogs = Ui.WithDialogs(items[i].PerformClick);
                    // Only the first dialog opened by the click is checked.
                    Assert.Equal(expected[i], dialogs.First().GetType());
                }
                main.Close();
            });
        }
    }
}
