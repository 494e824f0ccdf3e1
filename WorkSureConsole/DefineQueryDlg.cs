/*
 * Edits a caller-supplied list of named queries (name in m_str1, query text in m_str2) in a dialog
 * and writes the list to the queries file when OK is accepted. The list box and m_lts are kept in
 * the same order, so lbQueries.SelectedIndex doubles as the index into m_lts. Selecting a line
 * copies it into the two edit boxes; Add, Save, Remove and OK then move text back into the list,
 * asking before overwriting a same-named query or dropping unsaved edits. HandleGreyItems runs
 * after each change to enable or disable Remove and Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WorkSureCommon;

namespace WorkSureConsole
{
    /// <summary>
    /// Dialog to define named queries.
    /// 
    /// A list of pairs of string is passed in.  One is the name of the query
    /// and the other the query string.
    /// </summary>
    public partial class DefineQueryDlg : Form
    {
        /// <summary>
        /// The caller's own list, changed in place by Add, Save, Remove and OK, so the caller sees
        /// those edits even if the dialog is cancelled afterwards.
        /// </summary>
        private List<Utility.TwoStrings> m_lts;

        public DefineQueryDlg(List<Utility.TwoStrings> lts)
        {
            // Controls must exist before Load fills the list box from m_lts.
            InitializeComponent();
            m_lts = lts;
        }

        private void HandleGreyItems()
        {
            // Remove needs a selected line; Save is enabled only when there is something to save.
            bnRemove.Enabled = lbQueries.SelectedItem != null;
            bool bChanged = false;
            if (lbQueries.SelectedIndex > -1)
            {
                Utility.TwoStrings curTwoStrings = m_lts[lbQueries.SelectedIndex];
                // The check is exact and case-sensitive: a selected "Daily" becomes savable as
                // soon as the name box reads "daily" or has a trailing space.
                bChanged = curTwoStrings.m_str1 != uteQueryName.Text ||
                   curTwoStrings.m_str2 != uteQuery.Text;
            }
            else
            {
                // With nothing selected, a non-blank name is enough to enable Save, even if the
                // query text is empty.
                bChanged = !string.IsNullOrEmpty(uteQueryName.Text.Trim());
            }
            bnSave.Enabled = bChanged;
        }

        private void DefineQueryDlg_Load(object sender, EventArgs e)
        {
            foreach(Utility.TwoStrings curTwoStrings in m_lts)
            {
                // Items are added in list order, which sets up the index match between lbQueries
                // and m_lts.
                lbQueries.Items.Add(curTwoStrings);
            }
            HandleGreyItems();
        }

        private void lbQueries_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing or losing the selection leaves the edit boxes unchanged.
            if (lbQueries.SelectedItem == null)
            {
                return;
            }
            Utility.TwoStrings tsSelected = (Utility.TwoStrings)lbQueries.SelectedItem;
            // Each Text assignment raises ValueChanged and runs HandleGreyItems; the call below
            // repeats it once both boxes hold the new values.
            uteQueryName.Text = tsSelected.m_str1;
            uteQuery.Text = tsSelected.m_str2;

            HandleGreyItems();
        }


        private void bnAdd_Click(object sender, EventArgs e)
        {
            // If a line is selected and the name in the edit box differs from it,
            // the new entry takes the edit box contents.  If only the query text
            // differs, ask whether to save the changes to the selected line first.
            Utility.TwoStrings tsSelected = null;
            if (lbQueries.SelectedItem != null)
            {
                tsSelected = (Utility.TwoStrings)lbQueries.SelectedItem;
            }
            bool bChanged1 = true;
            bool bChanged2 = true;
            if (tsSelected != null)
            {
                // Unlike HandleGreyItems, these checks trim and ignore case, so "Daily " versus
                // "daily" counts as unchanged.
                bChanged1 = string.Compare(tsSelected.m_str1.Trim(), uteQueryName.Text.Trim(), true) != 0;
                bChanged2 = string.Compare(tsSelected.m_str2.Trim(), uteQuery.Text.Trim(), true) != 0;
            }
            // The default entry is used when nothing is selected or when only the query text
            // differs from the selected line.
            Utility.TwoStrings tsNew = new Utility.TwoStrings("New query", "Select * from WorkSure");
            if (tsSelected != null)
            {
                if (bChanged1)
                {
                    // A changed name means the edit boxes are taken as the content of a new query,
                    // and the selected line stays as it was.
                    tsNew.m_str1 = uteQueryName.Text.Trim();
                    tsNew.m_str2 = uteQuery.Text.Trim();
                }
                else if (bChanged2)
                {
                    // If the user answers No, the edits are lost, because selecting the new line
                    // below reloads the boxes from it.
                    DialogResult dr = MessageBox.Show("Do you want to save the query?", "Save changes?", MessageBoxButtons.YesNoCancel);
                    if (dr == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                    if (dr == System.Windows.Forms.DialogResult.Yes)
                    {
                        UpdateCurrentEntry();
                    }
                }
            }
            // Appended to both collections, so the two stay in the same order.
            m_lts.Add(tsNew);
            int index = lbQueries.Items.Add(tsNew);
            // Selecting the new line raises SelectedIndexChanged, which loads its name and text
            // into the edit boxes.
            lbQueries.SelectedIndex = index;
            HandleGreyItems();

        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            int iSelectedIndex = lbQueries.SelectedIndex;
            // If there is a selected line then check that the edit box is the same.
            // If not make sure the selected line is actually not to be changed.
            if (iSelectedIndex > -1)
            {
                Utility.TwoStrings tsSelected = (Utility.TwoStrings)lbQueries.SelectedItem;
                if (uteQueryName.Text != tsSelected.m_str1 || uteQuery.Text != tsSelected.m_str2)
                {
                    DialogResult dr = MessageBox.Show("Do you want to save the query?", "Save changes?", MessageBoxButtons.YesNoCancel);
                    if (dr == System.Windows.Forms.DialogResult.Cancel)
                    {
                        // The OK button carries DialogResult.OK; setting the form's result back to
                        // None keeps the dialog open.
                        DialogResult = System.Windows.Forms.DialogResult.None;
                        return;
                    }
                    if (dr == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Untrimmed text is stored here, unlike the no-selection branch below.
                        m_lts[iSelectedIndex].m_str1 = uteQueryName.Text;
                        m_lts[iSelectedIndex].m_str2 = uteQuery.Text;
                    }
                }
            }
            else
            {
                // If there is no selected item then we still need to check the
                // edit box and actually save changes if anything is added.
                string strQueryName = uteQueryName.Text.Trim();
                // Both parts are trimmed, so whitespace alone does not prompt a save.
                string strQuery = uteQuery.Text.Trim();
                if (!string.IsNullOrEmpty(strQueryName) || !string.IsNullOrEmpty(strQuery))
                {
                    DialogResult dr = MessageBox.Show("Do you want to save the query?", "Save changes?", MessageBoxButtons.YesNoCancel);
                    if (dr == System.Windows.Forms.DialogResult.Cancel)
                    {
                        DialogResult = System.Windows.Forms.DialogResult.None;
                        return;
                    }
                    if (dr == System.Windows.Forms.DialogResult.Yes)
                    {
                        // See if is there another line for this query that has the same name.
                        // If so ask to replace it, if there isn't a line go ahead and add it.
                        int iEntry = 0;
                        // The name match ignores case and stops at the first hit: with "Daily" at
                        // index 2, the name "DAILY" sets iSelectedIndex to 2 and that entry is
                        // replaced.
                        foreach (Utility.TwoStrings ts in m_lts)
                        {
                            if (string.Compare(ts.m_str1, strQueryName, true) == 0)
                            {
                                dr = MessageBox.Show("There is already a query with this name.  Overwrite it?", "Save changes?", MessageBoxButtons.YesNo);
                                if (dr != System.Windows.Forms.DialogResult.Yes)
                                {
                                    // Refusing the overwrite leaves the dialog open and skips the
                                    // write to disk.
                                    DialogResult = System.Windows.Forms.DialogResult.None;
                                    return;
                                }
                                else
                                {
                                    // The user allowed the overwrite, so remember the
                                    // matching line for use in saving it.
                                   iSelectedIndex = iEntry;
                                }
                                break;
                            }
                            iEntry++;
                        }
                        // Still -1 here unless a matching name was found and the overwrite was
                        // accepted.
                        if (iSelectedIndex > -1)
                        {
                            m_lts[iSelectedIndex].m_str1 = strQueryName;
                            m_lts[iSelectedIndex].m_str2 = strQuery;
                        }
                        else
                        {
                            // Only m_lts is extended; the list box is not refilled because the
                            // dialog is closing.
                            m_lts.Add(new Utility.TwoStrings(strQueryName, strQuery));
                        }
                    }
                }
            }

            // Save to disk.
            Utility.UsefulFunctions.SaveToFile(m_lts, WorkSureConfiguration.QueriesFile);
        }

        /// <summary>
        /// Copy the text from the name and query edit boxes to the current list entry.
        /// </summary>
        private void UpdateCurrentEntry()
        {
            // Does nothing to the list unless a line is selected, but still refreshes the button
            // states.
            int iSelectedIndex = lbQueries.SelectedIndex;
            if (iSelectedIndex > -1)
            {
                m_lts[iSelectedIndex].m_str1 = uteQueryName.Text;
                m_lts[iSelectedIndex].m_str2 = uteQuery.Text;
                // The list box is refilled from the changed objects so the edited line is shown
                // again, and its index stays the same because the order does not change.
                lbQueries.Items.Clear();
                foreach (Utility.TwoStrings ts in m_lts)
                {
                    lbQueries.Items.Add(ts);
                }
                // Clear removed the selection (the change handler returns early on null);
                // reselecting loads the boxes from the just-saved entry, so Save turns off.
                lbQueries.SelectedIndex = iSelectedIndex;
            }
            HandleGreyItems();
        }

        private void bnUpdate_Click(object sender, EventArgs e)
        {
            // The trimmed values are used only in the no-selection branch; UpdateCurrentEntry
            // copies the boxes untrimmed.
            string str1 = uteQueryName.Text.Trim();
            string str2 = uteQuery.Text.Trim();
            if (lbQueries.SelectedIndex > -1)
            {
                UpdateCurrentEntry();
            }
            else
            {
                int iChangeIndex = -1;

                // See if is there another line for this query that has the same name.
                // If so ask to replace it, if there isn't a line go ahead and add it.
                int iEntry = 0;
                foreach (Utility.TwoStrings ts in m_lts)
                {
                    // The name check ignores case and stops at the first match, as in bnOK_Click.
                    if (string.Compare(ts.m_str1, str1, true) == 0)
                    {
                        DialogResult dr = MessageBox.Show("There is already a query with this name.  Overwrite it?", "Save changes?", MessageBoxButtons.YesNo);
                        if (dr != System.Windows.Forms.DialogResult.Yes)
                        {
                            MessageBox.Show("Query not saved.");
                            DialogResult = System.Windows.Forms.DialogResult.None;
                            return;
                        }
                        else
                        {
                            iChangeIndex = iEntry;
                        }
                        break;
                    }
                    iEntry++;
                }
                // When an existing entry is overwritten, it is changed in place in m_lts.
                if (iChangeIndex > -1)
                {
                    m_lts[iChangeIndex].m_str1 = str1;
                    m_lts[iChangeIndex].m_str2 = str2;
                }
                else
                {
                    Utility.TwoStrings ts = new Utility.TwoStrings(str1, str2);
                    m_lts.Add(ts);

                    // Refresh the list box.
                    lbQueries.Items.Clear();
                    foreach (Utility.TwoStrings ts2 in m_lts)
                    {
                        lbQueries.Items.Add(ts2);
                    }
                    // Selecting the new object by reference raises SelectedIndexChanged, which
                    // reloads the boxes with the trimmed text.
                    lbQueries.SelectedItem = ts;
                }
            }
        }

        private void bnRemove_Click(object sender, EventArgs e)
        {
            if (lbQueries.SelectedItem == null)
            {
                return;
            }
            // The list entry is removed first, while SelectedIndex still points at the line to
            // delete.
            m_lts.RemoveAt(lbQueries.SelectedIndex);
            lbQueries.Items.Remove(lbQueries.SelectedItem);
            // Clearing the boxes fires ValueChanged; with no selection and a blank name, Save ends
            // up disabled.
            uteQueryName.Text = "";
            uteQuery.Text = "";
            HandleGreyItems();
        }

        private void uteQueryName_ValueChanged(object sender, EventArgs e)
        {
            HandleGreyItems();
        }

        private void uteQuery_ValueChanged(object sender, EventArgs e)
        {
            HandleGreyItems();
        }

        private void cmsInsertVariable_Opening(object sender, CancelEventArgs e)
        {
            // Names offered for insertion into the query text; "Trunc(" is inserted with its
            // parenthesis left open.
            string[] arPickStrings = new string[] {"eventTime", "machine", "user", "process", 
            "title", "handle", "executionTime", "keyStroke", "URL", "DomainFromUrl(URL)", 
            "IsDuringWorkingHours(eventTime)", "Month(eventTime)", "Day(eventTime)", "DOY(eventTime)",
            "DaysSince2000(eventTime)", "DOW(eventTime)", "WeekNumber(eventTime)", "Hour(eventTime)", "Trunc(", 
            "SecondsToShortSpan(executionTime)", "SecSpanInWorkingHours(eventTime, executionTime)", 
            "WorkingDayStar(eventTime, executionTime)"};
            // The menu is rebuilt each time it opens, so it holds exactly these entries with no
            // repeats.
            cmsInsertVariable.Items.Clear();
            foreach(string str in arPickStrings)
            {
                cmsInsertVariable.Items.Add(str);
            }
        }

        private void cmsInsertVariable_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The text goes through the clipboard and replaces its previous contents; it is pasted
            // only when the query editor has focus, and otherwise stays on the clipboard only.
            Clipboard.SetText(e.ClickedItem.Text);
            if (uteQuery.Focused)
            {
                uteQuery.Paste();
            }
        }

        private void bnQueriesForum_Click(object sender, EventArgs e)
        {
            // The configured forum address is passed to the operating system shell, which opens it
            // with its default handler.
            System.Diagnostics.Process.Start(WorkSureConfiguration.QueriesForum);
        }


    }
}
