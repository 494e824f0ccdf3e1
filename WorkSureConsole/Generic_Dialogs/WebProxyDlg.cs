/*
 * Lets the user switch an HTTP proxy on or off and set its address and port. Load copies the
 * current values from the shared WorkSureConfiguration into the controls, and OK writes them back;
 * Cancel saves nothing. Each checkbox or address change re-runs HandleGreyItems to keep the inputs
 * and OK button in step.
 */
using System;
using System.Windows.Forms;

namespace WorkSureConsole.Generic_Dialogs
{
    public partial class WebProxyDlg : Form
    {
        public WebProxyDlg()
        {
            InitializeComponent();
        }

        private void WebProxyDlg_Load(object sender, EventArgs e)
        {
            cbEnableProxy.Checked = WorkSureCommon.WorkSureConfiguration.ProxyEnabled;
            tbProxyAddress.Text = WorkSureCommon.WorkSureConfiguration.ProxyAddress;
            uneProxyPort.Value = WorkSureCommon.WorkSureConfiguration.ProxyPort;

            // Run once here because assigning a value equal to the current one raises no change
            // event.
            HandleGreyItems();
        }

        private void HandleGreyItems()
        {
            bool bProxyOK = true;

            tbProxyAddress.Enabled = cbEnableProxy.Checked;
            uneProxyPort.Enabled = cbEnableProxy.Checked;

            // OK is disabled only when the proxy is on and the address is blank, e.g. "  " trims
            // to empty.
            if (cbEnableProxy.Checked && string.IsNullOrEmpty(tbProxyAddress.Text.Trim()))
            {
                bProxyOK = false;
            }

            bnOK.Enabled = bProxyOK;
        }

        private void tbServer_TextChanged(object sender, EventArgs e)
        {
            HandleGreyItems();
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            WorkSureCommon.WorkSureConfiguration.ProxyEnabled = cbEnableProxy.Checked;
            WorkSureCommon.WorkSureConfiguration.ProxyAddress = tbProxyAddress.Text;
            // The port editor limits input to 0 through 65535, so the conversion fits an int.
            WorkSureCommon.WorkSureConfiguration.ProxyPort =
                Convert.ToInt32(uneProxyPort.Value);
        }

        private void cbEnableProxy_CheckedChanged(object sender, EventArgs e)
        {
            HandleGreyItems();
        }

        private void tbProxyAddress_TextChanged(object sender, EventArgs e)
        {
            HandleGreyItems();
        }
    }
}
