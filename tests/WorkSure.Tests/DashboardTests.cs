/*
 * Exercises the console's dashboard from start to finish on the UI thread. It seeds a fresh
 * database with five activity rows and sets the interactive date range. It then opens the main
 * window and waits for the documents chart to fill. After that it checks each chart's leading
 * entries, the title of the top process, the empty social chart and the text dump of the
 * dashboards. Finally it fires the hover and double-click handlers directly, using SliceOf to find
 * a screen point over the wanted slice, and checks that the Interactive view opens showing the
 * clicked process's rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using Utility;
using WorkSureCommon;
using WorkSureConsole;
using Xunit;

namespace WorkSure.Tests
{
    public class DashboardTests
    {
        /// <summary>
        /// A position on the chart over the slice of that argument.
        /// </summary>
        private static Point SliceOf(ChartControl cc, string argument)
        {
            // Scans the chart on a grid with a 4-pixel step in each direction and hit-tests each
            // point. It returns the first position whose hit lands on a series point with that
            // argument, and throws if none does.
            for (int x = 0; x < cc.Width; x += 4)
                for (int y = 0; y < cc.Height; y += 4)
                {
                    ChartHitInfo hi = cc.CalcHitInfo(new Point(x, y));
                    if (hi.SeriesPoint != null && hi.SeriesPoint.Argument == argument)
                        return new Point(x, y);
                }
            throw new Exception("No slice " + argument);
        }

        [Fact]
        public void ChartsShowTheTopFiveHoverAndDrillIn()
        {
            DateTime day = TestData.LastWorkingDay;
            // The 3725.6-second row leads the applications and gives the title: 3725.6 s is 3600 +
            // 120 + 5.6, shown below as 1 h 2 min 5 s, with the fraction dropped. The row dated 30
            // days back falls outside the seven-day range, so notepad.exe never shows.
            TestData.NewDatabase(
                new object[] { day, "PC01", "alice", "winword.exe", "Budget.docx", 3725.6 },
                new object[] { day.AddMinutes(70), "PC01", "alice", "excel.exe", "Sales.xlsx", 600 },
                new object[] { day.AddMinutes(90), "PC02", "bob", "Idle", "", 1200 },
                new object[] { day.AddMinutes(120), "PC02", "bob", "chrome.exe", "News", 300, "https://www.News.example.com/a" },
                new object[] { day.AddDays(-30), "PC02", "bob", "notepad.exe", "Old.txt", 9000 });
            // Set after seeding but before the window is created, so the range is already in place
            // when the dashboard starts querying.
            WorkSureConfiguration.InteractiveDataRange = (int)ReportDateRange.SinceBeginningOf7Days;

            Ui.Run(() =>
            {
                MainDlg main = new MainDlg();
                main.Show();
                DashboardDlg dashboard = (DashboardDlg)main.tsViews.Items[0].Tag;
                ChartControl apps = Ui.Field<ChartControl>(dashboard, "ccApplications");
                // The documents' query runs last: once its chart shows, all six have their rows.
                ChartControl documents = Ui.Field<ChartControl>(dashboard, "ccDocuments");
                // Waits at most 100 × 200 ms, about 20 seconds. If the chart never fills, the
                // asserts below fail instead of the test hanging.
                for (int i = 0; i < 100 && documents.Series[0].Points.Count == 0; i++)
                    Ui.Pump(200);

                // The Idle row is left out of the applications. The order follows the total time:
                // 3725.6, then 600, then 300 seconds.
                Assert.Equal(new[] { "winword.exe", "excel.exe", "chrome.exe" }, apps.Series[0].Points.Select(sp => sp.Argument));
                Assert.Equal("winword.exe\n1 h 2 min 5 s", apps.Titles[0].Text);
                Assert.Equal("alice", Ui.Field<ChartControl>(dashboard, "ccActiveUsers").Series[0].Points[0].Argument);
                // Only the second user has an Idle row, so that user is the single point.
                Assert.Equal("bob", Ui.Field<ChartControl>(dashboard, "ccIdleUsers").Series[0].Points.Single().Argument);
                Assert.Equal("news.example.com", Ui.Field<ChartControl>(dashboard, "ccWebSites").Series[0].Points.Single().Argument);
                Assert.Equal("Budget.docx", documents.Series[0].Points[0].Argument);
                ChartControl social = Ui.Field<ChartControl>(dashboard, "ccSocialMediaUsers");
                Assert.Empty(social.Series[0].Points);
                Assert.Equal("No data.", social.EmptyChartText.Text);
                // The dump begins with the top-process table: its header, then the leading row
                // carrying the raw seconds, not the rounded text of the title.
                Assert.StartsWith("6|TopProcess|Process|Time\nwinword.exe|3725.6", dashboard.DashboardsAsString);

                // Hovering a slice shows its name and time.
                Ui.Call(dashboard, "ccApplications_ObjectHotTracked", apps, new HotTrackEventArgs(apps.Series[0].Points[1]));
                // 600 seconds reads as 10 min 0 s, so a zero seconds part is still written.
                Assert.Equal("excel.exe\n10 min 0 s", apps.Titles[0].Text);

                // Double-clicking it shows its detail rows in the Interactive view.
                Point p = SliceOf(apps, "excel.exe");
                // The handler receives only a position, not a point object, which is why SliceOf
                // must find coordinates that really lie over the excel.exe slice.
                Ui.Call(dashboard, "ccApplications_MouseDoubleClick", apps, new MouseEventArgs(MouseButtons.Left, 2, p.X, p.Y, 0));
                InteractiveDlg interactive = (InteractiveDlg)main.tsViews.Items[2].Tag;
                Assert.True(interactive.Visible);
                DataTable rows = (DataTable)interactive.dgvResults.DataSource;
                // Exactly one row is expected, because only the single excel.exe row lies within
                // the range for that process.
                Assert.Equal("Sales.xlsx", rows.Rows.Cast<DataRow>().Single()["Title"]);
                main.Close();
            });
        }
    }
}
