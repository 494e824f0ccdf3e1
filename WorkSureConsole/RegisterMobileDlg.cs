/*
 * Turns a masked cell number into bare digits, stores it in the shared configuration and sends it
 * with the configured key to a web service, then shows a success label. Each handler runs inside a
 * logging call scope.
 */
using System;
using System.Windows.Forms;
using TracerX;
using System.ServiceProcess;

namespace WorkSureConsole
{
    /// <summary>
    /// Enter phone number of mobile device
    /// </summary>
    public partial class RegisterMobileDlg : Form
    {
        private WorkSureConsole.com.dorlemex.atoms.AtomService m_atomService = null;

        public RegisterMobileDlg()
        {
            using (Utility.RALRAREXLog.Log.InfoCall())
            {
                InitializeComponent();
            }
        }

        private void bnRegister_Click(object sender, EventArgs e)
        {
            using (Utility.RALRAREXLog.Log.InfoCall())
            {

                // The service proxy is built on the first click and reused by later clicks, with
                // its address taken from configuration.
                if (m_atomService == null)
                {
                    m_atomService = new WorkSureConsole.com.dorlemex.atoms.AtomService();
                    m_atomService.Url = WorkSureCommon.WorkSureConfiguration.AtomServiceAddress;
                }
                string num = "";

                // Reformat the cell number to just raw digits
                // The mask puts its literals into Text, so only digits are kept: "(555) 123-4567"
                // becomes "5551234567".
                foreach (char c in umeCellNumber.Text)
                {
                    // A blank mask leaves num empty, and that empty string is still stored and
                    // sent.
                    if (Char.IsDigit(c))
                        num += c;
                }

                // The number is stored before the service call, so it stays stored even if SetAtom
                // throws; the success label is shown only after SetAtom returns.
                WorkSureCommon.WorkSureConfiguration.CellNumber = num;
                m_atomService.SetAtom(num, WorkSureCommon.WorkSureConfiguration.AtomKey);
                lblSuccess.Visible = true;
            }

        }

        /// <summary>
        /// Close is called explicitly here, even though the button also carries DialogResult
        /// Cancel.
        /// </summary>
        private void bnClose_Click(object sender, EventArgs e)
        {
            using (Utility.RALRAREXLog.Log.InfoCall())
            {
                Close();
            }
        }
    }
}
