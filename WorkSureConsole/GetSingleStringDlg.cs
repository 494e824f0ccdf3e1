/*
 * Shows a modal prompt for one non-blank string. The caller passes the window title, the label
 * text and the starting text. When OK closes the dialog with DialogResult.OK, the trimmed input is
 * left in m_editText.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WorkSureConsole
{
    /// <summary>
    /// Summary description for GetSingleStringDlg.
    /// </summary>
    public class GetSingleStringDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays null unless OK accepts non-blank input; for example, "  abc " is stored as "abc".
        /// </summary>
        public string m_editText;

        public GetSingleStringDlg( string windowTitle, string labelTitle, string defaultText )
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // These values overwrite the designer placeholders, so they must follow
            // InitializeComponent.
            Text = windowTitle;
            EditTitle.Text = labelTitle;
            EditString.Text = defaultText;
        }

        private void bnOK_Click(object sender, System.EventArgs e)
        {
            // Whitespace-only input such as "   " trims to length 0 and is rejected.
            if (EditString.Text.Trim().Length == 0)
            {
                MessageBox.Show( "Blank strings are not allowed.  Please try again" );
                EditString.Focus();
                // bnOK carries DialogResult.OK, so this reset is what keeps the form open for
                // another try.
                DialogResult = DialogResult.None;
                return;
            }

            // Copy out the data.
            m_editText = EditString.Text.Trim();
        }

        #region Windows Form Designer generated code

        #region -- Component Designer generated code --

        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetSingleStringDlg));
            this.bnCancel = new Infragistics.Win.Misc.UltraButton();
            this.bnOK = new Infragistics.Win.Misc.UltraButton();
            this.EditString = new System.Windows.Forms.TextBox();
            this.EditTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bnCancel
            // 
            appearance1.Image = global::WorkSureConsole.Properties.Resources.Close16x16;
            this.bnCancel.Appearance = appearance1;
            this.bnCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(350, 66);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(78, 27);
            this.bnCancel.TabIndex = 19;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // bnOK
            // 
            appearance2.Image = global::WorkSureConsole.Properties.Resources.OK16x16;
            this.bnOK.Appearance = appearance2;
            this.bnOK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnOK.Location = new System.Drawing.Point(268, 66);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(78, 27);
            this.bnOK.TabIndex = 18;
            this.bnOK.Text = "OK";
            this.bnOK.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // EditString
            // 
            this.EditString.Location = new System.Drawing.Point(12, 33);
            this.EditString.Name = "EditString";
            this.EditString.Size = new System.Drawing.Size(416, 20);
            this.EditString.TabIndex = 17;
            this.EditString.Text = "TextBox1";
            // 
            // EditTitle
            // 
            this.EditTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.EditTitle.Location = new System.Drawing.Point(12, 9);
            this.EditTitle.Name = "EditTitle";
            this.EditTitle.Size = new System.Drawing.Size(416, 23);
            this.EditTitle.TabIndex = 16;
            this.EditTitle.Text = "Label1";
            // 
            // GetSingleStringDlg
            // 
            this.AcceptButton = this.bnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnCancel;
            this.ClientSize = new System.Drawing.Size(436, 102);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.EditString);
            this.Controls.Add(this.EditTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GetSingleStringDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GetSingleStringDlg";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        internal Infragistics.Win.Misc.UltraButton bnCancel;
        internal Infragistics.Win.Misc.UltraButton bnOK;
        internal System.Windows.Forms.TextBox EditString;
        internal System.Windows.Forms.Label EditTitle;
    }
}
