/*
 * Shows a list of strings in a dialog, with a title and an image. The items are set in the
 * constructor, while m_title and m_icon are applied only when the form loads, so set them before
 * showing it. Close is both the accept and the cancel button, so Enter and Escape both close the
 * dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Utility.Dialogs
{
    /// <summary>
    /// Shows a list of strings, with a title and an image.
    /// </summary>
    public class ShowListDlg : Form
    {
        public string m_title = "";
        public Image m_icon;

        private PictureBox pbIcon;
        private ListBox lbItems;
        private Button bnClose;

        /// <summary>
        /// The items are copied into the list box here, so later changes to the list are not shown.
        /// </summary>
        public ShowListDlg(List<string> items)
        {
            InitializeComponent();
            lbItems.Items.AddRange(items.ToArray());
        }

        private void ShowListDlg_Load(object sender, EventArgs e)
        {
            Text = m_title;
            pbIcon.Image = m_icon;
        }

        private void InitializeComponent()
        {
            pbIcon = new PictureBox();
            lbItems = new ListBox();
            bnClose = new Button();
            SuspendLayout();
            pbIcon.Location = new Point(12, 12);
            pbIcon.Size = new Size(32, 32);
            pbIcon.SizeMode = PictureBoxSizeMode.Zoom;
            lbItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lbItems.HorizontalScrollbar = true;
            lbItems.IntegralHeight = false;
            lbItems.Location = new Point(52, 12);
            lbItems.Size = new Size(420, 300);
            bnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bnClose.DialogResult = DialogResult.OK;
            bnClose.Location = new Point(397, 322);
            bnClose.Size = new Size(75, 25);
            bnClose.Text = "Close";
            AcceptButton = bnClose;
            CancelButton = bnClose;
            ClientSize = new Size(484, 359);
            Controls.Add(pbIcon);
            Controls.Add(lbItems);
            Controls.Add(bnClose);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += ShowListDlg_Load;
            ResumeLayout(false);
        }
    }
}
