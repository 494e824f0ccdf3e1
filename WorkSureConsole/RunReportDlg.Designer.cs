namespace WorkSureConsole
{
    partial class RunReportDlg
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunReportDlg));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblDownloadWarning = new System.Windows.Forms.Label();
            this.bnDownloadReports = new Infragistics.Win.Misc.UltraButton();
            this.ulblDescription = new Infragistics.Win.Misc.UltraLabel();
            this.comboReports = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboQuickRange = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.bnSendReport = new Infragistics.Win.Misc.UltraButton();
            this.bnRunReport = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.PreviousNo = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.UltraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.EndTime = new System.Windows.Forms.DateTimePicker();
            this.EndDate = new System.Windows.Forms.DateTimePicker();
            this.UltraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.StartTime = new System.Windows.Forms.DateTimePicker();
            this.StartDate = new System.Windows.Forms.DateTimePicker();
            this.rbCustomRange = new System.Windows.Forms.RadioButton();
            this.rbPrevious = new System.Windows.Forms.RadioButton();
            this.PreviousCombo = new System.Windows.Forms.ComboBox();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.cllbUsers = new System.Windows.Forms.CheckedListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbSelectedUsers = new System.Windows.Forms.RadioButton();
            this.rbAllUsers = new System.Windows.Forms.RadioButton();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.niceline2 = new Utility.Niceline();
            this.rbExcel = new System.Windows.Forms.RadioButton();
            this.rbPDF = new System.Windows.Forms.RadioButton();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.uteMailTo = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.bnSaveJob = new Infragistics.Win.Misc.UltraButton();
            this.bnLoadJob = new Infragistics.Win.Misc.UltraButton();
            this.niceline1 = new Utility.Niceline();
            this.cbSunday = new System.Windows.Forms.CheckBox();
            this.cbSaturday = new System.Windows.Forms.CheckBox();
            this.cbFriday = new System.Windows.Forms.CheckBox();
            this.cbThursday = new System.Windows.Forms.CheckBox();
            this.cbWednesday = new System.Windows.Forms.CheckBox();
            this.cbTuesday = new System.Windows.Forms.CheckBox();
            this.cbMonday = new System.Windows.Forms.CheckBox();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.rvTabular = new Microsoft.Reporting.WinForms.ReportViewer();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraTabPageControl3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uteMailTo)).BeginInit();
            this.ultraTabPageControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.lblDownloadWarning);
            this.ultraTabPageControl3.Controls.Add(this.bnDownloadReports);
            this.ultraTabPageControl3.Controls.Add(this.ulblDescription);
            this.ultraTabPageControl3.Controls.Add(this.comboReports);
            this.ultraTabPageControl3.Controls.Add(this.label4);
            this.ultraTabPageControl3.Controls.Add(this.comboQuickRange);
            this.ultraTabPageControl3.Controls.Add(this.label3);
            this.ultraTabPageControl3.Controls.Add(this.panel2);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(1, 22);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(604, 81);
            // 
            // lblDownloadWarning
            // 
            this.lblDownloadWarning.AutoSize = true;
            this.lblDownloadWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblDownloadWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDownloadWarning.ForeColor = System.Drawing.Color.Red;
            this.lblDownloadWarning.Location = new System.Drawing.Point(9, 55);
            this.lblDownloadWarning.Name = "lblDownloadWarning";
            this.lblDownloadWarning.Size = new System.Drawing.Size(238, 13);
            this.lblDownloadWarning.TabIndex = 11;
            this.lblDownloadWarning.Text = "Updating reports requires Administrator privileges.";
            this.lblDownloadWarning.Visible = false;
            // 
            // bnDownloadReports
            // 
            appearance14.Image = resources.GetObject("appearance14.Image");
            this.bnDownloadReports.Appearance = appearance14;
            this.bnDownloadReports.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ScenicRibbonButton;
            this.bnDownloadReports.Location = new System.Drawing.Point(45, 25);
            this.bnDownloadReports.Name = "bnDownloadReports";
            this.bnDownloadReports.Size = new System.Drawing.Size(161, 24);
            this.bnDownloadReports.TabIndex = 10;
            this.bnDownloadReports.Text = "Check for new reports";
            this.toolTip1.SetToolTip(this.bnDownloadReports, "Download any new reports.");
            this.bnDownloadReports.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnDownloadReports.Click += new System.EventHandler(this.bnDownloadReports_Click);
            // 
            // ulblDescription
            // 
            this.ulblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.Yellow;
            appearance1.TextVAlignAsString = "Top";
            this.ulblDescription.Appearance = appearance1;
            this.ulblDescription.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.ulblDescription.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ulblDescription.Location = new System.Drawing.Point(260, 25);
            this.ulblDescription.Name = "ulblDescription";
            this.ulblDescription.Size = new System.Drawing.Size(242, 53);
            this.ulblDescription.TabIndex = 9;
            this.ulblDescription.Text = "ulblDescription";
            // 
            // comboReports
            // 
            this.comboReports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboReports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboReports.FormattingEnabled = true;
            this.comboReports.Items.AddRange(new object[] {
            "Reports loading..."});
            this.comboReports.Location = new System.Drawing.Point(260, 2);
            this.comboReports.Name = "comboReports";
            this.comboReports.Size = new System.Drawing.Size(242, 21);
            this.comboReports.Sorted = true;
            this.comboReports.TabIndex = 8;
            this.toolTip1.SetToolTip(this.comboReports, "Click to select a report to run.");
            this.comboReports.SelectedIndexChanged += new System.EventHandler(this.comboReports_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(214, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Report:";
            // 
            // comboQuickRange
            // 
            this.comboQuickRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboQuickRange.FormattingEnabled = true;
            this.comboQuickRange.Location = new System.Drawing.Point(45, 2);
            this.comboQuickRange.Name = "comboQuickRange";
            this.comboQuickRange.Size = new System.Drawing.Size(161, 21);
            this.comboQuickRange.TabIndex = 4;
            this.toolTip1.SetToolTip(this.comboQuickRange, "Click to select a date range for the report.");
            this.comboQuickRange.SelectedIndexChanged += new System.EventHandler(this.comboQuickRange_SelectedIndexChanged_1);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(3, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Range:";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.bnSendReport);
            this.panel2.Controls.Add(this.bnRunReport);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(508, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(96, 81);
            this.panel2.TabIndex = 8;
            // 
            // bnSendReport
            // 
            this.bnSendReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.Image = global::WorkSureConsole.Properties.Resources.Mail16x16;
            this.bnSendReport.Appearance = appearance3;
            this.bnSendReport.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ScenicRibbonButton;
            this.bnSendReport.Enabled = false;
            this.bnSendReport.Location = new System.Drawing.Point(3, 46);
            this.bnSendReport.Name = "bnSendReport";
            this.bnSendReport.Size = new System.Drawing.Size(90, 24);
            this.bnSendReport.TabIndex = 4;
            this.bnSendReport.Text = "Send report";
            this.toolTip1.SetToolTip(this.bnSendReport, "Send the rendered report.");
            this.bnSendReport.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnSendReport.Click += new System.EventHandler(this.bnSendReport_Click);
            // 
            // bnRunReport
            // 
            this.bnRunReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.Image = resources.GetObject("appearance2.Image");
            this.bnRunReport.Appearance = appearance2;
            this.bnRunReport.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ScenicRibbonButton;
            this.bnRunReport.Location = new System.Drawing.Point(3, 10);
            this.bnRunReport.Name = "bnRunReport";
            this.bnRunReport.Size = new System.Drawing.Size(90, 24);
            this.bnRunReport.TabIndex = 3;
            this.bnRunReport.Text = "Run report";
            this.toolTip1.SetToolTip(this.bnRunReport, "Run the report.");
            this.bnRunReport.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnRunReport.Click += new System.EventHandler(this.bnRunReport_Click);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.PreviousNo);
            this.ultraTabPageControl4.Controls.Add(this.UltraLabel2);
            this.ultraTabPageControl4.Controls.Add(this.EndTime);
            this.ultraTabPageControl4.Controls.Add(this.EndDate);
            this.ultraTabPageControl4.Controls.Add(this.UltraLabel1);
            this.ultraTabPageControl4.Controls.Add(this.StartTime);
            this.ultraTabPageControl4.Controls.Add(this.StartDate);
            this.ultraTabPageControl4.Controls.Add(this.rbCustomRange);
            this.ultraTabPageControl4.Controls.Add(this.rbPrevious);
            this.ultraTabPageControl4.Controls.Add(this.PreviousCombo);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(604, 81);
            // 
            // PreviousNo
            // 
            this.PreviousNo.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.PreviousNo.InputMask = "nnn";
            this.PreviousNo.Location = new System.Drawing.Point(22, 28);
            this.PreviousNo.MaxValue = "999";
            this.PreviousNo.MinValue = "1";
            this.PreviousNo.Name = "PreviousNo";
            this.PreviousNo.PromptChar = ' ';
            this.PreviousNo.Size = new System.Drawing.Size(41, 20);
            this.PreviousNo.TabIndex = 59;
            this.PreviousNo.Text = "1";
            this.PreviousNo.ValueChanged += new System.EventHandler(this.PreviousNo_ValueChanged);
            // 
            // UltraLabel2
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.TextHAlignAsString = "Right";
            this.UltraLabel2.Appearance = appearance4;
            this.UltraLabel2.AutoSize = true;
            this.UltraLabel2.Location = new System.Drawing.Point(381, 7);
            this.UltraLabel2.Name = "UltraLabel2";
            this.UltraLabel2.Size = new System.Drawing.Size(21, 14);
            this.UltraLabel2.TabIndex = 58;
            this.UltraLabel2.Text = "To:";
            // 
            // EndTime
            // 
            this.EndTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.EndTime.Location = new System.Drawing.Point(407, 31);
            this.EndTime.Name = "EndTime";
            this.EndTime.ShowUpDown = true;
            this.EndTime.Size = new System.Drawing.Size(96, 20);
            this.EndTime.TabIndex = 57;
            this.EndTime.ValueChanged += new System.EventHandler(this.EndTime_ValueChanged);
            // 
            // EndDate
            // 
            this.EndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.EndDate.Location = new System.Drawing.Point(407, 5);
            this.EndDate.Name = "EndDate";
            this.EndDate.Size = new System.Drawing.Size(96, 20);
            this.EndDate.TabIndex = 56;
            this.EndDate.ValueChanged += new System.EventHandler(this.EndDate_ValueChanged);
            // 
            // UltraLabel1
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.TextHAlignAsString = "Right";
            this.UltraLabel1.Appearance = appearance5;
            this.UltraLabel1.AutoSize = true;
            this.UltraLabel1.Location = new System.Drawing.Point(238, 7);
            this.UltraLabel1.Name = "UltraLabel1";
            this.UltraLabel1.Size = new System.Drawing.Size(34, 14);
            this.UltraLabel1.TabIndex = 55;
            this.UltraLabel1.Text = "From:";
            // 
            // StartTime
            // 
            this.StartTime.CausesValidation = false;
            this.StartTime.Checked = false;
            this.StartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.StartTime.Location = new System.Drawing.Point(278, 31);
            this.StartTime.Name = "StartTime";
            this.StartTime.ShowUpDown = true;
            this.StartTime.Size = new System.Drawing.Size(96, 20);
            this.StartTime.TabIndex = 54;
            this.StartTime.ValueChanged += new System.EventHandler(this.StartTime_ValueChanged);
            // 
            // StartDate
            // 
            this.StartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.StartDate.Location = new System.Drawing.Point(278, 5);
            this.StartDate.Name = "StartDate";
            this.StartDate.Size = new System.Drawing.Size(96, 20);
            this.StartDate.TabIndex = 53;
            this.StartDate.ValueChanged += new System.EventHandler(this.StartDate_ValueChanged);
            // 
            // rbCustomRange
            // 
            this.rbCustomRange.AutoSize = true;
            this.rbCustomRange.BackColor = System.Drawing.Color.Transparent;
            this.rbCustomRange.Location = new System.Drawing.Point(176, 5);
            this.rbCustomRange.Name = "rbCustomRange";
            this.rbCustomRange.Size = new System.Drawing.Size(57, 17);
            this.rbCustomRange.TabIndex = 52;
            this.rbCustomRange.Text = "Range";
            this.rbCustomRange.UseVisualStyleBackColor = false;
            this.rbCustomRange.CheckedChanged += new System.EventHandler(this.CustomRange_CheckedChanged);
            // 
            // rbPrevious
            // 
            this.rbPrevious.BackColor = System.Drawing.Color.Transparent;
            this.rbPrevious.Checked = true;
            this.rbPrevious.Location = new System.Drawing.Point(11, 5);
            this.rbPrevious.Name = "rbPrevious";
            this.rbPrevious.Size = new System.Drawing.Size(72, 16);
            this.rbPrevious.TabIndex = 49;
            this.rbPrevious.TabStop = true;
            this.rbPrevious.Text = "Previous";
            this.rbPrevious.UseVisualStyleBackColor = false;
            this.rbPrevious.CheckedChanged += new System.EventHandler(this.rbPrevious_CheckedChanged);
            // 
            // PreviousCombo
            // 
            this.PreviousCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PreviousCombo.Items.AddRange(new object[] {
            "hours",
            "days",
            "weeks",
            "months",
            "years"});
            this.PreviousCombo.Location = new System.Drawing.Point(69, 27);
            this.PreviousCombo.Name = "PreviousCombo";
            this.PreviousCombo.Size = new System.Drawing.Size(71, 21);
            this.PreviousCombo.TabIndex = 50;
            this.PreviousCombo.SelectedValueChanged += new System.EventHandler(this.PreviousCombo_SelectedValueChanged);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.cllbUsers);
            this.ultraTabPageControl5.Controls.Add(this.panel1);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(604, 81);
            // 
            // cllbUsers
            // 
            this.cllbUsers.CheckOnClick = true;
            this.cllbUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cllbUsers.FormattingEnabled = true;
            this.cllbUsers.IntegralHeight = false;
            this.cllbUsers.Location = new System.Drawing.Point(137, 0);
            this.cllbUsers.Name = "cllbUsers";
            this.cllbUsers.ScrollAlwaysVisible = true;
            this.cllbUsers.Size = new System.Drawing.Size(467, 81);
            this.cllbUsers.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbSelectedUsers);
            this.panel1.Controls.Add(this.rbAllUsers);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(137, 81);
            this.panel1.TabIndex = 6;
            // 
            // rbSelectedUsers
            // 
            this.rbSelectedUsers.AutoSize = true;
            this.rbSelectedUsers.Location = new System.Drawing.Point(9, 36);
            this.rbSelectedUsers.Name = "rbSelectedUsers";
            this.rbSelectedUsers.Size = new System.Drawing.Size(95, 17);
            this.rbSelectedUsers.TabIndex = 1;
            this.rbSelectedUsers.Text = "Selected users";
            this.rbSelectedUsers.UseVisualStyleBackColor = true;
            // 
            // rbAllUsers
            // 
            this.rbAllUsers.AutoSize = true;
            this.rbAllUsers.Checked = true;
            this.rbAllUsers.Location = new System.Drawing.Point(9, 8);
            this.rbAllUsers.Name = "rbAllUsers";
            this.rbAllUsers.Size = new System.Drawing.Size(64, 17);
            this.rbAllUsers.TabIndex = 0;
            this.rbAllUsers.TabStop = true;
            this.rbAllUsers.Text = "All users";
            this.rbAllUsers.UseVisualStyleBackColor = true;
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.niceline2);
            this.ultraTabPageControl6.Controls.Add(this.rbExcel);
            this.ultraTabPageControl6.Controls.Add(this.rbPDF);
            this.ultraTabPageControl6.Controls.Add(this.ultraLabel4);
            this.ultraTabPageControl6.Controls.Add(this.uteMailTo);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(604, 81);
            // 
            // niceline2
            // 
            this.niceline2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.niceline2.BackColor = System.Drawing.Color.Transparent;
            this.niceline2.Caption = "Delivery format";
            this.niceline2.CaptionMarginSpace = 0;
            this.niceline2.Location = new System.Drawing.Point(650, 0);
            this.niceline2.Name = "niceline2";
            this.niceline2.Size = new System.Drawing.Size(122, 15);
            this.niceline2.TabIndex = 44;
            // 
            // rbExcel
            // 
            this.rbExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbExcel.AutoSize = true;
            this.rbExcel.BackColor = System.Drawing.Color.Transparent;
            this.rbExcel.Location = new System.Drawing.Point(668, 43);
            this.rbExcel.Name = "rbExcel";
            this.rbExcel.Size = new System.Drawing.Size(70, 17);
            this.rbExcel.TabIndex = 43;
            this.rbExcel.Text = "Excel File";
            this.rbExcel.UseVisualStyleBackColor = false;
            // 
            // rbPDF
            // 
            this.rbPDF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbPDF.AutoSize = true;
            this.rbPDF.BackColor = System.Drawing.Color.Transparent;
            this.rbPDF.Checked = true;
            this.rbPDF.Location = new System.Drawing.Point(668, 19);
            this.rbPDF.Name = "rbPDF";
            this.rbPDF.Size = new System.Drawing.Size(111, 17);
            this.rbPDF.TabIndex = 42;
            this.rbPDF.TabStop = true;
            this.rbPDF.Text = "Acrobat File (PDF)";
            this.rbPDF.UseVisualStyleBackColor = false;
            // 
            // ultraLabel4
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel4.Appearance = appearance6;
            this.ultraLabel4.AutoSize = true;
            this.ultraLabel4.Location = new System.Drawing.Point(3, 26);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(41, 14);
            this.ultraLabel4.TabIndex = 34;
            this.ultraLabel4.Text = "Mail to:";
            // 
            // uteMailTo
            // 
            this.uteMailTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uteMailTo.Location = new System.Drawing.Point(46, 3);
            this.uteMailTo.Multiline = true;
            this.uteMailTo.Name = "uteMailTo";
            this.uteMailTo.Size = new System.Drawing.Size(598, 61);
            this.uteMailTo.TabIndex = 33;
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.ultraLabel3);
            this.ultraTabPageControl8.Controls.Add(this.bnSaveJob);
            this.ultraTabPageControl8.Controls.Add(this.bnLoadJob);
            this.ultraTabPageControl8.Controls.Add(this.niceline1);
            this.ultraTabPageControl8.Controls.Add(this.cbSunday);
            this.ultraTabPageControl8.Controls.Add(this.cbSaturday);
            this.ultraTabPageControl8.Controls.Add(this.cbFriday);
            this.ultraTabPageControl8.Controls.Add(this.cbThursday);
            this.ultraTabPageControl8.Controls.Add(this.cbWednesday);
            this.ultraTabPageControl8.Controls.Add(this.cbTuesday);
            this.ultraTabPageControl8.Controls.Add(this.cbMonday);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new System.Drawing.Size(604, 81);
            // 
            // ultraLabel3
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel3.Appearance = appearance7;
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel3.Location = new System.Drawing.Point(4, 5);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(426, 14);
            this.ultraLabel3.TabIndex = 60;
            this.ultraLabel3.Text = "Please define what days you would like this report to be ran and save it as a Job.";
            // 
            // bnSaveJob
            // 
            this.bnSaveJob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance8.Image = resources.GetObject("appearance8.Image");
            this.bnSaveJob.Appearance = appearance8;
            this.bnSaveJob.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ScenicRibbonButton;
            this.bnSaveJob.Location = new System.Drawing.Point(623, 4);
            this.bnSaveJob.Name = "bnSaveJob";
            this.bnSaveJob.Size = new System.Drawing.Size(160, 27);
            this.bnSaveJob.TabIndex = 59;
            this.bnSaveJob.Text = "Save as Scheduled Job";
            this.bnSaveJob.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // bnLoadJob
            // 
            this.bnLoadJob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance9.Image = resources.GetObject("appearance9.Image");
            this.bnLoadJob.Appearance = appearance9;
            this.bnLoadJob.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ScenicRibbonButton;
            this.bnLoadJob.Location = new System.Drawing.Point(623, 38);
            this.bnLoadJob.Name = "bnLoadJob";
            this.bnLoadJob.Size = new System.Drawing.Size(160, 27);
            this.bnLoadJob.TabIndex = 58;
            this.bnLoadJob.Text = "Load from Scheduled Job";
            this.bnLoadJob.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // niceline1
            // 
            this.niceline1.BackColor = System.Drawing.Color.Transparent;
            this.niceline1.Caption = "Schedule";
            this.niceline1.CaptionMarginSpace = 0;
            this.niceline1.Location = new System.Drawing.Point(0, 27);
            this.niceline1.Name = "niceline1";
            this.niceline1.Size = new System.Drawing.Size(306, 15);
            this.niceline1.TabIndex = 53;
            // 
            // cbSunday
            // 
            this.cbSunday.AutoSize = true;
            this.cbSunday.BackColor = System.Drawing.Color.Transparent;
            this.cbSunday.Location = new System.Drawing.Point(473, 44);
            this.cbSunday.Name = "cbSunday";
            this.cbSunday.Size = new System.Drawing.Size(62, 17);
            this.cbSunday.TabIndex = 50;
            this.cbSunday.Text = "Sunday";
            this.cbSunday.UseVisualStyleBackColor = false;
            // 
            // cbSaturday
            // 
            this.cbSaturday.AutoSize = true;
            this.cbSaturday.BackColor = System.Drawing.Color.Transparent;
            this.cbSaturday.Location = new System.Drawing.Point(397, 44);
            this.cbSaturday.Name = "cbSaturday";
            this.cbSaturday.Size = new System.Drawing.Size(68, 17);
            this.cbSaturday.TabIndex = 49;
            this.cbSaturday.Text = "Saturday";
            this.cbSaturday.UseVisualStyleBackColor = false;
            // 
            // cbFriday
            // 
            this.cbFriday.AutoSize = true;
            this.cbFriday.BackColor = System.Drawing.Color.Transparent;
            this.cbFriday.Location = new System.Drawing.Point(337, 44);
            this.cbFriday.Name = "cbFriday";
            this.cbFriday.Size = new System.Drawing.Size(54, 17);
            this.cbFriday.TabIndex = 48;
            this.cbFriday.Text = "Friday";
            this.cbFriday.UseVisualStyleBackColor = false;
            // 
            // cbThursday
            // 
            this.cbThursday.AutoSize = true;
            this.cbThursday.BackColor = System.Drawing.Color.Transparent;
            this.cbThursday.Location = new System.Drawing.Point(259, 44);
            this.cbThursday.Name = "cbThursday";
            this.cbThursday.Size = new System.Drawing.Size(70, 17);
            this.cbThursday.TabIndex = 52;
            this.cbThursday.Text = "Thursday";
            this.cbThursday.UseVisualStyleBackColor = false;
            // 
            // cbWednesday
            // 
            this.cbWednesday.AutoSize = true;
            this.cbWednesday.BackColor = System.Drawing.Color.Transparent;
            this.cbWednesday.Location = new System.Drawing.Point(168, 44);
            this.cbWednesday.Name = "cbWednesday";
            this.cbWednesday.Size = new System.Drawing.Size(83, 17);
            this.cbWednesday.TabIndex = 47;
            this.cbWednesday.Text = "Wednesday";
            this.cbWednesday.UseVisualStyleBackColor = false;
            // 
            // cbTuesday
            // 
            this.cbTuesday.AutoSize = true;
            this.cbTuesday.BackColor = System.Drawing.Color.Transparent;
            this.cbTuesday.Location = new System.Drawing.Point(93, 44);
            this.cbTuesday.Name = "cbTuesday";
            this.cbTuesday.Size = new System.Drawing.Size(67, 17);
            this.cbTuesday.TabIndex = 51;
            this.cbTuesday.Text = "Tuesday";
            this.cbTuesday.UseVisualStyleBackColor = false;
            // 
            // cbMonday
            // 
            this.cbMonday.AutoSize = true;
            this.cbMonday.BackColor = System.Drawing.Color.Transparent;
            this.cbMonday.Location = new System.Drawing.Point(21, 44);
            this.cbMonday.Name = "cbMonday";
            this.cbMonday.Size = new System.Drawing.Size(64, 17);
            this.cbMonday.TabIndex = 46;
            this.cbMonday.Text = "Monday";
            this.cbMonday.UseVisualStyleBackColor = false;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl5);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl6);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl8);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.panel2});
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(606, 104);
            this.ultraTabControl1.TabIndex = 6;
            ultraTab1.TabPage = this.ultraTabPageControl3;
            ultraTab1.Text = "Quick Report";
            ultraTab2.TabPage = this.ultraTabPageControl4;
            ultraTab2.Text = "Date Range";
            ultraTab3.TabPage = this.ultraTabPageControl5;
            ultraTab3.Text = "Machines";
            ultraTab3.Visible = false;
            ultraTab4.TabPage = this.ultraTabPageControl6;
            ultraTab4.Text = "E-Mail Delivery";
            ultraTab4.Visible = false;
            ultraTab5.TabPage = this.ultraTabPageControl8;
            ultraTab5.Text = "Automate";
            ultraTab5.Visible = false;
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5});
            this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.panel2);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(604, 81);
            // 
            // rvTabular
            // 
            this.rvTabular.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rvTabular.Location = new System.Drawing.Point(0, 104);
            this.rvTabular.Name = "rvTabular";
            this.rvTabular.Size = new System.Drawing.Size(606, 292);
            this.rvTabular.TabIndex = 7;
            // 
            // RunReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 396);
            this.Controls.Add(this.rvTabular);
            this.Controls.Add(this.ultraTabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RunReportDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reports";
            this.Load += new System.EventHandler(this.RunReportDlg_Load);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl4.PerformLayout();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ultraTabPageControl6.ResumeLayout(false);
            this.ultraTabPageControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uteMailTo)).EndInit();
            this.ultraTabPageControl8.ResumeLayout(false);
            this.ultraTabPageControl8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        internal Infragistics.Win.Misc.UltraButton bnDownloadReports;
        internal Infragistics.Win.Misc.UltraLabel ulblDescription;
        internal System.Windows.Forms.ComboBox comboReports;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.ComboBox comboQuickRange;
        internal System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private System.Windows.Forms.Panel panel2;
        internal Infragistics.Win.Misc.UltraButton bnRunReport;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        internal Infragistics.Win.Misc.UltraLabel UltraLabel2;
        internal System.Windows.Forms.DateTimePicker EndTime;
        internal System.Windows.Forms.DateTimePicker EndDate;
        internal Infragistics.Win.Misc.UltraLabel UltraLabel1;
        internal System.Windows.Forms.DateTimePicker StartTime;
        internal System.Windows.Forms.DateTimePicker StartDate;
        internal System.Windows.Forms.RadioButton rbCustomRange;
        internal System.Windows.Forms.RadioButton rbPrevious;
        internal System.Windows.Forms.ComboBox PreviousCombo;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private System.Windows.Forms.CheckedListBox cllbUsers;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbSelectedUsers;
        private System.Windows.Forms.RadioButton rbAllUsers;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private Utility.Niceline niceline2;
        private System.Windows.Forms.RadioButton rbExcel;
        private System.Windows.Forms.RadioButton rbPDF;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteMailTo;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        internal Infragistics.Win.Misc.UltraButton bnSaveJob;
        internal Infragistics.Win.Misc.UltraButton bnLoadJob;
        private Utility.Niceline niceline1;
        private System.Windows.Forms.CheckBox cbSunday;
        private System.Windows.Forms.CheckBox cbSaturday;
        private System.Windows.Forms.CheckBox cbFriday;
        private System.Windows.Forms.CheckBox cbThursday;
        private System.Windows.Forms.CheckBox cbWednesday;
        private System.Windows.Forms.CheckBox cbTuesday;
        private System.Windows.Forms.CheckBox cbMonday;
        internal Microsoft.Reporting.WinForms.ReportViewer rvTabular;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit PreviousNo;
        internal System.Windows.Forms.Label lblDownloadWarning;
        internal Infragistics.Win.Misc.UltraButton bnSendReport;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
