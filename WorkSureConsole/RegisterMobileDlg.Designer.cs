namespace WorkSureConsole
{
    partial class RegisterMobileDlg
    {
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        internal Infragistics.Win.Misc.UltraButton bnRegister;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit umeCellNumber;
        private Infragistics.Win.Misc.UltraLabel lblSuccess;
        internal Infragistics.Win.Misc.UltraButton bnClose;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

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
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterMobileDlg));
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.bnRegister = new Infragistics.Win.Misc.UltraButton();
            this.umeCellNumber = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblSuccess = new Infragistics.Win.Misc.UltraLabel();
            this.bnClose = new Infragistics.Win.Misc.UltraButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.Location = new System.Drawing.Point(12, 8);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(267, 14);
            this.ultraLabel1.TabIndex = 1;
            this.ultraLabel1.Text = "Enter the cell number that you  would like to register.";
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.AutoSize = true;
            this.ultraLabel2.Location = new System.Drawing.Point(34, 32);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(68, 14);
            this.ultraLabel2.TabIndex = 2;
            this.ultraLabel2.Text = "Cell number:";
            // 
            // bnRegister
            // 
            appearance36.Image = global::WorkSureConsole.Properties.Resources.Hyperlink;
            this.bnRegister.Appearance = appearance36;
            this.bnRegister.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.bnRegister.Location = new System.Drawing.Point(273, 25);
            this.bnRegister.Name = "bnRegister";
            this.bnRegister.Size = new System.Drawing.Size(87, 27);
            this.bnRegister.TabIndex = 1;
            this.bnRegister.Text = "Link";
            this.toolTip1.SetToolTip(this.bnRegister, "Register the cell number.");
            this.bnRegister.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnRegister.Click += new System.EventHandler(this.bnRegister_Click);
            // 
            // umeCellNumber
            // 
            this.umeCellNumber.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            this.umeCellNumber.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.FormatText;
            this.umeCellNumber.InputMask = "(###) ###-####";
            this.umeCellNumber.Location = new System.Drawing.Point(108, 29);
            this.umeCellNumber.Name = "umeCellNumber";
            this.umeCellNumber.Size = new System.Drawing.Size(159, 20);
            this.umeCellNumber.TabIndex = 0;
            this.umeCellNumber.Text = "ultraMaskedEdit1";
            this.toolTip1.SetToolTip(this.umeCellNumber, "Enter the phone number of the mobile device to link to WorkSure.");
            // 
            // lblSuccess
            // 
            this.lblSuccess.AutoSize = true;
            this.lblSuccess.Location = new System.Drawing.Point(43, 59);
            this.lblSuccess.Name = "lblSuccess";
            this.lblSuccess.Size = new System.Drawing.Size(286, 14);
            this.lblSuccess.TabIndex = 25;
            this.lblSuccess.Text = "Success!  Use the register option on your mobile device.";
            this.lblSuccess.Visible = false;
            // 
            // bnClose
            // 
            appearance1.Image = global::WorkSureConsole.Properties.Resources.Close16x16;
            this.bnClose.Appearance = appearance1;
            this.bnClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.bnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnClose.Location = new System.Drawing.Point(273, 89);
            this.bnClose.Name = "bnClose";
            this.bnClose.Size = new System.Drawing.Size(87, 27);
            this.bnClose.TabIndex = 2;
            this.bnClose.Text = "Close";
            this.bnClose.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnClose.Click += new System.EventHandler(this.bnClose_Click);
            // 
            // RegisterMobileDlg
            // 
            this.AcceptButton = this.bnRegister;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnClose;
            this.ClientSize = new System.Drawing.Size(367, 127);
            this.Controls.Add(this.bnClose);
            this.Controls.Add(this.lblSuccess);
            this.Controls.Add(this.umeCellNumber);
            this.Controls.Add(this.bnRegister);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraLabel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RegisterMobileDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Register mobile device";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
