/*
 * Covers the Interactive view's named queries and the query editor's pick list. The first test
 * edits queries in the editor dialog and checks that both the queries file and the view's list
 * hold the result. It then selects the query so it runs within the day-limited range, and checks
 * that a bad statement shows an error. The second test fills the editor's insert menu and runs
 * every item it offers as a select expression against a one-row table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Utility;
using WorkSureCommon;
using WorkSureConsole;
using Xunit;

namespace WorkSure.Tests
{
    public class QueryTests
    {
        [Fact]
        public void NamedQueriesAreEditedSavedAndRunInTheRange()
        {
            // The third row, 60 × 24 × 3 minutes back, is three days old and lies outside the
            // since-beginning-of-day range. That leaves a single facebook row counted below.
            TestData.NewDatabase(
                new object[] { 30, "PC01", "alice", "winword.exe", "Budget.docx", 600, "" },
                new object[] { 20, "PC02", "bob", "chrome.exe", "News", 300, "http://www.facebook.com/x" },
                new object[] { 60 * 24 * 3, "PC02", "bob", "chrome.exe", "Old", 300, "http://facebook.com/y" });
            // A new folder for each run, so the saved queries start empty.
            WorkSureConfiguration.QueriesFile = Path.Combine(TestData.NewFolder(), "Queries.dat");
            WorkSureConfiguration.InteractiveDataRange = (int)ReportDateRange.SinceBeginningOfDay;

            Ui.Run(() =>
            {
                MainDlg main = new MainDlg();
                main.Show();
                main.SwitchView("Interactive", "");
                InteractiveDlg interactive = (InteractiveDlg)main.tsViews.Items[2].Tag;

                // Add two queries, change the first, remove the second, OK.
                Ui.WithDialogs(() => interactive.bnEditQueries.PerformClick(), dialog =>
                {
                    UltraTextEditor name = Ui.Field<UltraTextEditor>(dialog, "uteQueryName");
                    UltraTextEditor query = Ui.Field<UltraTextEditor>(dialog, "uteQuery");
                    // Add creates an entry, and Update then writes the typed name and text into
                    // it. The second Add is removed straight away, leaving one query.
                    Ui.Call(dialog, "bnAdd_Click", null, EventArgs.Empty);
                    name.Text = "Social sites";
                    query.Text = "Select DomainFromUrl(URL) Site, sum(executionTime) Time from WorkSure where SocialDomainFromUrl(URL) <> '' group by Site";
                    Ui.Call(dialog, "bnUpdate_Click", null, EventArgs.Empty);
                    Ui.Call(dialog, "bnAdd_Click", null, EventArgs.Empty);
                    Ui.Call(dialog, "bnRemove_Click", null, EventArgs.Empty);
                    Ui.Field<Button>(dialog, "bnOK").PerformClick();
                });

                // Read straight from the file to prove that OK saved the list, not only that the
                // view shows it.
                List<TwoStrings> saved = (List<TwoStrings>)UsefulFunctions.LoadFromFile(WorkSureConfiguration.QueriesFile);
                Assert.Equal(new[] { "Social sites" }, saved.Select(q => q.m_str1));
                Assert.Equal(new[] { "Social sites" }, interactive.cbQueries.Items.Cast<TwoStrings>().Select(q => q.m_str1));

                // Chosen in the view, it runs within the interactive date range.
                interactive.cbQueries.SelectedIndex = 0;
                DataTable rows = (DataTable)interactive.dgvResults.DataSource;
                Assert.Equal("facebook.com", rows.Rows.Cast<DataRow>().Single()["Site"]);
                Assert.Equal(300.0, Convert.ToDouble(rows.Rows[0]["Time"]));

                // An invalid statement does not throw. The message label is set to text starting
                // with Error: instead.
                interactive.RunSQL("Select nothing from Nowhere");
                Assert.StartsWith("Error: ", interactive.lblMessage.Text);
                main.Close();
            });
        }

        [Fact]
        public void EveryColumnAndFunctionOfThePickListRuns()
        {
            WorkSureDatabase wsd = TestData.NewDatabase(new object[] { 5, "PC01", "alice", "winword.exe", "Budget.docx", 600, "http://www.example.com/" });
            Ui.Run(() =>
            {
                using (DefineQueryDlg dlg = new DefineQueryDlg(new List<TwoStrings>()))
                {
                    ContextMenuStrip menu = Ui.Field<ContextMenuStrip>(dlg, "cmsInsertVariable");
                    // Calling the Opening handler directly fills the menu, so its items can be
                    // iterated without showing it.
                    Ui.Call(dlg, "cmsInsertVariable_Opening", menu, new System.ComponentModel.CancelEventArgs());
                    Assert.Same(menu, Ui.Field<UltraTextEditor>(dlg, "uteQuery").ContextMenuStrip);
                    foreach (ToolStripItem item in menu.Items)
                    {
                        // Trunc( is only the start of a call, so a complete expression takes its
                        // place. Every other item is run as it stands.
                        string expression = item.Text == "Trunc(" ? "Trunc(executionTime / 7.0, 2)" : item.Text;
                        string msg = "";
                        DataTable dt = wsd.RunQuery("Select " + expression + " from WorkSure", ref msg);
                        // Each item must return exactly the one seeded row. The failure message
                        // names the expression and the error text that the query returned.
                        Assert.True(dt != null && dt.Rows.Count == 1, expression + ": " + msg);
                    }
                }
            });
        }
    }
}
