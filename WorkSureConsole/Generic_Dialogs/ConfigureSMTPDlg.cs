/*
 * Edits the outgoing mail settings kept under the product key name. On Load,
 * Utility.SMTPPool.GetMailSetupUserKey fills the fields, and HandleGreyItems then runs again after
 * every edit to decide whether the OK and Send Test E-mail buttons are enabled. Send Test E-mail
 * passes the values as typed to Utility.SMTPPool.TestSetup without saving them. OK writes them
 * back through SaveSetupUserKey under the same key, while Cancel closes through its DialogResult
 * without saving. Hovering the info picture shows a note about how the test is delivered.
 */
namespace WorkSureConsole.Generic_Dialogs {
    /// <summary>
    /// Dialog for the outgoing mail setup stored under the product key. OK needs a port from 1 to
    /// 65535, a sender address and a sender name. Send Test E-mail also needs a server.
    /// </summary>
    public class ConfigureSMTPDlg : System.Windows.Forms.Form {
        /// <summary>
        /// Owns the tooltip manager, which is created with this container, and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.TextBox tbFromName;
        /// <summary>
        /// The Send Test E-mail button, not a text box; HandleGreyItems controls whether it is
        /// enabled.
        /// </summary>
        internal Infragistics.Win.Misc.UltraButton tbTestSMTP;
        internal System.Windows.Forms.TextBox tbFromEmail;
        internal System.Windows.Forms.Label Label2;
        internal Infragistics.Win.Misc.UltraButton bnOK;
        internal Infragistics.Win.Misc.UltraButton bnCancel;
        internal System.Windows.Forms.GroupBox GroupBox2;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.TextBox tbPassword;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.TextBox tbUsername;
        internal System.Windows.Forms.TextBox tbServer;
        /// <summary>
        /// Mask "00000" limits the port to at most five digits, so values above 65535 can still be
        /// typed and are rejected by HandleGreyItems.
        /// </summary>
        internal System.Windows.Forms.MaskedTextBox mtbPort;
        internal Infragistics.Win.UltraWinToolTip.UltraToolTipManager uttmTips;
        /// <summary>
        /// Info icon next to the test button; its MouseHover handler builds the test-mail note.
        /// </summary>
        internal Infragistics.Win.UltraWinEditors.UltraPictureBox upbWebConsoleInfo;
        /// <summary>
        /// Only builds and wires the controls; the stored settings are not read until the Load
        /// event.
        /// </summary>
        public ConfigureSMTPDlg() {
            InitializeComponent();
        }

        #region Events
        private void ConfigureSMTPDlg_Load(object sender, System.EventArgs e) {
            string smtpServer = "";
            int smtpPort = 0;
            string smtpUserName = "";
            string smtpPassword = "";
            string sendFromEmailAddress = "";
            string sendFromName = "";

            // The locals are passed by ref and start empty or zero. If the port comes back as 0,
            // the OK button stays disabled until a port is typed.
            Utility.SMTPPool.GetMailSetupUserKey(
                WorkSureCommon.WorkSureConfiguration.ProductKeyName(),
                ref smtpServer, ref smtpPort,
                ref smtpUserName, ref smtpPassword,
                ref sendFromEmailAddress, ref sendFromName);

            this.tbServer.Text = smtpServer;
            this.mtbPort.Text = smtpPort.ToString();
            this.tbUsername.Text = smtpUserName;
            this.tbPassword.Text = smtpPassword;
            this.tbFromEmail.Text = sendFromEmailAddress;
            this.tbFromName.Text = sendFromName;
            // Each Text assignment above already raised TextChanged while later fields were still
            // empty. This call sets the button state from the finished values.
            HandleGreyItems();
        }
        /// <summary>
        /// Starts from true and turns the flag off at the first failed check; the port must be in
        /// range and both sender fields must hold non-blank text. For example, port "70000" or
        /// "00000" disables both buttons, and port "25" with both sender fields filled enables OK.
        /// </summary>
        private void HandleGreyItems() {
            bool enableControls = true;

            if (enableControls) {
                // The mask "00000" allows only digits, with a blank prompt, so an untouched field
                // trims to empty.
                if (this.mtbPort.Text.Trim().Length == 0) {
                    enableControls = false;
                }
                else if ((System.Convert.ToInt32(this.mtbPort.Text) > 65535) || (System.Convert.ToInt32(this.mtbPort.Text) <= 0)) {
                    enableControls = false;
                }
            }
            // Trimming means a sender field holding only spaces counts as empty.
            if (enableControls && this.tbFromEmail.Text.Trim().Length == 0) {
                enableControls = false;
            }
            if ( enableControls && this.tbFromName.Text.Trim().Length == 0) {
                enableControls = false;
            }
            // A blank server still enables OK, because saving a blank server turns mail off. A
            // test send needs a real host.
            this.tbTestSMTP.Enabled = enableControls && (this.tbServer.Text.Trim().Length != 0);
            this.bnOK.Enabled = enableControls;
        }

        /// <summary>
        /// Each TextChanged handler only reruns HandleGreyItems. The username and password are not
        /// checked there, so editing them leaves the button state as it was.
        /// </summary>
        private void tbServer_TextChanged(object sender, System.EventArgs e) {
            HandleGreyItems();
        }

        private void mtbPort_MaskInputRejected(object sender, System.Windows.Forms.MaskInputRejectedEventArgs e) {
            HandleGreyItems();
        }

        private void tbUsername_TextChanged(object sender, System.EventArgs e) {
            HandleGreyItems();
        }

        private void tbPassword_TextChanged(object sender, System.EventArgs e) {
            HandleGreyItems();
        }

        private void tbFromEmail_TextChanged(object sender, System.EventArgs e) {
            HandleGreyItems();
        }
    
        private void tbFromName_TextChanged(object sender, System.EventArgs e) {
            HandleGreyItems();
        }

        private void mtbPort_TextChanged(object sender, System.EventArgs e) {
            HandleGreyItems();
        }

        /// <summary>
        /// Tests whatever is currently typed, including a port that has not been saved, and stores
        /// nothing.
        /// </summary>
        private void tbTestSMTP_Click(object sender, System.EventArgs e) {
            // TestSetup runs on the UI thread, so the wait cursor shows while the form is blocked.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            string sErrMsg = "";

            // The port conversion relies on this button being enabled only after HandleGreyItems
            // accepted the port.
            bool bTestSuccess = Utility.SMTPPool.TestSetup(
                this.tbServer.Text,
                System.Convert.ToInt32(this.mtbPort.Text),
                this.tbUsername.Text,
                this.tbPassword.Text,
                this.tbFromEmail.Text,
                this.tbFromName.Text,
                ref sErrMsg);

            this.Cursor = System.Windows.Forms.Cursors.Default;
            if (bTestSuccess) {
                System.Windows.Forms.MessageBox.Show("SMTP connection and send test successful.", "SMTP Test");
            } else {
                // sErrMsg is passed by ref into TestSetup, which supplies the failure text shown
                // here.
                System.Windows.Forms.MessageBox.Show("Failure: " + sErrMsg, "SMTP Test");
            }
        }

        /// <summary>
        /// With a non-blank server the prompt is skipped, and the button's DialogResult.OK closes
        /// the form once the save below returns.
        /// </summary>
        private void bnOK_Click(object sender, System.EventArgs e) {
            // The && operator means the confirmation is asked only when the server is blank.
            if (string.IsNullOrEmpty(this.tbServer.Text.Trim()) &&
                System.Windows.Forms.MessageBox.Show(
                    "This will turn off all " + WorkSureCommon.WorkSureConfiguration.ProductName + " e-mail services.\nAre you sure?",
                    "Please confirm",
                    System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) {
                // bnOK has DialogResult.OK, which would close the form. Resetting it to None keeps
                // the dialog open so the user can enter a server.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            // The dialog then closes with OK, and the values are saved exactly as typed,
            // untrimmed.
            Utility.SMTPPool.SaveSetupUserKey(
                WorkSureCommon.WorkSureConfiguration.ProductKeyName(),
                this.tbServer.Text,
                System.Convert.ToInt32(this.mtbPort.Text),
                this.tbUsername.Text,
                this.tbPassword.Text,
                this.tbFromEmail.Text,
                this.tbFromName.Text);
        }
        #endregion Events

        /// <summary>
        /// The tip is built on hover and replaces the placeholder set in InitializeComponent.
        /// </summary>
        private void upbServerInfo_MouseHover(object sender, System.EventArgs e) {
            // The note is rebuilt on every hover, so the same text is set each time.
            string tipText = "";
            tipText += "An test e-mail will be sent to the \"From\" address.\n";
            tipText += "Since e-mail is asynchronous, you will have to use an\n";
            tipText += "e-mail client to see if the e-mail was successfully sent.";

            // The handler is wired only to upbWebConsoleInfo, so the sender is that picture box.
            System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)sender;
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo uttInfo = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo(tipText,
                Infragistics.Win.ToolTipImage.Info, "Note:",
                Infragistics.Win.DefaultableBoolean.True);
            uttInfo.Appearance.BackColor = System.Drawing.Color.White;
            uttInfo.Appearance.BackColor2 = System.Drawing.Color.Cornsilk;
            uttInfo.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            uttInfo.Appearance.ForeColor = System.Drawing.Color.Black;
            this.uttmTips.AutoPopDelay = 0;
            // Replaces the tooltip attached to the control, which starts as the "hello"
            // placeholder set in InitializeComponent.
            this.uttmTips.SetUltraToolTip(ctrl, uttInfo);
            // Shows the tip at once for this control instead of waiting for the manager's normal
            // hover delay.
            this.uttmTips.ShowToolTip(ctrl);
        }


 /// <summary>
 /// The components container holds the tooltip manager, so disposing it releases that manager.
 /// base.Dispose disposes the form's child controls.
 /// </summary>
 protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureSMTPDlg));
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo uttInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("hello", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            this.tbFromName = new System.Windows.Forms.TextBox();
            this.tbTestSMTP = new Infragistics.Win.Misc.UltraButton();
            this.tbFromEmail = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.bnOK = new Infragistics.Win.Misc.UltraButton();
            this.bnCancel = new Infragistics.Win.Misc.UltraButton();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.tbServer = new System.Windows.Forms.TextBox();
            this.mtbPort = new System.Windows.Forms.MaskedTextBox();
            this.uttmTips = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.upbWebConsoleInfo = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.GroupBox2.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbFromName
            //
            this.tbFromName.Location = new System.Drawing.Point(149, 39);
            this.tbFromName.Name = "tbFromName";
            this.tbFromName.Size = new System.Drawing.Size(248, 20);
            this.tbFromName.TabIndex = 1;
            this.tbFromName.TextChanged += new System.EventHandler(this.tbFromName_TextChanged);
            // 
            // tbTestSMTP
            //
            appearance1.Image = global::WorkSureConsole.Properties.Resources.Mail16x16;
            this.tbTestSMTP.Appearance = appearance1;
            this.tbTestSMTP.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.tbTestSMTP.Location = new System.Drawing.Point(3, 187);
            this.tbTestSMTP.Name = "tbTestSMTP";
            this.tbTestSMTP.Size = new System.Drawing.Size(131, 24);
            this.tbTestSMTP.TabIndex = 2;
            this.tbTestSMTP.Text = "Send Test E-mail";
            this.tbTestSMTP.UseMnemonic = false;
            this.tbTestSMTP.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.tbTestSMTP.Click += new System.EventHandler(this.tbTestSMTP_Click);
            // 
            // tbFromEmail
            //
            this.tbFromEmail.Location = new System.Drawing.Point(149, 15);
            this.tbFromEmail.Name = "tbFromEmail";
            this.tbFromEmail.Size = new System.Drawing.Size(248, 20);
            this.tbFromEmail.TabIndex = 0;
            this.tbFromEmail.TextChanged += new System.EventHandler(this.tbFromEmail_TextChanged);
            // 
            // Label2
            //
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(26, 38);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(61, 13);
            this.Label2.TabIndex = 1;
            this.Label2.Text = "SMTP port:";
            // 
            // bnOK
            //
            appearance2.Image = global::WorkSureConsole.Properties.Resources.OK16x16;
            this.bnOK.Appearance = appearance2;
            this.bnOK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnOK.Location = new System.Drawing.Point(258, 188);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(75, 23);
            this.bnOK.TabIndex = 4;
            this.bnOK.Text = "OK";
            this.bnOK.UseMnemonic = false;
            this.bnOK.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnCancel
            //
            appearance3.Image = global::WorkSureConsole.Properties.Resources.Close16x16;
            this.bnCancel.Appearance = appearance3;
            this.bnCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(336, 188);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(75, 23);
            this.bnCancel.TabIndex = 3;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseMnemonic = false;
            this.bnCancel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // GroupBox2
            //
            this.GroupBox2.Controls.Add(this.tbFromName);
            this.GroupBox2.Controls.Add(this.Label5);
            this.GroupBox2.Controls.Add(this.Label6);
            this.GroupBox2.Controls.Add(this.tbFromEmail);
            this.GroupBox2.Location = new System.Drawing.Point(3, 113);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(408, 67);
            this.GroupBox2.TabIndex = 1;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Outgoing e-mail settings";
            // 
            // Label5
            //
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(9, 19);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(128, 13);
            this.Label5.TabIndex = 4;
            this.Label5.Text = "Send from e-mail address:";
            // 
            // Label6
            //
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(50, 43);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(87, 13);
            this.Label6.TabIndex = 5;
            this.Label6.Text = "Send from name:";
            // 
            // GroupBox1
            //
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.tbPassword);
            this.GroupBox1.Controls.Add(this.Label4);
            this.GroupBox1.Controls.Add(this.tbUsername);
            this.GroupBox1.Controls.Add(this.tbServer);
            this.GroupBox1.Controls.Add(this.mtbPort);
            this.GroupBox1.Location = new System.Drawing.Point(3, 3);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(408, 105);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Server Settings";
            // 
            // Label1
            //
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(15, 16);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(72, 13);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "SMTP server:";
            // 
            // Label3
            //
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(26, 61);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(61, 13);
            this.Label3.TabIndex = 2;
            this.Label3.Text = "User name:";
            // 
            // tbPassword
            //
            this.tbPassword.Location = new System.Drawing.Point(93, 80);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(304, 20);
            this.tbPassword.TabIndex = 3;
            this.tbPassword.TextChanged += new System.EventHandler(this.tbPassword_TextChanged);
            // 
            // Label4
            //
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(31, 84);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(56, 13);
            this.Label4.TabIndex = 3;
            this.Label4.Text = "Password:";
            // 
            // tbUsername
            //
            this.tbUsername.Location = new System.Drawing.Point(93, 57);
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Size = new System.Drawing.Size(304, 20);
            this.tbUsername.TabIndex = 2;
            this.tbUsername.TextChanged += new System.EventHandler(this.tbUsername_TextChanged);
            // 
            // tbServer
            //
            this.tbServer.Location = new System.Drawing.Point(93, 12);
            this.tbServer.Name = "tbServer";
            this.tbServer.Size = new System.Drawing.Size(304, 20);
            this.tbServer.TabIndex = 0;
            this.tbServer.TextChanged += new System.EventHandler(this.tbServer_TextChanged);
            // 
            // mtbPort
            //
            this.mtbPort.Location = new System.Drawing.Point(93, 34);
            this.mtbPort.Mask = "00000";
            this.mtbPort.Name = "mtbPort";
            this.mtbPort.PromptChar = ' ';
            this.mtbPort.Size = new System.Drawing.Size(48, 20);
            this.mtbPort.TabIndex = 1;
            this.mtbPort.TextChanged += new System.EventHandler(this.mtbPort_TextChanged);
            // 
            // uttmTips
            //
            this.uttmTips.ContainingControl = this;
            // 
            // upbWebConsoleInfo
            //
            this.upbWebConsoleInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.upbWebConsoleInfo.BorderShadowColor = System.Drawing.Color.Empty;
            this.upbWebConsoleInfo.Image = resources.GetObject("upbWebConsoleInfo.Image");
            this.upbWebConsoleInfo.Location = new System.Drawing.Point(140, 186);
            this.upbWebConsoleInfo.Name = "upbWebConsoleInfo";
            this.upbWebConsoleInfo.Size = new System.Drawing.Size(26, 26);
            this.upbWebConsoleInfo.TabIndex = 29;
            uttInfo1.ToolTipText = "hello";
            this.uttmTips.SetUltraToolTip(this.upbWebConsoleInfo, uttInfo1);
            this.upbWebConsoleInfo.MouseHover += new System.EventHandler(this.upbServerInfo_MouseHover);
            // 
            // ConfigureSMTPDlg
            //
            this.AcceptButton = this.bnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnCancel;
            this.ClientSize = new System.Drawing.Size(416, 217);
            this.Controls.Add(this.upbWebConsoleInfo);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.tbTestSMTP);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.GroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConfigureSMTPDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SMTP Settings";
            this.Load += new System.EventHandler(this.ConfigureSMTPDlg_Load);
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
