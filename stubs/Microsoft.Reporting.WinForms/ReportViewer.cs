// Stand-in for Microsoft.Reporting.WinForms' ReportViewer control, written for this project: it
// shows the plain-text rendering of its LocalReport.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private readonly TextBox m_output;

        public ReportViewer()
        {
            m_output = new TextBox();
            m_output.Multiline = true;
            m_output.ReadOnly = true;
            m_output.ScrollBars = ScrollBars.Both;
            m_output.WordWrap = false;
            m_output.Font = new Font(FontFamily.GenericMonospace, 9);
            m_output.Dock = DockStyle.Fill;
            Controls.Add(m_output);
            LocalReport = new LocalReport();
        }

        public LocalReport LocalReport { get; private set; }

        public ProcessingMode ProcessingMode { get; set; }

        public void Reset()
        {
            LocalReport = new LocalReport();
            Clear();
        }

        public void Clear()
        {
            m_output.Text = "";
        }

        public void RefreshReport()
        {
            // Renders at once as plain text on the calling thread, whereas Microsoft's viewer
            // processes the report in the background.
            m_output.Text = LocalReport.RenderText().Replace("\n", "\r\n");
        }
    }
}
