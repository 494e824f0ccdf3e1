namespace WorkSureConsole.Generic_Dialogs
{
    partial class SendMailDlg
    {
        private System.ComponentModel.IContainer components = null;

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendMailDlg));
            this.bnSMTPSettings = new Infragistics.Win.Misc.UltraButton();
            this.bnOK = new Infragistics.Win.Misc.UltraButton();
            this.bnCancel = new Infragistics.Win.Misc.UltraButton();
            this.Label5 = new System.Windows.Forms.Label();
            this.tbToEmail = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbSubject = new System.Windows.Forms.TextBox();
            this.tbBody = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbHTML = new System.Windows.Forms.RadioButton();
            this.rbXML = new System.Windows.Forms.RadioButton();
            this.rbCSV = new System.Windows.Forms.RadioButton();
            this.rbXLS = new System.Windows.Forms.RadioButton();
            this.rbPDF = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnSMTPSettings
            // 
            appearance5.Image = global::WorkSureConsole.Properties.Resources.Mail16x16;
            this.bnSMTPSettings.Appearance = appearance5;
            this.bnSMTPSettings.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.bnSMTPSettings.Location = new System.Drawing.Point(58, 142);
            this.bnSMTPSettings.Name = "bnSMTPSettings";
            this.bnSMTPSettings.Size = new System.Drawing.Size(109, 24);
            this.bnSMTPSettings.TabIndex = 4;
            this.bnSMTPSettings.Text = "SMTP Settings";
            this.toolTip1.SetToolTip(this.bnSMTPSettings, "Click to configure SMTP settings.");
            this.bnSMTPSettings.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnSMTPSettings.Click += new System.EventHandler(this.bnSMTPSettings_Click);
            // 
            // bnOK
            // 
            appearance3.Image = global::WorkSureConsole.Properties.Resources.OK16x16;
            this.bnOK.Appearance = appearance3;
            this.bnOK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnOK.Location = new System.Drawing.Point(253, 142);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(75, 24);
            this.bnOK.TabIndex = 6;
            this.bnOK.Text = "OK";
            this.bnOK.UseMnemonic = false;
            this.bnOK.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnCancel
            // 
            appearance4.Image = global::WorkSureConsole.Properties.Resources.Close16x16;
            this.bnCancel.Appearance = appearance4;
            this.bnCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(331, 142);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(75, 24);
            this.bnCancel.TabIndex = 5;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseMnemonic = false;
            this.bnCancel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(28, 14);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(23, 13);
            this.Label5.TabIndex = 9;
            this.Label5.Text = "To:";
            // 
            // tbToEmail
            // 
            this.tbToEmail.Location = new System.Drawing.Point(58, 10);
            this.tbToEmail.Name = "tbToEmail";
            this.tbToEmail.Size = new System.Drawing.Size(248, 20);
            this.tbToEmail.TabIndex = 0;
            this.toolTip1.SetToolTip(this.tbToEmail, "Enter the email address of you would like to send the report to.");
            this.tbToEmail.TextChanged += new System.EventHandler(this.tbToEmail_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Subject:";
            // 
            // tbSubject
            // 
            this.tbSubject.Location = new System.Drawing.Point(58, 36);
            this.tbSubject.Name = "tbSubject";
            this.tbSubject.Size = new System.Drawing.Size(248, 20);
            this.tbSubject.TabIndex = 1;
            this.toolTip1.SetToolTip(this.tbSubject, "Click to edit the subject of the email.");
            this.tbSubject.TextChanged += new System.EventHandler(this.tbSubject_TextChanged);
            // 
            // tbBody
            // 
            this.tbBody.Location = new System.Drawing.Point(58, 62);
            this.tbBody.Multiline = true;
            this.tbBody.Name = "tbBody";
            this.tbBody.Size = new System.Drawing.Size(248, 74);
            this.tbBody.TabIndex = 2;
            this.toolTip1.SetToolTip(this.tbBody, "Click to edit the body of the email.");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Body:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbHTML);
            this.groupBox1.Controls.Add(this.rbXML);
            this.groupBox1.Controls.Add(this.rbCSV);
            this.groupBox1.Controls.Add(this.rbXLS);
            this.groupBox1.Controls.Add(this.rbPDF);
            this.groupBox1.Location = new System.Drawing.Point(313, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(93, 131);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Report format";
            // 
            // rbHTML
            // 
            this.rbHTML.AutoSize = true;
            this.rbHTML.Location = new System.Drawing.Point(7, 104);
            this.rbHTML.Name = "rbHTML";
            this.rbHTML.Size = new System.Drawing.Size(73, 17);
            this.rbHTML.TabIndex = 4;
            this.rbHTML.Text = "HTML 4.0";
            this.toolTip1.SetToolTip(this.rbHTML, "Send the report in HTML format.");
            this.rbHTML.UseVisualStyleBackColor = true;
            // 
            // rbXML
            // 
            this.rbXML.AutoSize = true;
            this.rbXML.Location = new System.Drawing.Point(7, 83);
            this.rbXML.Name = "rbXML";
            this.rbXML.Size = new System.Drawing.Size(47, 17);
            this.rbXML.TabIndex = 3;
            this.rbXML.Text = "XML";
            this.toolTip1.SetToolTip(this.rbXML, "Send the report in XML format.");
            this.rbXML.UseVisualStyleBackColor = true;
            // 
            // rbCSV
            // 
            this.rbCSV.AutoSize = true;
            this.rbCSV.Location = new System.Drawing.Point(7, 62);
            this.rbCSV.Name = "rbCSV";
            this.rbCSV.Size = new System.Drawing.Size(46, 17);
            this.rbCSV.TabIndex = 2;
            this.rbCSV.Text = "CSV";
            this.toolTip1.SetToolTip(this.rbCSV, "Send the report in CSV format.");
            this.rbCSV.UseVisualStyleBackColor = true;
            // 
            // rbXLS
            // 
            this.rbXLS.AutoSize = true;
            this.rbXLS.Location = new System.Drawing.Point(7, 41);
            this.rbXLS.Name = "rbXLS";
            this.rbXLS.Size = new System.Drawing.Size(45, 17);
            this.rbXLS.TabIndex = 1;
            this.rbXLS.Text = "XLS";
            this.toolTip1.SetToolTip(this.rbXLS, "Send the report in Microsoft Excel format.");
            this.rbXLS.UseVisualStyleBackColor = true;
            // 
            // rbPDF
            // 
            this.rbPDF.AutoSize = true;
            this.rbPDF.Checked = true;
            this.rbPDF.Location = new System.Drawing.Point(7, 20);
            this.rbPDF.Name = "rbPDF";
            this.rbPDF.Size = new System.Drawing.Size(46, 17);
            this.rbPDF.TabIndex = 0;
            this.rbPDF.TabStop = true;
            this.rbPDF.Text = "PDF";
            this.toolTip1.SetToolTip(this.rbPDF, "Send the report in Acrobat Reader format.");
            this.rbPDF.UseVisualStyleBackColor = true;
            // 
            // SendMailDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 170);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbBody);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbSubject);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.tbToEmail);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.bnSMTPSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SendMailDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send WorkSure report";
            this.Load += new System.EventHandler(this.SendMailDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton bnSMTPSettings;
        internal Infragistics.Win.Misc.UltraButton bnOK;
        internal Infragistics.Win.Misc.UltraButton bnCancel;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.TextBox tbToEmail;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TextBox tbSubject;
        internal System.Windows.Forms.TextBox tbBody;
        internal System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbHTML;
        private System.Windows.Forms.RadioButton rbXML;
        private System.Windows.Forms.RadioButton rbCSV;
        private System.Windows.Forms.RadioButton rbXLS;
        private System.Windows.Forms.RadioButton rbPDF;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
