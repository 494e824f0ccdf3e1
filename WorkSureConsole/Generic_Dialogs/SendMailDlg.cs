/*
 * Collects a recipient, subject, body and report format for emailing a report, and hands them back
 * through read-only properties once OK is pressed. On load the boxes are filled from registry
 * reads, and the report name and description given to the constructor are passed into the subject
 * and body reads. Each edit of the To or Subject box re-runs HandleGreyItems, which decides
 * whether OK can be pressed. Clicking OK copies the trimmed values into the backing fields and
 * saves the recipient to the registry for the next send.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using Utility;
using System.Management;
using TracerX;
using System.Security.Principal;
using WorkSureCommon;

namespace WorkSureConsole.Generic_Dialogs
{
    public partial class SendMailDlg : Form
    {
        #region Private variables
        /// <summary>
        /// Used only to seed the subject and body boxes when the form loads.
        /// </summary>
        private string m_reportName;
        private string m_description;

        /// <summary>
        /// The To, Subject, Body and Format fields are assigned only in bnOK_Click, so they stay
        /// null if the dialog is closed with Cancel.
        /// </summary>
        private string m_to;
        public string To
        {
            get
            {
                return m_to;
            }
        }

        private string m_subject;
        public string Subject
        {
            get
            {
                return m_subject;
            }
        }

        private string m_body;
        public string Body
        {
            get
            {
                return m_body;
            }
        }

        private string m_format;
        /// <summary>
        /// One of CSV, HTML, PDF, XML or XLS, and PDF unless another format is chosen.
        /// </summary>
        public string Format
        {
            get
            {
                return m_format;
            }
        }
        #endregion

        public SendMailDlg(string reportName, string description)
        {
            m_reportName = reportName;
            m_description = description;

            InitializeComponent();
        }

        private void SendMailDlg_Load(object sender, EventArgs e)
        {
            // Load previous to email from regristry
            tbToEmail.Text = Utility.UsefulFunctions.LoadFromReg(WorkSureCommon.WorkSureConfiguration.ProductKeyName(), "SendToDefault", "");

            tbSubject.Text = Utility.UsefulFunctions.LoadFromReg(WorkSureCommon.WorkSureConfiguration.ProductKeyName(), "SubjectToDefault", m_reportName);
            tbBody.Text = Utility.UsefulFunctions.LoadFromReg(WorkSureCommon.WorkSureConfiguration.ProductKeyName(), "SubjectToDefault", m_description);

        }

        /// <summary>
        /// OK is enabled only while both To and Subject hold something other than whitespace; the
        /// body may be empty. For example, a To of "  " trims to "" and disables OK even when the
        /// subject is filled in.
        /// </summary>
        private void HandleGreyItems()
        {
            bool enabled = true;

            if (string.IsNullOrEmpty(tbToEmail.Text.Trim()))
            {
                enabled = false;
            }

            if (string.IsNullOrEmpty(tbSubject.Text.Trim()))
            {
                enabled = false;
            }
            // Enable / disable buttons
            bnOK.Enabled = enabled;
        }

        /// <summary>
        /// Here the settings button only re-checks whether OK may be pressed.
        /// </summary>
        private void bnSMTPSettings_Click(object sender, EventArgs e)
        {
            HandleGreyItems();
        }

        private void tbToEmail_TextChanged(object sender, EventArgs e)
        {
            HandleGreyItems();
        }

        private void tbSubject_TextChanged(object sender, EventArgs e)
        {
            HandleGreyItems();
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            // Set the values for the properties
            m_to = tbToEmail.Text.Trim();
            // Callers read these trimmed copies, while the boxes themselves keep the untrimmed
            // text.
            m_subject = tbSubject.Text.Trim();
            m_body = tbBody.Text.Trim();
            // All five radio buttons sit in one group box, so at most one is checked and only one
            // branch sets the format; PDF starts checked, so PDF results unless another is chosen.
            if (rbCSV.Checked)
            {
                m_format = "CSV";
            }
            if (rbHTML.Checked)
            {
                m_format = "HTML";
            }
            if (rbPDF.Checked)
            {
                m_format = "PDF";
            }
            if (rbXML.Checked)
            {
                m_format = "XML";
            }
            if (rbXLS.Checked)
            {
                m_format = "XLS";
            }

            // Save to email to registry for next send
            Utility.UsefulFunctions.SaveToReg(WorkSureCommon.WorkSureConfiguration.ProductKeyName(), "SendToDefault", tbToEmail.Text.Trim());
        }
    }
}
