namespace WorkSureConsole.Generic_Dialogs
{
    partial class WebProxyDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebProxyDlg));
            this.bnOK = new Infragistics.Win.Misc.UltraButton();
            this.bnCancel = new Infragistics.Win.Misc.UltraButton();
            this.uttmTips = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.uneProxyPort = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblProxyPort = new System.Windows.Forms.Label();
            this.tbProxyAddress = new System.Windows.Forms.TextBox();
            this.lblProxyAddress = new System.Windows.Forms.Label();
            this.cbEnableProxy = new System.Windows.Forms.CheckBox();
            this.GroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uneProxyPort)).BeginInit();
            this.SuspendLayout();
            // 
            // bnOK
            // 
            appearance1.Image = global::WorkSureConsole.Properties.Resources.OK16x16;
            this.bnOK.Appearance = appearance1;
            this.bnOK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003;
            this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnOK.Location = new System.Drawing.Point(265, 83);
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
            appearance2.Image = global::WorkSureConsole.Properties.Resources.Close16x16;
            this.bnCancel.Appearance = appearance2;
            this.bnCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003;
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(343, 83);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(75, 23);
            this.bnCancel.TabIndex = 3;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseMnemonic = false;
            this.bnCancel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // uttmTips
            // 
            this.uttmTips.ContainingControl = this;
            // 
            // GroupBox2
            // 
            this.GroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.GroupBox2.Controls.Add(this.uneProxyPort);
            this.GroupBox2.Controls.Add(this.lblProxyPort);
            this.GroupBox2.Controls.Add(this.tbProxyAddress);
            this.GroupBox2.Controls.Add(this.lblProxyAddress);
            this.GroupBox2.Controls.Add(this.cbEnableProxy);
            this.GroupBox2.Location = new System.Drawing.Point(6, 5);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(412, 72);
            this.GroupBox2.TabIndex = 6;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Web proxy";
            // 
            // uneProxyPort
            // 
            this.uneProxyPort.Location = new System.Drawing.Point(322, 40);
            this.uneProxyPort.MaskInput = "nnnnn";
            this.uneProxyPort.MaxValue = 65535;
            this.uneProxyPort.MinValue = 0;
            this.uneProxyPort.Name = "uneProxyPort";
            this.uneProxyPort.PromptChar = ' ';
            this.uneProxyPort.Size = new System.Drawing.Size(79, 21);
            this.uneProxyPort.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneProxyPort.SpinWrap = true;
            this.uneProxyPort.TabIndex = 7;
            this.uneProxyPort.Value = 8080;
            // 
            // lblProxyPort
            // 
            this.lblProxyPort.AutoSize = true;
            this.lblProxyPort.BackColor = System.Drawing.Color.Transparent;
            this.lblProxyPort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblProxyPort.Location = new System.Drawing.Point(289, 44);
            this.lblProxyPort.Name = "lblProxyPort";
            this.lblProxyPort.Size = new System.Drawing.Size(29, 13);
            this.lblProxyPort.TabIndex = 6;
            this.lblProxyPort.Text = "Port:";
            // 
            // tbProxyAddress
            // 
            this.tbProxyAddress.Location = new System.Drawing.Point(89, 40);
            this.tbProxyAddress.Name = "tbProxyAddress";
            this.tbProxyAddress.Size = new System.Drawing.Size(183, 20);
            this.tbProxyAddress.TabIndex = 5;
            this.tbProxyAddress.TextChanged += new System.EventHandler(this.tbProxyAddress_TextChanged);
            // 
            // lblProxyAddress
            // 
            this.lblProxyAddress.AutoSize = true;
            this.lblProxyAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblProxyAddress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblProxyAddress.Location = new System.Drawing.Point(35, 44);
            this.lblProxyAddress.Name = "lblProxyAddress";
            this.lblProxyAddress.Size = new System.Drawing.Size(48, 13);
            this.lblProxyAddress.TabIndex = 4;
            this.lblProxyAddress.Text = "Address:";
            // 
            // cbEnableProxy
            // 
            this.cbEnableProxy.AutoSize = true;
            this.cbEnableProxy.BackColor = System.Drawing.Color.Transparent;
            this.cbEnableProxy.Location = new System.Drawing.Point(10, 17);
            this.cbEnableProxy.Name = "cbEnableProxy";
            this.cbEnableProxy.Size = new System.Drawing.Size(119, 17);
            this.cbEnableProxy.TabIndex = 2;
            this.cbEnableProxy.Text = "Enable HTTP proxy";
            this.cbEnableProxy.UseVisualStyleBackColor = false;
            this.cbEnableProxy.CheckedChanged += new System.EventHandler(this.cbEnableProxy_CheckedChanged);
            // 
            // WebProxyDlg
            // 
            this.AcceptButton = this.bnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnCancel;
            this.ClientSize = new System.Drawing.Size(424, 113);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.bnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WebProxyDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configue Web Proxy";
            this.Load += new System.EventHandler(this.WebProxyDlg_Load);
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uneProxyPort)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal Infragistics.Win.Misc.UltraButton bnOK;
        internal Infragistics.Win.Misc.UltraButton bnCancel;
        internal Infragistics.Win.UltraWinToolTip.UltraToolTipManager uttmTips;
        internal System.Windows.Forms.GroupBox GroupBox2;
        internal Infragistics.Win.UltraWinEditors.UltraNumericEditor uneProxyPort;
        internal System.Windows.Forms.Label lblProxyPort;
        internal System.Windows.Forms.TextBox tbProxyAddress;
        internal System.Windows.Forms.Label lblProxyAddress;
        internal System.Windows.Forms.CheckBox cbEnableProxy;


    }
}
