/*
 * A licence dialog that shows the installed licence's user data and lets the user put a licence
 * code in the key box by typing, pasting or loading a file. Each change to the box re-parses it
 * into m_workLicense, refreshes the labels through LicenseToForm and recomputes the buttons
 * through HandleGreyItems. Apply either stores a full licence in the live m_license, renewing it
 * through its RenewalProfile when it is not valid at once, or, for an additive code, records the
 * code's ID in the registry and requests a renewed live licence. Offline activation and
 * deactivation build mail bodies for MailTo, which shows the text in a dialog when no mail handler
 * opens. The buttons are correct only after RegisterDlg_Load has run.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WorkSureConsole.Generic_Dialogs;
using Utility;


namespace WorkSureConsole
{
    public delegate HardwareToken DlgGetHardwareToken();

    /// <summary>
    /// Dialog for viewing, entering and activating the product licence. m_license is the live
    /// licence passed in by the caller; m_workLicense only parses whatever is in the key box, so
    /// the dialog can tell it apart from the live one.
    /// </summary>
    public class RegisterDlg : Form
    {
        /// <summary>
        /// Given to the live licence, the work licence and each temporary licence built in
        /// LicenseAlreadyApplied and HandleAdditiveLicense, so every activation and renewal request
        /// goes to the same service.
        /// </summary>
        private const string ActiviatingServiceURL = "http://activation.licensing.example/Service.asmx";
        private DorleMexCryptoLicense    m_license;
        private DorleMexCryptoLicense    m_workLicense;
        /// <summary>
        /// These detail fields are filled by LicenseToForm from whichever licence it last
        /// displayed. After a text change that is the work licence, not the live one, and the
        /// offline and deactivation mails take their company, contact and e-mail from here.
        /// </summary>
        private string                  m_renewalProfile;
        private string                  m_companyName;
        private string                  m_contactName;
        private string                  m_contactEmail;
        private int                     m_noOfUsers;
        private bool                    m_bIsTrial;
        private string                  m_machineCode;
        private string                  m_localMachineCode;
        /// <summary>
        /// ID of the last fully displayed licence, reported in the offline and deactivation mails.
        /// </summary>
        private long                    m_licenseID;
        /// <summary>
        /// User count passed in by the caller. It is sent as Users in every renewal request and
        /// appended to the register-for-subscription link.
        /// </summary>
        private int                     m_userCount;

        private System.ComponentModel.IContainer components = null;
        internal Infragistics.Win.Misc.UltraButton bnProxy;
        private System.Windows.Forms.Label lblAdditionalLicenseText;
        private System.Windows.Forms.Label lblDetails;
        internal Infragistics.Win.Misc.UltraButton bnDeactivate;
        internal Infragistics.Win.Misc.UltraButton bnLoadFromFile;
        internal Infragistics.Win.Misc.UltraButton bnClipboard;
        private System.Windows.Forms.OpenFileDialog ofdLoadFile;
        internal Infragistics.Win.Misc.UltraButton bnPurchase;
        internal Infragistics.Win.Misc.UltraButton bnOffline;
        internal Infragistics.Win.Misc.UltraButton bnActivate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbLicenseKey;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Label lblContact;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        internal Infragistics.Win.Misc.UltraButton bnClose;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblNoOfUsers;
        private System.Windows.Forms.Label label6;
        internal Infragistics.Win.Misc.UltraButton bnPurchaseNumber;
        private System.Windows.Forms.ToolTip toolTip1;


        public RegisterDlg(DorleMexCryptoLicense license, int userCount)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                m_license                           = license;
                m_userCount                         = userCount;
                m_license.LicenseServiceURL         = ActiviatingServiceURL;

                // InitializeComponent sets no text in the key box, so TextChanged cannot fire here
                // before m_workLicense exists. The first firing comes from RegisterDlg_Load.
                InitializeComponent();

                m_workLicense                       = new DorleMexCryptoLicense();
                // StorageMode None keeps the work licence from loading or saving the stored
                // licence, so typing in the box never changes what is installed.
                m_workLicense.StorageMode           = LogicNP.CryptoLicensing.LicenseStorageMode.None;
                m_workLicense.LicenseServiceURL     = ActiviatingServiceURL;

                m_workLicense.ValidationKey         = "YOUR_VALIDATION_KEY";

                // The local machine code is read once here; the offline request mails the code
                // fetched at click time.
                m_localMachineCode                  = license.GetLocalMachineCodeAsString();

                // Read once from the live licence at construction, and not refreshed when a new
                // licence is applied.
                m_bIsTrial                          = license.IsEvaluationLicense();
            }
                
        }

    
        /// <summary>
        /// Paste the license text from the clipboard.
        /// </summary>
        private void bnClipboard_Click(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // Non-text clipboard content leaves the box as it is. Assigning the text raises
                // TextChanged, which parses it and updates the form.
                if (Clipboard.ContainsText() == true)
                    tbLicenseKey.Text = Clipboard.GetText();
            }
        }


        /// <summary>
        /// Load license text from an exported file.
        /// </summary>
        private void bnLoadFromFile_Click(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // Cancelling the file dialog leaves the box unchanged. Otherwise the file's whole
                // content replaces the box text and raises TextChanged.
                if (ofdLoadFile.ShowDialog() == DialogResult.OK)
                {
                    string sLicense = UsefulFunctions.LoadFileToString(ofdLoadFile.FileName);
                    this.tbLicenseKey.Text = sLicense;
                }
            }
        }


        /// <summary>
        /// Check if the free license is installed
        /// </summary>
        private bool FreeLicenseInstalled
        {
            get
            {
                // User data is split on "#" into name/value pairs, and a missing name reads back
                // as null.
                Hashtable userData  = m_license.ParseUserData("#");

                string sCompanyName = userData["CompanyName"] as string;

                // A licence without a company name is not treated as free, so
                // ExistingLicenseInstalled is true for it.
                if (String.IsNullOrEmpty(sCompanyName) == true)
                    return false;

                // Case-insensitive, so "free" and "FREE" also count as the free licence.
                return String.Compare(sCompanyName, "Free", true) == 0; ;
            }
        }


        /// <summary>
        /// True for any installed licence whose CompanyName is missing or is anything other than
        /// Free.
        /// </summary>
        private bool ExistingLicenseInstalled
        {
            get
            {
                return FreeLicenseInstalled == false;
            }
        }


        /// <summary>
        /// For example, with a live ID of 1200 and a box that parses to ID 1305, this is true and
        /// HandleGreyItems offers Apply.
        /// </summary>
        private bool NewLicenseBeginEntered
        {
            get
            {
                // ID 0 is excluded so an empty or unparseable key does not count as a new licence.
                return m_workLicense.ID != m_license.ID && m_workLicense.ID != 0;
            }
        }


        /// <summary>
        /// After RegisterDlg_Load both licences hold the same code, so this stays false until the
        /// box text changes.
        /// </summary>
        private bool FreeLicenseBeginEntered
        {
            get
            {
                // Same ID but different MaxUsageDays means the same licence reissued with a
                // changed usage period.
                return m_workLicense.ID == m_license.ID && m_workLicense.MaxUsageDays != m_license.MaxUsageDays;
            }
        }


        private bool AdditiveLicense
        {
            get
            {
                if (String.IsNullOrEmpty(tbLicenseKey.Text.Trim()) == true)
                    return false;

                // Reading this property also loads the trimmed box text into m_workLicense, so
                // evaluating it replaces the work licence's code.
                m_workLicense.LicenseCode   = tbLicenseKey.Text.Trim();

                Hashtable userData          = m_workLicense.ParseUserData("#");

                string sCompanyName         = userData["CompanyName"] as string;

                // An additive licence is recognised only by having no CompanyName in its user
                // data.
                return String.IsNullOrEmpty(sCompanyName);

                
            }
        }

        /// <summary>
        /// Copy the additive license info onto the form for display.
        /// </summary>
        private void AdditiveToForm(DorleMexCryptoLicense license)
        {
            // Called from LicenseToForm whenever the box holds an additive code. It writes only
            // the detail labels and leaves the company, contact and user fields untouched.
            using (RALRAREXLog.Log.InfoCall())
            {

                // Additive license already applied?
                string sLicenseDetails = "";

                // This builds a separate licence from the box text and looks its ID up in the
                // registry, so an applied code shows a fixed message instead of its increment.
                if(LicenseAlreadyApplied == true)
                {
                    sLicenseDetails = "Additive license already applied";
                }
                else
                {

                    Hashtable userData  = license.ParseUserData("#");

                    string sVariable    = userData["Variable"] as string;
                    string sInc         = userData["Inc"] as string;
                    // Convert.ToInt32 returns 0 for a missing Inc but throws on non-numeric text.
                    int iInc            = Convert.ToInt32(sInc);

                    // Only "Users" yields text; for any other variable the detail labels keep
                    // their previous state.
                    switch (sVariable)
                    {
                        case "Users":
                            // For example, user data with Variable=Users and Inc=3 gives
                            // "Additional 3 Users".
                            sLicenseDetails = String.Format("Additional {0} Users",
                                                            iInc);
                            break;
                    }
                }
                // The labels are shown only when there is text. LicenseToForm hides them again for
                // a full licence.
                if (String.IsNullOrEmpty(sLicenseDetails) == false)
                {
                    lblDetails.Visible = true;
                    lblAdditionalLicenseText.Visible = true;
                    lblAdditionalLicenseText.Text = sLicenseDetails;
                }


            }
        }



        /// <summary>
        /// Called with the live licence at load and after activation, and with the work licence on
        /// each text change. It fills the detail fields that the mail buttons use.
        /// </summary>
        private void LicenseToForm(DorleMexCryptoLicense license)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // Is this an additive license?
                if (AdditiveLicense == true)
                {
                    // The additive check reads the box text, not the argument. For an additive
                    // code, the company, contact and user-count labels and fields keep the values
                    // of the last full licence shown.
                    AdditiveToForm(license);
                    return;
                }

                lblDetails.Visible = false;
                lblAdditionalLicenseText.Visible = false;

                // Get the user info
                Hashtable userData  = license.ParseUserData("#");

                // A missing entry yields null, and a null Label.Text displays as empty.
                m_renewalProfile    = userData["RenewalProfile"] as string;
                m_companyName       = userData["CompanyName"] as string;
                m_contactName       = userData["ContactName"] as string;
                m_contactEmail      = userData["ContactEmail"] as string;
                // A missing Users entry converts to 0, which is shown as real-time monitoring
                // only.
                m_noOfUsers         = Convert.ToInt32(userData["Users"] as string);
                m_machineCode       = license.MachineCodeAsString;
                m_licenseID         = license.ID;

                lblCompany.Text     = m_companyName;
                lblContact.Text     = m_contactName;
                lblEmail.Text       = m_contactEmail;

                if (m_noOfUsers == 0)
                    lblNoOfUsers.Text = "Real-time monitoring only";
                else
                    lblNoOfUsers.Text = m_noOfUsers.ToString();

                // Assigning Text raises TextChanged when the value differs, which re-parses the
                // box and recomputes the buttons.
                tbLicenseKey.Text = license.LicenseCode;
            }
        }



        /// <summary>
        /// Opens the proxy settings dialog modally. Its result is not read here.
        /// </summary>
        private void bnProxy_Click(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                WebProxyDlg wpd = new WebProxyDlg();
                wpd.ShowDialog();

            }
        }




        /// <summary>
        /// Sets button visibility. The first block sets a baseline from the installed licence and
        /// the later blocks override it, so their order matters.
        /// </summary>
        private void HandleGreyItems()
        {
            // Default everything's greyed
            if (FreeLicenseInstalled == true)
            {
                // A free licence hides every action in the bottom panel, including the proxy
                // button. Only the later blocks can reveal Apply or the offline button.
                bnActivate.Visible      = false;
                bnDeactivate.Visible    = false;
                bnOffline.Visible       = false;
                bnProxy.Visible         = false;
            }
            else
            {
                bnActivate.Visible          = false;
                bnDeactivate.Visible        = false;
                bnOffline.Visible           = false;
                bnProxy.Visible             = true;
                // This matches bnPurchase_Click, which opens the manage page for any non-free
                // licence.
                bnPurchase.Text             = "Manage subscription";
            }

            // A different, not yet applied licence in the box offers Apply and offline activation
            // instead of purchase.
            if (NewLicenseBeginEntered == true && LicenseAlreadyApplied == false)
            {
                bnActivate.Visible      = true;
                bnDeactivate.Visible    = false;
                bnOffline.Visible       = true;
                bnProxy.Visible         = true;
                bnPurchase.Visible      = false;
            }

            // This can only turn Apply on and never hides it, so it overrides the baseline set
            // above.
            if (FreeLicenseBeginEntered == true)
            {
                bnActivate.Visible      = true;
            }


        }



        /// <summary>
        /// Adds incCount to varName in the licence's user data and rebuilds it as "#"-separated
        /// key=value pairs. For example, with Users=5 and incCount 2 the result holds Users=7. A
        /// missing or empty variable is left unchanged. Hashtable order is not preserved, so the
        /// pairs may come out in a different order.
        /// </summary>
        private string AddToVariable(LogicNP.CryptoLicensing.CryptoLicense license, string varName, int incCount)
        {
            // The user data is parsed again from the licence each call, so the result reflects its
            // current code.
            LogicNP.CryptoLicensing.LicenseStatus status    = license.Status;

            Hashtable userData                              = license.ParseUserData("#");

            string sValue                                   = userData[varName] as string;

            if (String.IsNullOrEmpty(sValue) == false)
            {
                // A non-numeric value makes Convert.ToInt32 throw. Adding incCount can also
                // overflow int.
                int iValue = Convert.ToInt32(sValue);
                iValue += incCount;
                userData[varName] = iValue.ToString();
            }


            string userDataStr = "";
            string pairStr;

            // Each entry is written as name=value and joined with "#", the same separator
            // ParseUserData uses. For example, Users=7 and Variable=X become "Users=7#Variable=X"
            // in either order.
            foreach (DictionaryEntry userDataPair in userData)
            {
                pairStr = userDataPair.Key.ToString() + "=" + userDataPair.Value.ToString();
                if (String.IsNullOrEmpty(userDataStr) == true)
                {
                    userDataStr = pairStr;
                }
                else
                {
                    userDataStr = userDataStr + "#" + pairStr;
                }
            }

            return userDataStr;
        }


        /// <summary>
        /// Has the current additive license code already been applied?
        /// </summary>
        private bool LicenseAlreadyApplied
        {
            // Each read builds a new licence from the untrimmed box text and reads the registry.
            // Callers such as HandleGreyItems and AdditiveToForm therefore pay that cost on every
            // evaluation.
            get
            {
                LogicNP.CryptoLicensing.CryptoLicense workLicense   = new LogicNP.CryptoLicensing.CryptoLicense();
                workLicense.StorageMode                             = LogicNP.CryptoLicensing.LicenseStorageMode.None;
                workLicense.LicenseServiceURL                       = ActiviatingServiceURL;
                workLicense.LicenseCode                             = tbLicenseKey.Text;

                workLicense.ValidationKey                           = "YOUR_VALIDATION_KEY";

                workLicense.LicenseServiceSettingsFilePath          = @"%AppDomainAppPath%App_Data\WorkSureSettings.xml";

                long licenseId                                      = workLicense.ID;

                // ID 0 means the box held nothing parseable, so the registry is not consulted.
                if (licenseId == 0)
                    return false;

                // The first five characters of RegistryStoragePath are dropped and the rest is
                // opened under ClassesRoot. Additive licences are recorded under that same key.
                Microsoft.Win32.RegistryKey registryKeyParent       = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(workLicense.RegistryStoragePath.Substring(5));

                // The value name is the additive licence ID. Only its presence counts, not the
                // timestamp stored in it.
                object value                                        = registryKeyParent.GetValue(workLicense.ID.ToString(), null);

                registryKeyParent.Close();

                // A value stored by HandleAdditiveLicense under this ID makes the result true for
                // as long as that registry value exists.
                return value != null;
            }
        }


        /// <summary>
        /// Handle an addition to an existing license.
        /// </summary>
        private void HandleAdditiveLicense()
        {
            // Reached only from bnActivate_Click, after AdditiveLicense has found no CompanyName
            // in the box's code.
            using (RALRAREXLog.Log.InfoCall())
            {
                LogicNP.CryptoLicensing.CryptoLicense workLicense   = new LogicNP.CryptoLicensing.CryptoLicense();
                workLicense.StorageMode                             = LogicNP.CryptoLicensing.LicenseStorageMode.None;
                workLicense.LicenseServiceURL                       = ActiviatingServiceURL;

                workLicense.LicenseCode                             = tbLicenseKey.Text;

                workLicense.ValidationKey                           = "YOUR_VALIDATION_KEY";

                workLicense.LicenseServiceSettingsFilePath          = @"%AppDomainAppPath%App_Data\WorkSureSettings.xml";

                // Duplicate?
                if (LicenseAlreadyApplied == true)
                {
                    MessageBox.Show("Additive license already applied");
                    return;
                }


                string variableToIncrement  = "";
                int incrementAmount         = 0;


                // The applied marker is written only for a valid additive licence. Otherwise the
                // variable stays "" and the increment stays 0.
                if (workLicense.Status == LogicNP.CryptoLicensing.LicenseStatus.Valid)
                {
                    // Get the user info
                    Hashtable userData      = workLicense.ParseUserData("#");
                    variableToIncrement     = userData["Variable"] as string;
                    string incrementAmountStr = userData["Inc"] as string;
                    incrementAmount         = Convert.ToInt32(incrementAmountStr);


                    // Record the license as applied
                    Microsoft.Win32.RegistryKey registryKeyParent   = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(workLicense.RegistryStoragePath.Substring(5), true);

                    // Once this is written, LicenseAlreadyApplied returns true for this code.
                    // HandleGreyItems then stops offering Apply for it, and AdditiveToForm shows
                    // the applied message.
                    registryKeyParent.SetValue(workLicense.ID.ToString(), DateTime.Now.ToString());
                    registryKeyParent.Close();
                }

                // So, the new user data in our LIVE license must contain the value VarName with a bumped up inc
                // os up the LIVE license's user count.
                AddToVariable(m_license, variableToIncrement, incrementAmount);


                // We need to get the current machine info and use that with a call to the main license to revalidate it.

                bool bResult = false;
                // The request carries the live user data plus the machine name and the caller's
                // user count. With m_userCount 7 it ends "#MachineName=<name>#Users=7".
                string info = String.Format("{0}#MachineName={1}#Users={2}",
                                                                    m_license.UserData,
                                                                    Environment.MachineName,
                                                                    m_userCount);

                // Additive licences always renew through this fixed profile, unlike activation,
                // which reads RenewalProfile from the licence.
                string renewalProfile = "WorkSurePerpetual";
                // Asks the licence service to issue a licence from the named profile with info as
                // its user data. The outcome is then read from m_license.Status.
                bResult = m_license.GetLicenseFromProfile(renewalProfile, info);

                if (bResult == false)
                {
                    // A failed request is written only to trace output. The user sees the message
                    // in the else branch below.
                    Trace.WriteLine(m_license.GetStatusException(m_license.Status));
                }

                // Success is judged by the licence status after the request, not by bResult.
                if (m_license.Status == LogicNP.CryptoLicensing.LicenseStatus.Valid)
                {
                    // Persists the renewed live licence. It uses the live licence's own storage
                    // mode, unlike the work licences whose StorageMode is None.
                    m_license.Save();


                    // The box and the work licence are set to the new live code, so their IDs
                    // match and the dialog no longer treats the text as a new licence.
                    tbLicenseKey.Text = m_license.LicenseCode;
                    m_workLicense.LicenseCode = m_license.LicenseCode;
                    LicenseToForm(m_license);
                    
                }
                else
                {
                    MessageBox.Show("Problem applying additive license");
                  }
            }
        }


        private void bnActivate_Click(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
   

                // Additive licences are routed away before m_license.LicenseCode is overwritten,
                // so the live licence keeps its code.
                if (AdditiveLicense == true)
                {
                    HandleAdditiveLicense();
                    return;
                }

                // From here the live licence holds the trimmed box code in memory. It is persisted
                // only by the Save calls below.
                m_license.LicenseCode                   = tbLicenseKey.Text.Trim();

                // Status is evaluated against the newly assigned code and logged before any
                // renewal is attempted.
                LogicNP.CryptoLicensing.LicenseStatus status = m_license.Status;
                RALRAREXLog.Log.Info("License status: " + status.ToString());


                Hashtable userData      = m_license.ParseUserData("#");

                string renewalProfile   = "";

                // A full licence that carries RenewalProfile can be renewed through the service
                // when its status is not Valid.
                if (userData.ContainsKey("RenewalProfile") == true)
                    renewalProfile      = userData["RenewalProfile"] as string;

                // A licence valid as entered is saved and redisplayed without any service call.
                // The user is then asked to restart.
                if (status == LogicNP.CryptoLicensing.LicenseStatus.Valid)
                {
                    m_license.Save();
                    LicenseToForm(m_license);
                    MessageBox.Show(@"License activated." + Environment.NewLine + "Please restart the console.", "WorkSure");
                }
                else if (String.IsNullOrEmpty(renewalProfile) == false)
                {

                    // With m_userCount 12 the string ends "#MachineName=<name>#Users=12", after
                    // the licence's existing user data.
                    String info = String.Format("{0}#MachineName={1}#Users={2}",
                                                                        m_license.UserData,
                                                                        Environment.MachineName,
                                                                        m_userCount);

                    string licenseCode = m_license.LicenseCode;

                    // Here bResult alone decides success, unlike the additive path, which checks
                    // the status afterwards.
                    bool bResult = m_license.GetLicenseFromProfile(renewalProfile, info);

                    if (bResult == true)
                    {
                        m_license.Save();
                        LicenseToForm(m_license);
                        MessageBox.Show("License activated.", "WorkSure");
                    }
                    else
                    {
                        // This shows the status from before the service request.
                        MessageBox.Show("The license is invalid.  Details: " + status.ToString());
                    }

                }
                else
                {
                    // With no renewal profile and an invalid status, the live licence keeps the
                    // rejected code in memory but is not saved. The exception for the status is
                    // logged.
                    Exception ex = m_license.GetStatusException(status);
                    RALRAREXLog.Log.Error(ex);
                    MessageBox.Show("The license is invalid.  Details: " + status.ToString());
                }


            }
        }

        /// <summary>
        /// The mail carries the fields of the last displayed licence plus the machine code read at
        /// click time.
        /// </summary>
        private void bnOffline_Click(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                string body;

                // %0D%0A is the URL-encoded CR LF that separates lines in a mailto body.
                body = "Company name: " + m_companyName + "%0D%0A";
                body = body + "Contact name: " + m_contactName + "%0D%0A";
                body = body + "E-mail address: " + m_contactEmail + "%0D%0A";
                body = body + "License ID: " + m_licenseID.ToString() + "%0D%0A";
                body = body + "Machine ID: " + m_license.GetLocalMachineCodeAsString() + "%0D%0A";

                // MailTo opens the mail handler, or shows the text in a dialog if that fails.
                MailTo(body);
            }

        }

        private void bnDeactivate_Click(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {

                // Any answer other than Yes leaves the licence untouched and sends nothing.
                if (MessageBox.Show("If you deactivate this license, FileSure will release the license but you will not be able to use it again on this computer.\n\nProceed?", "Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Deactivation happens before the e-mail is drafted, so the code to send
                    // exists even if no mail program opens.
                    string deactivationCode = m_license.Deactivate();
                    RALRAREXLog.Log.Info("Deactivate result: " + deactivationCode);

                    string body = "Company name: " + m_companyName + "%0D%0A";
                    body = body + "Contact name: " + m_contactName + "%0D%0A";
                    body = body + "E-mail address: " + m_contactEmail + "%0D%0A";
                    body = body + "License ID: " + m_licenseID.ToString() + "%0D%0A";
                    body = body + "Deactivation code: " + deactivationCode + "%0D%0A";

                    // The deactivation code goes in the mail body alongside the licence details
                    // shown on the form.
                    MailTo(body);
                    

                }
            }

        }





        /// <summary>
        /// Does nothing. The Close button closes the dialog through its DialogResult of OK, and
        /// Escape does the same because it is the form's CancelButton.
        /// </summary>
        private void bnCancel_Click(object sender, EventArgs e)
        {
            ;
        }


        private void MailTo(string body)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // Only the line breaks in the body are URL-encoded. Every other character goes
                // into the URL as it is.
                string mailURL = "mailto:sales@licensing.example?subject=Offline activivation needed&body=" + body;

                try
                {
                    // The mailto URL goes to the shell's registered mail handler. If none is
                    // registered this throws, and the fallback below runs.
                    Process.Start(mailURL);
                    return;
                }
                catch (Exception ex)
                {
                    Utility.RALRAREXLog.Error(ex);
                }


                // If we make it here, the person doesn't have an email client - better give 'em something to work with.
                body = body.Replace("%0D%0A", Environment.NewLine);

                // Shows the same details in a multiline text dialog, so the user can send them by
                // other means.
                GetMultilineString gll = new GetMultilineString("E-mail program not found.", "Please send the following information to sales@licensing.example", body);
                gll.ShowDialog();

                return;
            }


        }


        private void RegisterDlg_Load(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // Filling the box from the live licence raises TextChanged, which gives the work
                // licence the same code, so at start nothing counts as newly entered.
                LicenseToForm(m_license);

                // When the live licence's code is empty the box text does not change and no
                // TextChanged fires. This call sets the buttons in that case too.
                HandleGreyItems();
            }
        }

        private void bnPurchase_Click(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // A free licence goes to the registration page with the caller's user count in the
                // query, for example usercount=12. Any other licence goes to the manage page,
                // matching the button text HandleGreyItems sets.
                if (FreeLicenseInstalled == true)
                    Process.Start("http://activation.licensing.example/RegisterForSubscription.aspx?usercount=" + m_userCount);
                else
                    Process.Start("http://activation.licensing.example/ManageSubscription.aspx");
            }
        }


        private void tbLicenseKey_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text is not parsed, and the work licence keeps its previous code,
            // but the buttons are still recomputed.
            if (String.IsNullOrEmpty(tbLicenseKey.Text.Trim()) == false)
            {
                // The untrimmed text is assigned here. AdditiveLicense, evaluated inside
                // LicenseToForm, then reassigns the trimmed text.
                m_workLicense.LicenseCode = tbLicenseKey.Text;
                LicenseToForm(m_workLicense);
            }

            // Runs after LicenseToForm so button visibility reflects the newly parsed work
            // licence.
            HandleGreyItems();

        }


        /// <summary>
        /// Disposes the designer container, which holds the tooltip component, before the base form
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The key box and button panel dock to the bottom, and bnPurchaseNumber
        /// is created hidden with no Click handler. bnClose returns DialogResult.OK and is also the
        /// form's CancelButton, and Load is wired to RegisterDlg_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterDlg));
            this.bnProxy = new Infragistics.Win.Misc.UltraButton();
            this.lblAdditionalLicenseText = new System.Windows.Forms.Label();
            this.lblDetails = new System.Windows.Forms.Label();
            this.bnDeactivate = new Infragistics.Win.Misc.UltraButton();
            this.bnLoadFromFile = new Infragistics.Win.Misc.UltraButton();
            this.bnClipboard = new Infragistics.Win.Misc.UltraButton();
            this.ofdLoadFile = new System.Windows.Forms.OpenFileDialog();
            this.bnPurchase = new Infragistics.Win.Misc.UltraButton();
            this.bnOffline = new Infragistics.Win.Misc.UltraButton();
            this.bnActivate = new Infragistics.Win.Misc.UltraButton();
            this.label4 = new System.Windows.Forms.Label();
            this.tbLicenseKey = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblContact = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bnClose = new Infragistics.Win.Misc.UltraButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblNoOfUsers = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.bnPurchaseNumber = new Infragistics.Win.Misc.UltraButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnProxy
            // 
            this.bnProxy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.Image = global::WorkSureConsole.Properties.Resources.Hyperlink;
            this.bnProxy.Appearance = appearance1;
            this.bnProxy.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.bnProxy.Location = new System.Drawing.Point(347, 5);
            this.bnProxy.Name = "bnProxy";
            this.bnProxy.Size = new System.Drawing.Size(161, 26);
            this.bnProxy.TabIndex = 0;
            this.bnProxy.Text = "Configure web proxy";
            this.toolTip1.SetToolTip(this.bnProxy, "If you use a internet proxy, set it up here.");
            this.bnProxy.UseMnemonic = false;
            this.bnProxy.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnProxy.Click += new System.EventHandler(this.bnProxy_Click);
            // 
            // lblAdditionalLicenseText
            // 
            this.lblAdditionalLicenseText.AutoSize = true;
            this.lblAdditionalLicenseText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdditionalLicenseText.Location = new System.Drawing.Point(149, 86);
            this.lblAdditionalLicenseText.Name = "lblAdditionalLicenseText";
            this.lblAdditionalLicenseText.Size = new System.Drawing.Size(14, 13);
            this.lblAdditionalLicenseText.TabIndex = 52;
            this.lblAdditionalLicenseText.Text = "2";
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.Location = new System.Drawing.Point(91, 86);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(42, 13);
            this.lblDetails.TabIndex = 51;
            this.lblDetails.Text = "Details:";
            // 
            // bnDeactivate
            // 
            appearance2.Image = global::WorkSureConsole.Properties.Resources.Minus16x16;
            this.bnDeactivate.Appearance = appearance2;
            this.bnDeactivate.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.bnDeactivate.Location = new System.Drawing.Point(288, 6);
            this.bnDeactivate.Name = "bnDeactivate";
            this.bnDeactivate.Size = new System.Drawing.Size(92, 26);
            this.bnDeactivate.TabIndex = 2;
            this.bnDeactivate.Text = "Deactivate";
            this.toolTip1.SetToolTip(this.bnDeactivate, "Deactivate this license.");
            this.bnDeactivate.UseMnemonic = false;
            this.bnDeactivate.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnDeactivate.Click += new System.EventHandler(this.bnDeactivate_Click);
            // 
            // bnLoadFromFile
            // 
            appearance3.Image = global::WorkSureConsole.Properties.Resources.OpenFile;
            this.bnLoadFromFile.Appearance = appearance3;
            this.bnLoadFromFile.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.bnLoadFromFile.Location = new System.Drawing.Point(268, 119);
            this.bnLoadFromFile.Name = "bnLoadFromFile";
            this.bnLoadFromFile.Size = new System.Drawing.Size(136, 26);
            this.bnLoadFromFile.TabIndex = 3;
            this.bnLoadFromFile.Text = "Load from file";
            this.toolTip1.SetToolTip(this.bnLoadFromFile, "Load a license from a file.");
            this.bnLoadFromFile.UseMnemonic = false;
            this.bnLoadFromFile.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnLoadFromFile.Click += new System.EventHandler(this.bnLoadFromFile_Click);
            // 
            // bnClipboard
            // 
            appearance4.Image = global::WorkSureConsole.Properties.Resources.Paste;
            this.bnClipboard.Appearance = appearance4;
            this.bnClipboard.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.bnClipboard.Location = new System.Drawing.Point(126, 119);
            this.bnClipboard.Name = "bnClipboard";
            this.bnClipboard.Size = new System.Drawing.Size(136, 26);
            this.bnClipboard.TabIndex = 2;
            this.bnClipboard.Text = "Paste from clipboard";
            this.toolTip1.SetToolTip(this.bnClipboard, "Paste license text from the clipboard.");
            this.bnClipboard.UseMnemonic = false;
            this.bnClipboard.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnClipboard.Click += new System.EventHandler(this.bnClipboard_Click);
            // 
            // ofdLoadFile
            // 
            this.ofdLoadFile.FileName = "license.lic";
            this.ofdLoadFile.Filter = "DorleMex license files|*.lic";
            this.ofdLoadFile.RestoreDirectory = true;
            this.ofdLoadFile.Title = "Load license file";
            // 
            // bnPurchase
            // 
            this.bnPurchase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance5.Image = global::WorkSureConsole.Properties.Resources.Funds;
            this.bnPurchase.Appearance = appearance5;
            this.bnPurchase.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.bnPurchase.Location = new System.Drawing.Point(347, 33);
            this.bnPurchase.Name = "bnPurchase";
            this.bnPurchase.Size = new System.Drawing.Size(161, 26);
            this.bnPurchase.TabIndex = 1;
            this.bnPurchase.Text = "Purchase";
            this.bnPurchase.UseMnemonic = false;
            this.bnPurchase.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnPurchase.Click += new System.EventHandler(this.bnPurchase_Click);
            // 
            // bnOffline
            // 
            appearance6.Image = global::WorkSureConsole.Properties.Resources.Mail;
            this.bnOffline.Appearance = appearance6;
            this.bnOffline.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.bnOffline.Location = new System.Drawing.Point(118, 6);
            this.bnOffline.Name = "bnOffline";
            this.bnOffline.Size = new System.Drawing.Size(162, 26);
            this.bnOffline.TabIndex = 1;
            this.bnOffline.Text = "Request offline activation";
            this.toolTip1.SetToolTip(this.bnOffline, "Use this if you are unable to activate normally.");
            this.bnOffline.UseMnemonic = false;
            this.bnOffline.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnOffline.Click += new System.EventHandler(this.bnOffline_Click);
            // 
            // bnActivate
            // 
            appearance7.Image = global::WorkSureConsole.Properties.Resources.Go;
            this.bnActivate.Appearance = appearance7;
            this.bnActivate.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.bnActivate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnActivate.Location = new System.Drawing.Point(8, 6);
            this.bnActivate.Name = "bnActivate";
            this.bnActivate.Size = new System.Drawing.Size(102, 26);
            this.bnActivate.TabIndex = 0;
            this.bnActivate.Text = "Apply";
            this.toolTip1.SetToolTip(this.bnActivate, "Activate the license.");
            this.bnActivate.UseMnemonic = false;
            this.bnActivate.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnActivate.Click += new System.EventHandler(this.bnActivate_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 129);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 44;
            this.label4.Text = "License key:";
            // 
            // tbLicenseKey
            // 
            this.tbLicenseKey.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbLicenseKey.Location = new System.Drawing.Point(0, 150);
            this.tbLicenseKey.Multiline = true;
            this.tbLicenseKey.Name = "tbLicenseKey";
            this.tbLicenseKey.Size = new System.Drawing.Size(513, 135);
            this.tbLicenseKey.TabIndex = 4;
            this.tbLicenseKey.TextChanged += new System.EventHandler(this.tbLicenseKey_TextChanged);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmail.Location = new System.Drawing.Point(149, 48);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(45, 13);
            this.lblEmail.TabIndex = 42;
            this.lblEmail.Text = "E-mail:";
            // 
            // lblContact
            // 
            this.lblContact.AutoSize = true;
            this.lblContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContact.Location = new System.Drawing.Point(149, 29);
            this.lblContact.Name = "lblContact";
            this.lblContact.Size = new System.Drawing.Size(55, 13);
            this.lblContact.TabIndex = 41;
            this.lblContact.Text = "Contact:";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompany.Location = new System.Drawing.Point(149, 10);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(62, 13);
            this.lblCompany.TabIndex = 40;
            this.lblCompany.Text = "Company:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(95, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 39;
            this.label3.Text = "E-mail:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(86, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 38;
            this.label2.Text = "Contact:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(79, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 37;
            this.label1.Text = "Company:";
            // 
            // bnClose
            // 
            this.bnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance8.Image = global::WorkSureConsole.Properties.Resources.Close16x16;
            this.bnClose.Appearance = appearance8;
            this.bnClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.bnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnClose.Location = new System.Drawing.Point(432, 6);
            this.bnClose.Name = "bnClose";
            this.bnClose.Size = new System.Drawing.Size(75, 26);
            this.bnClose.TabIndex = 3;
            this.bnClose.Text = "Close";
            this.bnClose.UseMnemonic = false;
            this.bnClose.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnClose.Click += new System.EventHandler(this.bnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bnClose);
            this.panel1.Controls.Add(this.bnActivate);
            this.panel1.Controls.Add(this.bnOffline);
            this.panel1.Controls.Add(this.bnDeactivate);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 285);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(513, 36);
            this.panel1.TabIndex = 53;
            // 
            // lblNoOfUsers
            // 
            this.lblNoOfUsers.AutoSize = true;
            this.lblNoOfUsers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoOfUsers.Location = new System.Drawing.Point(149, 67);
            this.lblNoOfUsers.Name = "lblNoOfUsers";
            this.lblNoOfUsers.Size = new System.Drawing.Size(28, 13);
            this.lblNoOfUsers.TabIndex = 55;
            this.lblNoOfUsers.Text = "100";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(46, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(87, 13);
            this.label6.TabIndex = 54;
            this.label6.Text = "Number of users:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bnPurchaseNumber
            // 
            this.bnPurchaseNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance9.Image = global::WorkSureConsole.Properties.Resources.Funds;
            this.bnPurchaseNumber.Appearance = appearance9;
            this.bnPurchaseNumber.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.bnPurchaseNumber.Location = new System.Drawing.Point(347, 61);
            this.bnPurchaseNumber.Name = "bnPurchaseNumber";
            this.bnPurchaseNumber.Size = new System.Drawing.Size(161, 26);
            this.bnPurchaseNumber.TabIndex = 56;
            this.bnPurchaseNumber.Text = "Purchase 2 more";
            this.bnPurchaseNumber.UseMnemonic = false;
            this.bnPurchaseNumber.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnPurchaseNumber.Visible = false;
            // 
            // RegisterDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnClose;
            this.ClientSize = new System.Drawing.Size(513, 321);
            this.Controls.Add(this.bnPurchaseNumber);
            this.Controls.Add(this.lblNoOfUsers);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbLicenseKey);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bnProxy);
            this.Controls.Add(this.lblAdditionalLicenseText);
            this.Controls.Add(this.lblDetails);
            this.Controls.Add(this.bnLoadFromFile);
            this.Controls.Add(this.bnClipboard);
            this.Controls.Add(this.bnPurchase);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.lblContact);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(529, 359);
            this.Name = "RegisterDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Register WorkSure";
            this.Load += new System.EventHandler(this.RegisterDlg_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
