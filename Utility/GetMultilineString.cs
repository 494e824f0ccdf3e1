/*
 * Shows a read-only, scrollable, multiline text under a label, so it can be selected and copied.
 * The title, label and text are all set by the constructor, and Enter or Escape closes it with OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Utility
{
    /// <summary>
    /// Shows a read-only text, to be selected and copied, with a title and a label above it.
    /// </summary>
    public class GetMultilineString : Form
    {
        private Label lblLabel;
        private TextBox tbText;
        private Button bnClose;

        public GetMultilineString(string title, string label, string text)
        {
            InitializeComponent();
            Text = title;
            lblLabel.Text = label;
            tbText.Text = text;
        }

        private void InitializeComponent()
        {
            lblLabel = new Label();
            tbText = new TextBox();
            bnClose = new Button();
            SuspendLayout();
            lblLabel.AutoSize = true;
            lblLabel.Location = new Point(12, 12);
            tbText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbText.Location = new Point(12, 36);
            tbText.Multiline = true;
            tbText.ReadOnly = true;
            tbText.ScrollBars = ScrollBars.Both;
            tbText.Size = new Size(460, 200);
            bnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bnClose.DialogResult = DialogResult.OK;
            bnClose.Location = new Point(397, 246);
            bnClose.Size = new Size(75, 25);
            bnClose.Text = "Close";
            AcceptButton = bnClose;
            CancelButton = bnClose;
            ClientSize = new Size(484, 283);
            Controls.Add(lblLabel);
            Controls.Add(tbText);
            Controls.Add(bnClose);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
